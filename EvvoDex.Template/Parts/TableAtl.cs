using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Tables;

namespace EvvoDex.Template.Parts
{
    #region Class TableAtl 表 テンプレート用
    /// <summary>
    /// Table に、テンプレート用のサポート（セルの選択、罫線の移動、差し込みデータ）を追加したパーツです。
    /// </summary>
    [Serializable]
    public class TableAtl : Table
    {
        #region Properties

        #region FieldNames
        private ArrayList _fieldNames;

        /// <summary>
        /// フィールド名
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get { return _fieldNames; }
            set { _fieldNames = value; }
        }
        #endregion

        #region FieldDatas
        private ArrayList _fieldDatas;

        /// <summary>
        /// フィールドのデータ
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }
        #endregion

        #region CellSelected
        /// <summary>
        /// Cell selection is editing state only. It is never serialized and the copy constructor
        /// does not copy it, so a cloned or loaded table starts with nothing selected and both
        /// indices at -1.
        /// </summary>
        [NonSerialized]
        private bool _cellSelected;

        /// <summary>
        /// セルが選択されていれば true。
        /// </summary>
        [Browsable(false)]
        public bool CellSelected
        {
            get { return this._cellSelected; }
        }
        #endregion

        #region SelectedStartCell, SelectedEndCell
        [NonSerialized]
        private int _selectedStartCell = -1;

        [NonSerialized]
        private int _selectedEndCell = -1;

        /// <summary>
        /// 選択したセル範囲の左上のセル番号（選択していなければ -1）。
        /// </summary>
        [Browsable(false)]
        public int SelectedStartCell
        {
            // Gated on _cellSelected so that stale indices left in the fields are never reported
            // while nothing is selected.
            get { return this._cellSelected ? this._selectedStartCell : -1; }
        }

        /// <summary>
        /// 選択したセル範囲の右下のセル番号（選択していなければ -1）。
        /// </summary>
        [Browsable(false)]
        public int SelectedEndCell
        {
            get { return this._cellSelected ? this._selectedEndCell : -1; }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public TableAtl()
        {
            // Each constructor subscribes on its own because none of them chains to another. A
            // table built by any path must drop its cell selection when the table itself is
            // deselected.
            this.SelectedChanged += new EventHandler(TableAtl_SelectedChanged);
        }

        /// <summary>
        /// sourceの値を、新しいオブジェクトにコピーします。
        /// </summary>
        protected TableAtl(TableAtl source)
            : base(source)
        {
            this.SelectedChanged += new EventHandler(TableAtl_SelectedChanged);
        }

        /// <summary>
        /// シリアライズされたデータから新しいインスタンスを初期化します。
        /// </summary>
        protected TableAtl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.SelectedChanged += new EventHandler(TableAtl_SelectedChanged);
        }
        #endregion

        #region Clone
        /// <summary>
        /// ディープなコピーを行います。
        /// </summary>
        public override PartsBase Clone()
        {
            // The clone comes from the copy constructor, so its cell selection always starts
            // cleared.
            return new TableAtl(this);
        }
        #endregion

        #region GetObjectData
        /// <summary>
        /// シリアル化に必要なデータを提供します。
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion

        #region セルと罫線の編集
        /// <summary>
        /// point（部品の単位、回転前の座標）にあるセルを選択します。
        /// </summary>
        /// <remarks>
        /// セルの矩形を tolerance だけ広げて判定し、最初に当たったセルを選びます。
        /// グループ化されたセルは、グループ全体を選択します。どのセルにも当たらなければ選択を解除します。
        /// </remarks>
        public void SelectCell(PointD point, double tolerance)
        {
            // Cleared first, so a miss or a malformed table leaves nothing selected.
            ClearCellSelection();

            int rowCount = TableInfo.RowCount;
            int columnCount = TableInfo.ColumnCount;
            // The loops below read line row+1 and line column+1. A 3 x 4 table needs 4 horizontal
            // lines, 5 vertical lines and 12 cells, or nothing is selected.
            if (HorzLineInfos.Count < rowCount + 1 || VertLineInfos.Count < columnCount + 1 || CellInfos.Count < rowCount * columnCount)
            {
                return;
            }

            // 罫線の位置は部品の左上からの相対値です。
            RectD bounds = Bounds;
            // The point is in part units but not relative to the part; the line positions are
            // relative to its top-left corner.
            double x = point.X - bounds.Left;
            double y = point.Y - bounds.Top;

            for (int row = 0; row < rowCount; row++)
            {
                // Min/Max accept the two lines in either order. Tolerance widens both sides, so
                // neighbouring bands overlap and the first row in scan order wins. With lines at
                // 10 and 20 and tolerance 1, the band is 9..21, so y = 20.5 picks row 0.
                double top = Math.Min(HorzLineInfos[row].StartPoint.Y, HorzLineInfos[row + 1].StartPoint.Y) - tolerance;
                double bottom = Math.Max(HorzLineInfos[row].StartPoint.Y, HorzLineInfos[row + 1].StartPoint.Y) + tolerance;
                if (y < top || y > bottom)
                {
                    continue;
                }
                for (int column = 0; column < columnCount; column++)
                {
                    double left = Math.Min(VertLineInfos[column].StartPoint.X, VertLineInfos[column + 1].StartPoint.X) - tolerance;
                    double right = Math.Max(VertLineInfos[column].StartPoint.X, VertLineInfos[column + 1].StartPoint.X) + tolerance;
                    if (x < left || x > right)
                    {
                        continue;
                    }

                    int cell = GetCellNo(row, column);
                    int groupNo = CellInfos[cell].GroupNo;
                    // Only a positive group number counts as grouped; 0 or a negative value
                    // selects the single cell.
                    if (groupNo > 0)
                    {
                        //グループは全体を選択
                        int startColumn;
                        int endRow;
                        int endColumn;
                        // A negative start row means the group's area was not found, and the code
                        // falls through to selecting just the hit cell.
                        int startRow = GetGroupArea(groupNo, out startColumn, out endRow, out endColumn);
                        if (startRow >= 0)
                        {
                            _selectedStartCell = GetCellNo(startRow, startColumn);
                            _selectedEndCell = GetCellNo(endRow, endColumn);
                            _cellSelected = true;
                            return;
                        }
                    }
                    _selectedStartCell = cell;
                    _selectedEndCell = cell;
                    _cellSelected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 選択したセルの罫線（border が true なら外枠）の線を返します。
        /// </summary>
        /// <remarks>
        /// セルを選択していなければ表全体を対象にします。外枠は範囲の上・右・下・左の辺の線、
        /// 外枠でなければ範囲の内側の罫線（セルの下と右の辺）の線です。線は表が持つ線そのものです。
        /// </remarks>
        public List<Pen> GetCellLineStyles(bool border)
        {
            List<Pen> pens = new List<Pen>();

            int startRow;
            int startColumn;
            int endRow;
            int endColumn;
            // False only when the table has no cells or CellInfos is too short. The caller then
            // gets an empty list.
            if (!GetSelectedArea(out startRow, out startColumn, out endRow, out endColumn))
            {
                return pens;
            }

            int row = 0;
            int column = 0;
            // Order is top (left to right), right (top to bottom), bottom (left to right), left
            // (top to bottom). A 2-row by 3-column range gives 3 + 2 + 3 + 2 = 10 pens.
            if (border)
            {
                //上
                for (column = startColumn; column <= endColumn; column++)
                {
                    pens.Add(CellInfos[GetCellNo(startRow, column)].FrameStyle[(int)PositionType.Top].LineStyle);
                }
                //右
                for (row = startRow; row <= endRow; row++)
                {
                    pens.Add(CellInfos[GetCellNo(row, endColumn)].FrameStyle[(int)PositionType.Right].LineStyle);
                }
                //下
                for (column = startColumn; column <= endColumn; column++)
                {
                    pens.Add(CellInfos[GetCellNo(endRow, column)].FrameStyle[(int)PositionType.Bottom].LineStyle);
                }
                //左
                for (row = startRow; row <= endRow; row++)
                {
                    pens.Add(CellInfos[GetCellNo(row, startColumn)].FrameStyle[(int)PositionType.Left].LineStyle);
                }
            }
            else
            {
                //横線
                for (row = startRow; row < endRow; row++)
                {
                    // Inner lines are the bottom edges of every row but the last, then the right
                    // edges of every column but the last. A 2 x 3 range gives 1*3 + 2*2 = 7 pens;
                    // a single cell gives none.
                    for (column = startColumn; column <= endColumn; column++)
                    {
                        pens.Add(CellInfos[GetCellNo(row, column)].FrameStyle[(int)PositionType.Bottom].LineStyle);
                    }
                }
                //縦線
                for (column = startColumn; column < endColumn; column++)
                {
                    for (row = startRow; row <= endRow; row++)
                    {
                        pens.Add(CellInfos[GetCellNo(row, column)].FrameStyle[(int)PositionType.Right].LineStyle);
                    }
                }
            }

            return pens;
        }

        /// <summary>
        /// 罫線（lineType 1:縦, 2:横）の lineIndex 番を offset だけ動かします。
        /// </summary>
        /// <remarks>
        /// offset は用紙の向きの移動量で、回転した表では表の向きに直して使います。
        /// 罫線は両隣の罫線を越えないように、最小の間隔を残して止めます。外枠の線は動かせません。
        /// </remarks>
        public void MoveLine(int lineType, int lineIndex, SizeD offset)
        {
            CollectionBase<LineInfo> lines = GetLineInfos(lineType);
            // Index 0 and Count-1 are the outer frame and cannot move. The check also guarantees
            // that lineIndex-1 and lineIndex+1 exist for the clamp below.
            if (lineIndex < 1 || lineIndex >= lines.Count - 1)
            {
                throw new ArgumentOutOfRangeException("lineIndex");
            }

            //用紙の向きの移動量を、回転前の表の向きに直す
            Matrix inverse = RenderMatrix;
            inverse.Invert();
            SizeD move = inverse.Transform(offset);

            // MinimumLineGap is in millimetres and is converted into the part's Unit before being
            // compared with line positions.
            double gap = UnitTypeConverter.ToValue(Unit, UnitType.Millimeter, MinimumLineGap);

            // Start and end points change inside one update, so the line is never drawn
            // half-moved.
            BeginUpdate();

            LineInfo line = lines[lineIndex];
            // GetLineInfos has already thrown for any lineType other than 1 or 2, so the else
            // branch is always horizontal.
            if (lineType == 1)
            {
                // Math.Max is applied last, so min wins when the neighbours are closer than twice
                // the gap. With neighbours at 10 and 30, gap 1 and the line at 20, a move of +15
                // stops at 29. With neighbours at 10 and 11.5, the line goes to 11.
                double min = lines[lineIndex - 1].StartPoint.X + gap;
                double max = lines[lineIndex + 1].StartPoint.X - gap;
                double x = Math.Max(min, Math.Min(max, line.StartPoint.X + move.Width));
                // Both ends get the same X so the line stays vertical. Only the neighbours' start
                // points are used for the limits.
                line.StartPoint = new PointD(x, line.StartPoint.Y);
                line.EndPoint = new PointD(x, line.EndPoint.Y);
            }
            else
            {
                double min = lines[lineIndex - 1].StartPoint.Y + gap;
                double max = lines[lineIndex + 1].StartPoint.Y - gap;
                double y = Math.Max(min, Math.Min(max, line.StartPoint.Y + move.Height));
                line.StartPoint = new PointD(line.StartPoint.X, y);
                line.EndPoint = new PointD(line.EndPoint.X, y);
            }

            EndUpdate(true);
        }

        /// <summary>
        /// 動かした罫線の位置を destination から取り込みます。
        /// </summary>
        public void UpdateLinePosition(PartsBase destination, int lineType, int lineIndex)
        {
            // destination must itself be a TableAtl; any other part throws InvalidCastException.
            TableAtl table = destination as TableAtl;
            if (table == null)
            {
                throw new InvalidCastException();
            }

            CollectionBase<LineInfo> lines = GetLineInfos(lineType);
            CollectionBase<LineInfo> sources = table.GetLineInfos(lineType);
            if (lineIndex < 0 || lineIndex >= lines.Count || lineIndex >= sources.Count)
            {
                throw new ArgumentOutOfRangeException("lineIndex");
            }

            BeginUpdate();

            lines[lineIndex].StartPoint = sources[lineIndex].StartPoint;
            lines[lineIndex].EndPoint = sources[lineIndex].EndPoint;

            EndUpdate(true);
        }

        /// <summary>
        /// 罫線を動かしたときに、隣の罫線との間に残す最小の間隔（mm）です。
        /// </summary>
        private const double MinimumLineGap = 1.0;

        /// <summary>
        /// 罫線の種類（1:縦, 2:横）の罫線情報を返します。
        /// </summary>
        private CollectionBase<LineInfo> GetLineInfos(int lineType)
        {
            if (lineType == 1)
            {
                return VertLineInfos;
            }
            if (lineType == 2)
            {
                return HorzLineInfos;
            }
            throw new ArgumentOutOfRangeException("lineType");
        }

        /// <summary>
        /// 選択したセル範囲（選択していなければ表全体）の行と列を返します。セルがなければ false。
        /// </summary>
        private bool GetSelectedArea(out int startRow, out int startColumn, out int endRow, out int endColumn)
        {
            int cellCount = TableInfo.RowCount * TableInfo.ColumnCount;
            // An empty table reports false with all four outputs set to 0.
            if (cellCount <= 0 || CellInfos.Count < cellCount)
            {
                startRow = startColumn = endRow = endColumn = 0;
                return false;
            }

            // 行数・列数の変更で選択が表の外になったときは、表全体とします。
            if (_cellSelected && _selectedStartCell >= 0 && _selectedEndCell < cellCount && _selectedStartCell <= _selectedEndCell)
            {
                // The stored cell numbers are turned back into row and column here, so the range
                // follows the current layout.
                startRow = GetRowColumnNo(_selectedStartCell, out startColumn);
                endRow = GetRowColumnNo(_selectedEndCell, out endColumn);
            }
            else
            {
                startRow = 0;
                startColumn = 0;
                endRow = TableInfo.RowCount - 1;
                endColumn = TableInfo.ColumnCount - 1;
            }
            return true;
        }

        /// <summary>
        /// セルの選択を解除します。
        /// </summary>
        private void ClearCellSelection()
        {
            _cellSelected = false;
            _selectedStartCell = -1;
            _selectedEndCell = -1;
        }

        /// <summary>
        /// 表の選択が外れたら、セルの選択も解除します。
        /// </summary>
        private void TableAtl_SelectedChanged(object sender, EventArgs e)
        {
            // Only a deselect clears the cell selection; selecting the table again does not
            // restore it.
            if (!Selected)
            {
                ClearCellSelection();
            }
        }
        #endregion
    }
    #endregion
}
