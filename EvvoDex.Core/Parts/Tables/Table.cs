/*
 * Models an editable table part. Its geometry is kept as two lists of ruling lines (horizontal Y
 * positions and vertical X positions, both relative to the part's top-left corner), and its
 * content is a row-major list of cells, where cell index = row × ColumnCount + column. Editing
 * methods change cell fills, per-side frame pens and frame types, text, merged groups and numbered
 * fill or border areas, and wrap their changes in the base part's BeginUpdate/EndUpdate. Resize
 * methods rescale or rebuild the ruling lines. Render reads the same state to paint backgrounds,
 * then text, then interior lines, then cell, area, group and outer borders. Group and area numbers
 * are found again by scanning the cells, and serialization writes the three lists item by item
 * under a version key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Text;

namespace EvvoDex.Core.Parts.Tables
{
    /// <summary>
    /// テーブルを表します。
    /// </summary>
    [Serializable]
    public class Table : PartsBase
    {
        /// <summary>
        /// プロテクトキーをチェックします。
        /// </summary>
        private void checkProtectState()
        {
            // Every constructor calls this first. When the table license flag is off, no Table can
            // be created, cloned or deserialized, because the NotSupportedException thrown here
            // propagates out of the constructor.
            if (ProtectKeys.License.Table == false)
            {
                throw new NotSupportedException("This feature has not been released for protection.");
            }
        }

        /// <summary>
        /// テーブル情報を取得または設定します。
        /// </summary>
        public TableInfo TableInfo
        {
            get
            {
                return _tableInfo;
            }
            set
            {
                // Null is refused, so TableInfo is never null after construction. The handler
                // removal below can therefore always dereference the outgoing instance.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // Assigning the instance already held does nothing: no update bracket is opened
                // and the handlers are not hooked again, so they are never attached twice to one
                // object.
                if (value != _tableInfo)
                {
                    BeginUpdate();

                    // Handlers are detached from the outgoing instance before the swap, so later
                    // changes made to that object no longer raise events through this table.
                    _tableInfo.Changing -= Changing_EventHandler;
                    _tableInfo.ChangingCancel -= ChangingCancel_EventHandler;
                    _tableInfo.Changed -= Changed_EventHandler;

                    _tableInfo = value;

                    // The incoming instance is wired to the same three handlers, so its change,
                    // cancel and changed notifications are forwarded through this part.
                    _tableInfo.Changing += Changing_EventHandler;
                    _tableInfo.ChangingCancel += ChangingCancel_EventHandler;
                    _tableInfo.Changed += Changed_EventHandler;

                    // This closes the bracket opened above. The setters of this class all pair
                    // BeginUpdate with EndUpdate(true) in the same way.
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// テーブルの横線情報を取得または設定します。
        /// </summary>
        public CollectionBase<LineInfo> HorzLineInfos
        {
            get
            {
                return _horzLineInfos;
            }
            set
            {
                // Null is refused so the horizontal line list is never null. Resize, Render and
                // the rectangle helpers index into it without checking.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                BeginUpdate();

                // The outgoing collection is emptied before it is dropped, so any other holder of
                // that same instance also sees it empty afterwards.
                if (_horzLineInfos != null)
                {
                    _horzLineInfos.Clear();
                }

                // The supplied collection is stored by reference, not copied. Later edits made
                // through this table therefore change the caller's instance as well.
                _horzLineInfos = value;

                EndUpdate(true);
            }
        }
        /// <summary>
        /// テーブルの縦線情報を取得または設定します。
        /// </summary>
        public CollectionBase<LineInfo> VertLineInfos
        {
            get
            {
                return _vertLineInfos;
            }
            set
            {
                // Null is refused for the same reason as the horizontal list: rendering and
                // rectangle helpers read vertical lines by column index without checks.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                BeginUpdate();

                // As with the horizontal lines, the replaced collection is cleared in place before
                // the new one is stored.
                if (_vertLineInfos != null)
                {
                    _vertLineInfos.Clear();
                }

                _vertLineInfos = value;

                EndUpdate(true);
            }
        }
        /// <summary>
        /// テーブル枠情報を取得または設定します。
        /// </summary>
        public CollectionBase<CellInfo> CellInfos
        {
            get
            {
                return _cellInfos;
            }
            set
            {
                // Cells are addressed row-major through GetCellNo. The supplied collection needs
                // RowCount × ColumnCount cells in that order for the editing and rendering methods
                // to index the right cell.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                BeginUpdate();

                // The replaced cell collection is cleared in place, so another holder of it also
                // loses its cells.
                if (_cellInfos != null)
                {
                    _cellInfos.Clear();
                }

                _cellInfos = value;

                EndUpdate(true);
            }
        }

        /// <summary>
        /// 矩形を取得または設定します。
        /// </summary>
        public override RectD Bounds
        {
            get
            {
                return base.Bounds;
            }
            set
            {
                // An update bracket is opened only when the bounds actually change; assigning
                // equal bounds raises nothing. Resize and Resized assign the bounds here after the
                // lines have been adjusted.
                if (value != base.Bounds)
                {
                    BeginUpdate();

                    base.Bounds = value;

                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// テーブル情報を保持するための値を表します。
        /// </summary>
        private TableInfo _tableInfo = new TableInfo();
        /// <summary>
        /// テーブルの横線情報を保持するための値を表します。
        /// </summary>
        private CollectionBase<LineInfo> _horzLineInfos = new CollectionBase<LineInfo>();
        /// <summary>
        /// テーブルの縦線情報を保持するための値を表します。
        /// </summary>
        private CollectionBase<LineInfo> _vertLineInfos = new CollectionBase<LineInfo>();
        /// <summary>
        /// テーブル枠情報を保持するための値を取得または設定します。
        /// </summary>
        private CollectionBase<CellInfo> _cellInfos = new CollectionBase<CellInfo>();

        /// <summary>
        /// Table クラスのインスタンスを初期化します。
        /// </summary>
        public Table()
        {
            // The license check runs before any defaults are built, so a refused construction
            // stops before SetDefault touches the lines and cells.
            checkProtectState();

            //デフォルトオブジェクトを生成
            SetDefault();

            // The field initializer created _tableInfo without subscribing to it, and SetDefault
            // does not go through the TableInfo setter, so the handlers are hooked here by hand.
            // The copy and deserialization constructors get the same wiring through the setter
            // instead.
            _tableInfo.Changing += Changing_EventHandler;
            _tableInfo.ChangingCancel += ChangingCancel_EventHandler;
            _tableInfo.Changed += Changed_EventHandler;
        }

        /// <summary>
        /// Table クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="source"></param>
        protected Table(Table source)
            : base(source)
        {
            // SetDefault is not called here, unlike in the default constructor. The three
            // collections therefore start empty from their field initializers and are filled only
            // with clones of the source's items.
            checkProtectState();

            // Going through the setter gives this table its own TableInfo clone and moves the
            // change handlers from the initializer's instance onto it.
            TableInfo = source.TableInfo.Clone();

            // Each line and cell is cloned, so later edits to either table do not reach the other
            // one.
            foreach (LineInfo lineInfo in source.HorzLineInfos)
            {
                HorzLineInfos.Add(lineInfo.Clone());
            }

            foreach (LineInfo lineInfo in source.VertLineInfos)
            {
                VertLineInfos.Add(lineInfo.Clone());
            }

            foreach (CellInfo cell in source.CellInfos)
            {
                CellInfos.Add(cell.Clone());
            }
        }

        /// <summary>
        /// パーツの指定されたコピーを生成します。
        /// </summary>
        /// <returns></returns>
        public override PartsBase Clone()
        {
            // Delegates to the protected copy constructor. The result is a deep copy of table
            // info, lines and cells on top of whatever the base copy constructor carries over.
            return new Table(this);
        }

        /// <summary>
        /// 指定された値を、このインスタンスにコピーします。
        /// </summary>
        /// <param name="sender">コピー元の値。</param>
        public override void Copy(object sender)
        {
            // Only a Table can be copied in. Any other object, or null, ends in
            // InvalidCastException before any state is touched.
            Table value = sender as Table;

            if (value == null)
            {
                throw new InvalidCastException();
            }

            // The whole copy runs inside one update bracket. Base-class state is copied first, and
            // then the table's own info, lines and cells are replaced.
            BeginUpdate();

            base.Copy(value);

            // The lists are cleared and refilled with clones rather than swapped, so this table
            // keeps its own collection instances and any references to them stay valid.
            TableInfo = value.TableInfo.Clone();

            HorzLineInfos.Clear();
            foreach (LineInfo lineInfo in value.HorzLineInfos)
            {
                HorzLineInfos.Add(lineInfo.Clone());
            }

            VertLineInfos.Clear();
            foreach (LineInfo lineInfo in value.VertLineInfos)
            {
                VertLineInfos.Add(lineInfo.Clone());
            }

            CellInfos.Clear();
            foreach (CellInfo cell in value.CellInfos)
            {
                CellInfos.Add(cell.Clone());
            }

            // The bracket is closed with false here, whereas the editing methods of this class
            // close theirs with true.
            EndUpdate(false);
        }

        /// <summary>
        /// バーションを取得します。
        /// </summary>
        public System.Version CurrentVersion
        {
            get
            {
                // Written under Table_Version by GetObjectData. The deserialization constructor
                // loads the table fields only when the stored version is at least 1.0.
                return new System.Version(1, 0);
            }
        }

        /// <summary>
        /// SerializationInfo に格納されているデータを使用して、シリアル化されたデータを逆シリアル化する Table クラスを初期化します。
        /// </summary>
        /// <param name="info">Table に必要なデータを保持している SerializationInfo。</param>
        /// <param name="context">シリアル化されたストリームのコンテキスト情報（転送元と転送先の情報）。</param>
        protected Table(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Deserialization is also gated by the license check, so a stored table cannot be
            // loaded while the flag is off.
            checkProtectState();

            try
            {
                // The version is read first. If a payload has no Table_Version entry, GetValue
                // throws SerializationException, which is logged and rethrown below.
                System.Version version = (System.Version)info.GetValue("Table_Version", typeof(System.Version));

                // Only payloads of version 1.0 or later load the table fields. Anything older
                // would leave the collections empty and the field-initialized TableInfo in place.
                if (version >= new Version(1, 0))
                {
                    // Assigning through the setter moves the change handlers from the
                    // initializer's instance to the deserialized one.
                    this.TableInfo = (TableInfo)info.GetValue("TableInfo", typeof(TableInfo));

                    // Items are stored under 1-based keys: with HLI_Count = 3 the loop reads
                    // HLI_Item-1, HLI_Item-2 and HLI_Item-3. Counts and key formats must stay in
                    // step with GetObjectData.
                    int hli_count = (int)info.GetValue("HLI_Count", typeof(int));
                    for (int i = 0; i < hli_count; i++)
                    {
                        HorzLineInfos.Add((LineInfo)info.GetValue(String.Format("HLI_Item-{0}", i + 1), typeof(LineInfo)));
                    }

                    // Vertical lines follow the same count-then-items layout under the VLI prefix,
                    // read after the horizontal lines.
                    int vli_count = (int)info.GetValue("VLI_Count", typeof(int));
                    for (int i = 0; i < vli_count; i++)
                    {
                        VertLineInfos.Add((LineInfo)info.GetValue(String.Format("VLI_Item-{0}", i + 1), typeof(LineInfo)));
                    }

                    // Cells follow under the CLI prefix. They are added in stored order, which is
                    // the row-major order the rest of the class relies on.
                    int cli_count = (int)info.GetValue("CLI_Count", typeof(int));
                    for (int i = 0; i < cli_count; i++)
                    {
                        CellInfos.Add((CellInfo)info.GetValue(String.Format("CLI_Item-{0}", i + 1), typeof(CellInfo)));
                    }
                }
            }
            catch (SerializationException ex)
            {
                // The message is written to the console and the same exception is rethrown, so the
                // caller still sees the failure with its original stack.
                Console.WriteLine("Failed to serialize. Reason: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// SerializationInfo にターゲット オブジェクトをシリアル化するために必要なデータを設定します。
        /// </summary>
        /// <param name="info">オブジェクトのシリアル化に必要なデータを保持する SerializationInfo。既定値は、null 参照 (Visual Basic では Nothing) です。</param>
        /// <param name="context">シリアル化されたストリームのコンテキスト情報（転送元と転送先の情報）。</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its entries first. The table then adds its own keys into the
            // same SerializationInfo, so the names used below must not be reused by the base.
            base.GetObjectData(info, context);

            try
            {
                // The version written here is what the deserialization constructor compares
                // against 1.0 before reading anything else.
                info.AddValue("Table_Version", CurrentVersion);

                info.AddValue("TableInfo", this.TableInfo);

                // Each list is written as a count followed by one entry per item, keyed 1-based
                // (HLI_Item-1 to HLI_Item-n). This is exactly what the deserialization constructor
                // reads back, in the same order: horizontal lines, vertical lines, cells.
                int hli_count = HorzLineInfos.Count;
                info.AddValue("HLI_Count", hli_count);
                for (int i = 0; i < hli_count; i++)
                {
                    info.AddValue(String.Format("HLI_Item-{0}", i + 1), HorzLineInfos[i]);
                }

                int vli_count = VertLineInfos.Count;
                info.AddValue("VLI_Count", vli_count);
                for (int i = 0; i < vli_count; i++)
                {
                    info.AddValue(String.Format("VLI_Item-{0}", i + 1), VertLineInfos[i]);
                }

                int cli_count = CellInfos.Count;
                info.AddValue("CLI_Count", cli_count);
                for (int i = 0; i < cli_count; i++)
                {
                    info.AddValue(String.Format("CLI_Item-{0}", i + 1), CellInfos[i]);
                }
            }
            catch (SerializationException ex)
            {
                // As on reading, a serialization failure is logged to the console and rethrown
                // unchanged.
                Console.WriteLine("Failed to serialize. Reason: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 基底単位、パーツの境界長方形を指定して、パーツを生成します。
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bounds"></param>
        public override void SetPartsBounds(UnitType unit, RectD bounds)
        {
            // The requested rectangle is converted from the caller's unit into this part's Unit.
            // Resize then rescales the ruling lines against the current bounds before storing the
            // new bounds, all inside one update bracket.
            BeginUpdate();

            RectD rect = UnitTypeConverter.ToRect(Unit, unit, bounds);
            Resize(rect);

            EndUpdate(true);
        }

        /// <summary>
        /// テーブルをリサイズにより変更する
        /// </summary>
        /// <param name="bounds"></param>
        public void Resize(RectD bounds)
        {
            //リサイズ前の大きさ
            RectD baseBounds = Bounds;

            //リサイズ後の大きさ
            RectD tmpBounds = bounds;

            // Line coordinates are relative to the table's top-left, so resizing only scales them.
            // Each vertical line's X is multiplied by new width ÷ old width, and each horizontal
            // line's Y by new height ÷ old height. For example, old width 200 and new width 300
            // give a factor of 1.5, so a vertical line at X 80 moves to 120. When an old dimension
            // is zero there is no factor, and the lines on that axis are rebuilt evenly from the
            // column or row count.
            int i = 0;

            //縦横線項目
            if (baseBounds.Width != 0)
            {
                //縦リサイズの倍率
                double resizeWidth = tmpBounds.Width / baseBounds.Width;

                // Both ends of a vertical line get the new X. Their Y values are fixed by the
                // end-point pass further down.
                for (i = 0; i < VertLineInfos.Count; i++)
                {
                    double x = VertLineInfos[i].StartPoint.X * resizeWidth;
                    VertLineInfos[i].StartPoint = new PointD(x, VertLineInfos[i].StartPoint.Y);
                    VertLineInfos[i].EndPoint = new PointD(x, VertLineInfos[i].EndPoint.Y);
                }
            }
            else
            {
                //セルの幅
                double cellWidth = tmpBounds.Width / TableInfo.ColumnCount;
                // The even rebuild creates ColumnCount + 1 lines from X 0 to the new width. For
                // example, width 300 with 3 columns gives X 0, 100, 200 and 300.
                VertLineInfos.Clear();

                for (i = 0; i < TableInfo.ColumnCount + 1; i++)
                {
                    LineInfo line = new LineInfo();
                    double x = cellWidth * i;
                    line.StartPoint = new PointD(x, 0);
                    line.EndPoint = new PointD(x, tmpBounds.Height);

                    VertLineInfos.Add(line);
                }
            }

            //横リサイズの倍率
            if (baseBounds.Height != 0)
            {
                // Horizontal lines scale the same way by the height factor. For example, old
                // height 100 and new height 50 move a line at Y 40 to Y 20.
                double resizeHeight = tmpBounds.Height / baseBounds.Height;

                for (i = 0; i < HorzLineInfos.Count; i++)
                {
                    double y = HorzLineInfos[i].StartPoint.Y * resizeHeight;
                    HorzLineInfos[i].StartPoint = new PointD(HorzLineInfos[i].StartPoint.X, y);
                    HorzLineInfos[i].EndPoint = new PointD(HorzLineInfos[i].EndPoint.X, y);
                }
            }
            else
            {
                //セルの高さ
                double cellHeight = tmpBounds.Height / TableInfo.RowCount;

                // With an old height of zero, RowCount + 1 horizontal lines are rebuilt evenly
                // down the new height, each spanning X 0 to the new width.
                HorzLineInfos.Clear();

                for (i = 0; i < TableInfo.RowCount + 1; i++)
                {
                    LineInfo line = new LineInfo();
                    double y = cellHeight * i;
                    line.StartPoint = new PointD(0, y);
                    line.EndPoint = new PointD(tmpBounds.Width, y);

                    HorzLineInfos.Add(line);
                }
            }

            //横線設定
            for (i = 0; i < HorzLineInfos.Count; i++)
            {
                // Whichever branch ran above, horizontal lines are stretched to the full new width
                // and vertical lines to the full new height, so the grid always spans the new
                // rectangle.
                PointD endPoint = new PointD(tmpBounds.Width, HorzLineInfos[i].EndPoint.Y);
                HorzLineInfos[i].EndPoint = endPoint;
            }

            //縦線設定
            for (i = 0; i < VertLineInfos.Count; i++)
            {
                // Vertical lines keep their scaled X and only have their end Y pinned to the new
                // height; start points stay where scaling put them.
                PointD endPoint = new PointD(VertLineInfos[i].EndPoint.X, tmpBounds.Height);
                VertLineInfos[i].EndPoint = endPoint;
            }

            //最後にサイズ
            Bounds = bounds;
        }

        /// <summary>
        /// パーツをリサイズにより変更します。
        /// </summary>
        /// <param name="type">変更タイプ</param>
        /// <param name="baseParts">変更前のパーツ</param>
        /// <param name="tmpParts">変更中のパーツ</param>
        /// <param name="keys">入力キー</param>
        /// <returns></returns>
        public RectD Resize(UInt32 type, PartsBase baseParts, PartsBase tmpParts, int keys)
        {
            //テーブルの枠の設定
            ResizeLineInfo(baseParts, tmpParts);

            //最後にサイズ
            this.Bounds = tmpParts.Bounds;

            // ResizeLineInfo has already scaled both the in-progress part's lines and this table's
            // lines from baseParts' geometry. The bounds just assigned come from tmpParts, so the
            // rectangle returned is the one now in effect on this table. Both parts are cast to
            // Table inside ResizeLineInfo.
            return tmpParts.Bounds;
        }

        /// <summary>
        /// テーブルをドラッグスクロールにより変更する
        /// </summary>
        /// <param name="source"></param>
        public void Resized(Table source)
        {
            // Adopts the source table's bounds, info, lines and cells inside one update bracket.
            // This is what a drag-scroll resize applies at the end.
            BeginUpdate();

            this.Bounds = source.Bounds;
            // The source's TableInfo instance itself is taken, not a clone. After this call both
            // tables hold the same object, and its change events reach the handlers of both.
            this.TableInfo = source.TableInfo;

            // Lines, unlike the info, are cloned, so moving them later in one table leaves the
            // other table's lines unchanged.
            HorzLineInfos.Clear();
            foreach (LineInfo lineInfo in source.HorzLineInfos)
            {
                HorzLineInfos.Add(lineInfo.Clone());
            }

            VertLineInfos.Clear();
            foreach (LineInfo lineInfo in source.VertLineInfos)
            {
                VertLineInfos.Add(lineInfo.Clone());
            }

            //横線設定
            for (int i = 0; i < HorzLineInfos.Count; i++)
            {
                // Line end points are pinned to this table's new bounds. Horizontal lines end at
                // the new width and vertical lines at the new height, even if the source's lines
                // ended elsewhere.
                PointD endPoint = new PointD(this.Bounds.Width, HorzLineInfos[i].EndPoint.Y);
                HorzLineInfos[i].EndPoint = endPoint;
            }

            //縦線設定
            for (int i = 0; i < VertLineInfos.Count; i++)
            {
                PointD endPoint = new PointD(VertLineInfos[i].EndPoint.X, this.Bounds.Height);
                VertLineInfos[i].EndPoint = endPoint;
            }

            CellInfos.Clear();
            foreach (CellInfo cell in source.CellInfos)
            {
                CellInfos.Add(cell.Clone());
            }

            EndUpdate(true);
        }

        /// <summary>
        /// 行数、列数を変更します。
        /// </summary>
        /// <param name="rowCount">変更後の行数。</param>
        /// <param name="columnCount">変更後の列数。</param>
        public void ChangeRowColumn(int rowCount, int columnCount)
        {
            // Cells live in one row-major list sized for the old grid. Rows are fixed first, while
            // the column count is still the old one, and then columns are fixed row by row. The
            // ruling lines are simply reset to an even grid for the new counts, which drops any
            // custom line spacing.
            BeginUpdate();

            int baseRowCount = TableInfo.RowCount;
            int baseColumnCount = TableInfo.ColumnCount;

            TableInfo.RowCount = rowCount;
            TableInfo.ColumnCount = columnCount;

            // DefaultLineInfo rebuilds the lines from the new counts before the cells are
            // adjusted. The cell steps below read only the saved base counts and the new counts.
            DefaultLineInfo(Bounds);

            int rowSub = rowCount - baseRowCount;
            int columnSub = columnCount - baseColumnCount;

            int i = 0;
            int j = 0;
            int n = 0;
            int m = 0;

            // Shrinking removes whole trailing rows. For 5 rows by 3 columns going to 3 rows,
            // rowSub is 2, start is (5 − 2) × 3 = 9 and count is 6. Removing at index 9 six times
            // drops cells 9 to 14, because each removal shifts the next cell down into that index.
            if (rowSub < 0)
            {
                rowSub = -rowSub;

                int start = (baseRowCount - rowSub) * baseColumnCount;
                int count = baseColumnCount * rowSub;

                for (i = 0; i < count; i++)
                {
                    CellInfos.RemoveAt(start);
                }

                // The new last row (cells 6 to 8 in that example) gets the table border pen on its
                // bottom side, since it now forms the outer edge.
                n = (rowCount - 1) * baseColumnCount;
                for (j = 0; j < baseColumnCount; j++)
                {
                    CellInfos[n + j].FrameStyle[(int)PositionType.Bottom].LineStyle = TableInfo.BorderStyle.Clone();
                    CellInfos[n + j].FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.Border;
                }
            }
            else if (rowSub > 0)
            {
                // When rows grow, the old last row's bottom side changes from outer border to an
                // ordinary line, since it is no longer the edge.
                n = (baseRowCount - 1) * baseColumnCount;
                for (j = 0; j < baseColumnCount; j++)
                {
                    CellInfos[n + j].FrameStyle[(int)PositionType.Bottom].LineStyle = TableInfo.LineStyle.Clone();
                    CellInfos[n + j].FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.Line;
                }

                // A template cell carries the table fill and the ordinary line pen on all four
                // sides. Each new cell is cloned from it and then given border pens on the sides
                // that touch the outer edge.
                CellInfo baseCell = new CellInfo();

                baseCell.CellStyle.FillStyle = TableInfo.FillStyle.Clone();
                for (j = 0; j < 4; j++)
                {
                    baseCell.FrameStyle[j].LineStyle = TableInfo.LineStyle.Clone();
                    baseCell.FrameStyle[j].FrameType = FrameType.Line;
                }

                // New rows still use the old column count, because columns are adjusted
                // afterwards. For 2 × 3 going to 4 × 3, six cells are appended, and the last
                // appended row is bordered on the bottom.
                for (i = 0; i < rowSub; i++)
                {
                    for (j = 0; j < baseColumnCount; j++)
                    {
                        CellInfo cell = baseCell.Clone();
                        if (j == 0)
                        {
                            cell.FrameStyle[(int)PositionType.Left].LineStyle = TableInfo.BorderStyle.Clone();
                            cell.FrameStyle[(int)PositionType.Left].FrameType = FrameType.Border;
                        }
                        if (j == baseColumnCount - 1)
                        {
                            cell.FrameStyle[(int)PositionType.Right].LineStyle = TableInfo.BorderStyle.Clone();
                            cell.FrameStyle[(int)PositionType.Right].FrameType = FrameType.Border;
                        }
                        if (i == rowSub - 1)
                        {
                            cell.FrameStyle[(int)PositionType.Bottom].LineStyle = TableInfo.BorderStyle.Clone();
                            cell.FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.Border;
                        }

                        CellInfos.Add(cell);
                    }
                }
            }

            // Column changes run from the last row upward. Rows above row i have not been changed
            // yet, so row i still starts at i × baseColumnCount. rowCount here is already the new
            // row count.
            if (columnSub < 0)
            {
                columnSub = -columnSub;

                for (i = rowCount - 1; i >= 0; i--)
                {
                    // For 2 rows going from 4 to 2 columns: row 1 gives n = 4 + 2 = 6 and removes
                    // cells 6 and 7; row 0 gives n = 2 and removes cells 2 and 3. The cell just
                    // before n becomes the row's last cell and gets the right border.
                    n = (i * baseColumnCount) + (baseColumnCount - columnSub);

                    for (j = 0; j < columnSub; j++)
                    {
                        CellInfos.RemoveAt(n);
                    }

                    CellInfos[n - 1].FrameStyle[(int)PositionType.Right].LineStyle = TableInfo.BorderStyle.Clone();
                    CellInfos[n - 1].FrameStyle[(int)PositionType.Right].FrameType = FrameType.Border;
                }
            }
            else if (columnSub > 0)
            {
                // Added columns use the same template as added rows: table fill and ordinary lines
                // on all four sides.
                CellInfo baseCell = new CellInfo();

                baseCell.CellStyle.FillStyle = TableInfo.FillStyle.Clone();
                for (j = 0; j < 4; j++)
                {
                    baseCell.FrameStyle[j].LineStyle = TableInfo.LineStyle.Clone();
                    baseCell.FrameStyle[j].FrameType = FrameType.Line;
                }

                // n = (i + 1) × baseColumnCount points just past row i's old last cell, because
                // the rows above are still at their old width. That old last cell's right side
                // becomes an ordinary line.
                for (i = rowCount - 1; i >= 0; i--)
                {
                    n = (i + 1) * baseColumnCount;

                    CellInfos[n - 1].FrameStyle[(int)PositionType.Right].LineStyle = TableInfo.LineStyle.Clone();
                    CellInfos[n - 1].FrameStyle[(int)PositionType.Right].FrameType = FrameType.Line;

                    // All new cells are inserted at the same index n, so each insert pushes the
                    // earlier ones right, and the m = 0 cell ends up last in the row. That is why
                    // it gets the right border. For 3 columns going to 5 in row 0, n = 3, and the
                    // m = 0 cell ends at index 4.
                    for (m = 0; m < columnSub; m++)
                    {
                        CellInfo cell = baseCell.Clone();
                        if (i == 0)
                        {
                            cell.FrameStyle[(int)PositionType.Top].LineStyle = TableInfo.BorderStyle.Clone();
                            cell.FrameStyle[(int)PositionType.Top].FrameType = FrameType.Border;
                        }
                        if (i == rowCount - 1)
                        {
                            cell.FrameStyle[(int)PositionType.Bottom].LineStyle = TableInfo.BorderStyle.Clone();
                            cell.FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.Border;
                        }
                        if (m == 0)
                        {
                            cell.FrameStyle[(int)PositionType.Right].LineStyle = TableInfo.BorderStyle.Clone();
                            cell.FrameStyle[(int)PositionType.Right].FrameType = FrameType.Border;
                        }

                        CellInfos.Insert(n, cell);
                    }
                }
            }

            //エリアとグループのクリア
            CleanAreaGroup();

            // Before closing, CleanAreaGroup has released every group or area number left on only
            // one cell, as can happen after cells are removed.
            EndUpdate(true);
        }

        /// <summary>
        /// テーブルの背景スタイルを変更します。
        /// </summary>
        /// <param name="backStyle">彩色のスタイル情報。</param>
        /// <param name="propertyNames">彩色のスタイル選択項目。</param>
        public void UpdateCellStyleAll(Brush backStyle, List<String> propertyNames)
        {
            // The table's fill is merged first, and the merged brush is then pushed to every cell
            // through UpdateCellBackStyle with the same property filter. Each cell therefore also
            // leaves any fill area it was in and has its anchor reset to its own position.
            BeginUpdate();

            //テーブルの塗りつぶし背景設定
            TableInfo.FillStyle = UpdateBrushStyle(TableInfo.FillStyle, backStyle, propertyNames);

            //テーブルによる全ての項目の背景を設定
            for (int i = 0; i < TableInfo.RowCount * TableInfo.ColumnCount; i++)
            {
                // Cell indices run from 0 to RowCount × ColumnCount − 1 in the usual row-major
                // order. Each call opens and closes its own nested update bracket inside the outer
                // one.
                UpdateCellBackStyle(i, TableInfo.FillStyle, propertyNames);
            }

            EndUpdate(true);
        }
        /// <summary>
        /// 太枠の線種を変更します。
        /// </summary>
        /// <param name="borderStyle">線のスタイル情報。</param>
        /// <param name="propertyNames">線のスタイル選択項目。</param>
        public void UpdateBorderStyleAll(Pen borderStyle, List<String> propertyNames)
        {
            // Only sides on the table's outer edge are touched: the top of row 0, the bottom of
            // the last row, the left of column 0 and the right of the last column. Each such
            // side's pen is merged with the new table border pen and marked Border. A corner cell
            // is updated on two sides, and interior sides keep their pens.
            BeginUpdate();

            //テーブルの太枠線設定
            TableInfo.BorderStyle = UpdatePenStyle(TableInfo.BorderStyle, borderStyle, propertyNames);
            Pen baseStyle = TableInfo.BorderStyle;

            int row = 0;
            int column = 0;

            int rowCount = TableInfo.RowCount;
            int columnCount = TableInfo.ColumnCount;

            for (row = 0; row < rowCount; row++)
            {
                for (column = 0; column < columnCount; column++)
                {
                    // Cells are addressed as row × columnCount + column, the same formula
                    // GetCellNo uses, with counts taken once before the loop.
                    CellInfo cell = CellInfos[row * columnCount + column];

                    //上
                    if (row == 0)
                    {
                        cell.FrameStyle[(int)PositionType.Top].LineStyle = UpdatePenStyle(cell.FrameStyle[(int)PositionType.Top].LineStyle, baseStyle, propertyNames);
                        cell.FrameStyle[(int)PositionType.Top].FrameType = FrameType.Border;
                    }
                    //下
                    if (row == rowCount - 1)
                    {
                        cell.FrameStyle[(int)PositionType.Bottom].LineStyle = UpdatePenStyle(cell.FrameStyle[(int)PositionType.Bottom].LineStyle, baseStyle, propertyNames);
                        cell.FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.Border;
                    }
                    //左
                    if (column == 0)
                    {
                        cell.FrameStyle[(int)PositionType.Left].LineStyle = UpdatePenStyle(cell.FrameStyle[(int)PositionType.Left].LineStyle, baseStyle, propertyNames);
                        cell.FrameStyle[(int)PositionType.Left].FrameType = FrameType.Border;
                    }
                    //右
                    if (column == columnCount - 1)
                    {
                        cell.FrameStyle[(int)PositionType.Right].LineStyle = UpdatePenStyle(cell.FrameStyle[(int)PositionType.Right].LineStyle, baseStyle, propertyNames);
                        cell.FrameStyle[(int)PositionType.Right].FrameType = FrameType.Border;
                    }
                }
            }

            EndUpdate(true);
        }

        /// <summary>
        /// 指定された項目の背景スタイルを変更します。
        /// </summary>
        /// <param name="cell">セル番号。</param>
        /// <param name="backStyle">彩色のスタイル情報。</param>
        /// <param name="propertyNames">彩色のスタイル選択項目。</param>
        public void UpdateCellBackStyle(int cell, Brush backStyle, List<String> propertyNames)
        {
            // If the cell belongs to a fill area, the whole area is dissolved first. Every cell
            // with that number loses it and is reset to its own row and column, not just this
            // cell.
            BeginUpdate();

            int allNo = CellInfos[cell].FillAreaNo;
            if (allNo > 0)
            {
                //解除
                ReleaseFillArea(allNo);
            }

            int clm = 0;
            // The cell's own row and column become its style anchor, which GetAreaArea reads for
            // fill areas. With 3 columns, cell 7 gives row 2, column 1.
            int row = GetRowColumnNo(cell, out clm);

            //項目の塗りつぶし背景設定
            CellInfos[cell].CellStyle.FillStyle = UpdateBrushStyle(CellInfos[cell].CellStyle.FillStyle, backStyle, propertyNames);

            CellInfos[cell].CellStyle.Row = row;
            CellInfos[cell].CellStyle.Column = clm;

            //エリアの設定を解除
            CellInfos[cell].FillAreaNo = 0;

            EndUpdate(true);
        }

        /// <summary>
        /// 指定された範囲の背景スタイルを変更します。
        /// </summary>
        /// <param name="startCell"></param>
        /// <param name="endCell"></param>
        /// <param name="backStyle">彩色のスタイル情報。</param>
        /// <param name="propertyNames">彩色のスタイル選択項目。</param>
        public void UpdateAreaBackStyle(int startCell, int endCell, Brush backStyle, List<String> propertyNames)
        {
            // startCell must be the top-left and endCell the bottom-right cell of the range. The
            // spans are computed as end − start + 1 without reordering.
            BeginUpdate();

            int startColumn = 0;
            int startRow = GetRowColumnNo(startCell, out startColumn);

            int endColumn = 0;
            int endRow = GetRowColumnNo(endCell, out endColumn);

            int rowCount = endRow - startRow + 1;
            int columnCount = endColumn - startColumn + 1;

            int column = 0;
            int row = 0;

            //範囲内のセルが属するエリアを解除
            for (row = 0; row < rowCount; row++)
            {
                // Any fill area overlapping the range is dissolved in full, including its cells
                // outside the range, before a free area number is taken.
                int targetRow = startRow + row;

                for (column = 0; column < columnCount; column++)
                {
                    int targetColumn = startColumn + column;
                    int targetCell = GetCellNo(targetRow, targetColumn);

                    int targetAllNo = CellInfos[targetCell].FillAreaNo;
                    if (targetAllNo > 0)
                    {
                        //一括を解除
                        ReleaseFillArea(targetAllNo);
                    }
                }
            }

            //利用できるエリアNoを取得
            int allNo = GetUsableFillAreaNo();

            //全て同じブラシか
            bool allArea = true;

            //参照指定
            Brush refBrush = CellInfos[GetCellNo(startRow, startColumn)].CellStyle.FillStyle;

            // Each cell's brush is merged separately with its own existing brush, so properties
            // named in propertyNames can keep differing values. Every cell points its anchor at
            // the range's top-left cell, which GetAreaArea uses as the area's start.
            for (row = 0; row < rowCount; row++)
            {
                int targetRow = startRow + row;

                for (column = 0; column < columnCount; column++)
                {
                    int targetColumn = startColumn + column;
                    int targetCell = GetCellNo(targetRow, targetColumn);

                    //項目の塗りつぶし背景設定
                    CellInfos[targetCell].CellStyle.FillStyle = UpdateBrushStyle(CellInfos[targetCell].CellStyle.FillStyle, backStyle, propertyNames);

                    //エリアの基準セルを設定
                    CellInfos[targetCell].CellStyle.Row = startRow;
                    CellInfos[targetCell].CellStyle.Column = startColumn;

                    // The first merged brush becomes the reference. Every other cell is compared
                    // to it until one differs, and after that allArea stays false.
                    if (column == 0 && row == 0)
                    {
                        refBrush = CellInfos[targetCell].CellStyle.FillStyle;
                    }
                    else
                    {
                        //設定されているブラシ
                        if (allArea)
                        {
                            allArea = IsSameBrush(refBrush, CellInfos[targetCell].CellStyle.FillStyle);
                        }
                    }
                }
            }

            //エリアへのNOを設定
            if (allArea)
            {
                // The area number is assigned only when every merged brush matched; Render then
                // paints the whole area as one rectangle. Otherwise the cells keep their
                // individual fills and no number, and are painted one by one.
                for (row = 0; row < rowCount && allArea != false; row++)
                {
                    int targetRow = startRow + row;

                    for (column = 0; column < columnCount; column++)
                    {
                        int targetColumn = startColumn + column;
                        int targetCell = GetCellNo(targetRow, targetColumn);

                        //エリアNOを設定
                        CellInfos[targetCell].FillAreaNo = allNo;
                    }
                }
            }

            EndUpdate(true);
        }

        /// <summary>
        /// 指定された項目の枠スタイルを変更します。
        /// </summary>
        /// <param name="cell">セル番号。</param>
        /// <param name="borderStyle">枠のスタイル情報。</param>
        /// <param name="propertyNames">枠のスタイル選択項目。</param>
        public void UpdateCellBorderStyle(int cell, Pen borderStyle, List<String> propertyNames)
        {
            // All four sides of the cell are merged with the new pen and marked CellBorder, so
            // this cell draws its whole outline itself.
            BeginUpdate();

            Pen pen = null;

            //項目
            foreach (FrameStyle frameStyle in CellInfos[cell].FrameStyle)
            {
                pen = UpdatePenStyle(frameStyle.LineStyle, borderStyle, propertyNames);

                frameStyle.LineStyle = pen;
                frameStyle.FrameType = FrameType.CellBorder;
            }

            int targetCell = 0;

            //上の項目
            targetCell = GetNextCellNo(cell, (int)PositionType.Top);
            // Each neighbour's facing side is marked None and given a copy of this cell's pen for
            // that side, so the shared edge is drawn once, by this cell, while both cells record
            // the same pen. GetNextCellNo returns −1 at the table edge, where there is no
            // neighbour to update.
            if (targetCell >= 0)
            {
                CellInfos[targetCell].FrameStyle[(int)(PositionType.Bottom)].FrameType = FrameType.None;
                CellInfos[targetCell].FrameStyle[(int)(PositionType.Bottom)].LineStyle = CellInfos[cell].FrameStyle[(int)(PositionType.Top)].LineStyle.Clone();
            }

            //右側の項目
            targetCell = GetNextCellNo(cell, (int)PositionType.Right);
            if (targetCell >= 0)
            {
                CellInfos[targetCell].FrameStyle[(int)(PositionType.Left)].FrameType = FrameType.None;
                CellInfos[targetCell].FrameStyle[(int)(PositionType.Left)].LineStyle = CellInfos[cell].FrameStyle[(int)(PositionType.Right)].LineStyle.Clone();
            }

            //下の項目
            targetCell = GetNextCellNo(cell, (int)PositionType.Bottom);
            if (targetCell >= 0)
            {
                CellInfos[targetCell].FrameStyle[(int)(PositionType.Top)].FrameType = FrameType.None;
                CellInfos[targetCell].FrameStyle[(int)(PositionType.Top)].LineStyle = CellInfos[cell].FrameStyle[(int)(PositionType.Bottom)].LineStyle.Clone();
            }

            //左側の項目
            targetCell = GetNextCellNo(cell, (int)PositionType.Left);
            if (targetCell >= 0)
            {
                CellInfos[targetCell].FrameStyle[(int)(PositionType.Right)].FrameType = FrameType.None;
                CellInfos[targetCell].FrameStyle[(int)(PositionType.Right)].LineStyle = CellInfos[cell].FrameStyle[(int)(PositionType.Left)].LineStyle.Clone();
            }

            //エリアの設定を解除
            CellInfos[cell].BorderAreaNo = 0;

            // Only this cell's border area number was cleared before closing; the other cells of
            // that area keep theirs.
            EndUpdate(true);
        }

        /// <summary>
        /// 指定された範囲の枠スタイルを変更します。
        /// </summary>
        /// <param name="startCell"></param>
        /// <param name="endCell"></param>
        /// <param name="borderStyle">枠のスタイル情報。</param>
        /// <param name="propertyNames">枠のスタイル選択項目。</param>
        public void UpdateAreaBorderStyle(int startCell, int endCell, Pen borderStyle, List<String> propertyNames)
        {
            BeginUpdate();

            // When every cell of the range shares one group (GetCellCase returns 1), the outline
            // is stored as GroupBorder and drawn with the group outline. Otherwise it is an
            // AreaBorder drawn as a numbered area.
            int cellCase = GetCellCase(startCell, endCell);
            FrameType frameType = (cellCase == 1) ? FrameType.GroupBorder : FrameType.AreaBorder;

            int startColumn = 0;
            // As in UpdateAreaBackStyle, startCell must be the top-left and endCell the
            // bottom-right cell, since the spans are not reordered.
            int startRow = GetRowColumnNo(startCell, out startColumn);

            int endColumn = 0;
            int endRow = GetRowColumnNo(endCell, out endColumn);

            int rowCount = endRow - startRow + 1;
            int columnCount = endColumn - startColumn + 1;

            int column = 0;
            int row = 0;

            //範囲内のセルが属する枠エリアを解除
            for (row = 0; row < rowCount; row++)
            {
                // Border areas touching the range are dissolved in full. ReleaseBorderArea turns
                // their AreaBorder sides back into CellBorder before the new area is formed.
                int targetRow = startRow + row;

                for (column = 0; column < columnCount; column++)
                {
                    int targetColumn = startColumn + column;
                    int targetCell = GetCellNo(targetRow, targetColumn);

                    int targetBorderAreaNo = CellInfos[targetCell].BorderAreaNo;
                    if (targetBorderAreaNo > 0)
                    {
                        //一括を解除
                        ReleaseBorderArea(targetBorderAreaNo);
                    }
                }
            }

            //利用できるエリアNoを取得
            int allNo = GetUsableBorderAreaNo();

            // Only perimeter sides are restyled: the top of the first row, the bottom of the last
            // row, the left of the first column and the right of the last column. Interior sides
            // keep their state, and a one-cell range gets all four sides.
            for (row = 0; row < rowCount; row++)
            {
                int targetRow = startRow + row;

                for (column = 0; column < columnCount; column++)
                {
                    int targetColumn = startColumn + column;
                    int targetCell = GetCellNo(targetRow, targetColumn);

                    Pen pen = null;

                    //項目の上
                    if (row == 0)
                    {
                        pen = UpdatePenStyle(CellInfos[targetCell].FrameStyle[(int)PositionType.Top].LineStyle, borderStyle, propertyNames);

                        CellInfos[targetCell].FrameStyle[(int)PositionType.Top].LineStyle = pen;
                        CellInfos[targetCell].FrameStyle[(int)PositionType.Top].FrameType = frameType;

                        // The neighbour just outside the range gets a copy of the pen and
                        // FrameType None on its facing side, so that edge is drawn only by the
                        // area.
                        int targetNeighbour = GetNextCellNo(targetCell, (int)PositionType.Top);
                        if (targetNeighbour >= 0)
                        {
                            CellInfos[targetNeighbour].FrameStyle[(int)PositionType.Bottom].LineStyle = pen.Clone();
                            CellInfos[targetNeighbour].FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.None;
                        }
                    }

                    //項目の下
                    if (row == rowCount - 1)
                    {
                        pen = UpdatePenStyle(CellInfos[targetCell].FrameStyle[(int)PositionType.Bottom].LineStyle, borderStyle, propertyNames);

                        CellInfos[targetCell].FrameStyle[(int)PositionType.Bottom].LineStyle = pen;
                        CellInfos[targetCell].FrameStyle[(int)PositionType.Bottom].FrameType = frameType;

                        int targetNeighbour = GetNextCellNo(targetCell, (int)PositionType.Bottom);
                        if (targetNeighbour >= 0)
                        {
                            CellInfos[targetNeighbour].FrameStyle[(int)PositionType.Top].LineStyle = pen.Clone();
                            CellInfos[targetNeighbour].FrameStyle[(int)PositionType.Top].FrameType = FrameType.None;
                        }
                    }

                    //項目の左
                    if (column == 0)
                    {
                        pen = UpdatePenStyle(CellInfos[targetCell].FrameStyle[(int)PositionType.Left].LineStyle, borderStyle, propertyNames);

                        CellInfos[targetCell].FrameStyle[(int)PositionType.Left].LineStyle = pen;
                        CellInfos[targetCell].FrameStyle[(int)PositionType.Left].FrameType = frameType;

                        int targetNeighbour = GetNextCellNo(targetCell, (int)PositionType.Left);
                        if (targetNeighbour >= 0)
                        {
                            CellInfos[targetNeighbour].FrameStyle[(int)PositionType.Right].LineStyle = pen.Clone();
                            CellInfos[targetNeighbour].FrameStyle[(int)PositionType.Right].FrameType = FrameType.None;
                        }
                    }

                    //項目の右
                    if (column == columnCount - 1)
                    {
                        pen = UpdatePenStyle(CellInfos[targetCell].FrameStyle[(int)PositionType.Right].LineStyle, borderStyle, propertyNames);

                        CellInfos[targetCell].FrameStyle[(int)PositionType.Right].LineStyle = pen;
                        CellInfos[targetCell].FrameStyle[(int)PositionType.Right].FrameType = frameType;

                        int targetNeighbour = GetNextCellNo(targetCell, (int)PositionType.Right);
                        if (targetNeighbour >= 0)
                        {
                            CellInfos[targetNeighbour].FrameStyle[(int)PositionType.Left].LineStyle = pen.Clone();
                            CellInfos[targetNeighbour].FrameStyle[(int)PositionType.Left].FrameType = FrameType.None;
                        }
                    }

                    // Every cell in the range, interior ones included, carries the new number.
                    // GetAreaArea later uses it to find the area's rectangle.
                    CellInfos[targetCell].BorderAreaNo = allNo;
                }
            }

            EndUpdate(true);
        }

        /// <summary>
        /// 指定された罫線の線スタイルを変更します。
        /// </summary>
        /// <param name="line"></param>
        /// <param name="isHorzLine"></param>
        /// <param name="lineStyle"></param>
        /// <param name="propertyNames"></param>
        public void UpdateLineStyle(int line, bool isHorzLine, Pen lineStyle, List<String> propertyNames)
        {
            // Lines are counted from the top or left between cells: horizontal line n lies between
            // rows n and n + 1, and vertical line n between columns n and n + 1. The style is
            // stored on the bottom or right side of the cells before the line, and the cells after
            // it get a copy with FrameType None, so the line is drawn once. No update bracket is
            // opened here; UpdateLineStyleAll wraps its calls in one.
            int rowCount = TableInfo.RowCount;
            int columnCount = TableInfo.ColumnCount;

            if (isHorzLine)
            {
                //横線の項目
                for (int i = 0; i < columnCount; i++)
                {
                    CellInfo cell = CellInfos[line * columnCount + i];

                    Pen pen = UpdatePenStyle(cell.FrameStyle[(int)PositionType.Bottom].LineStyle, lineStyle, propertyNames);

                    cell.FrameStyle[(int)PositionType.Bottom].LineStyle = pen;
                    cell.FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.Line;

                    //下の項目
                    int targetCell = (line + 1) * columnCount + i;
                    CellInfo targetCellInfo = CellInfos[targetCell];
                    targetCellInfo.FrameStyle[(int)PositionType.Top].LineStyle = pen.Clone();
                    targetCellInfo.FrameStyle[(int)PositionType.Top].FrameType = FrameType.None;
                }
            }
            else
            {
                //縦線の項目
                for (int i = 0; i < rowCount; i++)
                {
                    CellInfo cell = CellInfos[i * columnCount + line];

                    Pen pen = UpdatePenStyle(cell.FrameStyle[(int)PositionType.Right].LineStyle, lineStyle, propertyNames);

                    cell.FrameStyle[(int)PositionType.Right].LineStyle = pen;
                    cell.FrameStyle[(int)PositionType.Right].FrameType = FrameType.Line;

                    //右の項目
                    int targetCell = i * columnCount + line + 1;
                    CellInfo targetCellInfo = CellInfos[targetCell];
                    targetCellInfo.FrameStyle[(int)PositionType.Left].LineStyle = pen.Clone();
                    targetCellInfo.FrameStyle[(int)PositionType.Left].FrameType = FrameType.None;
                }
            }
        }

        /// <summary>
        /// 指定された範囲の内側の線スタイルを変更します。
        /// </summary>
        /// <param name="startCell"></param>
        /// <param name="endCell"></param>
        /// <param name="lineStyle"></param>
        /// <param name="propertyNames"></param>
        public void UpdateAreaLineStyle(int startCell, int endCell, Pen lineStyle, List<String> propertyNames)
        {
            // Restyles only the lines inside the range, never its outline. A range of r rows and c
            // columns has r − 1 inner horizontal and c − 1 inner vertical lines, so a single row
            // or column skips that direction.
            BeginUpdate();

            int startColumn = 0;
            int startRow = GetRowColumnNo(startCell, out startColumn);

            int endColumn = 0;
            int endRow = GetRowColumnNo(endCell, out endColumn);

            int rowCount = endRow - startRow + 1;
            int columnCount = endColumn - startColumn + 1;

            int column = 0;
            int row = 0;

            //横線
            if (rowCount > 1)
            {
                for (row = 0; row < rowCount - 1; row++)
                {
                    int targetRow = startRow + row;

                    for (column = 0; column < columnCount; column++)
                    {
                        int targetColumn = startColumn + column;
                        int targetCell = GetCellNo(targetRow, targetColumn);

                        Pen pen = UpdatePenStyle(CellInfos[targetCell].FrameStyle[(int)PositionType.Bottom].LineStyle, lineStyle, propertyNames);

                        CellInfos[targetCell].FrameStyle[(int)PositionType.Bottom].LineStyle = pen;
                        CellInfos[targetCell].FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.Line;

                        //下の項目
                        int targetDown = GetNextCellNo(targetCell, (int)PositionType.Bottom);
                        // Unlike UpdateLineStyle, the neighbour below only has its facing side set
                        // to None; the pen stored on that side is left as it was.
                        if (targetDown >= 0)
                        {
                            CellInfos[targetDown].FrameStyle[(int)PositionType.Top].FrameType = FrameType.None;
                        }
                    }
                }
            }

            //縦線
            if (columnCount > 1)
            {
                for (row = 0; row < rowCount; row++)
                {
                    int targetRow = startRow + row;

                    for (column = 0; column < columnCount - 1; column++)
                    {
                        int targetColumn = startColumn + column;
                        int targetCell = GetCellNo(targetRow, targetColumn);

                        Pen pen = UpdatePenStyle(CellInfos[targetCell].FrameStyle[(int)PositionType.Right].LineStyle, lineStyle, propertyNames);

                        CellInfos[targetCell].FrameStyle[(int)PositionType.Right].LineStyle = pen;
                        CellInfos[targetCell].FrameStyle[(int)PositionType.Right].FrameType = FrameType.Line;

                        //右の項目
                        int targetRight = GetNextCellNo(targetCell, (int)PositionType.Right);
                        // The right-hand neighbour is treated the same way: its left side turns
                        // None and keeps its old pen.
                        if (targetRight >= 0)
                        {
                            CellInfos[targetRight].FrameStyle[(int)PositionType.Left].FrameType = FrameType.None;
                        }
                    }
                }
            }

            EndUpdate(true);
        }

        /// <summary>
        /// テーブルを指定されたスタイルに変更します。
        /// </summary>
        /// <param name="source"></param>
        public void UpdateStyle(PartsBase source)
        {
            // Replaces table info, lines and cells with clones of the source table's, but leaves
            // Bounds and base-class state untouched. The source has to be a Table for the cast to
            // yield an object.
            Table tableSource = source as Table;

            BeginUpdate();

            // The info is cloned and assigned through the setter, so the two tables do not share
            // it, unlike in Resized.
            TableInfo = tableSource.TableInfo.Clone();

            HorzLineInfos.Clear();
            foreach (LineInfo lineInfo in tableSource.HorzLineInfos)
            {
                HorzLineInfos.Add(lineInfo.Clone());
            }

            VertLineInfos.Clear();
            foreach (LineInfo lineInfo in tableSource.VertLineInfos)
            {
                VertLineInfos.Add(lineInfo.Clone());
            }

            CellInfos.Clear();
            foreach (CellInfo cell in tableSource.CellInfos)
            {
                CellInfos.Add(cell.Clone());
            }

            EndUpdate(true);
        }

        /// <summary>
        /// テーブルの線種を変更します。
        /// </summary>
        /// <param name="lineStyle">線のスタイル情報。</param>
        /// <param name="propertyNames">線のスタイル選択項目。</param>
        public void UpdateLineStyleAll(Pen lineStyle, List<String> propertyNames)
        {
            // The table's line pen is merged first. The merged pen is then applied to every
            // interior horizontal line (0 to RowCount − 2) and vertical line (0 to ColumnCount −
            // 2) through UpdateLineStyle, all in one update bracket. Outer borders are handled by
            // UpdateBorderStyleAll instead.
            BeginUpdate();

            //テーブルの通常線背景設定
            TableInfo.LineStyle = UpdatePenStyle(TableInfo.LineStyle, lineStyle, propertyNames);
            Pen baseStyle = TableInfo.LineStyle;

            int rowCount = TableInfo.RowCount;
            int columnCount = TableInfo.ColumnCount;

            int i = 0;

            //横線の項目
            if (rowCount > 1)
            {
                for (i = 0; i < (rowCount - 1); i++)
                {
                    UpdateLineStyle(i, true, baseStyle, propertyNames);
                }
            }

            //縦線の項目
            if (columnCount > 1)
            {
                for (i = 0; i < (columnCount - 1); i++)
                {
                    UpdateLineStyle(i, false, baseStyle, propertyNames);
                }
            }

            EndUpdate(true);
        }

        /// <summary>
        /// ブラシを更新します。
        /// </summary>
        /// <param name="baseBrush">塗のスタイル基準情報。</param>
        /// <param name="changedBrush">塗のスタイル情報。</param>
        /// <param name="propertyNames">分類分けされた選択項目、nullの場合は設定を行わない。</param>
        private Brush UpdateBrushStyle(Brush baseBrush, Brush changedBrush, List<String> propertyNames)
        {
            //設定項目なし
            if (propertyNames == null || propertyNames.Count == 0)
            {
                // An empty or missing filter means the whole brush is replaced by a copy of
                // changedBrush.
                return changedBrush.Clone();
            }

            //種類が違う場合には、インスタンスを生成しコピー
            if (baseBrush.Type != changedBrush.Type)
            {
                // A brush of a different kind cannot be merged field by field, so the new brush is
                // copied whole whatever the filter says.
                return changedBrush.Clone();
            }

            //塗
            Brush brush = baseBrush.Clone();

            //種類が同じ
            if (propertyNames.Contains("ObjectType") == false)
            {
                // Otherwise the result starts as a copy of baseBrush. Each property named in
                // propertyNames keeps its base value, and each one not named is taken from
                // changedBrush. With the filter ["Color"], a solid brush keeps its old colour. If
                // "ObjectType" is named, nothing is taken and the base copy is returned as it is.
                switch (changedBrush.Type)
                {
                    case BrushType._SolidBrush:
                        {
                            SolidBrush solid = brush as SolidBrush;
                            SolidBrush changed = changedBrush as SolidBrush;

                            //色
                            if (propertyNames.Contains("Color") == false)
                            {
                                solid.Color = changed.Color;
                            }
                        }
                        break;
                    case BrushType._HatchBrush:
                        {
                            HatchBrush hatch = brush as HatchBrush;
                            HatchBrush changed = changedBrush as HatchBrush;

                            //スタイル
                            if (propertyNames.Contains("Style") == false)
                            {
                                // Hatch style, foreground and background are filtered
                                // independently, so a filter of ["Style"] keeps the old pattern
                                // but takes both new colours.
                                hatch.Style = changed.Style;
                            }

                            //線色
                            if (propertyNames.Contains("ForegroundColor") == false)
                            {
                                hatch.ForegroundColor = changed.ForegroundColor;
                            }

                            //背景色
                            if (propertyNames.Contains("BackgroundColor") == false)
                            {
                                hatch.BackgroundColor = changed.BackgroundColor;
                            }
                        }
                        break;
                    case BrushType._ImageBrush:
                        {
                            ImageBrush image = brush as ImageBrush;
                            ImageBrush changed = changedBrush as ImageBrush;

                            //イメージ
                            if (propertyNames.Contains("ImageSource") == false)
                            {
                                // A new image brush is built on changedBrush's source but with the
                                // base copy's tiling, stretch and alignment settings, then cloned
                                // and put in place of the base copy. The checks that follow may
                                // still override those settings.
                                image = (ImageBrush)new ImageBrush(changed.Source) { TileMode = image.TileMode, TileX = image.TileX, TileY = image.TileY, Stretch = image.Stretch, AlignmentX = image.AlignmentX, AlignmentY = image.AlignmentY }.Clone();
                                brush = image;
                            }

                            //タイル
                            if (propertyNames.Contains("TileMode") == false)
                            {
                                // Tile offsets are only considered when the tile mode itself is
                                // taken from changedBrush. If TileMode is filtered, TileX and
                                // TileY keep their base values too.
                                image.TileMode = changed.TileMode;

                                //タイルなら座標も
                                if (propertyNames.Contains("TileX") == false)
                                {
                                    image.TileX = changed.TileX;
                                }
                                if (propertyNames.Contains("TileY") == false)
                                {
                                    image.TileY = changed.TileY;
                                }
                            }
                            //伸縮
                            if (propertyNames.Contains("Stretch") == false)
                            {
                                // Once the stretch is taken, horizontal alignment is taken only
                                // for stretch _None or _Fill, and vertical alignment only for
                                // _None or _Uniform. Other stretch modes keep the base alignments.
                                image.Stretch = changed.Stretch;

                                //伸縮ならX点座標も
                                if (changed.Stretch == ImageStretch._None || changed.Stretch == ImageStretch._Fill)
                                {
                                    if (propertyNames.Contains("AlignmentX") == false)
                                    {
                                        image.AlignmentX = changed.AlignmentX;
                                    }
                                }

                                //伸縮ならＹ点座標も
                                if ((changed.Stretch == ImageStretch._None || changed.Stretch == ImageStretch._Uniform) && propertyNames.Contains("AlignmentY") == false)
                                {
                                    image.AlignmentY = changed.AlignmentY;
                                }
                            }
                        }
                        break;
                    case BrushType._GradientBrush_Shape:
                        {
                            GradientBrush gradient = brush as GradientBrush;
                            GradientBrush changed = changedBrush as GradientBrush;

                            //スタイル
                            if (propertyNames.Contains("Style") == false)
                            {
                                gradient.Style = changed.Style;
                            }

                            //開始色
                            if (propertyNames.Contains("StartColor") == false)
                            {
                                // Each colour assignment rebuilds the whole two-stop Colors array
                                // at positions 0 and 100, taking the other stop's colour from the
                                // brush being built.
                                gradient.Colors = new GradientColor[] { new GradientColor(changed.StartColor, 0.0), new GradientColor(gradient.EndColor, 100.0) };
                            }

                            //終了色
                            if (propertyNames.Contains("EndColor") == false)
                            {
                                gradient.Colors = new GradientColor[] { new GradientColor(gradient.StartColor, 0.0), new GradientColor(changed.EndColor, 100.0) };
                            }

                            //X軸オフセット
                            if (propertyNames.Contains("OffsetX") == false)
                            {
                                // Offsets and angle are copied independently of the colours, each
                                // subject to its own filter name.
                                gradient.OffsetX = changed.OffsetX;
                            }

                            //Y軸オフセット
                            if (propertyNames.Contains("OffsetY") == false)
                            {
                                gradient.OffsetY = changed.OffsetY;
                            }

                            //角度
                            if (propertyNames.Contains("Angle") == false)
                            {
                                gradient.Angle = changed.Angle;
                            }
                        }
                        break;
                }
            }

            return brush;
        }

        /// <summary>
        /// 線を更新します。
        /// </summary>
        /// <param name="basePen">線のスタイル基準情報。</param>
        /// <param name="changedPen">線のスタイル情報。</param>
        /// <param name="propertyNames">分類分けされた選択項目、nullの場合は設定を行わない。</param>
        private Pen UpdatePenStyle(Pen basePen, Pen changedPen, List<String> propertyNames)
        {
            //設定項目なし
            if (propertyNames == null)
            {
                // Only a null filter replaces the pen whole. An empty list still starts from a
                // copy of basePen and then takes each field handled below from changedPen, so
                // fields not handled here, such as Unit, MiterLimit and DashCap, stay as in
                // basePen.
                return changedPen.Clone();
            }

            //線
            Pen pen = basePen.Clone();

            //線種
            if (propertyNames.Contains("DashStyle") == false)
            {
                // A field named in propertyNames keeps the base value; any other field is copied
                // from changedPen.
                pen.DashStyle = changedPen.DashStyle;
            }

            //線幅
            if (propertyNames.Contains("Width") == false)
            {
                pen.Width = changedPen.Width;
            }

            //線の結合
            if (propertyNames.Contains("LineJoin") == false)
            {
                pen.LineJoin = changedPen.LineJoin;
            }

            //始点線キャップ
            if (propertyNames.Contains("StartCap") == false)
            {
                pen.StartCap = changedPen.StartCap;
            }

            //終点線キャップ
            if (propertyNames.Contains("EndCap") == false)
            {
                pen.EndCap = changedPen.EndCap;
            }

            //終点線キャップ
            if (propertyNames.Contains("EndCap") == false)
            {
                pen.EndCap = changedPen.EndCap;
            }

            //ブラシ
            if (propertyNames.Contains("Color") == false)
            {
                // The pen colour lives in its brush, which is cloned rather than shared with
                // changedPen.
                pen.Brush = changedPen.Brush.Clone();
            }

            return pen;
        }

        /// <summary>
        /// パーツを更新します。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="parts"></param>
        /// <param name="style"></param>
        /// <param name="allView"></param>
        /// <param name="propertyNames"></param>
        public void UpdateCellTextStyle(int cell, TextBase parts, bool style, bool allView, List<String> propertyNames)
        {
            // style chooses which half of the cell text is written. false writes the content
            // (text, fill colour, AllView flag); true writes the formatting (font name, size,
            // style flags, horizontal and vertical alignment). With no filter, every field of the
            // chosen half is written; otherwise fields named in propertyNames are left as they
            // are.
            BeginUpdate();

            //変更するプロパティがない場合には、全部変更する。
            if (propertyNames == null || (propertyNames != null && propertyNames.Count == 0))
            {
                //スタイルを変更
                if (style == false)
                {
                    //テキスト設定
                    CellInfos[cell].Text.Text = parts.Text;

                    //色設定
                    CellInfos[cell].Text.Font.Fill = parts.Font.Fill.Clone();

                    //オールシフト設定
                    CellInfos[cell].AllView = allView;
                }
                //スタイルを変更
                else
                {
                    //名前
                    CellInfos[cell].Text.Font.Name = parts.Font.Name;

                    //サイズ
                    CellInfos[cell].Text.Font.Size = parts.Font.Size;

                    //スタイル
                    FontStyle style2 = FontStyle._Regular;
                    // Only the bold, italic, underline and strikeout flags are carried over from
                    // parts, since style2 starts from _Regular and gains nothing else.
                    style2 |= parts.Font.Style & FontStyle._Bold;
                    style2 |= parts.Font.Style & FontStyle._Italic;
                    style2 |= parts.Font.Style & FontStyle._Underline;
                    style2 |= parts.Font.Style & FontStyle._Strikeout;
                    CellInfos[cell].Text.Font.Style = style2;

                    //水平配置
                    CellInfos[cell].Text.Frame.TextAlignment = parts.Frame.TextAlignment;

                    //垂直配置
                    CellInfos[cell].Text.Frame.LineAlignment = parts.Frame.LineAlignment;
                }
            }
            else
            {
                //スタイルを変更
                if (style == false)
                {
                    //テキスト設定
                    if (propertyNames.Contains("Text") == false)
                    {
                        CellInfos[cell].Text.Text = parts.Text;
                    }

                    //色設定
                    if (propertyNames.Contains("Color") == false)
                    {
                        CellInfos[cell].Text.Font.Fill = parts.Font.Fill.Clone();
                    }

                    //オールシフト設定
                    if (propertyNames.Contains("AllView") == false)
                    {
                        CellInfos[cell].AllView = allView;
                    }
                }
                //スタイルを変更
                else
                {
                    //名前
                    if (propertyNames.Contains("Name") == false)
                    {
                        CellInfos[cell].Text.Font.Name = parts.Font.Name;
                    }

                    //サイズ
                    if (propertyNames.Contains("Size") == false)
                    {
                        CellInfos[cell].Text.Font.Size = parts.Font.Size;
                    }

                    // In filtered mode, each unfiltered flag is first cleared on the cell's
                    // current style and then set from parts, so a flag turns off when parts lacks
                    // it. Filtered flags keep their current state.
                    FontStyle fontStyle = CellInfos[cell].Text.Font.Style;

                    //太さ
                    if (propertyNames.Contains("Bold") == false)
                    {
                        fontStyle &= ~FontStyle._Bold;

                        //設定
                        fontStyle |= parts.Font.Style & FontStyle._Bold;
                    }

                    //イタリック
                    if (propertyNames.Contains("Italic") == false)
                    {
                        fontStyle &= ~FontStyle._Italic;

                        //設定
                        fontStyle |= parts.Font.Style & FontStyle._Italic;
                    }

                    //下線
                    if (propertyNames.Contains("Underline") == false)
                    {
                        fontStyle &= ~FontStyle._Underline;

                        //設定
                        fontStyle |= parts.Font.Style & FontStyle._Underline;
                    }

                    //打ち消し線
                    if (propertyNames.Contains("Strikeout") == false)
                    {
                        fontStyle &= ~FontStyle._Strikeout;

                        //設定
                        fontStyle |= parts.Font.Style & FontStyle._Strikeout;
                    }

                    CellInfos[cell].Text.Font.Style = fontStyle;

                    //水平配置
                    if (propertyNames.Contains("TextAlignment") == false)
                    {
                        CellInfos[cell].Text.Frame.TextAlignment = parts.Frame.TextAlignment;
                    }

                    //垂直配置
                    if (propertyNames.Contains("LineAlignment") == false)
                    {
                        CellInfos[cell].Text.Frame.LineAlignment = parts.Frame.LineAlignment;
                    }
                }
            }

            EndUpdate(true);
        }

        /// <summary>
        /// オブジェクトを描画します。
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト。</param>
        public override void Render(object drawingObject)
        {
            // Drawing happens in three passes. Backgrounds are drawn inside one BeginDraw/EndDraw
            // pair; text follows, with DrawText opening its own pair for each cell; then lines and
            // borders are drawn in a second pair. Line positions are relative, so every rectangle
            // and point is offset by Bounds before drawing.
            Drawing drawing = Drawing.Instance;

            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);

            int row = 0;
            int column = 0;
            int cell = 0;

            //エリアとグループ番号
            int areaNo = 0;
            int groupNo = 0;

            //描画セル
            List<int> areaList = new List<int>();
            List<int> groupList = new List<int>();

            //セルの背景
            for (cell = 0; cell < TableInfo.RowCount * TableInfo.ColumnCount; cell++)
            {
                // A plain cell paints its own fill. Cells of a fill area or group paint the whole
                // area or group once, from the first member met in row-major order and with that
                // member's brush. A fill area takes precedence when a cell has both numbers.
                areaNo = CellInfos[cell].FillAreaNo;
                groupNo = CellInfos[cell].GroupNo;

                //エリアの背景
                if (areaNo == 0 && groupNo == 0)
                {
                    DrawCellBack(drawing, cell);
                }
                else if (areaNo > 0)
                {
                    if (areaList.Contains(areaNo) == false)
                    {
                        DrawAreaBack(drawing, cell);
                        areaList.Add(areaNo);
                    }
                }
                //グループの背景
                else
                {
                    if (groupList.Contains(groupNo) == false)
                    {
                        DrawGroupBack(drawing, cell);
                        groupList.Add(groupNo);
                    }
                }
            }
            drawing.EndDraw();

            // The group list is reused for text, so each group's text is drawn once, from its
            // top-left cell. Grouping empties the text of the other members.
            groupList.Clear();

            //セルの項目
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    cell = GetCellNo(row, column);
                    groupNo = CellInfos[cell].GroupNo;

                    //セルの項目
                    if (groupNo == 0)
                    {
                        DrawCellText(drawingObject, cell);
                    }
                    //グループの項目
                    else if (groupList.Contains(groupNo) == false)
                    {
                        DrawGroupText(drawingObject, cell);
                        groupList.Add(groupNo);
                    }
                }
            }

            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);

            //セル枠(横線)繋がり取得そして描画
            if (1 < TableInfo.RowCount)
            {
                for (row = 0; row < TableInfo.RowCount - 1; row++)
                {
                    for (column = 0; column < TableInfo.ColumnCount; column++)
                    {
                        cell = GetCellNo(row, column);
                        int no = GetNextCellNo(cell, (int)PositionType.Bottom);

                        if (CellInfos[cell].FrameStyle[(int)PositionType.Bottom].FrameType == FrameType.Line)
                        {
                            if (CellInfos[cell].GroupNo == 0 || CellInfos[cell].GroupNo != CellInfos[no].GroupNo)
                            {
                                Pen basePen = CellInfos[cell].FrameStyle[(int)PositionType.Bottom].LineStyle;

                                PointD[] points = new PointD[2];
                                // Segment ends come from the ruling lines: X from the vertical
                                // lines on either side of the column, and Y from horizontal line
                                // row + 1, the boundary below this row.
                                points[0].X = VertLineInfos[column].StartPoint.X;
                                points[0].Y = HorzLineInfos[row + 1].StartPoint.Y;
                                points[1].X = VertLineInfos[column + 1].StartPoint.X;
                                points[1].Y = HorzLineInfos[row + 1].StartPoint.Y;

                                while (column + 1 < TableInfo.ColumnCount)
                                {
                                    cell++;
                                    no = GetNextCellNo(cell, (int)PositionType.Bottom);
                                    if (CellInfos[cell].FrameStyle[(int)PositionType.Bottom].FrameType != FrameType.Line || (CellInfos[cell].GroupNo != 0 && CellInfos[cell].GroupNo == CellInfos[no].GroupNo))
                                    {
                                        break;
                                    }

                                    Pen changePen = CellInfos[cell].FrameStyle[(int)PositionType.Bottom].LineStyle;
                                    if (IsSamePen(basePen, changePen, true) == false)
                                    {
                                        break;
                                    }

                                    column++;
                                    points[1].X = VertLineInfos[column + 1].StartPoint.X;
                                }

                                // A pen whose brush is _None draws nothing, but its run is still
                                // consumed by the loop above.
                                if (basePen.Brush.Type != BrushType._None)
                                {
                                    points[0].Offset(Bounds.TopLeft);
                                    points[1].Offset(Bounds.TopLeft);
                                    RectD dw = new RectD(points[0], points[1]);
                                    drawing.DrawLine(basePen, dw, points[0], points[1]);
                                }
                            }
                        }
                    }
                }
            }

            //セル枠(縦線)繋がり取得そして描画
            if (1 < TableInfo.ColumnCount)
            {
                // The same joining runs down each interior column boundary. The cell steps by
                // ColumnCount to the next row, and the segment's end Y moves to horizontal line
                // row + 1.
                for (column = 0; column < TableInfo.ColumnCount - 1; column++)
                {
                    for (row = 0; row < TableInfo.RowCount; row++)
                    {
                        cell = GetCellNo(row, column);
                        int no = GetNextCellNo(cell, (int)PositionType.Right);

                        if (CellInfos[cell].FrameStyle[(int)PositionType.Right].FrameType == FrameType.Line)
                        {
                            if (CellInfos[cell].GroupNo == 0 || CellInfos[cell].GroupNo != CellInfos[no].GroupNo)
                            {
                                Pen basePen = CellInfos[cell].FrameStyle[(int)PositionType.Right].LineStyle;

                                PointD[] points = new PointD[2];
                                points[0].X = VertLineInfos[column + 1].StartPoint.X;
                                points[0].Y = HorzLineInfos[row].StartPoint.Y;
                                points[1].X = VertLineInfos[column + 1].StartPoint.X;
                                points[1].Y = HorzLineInfos[row + 1].StartPoint.Y;

                                while (row + 1 < TableInfo.RowCount)
                                {
                                    cell += TableInfo.ColumnCount;
                                    no = GetNextCellNo(cell, (int)PositionType.Right);
                                    if (CellInfos[cell].FrameStyle[(int)PositionType.Right].FrameType != FrameType.Line || (CellInfos[cell].GroupNo != 0 && CellInfos[cell].GroupNo == CellInfos[no].GroupNo))
                                    {
                                        break;
                                    }

                                    Pen changePen = CellInfos[cell].FrameStyle[(int)PositionType.Right].LineStyle;
                                    if (IsSamePen(basePen, changePen, true) == false)
                                    {
                                        break;
                                    }

                                    row++;
                                    points[1].Y = HorzLineInfos[row + 1].StartPoint.Y;
                                }

                                if (basePen.Brush.Type != BrushType._None)
                                {
                                    points[0].Offset(Bounds.TopLeft);
                                    points[1].Offset(Bounds.TopLeft);
                                    RectD w = new RectD(points[0], points[1]);

                                    drawing.DrawLine(basePen, w, points[0], points[1]);
                                }
                            }
                        }
                    }
                }
            }

            //項目枠を描画
            List<int> cellList = new List<int>();
            // Outline passes come next. Cells outside groups draw their CellBorder sides now,
            // except cells with a CellBorder side on the table edge or on a border area's outline
            // (CellBorderCheck). Those cells are queued and drawn after the table border.
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    cell = GetCellNo(row, column);

                    //グループの項目は対象外
                    if (CellInfos[cell].GroupNo == 0)
                    {
                        //繋がった枠は後で描画
                        if (CellBorderCheck(cell) == false)
                        {
                            //項目枠を描画
                            DrawCellBorder(drawing, cell);
                        }
                        else
                        {
                            cellList.Add(cell);
                        }
                    }
                }
            }

            //エリア枠を描画
            List<int> areaList2 = new List<int>();
            // Each border area is visited once. Areas with an AreaBorder side on the table edge
            // are deferred in the same way, and the others are drawn at once.
            areaList.Clear();
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    cell = GetCellNo(row, column);
                    areaNo = CellInfos[cell].BorderAreaNo;

                    if (areaNo > 0 && areaList.Contains(areaNo) == false)
                    {
                        //繋がった枠は後で描画
                        if (AreaBorderCheck(areaNo) == false)
                        {
                            //エリア枠を描画
                            DrawAreaBorder(drawing, areaNo);
                        }
                        else
                        {
                            areaList2.Add(areaNo);
                        }

                        areaList.Add(areaNo);
                    }
                }
            }

            //グループ枠を描画
            List<int> groupList2 = new List<int>();
            // Groups follow the same pattern: drawn at once, or deferred when GroupBorderCheck
            // finds a GroupBorder side on the table edge.
            groupList.Clear();
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    cell = GetCellNo(row, column);

                    groupNo = CellInfos[cell].GroupNo;

                    //繋がった枠は後で描画
                    if (groupNo > 0 && groupList.Contains(groupNo) == false)
                    {
                        if (GroupBorderCheck(groupNo) == false)
                        {
                            //グループ枠を描画
                            DrawGroupBorder(drawing, groupNo);
                        }
                        else
                        {
                            groupList2.Add(groupNo);
                        }

                        groupList.Add(groupNo);
                    }
                }
            }

            //全体の枠を描画
            DrawTableBorder(drawing);

            //エリア枠を描画
            foreach (int targetNo in areaList2)
            {
                //エリア枠を描画
                DrawAreaBorder(drawing, targetNo);
            }

            //グループ枠を描画
            foreach (int targetNo in groupList2)
            {
                //グループ枠を描画
                DrawGroupBorder(drawing, targetNo);
            }

            //項目枠を描画
            foreach (int targetNo in cellList)
            {
                //項目枠を描画
                DrawCellBorder(drawing, targetNo);
            }

            // The deferred outlines were drawn above after the table border, in the order areas,
            // groups, cells, so where sides coincide the later drawing covers the earlier one.
            cellList.Clear();
            areaList.Clear();
            groupList.Clear();
            areaList2.Clear();
            groupList2.Clear();

            drawing.EndDraw();
        }

        /// <summary>
        /// 項目の背景を描画します。
        /// </summary>
        /// <param name="drawing">背景情報。</param>
        /// <param name="cell">セル番号。</param>
        private void DrawCellBack(Drawing drawing, int cell)
        {
            RectD rect = RectD.Empty;

            // GetFillRectPoint returns false for a _None fill, in which case nothing is painted.
            if (GetFillRectPoint(cell, ref rect) == false)
            {
                return;
            }

            Brush brush = CellInfos[cell].CellStyle.FillStyle;

            // The rectangle is filled with a transparent outline pen so only the fill shows;
            // borders come from the later passes.
            Pen pen = new Pen(Colors.Transparent);
            //描画
            drawing.DrawRectangle(brush, pen, rect);
        }

        /// <summary>
        /// エリアの背景を描画します。
        /// </summary>
        /// <param name="drawing">背景情報。</param>
        /// <param name="cell">セル番号。</param>
        private void DrawAreaBack(Drawing drawing, int cell)
        {
            //色がなければ描画しない
            if (CellInfos[cell].CellStyle.FillStyle.Type == BrushType._None)
            {
                return;
            }

            int areaNo = CellInfos[cell].FillAreaNo;

            // GetAreaRect(false, …) finds the fill area from the anchor row and column stored on
            // its cells, then unions the cell rectangles of the block.
            RectD rect = GetAreaRect(false, areaNo);

            Brush brush = CellInfos[cell].CellStyle.FillStyle;

            Pen pen = new Pen(Colors.Transparent);
            //描画
            drawing.DrawRectangle(brush, pen, rect);
        }

        /// <summary>
        /// グループの背景を描画します。
        /// </summary>
        /// <param name="drawing">背景情報。</param>
        /// <param name="cell">セル番号。</param>
        private void DrawGroupBack(Drawing drawing, int cell)
        {
            //色がなければ描画しない
            if (CellInfos[cell].CellStyle.FillStyle.Type == BrushType._None)
            {
                return;
            }

            int groupNo = CellInfos[cell].GroupNo;

            // The group's rectangle covers the block found by GetGroupArea, so one fill paints
            // across the whole merged cell.
            RectD rect = GetGroupRect(groupNo);

            Brush brush = CellInfos[cell].CellStyle.FillStyle;

            Pen pen = new Pen(Colors.Transparent);
            //描画
            drawing.DrawRectangle(brush, pen, rect);
        }

        /// <summary>
        /// セルの枠を描画します。
        /// </summary>
        /// <param name="drawing">描画オブジェクト。</param>
        /// <param name="cell">セル番号。</param>
        private void DrawCellBorder(Drawing drawing, int cell)
        {
            // Sides not marked CellBorder get a transparent brush instead of being left out. The
            // four pens still form one outline that DrawBorderLine can merge, while sides owned by
            // a neighbour, group, area or the table draw nothing here.
            RectD rect = GetCellRect(cell);

            Pen[] pens = new Pen[4];

            int i = 0;
            for (i = 0; i < 4; i++)
            {
                pens[i] = CellInfos[cell].FrameStyle[i].LineStyle.Clone();

                //項目枠
                if (CellInfos[cell].FrameStyle[i].FrameType != FrameType.CellBorder)
                {
                    pens[i].Brush = new SolidBrush(Colors.Transparent);
                }
            }

            // A 1 × 1 outline needs four rectangles, one per edge in the order top, right, bottom,
            // left, and all four are this cell's rectangle.
            List<RectD> rects = new List<RectD>();
            rects.Add(rect);
            rects.Add(rect);
            rects.Add(rect);
            rects.Add(rect);

            DrawBorderLine(drawing, 1, 1, rects, pens);
        }

        /// <summary>
        /// エリアの枠を描画します。
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="areaNo"></param>
        private void DrawAreaBorder(Drawing drawing, int areaNo)
        {
            int startColumn = 0;
            int endColumn = 0;
            int endRow = 0;

            //エリアの範囲
            int topRow = GetAreaArea(true, areaNo, out startColumn, out endRow, out endColumn);
            int bottomRow = endRow;
            int leftColumn = startColumn;
            int rightColumn = endColumn;

            int rowCount = bottomRow - topRow + 1;
            int columnCount = rightColumn - leftColumn + 1;

            // Pens and rectangles are laid out clockwise around the area, one entry per cell edge:
            // top edge left to right, right edge top to bottom, bottom edge right to left, left
            // edge bottom to top. For 2 rows by 3 columns that makes 10 entries: 0–2 top, 3–4
            // right, 5–7 bottom, 8–9 left, matching the bands GetPoints uses. leftPosition marks
            // where the right edge starts.
            Pen[] pens = new Pen[(rowCount + columnCount) * 2];

            int topPosition = 0;
            int leftPosition = topPosition + columnCount;
            int bottomPosition = leftPosition + rowCount;
            int rightPosition = bottomPosition + columnCount;

            int i = 0;
            int j = 0;

            List<RectD> rectList = new List<RectD>();

            //枠線情報
            for (i = 0; i < columnCount; i++)
            {
                j = leftColumn + i;
                FrameStyle style = CellInfos[GetCellNo(topRow, j)].FrameStyle[(int)PositionType.Top];
                pens[topPosition + i] = style.LineStyle.Clone();
                // Sides not marked AreaBorder are made transparent, so only the area's own outline
                // shows, and cell or group sides along it are drawn by their own passes.
                if (style.FrameType != FrameType.AreaBorder)
                {
                    pens[topPosition + i].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(topRow, j)));
            }

            for (i = 0; i < rowCount; i++)
            {
                j = topRow + i;
                FrameStyle style = CellInfos[GetCellNo(j, rightColumn)].FrameStyle[(int)PositionType.Right];
                pens[leftPosition + i] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.AreaBorder)
                {
                    pens[leftPosition + i].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(j, rightColumn)));
            }

            for (i = 0; i < columnCount; i++)
            {
                j = leftColumn + columnCount - 1 - i;
                FrameStyle style = CellInfos[GetCellNo(bottomRow, j)].FrameStyle[(int)PositionType.Bottom];
                pens[bottomPosition + i] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.AreaBorder)
                {
                    pens[bottomPosition + i].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(bottomRow, j)));
            }

            for (i = 0; i < rowCount; i++)
            {
                j = topRow + rowCount - 1 - i;
                FrameStyle style = CellInfos[GetCellNo(j, leftColumn)].FrameStyle[(int)PositionType.Left];
                pens[rightPosition + i] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.AreaBorder)
                {
                    pens[rightPosition + i].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(j, leftColumn)));
            }

            DrawBorderLine(drawing, rowCount, columnCount, rectList, pens);
        }

        /// <summary>
        /// グループの枠を描画します。
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="groupNo"></param>
        private void DrawGroupBorder(Drawing drawing, int groupNo)
        {
            int startColumn = 0;
            int endColumn = 0;
            int endRow = 0;

            //選択
            int topRow = GetGroupArea(groupNo, out startColumn, out endRow, out endColumn);
            int bottomRow = endRow;
            int leftColumn = startColumn;
            int rightColumn = endColumn;

            int rowCount = bottomRow - topRow + 1;
            int columnCount = rightColumn - leftColumn + 1;

            Pen[] pens = new Pen[(rowCount + columnCount) * 2];

            int topPosition = 0;
            int leftPosition = topPosition + columnCount;
            int bottomPosition = leftPosition + rowCount;
            int rightPosition = bottomPosition + columnCount;

            int i = 0;
            int j = 0;

            List<RectD> rectList = new List<RectD>();

            //枠線情報
            for (i = 0; i < columnCount; i++)
            {
                j = leftColumn + i;
                FrameStyle style = CellInfos[GetCellNo(topRow, j)].FrameStyle[(int)PositionType.Top];
                pens[topPosition + i] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.GroupBorder)
                {
                    pens[topPosition + i].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(topRow, j)));
            }

            for (i = 0; i < rowCount; i++)
            {
                j = topRow + i;
                FrameStyle style = CellInfos[GetCellNo(j, rightColumn)].FrameStyle[(int)PositionType.Right];
                pens[leftPosition + i] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.GroupBorder)
                {
                    pens[leftPosition + i].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(j, rightColumn)));
            }

            for (i = 0; i < columnCount; i++)
            {
                j = leftColumn + columnCount - 1 - i;
                FrameStyle style = CellInfos[GetCellNo(bottomRow, j)].FrameStyle[(int)PositionType.Bottom];
                pens[bottomPosition + i] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.GroupBorder)
                {
                    pens[bottomPosition + i].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(bottomRow, j)));
            }

            for (i = 0; i < rowCount; i++)
            {
                j = topRow + rowCount - 1 - i;
                FrameStyle style = CellInfos[GetCellNo(j, leftColumn)].FrameStyle[(int)PositionType.Left];
                pens[rightPosition + i] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.GroupBorder)
                {
                    pens[rightPosition + i].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(j, leftColumn)));
            }

            DrawBorderLine(drawing, rowCount, columnCount, rectList, pens);
        }

        /// <summary>
        /// テーブルの枠を描画します。
        /// </summary>
        /// <param name="drawing"></param>
        private void DrawTableBorder(Drawing drawing)
        {
            // Uses the same clockwise layout around the whole table, written with explicit
            // offsets: top from 0, right from ColumnCount, bottom from RowCount + ColumnCount,
            // left from RowCount + 2 × ColumnCount. Only sides marked Border show.
            int rowCount = TableInfo.RowCount;
            int columnCount = TableInfo.ColumnCount;

            Pen[] pens = new Pen[(rowCount + columnCount) * 2];

            List<RectD> rectList = new List<RectD>();

            int i = 0;
            int j = 0;

            //上
            for (i = 0; i < columnCount; i++)
            {
                j = i;
                FrameStyle style = CellInfos[GetCellNo(0, j)].FrameStyle[(int)PositionType.Top];
                pens[j] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.Border)
                {
                    pens[j].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(0, j)));
            }

            //右
            for (i = 0; i < rowCount; i++)
            {
                j = i + columnCount;
                FrameStyle style = CellInfos[GetCellNo(i, columnCount - 1)].FrameStyle[(int)PositionType.Right];
                pens[j] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.Border)
                {
                    pens[j].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(i, columnCount - 1)));
            }

            //下
            for (i = 0; i < columnCount; i++)
            {
                j = columnCount - 1 - i;
                FrameStyle style = CellInfos[GetCellNo(rowCount - 1, j)].FrameStyle[(int)PositionType.Bottom];
                pens[i + rowCount + columnCount] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.Border)
                {
                    pens[i + rowCount + columnCount].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(rowCount - 1, j)));
            }

            //左
            for (i = 0; i < rowCount; i++)
            {
                j = rowCount - 1 - i;
                FrameStyle style = CellInfos[GetCellNo(j, 0)].FrameStyle[(int)PositionType.Left];
                pens[i + rowCount + columnCount * 2] = style.LineStyle.Clone();
                if (style.FrameType != FrameType.Border)
                {
                    pens[i + rowCount + columnCount * 2].Brush = new SolidBrush(Colors.Transparent);
                }

                rectList.Add(GetCellRect(GetCellNo(j, 0)));
            }

            DrawBorderLine(drawing, rowCount, columnCount, rectList, pens);
        }

        /// <summary>
        /// 罫線を描画します。
        /// </summary>
        /// <param name="drawing">描画情報。</param>
        /// <param name="rowNum">行数。</param>
        /// <param name="columnNum">列数。</param>
        /// <param name="rectList">矩形情報リスト。</param>
        /// <param name="lineStyle">線情報リスト。</param>
        private void DrawBorderLine(Drawing drawing, int rowNum, int columnNum, List<RectD> rectList, Pen[] lineStyle)
        {
            //矩形情報
            RectD unionRect = rectList[0];
            // unionRect starts as the first edge's rectangle and grows to the outline's bounding
            // box. For a single cell all four rectangles are the same.
            foreach (RectD rect in rectList)
            {
                unionRect.Union(rect);
            }

            //線の種類をチェック
            bool same = true;

            // If every edge pen matches the first (caps ignored), the outline is drawn as one
            // rectangle in a single call, or not at all when its brush is _None.
            foreach (Pen pen in lineStyle)
            {
                if (IsSamePen(lineStyle[0], pen, false) == false)
                {
                    same = false;
                    break;
                }
            }

            //全体描画
            if (same)
            {
                if (lineStyle[0].Brush.Type != BrushType._None)
                {
                    drawing.DrawRectangle(null, lineStyle[0], unionRect);
                }

                return;
            }

            //線描画位置
            int pos = 0;
            int count = (rowNum + columnNum) * 2;

            // Otherwise drawing must not start in the middle of a run of equal pens that wraps
            // past the last edge. When the last edge matches the first, the walk goes back while
            // pens still match and starts at the first edge of that run. With 10 edges where 8 and
            // 9 match 0 but 7 differs, i stops at 2 and pos = 9 − 1 = 8, so edges 8, 9 and 0
            // become one polyline.
            if (IsSamePen(lineStyle[0], lineStyle[count - 1], false) == true)
            {
                pos = count - 1;

                int i = 1;
                for (i = 1; i < count - 2; i++)
                {
                    if (IsSamePen(lineStyle[0], lineStyle[pos - i], false) == false)
                    {
                        break;
                    }
                }
                pos -= i - 1;
            }

            //線描画
            DrawBorderLines(drawing, rowNum, columnNum, pos, rectList, lineStyle, unionRect);
        }

        /// <summary>
        /// 線を描画します。
        /// </summary>
        /// <param name="drawing">描画オブジェクト。</param>
        /// <param name="rowNum">行数。</param>
        /// <param name="columnNum">列数。</param>
        /// <param name="startPos">描画開始のエッジ位置。</param>
        /// <param name="rectList">矩形情報リスト。</param>
        /// <param name="lineStyle">線情報リスト。</param>
        /// <param name="drawRect">全体の矩形。</param>
        private void DrawBorderLines(Drawing drawing, int rowNum, int columnNum, int startPos, List<RectD> rectList, Pen[] lineStyle, RectD drawRect)
        {
            //描画位置、カウント
            int index = (rowNum + columnNum) * 2;
            // Edges are visited cyclically from startPos. Each run starts with its edge's two
            // points, and while the next edge has an equal pen it is joined: on the same side the
            // last point moves to the new end, and on a new side the corner is appended. The inner
            // i++ skips joined edges in the outer loop, and count, which starts at edges − 1,
            // limits joins and breaks so the walk never goes past a full circle.
            int count = index - 1;

            //エッジ位置
            PointCollection points = new PointCollection();

            int pos = startPos % index;
            PointD[] point = new PointD[2];

            //線分の繰返し
            for (int i = 0; i < index; i++)
            {
                pos = (startPos + i) % index;

                int refPos = GetPoints(rowNum, columnNum, pos, rectList, ref point);
                points.Add(point[0]);
                points.Add(point[1]);

                int next = pos + 1;

                while (count > 0)
                {
                    //次
                    int nextIndex = next % index;

                    if (IsSamePen(lineStyle[pos], lineStyle[nextIndex], false) == true)
                    {
                        int nextPos = GetPoints(rowNum, columnNum, nextIndex, rectList, ref point);
                        if (refPos == nextPos)
                        {
                            points[points.Count - 1] = point[1];
                        }
                        else
                        {
                            points.Add(point[1]);
                        }

                        next++;
                        //i++に足す分を減らす。
                        i++;

                        count--;
                        refPos = nextPos;
                    }
                    else
                    {
                        // When a different pen follows, the finished run is drawn, with DrawLine
                        // for a single two-point segment and DrawLines for a polyline, unless its
                        // brush is _None. Then a new run begins.
                        if (lineStyle[pos].Brush.Type != BrushType._None)
                        {
                            //一点だと描画できない
                            if (points.Count == 2)
                            {
                                drawing.DrawLine(lineStyle[pos], drawRect, points[0], points[1]);
                            }
                            else
                            {
                                drawing.DrawLines(null, lineStyle[pos], drawRect, points);
                            }
                        }

                        points.Clear();

                        count--;
                        break;
                    }
                }
            }

            //最終
            if (points.Count > 0 && lineStyle[pos].Brush.Type != BrushType._None)
            {
                //一点だと描画できない
                if (points.Count == 2)
                {
                    // Points still held when the loop ends form the last run. They are drawn with
                    // the pen of the edge on which that run started.
                    drawing.DrawLine(lineStyle[pos], drawRect, points[0], points[1]);
                }
                else
                {
                    drawing.DrawLines(null, lineStyle[pos], drawRect, points);
                }
            }
        }

        /// <summary>
        /// 項目の描画を行います。
        /// </summary>
        /// <param name="drawingObject"></param>
        /// <param name="cell"></param>
        private void DrawCellText(Object drawingObject, int cell)
        {
            // Empty text is skipped. A grouped cell's text is drawn by DrawGroupText over the
            // whole group instead.
            if (String.IsNullOrEmpty(CellInfos[cell].Text.Text))
            {
                return;
            }

            RectD rect = GetCellRect(cell);

            DrawText(drawingObject, CellInfos[cell].Text, rect, CellInfos[cell].AllView);
        }

        /// <summary>
        /// グループ項目の描画を行います。
        /// </summary>
        /// <param name="drawingObject"></param>
        /// <param name="cell"></param>
        private void DrawGroupText(Object drawingObject, int cell)
        {
            if (String.IsNullOrEmpty(CellInfos[cell].Text.Text))
            {
                return;
            }

            int groupNo = CellInfos[cell].GroupNo;

            // Text is laid out in the group's full rectangle, so alignment applies across the
            // merged block rather than the top-left cell.
            RectD rect = GetGroupRect(groupNo);

            DrawText(drawingObject, CellInfos[cell].Text, rect, CellInfos[cell].AllView);
        }

        /// <summary>
        /// 文字の描画を行います。
        /// </summary>
        /// <param name="drawingObject"></param>
        /// <param name="parts"></param>
        /// <param name="rect"></param>
        /// <param name="allView"></param>
        private void DrawText(Object drawingObject, TextBase parts, RectD rect, bool allView)
        {
            // The cell's own text part receives the target rectangle as its bounds. The clone made
            // next carries it and is the object rendered and disposed, so the shrinking below
            // never changes the stored font size.
            parts.Bounds = rect;

            TextBase renderBase = parts.Clone() as TextBase;

            Drawing drawing = Drawing.Instance;
            // Each text draws inside its own BeginDraw/EndDraw pair, which is why Render closes
            // its background pass before drawing text.
            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);

            //必要テキスト幅
            if (allView)
            {
                //基準サイズ
                SizeD baseSize = drawing.GetTextSize(renderBase.Text, Unit, renderBase.Font, renderBase.Frame.Direction);

                //サイズが大きければ
                if (rect.Width < baseSize.Width)
                {
                    //テキスト幅
                    double widthScale = rect.Width / baseSize.Width;

                    // AllView shrinks the font until the text fits the width. The first step
                    // scales by the width ratio: a 100-wide cell with text measured 150 wide at
                    // size 12 gives 12 × 100 / 150 = 8. The size then drops by 1% per step while
                    // the cell is not at least 0.001 wider than the text, stopping at the
                    // configured minimum.
                    double size = renderBase.Font.Size * widthScale;
                    if (size < EvvoDex.Core.Common.ConfigSettings.TextFont.MinimumSize)
                    {
                        size = EvvoDex.Core.Common.ConfigSettings.TextFont.MinimumSize;
                    }

                    renderBase.Font.Size = size;

                    baseSize = drawing.GetTextSize(renderBase.Text, Unit, renderBase.Font, renderBase.Frame.Direction);

                    //サイズの大きさにあわせて小さくする。
                    while (rect.Width < (baseSize.Width + 0.001))
                    {
                        size = renderBase.Font.Size;
                        size *= 0.99;

                        if (size < EvvoDex.Core.Common.ConfigSettings.TextFont.MinimumSize)
                        {
                            break;
                        }

                        renderBase.Font.Size = size;

                        baseSize = drawing.GetTextSize(renderBase.Text, Unit, renderBase.Font, renderBase.Frame.Direction);
                    }
                }
            }

            renderBase.Render(drawing);

            drawing.EndDraw();

            renderBase.Dispose();
        }

        /// <summary>
        /// 矩形を取得します。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        private bool GetFillRectPoint(int cell, ref RectD rect)
        {
            //色がなければ描画しない
            if (CellInfos[cell].CellStyle.FillStyle.Type == BrushType._None)
            {
                // A _None fill tells DrawCellBack to skip the cell.
                return false;
            }

            //色がある場合には行、列番号を得る
            int column = 0;
            int row = GetRowColumnNo(cell, out column);

            // The rectangle runs from where the column's and row's leading lines cross to where
            // the next ones cross, then shifts by the table's top-left. With vertical lines at 0,
            // 100, 200, horizontal lines at 0, 40, 80 and the table at (10, 20), the cell at row
            // 1, column 0 becomes X 10, Y 60, width 100, height 40.
            rect = new RectD(new PointD(VertLineInfos[column].StartPoint.X, HorzLineInfos[row].StartPoint.Y), new PointD(VertLineInfos[column + 1].StartPoint.X, HorzLineInfos[row + 1].StartPoint.Y));
            rect.X = rect.X + Bounds.Left;
            rect.Y = rect.Y + Bounds.Top;

            return true;
        }

        /// <summary>
        /// 指定されたセルの矩形を取得します。
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private RectD GetCellRect(int cell)
        {
            //範囲
            int column = 0;
            // Uses the same geometry as GetFillRectPoint without the fill check. Borders, text and
            // area unions all use it.
            int row = GetRowColumnNo(cell, out column);

            RectD rect;

            PointD startPoint = VertLineInfos[column].StartPoint;
            rect = new RectD(new PointD(startPoint.X, HorzLineInfos[row].StartPoint.Y), new PointD(VertLineInfos[column + 1].StartPoint.X, HorzLineInfos[row + 1].StartPoint.Y));
            rect.X = rect.X + Bounds.Left;
            rect.Y = rect.Y + Bounds.Top;

            return rect;
        }

        /// <summary>
        /// 指定されたセル範囲の矩形を取得します。
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="startColumn"></param>
        /// <param name="endRow"></param>
        /// <param name="endColumn"></param>
        /// <returns></returns>
        private RectD GetCellAreaRect(int startRow, int startColumn, int endRow, int endColumn)
        {
            //範囲
            int topRow = Math.Min(startRow, endRow);
            // Start and end may come in either order; the corners are normalized first. The
            // top-left cell's rectangle is taken, and every cell of the block is then unioned into
            // it.
            int leftColumn = Math.Min(startColumn, endColumn);

            int bottomRowNo = Math.Max(startRow, endRow);
            int rightColumn = Math.Max(startColumn, endColumn);

            RectD allrect;

            PointD startPoint = VertLineInfos[leftColumn].StartPoint;
            allrect = new RectD(new PointD(startPoint.X, HorzLineInfos[topRow].StartPoint.Y), new PointD(VertLineInfos[leftColumn + 1].StartPoint.X, HorzLineInfos[topRow + 1].StartPoint.Y));
            allrect.X = allrect.X + Bounds.Left;
            allrect.Y = allrect.Y + Bounds.Top;

            int column = 0;
            int row = 0;

            for (row = 0; row < bottomRowNo - topRow + 1; row++)
            {
                int rowNo = topRow + row;

                for (column = 0; column < rightColumn - leftColumn + 1; column++)
                {
                    int columnNo = leftColumn + column;

                    int cell = GetCellNo(rowNo, columnNo);

                    RectD rect = GetCellRect(cell);

                    allrect.Union(rect);
                }
            }

            return allrect;
        }

        /// <summary>
        /// 指定されたセル範囲の矩形を取得します。
        /// </summary>
        /// <param name="startCell"></param>
        /// <param name="endCell"></param>
        /// <returns></returns>
        private RectD GetCellAreaRect(int startCell, int endCell)
        {
            //範囲
            int startColumn = 0;
            // Cell numbers are converted to row and column first. With 4 columns, cells 9 and 2
            // give rows 2 and 0 and columns 1 and 2.
            int startRow = GetRowColumnNo(startCell, out startColumn);

            int endColumn = 0;
            int endRow = GetRowColumnNo(endCell, out endColumn);

            return GetCellAreaRect(startRow, startColumn, endRow, endColumn);
        }

        /// <summary>
        /// グループ領域矩形を取得します。
        /// </summary>
        /// <param name="groupNo"></param>
        /// <returns></returns>
        private RectD GetGroupRect(int groupNo)
        {
            //エリアを選択
            int startColumn = 0;
            int endRow = 0;
            int endColumn = 0;

            //選択
            int startRow = GetGroupArea(groupNo, out startColumn, out endRow, out endColumn);

            // The rows and columns from GetGroupArea go through the same normalizing union as any
            // cell range.
            return GetCellAreaRect(startRow, startColumn, endRow, endColumn);
        }

        /// <summary>
        /// エリア領域矩形を取得します。
        /// </summary>
        /// <param name="border"></param>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        private RectD GetAreaRect(bool border, int areaNo)
        {
            //エリアを選択
            int startColumn = 0;
            int endRow = 0;
            int endColumn = 0;

            //選択
            int startRow = GetAreaArea(border, areaNo, out startColumn, out endRow, out endColumn);

            // border selects whether the area is found by BorderAreaNo or by FillAreaNo with its
            // stored anchor; see GetAreaArea.
            return GetCellAreaRect(startRow, startColumn, endRow, endColumn);
        }

        /// <summary>
        /// 指定された辺の線を描画するための座標を取得します。
        /// </summary>
        /// <param name="rowNum"></param>
        /// <param name="columnNum"></param>
        /// <param name="refPos"></param>
        /// <param name="rectList"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        private int GetPoints(int rowNum, int columnNum, int refPos, List<RectD> rectList, ref PointD[] points)
        {
            //選択位置チェック
            int topPosition = 0;
            // Edge indices fall into four clockwise bands: [0, C) top, [C, C + R) right, [C + R,
            // 2C + R) bottom, and the rest left. Each edge's two points follow the clockwise
            // direction, so consecutive edges meet end to start. The band number is returned so
            // DrawBorderLines can tell whether two edges lie on the same side.
            int leftPosition = topPosition + columnNum;
            int bottomPosition = leftPosition + rowNum;
            int rightPosition = bottomPosition + columnNum;
            int pos = 0;

            if (leftPosition <= refPos && refPos < bottomPosition)
            {
                pos = 1;
            }
            else if (bottomPosition <= refPos && refPos < rightPosition)
            {
                pos = 2;
            }
            else if (rightPosition <= refPos)
            {
                pos = 3;
            }

            RectD rect = rectList[refPos];

            //一辺の線を描画する為の座標を取得
            switch (pos)
            {
                //左上、右上
                case 0:
                    points[0] = rect.TopLeft;
                    points[1] = rect.TopRight;
                    break;
                //右上、右下
                case 1:
                    points[0] = rect.TopRight;
                    points[1] = rect.BottomRight;
                    break;
                //右下、左下
                case 2:
                    points[0] = rect.BottomRight;
                    points[1] = rect.BottomLeft;
                    break;
                //左下、左上
                case 3:
                    points[0] = rect.BottomLeft;
                    points[1] = rect.TopLeft;
                    break;
            }

            return pos;
        }

        /// <summary>
        /// ２つのペンが同じか判定します。
        /// </summary>
        /// <param name="pen1"></param>
        /// <param name="pen2"></param>
        /// <param name="compareLineCap"></param>
        /// <returns></returns>
        private Boolean IsSamePen(Pen pen1, Pen pen2, Boolean compareLineCap)
        {
            // Compares every pen field the borders use. Caps are compared only when asked:
            // Render's inner-line joining compares them, while outline drawing ignores them.
            Boolean same = (pen1.Unit == pen2.Unit);
            same &= (pen1.Width == pen2.Width);
            same &= (pen1.DashStyle == pen2.DashStyle);
            if (compareLineCap)
            {
                same &= (pen1.StartCap == pen2.StartCap);
                same &= (pen1.EndCap == pen2.EndCap);
            }
            same &= (pen1.DashCap == pen2.DashCap);
            same &= (pen1.LineJoin == pen2.LineJoin);
            same &= (pen1.MiterLimit == pen2.MiterLimit);
            same &= IsSameBrush(pen1.Brush, pen2.Brush);

            return same;
        }

        /// <summary>
        /// ２つのブラシが同じか判定します。
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private Boolean IsSameBrush(Brush brush1, Brush brush2)
        {
            // Brushes of different kinds never match. Kinds with no case here, such as _None,
            // match on kind alone.
            Boolean same = (brush1.Type == brush2.Type);

            if (same)
            {
                switch (brush1.Type)
                {
                    case BrushType._SolidBrush:
                        same &= IsSameSolidBrush(brush1, brush2);
                        break;
                    case BrushType._HatchBrush:
                        same &= IsSameHatchBrush(brush1, brush2);
                        break;
                    case BrushType._ImageBrush:
                        same &= IsSameImageBrush(brush1, brush2);
                        break;
                    case BrushType._GradientBrush_Shape:
                        same &= IsSameGradientBrush(brush1, brush2);
                        break;
                }
            }

            return same;
        }

        /// <summary>
        /// ２つのソリッドブラシが同じか判定します。
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private Boolean IsSameSolidBrush(Brush brush1, Brush brush2)
        {
            SolidBrush sbrush1 = brush1 as SolidBrush;
            SolidBrush sbrush2 = brush2 as SolidBrush;

            // The kind is compared again, and the colour is compared only when the brush is not
            // _None.
            Boolean same = (sbrush1.Type == sbrush2.Type);
            if (same)
            {
                //色ありならば
                if (sbrush1.Type != BrushType._None)
                {
                    same &= sbrush1.Color == sbrush2.Color;
                }
            }

            return same;
        }

        /// <summary>
        /// ２つのハッチブラシが同じか判定します。
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private Boolean IsSameHatchBrush(Brush brush1, Brush brush2)
        {
            HatchBrush hbrush1 = brush1 as HatchBrush;
            HatchBrush hbrush2 = brush2 as HatchBrush;

            // Colours are compared only when the hatch patterns already match.
            Boolean same = (hbrush1.Style == hbrush2.Style);
            if (same)
            {
                same &= hbrush1.ForegroundColor == hbrush2.ForegroundColor;
                same &= hbrush1.BackgroundColor == hbrush2.BackgroundColor;
            }

            return same;
        }

        /// <summary>
        /// ２つのイメージブラシが同じか判定します。
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private Boolean IsSameImageBrush(Brush brush1, Brush brush2)
        {
            ImageBrush ibrush1 = brush1 as ImageBrush;
            ImageBrush ibrush2 = brush2 as ImageBrush;

            // Checks run in stages, each only if the previous ones matched: source, stretch,
            // alignment, tile mode, tile offsets.
            Boolean same = (ibrush1.Source == ibrush2.Source);
            if (same)
            {
                same &= (ibrush1.Stretch == ibrush2.Stretch);
                if (same)
                {
                    //配置が意味を持つ伸縮ならば
                    if (ibrush1.Stretch != ImageStretch._FillOutside)
                    {
                        // Alignment is ignored for _FillOutside stretch, and tile offsets are
                        // ignored when TileMode is _None.
                        same &= (ibrush1.AlignmentX == ibrush2.AlignmentX);
                        same &= (ibrush1.AlignmentY == ibrush2.AlignmentY);
                    }
                    if (same)
                    {
                        same &= (ibrush1.TileMode == ibrush2.TileMode);
                        if (same)
                        {
                            //無しじゃないならば
                            if (ibrush1.TileMode != TileMode._None)
                            {
                                same &= (ibrush1.TileX == ibrush2.TileX);
                                same &= (ibrush1.TileY == ibrush2.TileY);
                            }
                        }
                    }
                }
            }

            return same;
        }

        /// <summary>
        /// ２つのグラデーションブラシが同じか判定します。
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private Boolean IsSameGradientBrush(Brush brush1, Brush brush2)
        {
            GradientBrush gbrush1 = brush1 as GradientBrush;
            GradientBrush gbrush2 = brush2 as GradientBrush;

            Boolean same = (gbrush1.Style == gbrush2.Style);
            if (same)
            {
                // Colour stops are compared pair by pair with Equals, so two gradients with the
                // same stops in a different order do not match.
                same &= (gbrush1.Colors.Length == gbrush2.Colors.Length);
                if (same)
                {
                    for (int i = 0; i < gbrush1.Colors.Length && same != false; i++)
                    {
                        same &= gbrush1.Colors[i].Equals(gbrush2.Colors[i]);
                    }

                    if (same)
                    {
                        same &= (gbrush1.OffsetX == gbrush2.OffsetX);
                        same &= (gbrush1.OffsetY == gbrush2.OffsetY);
                        same &= (gbrush1.Angle == gbrush2.Angle);
                    }
                }
            }

            return same;
        }

        /// <summary>
        /// テーブルのデフォルト値を設定します。
        /// </summary>
        private void SetDefault()
        {
            //大きさを設定
            RectD rect = Bounds;

            // The default size comes from configured pixel values converted into this part's Unit
            // and is set through Bounds.
            rect.Width = UnitTypeConverter.ToValue(Unit, UnitType.Pixel, ConfigSettings.Table.DefaultWidth);
            rect.Height = UnitTypeConverter.ToValue(Unit, UnitType.Pixel, ConfigSettings.Table.DefaultHeight);
            Bounds = rect;

            // Lines are laid out evenly for TableInfo's current row and column counts.
            DefaultLineInfo(Bounds);

            //セルの初期化
            CellInfos.Clear();

            int row = 0;
            int column = 0;

            // Every cell starts with default frames, and only sides on the outer edge are marked
            // Border, which DrawTableBorder later draws. In a 2 × 2 table, cell 0 gets Top and
            // Left and cell 3 gets Bottom and Right.
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    CellInfo cell = new CellInfo();

                    //項目の上
                    if (row == 0)
                    {
                        cell.FrameStyle[(int)PositionType.Top].FrameType = FrameType.Border;
                    }
                    //項目の右
                    if (column == TableInfo.ColumnCount - 1)
                    {
                        cell.FrameStyle[(int)PositionType.Right].FrameType = FrameType.Border;
                    }
                    //項目の下
                    if (row == TableInfo.RowCount - 1)
                    {
                        cell.FrameStyle[(int)PositionType.Bottom].FrameType = FrameType.Border;
                    }
                    //項目の左
                    if (column == 0)
                    {
                        cell.FrameStyle[(int)PositionType.Left].FrameType = FrameType.Border;
                    }

                    //生成
                    CellInfos.Add(cell);
                }
            }
        }

        /// <summary>
        /// 縦横線を初期化します。
        /// </summary>
        /// <param name="bounds"></param>
        private void DefaultLineInfo(RectD bounds)
        {
            int i = 0;

            // Divides the bounds evenly into RowCount + 1 horizontal and ColumnCount + 1 vertical
            // lines, all relative to the table's top-left. A height of 90 with 3 rows gives Y 0,
            // 30, 60 and 90, and each horizontal line spans X 0 to the full width.
            double width = bounds.Width / TableInfo.ColumnCount;
            double height = bounds.Height / TableInfo.RowCount;

            // Both lists are cleared first, so any custom line positions are discarded.
            HorzLineInfos.Clear();

            for (i = 0; i < TableInfo.RowCount + 1; i++)
            {
                LineInfo line = new LineInfo();
                double y = height * i;
                line.StartPoint = new PointD(0, y);
                line.EndPoint = new PointD(bounds.Width, y);

                HorzLineInfos.Add(line);
            }

            VertLineInfos.Clear();

            for (i = 0; i < TableInfo.ColumnCount + 1; i++)
            {
                LineInfo line = new LineInfo();
                double x = width * i;
                line.StartPoint = new PointD(x, 0);
                line.EndPoint = new PointD(x, bounds.Height);

                VertLineInfos.Add(line);
            }
        }

        /// <summary>
        /// 線を変更します。
        /// </summary>
        /// <param name="baseParts"></param>
        /// <param name="tmpParts"></param>
        private void ResizeLineInfo(PartsBase baseParts, PartsBase tmpParts)
        {
            // Both parts are expected to be tables. base supplies the original line positions and
            // bounds, and tmp supplies the in-progress bounds.
            Table baseTable = baseParts as Table;
            Table tmpTable = tmpParts as Table;

            // With no lines in the base table there is nothing to scale, and this table's lines
            // are left as they are.
            if (baseTable.HorzLineInfos.Count == 0 || baseTable.VertLineInfos.Count == 0)
            {
                return;
            }

            //リサイズ前の大きさ
            RectD baseBounds = baseTable.Bounds;

            //リサイズ後の大きさ
            RectD tmpBounds = tmpTable.Bounds;

            int i = 0;

            //縦横線項目
            if (baseBounds.Width != 0)
            {
                //縦リサイズの倍率
                double resizeWidth = tmpBounds.Width / baseBounds.Width;

                // Scaled X values come from the base table's lines but are written into tmp's
                // lines at the same index, so both tables have to hold the same number of lines.
                for (i = 0; i < baseTable.VertLineInfos.Count; i++)
                {
                    double x = baseTable.VertLineInfos[i].StartPoint.X * resizeWidth;
                    tmpTable.VertLineInfos[i].StartPoint = new PointD(x, tmpTable.VertLineInfos[i].StartPoint.Y);
                    tmpTable.VertLineInfos[i].EndPoint = new PointD(x, tmpTable.VertLineInfos[i].EndPoint.Y);
                }
            }
            else
            {
                //セルの幅
                double cellWidth = tmpBounds.Width / tmpTable.TableInfo.ColumnCount;
                tmpTable.VertLineInfos.Clear();

                for (i = 0; i < tmpTable.TableInfo.ColumnCount + 1; i++)
                {
                    LineInfo line = new LineInfo();
                    double x = cellWidth * i;
                    line.StartPoint = new PointD(x, 0);
                    line.EndPoint = new PointD(x, tmpBounds.Height);

                    tmpTable.VertLineInfos.Add(line);
                }
            }

            // This table takes over tmp's vertical lines through Copy after clearing its own. The
            // horizontal lines are handled the same way below.
            VertLineInfos.Clear();
            VertLineInfos.Copy(tmpTable.VertLineInfos);

            //横リサイズの倍率
            if (baseBounds.Height != 0)
            {
                double resizeHeight = tmpBounds.Height / baseBounds.Height;

                for (i = 0; i < baseTable.HorzLineInfos.Count; i++)
                {
                    double y = baseTable.HorzLineInfos[i].StartPoint.Y * resizeHeight;
                    tmpTable.HorzLineInfos[i].StartPoint = new PointD(tmpTable.HorzLineInfos[i].StartPoint.X, y);
                    tmpTable.HorzLineInfos[i].EndPoint = new PointD(tmpTable.HorzLineInfos[i].EndPoint.X, y);
                }
            }
            else
            {
                //セルの高さ
                double cellHeight = tmpBounds.Height / TableInfo.RowCount;

                // The even rebuild reads the row count from this table's TableInfo, while the
                // column rebuild above reads tmp's.
                tmpTable.HorzLineInfos.Clear();

                for (i = 0; i < TableInfo.RowCount + 1; i++)
                {
                    LineInfo line = new LineInfo();
                    double y = cellHeight * i;
                    line.StartPoint = new PointD(0, y);
                    line.EndPoint = new PointD(tmpBounds.Width, y);

                    tmpTable.HorzLineInfos.Add(line);
                }
            }

            HorzLineInfos.Clear();
            HorzLineInfos.Copy(tmpTable.HorzLineInfos);
        }

        /// <summary>
        /// セル番号から行、列番号を取得します。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="column">列。</param>
        /// <returns>行番号。</returns>
        public int GetRowColumnNo(int cell, out int column)
        {
            // Cells are row-major, so integer division gives the row and the remainder gives the
            // column. With 3 columns, cell 7 is row 2, column 1.
            int row = cell / TableInfo.ColumnCount;
            column = cell % TableInfo.ColumnCount;

            return row;
        }

        /// <summary>
        /// 行、列番号からセル番号を取得します。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="column">列。</param>
        /// <returns>セル番号。</returns>
        public int GetCellNo(int row, int column)
        {
            // Inverse of GetRowColumnNo: row 2, column 1 with 3 columns gives 7. The result is not
            // range-checked.
            int cell = row * TableInfo.ColumnCount + column;

            return cell;
        }

        /// <summary>
        /// グループエリア領域を取得します。
        /// </summary>
        /// <param name="groupNo">グループ番号。</param>
        /// <param name="startColumn">列。</param>
        /// <param name="endRow">行。</param>
        /// <param name="endColumn">列。</param>
        /// <returns>開始行。</returns>
        public int GetGroupArea(int groupNo, out int startColumn, out int endRow, out int endColumn)
        {
            //結果
            int startRow = -1;
            // Finds the group's first cell in row-major order, which is its top-left. It then
            // walks down that cell's column and along its row while the number holds. The group is
            // treated as a rectangle, so only those two walks set the extent.
            startColumn = -1;

            endRow = -1;
            endColumn = -1;

            int row = 0;
            int column = 0;

            //スタート位置
            for (row = 0; row < TableInfo.RowCount && startRow == -1; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    if (groupNo == CellInfos[GetCellNo(row, column)].GroupNo)
                    {
                        // The break leaves only the column loop; the row loop then stops through
                        // its startRow == -1 test.
                        startRow = row;
                        startColumn = column;

                        break;
                    }
                }
            }

            //終了行
            for (row = startRow; row < TableInfo.RowCount; row++)
            {
                if (groupNo != CellInfos[GetCellNo(row, startColumn)].GroupNo)
                {
                    break;
                }

                endRow = row;
            }

            //終了列
            for (column = startColumn; column < TableInfo.ColumnCount; column++)
            {
                if (groupNo != CellInfos[GetCellNo(startRow, column)].GroupNo)
                {
                    break;
                }

                endColumn = column;
            }

            return startRow;
        }

        /// <summary>
        /// エリア領域を取得します。
        /// </summary>
        /// <param name="border">枠のエリアか。</param>
        /// <param name="areaNo">エリア番号。</param>
        /// <param name="startColumn"></param>
        /// <param name="endRow"></param>
        /// <param name="endColumn"></param>
        /// <returns></returns>
        public int GetAreaArea(Boolean border, int areaNo, out int startColumn, out int endRow, out int endColumn)
        {
            //結果
            int startRow = -1;
            // border selects which number is matched. For BorderAreaNo the first matching cell is
            // the start; for FillAreaNo the start is taken from that cell's stored anchor row and
            // column.
            startColumn = -1;

            endRow = -1;
            endColumn = -1;

            int row = 0;
            int column = 0;

            //スタート位置
            for (row = 0; row < TableInfo.RowCount && startRow == -1; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int areaCell = GetCellNo(row, column);

                    if (areaNo == ((border) ? CellInfos[areaCell].BorderAreaNo : CellInfos[areaCell].FillAreaNo))
                    {
                        startRow = (border) ? row : CellInfos[areaCell].CellStyle.Row;
                        startColumn = (border) ? column : CellInfos[areaCell].CellStyle.Column;

                        break;
                    }
                }
            }

            //終了位置
            endRow = startRow;
            // The end starts at the start and grows to the largest row and column that hold the
            // number, anywhere between the start and the table's right and bottom edges.
            endColumn = startColumn;

            //終了行
            for (row = startRow; row < TableInfo.RowCount; row++)
            {
                for (column = startColumn; column < TableInfo.ColumnCount; column++)
                {
                    int areaCell = GetCellNo(row, column);

                    if (areaNo == ((border) ? CellInfos[areaCell].BorderAreaNo : CellInfos[areaCell].FillAreaNo))
                    {
                        if (endRow < row)
                        {
                            endRow = row;
                        }
                        if (endColumn < column)
                        {
                            endColumn = column;
                        }
                    }
                }
            }

            return startRow;
        }

        /// <summary>
        /// グループ番号を取得します。
        /// </summary>
        /// <returns></returns>
        public int GetUsableGroupNo()
        {
            //ビット配列
            int arraySize = (ConfigSettings.Table.MaximumRows * ConfigSettings.Table.MaximumColumns + 7) / 8;
            // A bitmap with one bit per possible number, sized for the configured maximum cell
            // count, marks the numbers in use. Number n is stored in byte (n − 1) / 8 under mask
            // 128 >> ((n − 1) % 8). The first clear bit gives the smallest free number, starting
            // at 1. Groups 1, 2 and 4 set mask 0xD0 in byte 0, so 3 is returned; if every number
            // is taken the result is 0.
            byte[] array = new byte[arraySize];

            for (int i = 0; i < array.Length; i++)
            {
                array[i] = 0;
            }

            foreach (CellInfo cell in CellInfos)
            {
                int groupNo = cell.GroupNo;
                if (groupNo > 0)
                {
                    array[(groupNo - 1) / 8] |= (Byte)(128 >> (groupNo - 1) % 8);
                }
            }

            int numberNo = 0;
            for (int i = 0; i < array.Length && numberNo == 0; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((array[i] & (Byte)(128 >> j % 8)) == 0)
                    {
                        numberNo = (i * 8) + j + 1;

                        break;
                    }
                }
            }

            return numberNo;
        }

        /// <summary>
        /// グループを指定された項目を設定します。
        /// </summary>
        /// <param name="startCell">開始セル番号。</param>
        /// <param name="endCell">終了セル番号。</param>
        public void Grouping(int startCell, int endCell)
        {
            // The smaller cell number gives the top row. The columns are put in order below, so a
            // selection from top-right to bottom-left covers the same block.
            int newStartCell = Math.Min(startCell, endCell);
            int newEndCell = Math.Max(startCell, endCell);

            //情報
            int startColumn = 0;
            // With 4 columns, start cell 3 (row 0, column 3) and end cell 4 (row 1, column 0) give
            // rows 0–1 and, after the swap, columns 0–3.
            int startRow = GetRowColumnNo(newStartCell, out startColumn);

            int endColumn = 0;
            int endRow = GetRowColumnNo(newEndCell, out endColumn);
            if (startColumn > endColumn)
            {
                int swap = startColumn;
                startColumn = endColumn;
                endColumn = swap;
            }

            int row = 0;
            int column = 0;
            int cell = 0;

            //一括解除
            for (row = 0; row < endRow - startRow + 1; row++)
            {
                for (column = 0; column < endColumn - startColumn + 1; column++)
                {
                    // Any group, fill area or border area touching the block is dissolved in full,
                    // even beyond the block, before the new group is formed.
                    cell = GetCellNo(startRow + row, startColumn + column);
                    int groupNo = CellInfos[cell].GroupNo;
                    if (groupNo > 0)
                    {
                        //解除
                        ReleaseGroup(groupNo);
                    }
                    int areaNo = CellInfos[cell].FillAreaNo;
                    if (areaNo > 0)
                    {
                        //解除
                        ReleaseFillArea(areaNo);
                    }
                    areaNo = CellInfos[cell].BorderAreaNo;
                    if (areaNo > 0)
                    {
                        //解除
                        ReleaseBorderArea(areaNo);
                    }
                }
            }

            //利用できるグループNoを取得
            int groupNo2 = GetUsableGroupNo();
            // The top-left cell becomes the group's master. It takes the new number and its own
            // anchor and loses its area numbers, and its style and text become the group's.
            cell = GetCellNo(startRow, startColumn);
            CellInfos[cell].GroupNo = groupNo2;
            CellInfos[cell].CellStyle.Row = startRow;
            CellInfos[cell].CellStyle.Column = startColumn;
            CellInfos[cell].FillAreaNo = 0;
            CellInfos[cell].BorderAreaNo = 0;

            //情報
            CellInfo baseCellInfo = CellInfos[cell];

            for (row = 0; row < endRow - startRow + 1; row++)
            {
                for (column = 0; column < endColumn - startColumn + 1; column++)
                {
                    cell = GetCellNo(startRow + row, startColumn + column);

                    // Other members copy the number and get a clone of the master's style, so they
                    // share its fill and anchor. They lose their text, so only the master's text
                    // is drawn.
                    if (row != 0 || column != 0)
                    {
                        //NOを設定
                        CellInfos[cell].GroupNo = baseCellInfo.GroupNo;
                        //解除の設定
                        CellInfos[cell].FillAreaNo = 0;
                        CellInfos[cell].BorderAreaNo = 0;
                        //スタイル情報を設定
                        CellInfos[cell].CellStyle = baseCellInfo.CellStyle.Clone();
                        //文字解除
                        CellInfos[cell].Text.Text = String.Empty;
                    }

                    //上項目枠
                    if (row == 0)
                    {
                        // Outer sides of the block become GroupBorder. Cells beyond the right and
                        // bottom edges have their facing side set to None; cells above and to the
                        // left are left unchanged.
                        CellInfos[cell].FrameStyle[(int)(PositionType.Top)].FrameType = FrameType.GroupBorder;
                    }
                    //右項目
                    if (column == (endColumn - startColumn))
                    {
                        CellInfos[cell].FrameStyle[(int)(PositionType.Right)].FrameType = FrameType.GroupBorder;

                        //右側の項目
                        int rightCell = GetNextCellNo(cell, (int)PositionType.Right);
                        if (rightCell >= 0)
                        {
                            CellInfos[rightCell].FrameStyle[(int)(PositionType.Left)].FrameType = FrameType.None;
                        }
                    }
                    //下項目枠
                    if (row == (endRow - startRow))
                    {
                        CellInfos[cell].FrameStyle[(int)(PositionType.Bottom)].FrameType = FrameType.GroupBorder;

                        //下の項目
                        int downCell = GetNextCellNo(cell, (int)PositionType.Bottom);
                        if (downCell >= 0)
                        {
                            CellInfos[downCell].FrameStyle[(int)(PositionType.Top)].FrameType = FrameType.None;
                        }
                    }
                    //左項目枠
                    if (column == 0)
                    {
                        CellInfos[cell].FrameStyle[(int)(PositionType.Left)].FrameType = FrameType.GroupBorder;
                    }
                }
            }
        }

        /// <summary>
        /// グループを指定された項目を解除します。
        /// </summary>
        /// <param name="startCell">開始セル番号。</param>
        /// <param name="endCell">終了セル番号。</param>
        public void UnGrouping(int startCell, int endCell)
        {
            int newStartCell = Math.Min(startCell, endCell);
            int newEndCell = Math.Max(startCell, endCell);

            //情報
            int startColumn = 0;
            // Uses the same normalization as Grouping. Every group touching the block is released
            // in full, including its cells outside the block.
            int startRow = GetRowColumnNo(newStartCell, out startColumn);

            int endColumn = 0;
            int endRow = GetRowColumnNo(newEndCell, out endColumn);
            if (startColumn > endColumn)
            {
                int swap = startColumn;
                startColumn = endColumn;
                endColumn = swap;
            }

            int row = 0;
            int column = 0;
            int cell = 0;

            for (row = 0; row < endRow - startRow + 1; row++)
            {
                for (column = 0; column < endColumn - startColumn + 1; column++)
                {
                    cell = GetCellNo(startRow + row, startColumn + column);
                    int groupNo = CellInfos[cell].GroupNo;
                    if (groupNo > 0)
                    {
                        //解除
                        ReleaseGroup(groupNo);
                    }
                }
            }
        }

        /// <summary>
        /// 指定されたグループをグループ解除を行います。
        /// </summary>
        /// <param name="groupNo">グループ番号。</param>
        private void ReleaseGroup(int groupNo)
        {
            // Each member becomes an independent cell: its group and fill area numbers are
            // cleared, its anchor is reset to its own position, and its Area or Group border sides
            // turn into CellBorder so the cell draws them itself. Its border area number is kept.
            for (int row = 0; row < TableInfo.RowCount; row++)
            {
                for (int column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell = GetCellNo(row, column);
                    if (CellInfos[cell].GroupNo > 0 && groupNo == CellInfos[cell].GroupNo)
                    {
                        CellInfos[cell].GroupNo = 0;
                        CellInfos[cell].FillAreaNo = 0;

                        CellInfos[cell].CellStyle.Row = row;
                        CellInfos[cell].CellStyle.Column = column;

                        foreach (FrameStyle frameStyle in CellInfos[cell].FrameStyle)
                        {
                            if (frameStyle.FrameType == FrameType.AreaBorder || frameStyle.FrameType == FrameType.GroupBorder)
                            {
                                frameStyle.FrameType = FrameType.CellBorder;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定されたエリアをエリア解除を行います。
        /// </summary>
        /// <param name="areaNo">エリア番号。</param>
        private void ReleaseFillArea(int areaNo)
        {
            // Only the number and anchor are reset; the cells keep their merged brushes, now
            // painted one by one.
            for (int row = 0; row < TableInfo.RowCount; row++)
            {
                for (int column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell = GetCellNo(row, column);
                    if (CellInfos[cell].FillAreaNo > 0 && areaNo == CellInfos[cell].FillAreaNo)
                    {
                        CellInfos[cell].FillAreaNo = 0;

                        CellInfos[cell].CellStyle.Row = row;
                        CellInfos[cell].CellStyle.Column = column;
                    }
                }
            }
        }

        /// <summary>
        /// 指定されたエリアをエリア解除を行います。
        /// </summary>
        /// <param name="areaNo">エリア枠番号。</param>
        private void ReleaseBorderArea(int areaNo)
        {
            // Only AreaBorder sides become CellBorder; GroupBorder and other sides are kept.
            for (int row = 0; row < TableInfo.RowCount; row++)
            {
                for (int column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell = GetCellNo(row, column);
                    if (CellInfos[cell].BorderAreaNo > 0 && areaNo == CellInfos[cell].BorderAreaNo)
                    {
                        CellInfos[cell].BorderAreaNo = 0;

                        //設定のみ
                        for (int i = 0; i < 4; i++)
                        {
                            if (CellInfos[cell].FrameStyle[i].FrameType == FrameType.AreaBorder)
                            {
                                CellInfos[cell].FrameStyle[i].FrameType = FrameType.CellBorder;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定されたセル範囲の種類を取得します。
        /// </summary>
        /// <param name="startCell">開始セル番号。</param>
        /// <param name="endCell">終了セル番号。</param>
        /// <returns>0=開始は終了と同じ、または範囲にグループが含まれていない、1=範囲が一つのグループと一致、2=結合不可</returns>
        public int GetCellCase(int startCell, int endCell)
        {
            int startColumn = 0;
            int startRow = GetRowColumnNo(startCell, out startColumn);

            int endColumn = 0;
            int endRow = GetRowColumnNo(endCell, out endColumn);

            // Start and end may come in either order.
            int minRow = Math.Min(startRow, endRow);
            int minColumn = Math.Min(startColumn, endColumn);
            int maxRow = Math.Max(startRow, endRow);
            int maxColumn = Math.Max(startColumn, endColumn);

            // A single cell is case 0.
            if (minRow == maxRow && minColumn == maxColumn)
            {
                return 0;
            }

            int minGroupCount = 0;
            int minGroupNo = 0;

            // While scanning the block, two different group numbers return 2 at once. Afterwards,
            // a block with no group gives 0, ungrouped cells mixed with one group give 2, and a
            // block whose cells all share one group gives 1.
            for (int row = 0; row < maxRow - minRow + 1; row++)
            {
                for (int col = 0; col < maxColumn - minColumn + 1; col++)
                {
                    int cell = GetCellNo(minRow + row, minColumn + col);

                    int grpNo = CellInfos[cell].GroupNo;
                    if (grpNo > 0)
                    {
                        if (minGroupNo == 0)
                        {
                            minGroupNo = grpNo;
                        }
                        else if (grpNo != minGroupNo)
                        {
                            return 2;
                        }
                    }
                    else
                    {
                        minGroupCount++;
                    }
                }
            }

            //グループ外のセルがあれば
            if (minGroupCount > 0)
            {
                if (minGroupNo == 0)
                {
                    return 0;
                }

                return 2;
            }

            return 1;
        }

        /// <summary>
        /// 隣接するセル番号を取得します。
        /// </summary>
        /// <param name="cell">セル番号。</param>
        /// <param name="pos">検索位置。</param>
        /// <returns>-1=存在しない、0以上=存在。</returns>
        private int GetNextCellNo(int cell, int pos)
        {
            // Returns −1 at the table edge, and any pos other than Top, Right or Bottom is treated
            // as Left. With 3 columns, cell 4's top neighbour is 1 and its bottom neighbour is 7
            // if a third row exists.
            int rowCount = TableInfo.RowCount;
            int columnCount = TableInfo.ColumnCount;

            int row = cell / columnCount;
            int column = cell % columnCount;

            int no = -1;

            if (pos == (int)PositionType.Top)
            {
                if (row >= 1)
                {
                    no = cell - columnCount;
                }
            }
            else if (pos == (int)PositionType.Right)
            {
                if (column < columnCount - 1)
                {
                    no = cell + 1;
                }
            }
            else if (pos == (int)PositionType.Bottom)
            {
                if (row < rowCount - 1)
                {
                    no = cell + columnCount;
                }
            }
            else
            {
                if (column > 0)
                {
                    no = cell - 1;
                }
            }

            return no;
        }

        /// <summary>
        /// 利用できるエリアNOを取得します。
        /// </summary>
        /// <returns>エリアNO。</returns>
        public int GetUsableFillAreaNo()
        {
            //ビット配列
            int arraySize = (ConfigSettings.Table.MaximumRows * ConfigSettings.Table.MaximumColumns + 7) / 8;
            byte[] array = new byte[arraySize];

            for (int i = 0; i < array.Length; i++)
            {
                array[i] = 0;
            }

            foreach (CellInfo cell in CellInfos)
            {
                int areaNo = cell.FillAreaNo;
                if (areaNo > 0)
                {
                    array[(areaNo - 1) / 8] |= (Byte)(128 >> (areaNo - 1) % 8);
                }
            }

            int numberNo = 0;
            for (int i = 0; i < array.Length && numberNo == 0; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((array[i] & (Byte)(128 >> j % 8)) == 0)
                    {
                        numberNo = (i * 8) + j + 1;

                        break;
                    }
                }
            }

            return numberNo;
        }

        /// <summary>
        /// 利用できるエリアNOを取得します。
        /// </summary>
        /// <returns>エリアNO。</returns>
        public int GetUsableBorderAreaNo()
        {
            //ビット配列
            int arraySize = (ConfigSettings.Table.MaximumRows * ConfigSettings.Table.MaximumColumns + 7) / 8;
            byte[] array = new byte[arraySize];

            for (int i = 0; i < array.Length; i++)
            {
                array[i] = 0;
            }

            foreach (CellInfo cell in CellInfos)
            {
                int areaNo = cell.BorderAreaNo;
                if (areaNo > 0)
                {
                    array[(areaNo - 1) / 8] |= (Byte)(128 >> (areaNo - 1) % 8);
                }
            }

            int numberNo = 0;
            for (int i = 0; i < array.Length && numberNo == 0; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((array[i] & (Byte)(128 >> j % 8)) == 0)
                    {
                        numberNo = (i * 8) + j + 1;

                        break;
                    }
                }
            }

            return numberNo;
        }

        /// <summary>
        /// 項目枠の繋がりをチェックします。
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private Boolean CellBorderCheck(int cell)
        {
            int row = 0;
            int column = 0;

            // True when the cell has a CellBorder side on the table's outer edge, or on the row or
            // column of any border area's bounding box. Render defers such cells so their sides
            // are drawn after the table and area outlines.
            row = GetRowColumnNo(cell, out column);

            if (row == 0 && CellInfos[cell].FrameStyle[(int)PositionType.Top].FrameType == FrameType.CellBorder)
            {
                return true;
            }
            if (row == TableInfo.RowCount - 1 && CellInfos[cell].FrameStyle[(int)PositionType.Bottom].FrameType == FrameType.CellBorder)
            {
                return true;
            }
            if (column == 0 && CellInfos[cell].FrameStyle[(int)PositionType.Left].FrameType == FrameType.CellBorder)
            {
                return true;
            }
            if (column == TableInfo.ColumnCount - 1 && CellInfos[cell].FrameStyle[(int)PositionType.Right].FrameType == FrameType.CellBorder)
            {
                return true;
            }

            List<int> groupList = GetBorderAreaNo();

            foreach (int areaNo in groupList)
            {
                int leftColumn = 0;
                int bottomRow = 0;
                int rightColumn = 0;
                int topRow = GetAreaArea(true, areaNo, out leftColumn, out bottomRow, out rightColumn);

                if (row == topRow && CellInfos[cell].FrameStyle[(int)PositionType.Top].FrameType == FrameType.CellBorder)
                {
                    return true;
                }
                if (row == bottomRow && CellInfos[cell].FrameStyle[(int)PositionType.Bottom].FrameType == FrameType.CellBorder)
                {
                    return true;
                }
                if (column == leftColumn && CellInfos[cell].FrameStyle[(int)PositionType.Left].FrameType == FrameType.CellBorder)
                {
                    return true;
                }
                if (column == rightColumn && CellInfos[cell].FrameStyle[(int)PositionType.Right].FrameType == FrameType.CellBorder)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// エリア枠の繋がりをチェックします。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        private Boolean AreaBorderCheck(int areaNo)
        {
            int leftColumn = 0;
            int bottomRow = 0;
            int rightColumn = 0;
            // True when the area touches a table edge and any cell side along that edge is marked
            // AreaBorder. Such areas are drawn after the table border.
            int topRow = GetAreaArea(true, areaNo, out leftColumn, out bottomRow, out rightColumn);

            if (topRow == 0)
            {
                for (int i = 0; i < rightColumn - leftColumn + 1; i++)
                {
                    if (CellInfos[GetCellNo(topRow, leftColumn + i)].FrameStyle[(int)PositionType.Top].FrameType == FrameType.AreaBorder)
                    {
                        return true;
                    }
                }
            }
            if (bottomRow == TableInfo.RowCount - 1)
            {
                for (int i = 0; i < rightColumn - leftColumn + 1; i++)
                {
                    if (CellInfos[GetCellNo(bottomRow, leftColumn + i)].FrameStyle[(int)PositionType.Bottom].FrameType == FrameType.AreaBorder)
                    {
                        return true;
                    }
                }
            }
            if (leftColumn == 0)
            {
                for (int i = 0; i < bottomRow - topRow + 1; i++)
                {
                    if (CellInfos[GetCellNo(topRow + i, leftColumn)].FrameStyle[(int)PositionType.Left].FrameType == FrameType.AreaBorder)
                    {
                        return true;
                    }
                }
            }
            if (rightColumn == TableInfo.ColumnCount - 1)
            {
                for (int i = 0; i < bottomRow - topRow + 1; i++)
                {
                    if (CellInfos[GetCellNo(topRow + i, rightColumn)].FrameStyle[(int)PositionType.Right].FrameType == FrameType.AreaBorder)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// グループ枠の繋がりをチェックします。
        /// </summary>
        /// <param name="groupNo"></param>
        /// <returns></returns>
        private Boolean GroupBorderCheck(int groupNo)
        {
            int leftColumn = 0;
            int bottomRow = 0;
            int rightColumn = 0;
            // Uses the same test as AreaBorderCheck over the group's rectangle, looking for
            // GroupBorder sides on the table edge.
            int topRow = GetGroupArea(groupNo, out leftColumn, out bottomRow, out rightColumn);

            if (topRow == 0)
            {
                for (int i = 0; i < rightColumn - leftColumn + 1; i++)
                {
                    if (CellInfos[GetCellNo(topRow, leftColumn + i)].FrameStyle[(int)PositionType.Top].FrameType == FrameType.GroupBorder)
                    {
                        return true;
                    }
                }
            }
            if (bottomRow == TableInfo.RowCount - 1)
            {
                for (int i = 0; i < rightColumn - leftColumn + 1; i++)
                {
                    if (CellInfos[GetCellNo(bottomRow, leftColumn + i)].FrameStyle[(int)PositionType.Bottom].FrameType == FrameType.GroupBorder)
                    {
                        return true;
                    }
                }
            }
            if (leftColumn == 0)
            {
                for (int i = 0; i < bottomRow - topRow + 1; i++)
                {
                    if (CellInfos[GetCellNo(topRow + i, leftColumn)].FrameStyle[(int)PositionType.Left].FrameType == FrameType.GroupBorder)
                    {
                        return true;
                    }
                }
            }
            if (rightColumn == TableInfo.ColumnCount - 1)
            {
                for (int i = 0; i < bottomRow - topRow + 1; i++)
                {
                    if (CellInfos[GetCellNo(topRow + i, rightColumn)].FrameStyle[(int)PositionType.Right].FrameType == FrameType.GroupBorder)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 囲み枠のNoを取得します。
        /// </summary>
        /// <returns></returns>
        private List<int> GetBorderAreaNo()
        {
            // Lists the distinct border area numbers in cell order, keeping the first occurrence
            // of each.
            List<int> borderNoList = new List<int>();

            int areaNo = 0;
            foreach (CellInfo cell in CellInfos)
            {
                areaNo = cell.BorderAreaNo;
                //登録済みのものは追加しない。
                if (areaNo > 0 && borderNoList.Contains(areaNo) == false)
                {
                    borderNoList.Add(areaNo);
                }
            }

            return borderNoList;
        }

        /// <summary>
        /// グループとエリアを削除します。
        /// </summary>
        private void CleanAreaGroup()
        {
            //全ての項目番号
            List<int> areaNoList = new List<int>();
            // Finds numbers held by exactly one cell. The second list records every number seen.
            // The first gains a number on first sight and loses it on the second, and a third
            // sighting finds it only in the second list, so nothing changes. With area 2 on cells
            // 0 and 1 and area 5 on cell 4 only, the first list ends as [5].
            List<int> areaNoList2 = new List<int>();
            List<int> cellNoList = new List<int>();
            List<int> cellNoList2 = new List<int>();
            List<int> groupNoList = new List<int>();
            List<int> groupNoList2 = new List<int>();

            for (int i = 0; i < TableInfo.RowCount; i++)
            {
                for (int j = 0; j < TableInfo.ColumnCount; j++)
                {
                    int cell = GetCellNo(i, j);
                    int areaNo = CellInfos[cell].FillAreaNo;
                    int cellNo = CellInfos[cell].BorderAreaNo;
                    int groupNo = CellInfos[cell].GroupNo;

                    //全ての該当する箇所を示す
                    if (areaNo > 0)
                    {
                        if (areaNoList2.Contains(areaNo) == false)
                        {
                            areaNoList.Add(areaNo);
                            areaNoList2.Add(areaNo);
                        }
                        else if (areaNoList.Contains(areaNo))
                        {
                            //解除へ
                            areaNoList.Remove(areaNo);
                        }
                    }

                    if (cellNo > 0)
                    {
                        if (cellNoList2.Contains(cellNo) == false)
                        {
                            cellNoList.Add(cellNo);
                            cellNoList2.Add(cellNo);
                        }
                        else if (cellNoList.Contains(cellNo))
                        {
                            //解除へ
                            cellNoList.Remove(cellNo);
                        }
                    }

                    if (groupNo > 0)
                    {
                        if (groupNoList2.Contains(groupNo) == false)
                        {
                            groupNoList.Add(groupNo);
                            groupNoList2.Add(groupNo);
                        }
                        else if (groupNoList.Contains(groupNo))
                        {
                            //解除へ
                            groupNoList.Remove(groupNo);
                        }
                    }
                }
            }

            // Each single-cell fill area, border area and group is then released, turning that
            // cell back into a plain cell.
            foreach (int no in areaNoList)
            {
                ReleaseFillArea(no);
            }

            foreach (int no in cellNoList)
            {
                ReleaseBorderArea(no);
            }

            foreach (int no in groupNoList)
            {
                ReleaseGroup(no);
            }

            areaNoList.Clear();
            areaNoList2.Clear();
            cellNoList.Clear();
            cellNoList2.Clear();
            groupNoList.Clear();
            groupNoList2.Clear();
        }

        /// <summary>
        /// 指定されたオブジェクトのプロパティでスタイルが変わるものを返します。
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="propertyNames"></param>
        /// <param name="leader"></param>
        /// <returns></returns>
        public static Boolean MemberwiseEquals(Object obj1, Object obj2, List<string> propertyNames, String leader)
        {
            // Walks the public properties of two objects of the same type by reflection and
            // records in propertyNames the name of each value-type property whose values differ.
            // Reference-type properties are compared recursively with the same leader. It always
            // returns true; the result is the list. Arrays are not walked, null on either side
            // records nothing, and different types record ObjectType.
            if (obj1 != null && obj2 != null)
            {
                Type t1 = obj1.GetType();
                Type t2 = obj2.GetType();

                if (t1 == t2)
                {
                    if (t1.IsArray == false)
                    {
                        PropertyInfo[] infoArray = t1.GetProperties();
                        foreach (System.Reflection.PropertyInfo info in infoArray)
                        {
                            if (info.PropertyType.IsValueType)
                            {
                                Object v1 = info.GetValue(obj1, null);
                                Object v2 = info.GetValue(obj2, null);

                                if (object.Equals(v1, v2) == false)
                                {
                                    String name = String.Format("{0}", info.Name);

                                    //塗は形状違いの場合は違うものとしクリア
                                    if (t1 == typeof(SolidBrush))
                                    {
                                        // Any differing value on a SolidBrush is recorded as
                                        // ObjectType, which UpdateBrushStyle treats as keeping the
                                        // whole base brush.
                                        name = "ObjectType";
                                    }

                                    if (String.IsNullOrEmpty(leader) == false)
                                    {
                                        // With a leader, the name becomes leader.Type.Property,
                                        // with the type taken from ToString after its last dot.
                                        // Leader Cell, a type string ending in .HatchBrush and
                                        // property Style give Cell.HatchBrush.Style.
                                        String typeName = obj1.ToString();
                                        if (String.IsNullOrEmpty(typeName) == false)
                                        {
                                            int index = typeName.LastIndexOf(".");
                                            if (index >= 0)
                                            {
                                                typeName = typeName.Substring(index + 1);
                                            }
                                        }

                                        name = String.Format("{0}.{1}.{2}", leader, typeName, info.Name);
                                    }

                                    // Each name is added only once, however many nested objects
                                    // report it.
                                    if (propertyNames.Contains(name) == false)
                                    {
                                        propertyNames.Add(name);
                                    }
                                }
                            }
                            else
                            {
                                // A nested object gets the same leader, so its differing
                                // properties are named after its own type and property rather than
                                // the path to it.
                                MemberwiseEquals(info.GetValue(obj1, null), info.GetValue(obj2, null), propertyNames, leader);
                            }
                        }
                    }
                }
                else
                {
                    //明白な違い
                    String name = "ObjectType";
                    if (propertyNames.Contains(name) == false)
                    {
                        propertyNames.Add(name);
                    }
                }
            }

            return true;
        }
    }
}
