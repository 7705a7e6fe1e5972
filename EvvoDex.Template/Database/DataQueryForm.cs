/*
 * Runs a filter dialog over a DataTable: the user fills up to five condition rows in a grid
 * (target column, hidden And/Or kind, condition, value, case sensitivity), picks And or Or, and
 * may save the rows as a named query in the shared CustomSettingInfo.QueryCol. On load, the saved
 * names fill a combo box, and choosing a name copies that query's conditions into the grid. Any
 * later user edit to the grid or to the And/Or buttons clears the name, so the grid no longer
 * claims to match a saved query. OK validates the rows, builds a Query, optionally stores it, runs
 * QueryFunc on a copy of the table and exposes the filtered copy through Table. Cancel restores
 * the query collection snapshot taken at load, and the eventStop and QueryInitializing flags keep
 * code-driven changes from clearing the name.
 */
namespace EvvoDex.Template.Database
{
    using EvvoDex.Template.Printing;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class DataQueryForm : Form
    {
        /// <summary>
        /// Fixed number of grid rows. The grid disallows user adds and deletes, so code keeps
        /// exactly this many rows: every removal is paired with an Add, and QueryReflect writes to
        /// rows 0 through 4 by index.
        /// </summary>
        private const int queryDataMax = 5;

        /// <summary>
        /// And (true) or Or (false) for the radio buttons. QueryReflect sets it from the loaded
        /// conditions, and SetConditionkind copies it onto the buttons.
        /// </summary>
        private bool conditionKind = true;
        private ComboBox queryNameComboBox;
        private DataGridView queryDataGridView;
        private Button cancelButton;
        private Button okButton;
        private CheckBox saveQueryCheckBox;
        private Button importButton;
        private Button exportButton;
        private GroupBox groupBox2;
        private GroupBox groupBox5;
        private Button deleteButton;
        private GroupBox groupBox1;
        private RadioButton orRadioButton;
        private RadioButton andRadioButton;
        /// <summary>
        /// Holds the source table until OK succeeds, then the filtered copy. The captions of its
        /// first three columns are the ones restored by AfterTableforQuery.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Caps how many target names SetTargetColumns offers (columnsCount minus 3) and is passed
        /// to QueryFunc. It must be set through ColumnsCount before the form loads.
        /// </summary>
        private int columnsCount;
        private DataGridViewComboBoxColumn ColumnName;
        private DataGridViewTextBoxColumn kindConditionColmun;
        private DataGridViewComboBoxColumn conditionColumn;
        private DataGridViewTextBoxColumn valueColumn;
        private DataGridViewComboBoxColumn casesensitivity;
        /// <summary>
        /// Shared settings object. QueryCol is the live saved-query collection and OldQueryCol the
        /// snapshot that Cancel puts back.
        /// </summary>
        private CustomSettingInfo customSettingInfo;
        private IContainer components;
        private bool SetChangeFlag;
        /// <summary>
        /// Set when a cell is left and cleared by mouse-up, key-up and every click. The click
        /// handler opens a combo drop-down only while it is set.
        /// </summary>
        private bool oneClick;
        /// <summary>
        /// While true, CellValueChanged keeps the query name, so okButton_Click can rewrite the
        /// hidden kind column without dropping the selected name.
        /// </summary>
        public bool QueryInitializing;
        public Panel panel3;
        public Panel panel4;
        /// <summary>
        /// Suppresses the handlers that clear the query name while code, not the user, fills the
        /// grid, the radio buttons or the name box.
        /// </summary>
        private bool eventStop;
        private Button DeleteQueryCondition;

        /// <summary>
        /// Scales the designer row height by screen DPI over 96 before adding the five rows. For
        /// example, at 144 DPI the factor is 1.5, so 21 becomes 31 after the int cast truncates
        /// 31.5. The caller's table is kept as Table.
        /// </summary>
        public DataQueryForm(DataTable dt, CustomSettingInfo _customInfo)
        {
            this.InitializeComponent();
            Graphics graphics = this.CreateGraphics();
            float dpiX = graphics.DpiX;
            graphics.Dispose();
            double num2 = dpiX / 96f;
            this.queryDataGridView.RowTemplate.Height = (int) (this.queryDataGridView.RowTemplate.Height * num2);
            // Each Add raises RowsAdded, which enables the row-delete button once a second row
            // exists.
            for (int i = 0; i < queryDataMax; i++)
            {
                this.queryDataGridView.Rows.Add();
            }
            this.customSettingInfo = _customInfo;
            this.table = new DataTable();
            this.table = dt;
            UtilityResource.SetIcon(this);
        }

        /// <summary>
        /// Gives the text written to the hidden kind column: ConditionKind[0] when And is checked,
        /// otherwise ConditionKind[1].
        /// </summary>
        private string AndOrCheck()
        {
            if (!this.andRadioButton.Checked)
            {
                return QueryDefine.ConditionKind[1];
            }
            return QueryDefine.ConditionKind[0];
        }

        /// <summary>
        /// Copies the QueryFunc result and gives its first three columns the captions of the source
        /// table again. It must run before Table is replaced, because it reads this.table; both
        /// tables need at least three columns.
        /// </summary>
        private DataTable AfterTableforQuery(DataTable querydt)
        {
            DataTable table = new DataTable();
            table = querydt.Copy();
            for (int i = 0; i < 3; i++)
            {
                table.Columns[i].Caption = this.table.Columns[i].Caption;
            }
            return table;
        }

        /// <summary>
        /// Gives QueryFunc a copy whose first three column captions are blank. These are the same
        /// three leading columns that SetTargetColumns and QueryReflect never offer or match as
        /// targets.
        /// </summary>
        private DataTable BeforeTableforQuery()
        {
            DataTable table = new DataTable();
            table = this.table.Copy();
            for (int i = 0; i < 3; i++)
            {
                table.Columns[i].Caption = string.Empty;
            }
            return table;
        }

        /// <summary>
        /// Stamps the current And/Or choice into column 1 of every row, so each condition built by
        /// RegistQuery carries the same kind.
        /// </summary>
        private void SetAndOr()
        {
            try
            {
                for (int i = 0; i < this.queryDataGridView.Rows.Count; i++)
                {
                    this.queryDataGridView.Rows[i].Cells[1].Value = this.AndOrCheck();
                }
            }
            catch (ArgumentNullException exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", new string[] { exception.Message });
            }
            catch (ArgumentOutOfRangeException exception2)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", new string[] { exception2.Message });
            }
            catch (Exception exception3)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", new string[] { exception3.Message });
            }
        }

        /// <summary>
        /// Discards every save, delete and import made while the dialog was open by putting back
        /// the clone taken in DataQueryForm_Load. The button's DialogResult closes the form.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.customSettingInfo.QueryCol = this.customSettingInfo.OldQueryCol;
        }

        /// <summary>
        /// Gate for saving and exporting. It requires a query name, at least one row and consistent
        /// rows; the first failing check shows its warning and returns false.
        /// </summary>
        private bool CheckCurrentQuery()
        {
            if (string.IsNullOrEmpty(this.queryNameComboBox.Text))
            {
                MessageBox.Show("実行する抽出条件を選択してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (this.queryDataGridView.Rows.Count <= 0)
            {
                MessageBox.Show("抽出条件がありません。抽出条件を追加してから保存してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (!this.CheckRowData())
            {
                MessageBox.Show("抽出項目に入力されていない値があります。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looser rule for row 0 when the query is not being saved, because SetDefaultCombo
        /// prefills its condition and case cells and the strict all-or-nothing rule would reject an
        /// untouched row. The target and value cells must both be filled or both be empty. When
        /// both are empty, the condition and case cells must be null or still hold their defaults.
        /// For example, a target with a blank value returns false, while a fully empty row whose
        /// condition is still ConditionItem[1] returns true.
        /// </summary>
        private bool CheckDefaultRowChanged()
        {
            bool flag = false;
            bool flag2 = false;
            if ((this.queryDataGridView.Rows[0].Cells[0].Value != null) && (this.queryDataGridView.Rows[0].Cells[0].Value.ToString() != string.Empty))
            {
                flag = true;
            }
            if ((this.queryDataGridView.Rows[0].Cells[3].Value != null) && (this.queryDataGridView.Rows[0].Cells[3].Value.ToString().Trim() != string.Empty))
            {
                flag2 = true;
            }
            if (flag != flag2)
            {
                return false;
            }
            if (!flag && !flag2)
            {
                if ((this.queryDataGridView.Rows[0].Cells[2].Value != null) && (this.queryDataGridView.Rows[0].Cells[2].Value.ToString() != QueryDefine.ConditionItem[1]))
                {
                    return false;
                }
                if ((this.queryDataGridView.Rows[0].Cells[4].Value != null) && (this.queryDataGridView.Rows[0].Cells[4].Value.ToString() != QueryDefine.CaseSensitivityItem[0]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// When saving, every row must pass the strict check. Otherwise row 0 is skipped here and
        /// judged by CheckDefaultRowChanged instead.
        /// </summary>
        private bool CheckRowData()
        {
            for (int i = this.saveQueryCheckBox.Checked ? 0 : 1; i < this.queryDataGridView.Rows.Count; i++)
            {
                if (!this.CheckRowDataChanged(this.queryDataGridView.Rows[i]))
                {
                    return false;
                }
            }
            if (!this.saveQueryCheckBox.Checked && !this.CheckDefaultRowChanged())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A row passes when its target, condition and value cells are all filled or all empty.
        /// Only the value is trimmed, so a value of spaces counts as empty. The case column is not
        /// checked.
        /// </summary>
        private bool CheckRowDataChanged(DataGridViewRow row)
        {
            bool flag = true;
            bool flag2 = true;
            bool flag3 = true;
            if ((row.Cells[0].Value == null) || (row.Cells[0].Value.ToString() == ""))
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            if ((row.Cells[2].Value == null) || (row.Cells[2].Value.ToString() == ""))
            {
                flag2 = false;
            }
            else
            {
                flag2 = true;
            }
            if ((row.Cells[3].Value == null) || (row.Cells[3].Value.ToString().Trim() == string.Empty))
            {
                flag3 = false;
            }
            else
            {
                flag3 = true;
            }
            if ((flag != flag2) || (flag2 != flag3))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the named query from the collection and from the name list.
        /// </summary>
        private void ClearQuery()
        {
            this.customSettingInfo.QueryCol.DeleateQuery(this.queryNameComboBox.Text);
            this.queryNameComboBox.Items.Remove(this.queryNameComboBox.Text);
            this.SetChangeFlag = false;
            // When no names remain, the grid is reset to five fresh rows. Each pass removes the
            // top row and appends a new one, so after five passes every original row has been
            // replaced.
            if (this.queryNameComboBox.Items.Count == 0)
            {
                for (int i = 0; i < queryDataMax; i++)
                {
                    this.queryDataGridView.Rows.RemoveAt(0);
                    this.queryDataGridView.Rows.Add();
                }
                this.currentSet();
                this.queryNameComboBox.Items.Clear();
                this.queryNameComboBox.Text = string.Empty;
                this.SetChangeFlag = false;
            }
            else
            {
                // Selecting the first remaining name raises SelectedIndexChanged, which loads that
                // query into the grid.
                this.queryNameComboBox.SelectedIndex = 0;
            }
            this.queryNameComboBox.Refresh();
        }

        /// <summary>
        /// Moves the current cell to the value column of the same row. It does nothing when no cell
        /// is current.
        /// </summary>
        private void currentSet()
        {
            if (this.queryDataGridView.CurrentCell != null)
            {
                this.queryDataGridView.CurrentCell = this.queryDataGridView[3, this.queryDataGridView.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// Exports the single query named in the box. If that name is not saved, a query is built
        /// from the grid; RegistQuery returns null when the user declines an overwrite, and then
        /// nothing is written. The query is wrapped in a new one-item QueryCollection so IOQuery
        /// writes the same file shape as a full export.
        /// </summary>
        private void CurrentExport()
        {
            Query query = this.customSettingInfo.QueryCol.GetQuery(this.queryNameComboBox.Text);
            bool flag = true;
            if (query == null)
            {
                query = this.RegistQuery(ref flag);
                if (query == null)
                {
                    return;
                }
            }
            QueryCollection queryCollection = new QueryCollection();
            queryCollection.QueryList.Add(query);
            SaveFileDialog dialog = new SaveFileDialog {
                Filter = EvvoDex.Template.Properties.Resources.QueryFileFilter,
                AddExtension = true,
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                new IOQuery(queryCollection, dialog.FileName).Selealize();
            }
        }

        /// <summary>
        /// Order matters here: the combo columns get their items before any query values are
        /// written into them, and the snapshot for Cancel is cloned only after a stale
        /// SelectQueryName has been cleared. eventStop stays true throughout, so filling the name
        /// box and grid does not clear the name.
        /// </summary>
        private void DataQueryForm_Load(object sender, EventArgs e)
        {
            this.eventStop = true;
            try
            {
                this.SetConditionItem();
                this.SetTargetColumns();
                this.SetQuery();
                // Re-selects the query used last time. Setting Text to a listed name selects it
                // and loads its rows through SelectedIndexChanged.
                if (this.customSettingInfo.QueryCol.GetQuery(this.customSettingInfo.QueryCol.SelectQueryName) != null)
                {
                    this.queryNameComboBox.Text = this.customSettingInfo.QueryCol.SelectQueryName;
                }
                else
                {
                    this.customSettingInfo.QueryCol.SelectQueryName = string.Empty;
                }
                this.customSettingInfo.OldQueryCol = this.customSettingInfo.QueryCol.Clone();
                // Runs last, so row 0 gets default condition and case values only if no loaded
                // query filled them.
                this.SetDefaultCombo();
            }
            finally
            {
                this.eventStop = false;
            }
        }

        private void DeleteQueryCondition_Click(object sender, EventArgs e)
        {
            // Acts only when the box text is an existing saved name and the user answers Yes.
            if (this.queryNameComboBox.Items.Contains(this.queryNameComboBox.Text) && (MessageBox.Show(string.Concat(new object[] { "\"", this.queryNameComboBox.Text, "\"を抽出条件リストから削除します。\n", "よろしいですか？" }), EvvoDex.Template.Properties.Resources.Message_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                this.ClearQuery();
            }
        }

        /// <summary>
        /// Removes the selected row and appends a blank one to keep five rows. RowsRemoved then
        /// refills row 0's defaults if needed. Because the grid now differs from any saved query, a
        /// listed name is cleared.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (this.queryDataGridView.Rows.Count > 0)
            {
                DataGridViewRow selectedRow = this.GetSelectedRow(ref index);
                if (selectedRow != null)
                {
                    try
                    {
                        this.queryDataGridView.Rows.RemoveAt(index);
                        this.queryDataGridView.Rows.Add();
                        if ((this.queryNameComboBox.Text != string.Empty) && this.queryNameComboBox.Items.Contains(this.queryNameComboBox.Text))
                        {
                            this.queryNameComboBox.Text = string.Empty;
                        }
                    }
                    catch (ArgumentException exception)
                    {
                        CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm deleteButton_Click() Row RemoveAt Error {0}", new string[] { exception.Message });
                    }
                    catch (InvalidOperationException exception2)
                    {
                        CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm deleteButton_Click() Row RemoveAt Error {0}", new string[] { exception2.Message });
                    }
                    catch (Exception exception3)
                    {
                        CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm deleteButton_Click() Row RemoveAt Error {0}", new string[] { exception3.Message });
                    }
                }
            }
        }

        /// <summary>
        /// Gives row 0 the default condition (ConditionItem[1]) and case setting
        /// (CaseSensitivityItem[0]) only where those cells are null. CheckDefaultRowChanged treats
        /// exactly these values as untouched.
        /// </summary>
        public void SetDefaultCombo()
        {
            if (this.queryDataGridView[2, 0].Value == null)
            {
                this.queryDataGridView[2, 0].Value = QueryDefine.ConditionItem[1];
            }
            if (this.queryDataGridView[4, 0].Value == null)
            {
                this.queryDataGridView[4, 0].Value = QueryDefine.CaseSensitivityItem[0];
            }
        }

        /// <summary>
        /// Copies conditionKind onto both radio buttons. Callers hold eventStop so the
        /// CheckedChanged handlers keep the name.
        /// </summary>
        private void SetConditionkind()
        {
            this.andRadioButton.Checked = this.conditionKind;
            this.orRadioButton.Checked = !this.conditionKind;
        }

        /// <summary>
        /// Fills the condition and case drop-downs of columns 2 and 4 from QueryDefine, so values
        /// later written to those cells are among each column's items.
        /// </summary>
        private void SetConditionItem()
        {
            try
            {
                DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn) this.queryDataGridView.Columns[2];
                column.Items.Clear();
                column.Items.AddRange(QueryDefine.ConditionItem.ToArray());
                DataGridViewComboBoxColumn column2 = (DataGridViewComboBoxColumn) this.queryDataGridView.Columns[4];
                column2.Items.Clear();
                column2.Items.AddRange(QueryDefine.CaseSensitivityItem.ToArray());
            }
            catch (ArgumentNullException exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetConditionItem() AddRange Error {0}", new string[] { exception.Message });
            }
        }

        /// <summary>
        /// With at least one saved query, the save box is unchecked and the name list is filled.
        /// With none, the name list stays empty.
        /// </summary>
        private void SetQuery()
        {
            if (this.customSettingInfo.QueryCol.QueryListCount != 0)
            {
                this.saveQueryCheckBox.Checked = false;
                this.RefreshQueryCombo();
            }
        }

        /// <summary>
        /// Rebuilds the name list in the collection's stored order.
        /// </summary>
        private void RefreshQueryCombo()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < this.customSettingInfo.QueryCol.QueryListCount; i++)
            {
                list.Add(this.customSettingInfo.QueryCol.QueryList[i].Name);
            }
            this.queryNameComboBox.Items.Clear();
            try
            {
                this.queryNameComboBox.Items.AddRange(list.ToArray());
            }
            catch (ArgumentNullException exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetQuery() AddRange Error {0}", new string[] { exception.Message });
            }
            this.queryNameComboBox.Refresh();
        }

        /// <summary>
        /// Offers as targets the captions of the source columns from index 3 on, after
        /// RejectColmunHeader and trimming. Empty results are skipped and do not count toward the
        /// cap. For example, with ColumnsCount 6 at most three names are listed. With ColumnsCount
        /// 0 the cap of -3 is never reached, so every non-empty caption is listed.
        /// </summary>
        private void SetTargetColumns()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < this.Table.Columns.Count; i++)
            {
                if (list.Count == (this.columnsCount - 3))
                {
                    break;
                }
                if (i >= 3)
                {
                    string item = PrintCommonMethod.RejectColmunHeader(this.Table.Columns[i].Caption).Trim();
                    if (item != string.Empty)
                    {
                        list.Add(item);
                    }
                }
            }
            try
            {
                ((DataGridViewComboBoxColumn) this.queryDataGridView.Columns[0]).Items.AddRange(list.ToArray());
            }
            catch (ArgumentNullException exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetTargetColumns() AddRange Error {0}", new string[] { exception.Message });
            }
        }

        /// <summary>
        /// Write-only. It must be set before the form loads, since DataQueryForm_Load reads it to
        /// cap the target list.
        /// </summary>
        public int ColumnsCount
        {
            set
            {
                this.columnsCount = value;
            }
        }

        /// <summary>
        /// In: the table to filter. Out, after OK: the filtered copy with its first three captions
        /// restored, or the unchanged input when no filter ran.
        /// </summary>
        public DataTable Table
        {
            get
            {
                return this.table;
            }
            set
            {
                this.table = value;
            }
        }

        /// <summary>
        /// Designer layout. The grid forbids user row adds and deletes and uses single full-row
        /// selection, so only code changes its five rows. The kind column is hidden, and the import
        /// and export buttons start hidden. The delete button starts disabled until RowsAdded
        /// enables it. Enter maps to OK and Esc to Cancel, and the row height of 21 is later scaled
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.queryNameComboBox = new ComboBox();
            this.queryDataGridView = new DataGridView();
            this.ColumnName = new DataGridViewComboBoxColumn();
            this.kindConditionColmun = new DataGridViewTextBoxColumn();
            this.conditionColumn = new DataGridViewComboBoxColumn();
            this.valueColumn = new DataGridViewTextBoxColumn();
            this.casesensitivity = new DataGridViewComboBoxColumn();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.saveQueryCheckBox = new CheckBox();
            this.importButton = new Button();
            this.exportButton = new Button();
            this.groupBox2 = new GroupBox();
            this.DeleteQueryCondition = new Button();
            this.deleteButton = new Button();
            this.groupBox5 = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.orRadioButton = new RadioButton();
            this.andRadioButton = new RadioButton();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            ((ISupportInitialize) this.queryDataGridView).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.queryNameComboBox.FormattingEnabled = true;
            this.queryNameComboBox.Location = new Point(13, 0x15);
            this.queryNameComboBox.Name = "queryNameComboBox";
            this.queryNameComboBox.Size = new Size(0x95, 20);
            this.queryNameComboBox.TabIndex = 0;
            this.queryNameComboBox.SelectedIndexChanged += new EventHandler(this.queryNameComboBox_SelectedIndexChanged);
            this.queryDataGridView.AllowUserToAddRows = false;
            this.queryDataGridView.AllowUserToDeleteRows = false;
            this.queryDataGridView.AllowUserToResizeRows = false;
            this.queryDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.queryDataGridView.BackgroundColor = SystemColors.Window;
            this.queryDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.queryDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.ColumnName, this.kindConditionColmun, this.conditionColumn, this.valueColumn, this.casesensitivity });
            this.queryDataGridView.Location = new Point(11, 0x12);
            this.queryDataGridView.MultiSelect = false;
            this.queryDataGridView.Name = "queryDataGridView";
            this.queryDataGridView.RowHeadersVisible = false;
            this.queryDataGridView.RowTemplate.Height = 0x15;
            this.queryDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.queryDataGridView.Size = new Size(0x24d, 0x7f);
            this.queryDataGridView.TabIndex = 0;
            this.queryDataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.queryDataGridView_CellValueChanged);
            this.queryDataGridView.CellMouseUp += new DataGridViewCellMouseEventHandler(this.queryDataGridView_CellMouseUp);
            this.queryDataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.queryDataGridView_CellMouseClick);
            this.queryDataGridView.CellLeave += new DataGridViewCellEventHandler(this.queryDataGridView_CellLeave);
            this.queryDataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(this.queryDataGridView_RowsAdded);
            this.queryDataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.queryDataGridView_RowsRemoved);
            this.queryDataGridView.KeyUp += new KeyEventHandler(this.queryDataGridView_KeyUp);
            this.ColumnName.FillWeight = 150.2389f;
            this.ColumnName.HeaderText = "対象項目";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Resizable = DataGridViewTriState.True;
            this.kindConditionColmun.FillWeight = 5f;
            this.kindConditionColmun.HeaderText = "条件種類";
            this.kindConditionColmun.Name = "kindConditionColmun";
            this.kindConditionColmun.Resizable = DataGridViewTriState.True;
            this.kindConditionColmun.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.kindConditionColmun.Visible = false;
            this.conditionColumn.FillWeight = 157.0409f;
            this.conditionColumn.HeaderText = "条件";
            this.conditionColumn.Name = "conditionColumn";
            this.conditionColumn.Resizable = DataGridViewTriState.True;
            this.valueColumn.FillWeight = 151.2886f;
            this.valueColumn.HeaderText = "値";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.casesensitivity.AutoComplete = false;
            this.casesensitivity.FillWeight = 109.4316f;
            this.casesensitivity.HeaderText = "大文字/小文字";
            this.casesensitivity.MaxDropDownItems = 2;
            this.casesensitivity.Name = "casesensitivity";
            this.casesensitivity.Resizable = DataGridViewTriState.True;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(710, 0xd1);
            this.cancelButton.Margin = new Padding(0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 0x15);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.okButton.Location = new Point(620, 0xd1);
            this.okButton.Margin = new Padding(0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 0x15);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.saveQueryCheckBox.AutoSize = true;
            this.saveQueryCheckBox.Location = new Point(0x13, 0x2f);
            this.saveQueryCheckBox.Name = "saveQueryCheckBox";
            this.saveQueryCheckBox.Size = new Size(0x8f, 0x10);
            this.saveQueryCheckBox.TabIndex = 1;
            this.saveQueryCheckBox.Text = "抽出条件を保存する(&P)";
            this.saveQueryCheckBox.UseVisualStyleBackColor = true;
            this.importButton.Location = new Point(0x68, 0xd1);
            this.importButton.Margin = new Padding(0);
            this.importButton.Name = "importButton";
            this.importButton.Size = new Size(90, 20);
            this.importButton.TabIndex = 5;
            this.importButton.Text = "インポート(&I)";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Visible = false;
            this.importButton.Click += new EventHandler(this.importButton_Click);
            this.exportButton.Location = new Point(14, 0xd1);
            this.exportButton.Margin = new Padding(0);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new Size(90, 20);
            this.exportButton.TabIndex = 4;
            this.exportButton.Text = "エクスポート(&E)";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Visible = false;
            this.exportButton.Click += new EventHandler(this.exportButton_Click);
            this.groupBox2.Controls.Add(this.DeleteQueryCondition);
            this.groupBox2.Controls.Add(this.queryNameComboBox);
            this.groupBox2.Controls.Add(this.saveQueryCheckBox);
            this.groupBox2.Location = new Point(0x268, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0xb8, 100);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "抽出条件選択(&L)";
            this.DeleteQueryCondition.Location = new Point(13, 0x45);
            this.DeleteQueryCondition.Name = "DeleteQueryCondition";
            this.DeleteQueryCondition.Size = new Size(0x95, 20);
            this.DeleteQueryCondition.TabIndex = 2;
            this.DeleteQueryCondition.Text = "抽出条件を削除する(&R)";
            this.DeleteQueryCondition.UseVisualStyleBackColor = true;
            this.DeleteQueryCondition.Click += new EventHandler(this.DeleteQueryCondition_Click);
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new Point(11, 154);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new Size(90, 20);
            this.deleteButton.TabIndex = 1;
            this.deleteButton.Text = "一行削除(&D)";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            this.groupBox5.Controls.Add(this.queryDataGridView);
            this.groupBox5.Controls.Add(this.deleteButton);
            this.groupBox5.Location = new Point(3, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(0x25e, 0xb6);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "抽出条件(&F)";
            this.groupBox1.Controls.Add(this.orRadioButton);
            this.groupBox1.Controls.Add(this.andRadioButton);
            this.groupBox1.Location = new Point(0x267, 0x76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0xb9, 0x4c);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "抽出条件のAndかOr";
            this.orRadioButton.AutoSize = true;
            this.orRadioButton.Location = new Point(14, 0x2a);
            this.orRadioButton.Name = "orRadioButton";
            this.orRadioButton.Size = new Size(0xa5, 0x10);
            this.orRadioButton.TabIndex = 1;
            this.orRadioButton.Text = "いずれかの条件を含む(Or)(&O)";
            this.orRadioButton.UseVisualStyleBackColor = true;
            this.orRadioButton.CheckedChanged += new EventHandler(this.orRadioButton_CheckedChanged);
            this.andRadioButton.AutoSize = true;
            this.andRadioButton.Checked = true;
            this.andRadioButton.Location = new Point(14, 20);
            this.andRadioButton.Name = "andRadioButton";
            this.andRadioButton.Size = new Size(0x9b, 0x10);
            this.andRadioButton.TabIndex = 0;
            this.andRadioButton.TabStop = true;
            this.andRadioButton.Text = "全ての条件を含む（And)(&N)";
            this.andRadioButton.UseVisualStyleBackColor = true;
            this.andRadioButton.CheckedChanged += new EventHandler(this.andRadioButton_CheckedChanged);
            this.panel3.BackColor = Color.White;
            this.panel3.Location = new Point(9, 0xc9);
            this.panel3.Margin = new Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(790, 1);
            this.panel3.TabIndex = 0x35;
            this.panel4.BackColor = Color.FromArgb(0x9d, 0x9d, 0xa1);
            this.panel4.Location = new Point(9, 200);
            this.panel4.Margin = new Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(790, 1);
            this.panel4.TabIndex = 0x34;
            base.AcceptButton = this.okButton;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.cancelButton;
            base.ClientSize = new Size(0x32c, 0xef);
            base.Controls.Add(this.panel3);
            base.Controls.Add(this.panel4);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.exportButton);
            base.Controls.Add(this.importButton);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "DataQueryForm";
            this.Text = "抽出設定";
            base.Load += new EventHandler(this.DataQueryForm_Load);
            ((ISupportInitialize) this.queryDataGridView).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// When saving, CheckCurrentQuery must pass. Otherwise the rows must pass CheckRowData, and
        /// a grid of one row or fewer closes with OK without filtering.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            bool add = true;
            if (this.saveQueryCheckBox.Checked)
            {
                if (!this.CheckCurrentQuery())
                {
                    return;
                }
            }
            else
            {
                if (!this.CheckRowData())
                {
                    MessageBox.Show("抽出項目に入力されていない値があります。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (this.queryDataGridView.Rows.Count <= 1)
                {
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                    return;
                }
                if (this.SetChangeFlag && (MessageBox.Show("現在、変更されている抽出条件が保存されません。よろしいですか？", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel))
                {
                    return;
                }
            }
            // The kind is stamped into every row under QueryInitializing, so the name survives
            // CellValueChanged.
            this.QueryInitializing = true;
            this.SetAndOr();
            this.QueryInitializing = false;
            // A null result means the user declined to overwrite a saved name, and the dialog
            // stays open.
            Query query = this.RegistQuery(ref add);
            if (query != null)
            {
                // No conditions means nothing to filter, so the dialog closes with Table
                // unchanged. This happens, for instance, when row 0 is empty and the query is not
                // saved.
                if (query.Condition.Count == 0)
                {
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
                else
                {
                    if (this.saveQueryCheckBox.Checked)
                    {
                        // add is false when RegistQuery reused an existing saved query, which it
                        // has already updated in place.
                        if (add)
                        {
                            this.customSettingInfo.QueryCol.AddQuery(query);
                        }
                        this.QueryComboRefresh();
                    }
                    // The filter runs on a copy with blank leading captions. The name recorded as
                    // selected is whatever the box holds, which is empty after an unsaved edit,
                    // and the result replaces Table.
                    DataTable table = this.BeforeTableforQuery();
                    QueryFunc func = new QueryFunc(query, table);
                    this.customSettingInfo.QueryCol.SelectQueryName = this.queryNameComboBox.Text;
                    func.QueryColumCount = this.columnsCount;
                    DataTable querydt = func.QueryStart();
                    this.Table = this.AfterTableforQuery(querydt);
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
            }
        }

        /// <summary>
        /// Changing And/Or by hand means the grid no longer matches the saved query, so a listed
        /// name is cleared. Programmatic changes are ignored through eventStop.
        /// </summary>
        private void orRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.eventStop)
            {
                try
                {
                    if ((this.queryNameComboBox.Text != string.Empty) && this.queryNameComboBox.Items.Contains(this.queryNameComboBox.Text))
                    {
                        this.queryNameComboBox.Text = string.Empty;
                    }
                }
                catch
                {
                }
            }
        }

        private void queryDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.oneClick = true;
        }

        /// <summary>
        /// On a left click in a data row of the target, condition or case column, sends F4 while
        /// oneClick is set to open that cell's drop-down. The flag is then cleared.
        /// </summary>
        private void queryDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (((e.Button == MouseButtons.Left) && (e.RowIndex >= 0)) && this.oneClick)
            {
                if ((e.ColumnIndex == 2) || ((e.ColumnIndex == 0) || (e.ColumnIndex == 4)))
                {
                    SendKeys.Send("{F4}");
                }
            }
            this.oneClick = false;
        }

        private void queryDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.oneClick = false;
        }

        /// <summary>
        /// A user edit to any cell clears a listed name, so saving afterwards needs a name again.
        /// Edits made under eventStop or QueryInitializing keep it.
        /// </summary>
        private void queryDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.eventStop)
            {
                try
                {
                    if (((this.queryNameComboBox.Text != string.Empty) && !this.QueryInitializing) && this.queryNameComboBox.Items.Contains(this.queryNameComboBox.Text))
                    {
                        this.queryNameComboBox.Text = string.Empty;
                    }
                }
                catch
                {
                }
            }
        }

        private void queryDataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            this.oneClick = false;
        }

        /// <summary>
        /// The constructor's second Add enables the delete button.
        /// </summary>
        private void queryDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if ((this.queryDataGridView.RowCount > 1) && !this.deleteButton.Enabled)
            {
                this.deleteButton.Enabled = true;
            }
        }

        /// <summary>
        /// Re-seeds row 0's defaults, since a removal can move a row with empty condition and case
        /// cells to the top.
        /// </summary>
        private void queryDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.SetDefaultCombo();
        }

        /// <summary>
        /// Appends the current box text as a new list item after a save.
        /// </summary>
        private void QueryComboRefresh()
        {
            try
            {
                this.queryNameComboBox.Items.Add(this.queryNameComboBox.Text);
                this.queryNameComboBox.Refresh();
            }
            catch (ArgumentNullException exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm QueryComboRefresh() Items.Add Error {0}", new string[] { exception.Message });
            }
        }

        /// <summary>
        /// Rebuilds the list from the collection and selects the first name, which loads that query
        /// into the grid. It needs at least one name: with none, reading index 0 throws
        /// ArgumentOutOfRangeException, which reaches the catch in importButton_Click.
        /// </summary>
        private void QueryNameComboRefresh()
        {
            this.queryNameComboBox.Items.Clear();
            List<string> queryNames = this.customSettingInfo.QueryCol.GetQueryNames();
            try
            {
                this.queryNameComboBox.Items.AddRange(queryNames.ToArray());
            }
            catch (ArgumentNullException exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm QueryNameComboRefresh() AddRange Error {0}", new string[] { exception.Message });
            }
            this.queryNameComboBox.Refresh();
            this.queryNameComboBox.Text = queryNames[0];
        }

        private void queryNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filling the grid and the And/Or buttons from the chosen query is no edit, so their
            // handlers keep the name.
            bool stop = this.eventStop;
            this.eventStop = true;
            Query query = this.customSettingInfo.QueryCol.GetQuery(this.queryNameComboBox.Text);
            if (query != null)
            {
                this.QueryReflect(query);
            }
            // Runs even when the text matches no query, applying the last conditionKind to the
            // buttons.
            this.SetConditionkind();
            // Restoring the saved value instead of false keeps suppression on when this handler is
            // triggered from DataQueryForm_Load, which already holds eventStop.
            this.eventStop = stop;
        }

        /// <summary>
        /// When saving under an existing name, the user confirms the overwrite and the stored Query
        /// object is reused and modified in place. add becomes false so the caller does not add it
        /// twice. Cancelling returns null. In every other case a new Query is made with the box
        /// text as its name.
        /// </summary>
        private Query RegistQuery(ref bool add)
        {
            Query query = null;
            if (this.saveQueryCheckBox.Checked && (this.customSettingInfo.QueryCol.IsExistQuery(this.queryNameComboBox.Text) == QueryDefine.QueryCollectionError.Exist))
            {
                if (MessageBox.Show("既に同じ抽出条件名が登録されています。上書き保存しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return null;
                }
                query = this.customSettingInfo.QueryCol.GetQuery(this.queryNameComboBox.Text);
                add = false;
            }
            if (query == null)
            {
                query = new Query();
            }
            query.Name = this.queryNameComboBox.Text;
            List<QueryCondition> list = new List<QueryCondition>();
            // Conditions are read from the rows in order. A row with a null target or value cell
            // throws at ToString, and the catch keeps only the conditions gathered before it. For
            // example, with rows 0 and 1 filled and row 2 empty, the query holds two conditions.
            try
            {
                for (int i = 0; i < this.queryDataGridView.Rows.Count; i++)
                {
                    QueryCondition item = new QueryCondition {
                        ConditionIndex = this.customSettingInfo.QueryCol.GetConditionIndex(QueryDefine.QueryData.Condition, this.queryDataGridView.Rows[i].Cells[2].Value),
                        ConditionKindIndex = this.customSettingInfo.QueryCol.GetConditionIndex(QueryDefine.QueryData.Kind, this.queryDataGridView.Rows[i].Cells[1].Value),
                        TargetColumns = this.queryDataGridView.Rows[i].Cells[0].Value.ToString(),
                        Word = this.queryDataGridView.Rows[i].Cells[3].Value.ToString()
                    };
                    // The case setting is copied only when the cell has a value; otherwise the new
                    // condition keeps its own default.
                    if (this.queryDataGridView.Rows[i].Cells[4].Value != null)
                    {
                        item.CaseSensitivity = this.queryDataGridView.Rows[i].Cells[4].Value.ToString();
                    }
                    list.Add(item);
                }
            }
            catch (Exception exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm RegistQuery() Error {0}", new string[] { exception.Message });
            }
            query.Condition = list;
            return query;
        }

        /// <summary>
        /// Needs a valid named query. Yes exports every saved query, No exports only the current
        /// one, and Cancel does nothing.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            if (this.CheckCurrentQuery())
            {
                DialogResult result = MessageBox.Show("全てのクエリ情報をエクスポートしますか？\r\n全ての情報をエクスポートする場合は[はい]を、現在のクエリのみエクスポートする場合は[いいえ]を、\r\n処理をキャンセルする場合は[キャンセル]を押下して下さい。", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result != DialogResult.Cancel)
                {
                    if (result == DialogResult.Yes)
                    {
                        this.AllExport();
                    }
                    else if (result == DialogResult.No)
                    {
                        this.CurrentExport();
                    }
                }
            }
        }

        /// <summary>
        /// Refuses when there is nothing to export. When the save box is checked, the grid's query
        /// is first added to the collection and the name list rebuilt; any exception there stops
        /// the export with a message. The whole collection is then written to the chosen file.
        /// </summary>
        private void AllExport()
        {
            if ((this.customSettingInfo.QueryCol.QueryListCount == 0) && !this.saveQueryCheckBox.Checked)
            {
                MessageBox.Show("クエリが登録されていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (this.saveQueryCheckBox.Checked)
                {
                    try
                    {
                        bool add = true;
                        this.customSettingInfo.QueryCol.AddQuery(this.RegistQuery(ref add));
                        this.RefreshQueryCombo();
                    }
                    catch
                    {
                        MessageBox.Show("クエリの登録に失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                SaveFileDialog dialog = new SaveFileDialog {
                    Filter = EvvoDex.Template.Properties.Resources.QueryFileFilter,
                    AddExtension = true,
                    RestoreDirectory = true
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    new IOQuery(this.customSettingInfo.QueryCol, dialog.FileName).Selealize();
                }
            }
        }

        /// <summary>
        /// Yes replaces the saved queries with the file's, and No merges them in. Afterwards,
        /// including after Cancel, the save box is unchecked and the delete button enabled. Any
        /// exception from either import shows the failure message.
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("インポートデータで現在の登録を上書きしますか？上書き登録する場合は[はい]を、現在のクエリデータに追加する場合は[いいえ]を、\r\n処理をキャンセルする場合は[キャンセル]を押下しえください。", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            try
            {
                if (result == DialogResult.Yes)
                {
                    this.OverWriteImport();
                }
                else if (result == DialogResult.No)
                {
                    this.AddImport();
                }
                this.saveQueryCheckBox.Checked = false;
                if (!this.deleteButton.Enabled)
                {
                    this.deleteButton.Enabled = true;
                }
            }
            catch
            {
                MessageBox.Show("インポートに失敗しました。読み込みファイルを確認してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Reads a collection from the chosen file; a null result throws to importButton_Click.
        /// Each imported query whose name already exists is renamed by ChangeQueryName before being
        /// added, so every query in the file is added. The name list is rebuilt even when the
        /// dialog is cancelled.
        /// </summary>
        private void AddImport()
        {
            QueryCollection data = null;
            OpenFileDialog dialog = new OpenFileDialog {
                Filter = EvvoDex.Template.Properties.Resources.QueryFileFilter,
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                data = new IOQuery(data, dialog.FileName).Deserialize();
                if (data == null)
                {
                    throw new Exception();
                }
                for (int i = 0; i < data.QueryListCount; i++)
                {
                    if (this.customSettingInfo.QueryCol.IsExistQuery(data.QueryList[i].Name) == QueryDefine.QueryCollectionError.Not_Exist)
                    {
                        this.customSettingInfo.QueryCol.AddQuery(data.QueryList[i]);
                    }
                    else
                    {
                        data.ChangeQueryName(i);
                        this.customSettingInfo.QueryCol.AddQuery(data.QueryList[i]);
                    }
                }
            }
            this.QueryNameComboRefresh();
        }

        /// <summary>
        /// Replaces the whole saved collection with the file's contents. A null read throws to the
        /// caller, and Cancel on the form still restores the load-time snapshot.
        /// </summary>
        private void OverWriteImport()
        {
            OpenFileDialog dialog = new OpenFileDialog {
                Filter = EvvoDex.Template.Properties.Resources.QueryFileFilter,
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                QueryCollection data = new IOQuery(this.customSettingInfo.QueryCol, dialog.FileName).Deserialize();
                if (data == null)
                {
                    throw new Exception();
                }
                this.customSettingInfo.QueryCol = data;
            }
            this.QueryNameComboRefresh();
        }

        /// <summary>
        /// Same rule as the Or button: a user change clears a listed name.
        /// </summary>
        private void andRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.eventStop)
            {
                try
                {
                    if ((this.queryNameComboBox.Text != string.Empty) && this.queryNameComboBox.Items.Contains(this.queryNameComboBox.Text))
                    {
                        this.queryNameComboBox.Text = string.Empty;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the first selected row and writes its index through index. Single full-row
        /// selection means at most one row is selected; with none, null is returned and index is
        /// unchanged.
        /// </summary>
        private DataGridViewRow GetSelectedRow(ref int index)
        {
            DataGridViewSelectedRowCollection selectedRows = this.queryDataGridView.SelectedRows;
            if (selectedRows.Count <= 0)
            {
                return null;
            }
            index = selectedRows[0].Index;
            DataGridViewRow row = null;
            try
            {
                row = this.queryDataGridView.Rows[index];
            }
            catch (ArgumentOutOfRangeException exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm GetSelectedRow() Row[index] Get Error {0}", new string[] { exception.Message });
            }
            catch (Exception exception2)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm GetSelectedRow() Row[index] Get Error {0}", new string[] { exception2.Message });
            }
            return row;
        }

        /// <summary>
        /// Loads a saved query into the grid and the name box. Each target is kept only if it
        /// equals a caption from column 3 on after RejectColmunHeader; otherwise it becomes empty,
        /// so a query saved against other columns shows blank targets. ConditionKindIndex and
        /// ConditionIndex must be valid indexes into the QueryDefine lists.
        /// </summary>
        private void QueryReflect(Query query)
        {
            this.queryNameComboBox.Text = query.Name;
            IList<string> list = new List<string>();
            for (int i = 0; i < query.Condition.Count; i++)
            {
                string str = query.Condition[i].TargetColumns.Trim();
                bool flag2 = true;
                for (int j = 3; j < this.Table.Columns.Count; j++)
                {
                    string strB = PrintCommonMethod.RejectColmunHeader(this.Table.Columns[j].Caption);
                    if ((strB != string.Empty) && str.Equals(strB))
                    {
                        list.Add(str);
                        flag2 = false;
                        break;
                    }
                }
                if (flag2)
                {
                    list.Add(string.Empty);
                }
            }
            // Fills rows 0 through 4 from the first five conditions and sets the remaining rows to
            // null. For example, two conditions fill rows 0 and 1 and clear rows 2 to 4, and any
            // condition past the fifth is not shown.
            for (int k = 0; k < queryDataMax; k++)
            {
                if (query.Condition.Count > k)
                {
                    IList<string> list2 = new List<string> { list[k], QueryDefine.ConditionKind[query.Condition[k].ConditionKindIndex], QueryDefine.ConditionItem[query.Condition[k].ConditionIndex], query.Condition[k].Word, query.Condition[k].CaseSensitivity };
                    for (int m = 0; m < list2.Count; m++)
                    {
                        this.queryDataGridView.Rows[k].Cells[m].Value = list2[m];
                    }
                    // Set on every filled row, so the last condition's kind decides the And/Or
                    // buttons.
                    this.conditionKind = list2[1] == QueryDefine.Kind.And.ToString();
                }
                else
                {
                    for (int n = 0; n < this.queryDataGridView.Rows[k].Cells.Count; n++)
                    {
                        this.queryDataGridView.Rows[k].Cells[n].Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// Releases the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private enum QueryAddType
        {
            New,
            Edit
        }
    }
}
