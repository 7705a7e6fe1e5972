/*
 * Runs find and replace over a FrameDataGridView, checks a DataTable column for duplicate values,
 * and saves the find and replace word history to user settings. Search picks a scan by direction
 * and by whether one column or all columns are targeted. Each scan resumes from the
 * rowStart/columnStart cursor, which the previous hit left one cell past the match, and wraps to
 * the other end of the grid when it runs off. Columns below index 3 are never searched. Replace
 * and ReplaceAll build on Search and on the hitRow/hitCol it sets, and ReplaceAll uses
 * firstAllRepRow/firstAllRepCol and roopCount to decide when to stop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベース操作クラス
    /// </summary>
    public class DBOperation
    {
        /// <summary>検索対象のデータグリッド</summary>
        private FrameDataGridView dataGrid;
        /// <summary>検索開始行インデックス</summary>
        private int rowStart;
        /// <summary>検索開始列インデックス</summary>
        private int columnStart = 3;
        /// <summary>一致個所の行インデックス</summary>
        private int hitRow;
        /// <summary>一致個所の列インデックス</summary>
        private int hitCol;
        /// <summary>検索回転回数</summary>
        private int roopCount;

        /// <summary>検索方向</summary>
        public Direction nowDirection;

        /// <summary>同一データグリッド検索ボタン制御用</summary>
        private FindItem preItem;

        /// <summary>すべて置換の初回ループ時の置換対象個所の行インデックス</summary>
        private int firstAllRepRow = -1;

        /// <summary>すべて置換の初回ループ時の置換対象個所の列インデックス</summary>
        private int firstAllRepCol = -1;

        /// <summary>画面側とデータベース内位置補正用のWrapper</summary>
        private DataGridView wrapper;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DBOperation(FrameDataGridView dataGrid,DataGridView _wrapper)
        {
            this.dataGrid = dataGrid;
            this.wrapper = _wrapper;
            dataGrid.InitializeSearch();
            // Seeds the search cursor from the grid's current cell. When the grid has no current
            // cell, rowStart stays 0 and columnStart stays 3, the first searchable column.
            if (this.dataGrid.CurrentCell != null)
            {
                rowStart = this.dataGrid.CurrentCell.RowIndex;
                columnStart = this.dataGrid.CurrentCell.ColumnIndex;
            }
        }

        /// <summary>
        /// Leaves dataGrid and wrapper null, so an instance built this way can only use members
        /// that never touch the grid, such as the duplicate checks and the history saves.
        /// </summary>
        public DBOperation() { }

        /// <summary>
        /// 列重複チェック処理
        /// </summary>
        /// <param name="_table">対象のDataTable</param>
        /// <param name="colIndex">対象のColumn</param>
        /// <returns></returns>
        internal bool IsValueDuplicateCheck(DataTable _table, int colIndex)
        {
            // A null table returns false, the same result as a found duplicate, so a caller cannot
            // tell the two cases apart.
            if (_table == null)
            {
                return false;
            }

            // Collects each distinct non-empty value seen so far, and the first repeat returns
            // false. Example: column values "A", "", "B", "A" return false at the fourth row,
            // while "A", "", "" returns true because empty values are skipped. Values are compared
            // by their ToString text, so an integer 1 and the string "1" count as equal.
            List<string> keys = new List<string>();
            for (int i = 0; i < _table.Rows.Count; i++)
            {
                if (_table.Rows[i].ItemArray[colIndex].ToString() == string.Empty)
                {
                    continue;
                }

                if (!keys.Contains(_table.Rows[i].ItemArray[colIndex].ToString()))
                {
                    keys.Add(_table.Rows[i].ItemArray[colIndex].ToString());
                }
                else
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 列重複チェック処理
        /// </summary>
        /// <param name="_table"></param>
        /// <param name="colIndex"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal bool IsValueDuplicateCheckData(DataTable _table, int colIndex,string data,string rowNunber)
        {
            // As in IsValueDuplicateCheck, a null table returns false.
            if (_table == null)
            {
                return false;
            }

            // Rows are matched against rowNunber by the text in column 1, and the matching row is
            // skipped, so data is only compared with the other rows. Any other row whose non-empty
            // value in colIndex equals data exactly (ordinal, case-sensitive) makes the result
            // false.
            for (int i = 0; i < _table.Rows.Count; i++)
            {
                if (_table.Rows[i].ItemArray[1].ToString() != rowNunber)
                {
                    // Stored empty values are skipped, so an empty data string never counts as a
                    // duplicate and the method returns true for it.
                    if (_table.Rows[i].ItemArray[colIndex].ToString() != string.Empty)
                    {
                        if (_table.Rows[i].ItemArray[colIndex].ToString() == data)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 検索と置換のために、データベースの現在位置をデータグリッド表示位置に同期する
        /// </summary>
        private void SynchroDataGrid()
        {
            // Only the LABEL_CREATE_LITE product mirrors the hit into the wrapper grid, whose
            // indexer takes the column first and then the row. Any exception, such as a hit index
            // outside the wrapper's range, is swallowed, so the search result is not affected.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                try
                {
                    this.wrapper[hitCol, hitRow].Selected = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// 検索先頭位置，置換先頭位置リセット
        /// </summary>
        private void ResetSearchPosition()
        {
            // Restarts the cursor at the current cell and clears the first-replaced marker and the
            // wrap counter, so a new replace-all pass starts fresh. CurrentCell must be non-null
            // here, or this line throws.
            rowStart = this.dataGrid.CurrentCell.RowIndex;
            columnStart = this.dataGrid.CurrentCell.ColumnIndex;
            firstAllRepRow = -1;
            firstAllRepCol = -1;
            roopCount = 0;
        }

        /// <summary>
        /// 一致するワードを見つけると，見つかった位置に遷移し，一致したところを返す
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        internal bool Search(FindItem item)
        {
            try
            {
                // A FromStart request is remembered as preItem. SetCellPosition later checks it to
                // decide whether the selected cell counts as the hit.
                if (item.fKind == FindContinueKind.FromStart)
                {
                    preItem = item;
                }
                // A result of -1 means all columns. Otherwise it is a single column index, which
                // falls back to 3 when no header matches.
                int columnId = TargetColumnIndex(item.range);
                if (item.direction == Direction.Down)
                {
                    if (columnId == -1)
                    {
                        return DownSearchAll(item);
                    }
                    else
                    {
                        return DownSearchTargetColumn(item, columnId);
                    }
                }
                else if (item.direction == Direction.Up)
                {
                    if (columnId == -1)
                    {
                        return UpSearchAll(item);
                    }
                    else
                    {
                        return UpSearchTargetColumn(item, columnId);
                    }
                }
            }
            catch { }
            finally
            {
                // Runs even when nothing was found or a scan threw. In those cases hitRow/hitCol
                // still hold the previous hit (or 0,0 before any hit), so the grid scrolls to that
                // position.
                this.SetScrollPosition(hitRow, hitCol);
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    this.SynchroDataGrid();
                }
            }
            // Reached when a scan threw or when the direction is neither Down nor Up. An exception
            // inside a scan is swallowed and reported as no match.
            return false;
        }

        /// <summary>
        /// UP検索　対象列
        /// </summary>
        /// <param name="item"></param>
        private bool UpSearchTargetColumn(FindItem item, int cIndex)
        {
            bool ret = false;
            try
            {
                // When the previous search went the other way, the cursor is re-seeded from the
                // current cell, one row above it. A nowDirection of Direction.Type skips this step
                // and keeps the existing cursor.
                if (nowDirection != Direction.Type && nowDirection != item.direction)
                {
                    this.TurnToUpIndex(false);
                }

                // Walks upward in column cIndex from rowStart and ignores hidden rows. A null cell
                // value compares as empty text.
                for (int i = rowStart; i >= 0; i--)
                {
                    string search = item.searchWord;
                    string tableData = string.Empty;
                    if (this.dataGrid.Rows[i].Visible)
                    {
                        if (this.dataGrid.Rows[i].Cells[cIndex].Value != null)
                        {
                            tableData = this.dataGrid.Rows[i].Cells[cIndex].Value.ToString();
                        }
                        if (!item.distinguish)
                        {
                            // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                            search = DistinguishConvert(search);
                            tableData = DistinguishConvert(tableData);
                        }

                        // String.Contains is ordinal, so with distinguish set the match is
                        // case-sensitive; otherwise both sides were upper-cased first. An empty
                        // search word matches every visible cell.
                        if (tableData.Contains(search))
                        {
                            this.dataGrid.CurrentCell = this.dataGrid.Rows[i].Cells[cIndex];

                            hitRow = i;
                            // The next start is one row above the hit, wrapping to the last row
                            // when the hit was row 0. Example: with 5 rows, a hit at row 0 leaves
                            // rowStart at 4.
                            if (i - 1 >= 0)
                                i--;
                            else if (this.dataGrid.Rows.Count - 1 >= 0)
                            {
                                i = this.dataGrid.Rows.Count - 1;
                            }
                            rowStart = i;
                            hitCol = columnStart = cIndex;
                            return true;
                        }
                    }
                }
                // Wraps to a full bottom-up pass only when the scan did not start at the last row.
                // A scan that starts there has already covered every row.
                if (rowStart < this.dataGrid.Rows.Count - 1)
                {
                    ret = FromEndSearchUpC(item, cIndex);
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// UpSearch　対象列　最後から検索
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool FromEndSearchUpC(FindItem item, int cIndex)
        {
            try
            {
                // Performs the same single-column scan, but over every row from the bottom, with
                // the same cursor update on a hit. It does not touch roopCount, so only wraps made
                // by the downward searches are counted.
                for (int i = this.dataGrid.Rows.Count - 1; i >= 0; i--)
                {
                    string search = item.searchWord;
                    string tableData = string.Empty;
                    if (this.dataGrid.Rows[i].Visible)
                    {
                        if (this.dataGrid.Rows[i].Cells[cIndex].Value != null)
                        {
                            tableData = this.dataGrid.Rows[i].Cells[cIndex].Value.ToString();
                        }
                        if (!item.distinguish)
                        {
                            // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                            search = DistinguishConvert(search);
                            tableData = DistinguishConvert(tableData);
                        }

                        if (tableData.Contains(search))
                        {
                            this.dataGrid.CurrentCell = this.dataGrid.Rows[i].Cells[cIndex];
                            hitRow = i;
                            if (i - 1 >= 0)
                                i--;
                            else if (this.dataGrid.Rows.Count - 1 >= 0)
                            {
                                i = this.dataGrid.Rows.Count - 1;
                            }
                            rowStart = i;
                            hitCol = columnStart = cIndex;
                            return true;
                        }
                    }

                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// UP検索　すべて
        /// </summary>
        /// <param name="item"></param>
        private bool UpSearchAll(FindItem item)
        {
            try
            {
                // When the direction has changed, re-seeds the cursor one cell before the current
                // cell in reverse reading order. The same Direction.Type exception applies as in
                // the single-column up search.
                if (nowDirection != Direction.Type && nowDirection != item.direction)
                {
                    this.TurnToUpIndex(true);
                }

                // Scans in reverse reading order: each row runs from columnStart down to column 3,
                // and every row after the first starts again at the last column.
                for (int i = rowStart; i >= 0; i--)
                {
                    for (int j = columnStart; j >= 3; j--)
                    {
                        string search = item.searchWord;
                        string tableData = string.Empty;
                        if (this.dataGrid.Rows[i].Visible)
                        {
                            if (this.dataGrid.Rows[i].Cells[j].Value != null)
                            {
                                tableData = this.dataGrid.Rows[i].Cells[j].Value.ToString();
                            }
                            if (!item.distinguish)
                            {
                                // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                                search = DistinguishConvert(search);
                                tableData = DistinguishConvert(tableData);
                            }

                            if (tableData.Contains(search))
                            {
                                this.dataGrid.CurrentCell = this.dataGrid.Rows[i].Cells[j];
                                rowStart = i;
                                // The next start is the cell to the left. When the hit is in
                                // column 3, the next start moves to the last column of the row
                                // above, wrapping from row 0 to the last row. Example: a hit at
                                // row 2, column 3 in an 8-column grid leaves rowStart 1 and
                                // columnStart 7.
                                if (j - 1 >= 3)
                                {
                                    columnStart = j - 1;
                                }
                                else
                                {
                                    if (i - 1 >= 0)
                                        rowStart = i - 1;
                                    else if (this.dataGrid.Rows.Count - 1 >= 0)
                                    {
                                        rowStart = this.dataGrid.Rows.Count - 1;
                                    }
                                    columnStart = this.dataGrid.Columns.Count - 1;
                                }
                                hitRow = i;
                                hitCol = j;
                                return true;
                            }
                        }
                    }
                    // Resets the column so the next, higher row is scanned from its rightmost
                    // column.
                    columnStart = this.dataGrid.Columns.Count - 1;
                }

                // After a miss, the cursor is stepped to the row above the original start. The
                // bottom-up pass that follows runs after every miss, including after a swallowed
                // exception.
                if (columnStart == this.dataGrid.Columns.Count - 1)
                {
                    if (rowStart - 1 >= 0)
                        rowStart = rowStart - 1;
                    else if (this.dataGrid.Rows.Count - 1 >= 0)
                    {
                        rowStart = this.dataGrid.Rows.Count - 1;
                    }
                }
            }
            catch { }
            return FromEndSearchUp(item);
        }

        /// <summary>
        /// UpSearchの方向と行列インデックスをセットする
        /// </summary>
        private void TurnToUpIndex(bool all)
        {
            // Requires a current cell. With all set, steps one column left, or from column 3 to
            // the last column of the previous row; otherwise steps one row up. Both cases wrap
            // from row 0 to the last row. Example: current cell (0, 3) in a 10-row, 8-column grid
            // gives rowStart 9 and columnStart 7.
            rowStart = this.dataGrid.CurrentCell.RowIndex;
            columnStart = this.dataGrid.CurrentCell.ColumnIndex;
            if (all)
            {
                if (columnStart == 3)
                {
                    if (rowStart - 1 >= 0)
                        rowStart = rowStart - 1;
                    else
                        rowStart = this.dataGrid.Rows.Count - 1;
                    columnStart = this.dataGrid.ColumnCount - 1;
                }
                else
                {
                    columnStart = columnStart - 1;
                }
            }
            else
            {
                if (rowStart - 1 >= 0)
                    rowStart = rowStart - 1;
                else
                    rowStart = this.dataGrid.Rows.Count - 1;
            }
            // Recording Up stops the next up search from re-seeding again, so consecutive up
            // searches continue from the cursor.
            nowDirection = Direction.Up;
        }

        /// <summary>
        /// UP検索　最後から検索
        /// </summary>
        /// <param name="item"></param>
        private bool FromEndSearchUp(FindItem item)
        {
            // An empty grid has nothing to scan, so the method returns no match.
            if (this.dataGrid.Rows.Count - 1 < 0)
            {
                return false;
            }
            // Scans all rows from the bottom. columnStart is not reset between rows, so each row
            // is scanned from the same column down to 3. When called from UpSearchAll, that column
            // is the last one, so whole rows are covered.
            for (int i = this.dataGrid.Rows.Count - 1; i >= 0; i--)
            {
                for (int j = columnStart; j >= 3; j--)
                {
                    string search = item.searchWord;
                    string tableData = string.Empty;
                    if (this.dataGrid.Rows[i].Visible)
                    {
                        if (this.dataGrid.Rows[i].Cells[j].Value != null)
                        {
                            tableData = this.dataGrid.Rows[i].Cells[j].Value.ToString();
                        }
                        if (!item.distinguish)
                        {
                            // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                            search = DistinguishConvert(search);
                            tableData = DistinguishConvert(tableData);
                        }

                        if (tableData.Contains(search))
                        {
                            this.dataGrid.CurrentCell = this.dataGrid.Rows[i].Cells[j];
                            rowStart = i;
                            if (j - 1 >= 3)
                            {
                                columnStart = j - 1;
                            }
                            else
                            {
                                if (i - 1 >= 0)
                                    rowStart = i - 1;
                                else if (this.dataGrid.Rows.Count - 1 >= 0)
                                {
                                    rowStart = this.dataGrid.Rows.Count - 1;
                                }
                                columnStart = this.dataGrid.Columns.Count - 1;
                            }
                            hitRow = i;
                            hitCol = j;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// DOWN検索　対象列
        /// </summary>
        /// <param name="item"></param>
        private bool DownSearchTargetColumn(FindItem item, int cIndex)
        {
            // Unlike the up searches, any previous direction other than Down, Direction.Type
            // included, re-seeds the cursor from the current cell one row below it.
            if (nowDirection != item.direction)
            {
                this.TurnToDownIndex(false);
            }

            // Scans column cIndex downward from rowStart and skips hidden rows.
            for (int i = rowStart; i <= this.dataGrid.Rows.Count - 1; i++)
            {
                string search = item.searchWord;
                string tableData = string.Empty;
                if (this.dataGrid.Rows[i].Visible)
                {
                    if (this.dataGrid.Rows[i].Cells[cIndex].Value != null)
                    {
                        tableData = this.dataGrid.Rows[i].Cells[cIndex].Value.ToString();
                    }
                    if (!item.distinguish)
                    {
                        // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                        search = DistinguishConvert(search);
                        tableData = DistinguishConvert(tableData);
                    }

                    if (tableData.Contains(search))
                    {
                        this.dataGrid.CurrentCell = this.dataGrid.Rows[i].Cells[cIndex];

                        hitRow = i;
                        // The next start is the row below the hit, wrapping to row 0 after the
                        // last row. Example: with 5 rows, a hit at row 4 leaves rowStart at 0.
                        if (i + 1 > this.dataGrid.Rows.Count - 1)
                            i = 0;
                        else
                            i = i + 1;
                        rowStart = i;
                        hitCol = columnStart = cIndex;
                        return true;
                    }
                }
            }

            bool ret = false;
            // Wraps to a full top-down pass only when the scan did not start at row 0. A scan that
            // starts at row 0 has already covered every row.
            if (rowStart > 0)
            {
                ret = FromStartSearchDownC(item, cIndex);
            }

            return ret;
        }

        /// <summary>
        /// DownSearch　対象列　最初から検索
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool FromStartSearchDownC(FindItem item, int cIndex)
        {
            // During replace-all, each wrap to the top is counted here, and ReplaceAll gives up
            // once roopCount passes 2.
            if (item.all)
                roopCount++;

            for (int i = 0; i <= this.dataGrid.Rows.Count - 1; i++)
            {
                string search = item.searchWord;
                string tableData = string.Empty;
                if (this.dataGrid.Rows[i].Visible)
                {
                    if (this.dataGrid.Rows[i].Cells[cIndex].Value != null)
                    {
                        tableData = this.dataGrid.Rows[i].Cells[cIndex].Value.ToString();
                    }
                    if (!item.distinguish)
                    {
                        // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                        search = DistinguishConvert(search);
                        tableData = DistinguishConvert(tableData);
                    }

                    if (tableData.Contains(search))
                    {
                        this.dataGrid.CurrentCell = this.dataGrid.Rows[i].Cells[cIndex];

                        hitRow = i;
                        if (i + 1 > this.dataGrid.Rows.Count - 1)
                            i = 0;
                        else
                            i = i + 1;
                        rowStart = i;
                        hitCol = columnStart = cIndex;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// データを大文字に変換する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string DistinguishConvert(string data)
        {
            // Upper-cases with the current culture, so which letters fold together follows that
            // culture's casing rules.
            return data.ToUpper();
        }

        /// <summary>
        /// 対象となるColumnのColumnIndexを返す
        /// 見つからなかったら-1
        /// </summary>        
        private int TargetColumnIndex(string column)
        {
            // The all-items label from resources selects every column and is reported as -1.
            if (column == Resources.DatabaseAllItem)
            {
                return -1;
            }
            // Headers are compared after trimming both sides, starting at column 3. A name that
            // matches no header falls back to column 3 rather than -1.
            for (int i = 3; i < this.dataGrid.ColumnCount; i++)
            {
                if (this.dataGrid.Columns[i].HeaderText.Trim() == column.Trim())
                {
                    return i;
                }
            }
            return 3;
        }

        /// <summary>
        /// DOWN検索　すべて
        /// </summary>
        /// <param name="item"></param>
        private bool DownSearchAll(FindItem item)
        {
            // When the previous search was not Down, re-seeds the cursor one cell after the
            // current cell in reading order.
            if (nowDirection != item.direction)
            {
                this.TurnToDownIndex(true);
            }

            // Scans in reading order: rows from rowStart and columns from columnStart. Columns
            // below 3 are skipped. columnStart drops to 0 after the first row, so later rows start
            // at their first searchable column.
            for (int i = rowStart; i <= this.dataGrid.Rows.Count - 1; i++)
            {
                for (int j = columnStart; j < this.dataGrid.ColumnCount; j++)
                {
                    if (j >= 3)
                    {
                        if (this.dataGrid.Rows[i].Visible)
                        {
                            string search = item.searchWord;
                            string tableData = string.Empty;
                            if (this.dataGrid.Rows[i].Cells[j].Value != null)
                            {
                                tableData = this.dataGrid.Rows[i].Cells[j].Value.ToString();
                            }
                            if (!item.distinguish)
                            {
                                // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                                search = DistinguishConvert(search);
                                tableData = DistinguishConvert(tableData);
                            }

                            if (tableData.Contains(search))
                            {
                                hitRow = i;
                                hitCol = j;
                                this.dataGrid.CurrentCell = this.dataGrid.Rows[i].Cells[j];
                                rowStart = i;
                                // The next start is the column to the right in the same row. After
                                // a hit in the last column this value is ColumnCount, so on the
                                // next call the inner loop for that row runs zero times and the
                                // scan moves on to the next row.
                                if (j + 1 <= this.dataGrid.Columns.Count)
                                {
                                    columnStart = j + 1;
                                }
                                else
                                {
                                    rowStart = i + 1;
                                    columnStart = 0;
                                }
                                return true;
                            }
                        }
                    }
                }
                columnStart = 0;
            }
            // On a miss, the scan restarts from the top row.
            return FromStartSearchDown(item);
        }

        /// <summary>
        /// DownSearchの方向と行列インデックスをセットする
        /// </summary>
        private void TurnToDownIndex(bool all)
        {
            // Requires a current cell. With all set, steps one column right, or from the last
            // column to column 3; in that case the next row is taken only when it is below
            // Rows.Count - 1, otherwise row 0. Without all, steps one row down and wraps from the
            // last row to row 0. Example: current cell (2, 4) with all set gives rowStart 2 and
            // columnStart 5.
            rowStart = this.dataGrid.CurrentCell.RowIndex;
            columnStart = this.dataGrid.CurrentCell.ColumnIndex;
            if (all)
            {
                if (columnStart == this.dataGrid.ColumnCount - 1)
                {
                    if (rowStart + 1 < this.dataGrid.Rows.Count - 1)
                        rowStart = rowStart + 1;
                    else
                        rowStart = 0;
                    columnStart = 3;
                }
                else
                {
                    columnStart = columnStart + 1;
                }
            }
            else
            {
                if (rowStart + 1 <= this.dataGrid.Rows.Count - 1)
                {
                    rowStart = rowStart + 1;
                }
                else
                {
                    rowStart = 0;
                }
            }

            // Recording Down keeps consecutive down searches continuing from the cursor instead of
            // re-seeding it.
            nowDirection = Direction.Down;
        }

        /// <summary>
        /// DOWN検索　最初から検索
        /// </summary>
        /// <param name="item"></param>
        private bool FromStartSearchDown(FindItem item)
        {
            // Counts this wrap for replace-all, as the single-column version does.
            if (item.all)
                roopCount++;

            // Unlike DownSearchAll, visibility is tested per cell rather than per row, and the hit
            // cell is also marked selected. For the first row, scanning begins at whatever
            // columnStart holds, which is 0 after a full miss in DownSearchAll, and it is reset to
            // 0 after each row.
            for (int i = 0; i <= this.dataGrid.Rows.Count - 1; i++)
            {
                for (int j = columnStart; j < this.dataGrid.ColumnCount; j++)
                {
                    if (j >= 3)
                    {
                        string search = item.searchWord;
                        if (this.dataGrid.Rows[i].Cells[j].Visible)
                        {
                            string tableData = string.Empty;
                            if (this.dataGrid.Rows[i].Cells[j].Value != null)
                            {
                                tableData = this.dataGrid.Rows[i].Cells[j].Value.ToString();
                            }
                            if (!item.distinguish)
                            {
                                // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                                search = DistinguishConvert(search);
                                tableData = DistinguishConvert(tableData);
                            }

                            if (tableData.Contains(search))
                            {
                                this.dataGrid.Rows[i].Cells[j].Selected = true;
                                this.dataGrid.CurrentCell = this.dataGrid.Rows[i].Cells[j];
                                rowStart = i;
                                hitRow = i;
                                hitCol = j;
                                if (j + 1 <= this.dataGrid.Columns.Count)
                                {
                                    columnStart = j + 1;
                                }
                                else
                                {
                                    columnStart = 0;
                                    rowStart = i + 1;
                                }
                                return true;
                            }
                        }
                    }
                }
                columnStart = 0;
            }
            return false;
        }

        /// <summary>
        /// 置換処理の大元
        /// </summary>
        internal void ReplaceAll(FindItem item, ref int count)
        {
            try
            {
                // Takes a single undo snapshot for the whole replace-all; single replacements take
                // their own in Replace. If the snapshot fails, the failure is ignored and
                // replacing goes on.
                this.dataGrid.MakeUndoPg();
            }
            catch { }
            // Requires a current cell, because the reset reads it.
            this.ResetSearchPosition();

            //置換対象が見つかる
            while (Replace(item, ref count))
            {
                // Replace returns false when nothing more is found or when the first replaced cell
                // comes round again. If the search wraps to the top more than twice before that,
                // count is set to -1 to flag the abort. Otherwise count grows by one per
                // replacement.
                if (roopCount > 2)
                {
                    count = -1;
                    return;
                }
            }
        }

        /// <summary>
        /// 対象となるセルを選択番目にワードと一致するかを調べる
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool SelectCellCheck(FindItem item)
        {
            string search = item.searchWord;
            // Tests only the first selected cell, and only when it lies in a searchable column
            // (index 3 or more). The same case rule as the searches applies.
            if (this.dataGrid.SelectedCells != null &&
                this.dataGrid.SelectedCells.Count != 0 &&
                this.dataGrid.SelectedCells[0].ColumnIndex >= 3)
            {
                string tableData = string.Empty;
                if (this.dataGrid.SelectedCells[0].Value != null)
                {
                    tableData = this.dataGrid.SelectedCells[0].Value.ToString();
                }
                if (!item.distinguish)
                {
                    // 検索ワードと対象ワードを大文字に変換し大文字小文字の区別なく比較する
                    search = DistinguishConvert(search);
                    tableData = DistinguishConvert(tableData);
                }

                if (tableData.Contains(search))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 置換処理の大元
        /// </summary>
        internal bool Replace(FindItem item, ref int count)
        {
            // When the selected cell already contains the word, SetCellPosition decides whether
            // that cell is the target. This lets a replace made right after a find act on the
            // found cell.
            bool ret = this.SelectCellCheck(item);
            if (ret)
            {
                //REP のセットをオフセットする
                this.SetCellPosition(ref item, ref ret);
            }
            else
            {
                ret = Search(item);
            }

            // ループを抜けた先に置換対象セルの再出現地点が同じの場合
            if (item.all && hitRow == firstAllRepRow && hitCol == firstAllRepCol)
            {
                return false;
            }

            if (ret)
            {
                if (!item.all)
                {
                    try
                    {
                        // A single replace takes an undo snapshot per replacement and moves the
                        // current cell to the hit.
                        this.dataGrid.MakeUndoPg();
                    }
                    catch { }
                    this.dataGrid.CurrentCell = this.dataGrid.Rows[hitRow].Cells[hitCol];
                }
                else if (firstAllRepRow == -1 && firstAllRepCol == -1)
                {
                    firstAllRepRow = hitRow;
                    firstAllRepCol = hitCol;
                }
                // Cell mode overwrites the whole value with the replacement word. Sentence mode
                // swaps only the matched substrings.
                if (item.method == global::EvvoDex.Library.Controls.ReplaceMethod.Cell)
                {
                    ChangeCellValue(item);
                    count = count + 1;
                }
                else if (item.method == global::EvvoDex.Library.Controls.ReplaceMethod.Sentence)
                {
                    try
                    {
                        ChangeSentenceValue(item);
                    }
                    catch
                    {
                        // A failed sentence replacement, including one on a null cell value, sets
                        // count to -1 and returns false, which also ends ReplaceAll's loop.
                        count = -1;
                        return false;
                    }
                    count = count + 1;
                }
            }
            // preItem is updated on every call, so SetCellPosition compares against the most
            // recent request.
            preItem = item;
            return ret;
        }

        /// <summary>
        /// REPのセットをオフセットする
        /// </summary>
        private void SetCellPosition(ref FindItem item, ref bool ret)
        {
            // After a FromStart request, or when the user has moved the selection away from the
            // last hit, the selected cell becomes the hit. If it is the same cell just handled,
            // Search moves on to the next match, so one cell is not replaced twice in a row.
            if (this.dataGrid.SelectedCells != null && this.dataGrid.SelectedCells.Count > 0)
            {
                if (preItem.fKind == FindContinueKind.FromStart)
                {
                    hitRow = this.dataGrid.SelectedCells[0].RowIndex;
                    hitCol = this.dataGrid.SelectedCells[0].ColumnIndex;
                }
                else if (hitRow != this.dataGrid.SelectedCells[0].RowIndex ||
                    hitCol != this.dataGrid.SelectedCells[0].ColumnIndex)
                {
                    hitRow = this.dataGrid.SelectedCells[0].RowIndex;
                    hitCol = this.dataGrid.SelectedCells[0].ColumnIndex;
                }
                else
                {
                    ret = Search(item);
                }
            }
            else
            {
                ret = Search(item);
            }
        }

        /// <summary>
        /// 文章置換
        /// </summary>
        /// <param name="item"></param>
        private void ChangeSentenceValue(FindItem item)
        {
            // Reads the hit cell's text. A null value throws here, outside the try, and the
            // exception is caught in Replace.
            string str = this.dataGrid.Rows[hitRow].Cells[hitCol].Value.ToString();
            string data = string.Empty;
            try
            {
                // Case-sensitive mode uses string.Replace, which is ordinal. Otherwise
                // StringReplace matches with OrdinalIgnoreCase. Any failure is rethrown as a plain
                // Exception, so Replace reports count -1.
                if (item.distinguish)
                {
                    data = str.Replace(item.searchWord, item.replaceWord);
                }
                else
                {
                    data = StringReplace(str, item.searchWord, item.replaceWord, 
                        System.Globalization.CultureInfo.InvariantCulture.CompareInfo, 
                        System.Globalization.CompareOptions.OrdinalIgnoreCase);
                }
            }
            catch
            {
                throw new System.Exception();
            }
            try
            {
                // If the cell rejects the new value, the failure is ignored, although Replace
                // still counts the replacement.
                this.dataGrid.Rows[hitRow].Cells[hitCol].Value = data;
            }
            catch { }
        }

        /// <summary>
        /// 文字列置き換え　オーバーロード
        /// </summary>
        /// <param name="input">入力文字列</param>
        /// <param name="oldValue">置き換え元の文字列</param>
        /// <param name="newValue">置き換え先の文字列</param>
        /// <param name="compInfo">比較に用いるCompareInfo</param>
        /// <param name="compOptions">比較のオプション</param>
        /// <returns></returns>
        private string StringReplace(string input, string oldValue, string newValue,
            System.Globalization.CompareInfo compInfo, System.Globalization.CompareOptions compOptions)
        {
            // Copies the text between matches and appends newValue for each match that
            // compInfo.IndexOf finds from the current position, then resumes right after the
            // match. Example: "aXbx" with oldValue "x" and newValue "-" finds index 1, then index
            // 3, and gives "a-b-". Empty input skips the loop and returns an empty string.
            int len = input.Length, oldLen = oldValue.Length;
            //結果の文字列
            string result = string.Empty;
            int start = 0, end = -1;
            while (start < len)
            {
                end = compInfo.IndexOf(input, oldValue, start, compOptions);
                //一致するものが見つからない場合
                if (end < 0)
                {
                    result += input.Substring(start);
                    break;
                }
                result += input.Substring(start, end - start);
                result += newValue;
                //次の検索開始位置を更新
                start = end + oldLen;
            }

            return result;
        }

        /// <summary>
        /// セル単位置換
        /// </summary>
        /// <param name="item"></param>
        private void ChangeCellValue(FindItem item)
        {
            try
            {
                // If the cell rejects the value, the failure is swallowed, although Replace still
                // counts the replacement.
                this.dataGrid.Rows[hitRow].Cells[hitCol].Value = item.replaceWord;
            }
            catch { }
        }

        /// <summary>
        /// 自動スクロール
        /// </summary>
        /// <param name="rowIndex">hit行</param>
        /// <param name="cellIndex">hit列</param>
        private void SetScrollPosition(int rowIndex, int cellIndex)
        {
            // With no first displayed cell, nothing is shown on screen, so there is nothing to
            // scroll.
            if (this.dataGrid.FirstDisplayedCell == null)
            {
                return;
            }
            try
            {
                // Scrolls only when the cell is off screen yet visible, putting the hit at the
                // top-left. An out-of-range index from a stale hit is swallowed.
                if (!this.dataGrid.Rows[rowIndex].Cells[cellIndex].Displayed &&
                    this.dataGrid.Rows[rowIndex].Cells[cellIndex].Visible)
                {
                    this.dataGrid.FirstDisplayedScrollingRowIndex = rowIndex;
                    this.dataGrid.FirstDisplayedScrollingColumnIndex = cellIndex;
                }
            }
            catch { }
        }

        /// <summary>
        /// 検索履歴保存処理
        /// </summary>
        /// <param name="items">検索ワードコレクション</param>
        public void FindHistorySave(List<string> items)
        {

            // Replaces the saved search words with items, in order. When the settings list is
            // null, nothing is saved.
            if (UserSettings.Current.ReplaceDlgSearchWords != null)
            {
                UserSettings.Current.ReplaceDlgSearchWords.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    UserSettings.Current.ReplaceDlgSearchWords.Add(items[i]);
                }
            }
        }

        /// <summary>
        /// 置換履歴保存処理
        /// </summary>
        /// <param name="items">置換ワードコレクション</param>
        public void ReplaceHistorySave(List<string> items)
        {
            // Applies the same in-order replacement to the replacement-word history, and saves
            // nothing when that settings list is null.
            if (UserSettings.Current.ReplaceDlgReplaceWords != null)
            {
                UserSettings.Current.ReplaceDlgReplaceWords.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    UserSettings.Current.ReplaceDlgReplaceWords.Add(items[i]);
                }
            }
        }
    }
}
