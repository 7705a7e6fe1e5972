/*
 * Keeps an ordered set of pages and a label shape model for those pages. PageCollection subscribes
 * to each page's Changing, ChangingCancel, Changed and SizeChanged events through stored delegates
 * and re-raises them as collection events. A stack of nesting levels lets callers bracket many
 * edits, so the whole batch raises one PageChanging and then either one PageChanged or one
 * PageChangingCancel. SheetLabel holds a label's style, size, repeat positions, corner radius,
 * decorations and Bezier nodes, and each real change made through its setters is wrapped in
 * BeginUpdate/EndUpdate(true). It serializes under a version key, and it can turn itself between
 * orientations, convert units, draw itself at every position and compare itself with another
 * label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security.Policy;
using System.Xml.Serialization;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Template.Properties;
namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// 印紙ページドキュメントクラス
    /// </summary>
    [Serializable()]
    public class PageCollection : CollectionBase<Page>
    {
        //イベントハンドラを格納する変数
        protected System.EventHandler Page_Changing_EventHandler;
        /// <summary>
        /// These are cached delegates, one per page event, built in CreateEventHandler. Subscribing
        /// in InsertItem and SetItem and unsubscribing in ClearItems, RemoveItem and SetItem use
        /// these same stored instances, which keeps attach and detach symmetric.
        /// </summary>
        protected System.EventHandler Page_ChangingCancel_EventHandler;
        protected System.EventHandler Page_Changed_EventHandler;
        protected System.EventHandler Page_SizeChanged_EventHandler;
        /// <summary>
        /// Set when a page reports Changed, or when EndUpdatePage(true) is called, while a page
        /// batch is open. The outermost EndUpdatePage reads and resets it. It is cleared only
        /// there, so a true from an inner level survives later EndUpdatePage(false) calls.
        /// </summary>
        bool _refreshRequire;
        /// <summary>
        /// Holds one entry per open BeginUpdatePage, and only the count matters because popped
        /// values are discarded. While the count is non-zero, PageChanging and PageChangingCancel
        /// are suppressed and PageChanged is deferred.
        /// </summary>
        System.Collections.Generic.Stack<bool> _pageChangings = new Stack<bool>();

        public event System.EventHandler PageChanging;
        public event System.EventHandler PageChangingCancel;
        public event System.EventHandler PageChanged;
        public event System.EventHandler PageSizeChanged;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageCollection()
            : base()
        {
        }
        /// <summary>
        /// 逆シリアル化コンストラクタ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        private PageCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        /// <summary>
        /// Replaces the contents with clones of the source pages inside a collection update
        /// bracket, so the rebuild counts as one update. The old pages are dropped with Clear
        /// before any clone is added, and EndUpdateCollection(false) closes the bracket without
        /// asking for a refresh.
        /// </summary>
        public override void CloneCopy(CollectionBase<Page> source)
        {
            BeginUpdateCollection();

            Clear();
            foreach (Page page in source)
            {
                Add(page.Clone());
            }

            EndUpdateCollection(false);
        }
        /// <summary>
        /// These thin virtual wrappers over the base BeginUpdate/EndUpdate batch collection-level
        /// changes. They are separate from the page-level nesting tracked in _pageChangings.
        /// </summary>
        public virtual void BeginUpdateCollection()
        {
            base.BeginUpdate();
        }
        public virtual void EndUpdateCollection(bool refresh)
        {
            base.EndUpdate(refresh);
        }
        /// <summary>
        /// Opens one level of a page-edit batch, so two nested calls raise only one PageChanging.
        /// </summary>
        public virtual void BeginUpdatePage()
        {
            if (_pageChangings.Count == 0)
            {
                OnPageChanging(this, EventArgs.Empty);
            }
            // The push comes after the event. Otherwise OnPageChanging would see a non-empty stack
            // and stay silent even for the outermost call.
            _pageChangings.Push(true);

        }
        /// <summary>
        /// Closes one level opened by BeginUpdatePage, and calls must be paired because popping an
        /// empty Stack throws InvalidOperationException. At the outermost level it raises
        /// PageChanged if any level passed true or any page reported Changed during the batch;
        /// otherwise it raises PageChangingCancel.
        /// </summary>
        public virtual void EndUpdatePage(bool refresh)
        {
            _pageChangings.Pop();

            // Only true is recorded, so an inner EndUpdatePage(false) cannot erase a refresh
            // requested earlier in the same batch.
            if (refresh)
                _refreshRequire = refresh;

            if (_pageChangings.Count == 0)
            {
                if (_refreshRequire)
                {
                    // The flag is reset before raising so it does not carry into the next batch.
                    // The stack is already empty here, so OnPageChanged raises at once with the
                    // collection as sender.
                    _refreshRequire = false;
                    OnPageChanged(this, EventArgs.Empty);
                }
                else
                {
                    // No level requested a refresh and no page reported Changed. Listeners that
                    // received PageChanging therefore learn that the batch ended without a change.
                    OnPageChangingCancel(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// リスト内容のクリア
        /// </summary>
        protected override void ClearItems()
        {
            //イベントハンドラの削除
            foreach (Page page in this)
            {
                // Detaches the cached handlers from every page before the base removes them, so
                // the dropped pages stop forwarding events to this collection.
                page.Changing -= Page_Changing_EventHandler;
                page.ChangingCancel -= Page_ChangingCancel_EventHandler;
                page.Changed -= Page_Changed_EventHandler;
                page.SizeChanged -= Page_SizeChanged_EventHandler;
            }

            base.ClearItems();
        }

        /// <summary>
        /// アイテム追加
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void InsertItem(int index, Page item)
        {
            //Changedイベントのハンドラをセットする
            item.Changing += Page_Changing_EventHandler;
            item.ChangingCancel += Page_ChangingCancel_EventHandler;
            item.Changed += Page_Changed_EventHandler;
            item.SizeChanged += Page_SizeChanged_EventHandler;

            // The handlers are attached before the base insert, so the page is already wired when
            // it appears in the list.
            base.InsertItem(index, item);
        }

        /// <summary>
        /// アイテム削除
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            // The page is read before base.RemoveItem so its handlers can still be detached. After
            // removal the index refers to another page or to none.
            Page delPage = this[index];

            //Changedイベントのハンドラを削除する
            delPage.Changing -= Page_Changing_EventHandler;
            delPage.ChangingCancel -= Page_ChangingCancel_EventHandler;
            delPage.Changed -= Page_Changed_EventHandler;
            delPage.SizeChanged -= Page_SizeChanged_EventHandler;

            base.RemoveItem(index);
        }

        /// <summary>
        /// アイテム置換
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void SetItem(int index, Page item)
        {
            // Both the outgoing and the incoming page must be non-null. If either is null, the
            // method returns without replacing the item or changing any subscription.
            Page page = this[index];
            if (page == null || item == null)
                return;

            //Changedイベントのハンドラを削除する
            page.Changing -= Page_Changing_EventHandler;
            page.ChangingCancel -= Page_ChangingCancel_EventHandler;
            page.Changed -= Page_Changed_EventHandler;
            page.SizeChanged -= Page_SizeChanged_EventHandler;

            // Only the local variable is reassigned here. The list slot itself is replaced by
            // base.SetItem below, after the new page has been subscribed.
            page = item;
            //Changedイベントのハンドラをセットする
            page.Changing += Page_Changing_EventHandler;
            page.ChangingCancel += Page_ChangingCancel_EventHandler;
            page.Changed += Page_Changed_EventHandler;
            page.SizeChanged += Page_SizeChanged_EventHandler;

            base.SetItem(index, item);
        }
        /// <summary>
        /// Builds the four cached delegates after the base has set up its own. They must exist
        /// before any page is inserted; otherwise += and -= would be given null delegates and
        /// nothing would be forwarded.
        /// </summary>
        protected override void CreateEventHandler()
        {
            base.CreateEventHandler();

            Page_Changing_EventHandler = new System.EventHandler(Page_Changing);
            Page_ChangingCancel_EventHandler = new System.EventHandler(Page_ChangingCancel);
            Page_Changed_EventHandler = new System.EventHandler(Page_Changed);
            Page_SizeChanged_EventHandler = new System.EventHandler(Page_SizeChanged);
        }
        /// <summary>
        /// Each page-level handler forwards to its On* method with the page as sender, so the batch
        /// gating applies to events coming from pages too.
        /// </summary>
        protected virtual void Page_Changing(object sender, EventArgs e)
        {
            OnPageChanging(sender, e);
        }
        protected virtual void Page_ChangingCancel(object sender, EventArgs e)
        {
            OnPageChangingCancel(sender, e);
        }
        protected virtual void Page_Changed(object sender, EventArgs e)
        {
            OnPageChanged(sender, e);
        }

        protected virtual void Page_SizeChanged(object sender, EventArgs e)
        {
            OnPageSizeChanged(sender, e);
        }
        /// <summary>
        /// Suppressed while a batch is open, so nested page edits produce only the PageChanging
        /// raised by the outermost BeginUpdatePage.
        /// </summary>
        protected virtual void OnPageChanging(object sender, EventArgs e)
        {
            if (_pageChangings.Count == 0 && this.PageChanging != null)
                this.PageChanging.Invoke(sender, e);
        }
        /// <summary>
        /// Also silent inside a batch; the outermost EndUpdatePage alone decides whether a cancel
        /// is reported.
        /// </summary>
        protected virtual void OnPageChangingCancel(object sender, EventArgs e)
        {
            if (_pageChangings.Count == 0 && this.PageChangingCancel != null)
                this.PageChangingCancel.Invoke(sender, e);
        }
        /// <summary>
        /// Inside a batch the change is only recorded in _refreshRequire. The outermost
        /// EndUpdatePage then reports it once, with the collection instead of the page as sender.
        /// </summary>
        protected virtual void OnPageChanged(object sender, EventArgs e)
        {
            if (_pageChangings.Count > 0)
            {
                _refreshRequire = true;
                return;
            }
            if (this.PageChanged != null)
                this.PageChanged.Invoke(sender, e);
        }
        /// <summary>
        /// Size changes ignore the batch stack and pass through immediately.
        /// </summary>
        protected virtual void OnPageSizeChanged(object sender, EventArgs e)
        {
            if (this.PageSizeChanged != null)
                this.PageSizeChanged.Invoke(sender, e);
        }
    }

    /// <summary>
    /// 印紙ページラベルクラス
    /// </summary>
    [Serializable()]
    public class SheetLabel : ObjectBase
    {
        #region メンバ変数

        /// <summary>
        /// The initial style comes from the FormStyle application setting. The int is cast to
        /// FormStyle in LabelDraw and compared with AiratamaCase2 in IsEqual.
        /// </summary>
        private int _style = Settings.Default.FormStyle;
        private double _width;
        private double _length;
        /// <summary>
        /// Holds top-left corners, one per place the label is repeated; DrawLabel draws the shape
        /// once for each entry.
        /// </summary>
        private List<PointD> _locations = new List<PointD>();
        private double _caliber;
        private double _radius;
        private List<FormdataDeco> _decos = new List<FormdataDeco>();
        /// <summary>
        /// Nodes that IsEqual compares only when Style is AiratamaCase2; ChangePortrait and
        /// ChangeUnit transform them relative to the label.
        /// </summary>
        private List<PointD> _bezierData = new List<PointD>();

        #endregion

        #region プロパティ

        public int Style
        {
            get
            {
                return _style;
            }
            set
            {
                // An unchanged value skips the update cycle entirely, so assigning the same value
                // raises nothing. The other scalar setters follow the same rule.
                if (value != _style)
                {
                    BeginUpdate();
                    _style = value;
                    EndUpdate(true);
                }
            }
        }
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                if (value != _width)
                {
                    BeginUpdate();
                    _width = value;
                    EndUpdate(true);
                }
            }
        }
        public double Length
        {
            get
            {
                return _length;
            }
            set
            {
                if (value != _length)
                {
                    BeginUpdate();
                    _length = value;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// Built on each read from Width and Length, so Size.Width is Width and Size.Height is
        /// Length. ChangePortrait relies on this when it swaps them.
        /// </summary>
        public SizeD Size
        {
            get
            {
                return new SizeD(_width, _length);
            }
        }
        public List<PointD> Locations
        {
            get
            {
                // The getter hands out the live list, so edits made through it raise no update.
                // The copy constructor and the deserialization constructor fill the lists this
                // way.
                return _locations;
            }
            set
            {
                // List setters compare by reference and copy the items into the existing list, so
                // the instance the getter returns never changes. Assigning the list to itself is
                // skipped, because Clear would otherwise empty it before the copy.
                if (value != _locations)
                {
                    BeginUpdate();
                    _locations.Clear();
                    _locations.AddRange(value.ToArray());
                    EndUpdate(true);
                }
            }
        }
        public double Caliber
        {
            get
            {
                return _caliber;
            }
            set
            {
                if (value != _caliber)
                {
                    BeginUpdate();
                    _caliber = value;
                    EndUpdate(true);
                }
            }
        }
        public double Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                if (value != _radius)
                {
                    BeginUpdate();
                    _radius = value;
                    EndUpdate(true);
                }
            }
        }
        public List<FormdataDeco> Decos
        {
            get
            {
                return this._decos;
            }
            set
            {
                if (value != _decos)
                {
                    BeginUpdate();
                    _decos.Clear();
                    _decos.AddRange(value.ToArray());
                    EndUpdate(true);
                }
            }
        }
        public List<PointD> BezierData
        {
            get
            {
                return this._bezierData;
            }
            set
            {
                if (value != _bezierData)
                {
                    BeginUpdate();
                    _bezierData.Clear();
                    _bezierData.AddRange(value.ToArray());
                    EndUpdate(true);
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SheetLabel()
            : base()
        {
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source"></param>
        protected SheetLabel(SheetLabel source)
            : base(source)
        {
            // Scalars are copied through the setters, so each value that differs from the initial
            // one goes through BeginUpdate/EndUpdate(true). The lists are filled through their
            // getters, which raise nothing.
            this.Style = source.Style;
            this.Width = source.Width;
            this.Length = source.Length;
            this.Caliber = source.Caliber;
            this.Radius = source.Radius;

            Locations.Clear();
            foreach (PointD pos in source.Locations)
            {
                Locations.Add(pos);
            }
            Decos.Clear();
            foreach (FormdataDeco oldDeco in source.Decos)
            {
                // Each decoration is rebuilt from its type, start, end and radius fields, so the
                // copy holds its own FormdataDeco entries.
                FormdataDeco deco = new FormdataDeco();
                deco.type = oldDeco.type;
                deco.start = oldDeco.start;
                deco.end = oldDeco.end;
                deco.radius = oldDeco.radius;

                Decos.Add(deco);
            }
            BezierData.Clear();
            foreach (PointD node in source.BezierData)
            {
                BezierData.Add(node);
            }
        }

        /// <summary>
        /// Returns a separate label built by the copy constructor; changing the clone's lists
        /// leaves this label's lists untouched.
        /// </summary>
        public SheetLabel Clone()
        {
            return new SheetLabel(this);
        }
        /// <summary>
        /// カレントバージョンを示すバージョン情報
        /// </summary>
        public System.Version CurrentVersion
        {
            get
            {
                // Written under SheetLabel_Version by GetObjectData and checked when reading.
                return new System.Version(1, 0);
            }
        }
        /// <summary>
        /// Reads the same keys that GetObjectData writes, using the base default constructor. If
        /// the stored version were below 1.0, every field would keep its initial value, including
        /// Style from settings. The stored arrays are copied into the existing list instances.
        /// </summary>
        protected SheetLabel(SerializationInfo info, StreamingContext context)
        {
            System.Version currentVersion = (System.Version)info.GetValue("SheetLabel_Version", typeof(System.Version));
            if (currentVersion >= new System.Version(1, 0))
            {
                this.Style = (int)info.GetValue("Style", typeof(int));
                this.Width = (double)info.GetValue("Width", typeof(double));
                this.Length = (double)info.GetValue("Length", typeof(double));

                this.Caliber = (double)info.GetValue("Caliber", typeof(double));
                this.Radius = (double)info.GetValue("Radius", typeof(double));

                Locations.Clear();
                Locations.AddRange((PointD[])info.GetValue("Locations", typeof(PointD[])));
                Decos.Clear();
                Decos.AddRange((FormdataDeco[])info.GetValue("Decos", typeof(FormdataDeco[])));
                BezierData.Clear();
                BezierData.AddRange((PointD[])info.GetValue("BezierData", typeof(PointD[])));
            }
        }
        /// <summary>
        /// Each list is written as an array under its own key, so the reader can cast it back with
        /// a single GetValue per list.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SheetLabel_Version", this.CurrentVersion);
            info.AddValue("Style", this.Style);
            info.AddValue("Width", this.Width);
            info.AddValue("Length", this.Length);

            info.AddValue("Caliber", this.Caliber);
            info.AddValue("Radius", this.Radius);

            info.AddValue("Locations", this.Locations.ToArray());
            info.AddValue("Decos", this.Decos.ToArray());
            info.AddValue("BezierData", this.BezierData.ToArray());
        }
        #endregion

        #region その他メソッド

        /// <summary>
        /// サイズ、描画位置を変える
        /// </summary>
        /// <param name="baseSize"></param>
        public void ChangePortrait(SizeD baseSize, bool reverse)
        {
            // Gives the label a quarter turn. Width and Length are swapped directly on the fields,
            // so no update cycle is raised, and sideInfo keeps the pre-swap size for the math
            // below.
            SizeD sideInfo = this.Size;
            this._width = sideInfo.Height;
            this._length = sideInfo.Width;

            //描画座標を本来と逆に保存
            List<PointD> orgLocations = new List<PointD>();
            orgLocations.AddRange(this.Locations.ToArray());
            this.Locations.Clear();

            if (!reverse)
            {
                foreach (PointD pos in orgLocations)
                {
                    // Each corner (x, y) becomes (base height − (y + old length), x). For example,
                    // with page height 297 and a label 50 wide and 30 long at (10, 20), the new
                    // corner is (297 − 50, 10) = (247, 10), and the label is now 30 wide and 50
                    // long.
                    PointD newPos = new PointD(baseSize.Height - (pos.Y + sideInfo.Height), pos.X);
                    this.Locations.Add(newPos);
                }
            }
            else
            {
                // FixPaperChangePortrait rebuilds the positions as a grid, appends them to
                // Locations itself, and returns the size it was given. So sideInfo is still the
                // pre-swap size here.
                sideInfo = this.FixPaperChangePortrait(sideInfo, orgLocations);
            }
            orgLocations.Clear();

            //印紙の模様に関する設定
            for (int i = 0; i < this.Decos.Count; i++)
            {
                // Decorations are turned with the pre-swap size and the same direction flag, so
                // they stay aligned with the turned outline.
                this.Decos[i] = FormdataDeco.ChangePortrait(this.Decos[i], sideInfo, reverse);
            }

            //頂点のみ保存
            List<PointD> nodeListOld = new List<PointD>();
            nodeListOld.AddRange(this.BezierData.ToArray());
            this.BezierData.Clear();

            if (!reverse)
            {
                foreach (PointD pos in nodeListOld)
                {
                    // Bezier nodes are relative to the label: (x, y) becomes (old length − y, x).
                    // With a length of 30, (5, 10) becomes (20, 5).
                    PointD newPos = new PointD(sideInfo.Height - pos.Y, pos.X);
                    this.BezierData.Add(newPos);
                }
            }
            else
            {
                foreach (PointD pos in nodeListOld)
                {
                    // Here (x, y) becomes (y, old width − x); with a width of 50, (5, 10) becomes
                    // (10, 45).
                    PointD newPos = new PointD(pos.Y, sideInfo.Width - pos.X);
                    this.BezierData.Add(newPos);
                }
            }
            nodeListOld.Clear();
        }
        /// <summary>
        /// Lays the labels out again as a grid after a turn, and needs at least one location
        /// because the first entry is read unconditionally. kirikae1 counts how often Y reaches a
        /// new maximum and kirikae2 how often X does. Runs of kirikae1 + 1 labels are then placed
        /// along X before wrapping one step along Y. Positions are appended to Locations, and
        /// orgSize is returned unchanged.
        /// </summary>
        private SizeD FixPaperChangePortrait(SizeD orgSize, List<PointD> orgLocations)
        {
            int kirikae1 = 0;
            int kirikae2 = 0;

            double prePoint = orgLocations[0].X;
            double preMaxPoint = orgLocations[0].Y;
            for (int i = 1; i < orgLocations.Count; i++)
            {
                PointD pos = orgLocations[i];
                if (prePoint < pos.X)
                {
                    kirikae2++;
                    prePoint = pos.X;
                }
                if (preMaxPoint < pos.Y)
                {
                    kirikae1++;
                    preMaxPoint = pos.Y;
                }
            }

            int m = 0;
            int n = 0;
            double stOffsetY = orgLocations[0].Y;
            double stX = orgLocations[0].X;

            double margineY = 0;
            double margineX = 0;

            if (kirikae1 > 0)
            {
                // The gap from the first label's right edge to the second label's X is floored at
                // zero. It widens each step along Y after a wrap.
                margineX = orgLocations[1].X - (stX + orgSize.Width);
                if (margineX < 0)
                {
                    margineX = 0;
                }
            }
            // Measured from the first label's bottom edge to the entry at index kirikae2 + 1, and
            // only when that index exists. It is floored at zero and widens each step along X
            // within a run.
            if (kirikae2 > 0 && kirikae2 + 1 < orgLocations.Count)
            {
                margineY = orgLocations[kirikae2 + 1].Y - (stOffsetY + orgSize.Height);
                if (margineY < 0)
                {
                    margineY = 0;
                }
            }

            double addY = 0;
            double addX = 0;
            foreach (PointD pos in orgLocations)
            {
                // For example, take a label 50 wide and 30 long with corners (10,20), (10,60),
                // (70,20) and (70,60). This gives kirikae1 = 1 and kirikae2 = 1, and both gaps
                // come out negative and become 0. The new corners are therefore (20,10), (50,10),
                // (20,60) and (50,60).
                PointD newPos = new PointD((orgSize.Height + addY) * m + stOffsetY, (orgSize.Width + addX) * n + stX);
                // The gap applies only from the second entry of a run on. A wrap resets addY, so
                // each run starts again at stOffsetY.
                if (m < kirikae1)
                {
                    m++;
                    addY = margineY;
                }
                else
                {
                    m = 0;
                    n++;
                    addX = margineX;
                    addY = 0;
                }
                this.Locations.Add(newPos);
            }
            return orgSize;
        }
        /// <summary>
        /// Converts every length from beforeUnit to afterUnit by writing the fields directly, so no
        /// update cycle is raised. Both point lists are rebuilt through one scratch list, because a
        /// list cannot change while foreach walks it, and the scratch list is cleared between the
        /// two uses.
        /// </summary>
        public void ChangeUnit(EvvoDex.Core.Common.UnitType afterUnit, EvvoDex.Core.Common.UnitType beforeUnit)
        {
            this._width = UnitTypeConverter.ToValue(afterUnit, beforeUnit, this._width);
            this._length = UnitTypeConverter.ToValue(afterUnit, beforeUnit, this._length);

            List<PointD> posListOld = new List<PointD>();
            foreach (PointD pos in this._locations)
            {
                PointD posNew = new PointD(UnitTypeConverter.ToValue(afterUnit, beforeUnit, pos.X), UnitTypeConverter.ToValue(afterUnit, beforeUnit, pos.Y));
                posListOld.Add(posNew);
            }
            this._locations.Clear();
            this._locations.AddRange(posListOld.ToArray());
            posListOld.Clear();

            this._caliber = UnitTypeConverter.ToValue(afterUnit, beforeUnit, this._caliber);
            this._radius = UnitTypeConverter.ToValue(afterUnit, beforeUnit, this._radius);

            for (int i = 0; i < this._decos.Count; i++)
            {
                // Each decoration converts itself via FormdataDeco.ChangeUnit, and the result
                // replaces the entry in place.
                this._decos[i] = FormdataDeco.ChangeUnit(_decos[i], afterUnit, beforeUnit);
            }

            foreach (PointD pos in this._bezierData)
            {
                PointD posNew = new PointD(UnitTypeConverter.ToValue(afterUnit, beforeUnit, pos.X), UnitTypeConverter.ToValue(afterUnit, beforeUnit, pos.Y));
                posListOld.Add(posNew);
            }
            this._bezierData.Clear();
            this._bezierData.AddRange(posListOld.ToArray());
            posListOld.Clear();
        }
        /// <summary>
        /// 料金欄表示オブジェクト作成メソッド印紙ページラベル。最低限必要な描画の共通化
        /// </summary>
        /// <param name="drawing"></param>
        public virtual void Render(EvvoDex.Core.Common.Drawing drawing)
        {
            // Draws at every stored location with the default black pen, no fill brush, and the
            // decorations.
            this.DrawLabel(drawing, false, PointD.Empty, null, false,true);
        }
        /// <summary>
        /// 料金欄単体での後方互換
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bPoint"></param>
        /// <param name="basePoint"></param>
        /// <param name="linePen"></param>
        /// <param name="paintSurface"></param>
        /// <param name="drawDeco"></param>
        public void DrawLabel(EvvoDex.Core.Common.Drawing drawing, bool bPoint, PointD basePoint, Pen linePen, bool paintSurface, bool drawDeco)
        {
            // Without linePen a black pen is used. The brush is White only when paintSurface is
            // set and null otherwise.
            Pen pen = new Pen(Colors.Black);
            if (linePen != null)
            {
                pen = linePen;
            }

            Brush brush = null;
            if (paintSurface)
            {
                brush = (Brush)Brushes.White;
            }

            // Bounds start at the origin with the label's size. With bPoint set, the shape is
            // drawn once, moved to basePoint, and Locations is ignored.
            RectD bounds = new RectD(PointD.Empty, this.Size);
            if (bPoint)
            {
                bounds.Offset(basePoint);
                LabelDraw(drawing, brush, pen, bounds, this.Style);
                if (drawDeco)
                {
                    foreach (FormdataDeco deco in this.Decos)
                    {
                        deco.Render(drawing, bounds.TopLeft, null);
                    }
                }
            }
            else
            {
                // Otherwise the same bounds are moved to each location in turn, so an empty
                // Locations list draws nothing. Decorations are drawn relative to each top-left
                // corner.
                foreach (PointD offset in this.Locations)
                {
                    //座標が変わるたびに描画位置を設定し直す
                    bounds.Location = offset;

                    //料金欄と仕切り線の描画
                    LabelDraw(drawing, brush, pen, bounds, this.Style);

                    //模様の描画
                    if (drawDeco)
                    {
                        foreach (FormdataDeco deco in this.Decos)
                        {
                            deco.Render(drawing, bounds.TopLeft, null);
                        }
                    }
                }
            }
        }
        private void LabelDraw(EvvoDex.Core.Common.Drawing drawing, Brush brush, Pen pen, RectD bounds, int style)
        {
            // Only Rect, Circle and RoundRect draw an outline here; any other value, AiratamaCase2
            // included, falls to default and draws nothing. RoundRect uses Radius for both corner
            // radii, and Circle fits an ellipse to the bounds.
            FormStyle formStyle = (FormStyle)style;
            switch (formStyle)
            {
                case FormStyle.Rect:
                    drawing.DrawRectangle(brush, pen, bounds);
                    break;
                case FormStyle.Circle:
                    drawing.DrawEllipse(brush, pen, bounds);
                    break;
                case FormStyle.RoundRect:
                    drawing.DrawRoundRectangle(brush, pen, bounds, this.Radius, this.Radius);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// ラベルが一緒か調べる印紙ページラベル
        /// </summary>
        /// <param name="sheetLabel"></param>
        /// <returns></returns>
        public bool IsEqual(SheetLabel sheetLabel)
        {
            // Compares field by field in a fixed order. Once result is false, every later &&
            // short-circuits and the list loops are skipped by their guards.
            bool result = true;

            result = result && Style == sheetLabel.Style;
            result = result && Width == sheetLabel.Width;
            result = result && Length == sheetLabel.Length;

            if (result)
            {
                result = result && Locations.Count == sheetLabel.Locations.Count;
                if (result)
                {
                    for (int i = 0; i < Locations.Count; i++)
                    {
                        // Points are compared pairwise by index with PointD's == operator, so the
                        // same points in another order count as different.
                        result = result && Locations[i] == sheetLabel.Locations[i];
                    }
                }
            }

            result = result && Caliber == sheetLabel.Caliber;
            result = result && Radius == sheetLabel.Radius;

            if (result)
            {
                result = result && Decos.Count == sheetLabel.Decos.Count;

                if (result)
                {
                    for (int i = 0; i < Decos.Count; i++)
                    {
                        result = result && Decos[i].IsEqual(sheetLabel.Decos[i]);
                    }
                }
            }

            // Bezier nodes count only for the AiratamaCase2 style; for any other style, two labels
            // with different nodes still compare equal.
            if (result && Style == (int)FormStyle.AiratamaCase2)
            {
                result = result && BezierData.Count == sheetLabel.BezierData.Count;

                if (result)
                {
                    for (int i = 0; i < BezierData.Count; i++)
                    {
                        result = result && BezierData[i] == sheetLabel.BezierData[i];
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
