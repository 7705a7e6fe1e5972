using System.Collections.Generic;
using System.Data;
using EvvoDex.Template.Database;

namespace EvvoDex.Template.Common.Command
{
    /// <summary>
    /// データベースウィンドウのグリッドに抽出条件(Query)を当てはめ、該当する行のインデックスを求めます。
    /// </summary>
    public class ImageQueryFunc : QueryFunc
    {
        /// <summary>元の行の位置を覚えておく作業用の列の名前</summary>
        private const string RowIndexColumnName = "ImageQueryFunc_RowIndex";

        /// <summary>
        /// グリッドのデータに対する抽出を準備します。
        /// </summary>
        /// <param name="query">抽出条件</param>
        /// <param name="grid">抽出するデータのグリッド</param>
        public ImageQueryFunc(Query query, FrameDataGridView grid)
            : base(query, CreateIndexedTable(grid.Table))
        {
        }

        /// <summary>
        /// テーブルを複製し、末尾に元の行の位置を入れた列を加えます。
        /// </summary>
        private static DataTable CreateIndexedTable(DataTable source)
        {
            DataTable table = source.Copy();
            DataColumn indexColumn = table.Columns.Add(RowIndexColumnName, typeof(int));
            indexColumn.Caption = string.Empty;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                table.Rows[i][indexColumn] = i;
            }
            return table;
        }

        /// <summary>
        /// 抽出を行い、該当した行のインデックス(0 から、昇順)を返します。
        /// </summary>
        /// <param name="rowIndex">該当した行のインデックス</param>
        public void QueryStart(ref List<int> rowIndex)
        {
            // 作業用の列は検索しません。検索する列の数が列数を超えないようにします。
            int searchColumns = this.MakeDataTable.Columns.Count - 1;
            if (this.QueryColumCount > searchColumns)
            {
                this.QueryColumCount = searchColumns;
            }
            base.QueryStart();

            List<int> result = new List<int>();
            int indexColumn = this.ReturnDataTable.Columns.IndexOf(RowIndexColumnName);
            foreach (DataRow row in this.ReturnDataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && !(row[indexColumn] is System.DBNull))
                {
                    result.Add((int)row[indexColumn]);
                }
            }
            result.Sort();
            rowIndex = result;
        }
    }
}
