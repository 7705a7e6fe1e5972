/*
 * Runs row queries against the grid, shows the rows that match, and later rebuilds the full table.
 * It also handles the progress dialogs, the saved-query controls and the checks made when a cell
 * is edited. A query fills queryRowIndex with matching row positions. UpdateQuery then splits the
 * grid table: matching rows stay in the grid, and the other rows are added to queryTempList.
 * QueryExecute stays true until AllTableView or AllRowView clears it. MargeQueryTable merges the
 * stashed tables back and sorts them on the zero-padded row number that UpdateQuery wrote into
 * column 1. Progress dialogs run modally on BackgroundWorkers that are started before a query and
 * ended in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;

using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Library.Image;

using EvvoDex.Template.Common.Command;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Common;
using EvvoDex.Template.Authority;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template.Database
{
    public partial class ImageFrameWindow : Form
    {
        /// <summary>
        /// 情報テーブルを取得するメソッド、ヘッダーに計算可能列は除く
        /// </summary>
        /// <returns></returns>
        private DataTable GetTable()
        {
            // Typed grid columns become named, typed table columns. Other columns get a default
            // name with the header kept as Caption, and columnsCount counts those that have a
            // non-empty header. Two typed columns with the same header text make Columns.Add throw
            // DuplicateNameException.
            DataTable tableBuf = new DataTable();
            columnsCount = 0;
            //ヘッダーを作る
            DataGridViewColumnCollection column = dataGridView1.Columns;
            foreach (DataGridViewColumn col in column)
            {
                if (col.ValueType != null) // nullなら、計算可能
                {
                    PrintCommonMethod.RejectColmunHeader(col.HeaderText);

                    tableBuf.Columns.Add(col.HeaderText, col.ValueType);

                    continue;
                }
                if (col.HeaderText != string.Empty)
                {
                    columnsCount++;
                }
                //计算不可列
                tableBuf.Columns.Add();
                tableBuf.Columns[tableBuf.Columns.Count - 1].Caption = col.HeaderText;



            }
            //データを作る
            DataGridViewRowCollection header = (dataGridView1.Rows);
            // rowCount counts down once per row passed, copied or hidden. The visibility test
            // looks at hrow itself.
            int rowCount = dataGridView1.Rows.Count;
            foreach (DataGridViewRow hrow in header)
            {
                if (!hrow.Visible)
                {
                    rowCount--;
                    continue;
                }
                // For example, with three data rows plus the grid's new-row line, all visible,
                // rowCount goes 4, 3, 2 as rows 0 to 2 are copied. It is 1 at the last row, so
                // that trailing row is never copied.
                if (rowCount == 1) { break; }

                List<object> valueBuf = new List<object>();
                foreach (DataGridViewCell cell in hrow.Cells)
                {
                    // Cell values are added in column order, so the object array lines up with the
                    // columns built above.
                    valueBuf.Add(cell.Value);
                }
                tableBuf.Rows.Add(valueBuf.ToArray());
                rowCount--;
            }
            return tableBuf;
        }
        /// <summary>
        /// クエリ開始
        /// </summary>
        private void QueryStartCall(Query query, bool add)
        {
            // Adding happens only when add is true. RegistQuery sets add to false when the user
            // chose to overwrite an existing name, so the name is not added to the combo a second
            // time.
            if (saveQueryCheckBox.Checked)
            {
                if (add)
                {
                    PrintInfo.QueryCol.AddQuery(query);
                    queryNameComboBox.Items.Add(queryNameComboBox.Text);
                }
                QueryComboRefresh();
            }
            if (queryRowIndex != null)
            {
                // Earlier results are cleared because QueryStart fills the same list by reference.
                queryRowIndex.Clear();
            }
            // The checkbox state is saved so that the finally block can restore it, whatever the
            // query and table swap did to it.
            bool tanp = setCopiesCheckBox.Checked;
            try
            {
                // The progress dialog is started before the query. EndQueryProgress in the finally
                // block ends it even if the query throws.
                QueryProgress();

                ImageQueryFunc fom = new ImageQueryFunc(query, dataGridView1);
                PrintInfo.QueryCol.SelectQueryName = queryNameComboBox.Text;

                // queryRowIndex was just cleared or is null, so GetColumnCount returns
                // dataGridView1.Columns.Count here.
                int qCount = GetColumnCount();
                fom.QueryColumCount = qCount;
                fom.QueryStart(ref queryRowIndex);

                QueryDBView(queryRowIndex);

                //抽出条件に合致した物がない場合、メッセージを表示する。
                if (queryRowIndex == null || queryRowIndex.Count == 0)
                {
                    // This message is not shown now. MessageShow shows it when the progress worker
                    // completes.
                    thEndMsg = "抽出に該当する項目がありませんでした。";
                    // The finally block still runs on this return, so the checkbox is restored and
                    // the progress worker is ended.
                    return;
                }
                // Clearing the message makes MessageShow show nothing for a query that found rows.
                thEndMsg = string.Empty;
            }
            finally
            {
                setCopiesCheckBox.Checked = tanp;

                EndQueryProgress();
            }

        }
        /// <summary>
        /// Sets the shared AppShareCommand.dbImportClose flag, then asks the worker to cancel and
        /// disposes it. Any exception from these two calls is ignored. CancelAsync only sets
        /// CancellationPending and does not stop the modal dialog that DoWork is showing.
        /// </summary>
        private void EndQueryProgress()
        {
            if (qpProgressWorker != null)
            {
                AppShareCommand.dbImportClose = true;
                try
                {
                    qpProgressWorker.CancelAsync();
                    qpProgressWorker.Dispose();
                }
                catch { }
            }
        }


        private void QueryProgress()
        {
            // The flag is reset to false before each run, because EndQueryProgress leaves it true.
            AppShareCommand.dbImportClose = false;
            // A new worker is created on every call, replacing the field. The previous worker is
            // reached only through its own handlers.
            qpProgressWorker = new BackgroundWorker();
            qpProgressWorker.WorkerSupportsCancellation = true;
            qpProgressWorker.WorkerReportsProgress = true;
            qpProgressWorker.DoWork += new DoWorkEventHandler(qpProgressWorker_DoWork);
            qpProgressWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(qpProgressWorker_RunWorkerCompleted);
            qpProgressWorker.RunWorkerAsync();
        }

        /// <summary>
        /// In a WinForms app this event is raised on the UI thread once DoWork returns, that is,
        /// once the progress dialog has closed.
        /// </summary>
        void qpProgressWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MessageShow();
        }

        private void MessageShow()
        {
            // Shows a warning only when QueryStartCall left a non-empty message, which happens
            // when the query matched no rows.
            if (thEndMsg != string.Empty)
            {
                MessageBox.Show(thEndMsg, Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// DoWork shows the dialog modally on the worker thread. The worker stays busy until that
        /// dialog closes.
        /// </summary>
        void qpProgressWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            QueryProgressView();
        }

        private void QueryProgressView()
        {
            // Each run gets a new config, so a Cancel flag from an earlier run does not carry
            // over. AllRowView and QueryDBView read this field on the UI thread.
            qpConfig = new QueryProgressConfig();
            ProgressDialog fom = new ProgressDialog(qpConfig);
            fom.ShowDialog();
        }
        /// <summary>
        /// 複数クエリ開始
        /// </summary>
        /// <param name="Multiquery">複数のクエリ</param>
        /// <returns></returns>
        private bool MultiQueryStartCall(List<Query> Multiquery)
        {
            // Runs the queries in order against the same queryRowIndex, which is not cleared
            // between them. Each pass calls QueryDBView, which splits the grid table again. The
            // method returns false only when the final list is null or empty. In that case the
            // warning is shown right away instead of through the worker.
            bool result = true;
            try
            {
                InProgress();
                foreach (Query query in Multiquery)
                {
                    ImageQueryFunc fom = new ImageQueryFunc(query, dataGridView1);
                    PrintInfo.QueryCol.SelectQueryName = queryNameComboBox.Text;
                    // Once an earlier query has matches, this returns the match count, not the
                    // column count. For example, if the first query matched 5 rows, the second
                    // query gets QueryColumCount 5.
                    int qCount = GetColumnCount();
                    fom.QueryColumCount = qCount;
                    fom.QueryStart(ref queryRowIndex);
                    QueryDBView(queryRowIndex);
                }
                //抽出条件に合致した物がない場合、メッセージを表示する。
                if (queryRowIndex == null || queryRowIndex.Count == 0)
                {
                    MessageBox.Show("抽出に該当する項目がありませんでした。\r\n抽出を解除し、すべてのデータを表示します。", Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    result = false;
                }
            }
            finally
            {

                EndInProgress();
            }
            return result;
        }
        /// <summary>
        /// Raises the shared flag, cancels and disposes the worker, then waits until the worker is
        /// no longer busy.
        /// </summary>
        private void EndInProgress()
        {
            if (inProgressWorker != null)
            {
                AppShareCommand.dbImportClose = true;
                try
                {
                    inProgressWorker.CancelAsync();
                    inProgressWorker.Dispose();
                }
                catch { }
            }
            // DoEvents keeps the UI thread pumping messages while the worker's modal dialog
            // closes, so IsBusy can turn false.
            while (inProgressWorker.IsBusy)
            {
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Unlike QueryProgress, no RunWorkerCompleted handler is attached, so no message follows
        /// when this dialog closes.
        /// </summary>
        private void InProgress()
        {
            AppShareCommand.dbImportClose = false;
            inProgressWorker = new BackgroundWorker();
            inProgressWorker.WorkerSupportsCancellation = true;
            inProgressWorker.WorkerReportsProgress = true;
            inProgressWorker.DoWork += new DoWorkEventHandler(InProgressWorker_DoWork);
            inProgressWorker.RunWorkerAsync();
        }

        void InProgressWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            InProgressView();
        }

        private void InProgressView()
        {
            // This config is local, so nothing else in this form can set Cancel on it, unlike
            // qpConfig.
            InProgressConfig config = new InProgressConfig();
            ProgressDialog fom = new ProgressDialog(config);
            fom.ShowDialog();
        }
        /// <summary>
        /// 行を見せるか見せないか
        /// </summary>
        /// <param name="view">Ture 行を見せる</param>
        private void AllRowView(bool view)
        {
            // Count - 1 leaves out the last grid row. Before each row, the loop checks
            // qpConfig.Cancel and stops early when the user has cancelled.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                if (qpConfig != null)
                {
                    if (qpConfig.Cancel == true)
                    {
                        break;
                    }
                }
                dataGridView1.Rows[i].Visible = view;
            }

            #region 【1.4.0.0 クエリのキャンセルボタン　No9-①】

            if (qpConfig != null)
            {
                if (qpConfig.Cancel == true)
                {
                    // The flag is reset before the recursive call, so the call runs through every
                    // row and shows them all again. This undoes the partial change made above.
                    qpConfig.Cancel = false;
                    AllRowView(true);
                    this.QueryExecute = false;
                }
            }

            // Showing every row means no query is in effect any more.
            if (view == true)
            {
                this.QueryExecute = false;
            }

            #endregion
        }
        /// <summary>
        /// クエリに基づいて行を表示する
        /// </summary>
        /// <param name="rowIndex"></param>
        private void QueryDBView(List<int> rowIndex)
        {
            // The current cell is cleared first, so no cell is being edited while the table is
            // swapped.
            dataGridView1.CurrentCell = null;

            // When nothing matched, the progress dialog is ended and the grid is left as it was.
            if (rowIndex == null || rowIndex.Count == 0)
            {
                //表示中のクエリ条件にぬける。
                EndQueryProgress();
                return;
            }

            // Makes sure a config object exists for the later Cancel checks in AllRowView.
            if (qpConfig == null) { qpConfig = new QueryProgressConfig(); }
            // Splits the grid table so that only the rows in rowIndex remain shown.
            UpdateQuery(rowIndex);

            #region 【1.4.0.0 クエリのキャンセルボタン　No9-②】

            try
            {
                // Tries to select column 3 of the first match. Any exception is ignored, which
                // leaves CurrentCell null as set above.
                dataGridView1.CurrentCell = dataGridView1.Rows[rowIndex[0]].Cells[3];
            }
            catch { }


            #endregion
        }

        /// <summary>
        /// リクエストに基づき、テーブルを更新する。
        /// </summary>
        /// <param name="rowIndex"></param>
        private void UpdateQuery(List<int> rowIndex)
        {
            // Builds two copies of the table. updateTable1 keeps the matching rows and
            // updateTable2 keeps the rest. The loop runs backwards, so RemoveAt at a higher index
            // never shifts the lower rows still to be visited. Because of this, Rows[i] in the
            // other copy is still the original row i.
            DataTable updateTable1 = dataGridView1.Table.Copy();
            DataTable updateTable2 = dataGridView1.Table.Copy();
            for (int i = dataGridView1.Table.Rows.Count - 1; i >= 0; i--)
            {
                if (rowIndex.Contains(i))
                {
                    updateTable2.Rows.RemoveAt(i);
                    // Only on the first split of the full table is column 1 written with an
                    // 8-digit, 1-based row number. For example, index 11 becomes "00000012". Later
                    // splits keep these numbers, so MargeQueryTable can restore the original
                    // order.
                    if (!this.QueryExecute)
                    {
                        object[] a = updateTable1.Rows[i].ItemArray;
                        a[1] = string.Format("{0:D8}", i + 1);
                        updateTable1.Rows[i].ItemArray = a;
                    }
                }
                else
                {
                    updateTable1.Rows.RemoveAt(i);
                    if (!this.QueryExecute)
                    {
                        object[] a = updateTable2.Rows[i].ItemArray;
                        a[1] = string.Format("{0:D8}", i + 1);
                        updateTable2.Rows[i].ItemArray = a;
                    }

                }
            }
            // The matches become the grid's table. The non-matching rows are stashed so that
            // AllTableView or MargeQueryTable can merge them back.
            DBUpdate(updateTable1);
            this.queryTempList.Add(updateTable2);
            // Setting this flag stops later splits from renumbering column 1.
            this.QueryExecute = true;
        }


        /// <summary>
        /// クエリデータ表示。
        /// </summary>
        /// <param name="queryRowIndex"></param>
        /// <param name="table"></param>
        public void DiffDataQuery(List<int> queryRowIndex, DataTable table)
        {
            // Sets QueryExecute before the split so that UpdateQuery keeps the existing row
            // numbers in column 1. QuerySetting trims the passed table in place. QueryDBView then
            // splits the grid's own table.
            this.QueryExecute = true;
            QuerySetting(queryRowIndex, table);
            QueryDBView(queryRowIndex);

            if (queryRowIndex == null || queryRowIndex.Count == 0)
            {
                MessageBox.Show("抽出に該当する項目がありませんでした。", Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            SetDefaultClmAttrib();
        }
        /// <summary>
        /// クエリ抽出。
        /// </summary>
        /// <param name="queryRowIndex"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        private DataTable QuerySetting(List<int> queryRowIndex, DataTable table)
        {
            // Removes, in place, every row whose position is not in queryRowIndex. The loop runs
            // backwards so that positions still refer to the original rows. For example, with 5
            // rows and the set {1,3}, rows 4, 2 and 0 are removed, leaving the original rows 1 and
            // 3.
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                if (!queryRowIndex.Contains(i))
                {
                    table.Rows.RemoveAt(i);
                }
            }
            return table;
        }

        /// <summary>
        /// 抽出データを表示。
        /// </summary>
        /// <param name="dt"></param>
        private void QueryDBReading(DataTable dt)
        {
            // A null table leaves the grid unchanged.
            if (dt == null)
            {
                return;
            }

            if (dataGridView1.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
            {
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            }

            // The new table is assigned before ResetDataTable, so the reset works on it. The last
            // row is then made read-only.
            dataGridView1.Table = dt;
            dataGridView1.ResetDataTable();//ResetDataTable をコールする時は、 白紙状態のレコードには読み込みを禁止する処理が
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].ReadOnly = true;
        }

        /// <summary>
        /// Cuts the header at its first colon and trims it. For example, "Name : x" becomes "Name".
        /// A header with no colon is returned unchanged.
        /// </summary>
        private string DefaultHeader(string header)
        {
            int i = header.IndexOf(":");
            if (i == -1)
            {
                return header;
            }
            else
            {
                return header.Remove(i).Trim();
            }
        }

        /// <summary>
        /// Captions go through RejectColmunHeader, and names are cut at the first colon. If two
        /// names become the same, for example "A:x" and "A:y" both becoming "A", setting ColumnName
        /// throws DuplicateNameException.
        /// </summary>
        internal void ColumnNameAdjust(ref DataTable dt)
        {
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                dt.Columns[i].Caption = PrintCommonMethod.RejectColmunHeader(dt.Columns[i].Caption);
                dt.Columns[i].ColumnName = DefaultHeader(dt.Columns[i].ColumnName);
            }
        }

        /// <summary>
        /// 実データにより的確なクエリ数を取得
        /// </summary>
        /// <returns></returns>
        private int GetColumnCount()
        {
            // With no recorded matches this returns the number of grid columns. Otherwise it
            // returns the number of matching rows. For example, 12 columns with no matches gives
            // 12, and 4 matches gives 4.
            int result = 0;
            if (queryRowIndex == null || queryRowIndex.Count == 0)
                result = dataGridView1.Columns.Count;
            else
                result = queryRowIndex.Count;
            return result;
        }

        /// <summary>
        /// 検索結果に基づき表示を変える
        /// </summary>
        /// <param name="queryList"></param>
        /// <param name="view"></param>
        private void SetQueryView(List<int> queryList, bool view)
        {
            // A null or empty list leaves every row's visibility unchanged.
            if (queryList == null)
                return;

            if (queryList.Count == 0)
                return;

            try
            {
                // Each row is compared with the indexes in queryList. A row is shown when it
                // equals any entry, and hidden otherwise.
                for (int rowcount = 0; rowcount < dataGridView1.Rows.Count; rowcount++)
                {
                    // A row may be hidden on each miss before a later entry makes it visible
                    // again. Only the final state matters. For example, with queryList {2,5}, row
                    // 5 is hidden at i=0 and shown at i=1.
                    for (int i = 0; i < queryList.Count; i++)
                    {
                        if (rowcount == queryList[i])
                        {
                            dataGridView1.Rows[rowcount].Visible = true;
                            break;
                        }
                        else
                        {
                            dataGridView1.Rows[rowcount].Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop. Rows already processed keep their new visibility,
                // and only the message is written to the console.
                Console.WriteLine(string.Format("Error!!! {0}", ex.Message));
            }
        }

        /// <summary>
        /// ANDかORを判定する
        /// </summary>
        /// <returns></returns>
        private string AndOrCheck()
        {
            // Picks the And or Or entry of QueryDefine.ConditionKind, based on the radio button.
            if (this.andRadioButton.Checked == true)
                {return QueryDefine.ConditionKind[(int)QueryDefine.Kind.And];}
            else
                { return QueryDefine.ConditionKind[(int)QueryDefine.Kind.Or]; }
        }

        /// <summary>
        /// ANDかORを適応する
        /// </summary>
        private void SetAndOr()
        {
            // Writes the same connective into column 1 of every condition row, so all conditions
            // share one And or Or. An exception is logged and ends the loop, so later rows keep
            // their old value.
            try
            {
                for (int i = 0; i < queryDataGridView.Rows.Count; i++)
                {
                    queryDataGridView.Rows[i].Cells[1].Value = AndOrCheck();
                }
            }
            catch (ArgumentNullException arNull)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", arNull.Message);
            }
            catch (ArgumentOutOfRangeException arOut)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", arOut.Message);
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", ex.Message);
            }
        }

        /// <summary>
        /// クエリの登録
        /// </summary>
        private Query RegistQuery(ref bool add,bool queryCheck)
        {
            // SetAndOr runs first so that cell 1, which is read below as the condition kind, holds
            // the current radio choice.
            SetAndOr();

            Query buf = null;

            if (queryCheck)
            {
                if (saveQueryCheckBox.Checked)
                {
                    // 既登録の抽出条件名か？
                    if (PrintInfo.QueryCol.IsExistQuery(queryNameComboBox.Text) == QueryDefine.QueryCollectionError.Exist)
                    {
                        // The method returns null only when the user declines to overwrite an
                        // existing name. In that case add is left unchanged.
                        if (MessageBox.Show(("既に同じ抽出条件名が登録されています。上書き保存しますか？"), "確認",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            // The object from GetQuery is reused, so its Name and Condition are
                            // replaced below instead of a new query being built.
                            buf = PrintInfo.QueryCol.GetQuery(queryNameComboBox.Text);
                            add = false;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }

            // When no saved query is being overwritten, including when queryCheck is false or
            // saving is off, a new Query is built.
            if (buf == null)
                buf = new Query();

            // クエリ名の登録
            buf.Name = queryNameComboBox.Text;

            // クエリ条件の登録
            List<QueryCondition> tmpConList = new List<QueryCondition>();
            for (int i = 0; i < queryDataGridView.Rows.Count; i++)
            {
                try
                {

                    QueryCondition bufCon = new QueryCondition();
                    // Rows with no condition value in cell 2 are skipped. If cell 0 or 3 is null,
                    // the exception is logged and only that row is skipped. The other rows are
                    // still kept.
                    if (queryDataGridView.Rows[i].Cells[2].Value != null)
                    {
                        bufCon.ConditionIndex = PrintInfo.QueryCol.GetConditionIndex(QueryDefine.QueryData.Condition, queryDataGridView.Rows[i].Cells[2].Value);
                        bufCon.ConditionKindIndex = PrintInfo.QueryCol.GetConditionIndex(QueryDefine.QueryData.Kind, queryDataGridView.Rows[i].Cells[1].Value);
                        bufCon.TargetColumns = queryDataGridView.Rows[i].Cells[0].Value.ToString();
                        bufCon.Word = queryDataGridView.Rows[i].Cells[3].Value.ToString();
                        // Case sensitivity is optional. When cell 4 is empty, the QueryCondition
                        // keeps its own default.
                        if (queryDataGridView.Rows[i].Cells[4].Value != null)
                        {
                            bufCon.CaseSensitivity = queryDataGridView.Rows[i].Cells[4].Value.ToString();
                        }
                        tmpConList.Add(bufCon);

                    }
                }
                catch (Exception ex)
                {
                    CreateDebug.WriteLine(TraceLevel.Error,"DataQueryForm RegistQuery() Error {0}", ex.Message);
                }
            }
            // The condition list is replaced entirely. If every row was skipped or failed, the
            // list is empty.
            buf.Condition = tmpConList;
            return buf;
        }
        /// <summary>
        /// テーブルをリロードする
        /// </summary>
        public void ReloadDB_Click(object sender, EventArgs e)
        {
            // Shows a wait cursor and the progress dialog while the merged full table is restored.
            // The undo and redo history is reset against the new table, and the grid is marked as
            // modified. The finally block restores the cursor, waits for the worker to finish and
            // clears DuringAllTableView, even if a step throws.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.DuringAllTableView = true; 
                InProgress();
                AllTableView();
                NumericMaxSetCall.Invoke(null, null);
                dataGridView1.ResetUndoRedoPg();
                ResetFrameText.Invoke(this, EventArgs.Empty);
                dataGridView1.DataIsModified = true;
            }
            finally
            {
                Cursor.Current = oldCursor;
                EndInProgress();
                this.DuringAllTableView = false; 
            }
        }
        /// <summary>
        /// 全テーブルを表示
        /// </summary>
        internal void AllTableView()
        {
            // With nothing stashed, the table is already complete, so the method returns without
            // touching QueryExecute or the print settings.
            if (queryTempList == null||queryTempList.Count==0) { return; }
            // false clears queryTempList after merging, so the stash is used up.
            DataTable tempDt = MargeQueryTable(false);
            for (int i = 0; i < tempDt.Rows.Count; i++)
            {
                // Column 0 (the row check) and column 2 (copies) are reset on every row. The print
                // copy settings and the copies checkbox are cleared to match.
                tempDt.Rows[i][0] = false;
                tempDt.Rows[i][2] = string.Empty;
            }
            // 枚数分のリストを初期化する
            printInfo.CopiesTemp = new List<int>();

            printInfo.RecordRangeWord = String.Empty;		// 抽出文字列の設定
            printInfo.CopiesFromRecordNum = false;			// レコードチェックボックス状態の設定
            printInfo.RecordSelectCheckState = false;       // CSVファイルの抽出ボタンチェック（基準レコード選択チェック）

            // 枚数
            setCopiesCheckBox.Checked = false;

            DBUpdate(tempDt);

            // The grid again holds the full table, so no query is in effect.
            this.QueryExecute = false;
        }
        /// <summary>
        /// 更新したテーブルを保存する
        /// </summary>
        internal DataTable MargeQueryTable(bool tempSave)
        {
            // Copies the grid table and merges each stashed table into it. The rows are then
            // sorted on column 1, whose zero-padded row numbers make text order match numeric
            // order. For example, grid rows 00000002 and 00000005 with stashed rows 00000001,
            // 00000003 and 00000004 come back as 1 to 5. With tempSave true the stash is kept,
            // which the duplicate ID checks rely on.
            DataTable margeDataTable = dataGridView1.Table.Copy();

            if (queryTempList != null)
            {
                for (int i = 0; i < queryTempList.Count; i++)
                {
                    margeDataTable.Merge(queryTempList[i]);
                }
            }
            if (!tempSave)
            {
                queryTempList.Clear();
            }
            System.Data.DataView dv = new DataView(margeDataTable);
            string sortColName = margeDataTable.Columns[1].ColumnName; // 行番号
            dv.Sort = sortColName;
            // DataView.ToTable gives a new table in the view's sort order, so the rows come back
            // in row-number order.
            margeDataTable = dv.ToTable();
            return margeDataTable;
        }

        /// <summary>
        /// Same merge as MargeQueryTable, but the stash is kept and nothing is sorted. Current rows
        /// come first, then the stashed rows in stash order.
        /// </summary>
        private DataTable MargePureTable()
        {
            DataTable margeDataTable = dataGridView1.Table.Copy();

            if (queryTempList != null)
            {
                for (int i = 0; i < queryTempList.Count; i++)
                {
                    margeDataTable.Merge(queryTempList[i]);
                }
            }
            return margeDataTable;
        }

        /// <summary>
        /// テーブルを更新
        /// </summary>
        /// <param name="newTable">テーブル</param>
        internal void DBUpdate(DataTable newTable)
        {
            // Events are detached while the table is swapped, so handlers such as CellValueChanged
            // do not run during the swap. The FrameTable is cloned, given the new DataTable,
            // assigned back, and then UpdateTable is raised. Any failure shows the clone error
            // message, and the finally block always attaches the events again.
            try
            {
                DetachEvent();
                FrameTable table = Table.Clone();
                table.DataTable = newTable;
                Table = table;
                this.UpdateTable.Invoke(null, null);
            }
            catch
            {
                MessageBox.Show(Properties.Resources.Message_CloneError, Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                AttachEvent();
            }
        }
        /// <summary>
        /// テーブルを表示
        /// </summary>
        /// <param name="returnTable">マージテーブル</param>
        private void ShowAllTable(bool returnTable)
        {
            // With true, every row is shown again and the query flag is cleared. In all cases the
            // last row is made editable again, undoing QueryDBReading, and the recorded matches
            // are cleared.
            if (returnTable)
            {
                AllRowView(returnTable); 
                this.QueryExecute = false;
            }

            dataGridView1.Rows[dataGridView1.Rows.Count - 1].ReadOnly = false;
            if (queryRowIndex != null)
            {
                queryRowIndex.Clear();
            }
        }

        /// <summary>
        /// 抽出条件のヘッダーカラムを設定する。
        /// </summary>
        private void ColumnsAdjust()
        {
            // Rewrites each header through RejectColumnAfter.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                dataGridView1.SetColumnText(i, RejectColumnAfter(dataGridView1.Columns[i].HeaderText));
            }
        }
        private string RejectColumnAfter(string target)
        {
            // Cuts at the last colon, and Substring(0, i-1) also drops the character just before
            // it. For example, "Name :x" has the colon at 5 and becomes "Name".
            int i = target.LastIndexOf(":");
            if (i == -1)
            {
                return target;
            }
            else
            {
                return target.Substring(0,i-1).Trim();
            }
        }

        #region combo box

        /// <summary>
        /// 抽出条件のコンボ変更時の処理
        /// </summary>
        /// <returns></returns>
        private DataGridViewRow GetSelectedRow(ref int index)
        {
            // Returns null when no row is selected. index is set from the first entry of
            // SelectedRows before the row lookup, so a failed lookup still leaves index set.
            DataGridViewSelectedRowCollection rows = queryDataGridView.SelectedRows;

            if (rows.Count <= 0)
                return null;
            index = rows[0].Index;
            DataGridViewRow buf = null;
            try { buf = queryDataGridView.Rows[index]; }
            catch (ArgumentOutOfRangeException arOut)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm GetSelectedRow() Row[index] Get Error {0}", arOut.Message);
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm GetSelectedRow() Row[index] Get Error {0}", ex.Message);
            }
            return buf;
        }

        /// <summary>
        /// Returns true only when conditions exist, a row is selected, a saved query with the
        /// current combo name exists, and the selected index falls within that query's condition
        /// list. index and query are passed back by reference.
        /// </summary>
        private bool QueryDeleteBeforeCheck(ref int index, ref Query query)
        {
            if (queryDataGridView.Rows.Count <= 0)
                return false;

            if (GetSelectedRow(ref index) == null)
            {
                return false;
            }

            query = PrintInfo.QueryCol.GetQuery(queryNameComboBox.Text);

            if (query == null)
            {
                return false;
            }

            if (query.Condition.Count <= index)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 一行抽出条件の削除処理
        /// </summary>
        private void queryDeleate_Click(object sender, EventArgs e)
        {
            int index = -1;
            try
            {
                GetSelectedRow(ref index);
                if (index > -1)
                {
                    // The removed row is replaced by a blank row at the end, so the condition grid
                    // keeps the same number of rows.
                    queryDataGridView.Rows.RemoveAt(index);
                    queryDataGridView.Rows.Add();
                    if (queryNameComboBox.Text != string.Empty)
                    {

                        if (!this.QueryInitializing)
                        {
                            // Once a saved query's conditions have been edited, the combo text is
                            // cleared so the grid is no longer tied to that saved name.
                            if (queryNameComboBox.Items.Contains(queryNameComboBox.Text))
                            {
                                queryNameComboBox.Text = string.Empty;
                            }
                        }
                    }
                    currentSet();
                }
            }
            catch { }
        }
        /// <summary>
        /// Deletes the saved query with the current name and removes that name from the combo.
        /// </summary>
        private void ClearQuery()
        {
            PrintInfo.QueryCol.DeleateQuery(queryNameComboBox.Text);
            queryNameComboBox.Items.Remove(queryNameComboBox.Text);
            SetChangeFlag = false;
            if (queryNameComboBox.Items.Count == 0)
            {
                // Each pass removes row 0 and appends a blank row. After five passes, the first
                // five condition rows have been replaced in order by blank rows.
                for (int i = 0; i < 5; i++)
                {
                    queryDataGridView.Rows.RemoveAt(0);
                    queryDataGridView.Rows.Add();
                }
                currentSet();
                queryNameComboBox.Items.Clear();
                queryNameComboBox.Text = string.Empty;
                SetChangeFlag = false;
            }
            else
            {
                // When other names remain, the first name is selected.
                queryNameComboBox.SelectedIndex = 0;
            }
            queryNameComboBox.Refresh();
        }
        #endregion

        #region ツールメニュー付加
        /// <summary>
        /// The copies menu item's check mark, the related menu items and copyTotalSettingMenuItem
        /// all follow the checkbox state.
        /// </summary>
        private void UIAdjust()
        {

            if (setCopiesCheckBox.Checked)
            {
                setCopiesToolStripMenuItem.CheckState = CheckState.Checked;
                setCopiesNumToolStripMenuItem.Visible = true;
                clearCopiesToolStripMenuItem.Visible = true;
            }
            else
            {
                setCopiesToolStripMenuItem.CheckState = CheckState.Unchecked;
                setCopiesNumToolStripMenuItem.Visible = false;
                clearCopiesToolStripMenuItem.Visible = false;
            }

            copyTotalSettingMenuItem.Visible = setCopiesCheckBox.Checked;
        }

        private void setCopiesCheckBox_CheckedChanged(object sender, EventArgs e)
        {

            // When copies are turned off, the current cell is moved from column 2 (copies) to
            // column 3 on the same row and is left unselected.
            if (!setCopiesCheckBox.Checked)
            {
                if (dataGridView1.CurrentCell != null)
                {
                    if (dataGridView1.CurrentCell.ColumnIndex == 2)
                    {
                        dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[3];
                        dataGridView1.CurrentCell.Selected = false;
                    }
                }
            }
            // コピーボタンのチェックを外すとエラー のエラーステップ1に当たるため（元々printInfo.CopiesFromRecordNum = replicaMenuItem.Checked; は、表示画面のコピー枚数にのみ影響するようになっていた）
            PrintInfo.CopiesFromRecordNum = setCopiesCheckBox.Checked;

            // The menu items are updated after PrintInfo, so both reflect the new checkbox state.
            UIAdjust();
        }

        #endregion

        /// <summary>
        /// 権限管理：ID重複なしチェック
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        private bool  AuthorityIdDuplicateCheck(int row, int col)
        {
            //権限IDに重複がないかチェックする
            if (AManage.GetIDColmnIndex() == col)
            {
                // Acts only on the ID column. Any other column returns true. While a query is in
                // effect, the grid holds only the matching rows, so the check runs on the merged
                // full table with the stash kept. EndEdit first commits the edit, except on the
                // last row. A false result, which the caller treats as a duplicate, clears the
                // cell with events detached and returns false.
                bool result = false;
                DBOperation oprtion = new DBOperation();

                if (QueryExecute)
                {
                    if (row != dataGridView1.RowCount - 1)
                    {
                        dataGridView1.EndEdit();
                    }

                    result = oprtion.IsValueDuplicateCheck(MargeQueryTable(true), col);
                }
                else
                {
                    result = oprtion.IsValueDuplicateCheck(dataGridView1.Table, col);
                }
                if (result == false)
                {
                    try
                    {
                        DetachEvent();
                        try
                        {
                            dataGridView1.Rows[row].Cells[col].Value = String.Empty;
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        AttachEvent();
                    }
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 権限管理：ID重複なしチェック
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        private bool AuthorityIdDuplicateCheckData(int row, int col, string data)
        {
            //権限IDに重複がないかチェックする
            if (AManage.GetIDColmnIndex() == col)
            {
                // Like AuthorityIdDuplicateCheck, but it passes the candidate value and the row's
                // column 1 text to the checker. A row past the end of the table, such as the
                // grid's new row, counts as no duplicate.
                bool result = false;
                DBOperation oprtion = new DBOperation();

                if (QueryExecute)
                {
                    if (row != dataGridView1.RowCount - 1)
                    {
                        dataGridView1.EndEdit();
                    }

                    result = oprtion.IsValueDuplicateCheckData(MargeQueryTable(true), col,data, dataGridView1.Table.Rows[row].ItemArray[1].ToString());

                }
                else
                {
                    if (dataGridView1.Table.Rows.Count > row)
                    {
                        result = oprtion.IsValueDuplicateCheckData(dataGridView1.Table, col, data, dataGridView1.Table.Rows[row].ItemArray[1].ToString());
                   }
                    else
                    {
                        result = true;
                    }   

                }
                if (result == false)
                {
                    try
                    {
                        DetachEvent();
                        try
                        {
                            dataGridView1.Rows[row].Cells[col].Value = String.Empty;
                            dataGridView1.Table.Rows[row].ItemArray[col] = String.Empty;
                        }
                        catch { }
                    }
                    catch { }
                    finally
                    {
                        AttachEvent();
                    }
                    return false;
                }
            }
            return true;
        }

        public bool ALLAuthorityIDDupCheck(AuthorityManagement AM)
        {
            // Checks only the grid's current table. While a query is in effect, that table holds
            // just the matching rows, so stashed rows are not included.
            int authid = AM.GetIDColmnIndex();   // 権限IDの列No
            DBOperation oprtion = new DBOperation();
            return oprtion.IsValueDuplicateCheck(dataGridView1.Table, authid);
        }

        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // eventStop suppresses validation entirely, and header or out-of-range cells are
            // ignored.
            if (eventStop) return;

            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            // The duplicate ID check runs only when an authority manager exists and both its
            // management flags are on.
            if (AManage != null)
            {
                if ((AManage.ManagementMode) && (AManage.IsAuthorityManagement))
                {
                    dataGridView1.Rows[e.RowIndex].ErrorText = "";
                    if (AuthorityIdDuplicateCheck(e.RowIndex, e.ColumnIndex) == false)
                    {
                        // detachEditEnd stays true while the warning is shown and the frame text
                        // is reset. It is cleared afterwards.
                        detachEditEnd = true;
                        MessageBox.Show("IDに設定されている項目データに重複があります。該当データをクリアします。", Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        try
                        {
                            DetachEvent();
                            try { if (ResetFrameText != null) { ResetFrameText(null, null); } }
                            catch { }
                        }
                        catch { }
                        finally
                        {
                            AttachEvent();
                        }
                        detachEditEnd = false;
                    }
                }
            }
            // Column 2 (copies) must parse as a uint when it is not empty. Values such as "-3" or
            // "abc" make the parse throw, and the cell is cleared and the row's column 0 check is
            // unset.
            if (e.ColumnIndex == 2)
            {
                try
                {
                    if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && e.RowIndex > -1 &&
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != string.Empty)
                        uint.Parse(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                }
                catch
                {
                    if (e.RowIndex > -1)
                    {
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        dataGridView1.Rows[e.RowIndex].Cells[0].Value = false;
                    }
                }
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // eventStop suppresses this handler, just as it does validation.
            if (eventStop) return;


            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                // A header rename compares the titles captured earlier with the current ones. If
                // the old title is still at the same index, nothing happens. If titles were
                // swapped or reused, the query columns are rebuilt. A new name moves saved
                // conditions from the old title to the new caption. For example, ["A","B","C"]
                // becoming ["A","D","C"] changes B to D. Any exception is ignored.
                if (e.ColumnIndex > 0 && e.RowIndex == -1)     //e.ColumnIndex == 0 が押すと、ソートが発生するために、発生させないため。
                {
                    try
                    {

                        List<string> columnsAfterChanged = new List<string>();
                        getColumnTitles(ref columnsAfterChanged);


                        if (columnsBeforeAnything.Count > 0 && columnsAfterChanged.Contains(columnsBeforeAnything[e.ColumnIndex]) 
                            && (columnsAfterChanged.IndexOf(columnsBeforeAnything[e.ColumnIndex])==e.ColumnIndex))
                        {

                        }
                        else
                        {
                            if (columnsBeforeAnything.Contains(columnsAfterChanged[e.ColumnIndex]))
                            {
                                SetQueryColumns();
                            }
                            else if (columnsBeforeAnything.Count > 0 && columnsAfterChanged.Contains(columnsBeforeAnything[e.ColumnIndex])
                                && (columnsAfterChanged.IndexOf(columnsBeforeAnything[e.ColumnIndex]) != e.ColumnIndex))
                            {
                                SetQueryColumns();
                            }
                            else
                            {

                                //元々は、columnsBeforeAnythingのデータ数が0の場合には、実行しない。
                                //変更した結果、データ数がなくとも初期化する。
                                if (bUndoRedoForQueryConditions && columnsBeforeAnything != null && columnsBeforeAnything.Count >= e.ColumnIndex)
                                {
                                    PrintInfo.QueryCol.RefreshQueryTarget(columnsBeforeAnything[e.ColumnIndex], dataGridView1.Table.Columns[e.ColumnIndex].Caption);
                                    

                                }
                                RefreshQueryCombo();

                                SetQueryColumns(e.ColumnIndex);
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                // Header events always end here without touching row data.
                return;
            }


            // The last grid row is left out, so only real data rows update the current grid index.
            if (e.RowIndex <= dataGridView1.Rows.Count - 2 && e.RowIndex >= 0)
            {
                // 20250409　セル内容が変更されたら、グリッド番号を更新する。
                TManager.GridCurrentIndex = e.RowIndex;
            }



            // A copies value above 9999 is capped at "9999". For example, "12000" becomes "9999".
            // Setting Value raises this event again for the same cell. Any valid non-empty count
            // checks the row in column 0 and turns on the copies checkbox. Parse failures are
            // ignored here and cleared by RowValidating.
            if (e.ColumnIndex == 2)
            {
                try
                {
                    if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && e.RowIndex > -1 &&
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != string.Empty)
                    {
                        //データは9999以上禁止なので、条件追加（選択の修正)
                        if (uint.Parse(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) > 9999)
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "9999";

                        dataGridView1.Rows[e.RowIndex].Cells[0].Value = true;
                        setCopiesCheckBox.Checked = true;
                    }
                }
                catch
                {

                }
            }
            try
            {
                // EndEdit commits the edit with events detached, so the handlers are not run again
                // by it.
                DetachEvent();
                dataGridView1.EndEdit();
            }
            catch
            {

            }
            finally
            {
                AttachEvent();
            }

            // Publishes the current grid table through the shared AppShareCommand.dbTable.
            AppShareCommand.dbTable = dataGridView1.Table;
            // 画像に文字が出力されない。異動の最終で一つ上のデータに戻る。
            if (ResetFrameText != null) { ResetFrameText(null, null); }
        }
    }
}
