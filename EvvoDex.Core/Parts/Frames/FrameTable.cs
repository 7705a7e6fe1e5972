/*
 * Holds a grid of text cells in a DataTable and tracks a selected row and column on top of the
 * paging base class. Reset builds the layout: leading control columns, then data columns with
 * lettered captions. Rows enter through InsertRow, which fills the control cells itself. Property
 * setters and cell edits run between the base's BeginUpdate and EndUpdate. A handler on the
 * current table's DefaultView reports a page-index change whenever that view resets. Clone, Copy
 * and the serialization pair all carry the table, row index and column index, and both copy paths
 * give the new instance its own DataTable.Copy of the source table.
 */
#pragma warning disable 1591, 0108

#region Imports

using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data;
using System.Security.Permissions;

#endregion

namespace EvvoDex.Core.Parts.Frames
{
    [Serializable]
    public class FrameTable : FramePages, IDisposable
    {
        #region Constructor and destructor

        public FrameTable()
        {
        }

        protected FrameTable(FrameTable source)
            : base(source)
        {
            // Assigning through the property rather than the field hooks the ListChanged handler
            // onto the copied table's view.
            this.DataTable = source.DataTable.Copy();
            this.RowIndex = source.RowIndex;
            this.ColumnIndex = source.ColumnIndex;
        }

        public new FrameTable Clone()
        {
            return new FrameTable(this);
        }

        public override void Copy(object sender)
        {
            // A null sender also fails this cast, so it raises InvalidCastException rather than
            // ArgumentNullException.
            FrameTable theSender = sender as FrameTable;
            if (theSender == null) throw new InvalidCastException();

            base.BeginUpdate();
            base.Copy(theSender);
            this.DataTable = theSender.DataTable.Copy();
            this.RowIndex = theSender.RowIndex;
            this.ColumnIndex = theSender.ColumnIndex;
            // False is passed here, whereas the individual setters pass true to EndUpdate.
            base.EndUpdate(false);
        }

        #endregion

        #region Deserialize

        public Version CurrentVersion
        {
            get
            {
                return new Version(1, 0);
            }
        }

        protected FrameTable(SerializationInfo info, StreamingContext context)
        {
            Version version = (Version)info.GetValue("FrameTable_Version", typeof(Version));
            // Fields are read only when the stored version is at least 1.0; otherwise the instance
            // keeps its field defaults, an empty table and indexes of -1.
            if (version >= new Version(1, 0))
            {
                this.DataTable = (DataTable)info.GetValue("DataTable", typeof(DataTable));
                this.RowIndex = (int)info.GetValue("RowIndex", typeof(int));
                this.ColumnIndex = (int)info.GetValue("ColumnIndex", typeof(int));
            }
        }

        #endregion

        #region Serialize

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys written here must match the names read by the deserialization constructor
            // above.
            info.AddValue("FrameTable_Version", this.CurrentVersion);
            info.AddValue("DataTable", this.DataTable);
            info.AddValue("RowIndex", this.RowIndex);
            info.AddValue("ColumnIndex", this.ColumnIndex);
        }

        #endregion

        #region Destructor

        public virtual void Dispose()
        {
            // The handler is detached before disposal so the disposed table's view no longer calls
            // back into this instance.
            _dataTable.DefaultView.ListChanged -= DefaultView_ListChanged_EventHandler;
            _dataTable.Dispose();
            this.OnDisposed(EventArgs.Empty);
        }

        public event EventHandler Disposed;

        protected virtual void OnDisposed(EventArgs e)
        {
            if (this.Disposed != null) this.Disposed(this, e);
        }

        #endregion

        #region EventHandler

        protected ListChangedEventHandler DefaultView_ListChanged_EventHandler;

        protected override void CreateEventHandler()
        {
            base.CreateEventHandler();
            this.DefaultView_ListChanged_EventHandler = new ListChangedEventHandler(DefaultView_ListChanged);
        }

        protected virtual void DefaultView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
            {
                // PageIndex 再計算
                this.OnPageIndexChanged(e);
            }
        }

        #endregion

        #region Maximum

        [Browsable(false)]
        public static int MaximumRows
        {
            get
            {
                return ConfigSettings.FrameTable.MaximumRows;
            }
        }

        [Browsable(false)]
        public static int MaximumColumns
        {
            get
            {
                return ConfigSettings.FrameTable.MaximumColumns;
            }
        }

        #endregion

        #region Data

        private DataTable _dataTable = new DataTable();
        [Browsable(false)]
        public virtual DataTable DataTable
        {
            get
            {
                return _dataTable;
            }
            set
            {
                if (value == null) throw new ArgumentNullException();
                if (value != _dataTable)
                {
                    base.BeginUpdate();
                    // Unsubscribing from the outgoing view first keeps only the current table's
                    // view wired to DefaultView_ListChanged.
                    _dataTable.DefaultView.ListChanged -= DefaultView_ListChanged_EventHandler;
                    _dataTable = value;
                    _dataTable.DefaultView.ListChanged += DefaultView_ListChanged_EventHandler;
                    base.EndUpdate(true);
                }
            }
        }

        #endregion

        #region RowIndex

        private int _rowIndex = -1;
        public virtual int RowIndex
        {
            get
            {
                return _rowIndex;
            }
            set
            {
                if (value != _rowIndex)
                {
                    base.BeginUpdate();
                    _rowIndex = value;
                    // RowIndex is not range-checked; it is mirrored straight into the base
                    // PageIndex, so -1 means no selected row.
                    base.PageIndex = _rowIndex;
                    base.EndUpdate(true);
                }
            }
        }

        #endregion

        #region ColumnIndex

        private int _columnIndex = -1;
        public virtual int ColumnIndex
        {
            get
            {
                return _columnIndex;
            }
            set
            {
                int newValue = value;
                // Any index outside the current column range collapses to -1. For example, with 67
                // columns, both 67 and -5 become -1, and 66 is kept.
                if (newValue < 0 || DataTable.Columns.Count <= newValue) newValue = -1;
                if (newValue != _columnIndex)
                {
                    base.BeginUpdate();
                    _columnIndex = newValue;
                    base.EndUpdate(true);
                }
            }
        }

        #endregion

        #region Items

        [Browsable(false)]
        public virtual string this[int columnIndex, int rowIndex]
        {
            get
            {
                string value = string.Empty;
                DataRow dataRow = this.GetDataRow(rowIndex);
                // Rows are looked up through DefaultView, so rowIndex follows the view's current
                // order. A row index outside the view yields an empty string.
                if (dataRow != null) value = System.Convert.ToString(dataRow[columnIndex]);
                return value;
            }
            set
            {
                DataRow dataRow = this.GetDataRow(rowIndex);
                // A write to a row index outside the view is silently ignored and raises no
                // update.
                if (dataRow != null)
                {
                    base.BeginUpdate();
                    dataRow[columnIndex] = value;
                    base.EndUpdate(true);
                }
            }
        }

        #endregion

        #region Reset

        public override void Reset()
        {
            base.Reset();

            // DataTable Create
            DataTable dataTable = new DataTable();
            int controlColumns = ConfigSettings.FrameTable.ControlColumns;
            for (int columnIndex = 0; columnIndex < FrameTable.MaximumColumns; columnIndex++)
            {
                // Column 0 holds a Boolean flag, and the remaining control columns up to
                // ConfigSettings.FrameTable.ControlColumns hold uncaptioned strings. Data columns
                // are captioned from zero after them.
                if (columnIndex == 0)
                    dataTable.Columns.Add("", System.Type.GetType("System.Boolean"));
                else if (columnIndex < controlColumns)
                    dataTable.Columns.Add("", System.Type.GetType("System.String"));
                else
                    dataTable.Columns.Add(GetDefaultCaption(columnIndex - controlColumns), System.Type.GetType("System.String"));
            }
            this.DataTable = dataTable;
        }

        public virtual string GetDefaultCaption(int columnIndex)
        {
            int divide = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
            int quotient = columnIndex / divide;
            int remainder = columnIndex % divide;
            // Captions have two characters: a leading letter or a space, then a letter. Tracing
            // the code, 0 gives " A", 25 gives " Z", 26 gives "AA" (quotient 1, remainder 0), and
            // 27 gives "AB".
            return string.Format("{0}{1}", quotient < 1 ? ' ' : "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[quotient - 1], "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[remainder]);
        }

        #endregion

        #region DataRow

        protected virtual DataRow GetDataRow(int rowIndex)
        {
            DataTable dataTable = this.DataTable;
            DataRow dataRow = null;
            // Returns null for any index outside the DefaultView's row count, including negatives.
            if (0 <= rowIndex && rowIndex < dataTable.DefaultView.Count) dataRow = dataTable.DefaultView[rowIndex].Row;
            return dataRow;
        }

        protected virtual DataColumn GetDataColumn(int columnIndex)
        {
            return this.DataTable.Columns[columnIndex];
        }

        public virtual void AddRow(System.Collections.ArrayList arrayList)
        {
            DataTable dataTable = this.DataTable;
            // The list must hold at least 64 entries. Each is converted with ToString, so a null
            // entry throws.
            string[] arrayStr= new string[64];
            for (int i=0; i < 64; i++){
                arrayStr[i] = arrayList[i].ToString();
            }
            
            // Appending uses Rows.Count, which is the table's own row order. This is not the
            // sorted or filtered DefaultView order used by GetDataRow.
            this.InsertRow(dataTable.Rows.Count, arrayStr);
        }

        public virtual void AddRow(string[] items)
        {
            this.InsertRow(this.DataTable.Rows.Count, items);
        }

        public virtual void InsertRow(int index, string[] items)
        {
            DataTable dataTable = this.DataTable;
            DataRow dataRow = dataTable.NewRow();
            // The row is laid out as three control cells followed by 64 data cells, 67 in total.
            // items must therefore supply at least 64 values.
            object[] itemArray = new object[64 + 3];
            // New rows start with the Boolean flag set to true and both text control cells empty.
            itemArray[0] = true;
            itemArray[1] = "";
            itemArray[2] = "";
            for (int i = 0; i < 64; i++){
                itemArray[i + 3] = items[i];
            }
            dataRow.ItemArray = itemArray;
            // InsertAt places the row at index within Rows; an index at Rows.Count appends it.
            dataTable.Rows.InsertAt(dataRow, index);
        }

        #endregion
    }
}
