using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Documents;
using Drawing = EvvoDex.Core.Common.Drawing;
using Layout = EvvoDex.Template.Documents.Layout;

namespace EvvoDex.Template
{
    /// <summary>
    /// フォームのタブごとに、ページのビュー（PageView）とルーラーを持ちます。
    /// 表示倍率、元に戻す・やり直しのページの控え、貼り付け位置を扱います。
    /// </summary>
    public class ViewHost : TabPage
    {
        #region member value

        /// <summary>
        /// 元に戻すことのできる操作の数
        /// </summary>
        private const int UndoLimit = 20;

        private readonly PageView _pageView;
        private readonly RulerControl _rulerCorner;
        private readonly RulerControl _rulerHorizontal;
        private readonly RulerControl _rulerVertical;

        private PageCollection _pages;
        private Page _page;
        private Layout _curLayout;
        private bool _isSheet;
        private bool _rulerVisible;
        private bool _isModified;

        // 元に戻す・やり直しのページの控え（最後が最新）
        private readonly List<Page> _undoPages = new List<Page>();
        private readonly List<Page> _redoPages = new List<Page>();

        #endregion

        #region event

        /// <summary>
        /// 表示倍率や表示位置（ビューの変換）が変わったときに発生します。
        /// </summary>
        public event EventHandler ZoomRatioChanged;

        /// <summary>
        /// スクロールや表示の更新のときに発生します。
        /// </summary>
        public event EventHandler ZoomShowUpdate;

        /// <summary>
        /// ビュー上のマウスの位置（ページの座標）が変わったときに発生します。
        /// </summary>
        public event MouseLocationChangedEventHandler MouseLocationChanged;

        /// <summary>
        /// マウスを動かさずにビューがスクロールしたときなど、マウスの位置を改めて知らせるときに発生します。sender はビューです。
        /// </summary>
        public event MouseEventHandler MousePositionChanged;

        /// <summary>
        /// ビューにドラッグが入ったときに発生します。sender はビューです。
        /// </summary>
        public event DragEventHandler ViewDragEnter;

        /// <summary>
        /// ビューにドロップされたときに発生します。sender はビューです。
        /// </summary>
        public event DragEventHandler ViewDragDrop;

        /// <summary>
        /// ビューがフォーカスを得たときに発生します。
        /// </summary>
        public event EventHandler ViewFocusedOn;

        /// <summary>
        /// ビューがフォーカスを失ったときに発生します。
        /// </summary>
        public event EventHandler ViewFocusedOff;

        #endregion

        #region constructor

        /// <summary>
        /// ページを持たないビューを初期化します。表示するページは Page で設定します。
        /// </summary>
        public ViewHost()
        {
            // Layout is suspended while the controls are added. ResumeLayout(false) skips the
            // pending pass, and LayoutControls places the rulers and the view itself.
            this.SuspendLayout();
            this.Dock = DockStyle.Fill;
            this.Margin = Padding.Empty;
            this.Padding = Padding.Empty;
            this.BackColor = SystemColors.AppWorkspace;

            _rulerCorner = new RulerControl(RulerType.Corner);
            _rulerHorizontal = new RulerControl(RulerType.Horizontal);
            _rulerVertical = new RulerControl(RulerType.Vertical);

            _pageView = new PageView();
            _pageView.AllowDrop = true;
            _pageView.TabStop = true;
            // A change of the view's transform moves the rulers and is passed on as
            // ZoomRatioChanged.
            _pageView.MatrixChanged += new EventHandler(PageView_MatrixChanged);
            _pageView.ShowUpdate += new EventHandler(PageView_ShowUpdate);
            _pageView.MouseMove += new MouseEventHandler(PageView_MouseMove);
            _pageView.MousePositionChanged += new MouseEventHandler(PageView_MousePositionChanged);
            _pageView.DragEnter += new DragEventHandler(PageView_DragEnter);
            _pageView.DragDrop += new DragEventHandler(PageView_DragDrop);
            _pageView.GotFocus += new EventHandler(PageView_GotFocus);
            _pageView.LostFocus += new EventHandler(PageView_LostFocus);
            _pageView.MouseDown += new MouseEventHandler(PageView_MouseDown);

            // The view and the rulers never overlap, because LayoutControls sets all four bounds.
            this.Controls.Add(_pageView);
            this.Controls.Add(_rulerCorner);
            this.Controls.Add(_rulerHorizontal);
            this.Controls.Add(_rulerVertical);

            // The starting ruler visibility comes from the user settings. The RulerVisible setter
            // only acts on a change, so these fields are set directly here.
            _rulerVisible = UserSettings.Current.RulerVisible;
            _rulerCorner.Visible = _rulerVisible;
            _rulerHorizontal.Visible = _rulerVisible;
            _rulerVertical.Visible = _rulerVisible;

            this.ResumeLayout(false);
            this.LayoutControls();
        }

        #endregion

        #region property

        /// <summary>
        /// ページを表示するビューを取得します。
        /// </summary>
        public PageView ViewControl
        {
            get { return _pageView; }
        }

        /// <summary>
        /// ドキュメントのページの一覧を取得、設定します。
        /// </summary>
        public PageCollection Pages
        {
            get { return _pages; }
            set { _pages = value; }
        }

        /// <summary>
        /// 表示するページを取得、設定します。
        /// 現在のレイアウトが新しいページのものでなければ、同じ番号のレイアウトにします。
        /// </summary>
        public Page Page
        {
            get { return _page; }
            set
            {
                // Null is rejected, so _page never goes back to null once a page has been shown.
                if (value == null) throw new ArgumentNullException("value");
                // This remembers the position of the current layout in the old page. IndexOf gives
                // -1 for a layout not in the list, and Math.Max turns that into 0.
                int layoutIndex = 0;
                if (_page != null && _curLayout != null)
                {
                    layoutIndex = Math.Max(0, _page.LayoutList.IndexOf(_curLayout));
                }
                _page = value;
                // A layout that the new page also holds is kept. Otherwise the same position is
                // taken, clamped: index 2 on a page with two layouts gives index 1.
                if (_curLayout == null || !_page.LayoutList.Contains(_curLayout))
                {
                    _curLayout = GetLayoutAt(_page, layoutIndex);
                }
                // The last sheet or label mode is applied again to the new page.
                this.SetLayoutSize(_isSheet);
            }
        }

        /// <summary>
        /// 表示するレイアウト（ラベル）を取得、設定します。
        /// </summary>
        public Layout CurLayout
        {
            get { return _curLayout; }
            set
            {
                _curLayout = value;
                this.SetLayoutSize(_isSheet);
            }
        }

        /// <summary>
        /// ビューの内容が変更されたかどうかを取得、設定します。
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }

        /// <summary>
        /// ルーラーを表示するかどうかを取得、設定します。
        /// </summary>
        public bool RulerVisible
        {
            get { return _rulerVisible; }
            set
            {
                // Setting the same value does nothing, which avoids a relayout.
                if (value != _rulerVisible)
                {
                    _rulerVisible = value;
                    _rulerCorner.Visible = value;
                    _rulerHorizontal.Visible = value;
                    _rulerVertical.Visible = value;
                    this.LayoutControls();
                    // The rulers are updated after the layout, because they read the view's new
                    // client size.
                    this.UpdateRulers();
                }
            }
        }

        /// <summary>
        /// 表示倍率の指定方法を取得、設定します。
        /// </summary>
        public ZoomType ZoomType
        {
            get { return _pageView.ZoomType; }
            set { _pageView.ZoomType = value; }
        }

        /// <summary>
        /// 表示倍率（%）を取得、設定します。
        /// </summary>
        public double ZoomRatio
        {
            get { return _pageView.ZoomRatio; }
            set { _pageView.ZoomRatio = value; }
        }

        /// <summary>
        /// 原点の位置を取得、設定します。
        /// </summary>
        public OriginType OriginType
        {
            get { return _pageView.OriginType; }
            set { _pageView.OriginType = value; }
        }

        /// <summary>
        /// 元に戻せるかどうかを取得します。
        /// </summary>
        public bool CanUndo
        {
            get { return _undoPages.Count > 0; }
        }

        /// <summary>
        /// やり直せるかどうかを取得します。
        /// </summary>
        public bool CanRedo
        {
            get { return _redoPages.Count > 0; }
        }

        #endregion

        #region zoom

        /// <summary>
        /// 表示倍率を level 段階上げます。
        /// </summary>
        public void IncrementZoomRatio(int level)
        {
            _pageView.IncrementZoomRatio(level);
        }

        /// <summary>
        /// 表示倍率を level 段階下げます。
        /// </summary>
        public void DecrementZoomRatio(int level)
        {
            _pageView.DecrementZoomRatio(level);
        }

        /// <summary>
        /// ビューに表示する範囲を、シート表示なら用紙、ラベル表示なら現在のラベルの大きさにします。
        /// </summary>
        /// <param name="isSheet">シート表示なら true。</param>
        public void SetLayoutSize(bool isSheet)
        {
            // The mode is stored even when there is no page or paper yet, so a later Page or
            // CurLayout set uses it.
            _isSheet = isSheet;
            if (_page == null || _page.Paper == null)
            {
                return;
            }
            try
            {
                SizeD size = isSheet ? _page.PaperSize : _page.GetLabelSize(_curLayout, null);
                // A zero or negative size leaves the view at its previous page size.
                if (size.Width > 0 && size.Height > 0)
                {
                    _pageView.SetPageSize(_page.PaperUnit, size);
                }
            }
            catch (Exception err)
            {
                // A failure is only logged. The rulers are still brought up to date below.
                Trace.Template.TraceData(TraceEventType.Warning, 0, err);
            }
            this.UpdateRulers();
        }

        /// <summary>
        /// ビューの座標（ピクセル）をページの座標（出力単位）にします。
        /// </summary>
        public PointF GetPF(Point point)
        {
            return _pageView.TransformPointToOutputUnit(point);
        }

        #endregion

        #region undo / redo

        /// <summary>
        /// 変更の前に、今のページの控えを元に戻す控えに加えます。
        /// </summary>
        public void MakeUndo()
        {
            // Call this before the change, so the snapshot holds the state to go back to.
            if (_page == null)
            {
                return;
            }
            Page copy;
            try
            {
                copy = _page.Clone();
            }
            catch (Exception err)
            {
                // If the clone fails, nothing is added and the undo list stays as it was.
                Trace.Template.TraceData(TraceEventType.Warning, 0, err);
                return;
            }
            _undoPages.Add(copy);
            // The oldest snapshots are dropped and disposed first. The 21st MakeUndo removes the
            // one at index 0, leaving 20.
            while (_undoPages.Count > UndoLimit)
            {
                DisposePage(_undoPages[0]);
                _undoPages.RemoveAt(0);
            }
        }

        /// <summary>
        /// 取り消された変更の控え（最後に加えたもの）を捨てます。
        /// </summary>
        public void CancelUndo()
        {
            // With an empty list this does nothing.
            if (_undoPages.Count > 0)
            {
                int last = _undoPages.Count - 1;
                DisposePage(_undoPages[last]);
                _undoPages.RemoveAt(last);
            }
        }

        /// <summary>
        /// やり直しの控えを捨てます（新しい変更があったとき）。
        /// </summary>
        public void ResetRedo()
        {
            ClearPages(_redoPages);
        }

        /// <summary>
        /// 元に戻す・やり直しの控えをすべて捨てます。
        /// </summary>
        public void ResetUndoRedo()
        {
            ClearPages(_undoPages);
            ClearPages(_redoPages);
        }

        /// <summary>
        /// 今のページの控えをやり直しに加え、最後の元に戻す控えを返します。元に戻せないときは null です。
        /// 返したページを表示するのは呼び出し側です（今のページは呼び出し側が捨てます）。
        /// </summary>
        public Page DoEditUndo()
        {
            return Swap(_undoPages, _redoPages);
        }

        /// <summary>
        /// 今のページの控えを元に戻すに加え、最後のやり直しの控えを返します。やり直せないときは null です。
        /// </summary>
        public Page DoEditRedo()
        {
            return Swap(_redoPages, _undoPages);
        }

        /// <summary>
        /// The current page is cloned before anything is removed, so a failed clone leaves both
        /// lists unchanged. The returned page is no longer held in either list.
        /// </summary>
        private Page Swap(List<Page> from, List<Page> to)
        {
            if (from.Count == 0 || _page == null)
            {
                return null;
            }
            Page current;
            try
            {
                current = _page.Clone();
            }
            catch (Exception err)
            {
                Trace.Template.TraceData(TraceEventType.Warning, 0, err);
                return null;
            }
            int last = from.Count - 1;
            Page result = from[last];
            from.RemoveAt(last);
            to.Add(current);
            return result;
        }

        /// <summary>
        /// Each page is disposed before the list is cleared, because these snapshots belong to this
        /// host.
        /// </summary>
        private static void ClearPages(List<Page> pages)
        {
            foreach (Page page in pages)
            {
                DisposePage(page);
            }
            pages.Clear();
        }

        /// <summary>
        /// A failed Dispose is only logged, so ClearPages still goes through the rest of the list.
        /// </summary>
        private static void DisposePage(Page page)
        {
            try
            {
                page.Dispose();
            }
            catch (Exception err)
            {
                Trace.Template.TraceData(TraceEventType.Warning, 0, err);
            }
        }

        #endregion

        #region paste point

        /// <summary>
        /// 貼り付け位置を設定します。
        /// </summary>
        public void SetPastePoint(PointD point, bool isPastePoint)
        {
            _pageView.PastePoint = point;
            _pageView.IsPastePoint = isPastePoint;
        }

        /// <summary>
        /// 貼り付け位置があれば point に入れて true を返します。
        /// </summary>
        public bool GetPastePoint(ref PointD point)
        {
            if (_pageView.IsPastePoint)
            {
                point = _pageView.PastePoint;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 貼り付け位置を消します。
        /// </summary>
        public void DeletePastePoint()
        {
            _pageView.IsPastePoint = false;
            _pageView.PastePoint = PointD.Empty;
        }

        #endregion

        #region reversible frame

        /// <summary>
        /// ページの座標（出力単位）の矩形の枠を、画面上で反転して描きます。同じ矩形をもう一度描くと消えます。
        /// </summary>
        public void DrawReversibleFrame(RectD rect)
        {
            // The page rectangle is converted from double to float and then to client pixels.
            // ControlPaint.DrawReversibleFrame needs screen coordinates.
            Rectangle client = _pageView.TransformRectangleToClient(
                new RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height));
            Rectangle screen = _pageView.RectangleToScreen(client);
            ControlPaint.DrawReversibleFrame(screen, _pageView.BackColor, FrameStyle.Dashed);
        }

        #endregion

        #region layout and rulers

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            this.LayoutControls();
        }

        /// <summary>
        /// ルーラーを上と左に、ビューを残りに並べます。
        /// </summary>
        private void LayoutControls()
        {
            // Layout can arrive before the constructor has created the view, for example while the
            // base TabPage is being built.
            if (_pageView == null)
            {
                return;
            }
            Rectangle area = this.ClientRectangle;
            // A ruler is as thick as a system scroll bar. When the rulers are hidden the thickness
            // is 0, so the view fills the tab.
            int left = _rulerVisible ? SystemInformation.VerticalScrollBarWidth : 0;
            int top = _rulerVisible ? SystemInformation.HorizontalScrollBarHeight : 0;

            _rulerCorner.SetBounds(area.Left, area.Top, left, top);
            // Math.Max keeps widths and heights at 0 or above when the tab is smaller than a
            // ruler.
            _rulerHorizontal.SetBounds(area.Left + left, area.Top, Math.Max(0, area.Width - left), top);
            _rulerVertical.SetBounds(area.Left, area.Top + top, left, Math.Max(0, area.Height - top));
            _pageView.SetBounds(area.Left + left, area.Top + top, Math.Max(0, area.Width - left), Math.Max(0, area.Height - top));
        }

        /// <summary>
        /// ルーラーの目盛りを、ビューに見えているページの範囲（出力単位）に合わせます。
        /// </summary>
        private void UpdateRulers()
        {
            // Nothing is done while the rulers are hidden, before the view has a handle, or while
            // the view has no area.
            if (!_rulerVisible || !_pageView.IsHandleCreated)
            {
                return;
            }
            Size client = _pageView.ClientSize;
            if (client.Width <= 0 || client.Height <= 0)
            {
                return;
            }
            try
            {
                // A ruler's position is the page coordinate at the view's top-left corner, and its
                // scale is the span across the view. If the view shows 10 to 110, the position is
                // 10 and the scale is 100.
                PointF topLeft = _pageView.TransformPointToOutputUnit(Point.Empty);
                PointF bottomRight = _pageView.TransformPointToOutputUnit(new Point(client.Width, client.Height));

                _rulerHorizontal.RulerPosition = topLeft.X;
                _rulerHorizontal.RulerScale = bottomRight.X - topLeft.X;
                _rulerVertical.RulerPosition = topLeft.Y;
                _rulerVertical.RulerScale = bottomRight.Y - topLeft.Y;
            }
            catch (Exception err)
            {
                Trace.Template.TraceData(TraceEventType.Warning, 0, err);
            }
        }

        private static Layout GetLayoutAt(Page page, int index)
        {
            LayoutCollection layouts = page.LayoutList;
            // A page without layouts gives null.
            if (layouts == null || layouts.Count == 0)
            {
                return null;
            }
            // The index is clamped to 0 through Count - 1, so -1 gives 0 and 5 with three layouts
            // gives 2.
            index = Math.Max(0, Math.Min(index, layouts.Count - 1));
            return layouts[index];
        }

        #endregion

        #region event handler

        private void PageView_MatrixChanged(object sender, EventArgs e)
        {
            // The rulers are moved before the event is raised, so handlers already see the new
            // rulers.
            this.UpdateRulers();
            if (this.ZoomRatioChanged != null)
            {
                this.ZoomRatioChanged(this, EventArgs.Empty);
            }
        }

        private void PageView_ShowUpdate(object sender, EventArgs e)
        {
            this.UpdateRulers();
            // The view is repainted on every show update, not only on a change of its transform.
            _pageView.Invalidate();
            if (this.ZoomShowUpdate != null)
            {
                this.ZoomShowUpdate(this, EventArgs.Empty);
            }
        }

        private void PageView_MouseMove(object sender, MouseEventArgs e)
        {
            PointF pos = _pageView.TransformPointToOutputUnit(e.Location);
            // The rulers' mouse marks are only set while the rulers are visible. The position
            // event is always raised.
            if (_rulerVisible)
            {
                _rulerHorizontal.MousePos = pos.X;
                _rulerVertical.MousePos = pos.Y;
            }
            if (this.MouseLocationChanged != null)
            {
                this.MouseLocationChanged(this, new MouseLocationChangedEventArgs(pos.X, pos.Y));
            }
        }

        private void PageView_MousePositionChanged(object sender, MouseEventArgs e)
        {
            if (this.MousePositionChanged != null)
            {
                // The view's own sender and arguments are passed on unchanged.
                this.MousePositionChanged(sender, e);
            }
        }

        private void PageView_DragEnter(object sender, DragEventArgs e)
        {
            if (this.ViewDragEnter != null)
            {
                this.ViewDragEnter(sender, e);
            }
        }

        private void PageView_DragDrop(object sender, DragEventArgs e)
        {
            if (this.ViewDragDrop != null)
            {
                this.ViewDragDrop(sender, e);
            }
        }

        private void PageView_GotFocus(object sender, EventArgs e)
        {
            if (this.ViewFocusedOn != null)
            {
                this.ViewFocusedOn(this, EventArgs.Empty);
            }
        }

        private void PageView_LostFocus(object sender, EventArgs e)
        {
            if (this.ViewFocusedOff != null)
            {
                this.ViewFocusedOff(this, EventArgs.Empty);
            }
        }

        private void PageView_MouseDown(object sender, MouseEventArgs e)
        {
            // クリックでビューにキー入力を向ける。
            if (!_pageView.Focused)
            {
                // The view takes the focus on a click, which raises ViewFocusedOn through
                // GotFocus.
                _pageView.Focus();
            }
        }

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The undo and redo snapshots are disposed here. The shown page and Pages are left
                // to their owners.
                ResetUndoRedo();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
