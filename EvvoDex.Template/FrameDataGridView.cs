using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template
{
    /// <summary>
    /// 差し込みデータ(フレームテーブル)を表示・編集するデータグリッドです。
    /// </summary>
    /// <remarks>
    /// 列 0 は印刷対象のチェック、列 1 は行番号、列 2 は印刷部数で、列 3 以降がデータ列です。
    /// データ列の見出しは「A : 項目名」の形で、項目名はデータテーブルの列の Caption です。
    /// </remarks>
    public class FrameDataGridView : DataGridView
    {
        #region 定数

        /// <summary>見出しの列記号と項目名の区切り</summary>
        private const string HeaderSeparator = " : ";

        /// <summary>元に戻す操作の最大数</summary>
        private const int UndoMaximum = 20;

        #endregion

        #region メンバ変数

        /// <summary>
        /// Never null, because the Table setter replaces null with an empty table.
        /// </summary>
        private DataTable _table = new DataTable();
        private bool _dataIsModified;
        private bool _isModified;
        private int _searchRow;
        private int _searchColumn;
        /// <summary>
        /// Each entry is a full copy of the table, with the newest at the end. The undo list keeps
        /// at most UndoMaximum copies.
        /// </summary>
        private readonly List<DataTable> _undoList = new List<DataTable>();
        private readonly List<DataTable> _redoList = new List<DataTable>();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// FrameDataGridView の新しいインスタンスを初期化します。
        /// </summary>
        public FrameDataGridView()
        {
            // Columns are built only by BindTable. Auto-generation would add a second set when
            // DataSource is set.
            this.AutoGenerateColumns = false;
            this.AllowUserToOrderColumns = false;
            this.AllowUserToResizeRows = false;
            this.RowHeadersWidth = 24;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.InitializeSearch();
        }

        #endregion

        #region イベント

        /// <summary>
        /// 列の見出し(項目名)が変わったときに発生します。
        /// </summary>
        public event EventHandler ColumnsChanged;

        /// <summary>
        /// ColumnsChanged イベントを発生させます。
        /// </summary>
        protected virtual void OnColumnsChanged(EventArgs e)
        {
            if (this.ColumnsChanged != null)
            {
                this.ColumnsChanged(this, e);
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 表示するデータテーブル
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Table
        {
            get { return _table; }
            set
            {
                _table = (value != null) ? value : new DataTable();
                this.BindTable();
            }
        }

        /// <summary>
        /// データが変更されたかどうか(ドキュメントの保存対象)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DataIsModified
        {
            get { return _dataIsModified; }
            set { _dataIsModified = value; }
        }

        /// <summary>
        /// グリッド上で編集されたかどうか
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }

        /// <summary>
        /// データ列の前にある制御列(印刷・行番号・部数)の数
        /// </summary>
        [Browsable(false)]
        public int OffsetColumns
        {
            // Columns before this index are not search targets and are not listed in ColumnNames.
            get { return EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns; }
        }

        /// <summary>
        /// データ列の見出し(「A : 項目名」)の一覧
        /// </summary>
        [Browsable(false)]
        public string[] ColumnNames
        {
            get
            {
                List<string> names = new List<string>();
                for (int i = this.OffsetColumns; i < this.Columns.Count; i++)
                {
                    names.Add(this.Columns[i].HeaderText);
                }
                return names.ToArray();
            }
        }

        /// <summary>
        /// 元に戻せるかどうか
        /// </summary>
        [Browsable(false)]
        public bool CanUndoPg
        {
            get { return _undoList.Count > 0; }
        }

        /// <summary>
        /// やり直せるかどうか
        /// </summary>
        [Browsable(false)]
        public bool CanRedoPg
        {
            get { return _redoList.Count > 0; }
        }

        #endregion

        #region 列の作成

        /// <summary>
        /// データテーブルから列を作り直して表示を更新します。
        /// </summary>
        public void ResetDataTable()
        {
            this.BindTable();
            this.OnColumnsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// データテーブルの列に合わせてグリッドの列を作り、テーブルを結び付けます。
        /// </summary>
        private void BindTable()
        {
            // Unbound first so the columns can be rebuilt. Binding is restored only at the end of
            // this method.
            this.DataSource = null;
            this.Columns.Clear();

            int offset = this.OffsetColumns;
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            for (int i = 0; i < _table.Columns.Count; i++)
            {
                DataColumn dataColumn = _table.Columns[i];
                DataGridViewColumn column;
                if (dataColumn.DataType == typeof(bool))
                {
                    column = new DataGridViewCheckBoxColumn();
                }
                else
                {
                    column = new DataGridViewTextBoxColumn();
                }
                column.DataPropertyName = dataColumn.ColumnName;
                // Grid column names are positional ("column0", "column1", ...). The header text is
                // kept separately.
                column.Name = "column" + i.ToString();
                column.HeaderText = this.MakeHeaderText(i, dataColumn);
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (i == 0)
                {
                    column.Width = 40;
                }
                else if (i == 1)
                {
                    column.Width = 70;
                    // The row-number column cannot be edited.
                    column.ReadOnly = true;
                }
                else if (i == 2)
                {
                    column.Width = 50;
                }
                else if (i >= offset)
                {
                    column.Width = 100;
                }
                columns.Add(column);
            }
            this.Columns.AddRange(columns.ToArray());
            // Set after the columns are added, so the binding fills them through DataPropertyName.
            this.DataSource = _table;
        }

        /// <summary>
        /// 列の見出しを作ります。
        /// </summary>
        private string MakeHeaderText(int index, DataColumn dataColumn)
        {
            switch (index)
            {
                case 0:
                    return "印刷";
                case 1:
                    return "No.";
                case 2:
                    return "部数";
            }
            // Caption は設定されていなければ列名(" A" など)を返すので、そのときは項目名なしとします。
            string caption = dataColumn.Caption;
            // An unset Caption returns ColumnName, so equality means "no item name". For example,
            // " A" with no caption gives "A : ", and " A" with Caption "Name" gives "A : Name".
            if (caption == dataColumn.ColumnName)
            {
                caption = string.Empty;
            }
            return dataColumn.ColumnName.Trim() + HeaderSeparator + caption;
        }

        /// <summary>
        /// 列の見出しを設定します。データ列ではデータテーブルの項目名も変えます。
        /// </summary>
        public void SetColumnText(int index, string text)
        {
            if (index < 0 || index >= this.Columns.Count)
            {
                return;
            }
            this.Columns[index].HeaderText = text;
            // Only data columns that exist in the table get a caption. The text is passed through
            // RejectColmunHeader before it is stored.
            if (index >= this.OffsetColumns && index < _table.Columns.Count)
            {
                _table.Columns[index].Caption = EvvoDex.Template.Printing.PrintCommonMethod.RejectColmunHeader(text);
            }
            this.OnColumnsChanged(EventArgs.Empty);
            // RowIndex -1 raises CellValueChanged for header listeners without setting
            // _isModified.
            this.OnCellValueChanged(new DataGridViewCellEventArgs(index, -1));
        }

        #endregion

        #region 元に戻す・やり直し

        /// <summary>
        /// 現在のデータを元に戻す操作の履歴に積みます。
        /// </summary>
        public void MakeUndoPg()
        {
            // Call this before a change. It stores the current state, and a new change empties the
            // redo list.
            _undoList.Add(_table.Copy());
            if (_undoList.Count > UndoMaximum)
            {
                // Past UndoMaximum (20), the oldest copy is dropped.
                _undoList.RemoveAt(0);
            }
            _redoList.Clear();
        }

        /// <summary>
        /// 元に戻す・やり直しの履歴を消去します。
        /// </summary>
        public void ResetUndoRedoPg()
        {
            _undoList.Clear();
            _redoList.Clear();
        }

        /// <summary>
        /// 直前の操作を元に戻します。
        /// </summary>
        public void DoUndoPg()
        {
            if (_undoList.Count == 0)
            {
                return;
            }
            // The current state goes to redo before restoring, so DoRedoPg can return to it.
            _redoList.Add(_table.Copy());
            DataTable previous = _undoList[_undoList.Count - 1];
            _undoList.RemoveAt(_undoList.Count - 1);
            this.RestoreRows(previous);
        }

        /// <summary>
        /// 元に戻した操作をやり直します。
        /// </summary>
        public void DoRedoPg()
        {
            if (_redoList.Count == 0)
            {
                return;
            }
            // Unlike MakeUndoPg, redo keeps the rest of the redo list.
            _undoList.Add(_table.Copy());
            DataTable next = _redoList[_redoList.Count - 1];
            _redoList.RemoveAt(_redoList.Count - 1);
            this.RestoreRows(next);
        }

        /// <summary>
        /// 保存しておいた行の内容を現在のデータテーブルに書き戻します(テーブル自体は差し替えません)。
        /// </summary>
        private void RestoreRows(DataTable source)
        {
            // Rows are rewritten into the same DataTable, so the grid's binding and column layout
            // stay intact. Values are added by position, so a copy only fits while the column
            // layout is unchanged.
            _table.BeginLoadData();
            try
            {
                _table.Rows.Clear();
                foreach (DataRow row in source.Rows)
                {
                    _table.Rows.Add(row.ItemArray);
                }
            }
            finally
            {
                _table.EndLoadData();
            }
            // A restore counts as both a document change and a grid edit.
            _dataIsModified = true;
            _isModified = true;
        }

        #endregion

        #region 検索

        /// <summary>
        /// 検索の開始位置を先頭に戻します。
        /// </summary>
        public void InitializeSearch()
        {
            _searchRow = 0;
            // Column -1 places the start before the first target cell of row 0. FindPosition turns
            // this into -1, so a forward search begins at position 0.
            _searchColumn = -1;
        }

        /// <summary>
        /// 検索ダイアログの項目一覧用に、列の見出しを返して次の列へ進めます。
        /// </summary>
        /// <param name="index">見出しを取る列。最後の列を過ぎると -1 になります。</param>
        public string GetColumnHeaderText(ref int index)
        {
            string text = string.Empty;
            if (index >= 0 && index < this.Columns.Count)
            {
                text = this.Columns[index].HeaderText;
            }
            // The index advances even when it was out of range. It becomes -1 after the last
            // column, which ends the caller's loop.
            index++;
            if (index >= this.Columns.Count)
            {
                index = -1;
            }
            return text;
        }

        /// <summary>
        /// 文字列を含むセルを現在のセルの次(または前)から探し、見つかればそのセルを現在のセルにします。
        /// </summary>
        /// <param name="columnIndex">探す列。-1 ならすべてのデータ列</param>
        /// <param name="text">探す文字列</param>
        /// <param name="caseSensitive">大文字と小文字を区別するかどうか</param>
        /// <param name="direction">探す方向</param>
        /// <returns>見つかったかどうか</returns>
        public bool SearchCellData(int columnIndex, string text, bool caseSensitive, SearchDirection direction)
        {
            if (string.IsNullOrEmpty(text) || this.Columns.Count == 0)
            {
                return false;
            }
            // Down and Lower search forward, and every other value searches backward.
            bool forward = (direction == SearchDirection.Down || direction == SearchDirection.Lower);
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

            // 検索対象のセルを行優先で並べ、現在位置の次から一巡します。
            List<int> targetColumns = new List<int>();
            for (int i = this.OffsetColumns; i < this.Columns.Count; i++)
            {
                // Only visible data columns are searched. A columnIndex below OffsetColumns
                // matches nothing, so the search returns false.
                if ((columnIndex < 0 || i == columnIndex) && this.Columns[i].Visible)
                {
                    targetColumns.Add(i);
                }
            }
            int rowCount = _table.Rows.Count;
            if (targetColumns.Count == 0 || rowCount == 0)
            {
                return false;
            }

            int startRow = _searchRow;
            int startColumn = _searchColumn;
            // The current cell takes priority over the stored position, so a search continues from
            // where the user is.
            if (this.CurrentCell != null)
            {
                startRow = this.CurrentCell.RowIndex;
                startColumn = this.CurrentCell.ColumnIndex;
            }
            int position = FindPosition(targetColumns, startRow, startColumn);
            int total = rowCount * targetColumns.Count;
            // Visits every target cell once, with the start cell last. For example, with 3 rows ×
            // 2 columns (total 6), a forward search from position 5 checks 0, 1, … 5.
            for (int n = 1; n <= total; n++)
            {
                int p = forward ? position + n : position - n;
                // The double modulo keeps p in 0..total-1 when stepping backward. For example, -1
                // becomes 5 when total is 6.
                p = ((p % total) + total) % total;
                int row = p / targetColumns.Count;
                int column = targetColumns[p % targetColumns.Count];
                // Hidden rows are skipped but still use up a step of the loop.
                if (!this.Rows[row].Visible)
                {
                    continue;
                }
                object value = this.Rows[row].Cells[column].Value;
                if (value != null && value.ToString().IndexOf(text, comparison) >= 0)
                {
                    this.CurrentCell = this.Rows[row].Cells[column];
                    _searchRow = row;
                    _searchColumn = column;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 行と列から、検索順の通し番号を求めます。先頭より前なら -1 です。
        /// </summary>
        private static int FindPosition(List<int> targetColumns, int row, int column)
        {
            if (row < 0)
            {
                return -1;
            }
            // Example: targets [3, 5] at row 2. Column 5 gives 2×2+1 = 5. Column 4 gives 4, the
            // cell at column 3, so a forward search goes next to column 5. A control column gives
            // the last target of the previous row.
            int index = 0;
            while (index < targetColumns.Count && targetColumns[index] < column)
            {
                index++;
            }
            if (index < targetColumns.Count && targetColumns[index] == column)
            {
                return row * targetColumns.Count + index;
            }
            // 対象外の列にいるときは、その直前の対象セルにいるとみなします。
            return row * targetColumns.Count + index - 1;
        }

        #endregion

        #region 編集

        /// <summary>
        /// セルの値が変わったとき、編集済みにします。
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // Header changes (RowIndex -1) do not mark the grid as edited.
            if (e.RowIndex >= 0)
            {
                _isModified = true;
            }
            base.OnCellValueChanged(e);
        }

        /// <summary>
        /// 表示できない値のエラーは既定のダイアログを出さずに無視します。
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            // DataError handlers still run. Passing false suppresses only the fallback dialog.
            base.OnDataError(false, e);
        }

        #endregion
    }
}
