/*
 * Paints a ruler strip along one edge: ticks, numeric labels, a black line at ruler value zero and
 * a red line at the mouse position. RulerScale is the number of ruler units visible across the
 * strip and RulerPosition the value at its leading edge, so a value v appears (v - RulerPosition)
 * * rate pixels from that edge, where rate is pixels per unit. The setters of those two and of
 * MousePos invalidate the control, and the Paint handler dispatches on the RulerType given to the
 * constructor to the horizontal or vertical routine, which share the same tick-spacing and
 * label-thinning rules.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// ルーラーコントロールを表します。
    /// </summary>
    public class RulerControl : UserControl
    {
        private RulerType _type;

        private float scale;
        private float position;
        private float mousePos;

        private Font _drawFont = new Font("Tahoma", 7);

        /// <summary>
        /// Spacing between main ticks in ruler units before automatic adjustment; 10 means a main
        /// tick every 10 units.
        /// </summary>
        private float tickBase = 10.0f;
        /// <summary>
        /// Multiplier applied to each label value before rounding, so labels can show a different
        /// unit from the tick positions.
        /// </summary>
        private float numberBase = 1;

        private bool autoTickBase = true;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 必要なサイズを取得します。
        /// </summary>
        public Size CurrentSize
        {
            // Reports the system scrollbar thickness in both directions when visible and
            // Size.Empty when hidden, so a hidden ruler takes no space.
            get
            {
                Size v = Size.Empty;
                if (Visible)
                {
                    v = new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
                }
                return v;
            }
        }

        /// <summary>
        /// 描画に使用するフォントを取得、設定します。
        /// </summary>
        public Font DrawFont
        {
            get
            {
                return _drawFont;
            }
            set
            {
                if (value == null) throw new ArgumentNullException();
                _drawFont = value;
            }
        }

        /// <summary>
        /// ルーラーの種類を取得します。
        /// </summary>
        public RulerType Type { get { return _type; } }

        /// <summary>
        /// ルーラーの現在の拡大率を取得、設定します。
        /// </summary>
        public float RulerScale
        {
            get
            {
                return scale;
            }
            set
            {
                scale = value;
                Invalidate();
            }
        }

        /// <summary>
        /// ルーラーの位置を取得、設定します。
        /// </summary>
        public float RulerPosition
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
                Invalidate();
            }
        }

        /// <summary>
        /// マウスの座標を取得、設定します。
        /// </summary>
        public float MousePos
        {
            get
            {
                return mousePos;
            }
            set
            {
                mousePos = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 目盛りの単位を取得、設定します。
        /// </summary>
        public float TickBase
        {
            get
            {
                return tickBase;
            }
            // Unlike the scale, position and mouse setters, this and the next two setters do not
            // invalidate, so the change appears only at the next repaint.
            set
            {
                tickBase = value;
            }
        }

        /// <summary>
        /// 目盛りの数値の単位倍率を取得、設定します。
        /// </summary>
        public float NumberBase
        {
            get
            {
                return numberBase;
            }
            set
            {
                numberBase = value;
            }
        }

        /// <summary>
        /// 目盛りの単位を範囲に合わせて自動的に最適化するかどうかを取得、設定します。
        /// </summary>
        public bool AutoTickBase
        {
            get
            {
                return autoTickBase;
            }
            set
            {
                autoTickBase = value;
            }
        }

        /// <summary>
        /// <see cref="RulerControl"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="type">ルーラーの種類。</param>
        public RulerControl(RulerType type)
        {
            InitializeComponent();

            // The type is fixed here; Type has no setter.
            _type = type;
        }

        private void RulerControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Clearing first means a Corner ruler, or one with a non-positive scale, shows only
            // the background; a zero scale would otherwise make rate infinite.
            g.Clear(BackColor);

            if (RulerScale <= 0) return;

            switch (Type)
            {
                case RulerType.Horizontal:
                    drawRulerHorz(g);
                    break;
                case RulerType.Vertical:
                    drawRulerVert(g);
                    break;
                case RulerType.Corner:
                    break;
            }
        }

        #region HORZ

        private void drawRulerHorz(Graphics g)
        {
            GraphicsState gst = g.Save();
            RectangleF bounds = this.ClientRectangle;

            float step = TickBase;
            // Pixels per ruler unit: a 400-pixel-wide ruler showing 200 units gives 2.
            float rate = bounds.Width / RulerScale;

            int c = 0;
            if (AutoTickBase)
            {
                // Multiplies the step by 10 until main ticks are at least 5 pixels apart, counting
                // passes in c: with rate 0.2 and TickBase 10, spacing 2 becomes 20 after one pass
                // (step 100, c = 1).
                while (rate * step < 5)
                {
                    step *= 10;
                    c++;
                }
            }

            // drawMany is true when main ticks are closer than 20 pixels times 10^c; only when
            // they are farther apart is a quarter-height row of minor ticks at a tenth of the step
            // added.
            bool drawMany = rate * step < 20 * Math.Pow(10, c);
            if (!drawMany)
            {
                drawLineHorz(g, rate, step / 10f, 0,
                    bounds.Height * (1f / 4f), 1);
            }

            float segHeight = bounds.Height * 2 / 4;
            // Main ticks span half the strip height, with a 2-pixel pen only when minor ticks are
            // present.
            drawLineHorz(g, rate, step, 0, segHeight, drawMany ? 1 : 2);

            segHeight = drawMany ? bounds.Height / 4 : bounds.Height * 3 / 4;
            // An orgOffset equal to the step shifts this pass by half a step, midway between main
            // ticks: quarter height when drawMany, three quarters otherwise.
            drawLineHorz(g, rate, step, step, segHeight, 1);

            #region pos

            // Pixel position of ruler value zero; it is clipped away when zero lies outside the
            // visible range.
            float mx = -(RulerPosition * rate);
            g.DrawLine(Pens.Black, mx, bounds.Top, mx, bounds.Bottom);

            #endregion

            #region N-tick-base

            int NTB;

            if (AutoTickBase)
            {
                // Label spacing is thinned separately: while labels would be over 320 pixels apart
                // the step is divided by 2, 5, 10 and 20 in turn, at most four times, then kept at
                // 1 or more.
                float[] fx = new float[] { 2, 5, 10, 20 };

                int j = 0;
                while (rate * step > 320 && j < 4)
                {
                    step /= fx[j++];
                }
                if (step < 1) step = 1;
            }

            // Only when c is 0, labels go on every 10th step if they would be under 10 pixels
            // apart and every 2nd if under 15: rate 0.8 and step 10 give 8 pixels, so a label
            // every 100 units.
            NTB = 1;
            if (c == 0)
            {
                if (rate * step < 10)
                {
                    NTB = 10;
                }
                else if (rate * step < 15)
                {
                    NTB = 2;
                }
            }

            drawNumberHorz(g, rate, step * NTB);

            #endregion

            #region MP

            // Adding MousePos * rate to the zero line gives (MousePos - RulerPosition) * rate, the
            // mouse's pixel position.
            mx += MousePos * rate;
            g.DrawLine(Pens.Red, mx, bounds.Top, mx, bounds.Bottom);

            #endregion

            g.Restore(gst);
        }

        private void drawLineHorz(Graphics g, float rate,
            float step, float orgOffset, float height, int width)
        {

            #region prepare drawing

            GraphicsState gst = g.Save();
            // Pixel units and no antialiasing keep tick lines crisp; the saved state is restored
            // at the end so these settings do not reach the caller.
            g.PageUnit = GraphicsUnit.Pixel;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            Pen p = new Pen(Color.Black, (float)width);
            #endregion

            // Steps that fit in the visible range plus two, covering partial ticks at both ends:
            // 100 units at step 10 draws 12 lines.
            int n = (int)(RulerScale / step) + 2;

            // Starts at the last tick at or before the leading edge: with position 23 and step 10
            // that is 3 units back, at -3 * rate pixels; orgOffset then adds half of orgOffset *
            // rate.
            float offset = -(RulerPosition % step) * rate;
            offset += orgOffset * rate / 2;

            RectangleF bounds = this.ClientRectangle;
            float yEnd = bounds.Bottom;
            float yStart = yEnd - height;

            for (int i = 0; i < n; i++)
            {
                float px = i * rate * step + offset;
                g.DrawLine(p, px, yStart, px, yEnd);
            }

            g.Restore(gst);
        }

        private void drawNumberHorz(Graphics g,
            float rate, float step)
        {
            int n = (int)(RulerScale / step) + 2;
            float offset = -(RulerPosition % step) * rate;

            // Value of the first label, matching the first tick: (int) truncates 23 / 10 to 2,
            // giving 20.
            float pos = (float)((int)(RulerPosition / step) * step);

            Font f = DrawFont;
            string s = "{0}";
            float y = 0f;

            for (int i = 0; i < n; i++)
            {
                float px = i * rate * step + offset;
                // Each label sits at the top edge at its tick's x, showing the value times
                // NumberBase rounded to a whole number.
                string str = string.Format(s, Math.Round(pos * NumberBase));
                g.DrawString(str, f, Brushes.Black, px, y);

                pos += step;
            }
        }

        #endregion

        #region VERT

        private void drawRulerVert(Graphics g)
        {
            GraphicsState gst = g.Save();
            RectangleF bounds = this.ClientRectangle;

            float step = TickBase;
            // Same scheme as drawRulerHorz with height as the measured axis; ticks extend leftward
            // from the right edge.
            float rate = bounds.Height / RulerScale;

            int c = 0;
            if (AutoTickBase)
            {
                while (rate * step < 5)
                {
                    step *= 10;
                    c++;
                }
            }

            bool drawMany = rate * step < 20 * Math.Pow(10, c);
            if (!drawMany)
            {
                drawLineVert(g, rate, step / 10, 0,
                    bounds.Width * (1f / 4f), 1);
            }

            float htgt = bounds.Width * 2 / 4;
            drawLineVert(g, rate, step, 0, htgt, drawMany ? 1 : 2);

            htgt = drawMany ? bounds.Width / 4 : bounds.Width * 3 / 4;
            drawLineVert(g, rate, step, step, htgt, 1);

            #region pos

            float my = -(RulerPosition * rate);
            g.DrawLine(Pens.Black, bounds.Left, my, bounds.Right, my);

            #endregion

            #region NTickBase

            int NTB;

            if (AutoTickBase)
            {
                float[] f = new float[] { 2, 5, 10, 20 };

                int j = 0;
                while (rate * step > 320 && j < 4)
                {
                    step /= f[j++];
                }
                if (step < 1) step = 1;
            }

            NTB = 1;
            if (c == 0)
            {
                if (rate * step < 10)
                {
                    NTB = 10;
                }
                else if (rate * step < 15)
                {
                    NTB = 2;
                }
            }

            drawNumberVert(g, rate, step * NTB);

            #endregion

            #region MousePos

            my += MousePos * rate;
            g.DrawLine(Pens.Red, bounds.Left, my, bounds.Right, my);

            #endregion

            g.Restore(gst);
        }

        /// <summary>
        /// Here width is the tick length from the right edge and height is the pen thickness.
        /// </summary>
        private void drawLineVert(Graphics g, float rate,
            float step, float orgOffset, float width, int height)
        {
            #region 描画用準備
            GraphicsState gst = g.Save();
            g.PageUnit = GraphicsUnit.Pixel;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            Pen p = new Pen(Color.Black, (float)height);
            #endregion

            int n = (int)(RulerScale / step) + 2;

            float offset = -(RulerPosition % step) * rate;
            offset += orgOffset * rate / 2;

            RectangleF bounds = this.ClientRectangle;
            float xEnd = bounds.Right;
            float xStart = xEnd - width;

            for (int i = 0; i < n; i++)
            {
                float py = i * rate * step + offset;
                g.DrawLine(p, xStart, py, xEnd, py);
            }

            g.Restore(gst);
        }

        private void drawNumberVert(Graphics g,
            float rate, float step)
        {
            int n = (int)(RulerScale / step) + 2;
            float offset = -(RulerPosition % step) * rate;

            float pos = (float)((int)(RulerPosition / step) * step);

            Font f = DrawFont;
            string s = "{0}";
            StringFormat sf = new StringFormat();
            // Labels are laid out vertically, and each one is turned 180 degrees about the center
            // of its measured box.
            sf.FormatFlags |= StringFormatFlags.DirectionVertical;
            float x = 0f;

            for (int i = 0; i < n; i++)
            {
                float py = i * rate * step + offset;
                string str = string.Format(s, Math.Round(pos * NumberBase));

                #region rotate
                PointF stPt = new PointF(x, py);
                SizeF szF = g.MeasureString(str, f, stPt, sf);
                PointF pt = new PointF(stPt.X + szF.Width / 2, stPt.Y + szF.Height / 2);

                // rotate
                Matrix m = new Matrix();
                m.RotateAt(180, pt);

                GraphicsState gst = g.Save();
                // Assigning Transform replaces the current transform rather than combining with
                // it; the state saved just before is restored after each label.
                g.Transform = m;
                #endregion
                g.DrawString(str, f, Brushes.Black, stPt, sf);

                // rotate 後始末
                g.Restore(gst);
                m.Dispose();

                pos += step;
            }

            sf.Dispose();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            // RulerControl
            this.BackColor = SystemColors.Control;
            this.DoubleBuffered = true;
            this.Name = "RulerControl";

            this.Paint += new PaintEventHandler(this.RulerControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
