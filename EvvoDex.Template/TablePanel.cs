/*
 * Lets the user edit a table's row and column counts with two spinners, and raises Changed
 * whenever the user alters either one. Initialize loads the counts from a table part while a flag
 * stops the spinners' ValueChanged events from reaching Changed. The listener then reads the
 * latest values through RowCount and ColumnCount.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Core.Parts;
using EvvoDex.Template;
using ConfigSettings = EvvoDex.Core.Parts.Tables.ConfigSettings;

namespace EvvoDex.Template
{
    public partial class TablePanel : UserControl
    {
        public int RowCount
        {
            get { return _rowCount; }
        }

        public int ColumnCount
        {
            get { return _columnCount; }
        }

        /// <summary>
        /// These defaults are reported until Initialize copies the table's counts.
        /// </summary>
        private int _rowCount = 2;
        private int _columnCount = 2;

        private bool _initializing;

        public TablePanel()
        {
            InitializeComponent();

            // Replaces the designer's limit of 64 with the configured table maximums.
            rowCount.Maximum = ConfigSettings.Table.MaximumRows;
            columnCount.Maximum = ConfigSettings.Table.MaximumColumns;
        }


        public void Initialize(TableAtl parts)
        {
            _initializing = true;

            _rowCount = parts.TableInfo.RowCount;
            _columnCount = parts.TableInfo.ColumnCount;

            // Setting Value raises ValueChanged, and _initializing makes both handlers return
            // early, so loading a table is not mistaken for a user edit. NumericUpDown throws if a
            // count falls outside its Minimum–Maximum range.
            rowCount.Value = _rowCount;
            columnCount.Value = _columnCount;

            _initializing = false;
        }

        private void rowCount_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // The cast loses nothing, because the spinner holds whole numbers from 1 up to the
            // configured maximum.
            _rowCount = (int)rowCount.Value;

            OnChanged();
        }

        private void columnCount_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _columnCount = (int)columnCount.Value;

            OnChanged();
        }

        public event EventHandler Changed;

        protected void OnChanged()
        {
            Changed(this, EventArgs.Empty);
        }
    }
}
