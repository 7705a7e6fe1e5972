using System;
using System.Collections.Generic;
using System.Data;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 差分インポートで、取り込んだテーブルを現在のデータベースに結合します。
    /// </summary>
    public class DBEditor
    {
        private List<int> margeIndexList = new List<int>();

        /// <summary>
        /// 結合で追加・更新された行のインデックス(0 から)
        /// </summary>
        public List<int> MargeIndexList
        {
            get { return margeIndexList; }
        }

        /// <summary>
        /// グリッドのデータテーブルの複製を返します。
        /// </summary>
        public DataTable GetTable(FrameDataGridView grid)
        {
            return grid.Table.Copy();
        }

        /// <summary>
        /// 取り込んだテーブルを、指定した列の値を鍵にして結合先のテーブルに結合します。
        /// </summary>
        /// <param name="destination">結合先のテーブル</param>
        /// <param name="source">取り込んだテーブル</param>
        /// <param name="targetColumnIndex">鍵にする列</param>
        /// <returns>結合できたかどうか</returns>
        public bool MargeTable(ref DataTable destination, DataTable source, int targetColumnIndex)
        {
            throw new NotImplementedException();
        }
    }
}
