/*
 * Shows a table part's properties on five tabs (size, cell fill, outer border, inner lines, block)
 * and writes the user's edits back into the table. Assigning Parts moves the style Changed
 * subscriptions to the new table and calls InitializeProperty, which loads every panel while
 * _initializing blocks the handlers. Each panel's Changed reaches a handler that updates TableInfo
 * and applies it to all cells. During that update the handler detaches its own TableInfo
 * subscription, so the table's resulting notification is not handled again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Parts;
using Pen = EvvoDex.Core.Common.Pen;
using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
    /// <summary>
    /// テーブル・表プロパティパネルのクラスです。
    /// </summary>
    public partial class TableProperty : UserControl
    {
        /// <summary>
        /// Only TableAtl parts are shown here; a null argument throws rather than returning false.
        /// </summary>
        public bool IsSupportedParts(PartsBase parts)
        {
            if (parts == null)
            {
                throw new ArgumentNullException();
            }
            return parts is TableAtl;
        }

        public PartsBase Parts
        {
            set
            {
                // A part that is not a TableAtl is ignored, which leaves the current table and its
                // subscriptions in place.
                if (IsSupportedParts(value))
                {
                    // 登録して
                    if (_parts != null)
                    {
                        // Detaching from the previous table stops its style changes from still
                        // driving this panel after the switch. The stored delegate fields are used
                        // so that -= removes the same instances that were added.
                        _parts.TableInfo.FillStyle.Changed -= fillStyle_Changed_EventHandler;
                        _parts.TableInfo.BorderStyle.Changed -= borderStyle_Changed_EventHandler;
                        _parts.TableInfo.LineStyle.Changed -= lineStyle_Changed_EventHandler;
                    }

                    _parts = value as TableAtl;

                    if (_parts != null)
                    {
                        _parts.TableInfo.FillStyle.Changed += fillStyle_Changed_EventHandler;
                        _parts.TableInfo.BorderStyle.Changed += borderStyle_Changed_EventHandler;
                        _parts.TableInfo.LineStyle.Changed += lineStyle_Changed_EventHandler;
                    }

                    InitializeProperty();
                }
            }

            get
            {
                return _parts;
            }
        }

        /// <summary>
        /// Desk area handed to the block panel; it is read only when InitializeProperty runs.
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);

        #region - 初期化 -

        /// <summary>
        /// True while InitializeProperty loads the panels, so the Changed events they raise are not
        /// written back to the table.
        /// </summary>
        private bool _initializing = false;

        //-- 表示対象のパーツ --//
        private TableAtl _parts = null;

        //-- コントロール群 --//
        private TablePanel _tablePanel = null;
        private FillPanel _cellPanel = null;
        private MultiStrokePanel _borderPanel = null;
        private MultiStrokePanel _linePanel = null;
        /// <summary>
        /// Reused lists of temporary line parts that hold copies of the border and inner-line pens;
        /// the stroke panels edit these and not the table's own pens.
        /// </summary>
        private PartsCollection _borderPartsCollection = new PartsCollection();
        private PartsCollection _linePartsCollection = new PartsCollection();
        private BlockPanel _blockPanel = null;

        #endregion

        #region - コンストラクタ -

        public TableProperty()
        {
            InitializeComponent();

            Color[] colors = EvvoDex.Template.PropertyManager.System_Drawing_Color_Array;

            _tablePanel = new TablePanel();
            _tablePanel.Dock = DockStyle.Fill;
            _tablePanel.BackColor = Color.Transparent;
            _tablePanel.Changed += new EventHandler(_tablePanel_Changed);
            tablePage.Controls.Add(_tablePanel);

            _cellPanel = new FillPanel(colors);
            _cellPanel.Dock = DockStyle.Fill;
            _cellPanel.BackColor = Color.Transparent;
            _cellPanel.Changed += new EventHandler(_cellPanel_Changed);
            cellPage.Controls.Add(_cellPanel);

            _borderPanel = new MultiStrokePanel(colors);
            // The border and line panels feed the same handlers that also listen to the table's
            // TableInfo styles.
            _borderPanel.Changed += new EventHandler(borderStyle_Changed);
            _borderPanel.Dock = DockStyle.Fill;
            _borderPanel.BackColor = Color.Transparent;
            borderPage.Controls.Add(_borderPanel);

            _linePanel = new MultiStrokePanel(colors);
            _linePanel.Changed += new EventHandler(lineStyle_Changed);
            _linePanel.Dock = DockStyle.Fill;
            _linePanel.BackColor = Color.Transparent;
            linePage.Controls.Add(_linePanel);

            _blockPanel = new BlockPanel();
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = Color.Transparent;
            blockPage.Controls.Add(_blockPanel);

            // The delegates are created once and kept in fields, so the Parts setter and the
            // handlers can add and remove the same instances.
            fillStyle_Changed_EventHandler = new EventHandler(fillStyle_Changed);
            borderStyle_Changed_EventHandler = new EventHandler(borderStyle_Changed);
            lineStyle_Changed_EventHandler = new EventHandler(lineStyle_Changed);
        }

        #endregion

        #region - _parts の値を 各パネルコントロールへ受け渡し -

        /// <summary>
        /// プロパティ欄へ情報を表示し初期化
        /// </summary>
        public void InitializeProperty()
        {
            _initializing = true;

            if (_parts != null)
            {
                _tablePanel.Initialize(_parts);
                _cellPanel.Initialize(_parts.TableInfo.FillStyle, _parts, ImageTarget.Fill);

                // Clearing before filling stops pens from a previously shown table from piling up
                // in the reused collection.
                _borderPartsCollection.Clear();
                MakeTempPartsCollection(true, _borderPartsCollection);
                _borderPanel.Initialize(_borderPartsCollection, false);

                _linePartsCollection.Clear();
                MakeTempPartsCollection(false, _linePartsCollection);
                // When the table reports no inner line styles, the line tab is disabled and its
                // panel keeps whatever it showed last.
                if (_linePartsCollection.Count > 0)
                {
                    _linePanel.Enabled = true;
                    _linePanel.Initialize(_linePartsCollection, false);
                }
                else
                {
                    _linePanel.Enabled = false;
                }

                _blockPanel.Initialize(_parts, DeskBounds);
            }

            _initializing = false;
        }

        /// <summary>
        /// テンポラリのコレクションを組み立てる
        /// </summary>
        private void MakeTempPartsCollection(bool border, PartsCollection partsCollection)
        {
            // Passing true asks for the outer border pens and false for the inner line pens. Each
            // pen is cloned into a new selected LineAtl, so edits in a stroke panel do not reach
            // the table's pens directly.
            List<Pen> strokes = _parts.GetCellLineStyles(border);
            foreach (Pen pen in strokes)
            {
                LineAtl parts = new LineAtl();
                parts.Selected = true;
                parts.Stroke = pen.Clone();
                partsCollection.Add(parts);
            }
            strokes.Clear();
        }

        #endregion

        #region - TablePanel - _parts へデータを反映 -

        private void _tablePanel_Changed(object sender, EventArgs e)
        {
            // ChangeRowColumn receives both counts even when only one spinner moved.
            if (_initializing)
            {
                return;
            }

            // rowsとcolumnsを変更
            _parts.ChangeRowColumn(_tablePanel.RowCount, _tablePanel.ColumnCount);
        }

        #endregion

        #region - CellPanel - _parts へデータを反映(全セル) -

        #region - セルに対して, FillStyleを上書き -

        private void _cellPanel_Changed(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // 上書き処理
            _parts.TableInfo.FillStyle.Changed -= fillStyle_Changed_EventHandler;
            // UpdateCellStyleAll applies the panel's fill to every cell. The FillStyle
            // subscription is removed around the call so that a Changed raised during the update
            // does not re-run fillStyle_Changed.
            _parts.UpdateCellStyleAll(_cellPanel.Fill, null);
            _parts.TableInfo.FillStyle.Changed += fillStyle_Changed_EventHandler;
        }

        #endregion

        #region - TemppartsのFillStyleを取得し, 表にて再描画 -

        private EventHandler fillStyle_Changed_EventHandler;
        private EventHandler borderStyle_Changed_EventHandler;
        private EventHandler lineStyle_Changed_EventHandler;

        private void fillStyle_Changed(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.TableInfo.FillStyle.Changed -= fillStyle_Changed_EventHandler;
            // Reapplies the table's own FillStyle to all cells, detached the same way so that it
            // does not re-enter itself.
            _parts.UpdateCellStyleAll(_parts.TableInfo.FillStyle, null);
            _parts.TableInfo.FillStyle.Changed += fillStyle_Changed_EventHandler;
        }

        #endregion

        #endregion

        #region - BorderPanel - _parts へデータを反映 -

        private void borderStyle_Changed(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.TableInfo.BorderStyle.Changed -= this.borderStyle_Changed_EventHandler;
            // The sender is cast to ChangeDataEvent to learn which part of the stroke changed, so
            // only that part is copied from the panel's pen.
            ChangeDataEvent changeEvent = (ChangeDataEvent)sender;
            Pen pen = _borderPanel.Stroke;
            // For example, STROKE_SIZE with a panel width of 2 sets only BorderStyle.Width to 2,
            // and the dash style and brush stay as they were.
            if (changeEvent == ChangeDataEvent.STROKE_DASHSTYLE)
            {
                _parts.TableInfo.BorderStyle.DashStyle = pen.DashStyle;
            }
            else if (changeEvent == ChangeDataEvent.STROKE_SIZE)
            {
                _parts.TableInfo.BorderStyle.Width = pen.Width;
            }
            else
            {
                // Any other event copies a clone of the brush, so the border style does not share
                // the panel's brush object.
                _parts.TableInfo.BorderStyle.Brush = pen.Brush.Clone();
            }

            // Pushes the updated border style to all border cells before the subscription is
            // restored.
            _parts.UpdateBorderStyleAll(_parts.TableInfo.BorderStyle, null);
            _parts.TableInfo.BorderStyle.Changed += this.borderStyle_Changed_EventHandler;
        }

        #endregion

        #region - LinePanel - _parts へデータを反映 -

        private void lineStyle_Changed(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.TableInfo.LineStyle.Changed -= this.lineStyle_Changed_EventHandler;
            // Follows the border handler's pattern, applied to TableInfo.LineStyle and pushed to
            // the inner lines through UpdateLineStyleAll.
            ChangeDataEvent changeEvent = (ChangeDataEvent)sender;
            Pen pen = _linePanel.Stroke;
            if (changeEvent == ChangeDataEvent.STROKE_DASHSTYLE)
            {
                _parts.TableInfo.LineStyle.DashStyle = pen.DashStyle;
            }
            else if (changeEvent == ChangeDataEvent.STROKE_SIZE)
            {
                _parts.TableInfo.LineStyle.Width = pen.Width;
            }
            else
            {
                _parts.TableInfo.LineStyle.Brush = pen.Brush.Clone();
            }

            _parts.UpdateLineStyleAll(_parts.TableInfo.LineStyle, null);
            _parts.TableInfo.LineStyle.Changed += this.lineStyle_Changed_EventHandler;
        }

        #endregion
    }
}
