/*
 * Partial form code behind a record grid (dataGridView1) and a five-column condition grid
 * (queryDataGridView) that drives extraction queries and per-record print copies. Saved Query
 * objects from PrintInfo.QueryCol are loaded into the condition grid, validated, and run through
 * RegistQuery and QueryStartCall. In the record grid, column 0 holds a TRUE/FALSE print-target
 * mark and column 2 a copy count, and these are turned into PrintInfo settings when printing or
 * when the window hides. The QueryInitializing flag is saved, set and restored in finally blocks
 * around condition-grid rebuilds, so nested calls keep the outer value. The shared conditionKind
 * field carries the And/Or choice from loaded conditions to the radio buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EvvoDex.Template.Database
{
    public partial class ImageFrameWindow : Form
    {
        #region 編集権限制御
        /// <summary>
        /// Returns 1-based row numbers in Table for the selected clients, in the order of
        /// clientsSelect. For each selected index it takes clients[clientsSelect[i]] and stops at
        /// the first row whose loginColumnIndex value matches. Example: clientsSelect {2}, with
        /// clients[2] found in row 4, gives {5}. A client with no matching row adds nothing, so the
        /// result can be shorter than clientsSelect. A repeated selection index adds the same row
        /// number twice.
        /// </summary>
        internal List<int> DBIndex(int loginColumnIndex, List<string> clients, List<int> clientsSelect)
        {
            List<int> enableIndex = new List<int>();
            for (int i = 0; i < clientsSelect.Count; i++)
            {
                for (int n = 0; n < this.dataGridView1.Table.Rows.Count; n++)
                {
                    if (this.dataGridView1.Table.Rows[n].ItemArray[loginColumnIndex].ToString() == clients[clientsSelect[i]])
                    {
                        // Adds one to the zero-based row index to produce the 1-based number.
                        enableIndex.Add(n + 1);
                        break;
                    }
                }
            }
            return enableIndex;
        }

        /// <summary>
        /// Copies registrant data onto the grid. For each row, every entry of representCollection
        /// whose Client equals the row's ID cell writes Representer[0] into col1Index and
        /// Representer[1] into col2Index. There is no break, so when several entries match, the
        /// last one wins. Rows with a null ID cell and entries with an empty Representer array are
        /// skipped. Any non-empty array must have at least two elements.
        /// </summary>
        internal void SetRepModeToDB(EvvoDex.Template.Representation.RepresentCollection representCollection)
        {
            int col1Index;         // 2.00追加　登録可能者　Index
            int col2Index;         // 2.00追加　登録者　Index
            int idIndex;           // 2.00追加　ID　Index
            // If no header matches the user ID column name, idIndex stays 0 and the ID comparison
            // reads column 0.
            GetRepModeUsingColumnsIndex(out col1Index, out col2Index, out idIndex);
            for (int no = 0; no < this.dataGridView1.Rows.Count; no++)
            {
                for (int j = 0; j < representCollection.Count; j++)
                {
                    if (this.dataGridView1.Rows[no].Cells[idIndex].Value != null
                        && representCollection[j].Client == this.dataGridView1.Rows[no].Cells[idIndex].Value.ToString()
                        && representCollection[j].Representer.Length != 0)
                    {
                        this.dataGridView1.Rows[no].Cells[col1Index].Value = representCollection[j].Representer[0];
                        this.dataGridView1.Rows[no].Cells[col2Index].Value = representCollection[j].Representer[1];
                    }
                }
            }
        }

        /// <summary>
        /// Sets all three indexes to 0, then lets GetRepColumnIndex fill the two registrant
        /// indexes. The ID index is the first column from 3 onward whose header, after
        /// RejectColmunHeader, equals the column name for ColumnAttrib.UserID.
        /// </summary>
        internal void GetRepModeUsingColumnsIndex(out int col1, out int col2, out int id)
        {
            col1 = 0;
            col2 = 0;
            id = 0;
            this.GetRepColumnIndex(ref col1, ref col2);

            // Starts at column 3 so that columns 0 to 2 (print target, and copy count in column 2)
            // are never taken as the ID column.
            for (int j = 3; j < this.dataGridView1.Columns.Count; j++)
            {
                if (EvvoDex.Template.Printing.PrintCommonMethod.RejectColmunHeader(this.dataGridView1.Columns[j].HeaderText)
                    == this.aManage.CCollection.GetColumnName(EvvoDex.Template.Authority.ColumnAttrib.UserID))
                {
                    id = j;
                    return;
                }
            }
        }
        #endregion
        /// <summary>
        /// ヘッダーにあるクリック状態によってテキストフレームのリセットを行う
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Every header click disables the copies-number menu item. The frame text is reset
            // only while Alt is held and a handler is attached to ResetFrameText.
            this.setCopiesNumToolStripMenuItem.Enabled = false;
            if ((this.altKeyDown) && (this.ResetFrameText != null))
                this.ResetFrameText(null, null);
        }

        #region 選択行格納
        /// <summary>
        /// Scans row by row, left to right, and reports the first selected cell it finds. When
        /// nothing is selected, both ref arguments keep the values the caller passed in, so those
        /// act as defaults.
        /// </summary>
        internal void GetCurrent(ref int rowIndex, ref int columnIndex)
        {
            for (int i = 0; i < this.dataGridView1.RowCount; i++)
            {
                for (int j = 0; j < this.dataGridView1.ColumnCount; j++)
                {
                    if(this.dataGridView1.Rows[i].Cells[j].Selected)
                    {
                        rowIndex = i;
                        columnIndex = j;
                        return;
                    }
                }
            }
        }
        #endregion

        #region デリゲート
        /// <summary>
        /// DataGridViewの現在選択行を移動
        /// </summary>
        public void return_SelectionChanged(int cn,int cr, int lastsig)
        {
            // A negative cn selects the whole row cr, and any other value selects the single cell.
            // Bad indexes throw inside the try block; the exception is logged and not rethrown.
            try
            {
                if (cn < 0)
                {
                    this.dataGridView1.Rows[cr].Selected = true;
                }
                else if (cn >= 0)
                {
                    this.dataGridView1[cn, cr].Selected = true;
                }
                // Only when lastsig is 0 is the cell-enter handler run directly, with cn and cr as
                // the event arguments (so cn may be negative there) and a fresh object as sender.
                if (lastsig == 0)
                {
                    object senders = new object();
                    DataGridViewCellEventArgs es = new DataGridViewCellEventArgs(cn, cr);
                    dataGridView1_CellEnter(senders, es);
                }
            }
            catch (Exception er)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "FrameDataWindow return_SelectionChanged() {0}", er.Message);
            }
        }
        /// <summary>
        /// DataGridViewでスペルチェックが実施された結果を
        /// CyleRenを介して受け取り、値をReplace
        /// </summary>
        public void return_Replace(int indexRow, int indexCol, string ProposedValue)
        {
            // Writes the proposed spelling replacement into the given cell. Row and column indexes
            // must be in range or the grid throws.
            this.dataGridView1.Rows[indexRow].Cells[indexCol].Value = ProposedValue;
        }
        /// <summary>
        /// DataGridViewでスペルチェックでNoがおされたときにおされたテキストを
        /// 消去する
        /// </summary>
        public void return_ReplaceNull(int indexRow, int indexCol)
        {
            // Rejected text becomes an empty string rather than null, so checks that test for null
            // see the cell as set.
            this.dataGridView1.Rows[indexRow].Cells[indexCol].Value = "";
        }
        #endregion

        /// <summary>
        /// キャンセルか抽出により閉じるときに実行される再描画
        /// </summary>
        private void FrameDataWindow_VisibleChanged(object sender, EventArgs e)
        {
            // On show, the comparison and case combo items are filled first so that later row
            // values have matching items. After that come the query name list, the data refresh
            // and the layout adjustment.
            if (Visible)
            {
                SetConditionItem();
                this.SetQuery();
                this.MyRefresh();
                this.UIAdjust();
            }
            else
            {
                // On hide, the current print targets and copy counts are stored in PrintInfo.
                this.SetCopiesAtHide();
            }
        }

        /// <summary>
        /// コロン以下の文字列を切り出して、
        /// 元の文字列と一緒に返す
        /// </summary>
        /// <param name="ColumnName">切り分ける元の文字列</param>
        public string ColumnNameSeparator(string ColumnName, int number)
        {
            // Splits at the first colon. When number is 0 it returns the trimmed text before the
            // colon, or the whole trimmed string when there is no colon. Any other number returns
            // the trimmed text after the first colon, later colons included, or empty when there
            // is no colon. Example: "12: Name:Sub" gives "12" for 0 and "Name:Sub" for 1; "Name"
            // gives "" for 1.
            string separator = ":";

            char[] sep = separator.ToCharArray();
            string[] tmparray = ColumnName.Split(sep);
            if(number == 0)
                return tmparray[0].Trim();
            string tmptext = ColumnName;
            // Split yields two or more parts only when a colon exists, so IndexOf below is
            // non-negative whenever this branch runs.
            if (tmparray.Length >= 2)
            {
                int sptxt = tmptext.IndexOf(separator);
                if (sptxt >= 0)
                {
                    int numbercount = tmptext.Length - (sptxt + 1);
                    string afterstr = tmptext.Substring(sptxt + 1, numbercount).Trim();
                    if (!string.IsNullOrEmpty(afterstr))
                        return afterstr;
                    else
                        return string.Empty;
                }
                return string.Empty;
            }
            return string.Empty;
        }

        #region SetQueryColumns
        /// <summary>
        /// 抽出条件欄のデータグリッドビューに抽出対象のコンボボックスの
        /// アイテムをセットする
        /// </summary>
        internal void SetQueryColumns()
        {
            // The current flag value is kept so the finally block restores it instead of forcing
            // false, which keeps nested callers consistent.
            bool qs = QueryInitializing;
            try
            {
                QueryInitializing = true;
                // Pads the condition grid up to five rows. Extra rows are never removed.
                for (int i = this.queryDataGridView.Rows.Count; i < 5; i++)
                {
                    this.queryDataGridView.Rows.Add();
                }
                this.currentSet();

                List<string> colmuns = new List<string>();

                // Blank titles are removed so they never become combo items.
                this.getColumnTitles(ref colmuns);
                colmuns.RemoveAll(s => s == "");
                try
                {
                    // Stale column names are reconciled before the combo items are replaced, so no
                    // condition cell is left holding a value missing from the new Items list. A
                    // combo cell whose value is not among its Items raises a DataGridView data
                    // error.
                    this.ReflectColumnTitle(colmuns);
                    DataGridViewComboBoxColumn combo = (DataGridViewComboBoxColumn)this.queryDataGridView.Columns[0];
                    combo.Items.Clear();
                    combo.Items.AddRange(colmuns.ToArray());
                }
                catch (ArgumentNullException er)
                {
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetTargetColumns() AddRange Error {0}", er.Message);
                    return;
                }
                // When a named query is being saved, it is reloaded so its conditions are
                // re-matched against the new columns.
                if (this.queryNameComboBox.Text != string.Empty && this.saveQueryCheckBox.Checked)
                {
                    this.QueryRefresh(this.queryNameComboBox.Text);
                }
            }
            finally
            {
                QueryInitializing = qs;
            }
        }

        /// <summary>
        /// 抽出条件欄のデータグリッドビューに抽出対象のコンボボックスの
        /// アイテムをセットする
        /// </summary>
        private void SetQueryColumns(int index)
        {
            // Same rebuild as the overload without an index, but column names that no longer exist
            // are remapped to the column at index instead of being blanked.
            bool qs = QueryInitializing;
            try
            {
                QueryInitializing = true;
                for (int i = this.queryDataGridView.Rows.Count; i < 5; i++)
                {
                    this.queryDataGridView.Rows.Add();
                }
                this.currentSet();

                List<string> colmuns = new List<string>();

                this.getColumnTitles(ref colmuns);
                colmuns.RemoveAll(s => s == "");
                try
                {
                    this.ReflectColumnTitle(colmuns, index);
                    DataGridViewComboBoxColumn combo = (DataGridViewComboBoxColumn)this.queryDataGridView.Columns[0];
                    combo.Items.Clear();
                    combo.Items.AddRange(colmuns.ToArray());
                }
                catch (ArgumentNullException er)
                {
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetTargetColumns() AddRange Error {0}", er.Message);
                    return;
                }
                if (this.queryNameComboBox.Text != string.Empty && this.saveQueryCheckBox.Checked)
                {
                    this.QueryRefresh(this.queryNameComboBox.Text);
                }
            }
            finally
            {
                QueryInitializing = qs;
            }
        }

        /// <summary>
        /// 抽出条件欄にある抽出条件で
        /// 該当するカラム名がないものの値を名前を空にする。
        /// </summary>
        private void ReflectColumnTitle(List<string> colmunsList)
        {
            // Blanks every condition whose column name is not in colmunsList. Null cells stay
            // null.
            foreach (DataGridViewRow row in this.queryDataGridView.Rows)
            {
                if(row.Cells[0].Value != null)
                {
                    if (!colmunsList.Contains(row.Cells[0].Value.ToString()))
                    {
                        row.Cells[0].Value = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// index is a dataGridView1 column index. It is converted to a position in colmunsList by
        /// subtracting one for every earlier column whose header has nothing after a colon.
        /// Example: index 5, with three of columns 0 to 4 lacking that text, gives i = 2. This
        /// treats colmunsList as the headed columns in grid order.
        /// </summary>
        private void ReflectColumnTitle(List<string> colmunsList, int index)
        {
            int i = index;

            for (int j = 0; j < index; j++)
            {
                if (ColumnNameSeparator(this.dataGridView1.Columns[j].HeaderText, 1) == string.Empty)
                {
                    i--;
                }
            }
            // Falls back to plain blanking when the computed position is out of range or the
            // target column itself has no name part.
            if (i < 0 || i >= colmunsList.Count || ColumnNameSeparator(this.dataGridView1.Columns[index].HeaderText, 1) == string.Empty)
            {
                ReflectColumnTitle(colmunsList);
                return;
            }
            // Every non-empty condition naming a column that no longer exists is renamed to
            // colmunsList[i], the column at index. Empty and null cells are left alone.
            foreach (DataGridViewRow row in this.queryDataGridView.Rows)
            {
                if (row.Cells[0].Value != null && row.Cells[0].Value.ToString() != string.Empty)
                {
                    if (!colmunsList.Contains(row.Cells[0].Value.ToString()))
                    {
                        row.Cells[0].Value = colmunsList[i];
                    }
                }
            }
        }
        #endregion

        #region QueryData 抽出条件欄
        /// <summary>
        /// 抽出条件欄を空にして再度作成する。
        /// </summary>
        public void CleanQueryDataGridView()
        {
            // Rebuilds the condition grid as exactly five blank rows, whatever it held before.
            this.queryDataGridView.Rows.Clear();
            for (int no = 0; no < 5; no++)
            {
                this.queryDataGridView.Rows.Add();
            }
        }

        /// <summary>
        /// Moves the current cell to column 3 (the word cell) of the same row. It does nothing when
        /// there is no current cell.
        /// </summary>
        private void currentSet()
        {
            if (this.queryDataGridView.CurrentCell != null)
            {
                this.queryDataGridView.CurrentCell = this.queryDataGridView[3, this.queryDataGridView.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// QueryCollectionから指定したNameを持つ
        /// Queryを引数に与えて反映をさせる。
        /// その後queryNameComboの項目に該当Queryの名前をセットする
        /// </summary>
        internal void QueryRefresh(string queryName)
        {
            // A name found in the collection is loaded into the grid. An unknown name clears the
            // query only when saving is checked; otherwise the grid is left as it is.
            Query target = this.PrintInfo.QueryCol.GetQuery(queryName);
            if (target != null)
            {
                QueryReflect(target);
            }
            else
            {
                if (saveQueryCheckBox.Checked)
                {
                    ClearQuery();
                }
            }
        }

        /// <summary>
        /// Queryと抽出条件欄の内装を反映させる
        /// </summary>
        private void QueryReflect(Query query)
        {
            // A null query leaves everything untouched.
            if(query == null)
                return;
            bool qs = QueryInitializing;
            try
            {
                QueryInitializing = true;
                // Replaces each existing row with a fresh blank row at the end, RowCount times, so
                // the row count is kept but all values are gone.
                int deleteRow = this.queryDataGridView.RowCount;
                for (int i = 0; i < deleteRow; i++)
                {
                    this.queryDataGridView.Rows.RemoveAt(0);
                    this.queryDataGridView.Rows.Add();
                    this.currentSet();
                }
                queryNameComboBox.Text = query.Name;
                List<string> columnList = new List<string>();
                // queryColumnDelete ends true if any condition names a column that is not among
                // the grid headers from column 3 onward.
                queryColumnDelete = false;
                for (int i = 0; i < query.Condition.Count; i++)
                {
                    string queryColumnName = query.Condition[i].TargetColumns.Trim();
                    bool colmunNameDuple = true;
                    for (int j = 3; j < this.dataGridView1.Columns.Count; j++)
                    {
                        string gridColumnName = ColumnNameSeparator(this.dataGridView1.Columns[j].HeaderText, 1);
                        if (gridColumnName != string.Empty && queryColumnName.Equals(gridColumnName))
                        {
                            columnList.Add(queryColumnName);
                            colmunNameDuple = false;
                            break;
                        }
                    }
                    // An unmatched condition still adds an empty name, so columnList stays aligned
                    // by index with query.Condition.
                    if (colmunNameDuple)
                    {
                        columnList.Add(string.Empty);
                        queryColumnDelete = true;
                    }
                }
                for (int i = 0; i < columnList.Count; i++)
                {
                    // The element order matches the condition grid columns 0 to 4: column name,
                    // And/Or kind, comparison, word, case sensitivity.
                    List<string> rowList = new List<string>()
                {
                    columnList[i],
                    QueryDefine.ConditionKind[query.Condition[i].ConditionKindIndex],
                    QueryDefine.ConditionItem[query.Condition[i].ConditionIndex],
                    query.Condition[i].Word,
                    query.Condition[i].CaseSensitivity
                };
                    try
                    {
                        // The cell count is read from the second-to-last row, so at least two rows
                        // must exist. Writing to a row past the grid's end throws; that is logged
                        // and the loop goes on with the next condition.
                        for (int j = 0; j < queryDataGridView.Rows[queryDataGridView.Rows.Count - 2].Cells.Count; j++)
                        {
                            this.queryDataGridView.Rows[i].Cells[j].Value = rowList[j];
                        }
                    }
                    catch (Exception er)
                    {
                        CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm QueryReflect() Row[index] Get Error {0}", er.Message);
                    }
                    // Set on every pass, so the kind of the last condition decides the And/Or
                    // radio state. And maps to true.
                    conditionKind = (rowList[1] == QueryDefine.Kind.And.ToString()) ? true : false;

                    this.SetConditionkind();
                }
            }
            finally
            {
                QueryInitializing = qs;
            }
        }

        /// <summary>
        /// queryNameComboにアイテムをセットする
        /// </summary>
        public void SetQuery()
        {
            // With no saved queries, the name combo is emptied and the condition grid is rebuilt
            // as five blank rows. Otherwise the save checkbox is cleared and the name list is
            // rebuilt.
            if (PrintInfo.QueryCol.QueryListCount == 0)
            {
                queryNameComboBox.Text = "";
                queryNameComboBox.Items.Clear();
                queryDataGridView.Rows.Clear();
                for (int i = 0; i < 5; i++)
                {
                    this.queryDataGridView.Rows.Add();
                    this.currentSet();
                }
                return;
            }
            saveQueryCheckBox.Checked = false;
            this.RefreshQueryCombo();
        }
        /// <summary>
        /// 抽出条件欄の比較タイプ・検索方法のデフォルト値を指定する
        /// </summary>
        public void SetDefaultCombo()
        {
            // Fills defaults only in the first row: ConditionItem[1] for the comparison and
            // CaseSensitivityItem[0] for case sensitivity, and only when those cells are still
            // null.
            if (queryDataGridView.RowCount > 0)
            {
                if (queryDataGridView[2, 0].Value == null)
                    queryDataGridView[2, 0].Value = QueryDefine.ConditionItem[1];
                if (queryDataGridView[4, 0].Value == null)
                    queryDataGridView[4, 0].Value = QueryDefine.CaseSensitivityItem[0];
            }
        }

        /// <summary>
        /// 抽出設定名コンボボックスに設定名をセットする
        /// </summary>
        private void RefreshQueryCombo()
        {
            // The handler is detached while the combo text and items change, so clearing and
            // restoring them does not trigger QueryRefresh. It is reattached at the end.
            this.queryNameComboBox.SelectedIndexChanged -= new System.EventHandler(this.queryNameComboBox_SelectedIndexChanged);
            List<string> Querys = new List<string>();
            for (int i = 0; i < PrintInfo.QueryCol.QueryListCount; i++)
            {
                Querys.Add(PrintInfo.QueryCol.QueryList[i].Name);
            }
            // The previous text is put back only if SelectQueryName still resolves to a saved
            // query. Otherwise SelectQueryName is cleared and the combo text stays empty.
            string text = queryNameComboBox.Text;
            queryNameComboBox.Text = "";
            queryNameComboBox.Items.Clear();
            try
            {
                queryNameComboBox.Items.AddRange(Querys.ToArray());
            }
            catch (ArgumentNullException er)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetQuery() AddRange Error {0}", er.Message);
            }

            try
            {
                if (PrintInfo.QueryCol.GetQuery(PrintInfo.QueryCol.SelectQueryName) != null)
                {
                    queryNameComboBox.Text = text;
                }else
                    PrintInfo.QueryCol.SelectQueryName = string.Empty;

            }
            catch (ArgumentOutOfRangeException er)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetQuery() SelectedIndex Error {0}", er.Message);
            }
            this.queryNameComboBox.Refresh();
            this.queryNameComboBox.SelectedIndexChanged += new System.EventHandler(this.queryNameComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// ConditionKindとConditionItemのアイテムをセットする
        /// </summary>
        private void SetConditionItem()
        {
            try
            {
                // Refills the item lists of the comparison column (2) and the case-sensitivity
                // column (4) from QueryDefine.
                DataGridViewComboBoxColumn con = (DataGridViewComboBoxColumn)this.queryDataGridView.Columns[2];
                con.Items.Clear();
                con.Items.AddRange((QueryDefine.ConditionItem).ToArray());
                DataGridViewComboBoxColumn cas = (DataGridViewComboBoxColumn)this.queryDataGridView.Columns[4];
                cas.Items.Clear();
                cas.Items.AddRange((QueryDefine.CaseSensitivityItem).ToArray());
            }
            catch (ArgumentNullException er)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetConditionItem() AddRange Error {0}", er.Message);
            }

        }
        #endregion

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)// データ入力 再抽出
        {
            // eventStop suppresses all of this handler's side effects while rows are added
            // programmatically.
            if (eventStop)
            {
                return;
            }

            if (ActiveDocument != null)
            {
                // The link type follows the reference-DB user setting: INNER when it is on, OUTER
                // when it is off.
                ActiveDocument.DbLinkType = UserSettings.Current.ReferenceDBSetting ? DBLink.INNER.ToString() : DBLink.OUTER.ToString();     //[PQM]2013.11.11 追加
            }
            // Publishes the grid's table to the shared AppShareCommand.dbTable so other code sees
            // the added rows.
            EvvoDex.Template.Common.AppShareCommand.dbTable = this.dataGridView1.Table;        // データベースを上書き
            this.ColmunsNameList();
            this.RecordCopiesControlEnable();
        }

        /// <summary>
        /// DBリンク・直入力で行が追加された場合は印刷部数を2行以上持つことができる。2013.08.02
        /// ボタンとチェックボックスの利用可能状態を制御する。
        /// </summary>
        private void RecordCopiesControlEnable()
        {
            // Copy controls are enabled when there is more than one row in either the table or the
            // grid. An executed query counts as one extra row. Example: a single row with
            // QueryExecute true gives 2 > 1, so the controls are enabled. When disabled, the
            // checkbox and menu item are also unchecked.
            if (this.Table.DataTable.Rows.Count + (this.QueryExecute ? 1 : 0) > 1 || dataGridView1.RowCount + (this.QueryExecute ? 1 : 0) > 1)
            {
                this.setCopiesCheckBox.Enabled = true;
                this.setCopiesToolStripMenuItem.Enabled = true;
                this.CopiesClearButton.Enabled = true;
            }
            else
            {
                this.setCopiesCheckBox.Checked = false;
                this.setCopiesCheckBox.Enabled = false;
                this.setCopiesToolStripMenuItem.Enabled = false;
                this.setCopiesToolStripMenuItem.Checked = false;
                this.CopiesClearButton.Enabled = false;
            }
        }

        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)// データ削除
        {
            if (this.ActiveDocument != null)
            {
                // With the reference-DB setting on, removing the last row when there are also no
                // column names switches the document to no DB link.
                if (this.Table.DataTable.Rows.Count <= 0 && this.ColmunsName.Count == 0 &&
                    UserSettings.Current.ReferenceDBSetting)   //[PQM]2013.11.11 直入力になった場合、DBリンクを削除する。(直入力のみの動作対象に対応しているため)
                {
                    this.ActiveDocument.DbLinkType = DBLink.NONE.ToString();  //[PQM]2013.11.11 追加
                }

                //[保険]2013.08.02 行の削除で常に直入力状態になるためこのように制御する。
                this.RecordCopiesControlEnable();
            }
            // Row removal refreshes the shared table and the column name list even when there is
            // no active document.
            EvvoDex.Template.Common.AppShareCommand.dbTable = this.dataGridView1.Table;        // データベースを上書き
            this.ColmunsNameList();
        }
        #region 印刷ボタンコントロール
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Commits a pending cell edit so the check and copy values just typed are checked
            // and part of the print.
            this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // Both checks run only when per-record copies are enabled. Each shows its own warning
            // and returns false to cancel printing.
            if (setCopiesCheckBox.Checked)
            {
                if (!CheckCopyNumDBRecord())
                    return;
                if (!CheckTargetCombination())
                    return;
            }

            this.PrintDlgOpenCall(this, null);
        }

        //2013.4.3 印刷部数を有効にする場合の印刷対象チェック
        internal bool CheckTargetCombination()
        {
            // Returns true at the first row whose column 0 reads TRUE, in any case. retValue is
            // never set to true, so reaching the end always shows the warning and returns false.
            bool retValue = false;
            try
            {
                if (!setCopiesCheckBox.Checked)
                {
                    return true;
                }
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (this.dataGridView1.Rows[i].Cells[0].Value != null &&
                        this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
                    {
                        return true;
                    }
                }
            }
            catch (Exception er)
            {
                Console.WriteLine(string.Format("DbSelectForm::CheckTargetCombination() : catch Exception : {0}", er.Message));
                retValue = false;
            }
            if (!retValue)
            {
                MessageBox.Show("印刷部数の設定を有効にする場合は、印刷対象の設定が必要です。\n印刷対象の設定をご確認ください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Switching TopMost on and off brings a visible window to the front. A hidden
                // window is shown instead.
                if (Visible)
                {
                    TopMost = true;
                    TopMost = false;
                }
                else this.Visible = true;
            }
            return retValue;
        }

        internal bool CheckPrintInfotCombination()
        {
            // While the window is visible this check always passes. It fails only when PrintInfo
            // exists, a printer is named, copies come from record numbers and no record range is
            // set.
            if (this.Visible)
            {
                return true;
            }
            if(PrintInfo != null && printInfo.PrinterName != string.Empty && PrintInfo.CopiesFromRecordNum && printInfo.RecordRangeWord == string.Empty)
            {
                MessageBox.Show("印刷部数の設定を有効にする場合は、印刷対象の設定が必要です。\n印刷対象の設定をご確認ください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (Visible)
                {
                    TopMost = true;
                    TopMost = false;
                }
                else this.Visible = true;
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// 印刷設定の印刷部数を設定する場合の制御
        /// </summary>
        private void SetCopiestemp()        // 2013.4.3
        {
            // Converts the 1-based target rows into a range string for PrintInfo.
            // RecordSelectCheckState is turned on only when that string is non-empty and is never
            // turned off here. Enabling per-record copies also switches off DB-driven copies and
            // clears the DB target column, so only one copy source is active.
            List<int> indexList = new List<int>();
            List<int> copiesList = new List<int>();
            bool recordCopy = false;
            this.GetSelectedRowIndex(ref indexList, ref copiesList, ref recordCopy);
            string tmp = EvvoDex.Template.Printing.PrintCommonMethod.RemakeSentence(indexList);
            this.PrintInfo.RecordRangeWord = tmp;
            if (tmp != string.Empty)
                this.PrintInfo.RecordSelectCheckState = true;
            this.PrintInfo.CopiesTemp = copiesList;
            if (this.setCopiesCheckBox.Checked)
            {
                this.PrintInfo.CopiesFromRecordNum = true;
                this.PrintInfo.CopiesFromDBNum = false;            // 部数指定でＤＢコントロールするときはＤＢコントロールを解除する
                this.PrintInfo.DbPrintTargetColmun = string.Empty;
            }
            else this.PrintInfo.CopiesFromRecordNum = false;
        }

        // 2013.4.3
        private void SetCopiesAtHide()
        {
            // Like SetCopiestemp, but it also records whether any marked row has a positive count,
            // and leaves the check state and copy-source flags unchanged.
            List<int> indexList = new List<int>();
            List<int> copiesList = new List<int>();
            bool recordCopy = false;
            this.GetSelectedRowIndex(ref indexList, ref copiesList, ref recordCopy);
            this.PrintInfo.RecordRangeWord = EvvoDex.Template.Printing.PrintCommonMethod.RemakeSentence(indexList);
            this.PrintInfo.CopiesTemp = copiesList;
            this.PrintInfo.CopyModePrintByDBorRecord = recordCopy;
        }

        private void GetSelectedRowIndex(ref List<int> indexList, ref List<int> copiesList, ref bool recordCopy)//2013.4.3
        {
            // recordCopy is passed by value to GetCopies, so its result is taken from the return
            // value and written back through the ref parameter.
            recordCopy = this.GetCopies(indexList, copiesList, recordCopy);
        }


        /// <summary>
        /// 複写対象列を先頭から降順に探す。
        /// 重複している場合には配列に格納しない。
        /// </summary>
        private bool GetCopies(List<int> indexList, List<int> copiesList, bool recordCopy)
        {
            // For each of GetRowCount rows, a visible row whose column 0 reads TRUE adds its
            // 1-based index once. A non-null column 2 adds its parsed count, or 0 when it is empty
            // or not a number. A null column 2 adds nothing, so copiesList positions can drift
            // from row positions. Example: rows (TRUE, "3"), (FALSE, ""), (TRUE, "x") give indexes
            // {1, 3}, copies {3, 0, 0}, and recordCopy true.
            int rc = this.GetRowCount();
            for (int i = 0; i < rc; i++)
            {
                if (this.dataGridView1.Rows[i].Visible && this.dataGridView1.Rows[i].Cells[0].Value != null)
                {
                    try
                    {
                        //2013.04.16 印刷対象を新規にチェックを入れた印刷対象で印刷
                        if (this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
                        {
                            int tmp = 0;
                            try
                            {
                                tmp = i + 1;
                            }
                            catch { continue; }
                            if (!indexList.Contains(tmp))
                            {
                                indexList.Add(tmp);
                            }
                        }
                    }
                    catch { }
                }
                //2013.4.3
                if (this.dataGridView1.Rows[i].Cells[2].Value != null)
                {
                    if (this.dataGridView1.Rows[i].Cells[2].Value.ToString() != string.Empty)
                    {
                        int cnt = 0;
                        try
                        {
                            cnt = int.Parse(this.dataGridView1.Rows[i].Cells[2].Value.ToString());
                            // The count check does not test Visible, so hidden rows can set
                            // recordCopy. If column 0 is null, ToString throws after cnt is
                            // already parsed, and that parsed count is still added.
                            if (cnt > 0 && this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
                            {
                                recordCopy = true;
                            }
                        }
                        catch { }
                        copiesList.Add(cnt);
                    }
                    else
                    {
                        copiesList.Add(0);
                    }
                }
            }
            return recordCopy;
        }
        /// <summary>
        /// 選択行に対する印刷部数の確認を行い、１件でも印刷部数の設定がなかったら
        /// falseを返す。
        /// </summary>
        private bool SelectedRowsCopiesCheck(DataGridViewSelectedRowCollection collection)
        {
            // Reads column 2 from the underlying DataTable, using the grid row's index. Selected
            // rows whose index is beyond the table's row count are skipped. Returns false at the
            // first empty or null count.
            DataTable d = this.dataGridView1.Table;
            int tmp = 0;
            int count = collection.Count;
            for (int i = 0; i < count; i++)
            {
                if (d.Rows.Count > collection[i].Index)
                {
                    tmp = collection[i].Index;
                    if (d.Rows[tmp].ItemArray[2] == null || d.Rows[tmp].ItemArray[2].ToString() == string.Empty)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        //2013.4.3
        internal bool CheckCopyNumDBRecord()
        {
            // Among rows whose column 0 is TRUE, a copy count counts as good only if it parses to
            // a positive integer. If at least one marked row is good, the result is true even when
            // other marked rows are not. Only when none is good does it warn and return false.
            // Example: marked counts "2" and "" give true; "0" and "" give a warning and false.
            // With no marked rows, it returns true without a warning.
            bool retValue = true;
            bool zeroSuppress = true;
            List<int> errorDataRow = new List<int>();
            try
            {
                if (!setCopiesCheckBox.Checked)
                {
                    return true;
                }
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (this.dataGridView1.Rows[i].Cells[0].Value != null &&
                        this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
                    {
                        if (this.dataGridView1.Rows[i].Cells[2].Value == null ||
                            this.dataGridView1.Rows[i].Cells[2].Value.ToString() == string.Empty)
                        {
                            retValue = false;
                            errorDataRow.Add(i);
                            continue;
                        }
                        try
                        {
                            if (int.Parse(this.dataGridView1.Rows[i].Cells[2].Value.ToString()) > 0)
                            {
                                zeroSuppress = false;
                            }
                            else
                            {
                                retValue = false;
                                errorDataRow.Add(i);
                            }
                        }
                        catch
                        {
                            retValue = false;
                            errorDataRow.Add(i);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                Console.WriteLine(string.Format("DbSelectForm::CheckCopyNumDBRecord() : catch Exception : {0}", er.Message));
                retValue = false;
            }
            if (!retValue)
            {
                if (zeroSuppress)
                {
                    MessageBox.Show(EvvoDex.Template.Printing.PrintErrorMessage.GetErrorMessage(EvvoDex.Template.Printing.PrintCommonExeption.ErrorCode.Error_NotPrintableRecordFromDB), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else retValue = true;
            }
            return retValue;
        }
        #endregion

        #region QueryRelatedControl
        /// <summary>
        /// 抽出条件設定のコンボボックスなどの値が変化したら
        /// 該当するQueryをQueryComboに反映させる
        /// </summary>
        private void queryNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // After the selected query is loaded, the radio buttons are synced to its last
            // condition's And/Or kind.
            QueryRefresh(queryNameComboBox.Text);
            SetConditionkind();
        }
        private void SetConditionkind()
        {
            this.andRadioButton.Checked = conditionKind;
            this.orRadioButton.Checked = !conditionKind;
        }

        /// <summary>
        /// 抽出条件が設定されているかどうかを調べる
        /// 初期状態でないConditionRowがあればfalseを返す。
        /// すべてのconditionRowが初期状態であればtrueを返す。
        /// </summary>
        private bool UnconfigCheck()
        {
            // A row counts as configured if its column name or comparison cell is non-null (an
            // empty string still counts) or its word is non-blank. Returns true only when every
            // row is unconfigured, including when there are no rows.
            bool statAllClear = true;
            for (int i = 0; i < queryDataGridView.Rows.Count; i++)
            {
                bool selNum = queryDataGridView.Rows[i].Cells[0].Value == null ? false : true;
                bool conKind = queryDataGridView.Rows[i].Cells[2].Value == null ? false : true;
                bool selWord = queryDataGridView.Rows[i].Cells[3].Value != null && queryDataGridView.Rows[i].Cells[3].Value.ToString().Trim() != string.Empty ? true : false;
                if (selNum || conKind || selWord)
                {
                    statAllClear = false;
                    break;
                }
            }
            return statAllClear;
        }
        /// <summary>
        /// 抽出のために抽出条件がちゃんと設定されているかを調べます。
        /// 正しく設定されているのならtrueを返し、
        /// 設定がおかしいのならfalseを返します。
        /// </summary>
        private bool CheckCurrentQuery()
        {
            // The checks run in a fixed order: a query name first, then at least one configured
            // row, then complete rows. The first failure shows its warning and stops.
            if (String.IsNullOrEmpty(queryNameComboBox.Text))
            {
                MessageBox.Show("実行する抽出条件を選択してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (UnconfigCheck())
            {
                MessageBox.Show("抽出条件がありません。抽出条件を追加してから保存してください。",
                                "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!CheckRowData())
            {
                MessageBox.Show("抽出項目に入力されていない値があります。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A row passes if it is fully blank, or if its column name, comparison and word are all
        /// filled. The And/Or cell (1) and the case cell (4) are not checked. Example: a row with
        /// only a word fails, and so does a row with a column name but no word.
        /// </summary>
        private bool CheckRowData()
        {
            bool rowdatacheck = true;

            for (int i = 0; i < this.queryDataGridView.Rows.Count; i++)
            {
                bool selNum;
                bool conKind;
                bool selWord;
                if (queryDataGridView.Rows[i].Cells[0].Value == null
                    || queryDataGridView.Rows[i].Cells[0].Value.ToString() == "")
                {
                    selNum = false;
                }
                else
                    selNum = true;
                if (queryDataGridView.Rows[i].Cells[2].Value == null
                    || queryDataGridView.Rows[i].Cells[2].Value.ToString() == "")
                {
                    conKind = false;
                }
                else
                    conKind = true;
                if (queryDataGridView.Rows[i].Cells[3].Value == null
                    || queryDataGridView.Rows[i].Cells[3].Value.ToString().Trim() == string.Empty)
                {
                    selWord = false;
                }
                else
                    selWord = true;


                if (selNum)
                {
                    if (!(conKind && selWord))
                        return false;
                }
                else
                {
                    if (conKind || selWord)
                        return false;
                }
            }
            return rowdatacheck;
        }

        /// <summary>
        /// 抽出条件欄の状態をもとに
        /// Queryの検索もしくは再設定を行う
        /// </summary>
        private void queryStart_Click(object sender, EventArgs e)
        {
            bool qs = QueryInitializing;
            // EndEdit commits the cell being edited so the checks below see its value.
            queryDataGridView.EndEdit();
            try
            {
                QueryInitializing = true;
                // With saving on, validation requires a query name. Without saving, the conditions
                // are checked directly and the user confirms before changed conditions are
                // discarded.
                if (saveQueryCheckBox.Checked)
                {
                    if (!CheckCurrentQuery())
                    {
                        return;
                    }
                }
                else
                {
                    if (UnconfigCheck())
                    {
                        MessageBox.Show("抽出条件がありません。抽出条件を設定してから実行してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!CheckRowData())
                    {
                        MessageBox.Show("抽出項目に入力されていない値があります。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (queryDataGridView.Rows.Count <= 0)
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                        return;
                    }
                    if (SetChangeFlag)
                    {
                        if (MessageBox.Show("現在、変更されている抽出条件が保存されません。よろしいですか？", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }

                bool reActionQuery = true;
                // RegistQuery builds or registers the query from the grid and may clear
                // reActionQuery. A null result aborts without running anything.
                Query currentQuery = this.RegistQuery(ref reActionQuery, true);
                if (currentQuery == null)
                {
                    return;
                }
                // The wait cursor is shown while the query runs. The previous cursor is restored
                // in finally even if the query throws.
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    this.QueryStartCall(currentQuery, reActionQuery);
                    // After the query runs, column attributes, numeric limits, undo/redo history
                    // and frame text are reset. The data is marked modified only when thEndMsg is
                    // empty.
                    this.SetDefaultClmAttrib();
                    this.NumericMaxSetCall(null, null);
                    this.dataGridView1.ResetUndoRedoPg();
                    this.ResetFrameText(this, EventArgs.Empty);
                    if(thEndMsg == string.Empty)
                    {
                        this.dataGridView1.DataIsModified = true;
                    }
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
            finally
            {
                QueryInitializing = qs;
            }
        }

        /// <summary>
        /// Repaints the query name combo. An ArgumentNullException is logged instead of being
        /// thrown.
        /// </summary>
        private void QueryComboRefresh()
        {
            try
            {
                this.queryNameComboBox.Refresh();
            }
            catch (ArgumentNullException er)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm QueryComboRefresh() Items.Add Error {0}", er.Message);
            }
        }
        #endregion

    }

}
