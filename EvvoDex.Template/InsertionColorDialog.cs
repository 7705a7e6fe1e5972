using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.CftDrawing.Fx20;

namespace EvvoDex.Template
{
    /// <summary>
    /// 差込色(データの値ごとに塗る色)の表 A～E を編集する画面です。
    /// 表ごとに、参照する差込項目と、値と色の組(最大 40)と、どの値にも当たらないときの既定の色を持ちます。
    /// </summary>
    public partial class InsertionColorDialog : Form
    {
        /// <summary>
        /// The combo index is used directly as the index into InsertColorTable.ColorTable. Keep
        /// this order, and keep no more names than the table has slots; GetTable returns null for
        /// an index past the array, and the grid then stays empty.
        /// </summary>
        private static readonly string[] TableNames = { "テーブル A", "テーブル B", "テーブル C", "テーブル D", "テーブル E" };

        private InsertColorTable _insertColorTable = new InsertColorTable();
        /// <summary>
        /// Sized from the DBMaxCount setting. ColumnNames hands out this same array, and the caller
        /// fills it before the dialog is shown.
        /// </summary>
        private readonly string[] _columnNames = new string[Properties.Settings.Default.DBMaxCount];
        /// <summary>
        /// -1 means no table has been loaded yet. The first selection change, raised by OnLoad,
        /// therefore has nothing to save.
        /// </summary>
        private int _currentTable = -1;
        private bool _isModified;
        private bool _loading;

        public InsertionColorDialog()
        {
            InitializeComponent();
            this.tableComboBox.Items.AddRange(TableNames);
        }

        /// <summary>
        /// 編集する差込色の表(呼び出し側は複製を渡します)
        /// </summary>
        public InsertColorTable InsertColorTable
        {
            get { return _insertColorTable; }
            // Null is replaced by an empty table so GetTable can always read ColorTable.
            set { _insertColorTable = value ?? new InsertColorTable(); }
        }

        /// <summary>
        /// 差込項目の名前(表示前に呼び出し側が番号順に入れます)
        /// </summary>
        public string[] ColumnNames
        {
            get { return _columnNames; }
        }

        /// <summary>
        /// OK で閉じたとき、内容が変更されていれば true
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.fieldComboBox.Items.Clear();
            // The blank first item is the "no field" choice; SaveTable stores it as an empty
            // string.
            this.fieldComboBox.Items.Add(string.Empty);
            foreach (string name in _columnNames)
            {
                // Blank names and repeated names are skipped, so each field appears once.
                if (!string.IsNullOrEmpty(name) && !this.fieldComboBox.Items.Contains(name))
                {
                    this.fieldComboBox.Items.Add(name);
                }
            }
            // Setting the index raises tableComboBox_SelectedIndexChanged, which loads table A.
            // The modified flag is cleared afterwards so the initial load does not count as an
            // edit.
            this.tableComboBox.SelectedIndex = 0;
            _isModified = false;
        }

        private ColorTable GetTable(int index)
        {
            ColorTable[] tables = _insertColorTable.ColorTable;
            if (index < 0 || tables == null || index >= tables.Length)
            {
                return null;
            }
            // An empty slot is filled in place, so a table selected here always has an object that
            // SaveTable can write into.
            if (tables[index] == null)
            {
                tables[index] = new ColorTable();
            }
            return tables[index];
        }

        /// <summary>
        /// 表の内容を画面に表示します。
        /// </summary>
        private void LoadTable(int index)
        {
            ColorTable table = GetTable(index);
            // While _loading is true, the change handlers do not mark the dialog as modified. The
            // finally block clears it again, even on the early return for a missing table.
            _loading = true;
            try
            {
                this.colorGrid.Rows.Clear();
                if (table == null)
                {
                    return;
                }
                string field = table.Field ?? string.Empty;
                // A field stored in the table but absent from the current column names is added to
                // the list, so it can still be selected and survives the next save.
                if (field != string.Empty && !this.fieldComboBox.Items.Contains(field))
                {
                    this.fieldComboBox.Items.Add(field);
                }
                this.fieldComboBox.SelectedItem = field;
                for (int i = 0; i < table.Table.Length; i++)
                {
                    ColorRows row = table.Table[i] ?? new ColorRows();
                    // Rows.Add returns the new row's index. The number column shows i + 1, so row
                    // 0 is displayed as 1.
                    int n = this.colorGrid.Rows.Add(i + 1, row.Name, string.Empty);
                    // The colour lives in the cell style, not in the value. SelectionBackColor is
                    // set to the same colour so selecting the cell does not hide it.
                    this.colorGrid.Rows[n].Cells[this.colorColumn.Index].Style.BackColor = row.RowColor;
                    this.colorGrid.Rows[n].Cells[this.colorColumn.Index].Style.SelectionBackColor = row.RowColor;
                }
                // Black is shown when the table has no default colour yet.
                this.defaultColorButton.BackColor = table.DefaultColor != null ? table.DefaultColor.RowColor : Color.Black;
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>
        /// 画面の内容を表に書き戻します。
        /// </summary>
        private void SaveTable(int index)
        {
            ColorTable table = GetTable(index);
            if (table == null)
            {
                return;
            }
            // EndEdit commits text still being typed in a cell, so it is read back below.
            this.colorGrid.EndEdit();
            table.Field = this.fieldComboBox.SelectedItem as string ?? string.Empty;
            // Bounded by both the grid rows and the table rows, so a size mismatch never indexes
            // past either one.
            for (int i = 0; i < this.colorGrid.Rows.Count && i < table.Table.Length; i++)
            {
                if (table.Table[i] == null)
                {
                    table.Table[i] = new ColorRows();
                }
                DataGridViewRow row = this.colorGrid.Rows[i];
                object value = row.Cells[this.nameColumn.Index].Value;
                table.Table[i].Name = value == null ? string.Empty : value.ToString();
                // The colour is read back from the cell style, the same place LoadTable and the
                // colour picker put it.
                table.Table[i].RowColor = row.Cells[this.colorColumn.Index].Style.BackColor;
            }
            if (table.DefaultColor == null)
            {
                table.DefaultColor = new ColorRows();
            }
            table.DefaultColor.RowColor = this.defaultColorButton.BackColor;
        }

        private void tableComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_currentTable >= 0)
            {
                // The outgoing table is written back before the new one is loaded, so switching
                // between A and E keeps edits. Because this writes into the object passed in, the
                // caller hands over a copy.
                SaveTable(_currentTable);
            }
            _currentTable = this.tableComboBox.SelectedIndex;
            LoadTable(_currentTable);
        }

        private void fieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _isModified = true;
            }
        }

        private void colorGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_loading)
            {
                _isModified = true;
            }
        }

        private void colorGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1; only body cells of the colour column open the
            // picker.
            if (e.RowIndex < 0 || e.ColumnIndex != this.colorColumn.Index)
            {
                return;
            }
            DataGridViewCellStyle style = this.colorGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style;
            Color color;
            if (PickColor(style.BackColor, out color))
            {
                style.BackColor = color;
                style.SelectionBackColor = color;
                _isModified = true;
            }
        }

        private void defaultColorButton_Click(object sender, EventArgs e)
        {
            Color color;
            if (PickColor(this.defaultColorButton.BackColor, out color))
            {
                this.defaultColorButton.BackColor = color;
                _isModified = true;
            }
        }

        private bool PickColor(Color current, out Color color)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = current;
                dialog.FullOpen = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    color = dialog.Color;
                    return true;
                }
            }
            // The out value must be assigned on every path; on cancel it is the unchanged current
            // colour.
            color = current;
            return false;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Only the table on screen needs saving here, because the others were written back
            // when the user switched away from them.
            if (_currentTable >= 0)
            {
                SaveTable(_currentTable);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
