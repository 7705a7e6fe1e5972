/*
 * A zoomable, scrollable drawing surface that maps page coordinates to client pixels through one
 * shared transform, _matrix, built in UpdateViewSettings from the page size, origin corner, zoom
 * mode and client size. Paint handlers draw in page coordinates because OnPaint installs that
 * transform. Scrolling by keys, the wheel or the scroll bars all goes through OnScroll, which
 * updates _scrollPosition and shifts the transform by the scrolled distance. Zoom changes re-run
 * UpdateViewSettings, which re-centres the scroll on the desk, so zoom-about-a-point callers
 * measure the page point before and after and scroll back by the difference. The Transform*
 * helpers convert between the two spaces using the screen DPI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.CFTBarcode;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Core.Parts;
using Drawing = EvvoDex.Core.Common.Drawing;

namespace EvvoDex.Template
{
    public partial class PageView : UserControl
    {
        #region member value

        // view origin
        private OriginType _originType = OriginType.TopLeft;

        // zoom settings
        private ZoomType _zoomType = ZoomType.FitBoth;
        /// <summary>
        /// Zoom is kept as a percentage; UpdateViewSettings divides it by 100 to get the scale
        /// factor.
        /// </summary>
        private double _zoomRatio = 100.0;
        /// <summary>
        /// The settings minimum is also the lowest value MinimumZoomRatio will accept later.
        /// </summary>
        private double _minZoomRatio = Properties.Settings.Default.ZoomRatio_Minimum;
        private double _maxZoomRatio = Properties.Settings.Default.ZoomRatio_Maximum;
        private double _deltaZoomRatio = Properties.Settings.Default.ZoomRatio_Delta;

        /// <summary>
        /// These start out in millimetres and are converted to output units in the constructor;
        /// SetPageSize replaces both later.
        /// </summary>
        private SizeD _pageSize = new SizeD(100.0, 100.0);
        private SizeD _deskSize = new SizeD(120.0, 120.0);

        // matrix and scroll offset
        private Matrix _matrix;

        // stamp settings
        private bool _isPastePoint = false;
        private PointD _pastePoint = PointD.Empty;
        /// <summary>
        /// Page point that sat at the client origin when the last Bounds layout ran;
        /// OnClientSizeChanged compares it with the new one to keep that point in place.
        /// </summary>
        private PointF beforePoint = PointF.Empty;
        /// <summary>
        /// Set by OnLayout on the first Bounds layout that yields a non-empty origin point, so the
        /// next client-size change does not scroll; OnClientSizeChanged clears it again.
        /// </summary>
        private bool prohibitScroll = false;
        /// <summary>
        /// Scroll offset in pixels as positive values, unlike the negative values the
        /// AutoScrollPosition getter returns. It stays at -1 until UpdateViewSettings first sets
        /// it, and OnScroll keeps it in step afterwards.
        /// </summary>
        private PointD _scrollPosition = new PointD(-1.0f, -1.0f);

        // scroll manage timer
        private Timer _scrollTimer = null;

        // Mono lays out at once inside the AutoScroll setters; OnLayout must not re-enter UpdateViewSettings then.
        private bool _inViewUpdate = false;

        #endregion

        #region property

        /// <summary>
        /// Switching the origin corner moves where the page sits relative to the transform, so the
        /// whole view is rebuilt, but only when the value actually changes.
        /// </summary>
        public OriginType OriginType
        {
            get { return _originType; }
            set
            {
                if (value != _originType)
                {
                    _originType = value;
                    this.UpdateViewSettings();
                }
            }
        }

        /// <summary>
        /// Unlike the other setters this always rebuilds the view, so setting a fit mode again
        /// re-fits the page to the current client size.
        /// </summary>
        public ZoomType ZoomType
        {
            get { return _zoomType; }
            set
            {
                _zoomType = value;
                this.UpdateViewSettings();
            }
        }

        /// <summary>
        /// The value is clamped and rounded before it is compared, so a request outside the limits
        /// that rounds to the current ratio triggers no update.
        /// </summary>
        public double ZoomRatio
        {
            get { return _zoomRatio; }
            set
            {
                double val = this.NormalizeZoomRatio(value);
                if (val != _zoomRatio)
                {
                    _zoomRatio = val;
                    this.UpdateViewSettings();
                }
            }
        }

        /// <summary>
        /// Clamps to the current limits, then rounds to two decimals. With a maximum of 800,
        /// 1234.567 becomes 800; 87.456 becomes 87.46.
        /// </summary>
        protected double NormalizeZoomRatio(double ratio)
        {
            ratio = Math.Max(ratio, this.MinimumZoomRatio);
            ratio = Math.Min(ratio, this.MaximumZoomRatio);
            return Math.Round(ratio, 2);
        }

        /// <summary>
        /// The new minimum may not be below the settings floor or above the current maximum. After
        /// it changes, the current ratio is pushed up to it through the ZoomRatio setter, which
        /// rebuilds the view only if the ratio moved.
        /// </summary>
        public double MinimumZoomRatio
        {
            get { return _minZoomRatio; }
            set
            {
                if (value < Properties.Settings.Default.ZoomRatio_Minimum ||
                    value > this.MaximumZoomRatio)
                    throw new ArgumentOutOfRangeException();

                if (value != _minZoomRatio)
                {
                    _minZoomRatio = value;
                    this.ZoomRatio = Math.Max(this.ZoomRatio, this.MinimumZoomRatio);
                }
            }
        }

        /// <summary>
        /// Must not fall below the current minimum; a lowered maximum pulls the current ratio down
        /// through the ZoomRatio setter.
        /// </summary>
        public double MaximumZoomRatio
        {
            get { return _maxZoomRatio; }
            set
            {
                if (value < this.MinimumZoomRatio)
                    throw new ArgumentOutOfRangeException();

                if (value != _maxZoomRatio)
                {
                    _maxZoomRatio = value;
                    this.ZoomRatio = Math.Min(this.ZoomRatio, this.MaximumZoomRatio);
                }
            }
        }

        /// <summary>
        /// Step size used by the increment and decrement methods; it is multiplied by their level
        /// argument.
        /// </summary>
        public double DeltaZoomRatio
        {
            get { return _deltaZoomRatio; }
            set
            {
                if (value != _deltaZoomRatio)
                {
                    _deltaZoomRatio = value;
                }
            }
        }

        /// <summary>
        /// The zoom type is written to the field rather than through the ZoomType setter, so only
        /// the ZoomRatio setter triggers a rebuild. If the clamped ratio is unchanged, for example
        /// at the maximum, no rebuild runs even though the type became Ratio.
        /// </summary>
        public void IncrementZoomRatio(int level)
        {
            if (_zoomType != ZoomType.Ratio)
            {
                // force change zoomtype to ratio
                _zoomType = ZoomType.Ratio;
            }

            // With a delta of 10 and level 2, a ratio of 100 becomes 120 before clamping.
            this.ZoomRatio = this.ZoomRatio + this.DeltaZoomRatio * level;
        }

        public void DecrementZoomRatio(int level)
        {
            if (_zoomType != ZoomType.Ratio)
            {
                // force change zoomtype to ratio
                _zoomType = ZoomType.Ratio;
            }

            this.ZoomRatio = this.ZoomRatio - this.DeltaZoomRatio * level;
        }

        /// <summary>
        /// Zooms while keeping the page point under the client centre fixed. The page point at the
        /// centre is measured, the zoom is applied (UpdateViewSettings re-centres the scroll), the
        /// centre is measured again, and the view is scrolled back by the difference.
        /// </summary>
        public void IncrementZoomRatioThis(int level)
        {
            Point clientPoint = new Point
                (this.ClientRectangle.Left + this.ClientRectangle.Width / 2,
                 this.ClientRectangle.Top + this.ClientRectangle.Height / 2);
            PointF pastePoint = this.TransformPointToOutputUnit(clientPoint);
 
            if (_zoomType != ZoomType.Ratio)
            {
                // force change zoomtype to ratio
                _zoomType = ZoomType.Ratio;
            }

            // The invalidation is queued before the zoom, and Update at the end paints once after
            // the corrective scroll.
            this.Invalidate(false);
            this.ZoomRatio = this.ZoomRatio + this.DeltaZoomRatio * level;
            
            clientPoint = new Point
                (this.ClientRectangle.Left + this.ClientRectangle.Width / 2,
                 this.ClientRectangle.Top + this.ClientRectangle.Height / 2);
            PointF pastePoint2 = this.TransformPointToOutputUnit(clientPoint);
            
            // In page units: if the centre showed (50, 40) before and (60, 45) after, the offset
            // is (-10, -5). ScrollWindow scales it to pixels and moves the scroll bars back by
            // that amount.
            SizeD ofsetPoint = new SizeD((double)(pastePoint.X - pastePoint2.X), (double)(pastePoint.Y - pastePoint2.Y));

            this.ScrollWindow(ofsetPoint);
            this.Update();

        }

        /// <summary>
        /// Mirror of IncrementZoomRatioThis with the delta subtracted; the same before-and-after
        /// measurement keeps the client centre on the same page point.
        /// </summary>
        public void DecrementZoomRatioThis(int level)
        {
            Point clientPoint = new Point
                (this.ClientRectangle.Left + this.ClientRectangle.Width / 2,
                 this.ClientRectangle.Top + this.ClientRectangle.Height / 2);
            PointF pastePoint = this.TransformPointToOutputUnit(clientPoint);

            if (_zoomType != ZoomType.Ratio)
            {
                // force change zoomtype to ratio
                _zoomType = ZoomType.Ratio;
            }

            this.Invalidate(false);
            this.ZoomRatio = this.ZoomRatio - this.DeltaZoomRatio * level;

            clientPoint = new Point
                (this.ClientRectangle.Left + this.ClientRectangle.Width / 2,
                 this.ClientRectangle.Top + this.ClientRectangle.Height / 2);
            PointF pastePoint2 = this.TransformPointToOutputUnit(clientPoint);

            SizeD ofsetPoint = new SizeD((double)(pastePoint.X - pastePoint2.X), (double)(pastePoint.Y - pastePoint2.Y));

            this.ScrollWindow(ofsetPoint);
            this.Update();
        }

        /// <summary>
        /// The desk is the scrollable area around the page: each side grows by ten times the page's
        /// longer side. A 210 x 297 page gives 2970 extra, so the desk is 3180 x 3267. Nothing is
        /// rebuilt when the converted size is unchanged.
        /// </summary>
        public void SetPageSize(UnitType unit, SizeD size)
        {
            SizeD converted = Drawing.ToOutputUnit(unit, size);
            if (converted != _pageSize)
            {
                _pageSize = converted;

                double maxSize = Math.Max(converted.Width, converted.Height) * 10.0;
                SizeD desk = converted;
                desk.Width += maxSize;
                desk.Height += maxSize;
                _deskSize = desk;

                this.UpdateViewSettings();
            }
        }

        /// <summary>
        /// Desk rectangle in page coordinates. It starts at the origin, is shifted back by its own
        /// RadiusX/RadiusY, and is then moved by half the page size toward where the origin corner
        /// places the page. That matches the offsets UpdateViewSettings uses for the same corner,
        /// so the desk surrounds the page for every origin type.
        /// </summary>
        public RectD DeskBounds
        {
            get
            {
                RectD bounds = new RectD(0.0, 0.0, _deskSize.Width, _deskSize.Height);

                double diffX = -bounds.RadiusX;
                double diffY = -bounds.RadiusY;
                SizeD radius = new SizeD(_pageSize.Width / 2.0, _pageSize.Height / 2.0);

                switch (this.OriginType)
                {
                    case OriginType.Center:
                        break;
                    case OriginType.TopLeft:
                        diffX += radius.Width;
                        diffY += radius.Height;
                        break;
                    case OriginType.TopRight:
                        diffX -= radius.Width;
                        diffY += radius.Height;
                        break;
                    case OriginType.BottomLeft:
                        diffX += radius.Width;
                        diffY -= radius.Height;
                        break;
                    case OriginType.BottomRight:
                        diffX -= radius.Width;
                        diffY -= radius.Height;
                        break;
                    default:
                        throw new NotSupportedException(this.ZoomType.ToString());
                }

                bounds.Offset(diffX, diffY);
                return bounds;
            }
        }

        /// <summary>
        /// The control's bounds expressed in page coordinates through the inverted transform.
        /// </summary>
        public RectangleF DisplayBounds
        {
            get { return this.TransformRectangleToOutputUnit(this.Bounds); }
        }

        #endregion

        #region event

        public event EventHandler MatrixChanged;
        /// <summary>
        /// Repaints before notifying, so listeners see the view already marked for redraw with the
        /// new transform.
        /// </summary>
        protected void OnMatrixChanged()
        {
            this.Invalidate();

            if (this.MatrixChanged != null)
            {
                this.MatrixChanged(this, EventArgs.Empty);
            }
        }

        // stamp
        public bool IsPastePoint
        {
            get { return _isPastePoint; }
            set { _isPastePoint = value; }
        }
        
        public PointD PastePoint
        {
            get { return _pastePoint; }
            set { _pastePoint = value; }
        }

        /// <summary>
        /// Raised after a scroll shifts the transform, and when a layout reports a Visible change.
        /// </summary>
        public event EventHandler ShowUpdate;
        protected void OnShowUpdate()
        {
            if (this.ShowUpdate != null)
            {
                this.ShowUpdate(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The location goes through the full inverse transform, including translation, while the
        /// size goes through TransformSizeToOutputUnit.
        /// </summary>
        public RectangleF TransformRectangleToOutputUnit(Rectangle rect)
        {
            return new RectangleF(this.TransformPointToOutputUnit(rect.Location),
                                  this.TransformSizeToOutputUnit(rect.Size));
        }

        /// <summary>
        /// Client pixels are first converted to output units at the screen DPI, then mapped through
        /// the inverse of _matrix into page coordinates. A device context is created on each call
        /// only to read the DPI.
        /// </summary>
        public PointF TransformPointToOutputUnit(Point point)
        {
            Graphics g = this.CreateGraphics();
            double dpix = (double)g.DpiX;
            double dpiy = (double)g.DpiY;
            g.Dispose();

            Matrix inverted = _matrix;
            inverted.Invert();

            PointD pos = inverted.Transform(Drawing.ToOutputUnit(dpix, dpiy, new PointD(point.X, point.Y)));
            return new PointF(Convert.ToSingle(pos.X), Convert.ToSingle(pos.Y));
        }

        /// <summary>
        /// Size counterpart of TransformPointToOutputUnit: pixels to output units at the screen
        /// DPI, then the inverted transform.
        /// </summary>
        public SizeF TransformSizeToOutputUnit(Size size)
        {
            Graphics g = this.CreateGraphics();
            double dpix = (double)g.DpiX;
            double dpiy = (double)g.DpiY;
            g.Dispose();

            Matrix inverted = _matrix;
            inverted.Invert();

            SizeD offset = inverted.Transform(Drawing.ToOutputUnit(dpix, dpiy, new SizeD(size.Width, size.Height)));
            return new SizeF(Convert.ToSingle(offset.Width), Convert.ToSingle(offset.Height));
        }

        /// <summary>
        /// Opposite direction to the OutputUnit helpers: page coordinates go through _matrix and
        /// are then converted from output units to pixels, rounded to integers.
        /// </summary>
        public Rectangle TransformRectangleToClient(RectangleF rect)
        {
            Graphics g = this.CreateGraphics();
            double dpix = (double)g.DpiX;
            double dpiy = (double)g.DpiY;
            g.Dispose();

            Matrix m = _matrix;
            RectD bounds = Drawing.ToSpecifiedUnit(dpix, dpiy,
                                                   m.Transform(new RectD(rect.X, rect.Y, rect.Width, rect.Height)));
            return new Rectangle(Convert.ToInt32(bounds.X), Convert.ToInt32(bounds.Y),
                                 Convert.ToInt32(bounds.Width), Convert.ToInt32(bounds.Height));
        }

        /// <summary>
        /// Converts a page point to client pixels through _matrix and the screen DPI, then rounds
        /// to the nearest integer.
        /// </summary>
        public Point TransformPointToClient(PointF point)
        {
            Graphics g = this.CreateGraphics();
            double dpix = (double)g.DpiX;
            double dpiy = (double)g.DpiY;
            g.Dispose();

            Matrix m = _matrix;
            PointD pos = Drawing.ToSpecifiedUnit(dpix, dpiy,
                                                 m.Transform(new PointD(point.X, point.Y)));
            return new Point(Convert.ToInt32(pos.X), Convert.ToInt32(pos.Y));
        }

        /// <summary>
        /// Same page-to-pixel conversion for a size; Convert.ToInt32 rounds each dimension.
        /// </summary>
        public Size TransformSizeToClient(SizeF size)
        {
            Graphics g = this.CreateGraphics();
            double dpix = (double)g.DpiX;
            double dpiy = (double)g.DpiY;
            g.Dispose();

            Matrix m = _matrix;
            SizeD offset = Drawing.ToSpecifiedUnit(dpix, dpiy,
                                                   m.Transform(new SizeD(size.Width, size.Height)));
            return new Size(Convert.ToInt32(offset.Width), Convert.ToInt32(offset.Height));
        }

        public event EventHandler ToolMouseWheel;
        /// <summary>
        /// Fires only when the user setting ViewFrameOnly is on, even if handlers are attached.
        /// </summary>
        protected void OnToolMouseWheel()
        {
            if (UserSettings.Current.ViewFrameOnly && this.ToolMouseWheel != null)
            {
                this.ToolMouseWheel(this, EventArgs.Empty);
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// The Disposed hook stops the timer, and the MouseWheel subscription receives the event
        /// that base.OnMouseWheel raises.
        /// </summary>
        public PageView()
        {
            InitializeComponent();

            this.Disposed += new EventHandler(this.PageView_Disposed);
            this.MouseWheel += new MouseEventHandler(this.PageView_MouseWheel);
            // Ticks every 50 ms but stays off until SetScrollTimer(true).
            _scrollTimer = new Timer();
            _scrollTimer.Tick += new EventHandler(this.PageView_TimerTick);
            _scrollTimer.Interval = 50;
            _scrollTimer.Enabled = false;
            // unit convert
            _pageSize = Drawing.ToOutputUnit(UnitType.Millimeter, _pageSize);
            _deskSize = Drawing.ToOutputUnit(UnitType.Millimeter, _deskSize);

        }

        #endregion

        #region operator

        /// <summary>
        /// Scrolls by an offset given in page units. The offset is scaled through _matrix,
        /// converted to pixels, and added to _scrollPosition for each visible bar. The target is
        /// clamped to 0..(AutoScrollMinSize - ClientSize). OnScroll applies the move to
        /// _scrollPosition and the transform, and AutoScrollPosition is then set from the updated
        /// _scrollPosition.
        /// </summary>
        private void ScrollWindow(SizeD offset)
        {
            Graphics g = this.CreateGraphics();
            double dpix = (double)g.DpiX;
            double dpiy = (double)g.DpiY;
            g.Dispose();

            Matrix m = _matrix;
            offset = Drawing.ToSpecifiedUnit(dpix, dpiy, m.Transform(offset));

            if (this.HScroll)
            {
                // Rounding away from zero keeps positions like 12.5 at 13 rather than 12.
                int oldPos = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                int newPos = (int)Math.Round(_scrollPosition.X + offset.Width, 0, MidpointRounding.AwayFromZero);

                // The largest scroll value is the content size minus the visible size; with
                // content 3000 and client 800 that is 2200.
                int maximum = this.AutoScrollMinSize.Width - this.ClientSize.Width;
                if (newPos < 0)
                {
                    newPos = 0;
                }
                else if (newPos > maximum)
                {
                    newPos = maximum;
                }

                this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, oldPos, newPos, ScrollOrientation.HorizontalScroll));

                Point pos = this.AutoScrollPosition;
                // The AutoScrollPosition getter returns negative values, so the other axis is
                // negated to keep it unchanged; the setter takes positive values.
                this.AutoScrollPosition = new Point((int)_scrollPosition.X, -pos.Y);
            }

            if (this.VScroll)
            {
                int oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                int newPos = (int)Math.Round(_scrollPosition.Y + offset.Height, 0, MidpointRounding.AwayFromZero);

                int maximum = this.AutoScrollMinSize.Height - this.ClientSize.Height;
                if (newPos < 0)
                {
                    newPos = 0;
                }
                else if (newPos > maximum)
                {
                    newPos = maximum;
                }

                this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, oldPos, newPos, ScrollOrientation.VerticalScroll));

                Point pos = this.AutoScrollPosition;
                this.AutoScrollPosition = new Point(-pos.X, (int)_scrollPosition.Y);
            }
        }

        /// <summary>
        /// Re-raises MousePositionChanged with the current cursor position on every tick while the
        /// timer runs, without any real mouse movement.
        /// </summary>
        void PageView_TimerTick(object sender, EventArgs e)
        {
            this.SimulateMouseMove();
        }

        /// <summary>
        /// Start is skipped when the timer is already running; stopping is unconditional.
        /// </summary>
        public void SetScrollTimer(bool start)
        {
            if (start)
            {
                if (!_scrollTimer.Enabled)
                {
                    _scrollTimer.Start();
                }
            }
            else
            {
                _scrollTimer.Stop();
            }
        }

        /// <summary>
        /// Scrolls the view in response to a key. Arrow keys move 5 pixels only when no parts are
        /// selected; otherwise old and new positions both stay 0 and the early return below exits.
        /// PageUp and PageDown move half the client height whatever the selection.
        /// </summary>
        public void ScrollView(Keys keyCode, bool isSelectedParts)
        {
            ScrollEventType eventType = ScrollEventType.ThumbPosition;
            // vertical stays true for Up, Down, PageUp and PageDown, which move the vertical
            // bar. Only Left and Right set it false, and they move the horizontal bar.
            bool vertical = true;
            int oldPos = 0;
            int newPos = 0;

            switch (keyCode)
            {
                case Keys.Up:
                    if (!isSelectedParts)
                    {
                        oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                        newPos = (oldPos - 5);
                    }
                    break;

                case Keys.Left:
                    if (!isSelectedParts)
                    {
                        vertical = false;
                        oldPos = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                        newPos = (oldPos - 5);
                    }
                    break;
                case Keys.Right:
                    if (!isSelectedParts)
                    {
                        vertical = false;
                        oldPos = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                        newPos = (oldPos + 5);
                    }
                    break;
                case Keys.Down:
                    if (!isSelectedParts)
                    {
                        oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                        newPos = (oldPos + 5);
                    }
                    break;

                case Keys.PageUp:
                    oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                    newPos = (oldPos - (this.ClientSize.Height / 2));
                    break;
                case Keys.PageDown:
                    oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                    newPos = (oldPos + (this.ClientSize.Height / 2));
                    break;

                case Keys.End:
                case Keys.Home:
                    return;
                default:
                    return;

            }


            // Catches the selected-parts case and any key that set no movement.
            if (oldPos == newPos)
            {
                return;
            }

            // Horizontal
            if (!vertical && this.HScroll)
            {
                // Clamped as in ScrollWindow. At scroll 3, Left gives -2, which becomes 0.
                int maximum = this.AutoScrollMinSize.Width - this.ClientSize.Width;
                if (newPos < 0)
                {
                    newPos = 0;
                }
                else if (newPos > maximum)
                {
                    newPos = maximum;
                }

                // With ViewFrameOnly, a move that clamping cancels returns here. Otherwise
                // OnScroll is still called, and it ignores equal values.
                if (UserSettings.Current.ViewFrameOnly)
                {
                    if (oldPos == newPos)
                    {
                        return;
                    }
                }

                this.OnScroll(new ScrollEventArgs(eventType, oldPos, newPos, ScrollOrientation.HorizontalScroll));

                Point pos = this.AutoScrollPosition;
                this.AutoScrollPosition = new Point((int)_scrollPosition.X, -pos.Y);
            }
            else if (vertical && this.VScroll)
            {
                int maximum = this.AutoScrollMinSize.Height - this.ClientSize.Height;
                if (newPos < 0)
                {
                    newPos = 0;
                }
                else if (newPos > maximum)
                {
                    newPos = maximum;
                }

                if (UserSettings.Current.ViewFrameOnly)
                {
                    if (oldPos == newPos)
                    {
                        return;
                    }
                }

                this.OnScroll(new ScrollEventArgs(eventType, oldPos, newPos, ScrollOrientation.VerticalScroll));

                Point pos = this.AutoScrollPosition;
                this.AutoScrollPosition = new Point(-pos.X, (int)_scrollPosition.Y);
            }
        }

        /// <summary>
        /// Same key handling and clamping as ScrollView, but nothing is scrolled; it returns the
        /// pixel distance the key would move. With scroll 100, client height 400 and maximum 250,
        /// PageDown targets 300, is clamped to 250, and returns Height 150. Home, End and other
        /// keys return Size.Empty.
        /// </summary>
        public Size GetScrollSize(Keys keyCode, bool isSelectedParts)
        {
            bool vertical = true;
            int oldPos = 0;
            int newPos = 0;
            Size size = Size.Empty;
            switch (keyCode)
            {
                case Keys.Up:
                    if (!isSelectedParts)
                    {
                        oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                        newPos = oldPos-5;
                    }
                    break;

                case Keys.Left:
                    if (!isSelectedParts)
                    {
                        vertical = false;
                        oldPos = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                        newPos = oldPos-5;
                    }
                    break;
                case Keys.Right:
                    if (!isSelectedParts)
                    {
                        vertical = false;
                        oldPos = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                        newPos = oldPos+5;
                    }
                    break;
                case Keys.Down:
                    if (!isSelectedParts)
                    {
                        oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                        newPos = oldPos+5;
                    }
                    break;

                case Keys.PageUp:
                    oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                    newPos = (oldPos - (this.ClientSize.Height / 2));
                    break;
                case Keys.PageDown:
                    oldPos = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                    newPos = (oldPos + (this.ClientSize.Height / 2));
                    break;
                default:
                    return size;
            }

            if (!vertical && this.HScroll)
            {
                int maximum = this.AutoScrollMinSize.Width - this.ClientSize.Width;
                if (newPos < 0)
                {
                    newPos = 0;
                }
                else if (newPos > maximum)
                {
                    newPos = maximum;
                }
                size.Width = newPos - oldPos;
            }
            else if (vertical && this.VScroll)
            {
                int maximum = this.AutoScrollMinSize.Height - this.ClientSize.Height;
                if (newPos < 0)
                {
                    newPos = 0;
                }
                else if (newPos > maximum)
                {
                    newPos = maximum;
                }
                size.Height = newPos - oldPos;
            }
            return size;
        }

        public void SimulateMouseMove()
        {
            this.OnMousePositionChanged();
        }

        public event MouseEventHandler MousePositionChanged;
        /// <summary>
        /// The synthetic event reports the cursor in client pixels with the left button and zero
        /// clicks and wheel delta, whatever the real button state.
        /// </summary>
        protected void OnMousePositionChanged()
        {
            if (this.MousePositionChanged != null)
            {
                Point pos = Control.MousePosition;
                pos = this.PointToClient(pos);

                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 0, pos.X, pos.Y, 0);
                this.MousePositionChanged(this, e);
            }
        }

        public event EventHandler DoubleClickInParts;
        /// <summary>
        /// Public trigger that raises DoubleClickInParts.
        /// </summary>
        public void DoDoubleClickInParts()
        {
            if (this.DoubleClickInParts != null)
            {
                this.DoubleClickInParts(this, EventArgs.Empty);
            }
        }

        #endregion

        #region helper func

        /// <summary>
        /// The caller owns the returned Graphics and should release it through DisposeGraphics.
        /// </summary>
        public Graphics GetGraphics()
        {
            return this.CreateGraphics();
        }

        public void DisposeGraphics(Graphics g)
        {
            g.Dispose();
        }

        #endregion

        #region event handler

        /// <summary>
        /// Receives the MouseWheel event that base.OnMouseWheel raises. Ctrl zooms one step about
        /// the cursor: the page point under the cursor is measured before and after the zoom, and
        /// ScrollWindow moves the view back by the difference. Shift or no modifier syncs the
        /// transform with a scroll bar the base handler has already moved.
        /// </summary>
        void PageView_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                PointF pos = this.TransformPointToOutputUnit(e.Location);

                // Only the sign of the wheel delta matters; one notch or several zoom by a single
                // step.
                if (e.Delta > 0)
                    this.IncrementZoomRatio(1);
                else
                    this.DecrementZoomRatio(1);

                PointF pos2 = this.TransformPointToOutputUnit(e.Location);
                SizeD offset = new SizeD((double)(pos.X - pos2.X), (double)(pos.Y - pos2.Y));
                if (UserSettings.Current.ViewFrameOnly)
                {
                    this.OnToolMouseWheel();
                }

                this.ScrollWindow(offset);
                if (UserSettings.Current.ViewFrameOnly)
                {
                    this.SimulateMouseMove();
                }
            }
            else if (Control.ModifierKeys == Keys.Shift)
            {
                HScrollProperties hscroll = this.HorizontalScroll;
                if (hscroll.Visible)
                {
                    // The base handler has already moved the bar, so hscroll.Value is the new
                    // position and _scrollPosition still holds the old one; OnScroll shifts the
                    // transform by the difference.
                    int oldpos = (int)_scrollPosition.X;
                    int newpos = hscroll.Value;
                    this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, oldpos, newpos, ScrollOrientation.HorizontalScroll));

                    if (UserSettings.Current.ViewFrameOnly)
                    {
                        this.OnToolMouseWheel();
                        this.SimulateMouseMove();
                    }

                }
            }
            else
            {
                VScrollProperties vscroll = this.VerticalScroll;
                if (vscroll.Visible)
                {
                    // Same sync for the vertical bar: the old position comes from _scrollPosition,
                    // the new one from the bar.
                    int oldpos = (int)_scrollPosition.Y;
                    int newpos = vscroll.Value;
                    this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, oldpos, newpos, ScrollOrientation.VerticalScroll));

                    if (UserSettings.Current.ViewFrameOnly)
                    {
                        this.OnToolMouseWheel();
                        this.SimulateMouseMove();
                    }
                }
            }
        }

        /// <summary>
        /// Stops the timer so its ticks do not raise events on a disposed control.
        /// </summary>
        private void PageView_Disposed(object sender, EventArgs e)
        {
            this.SetScrollTimer(false);
        }

        #endregion

        #region override method

        /// <summary>
        /// On a Bounds layout, the page point at the client origin is captured before the base
        /// layout runs, so OnClientSizeChanged can compare against it.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            if (e.AffectedControl != null && e.AffectedProperty != null)
            {
                if (e.AffectedProperty.ToString() == "Bounds")
                {
                    PointF prev = beforePoint;
                    beforePoint = this.TransformPointToOutputUnit(Point.Empty);

                    // The first time the origin maps to a non-empty point after being empty, no
                    // compensating scroll is wanted, so the next client-size change is told to
                    // skip it.
                    if (beforePoint != Point.Empty && prev == Point.Empty)
                    {
                        prohibitScroll = true;
                    }

                }
            }

            base.OnLayout(e);

            if (e.AffectedControl != null && e.AffectedProperty != null)
            {
                // A Visible change raises ShowUpdate and returns without rebuilding the view.
                if (e.AffectedProperty.ToString() == "Visible")
                {
                    OnShowUpdate();
                    return;
                }
            }

            // Any other layout rebuilds the transform and scroll range for the current client
            // size.
            if (!_inViewUpdate) this.UpdateViewSettings();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);

            // Compares the page point now at the client origin with the one OnLayout recorded. In
            // Ratio mode the view scrolls by the difference so the same page point stays at the
            // top-left corner; fit modes are left alone because they re-fit the page.
            PointF cpoint = this.TransformPointToOutputUnit(Point.Empty);

            SizeD pasteSize = new SizeD((double)(beforePoint.X - cpoint.X), (double)(beforePoint.Y - cpoint.Y));
            if (!prohibitScroll && this.ZoomType == ZoomType.Ratio)
            {
                this.ScrollWindow(pasteSize);
            }
            prohibitScroll = false;
            // Makes the control recompute its scroll bars for the new client size after any
            // compensating scroll.
            base.AdjustFormScrollbars(true);
        }

        /// <summary>
        /// Rebuilds the view from scratch. It fits or keeps the zoom, builds _matrix so the page
        /// lands at the client centre, and sets the scroll range to the scaled desk with the
        /// position centred on it. Callers that want to keep a point in view measure before and
        /// after calling this and then scroll back.
        /// </summary>
        protected void UpdateViewSettings()
        {
            // initialize
            Graphics g = this.CreateGraphics();
            double dpix = (double)g.DpiX;
            double dpiy = (double)g.DpiY;
            g.Dispose();

            SizeD pageSize = _pageSize;
            SizeD deskSize = _deskSize;

            SizeD clientSize = new SizeD(this.ClientSize.Width, this.ClientSize.Height);
            // Client size is converted from pixels to output units so it can be compared directly
            // with the page size.
            clientSize = Drawing.ToOutputUnit(dpix, dpiy, clientSize);

            // margin is 20% of pageSize[min]
            double lessSize = Math.Min(pageSize.Width, pageSize.Height);
            // For a 200 x 100 page the margin is 100 / 5 = 20, so the page is fitted as 220 x 120.
            double margin = lessSize / 5.0;
            SizeD truePageSize = pageSize;
            truePageSize.Width += margin;
            truePageSize.Height += margin;

            // calculate ratio and zoom
            double zoomRatio = _zoomRatio;
            // Fit ratios are percentages. A client of 440 x 360 output units against 220 x 120
            // gives 200 for width and 300 for height; FitBoth takes the smaller, 200, so the whole
            // page fits.
            double fitWidthZoom = (clientSize.Width * 100.0) / truePageSize.Width;
            double fitHeightZoom = (clientSize.Height * 100.0) / truePageSize.Height;
            switch (this.ZoomType)
            {
                case ZoomType.FitWidth:
                    if (fitHeightZoom < fitWidthZoom)
                    {
                        fitWidthZoom = (clientSize.Width * 100.0) / truePageSize.Width;
                    }

                    zoomRatio = fitWidthZoom;
                    break;

                case ZoomType.FitHeight:
                    if (fitWidthZoom < fitHeightZoom)
                    {
                        fitHeightZoom = (clientSize.Height * 100.0) / truePageSize.Height;
                    }

                    zoomRatio = fitHeightZoom;
                    break;

                case ZoomType.FitBoth:
                    zoomRatio = Math.Min(fitWidthZoom, fitHeightZoom);
                    break;

                case ZoomType.Ratio:
                    break;

                default:
                    throw new NotSupportedException(this.ZoomType.ToString());
            }

            // The fitted ratio is clamped and rounded like a user value, so a very small or large
            // window stops at the zoom limits. Writing the field directly avoids re-entering the
            // ZoomRatio setter.
            _zoomRatio = this.NormalizeZoomRatio(zoomRatio);

            // calculate ratio
            double ratio = this.ZoomRatio / 100.0;

            double clientCenterX = clientSize.Width / 2.0;
            double clientCenterY = clientSize.Height / 2.0;

            double pageCenterX = pageSize.Width / 2.0;
            double pageCenterY = pageSize.Height / 2.0;

            // solve offset
            switch (this.OriginType)
            {
                // With a centre origin, page (0,0) is already the page centre and needs no offset.
                case OriginType.Center:
                    pageCenterX = 0.0;
                    pageCenterY = 0.0;
                    break;

                case OriginType.TopLeft:
                    // With a top-left origin the page centre is at (+w/2, +h/2), so the negated
                    // half sizes bring it to zero before scaling. The other corners flip only the
                    // axes that start from the page centre.
                    pageCenterX = -pageCenterX;
                    pageCenterY = -pageCenterY;
                    break;

                case OriginType.TopRight:
                    pageCenterY = -pageCenterY;
                    break;

                case OriginType.BottomLeft:
                    pageCenterX = -pageCenterX;
                    break;

                case OriginType.BottomRight:
                    break;

                default:
                    throw new NotSupportedException(this.OriginType.ToString());
            }

            // set matrix
            _matrix.SetIdentity();
            // Applied in this order, a page point is offset by the origin term, scaled by ratio,
            // then shifted by the client centre, so the page centre lands in the middle of the
            // client area.
            _matrix.Translate(pageCenterX, pageCenterY);
            _matrix.Scale(ratio, ratio);
            _matrix.Translate(clientCenterX, clientCenterY);

            // normalize scroll values
            SizeD desktopScrollMax = deskSize;
            // The scroll range is the desk at the current scale, and the starting position centres
            // the desk in the client area. With a desk of 3000 scaled to 6000 and a client of 800,
            // the position is (6000 - 800) / 2 = 2600.
            desktopScrollMax.Width *= ratio;
            desktopScrollMax.Height *= ratio;
            PointD desktopScrollCurrent = (PointD)desktopScrollMax;
            desktopScrollCurrent -= clientSize;
            desktopScrollCurrent.X /= 2.0;
            desktopScrollCurrent.Y /= 2.0;

            // When the scaled desk is smaller than the client, the centred position would be
            // negative, so it is held at 0.
            desktopScrollCurrent.X = Math.Max(desktopScrollCurrent.X, 0.0);
            desktopScrollCurrent.Y = Math.Max(desktopScrollCurrent.Y, 0.0);

            // Range and position are converted to pixels and rounded, because the scroll bars work
            // in whole pixels.
            desktopScrollMax = Drawing.ToSpecifiedUnit(dpix, dpiy, desktopScrollMax);
            desktopScrollCurrent = Drawing.ToSpecifiedUnit(dpix, dpiy, desktopScrollCurrent);
            desktopScrollMax.Width = Math.Round(desktopScrollMax.Width, MidpointRounding.AwayFromZero);
            desktopScrollMax.Height = Math.Round(desktopScrollMax.Height, MidpointRounding.AwayFromZero);
            desktopScrollCurrent.X = Math.Round(desktopScrollCurrent.X, MidpointRounding.AwayFromZero);
            desktopScrollCurrent.Y = Math.Round(desktopScrollCurrent.Y, MidpointRounding.AwayFromZero);

            // The stored position now matches the centred scroll set below, so the transform and
            // the scroll bars start out in agreement.
            _scrollPosition.X = (int)desktopScrollCurrent.X;
            _scrollPosition.Y = (int)desktopScrollCurrent.Y;

            _inViewUpdate = true;
            switch (this.ZoomType)
            {
                case ZoomType.Ratio:
                    this.AutoScrollMinSize = new Size((int)desktopScrollMax.Width, (int)desktopScrollMax.Height);
                    break;

                case ZoomType.FitWidth:
                case ZoomType.FitHeight:
                case ZoomType.FitBoth:
                    this.AutoScrollMinSize = new Size((int)desktopScrollMax.Width, (int)desktopScrollMax.Height);
                    break;
            }

            // Switching AutoScroll off and on makes the control rebuild its scroll bars for the
            // new AutoScrollMinSize.
            this.AutoScroll = false;
            this.AutoScroll = true;
            // The flag is cleared before the position is set, so layouts caused from here on
            // rebuild the view normally again.
            _inViewUpdate = false;

            this.AutoScrollPosition = new Point((int)desktopScrollCurrent.X, (int)desktopScrollCurrent.Y);

            // Repaints with the new transform and notifies MatrixChanged listeners.
            this.OnMatrixChanged();
        }

        /// <summary>
        /// Single point where scrolling reaches the transform. The difference between the old and
        /// new values, in pixels, is converted to output units and added as a translation.
        /// Scrolling right from 100 to 110 translates by -10 pixels, so the content moves left.
        /// _scrollPosition and AutoScrollPosition are updated to the new value.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);

            if (e.NewValue != e.OldValue)
            {
                Point autoScrollPos = this.AutoScrollPosition;

                // The IsEmpty test below relies on this starting at zero; only the scrolled axis
                // is set.
                PointD offset = PointD.Empty;           // don't change default value

                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                {
                    offset.X = (double)(e.OldValue - e.NewValue);
                    _scrollPosition.X = (double)e.NewValue;

                    // AutoScrollPosition reads back as negative, so the comparison negates it; the
                    // bar is set only when it is not already there, as after a wheel or thumb
                    // scroll.
                    if (e.NewValue != -autoScrollPos.X)
                    {
                        this.AutoScrollPosition = new Point(e.NewValue, -autoScrollPos.Y);
                    }
                }
                else if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    offset.Y = (double)(e.OldValue - e.NewValue);
                    _scrollPosition.Y = (double)e.NewValue;

                    if (e.NewValue != -autoScrollPos.Y)
                    {
                        this.AutoScrollPosition = new Point(-autoScrollPos.X, e.NewValue);
                    }
                }

                if (!offset.IsEmpty)
                {
                    Graphics g = this.CreateGraphics();
                    double dpix = (double)g.DpiX;
                    double dpiy = (double)g.DpiY;
                    g.Dispose();

                    offset = Drawing.ToOutputUnit(dpix, dpiy, offset);
                    _matrix.Translate((float)offset.X, (float)offset.Y);

                    this.OnShowUpdate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // draw scroll position by matrix
            Graphics g = e.Graphics;
            System.Drawing.Drawing2D.GraphicsState saveState = g.Save();
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Paint handlers called from base.OnPaint draw in page coordinates through this
            // transform with the high-quality settings; Restore brings back the earlier state
            // afterwards.
            g.Transform = new System.Drawing.Drawing2D.Matrix(Convert.ToSingle(_matrix.M11), Convert.ToSingle(_matrix.M12),
                                               Convert.ToSingle(_matrix.M21), Convert.ToSingle(_matrix.M22),
                                               Convert.ToSingle(_matrix.OffsetX), Convert.ToSingle(_matrix.OffsetY));
            base.OnPaint(e);
            g.Restore(saveState);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // The arrow keys move the selected parts or scroll the view (PreviewKeyDown); they
            // must stay in the view instead of moving the focus to the next control.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Ctrl+wheel goes straight to the base handler, whose MouseWheel event reaches
            // PageView_MouseWheel and zooms.
            if (Control.ModifierKeys == Keys.Control)
            {
                base.OnMouseWheel(e);
            }
            else
            {
                // Hiding one bar for the duration of the base call limits the wheel to the other:
                // Shift leaves only the horizontal bar, no modifier only the vertical one.
                bool lastHScroll = this.HScroll;
                bool lastVScroll = this.VScroll;

                if (Control.ModifierKeys == Keys.Shift)
                {
                    this.VScroll = false;
                }
                else
                {
                    this.HScroll = false;
                }

                // scroll
                base.OnMouseWheel(e);

                // prepare for parent wheeling
                this.HScroll = lastHScroll;
                this.VScroll = lastVScroll;
            }
        }

        #endregion
    }
}
