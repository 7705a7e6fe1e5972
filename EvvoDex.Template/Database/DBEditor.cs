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
        /// <remarks>
        /// 両方のテーブルは同じ列の並び(印刷・No.・部数の制御列の後にデータ列)です。取り込んだ行ごとに、鍵の値が同じ
        /// 結合先の行(すべて)のデータ列を取り込んだ値に替え、同じ鍵の行がなければ行を末尾に追加します。制御列は、
        /// 更新した行では結合先の値(部数など)を残し、追加した行では印刷しない・No. と部数は空にします。
        /// 鍵が空の行は照合せず、いつも追加します。値が変わった行と追加した行のインデックス(0 から、昇順)を
        /// MargeIndexList に入れます。鍵の列がデータ列でなければ結合しません。
        /// </remarks>
        public bool MargeTable(ref DataTable destination, DataTable source, int targetColumnIndex)
        {
            this.margeIndexList.Clear();
            int offset = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns;
            if (destination == null || source == null
                || targetColumnIndex < offset
                || targetColumnIndex >= destination.Columns.Count || targetColumnIndex >= source.Columns.Count)
            {
                return false;
            }
            int columns = Math.Min(destination.Columns.Count, source.Columns.Count);

            // 結合先の鍵の値ごとの行
            Dictionary<string, List<DataRow>> rowsByKey = new Dictionary<string, List<DataRow>>();
            foreach (DataRow row in destination.Rows)
            {
                AddKey(rowsByKey, row, targetColumnIndex);
            }

            List<DataRow> changedRows = new List<DataRow>();
            foreach (DataRow sourceRow in source.Rows)
            {
                if (sourceRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                string key = Convert.ToString(sourceRow[targetColumnIndex]);
                List<DataRow> targets;
                if (key != string.Empty && rowsByKey.TryGetValue(key, out targets))
                {
                    foreach (DataRow target in targets)
                    {
                        if (CopyData(sourceRow, target, offset, columns) && !changedRows.Contains(target))
                        {
                            changedRows.Add(target);
                        }
                    }
                }
                else
                {
                    DataRow newRow = destination.NewRow();
                    newRow[0] = false;
                    newRow[1] = string.Empty;
                    newRow[2] = string.Empty;
                    for (int i = offset; i < destination.Columns.Count; i++)
                    {
                        newRow[i] = string.Empty;
                    }
                    CopyData(sourceRow, newRow, offset, columns);
                    destination.Rows.Add(newRow);
                    AddKey(rowsByKey, newRow, targetColumnIndex);
                    changedRows.Add(newRow);
                }
            }

            for (int i = 0; i < destination.Rows.Count; i++)
            {
                if (changedRows.Contains(destination.Rows[i]))
                {
                    this.margeIndexList.Add(i);
                }
            }
            return true;
        }

        /// <summary>
        /// 行を鍵の値で引けるようにします。鍵が空の行は引けません。
        /// </summary>
        private static void AddKey(Dictionary<string, List<DataRow>> rowsByKey, DataRow row, int keyColumnIndex)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                return;
            }
            string key = Convert.ToString(row[keyColumnIndex]);
            if (key == string.Empty)
            {
                return;
            }
            List<DataRow> rows;
            if (!rowsByKey.TryGetValue(key, out rows))
            {
                rows = new List<DataRow>();
                rowsByKey.Add(key, rows);
            }
            rows.Add(row);
        }

        /// <summary>
        /// データ列の値を写します。
        /// </summary>
        /// <returns>値が変わった列があったかどうか</returns>
        private static bool CopyData(DataRow from, DataRow to, int firstColumn, int columns)
        {
            bool changed = false;
            for (int i = firstColumn; i < columns; i++)
            {
                string value = Convert.ToString(from[i]);
                if (Convert.ToString(to[i]) != value)
                {
                    to[i] = value;
                    changed = true;
                }
            }
            return changed;
        }
    }
}
