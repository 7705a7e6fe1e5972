/*
 * Paints a one-dimensional barcode with GDI+ from a layout of bar rectangles and text boxes that
 * the base class computes. DrawBarcode gets that layout, finds the target Graphics with
 * GetGraphics, and hands both to DrawLayout. DrawLayout converts the bounds origin and the layout
 * unit into the Graphics' own unit. It then fills the background, the bars and the text outlines
 * inside a saved Graphics state. Bar edges are snapped to device pixels through PixelSnap, which
 * reads the world transform and page scale once per call. GetGraphics and DrawLayout are internal
 * static, so the CFT barcode drawing class shares them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EvvoDex.Core.Common;
using Color = EvvoDex.Core.Common.Color;
using CoreDrawing = EvvoDex.Core.Common.Drawing;
using Fx20Drawing = EvvoDex.Core.Drawing.Fx20.Drawing;

namespace EvvoDex.Library.Barcode.Fx20
{
	/// <summary>
	/// 1次元バーコードを GDI+ で描く描画クラス。
	/// Program.Main が Register() で EvvoDex.Library.Barcode.Drawing.Instance にする。
	/// 配置（バー・文字・大きさ）は基底の GetBarcodeLayout が求め、ここではそれを塗るだけ。
	/// </summary>
	public class Drawing : EvvoDex.Library.Barcode.Drawing
	{
		protected Drawing()
		{
		}

		/// <summary>この描画クラスを 1次元バーコードの描画クラス（Instance）にする。</summary>
		public static void Register()
		{
			Instance = new Drawing();
		}

		/// <summary>
		/// バーコードを描く。drawingObject は部品の BeginDraw を済ませた Graphics（入れ子の描画では描画面）で、
		/// その座標は描画面の RenderUnit（部品の単位）。背景を BackGroundColor、バーを BarColor、
		/// 文字を TextColor で描く。
		/// </summary>
		public override void DrawBarcode(object drawingObject, UnitType outputUnit, UnitType unit, RectD bounds, Parameter1D parameter)
		{
			if (parameter == null)
				throw new ArgumentNullException("parameter");
			BarcodeLayout layout = GetBarcodeLayout(parameter);
			Graphics g = GetGraphics(drawingObject);
			// The bounds are in unit and the layout is in parameter.Unit, so DrawLayout gets both
			// units and converts each into the Graphics' coordinates.
			DrawLayout(g, unit, bounds, parameter.Unit, layout, parameter.BackGroundColor, parameter.BarColor,
				parameter.TextColor, parameter.FontName, parameter.FontSize);
		}

		/// <summary>
		/// 描画先の Graphics。drawingObject が Graphics ならそれ、描画面（入れ子の描画）ならその今の Graphics。
		/// </summary>
		internal static Graphics GetGraphics(object drawingObject)
		{
			Graphics g = drawingObject as Graphics;
			if (g != null)
				return g;
			// A drawing surface counts only while it is inside BeginDraw, because its Graphics
			// property is null when its state stack is empty.
			Fx20Drawing drawing = drawingObject as Fx20Drawing;
			if (drawing != null && drawing.Graphics != null)
				return drawing.Graphics;
			throw new ArgumentException("drawingObject is neither a Graphics nor a drawing in BeginDraw", "drawingObject");
		}

		/// <summary>
		/// 配置を Graphics に描く（CFTバーコードの描画クラスも使う）。
		/// 配置の座標は layoutUnit で、bounds（unit）の左上を原点として置く。Graphics の座標の単位は
		/// 描画面の RenderUnit（描画面が GDI+ のものでなければ unit）。
		/// バーの左右の端は描画先の画素に合わせ、1画素より細くしない。
		/// </summary>
		/// <param name="g">描画先</param>
		/// <param name="unit">bounds の単位</param>
		/// <param name="bounds">部品の矩形</param>
		/// <param name="layoutUnit">配置の単位（パラメータの単位）</param>
		/// <param name="layout">配置</param>
		/// <param name="background">背景の色（null なら塗らない）</param>
		/// <param name="barColor">バーの色</param>
		/// <param name="textColor">文字の色</param>
		/// <param name="fontName">書体名</param>
		/// <param name="fontSize">文字の大きさ（ポイント）</param>
		internal static void DrawLayout(Graphics g, UnitType unit, RectD bounds, UnitType layoutUnit, BarcodeLayout layout,
			Color? background, Color barColor, Color textColor, string fontName, double fontSize)
		{
			Fx20Drawing drawing = CoreDrawing.Instance as Fx20Drawing;
			// When g is the current Graphics of the registered surface, g's coordinates are in
			// that surface's RenderUnit; otherwise they are taken to be in unit.
			UnitType drawUnit = drawing != null && drawing.Graphics == g ? drawing.RenderUnit : unit;
			double originX = UnitTypeConverter.ToValue(drawUnit, unit, bounds.X);
			double originY = UnitTypeConverter.ToValue(drawUnit, unit, bounds.Y);
			// scale is the length of one layout unit in draw units; with layoutUnit Inch and
			// drawUnit Point it is 72, so a bar at x = 0.5 lands 36 points right of originX.
			double scale = UnitTypeConverter.ToValue(drawUnit, layoutUnit, 1.0);

			// PixelOffsetMode and SmoothingMode are changed below; the finally block restores this
			// state, so the caller's Graphics settings come back even if a fill throws.
			GraphicsState saved = g.Save();
			try
			{
				// 画素に合わせた端が画素の境目になるように（画素の中心を半画素ずらす）。
				g.PixelOffsetMode = PixelOffsetMode.Half;
				// The snap factors are read once for all bars, which holds because nothing below
				// changes the transform or page unit.
				PixelSnap snap = new PixelSnap(g);

				if (background.HasValue)
				{
					using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(ToGdiColor(drawing, background.Value)))
					{
						// The background passes snapBar false, so each edge is rounded separately
						// and the fill keeps its overall extent instead of a rounded width.
						FillRect(g, snap, brush, originX, originY, layout.Size.Width * scale, layout.Size.Height * scale, false);
					}
				}

				using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(ToGdiColor(drawing, barColor)))
				{
					foreach (RectD bar in layout.Bars)
					{
						FillRect(g, snap, brush, originX + bar.X * scale, originY + bar.Y * scale,
							bar.Width * scale, bar.Height * scale, true);
					}
				}

				if (layout.Texts.Count > 0)
				{
					// 文字は輪郭（パス）にして塗る：大きさが描画の単位で決まり、部品の変換・表示倍率・ページ単位に
					// そのまま従う（Mono の libgdiplus は DrawString でページ単位を文字の大きさにかけない）。
					float emSize = (float)UnitTypeConverter.ToValue(drawUnit, UnitType.Point, fontSize);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					// The Font serves only to supply the FontFamily, so its 10-point size has no
					// effect; the path size comes from emSize.
					using (Font font = new Font(fontName, 10f))
					using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(ToGdiColor(drawing, textColor)))
					{
						foreach (LayoutText text in layout.Texts)
						{
							RectangleF box = new RectangleF((float)(originX + text.Bounds.X * scale), (float)(originY + text.Bounds.Y * scale),
								(float)(text.Bounds.Width * scale), (float)(text.Bounds.Height * scale));
							FillText(g, brush, font.FontFamily, emSize, text.Text, box);
						}
					}
				}
			}
			finally
			{
				g.Restore(saved);
			}
		}

		/// <summary>text の字形の外接矩形を box の中央に置いて塗る。</summary>
		private static void FillText(Graphics g, System.Drawing.Brush brush, FontFamily family, float emSize, string text, RectangleF box)
		{
			if (string.IsNullOrEmpty(text) || emSize <= 0)
				return;
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddString(text, family, (int)System.Drawing.FontStyle.Regular, emSize, new PointF(0, 0), StringFormat.GenericTypographic);
				// The path is built at the origin and measured by its glyph outlines, not by
				// advance widths, so the visible ink is what gets centered.
				RectangleF ink = path.GetBounds();
				if (ink.Width <= 0 || ink.Height <= 0)
					return;
				using (System.Drawing.Drawing2D.Matrix move = new System.Drawing.Drawing2D.Matrix())
				{
					// For example, a box at X 10 and width 20 with ink at X 0.5 and width 8 shifts
					// by 10 + 6 − 0.5 = 15.5, so the ink spans 16 to 24 around the box center 20.
					move.Translate(box.X + (box.Width - ink.Width) / 2 - ink.X, box.Y + (box.Height - ink.Height) / 2 - ink.Y);
					path.Transform(move);
				}
				g.FillPath(brush, path);
			}
		}

		/// <summary>色を GDI+ の色にする（描画面があればその不透明度をかける）。</summary>
		private static System.Drawing.Color ToGdiColor(Fx20Drawing drawing, Color color)
		{
			if (drawing != null)
				return drawing.ToColor(color);
			return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		/// <summary>矩形を塗る。snapBar なら左右の端を画素に合わせ、幅を 1画素以上の整数画素にする。</summary>
		private static void FillRect(Graphics g, PixelSnap snap, System.Drawing.Brush brush, double x, double y, double width, double height, bool snapBar)
		{
			// Empty or negative rectangles are dropped before snapping; otherwise the one-pixel
			// minimum would widen them into visible bars.
			if (width <= 0 || height <= 0)
				return;
			double left = x;
			double right = x + width;
			snap.Snap(ref left, ref right, snapBar);
			g.FillRectangle(brush, (float)left, (float)y, (float)(right - left), (float)height);
		}

		/// <summary>
		/// 描画の x 座標を描画先の画素に合わせる。描画の x 軸が描画先の横か縦に沿うとき（回転が 90度の倍数で
		/// 傾斜がないとき）だけ合わせ、それ以外の向きではそのまま描く。
		/// </summary>
		private sealed class PixelSnap
		{
			/// <summary>描画の x が 1 増えたときの描画先の画素の増分（0 なら合わせない）。</summary>
			private readonly double _scale;
			/// <summary>描画の x が 0 のときの描画先の画素の位置。</summary>
			private readonly double _offset;

			/// <summary>
			/// The device position is computed by hand as world transform times page factor.
			/// Elements are [m11, m12, m21, m22, dx, dy], so xx and yx feed device x and xy and yy
			/// feed device y.
			/// </summary>
			public PixelSnap(Graphics g)
			{
				// ワールド変換とページ変換を自分でかける（Mono の libgdiplus は TransformPoints を持たない）。
				float[] m = g.Transform.Elements;
				double pageX = DevicePerPageUnit(g.PageUnit, g.DpiX) * g.PageScale;
				double pageY = DevicePerPageUnit(g.PageUnit, g.DpiY) * g.PageScale;
				double xx = m[0] * pageX;
				double xy = m[1] * pageY;
				double yx = m[2] * pageX;
				double yy = m[3] * pageY;
				const double Epsilon = 1e-6;
				// The tolerances are relative to the dominant term. When neither orientation
				// matches, as with a rotation or shear, _scale stays 0 and Snap leaves the
				// coordinates unchanged.
				if (Math.Abs(xx) > Epsilon && Math.Abs(xy) <= Epsilon * Math.Abs(xx) && Math.Abs(yx) <= Epsilon * Math.Abs(yy))
				{
					// x が描画先の横
					_scale = xx;
					_offset = m[4] * pageX;
				}
				else if (Math.Abs(xy) > Epsilon && Math.Abs(xx) <= Epsilon * Math.Abs(xy) && Math.Abs(yy) <= Epsilon * Math.Abs(yx))
				{
					// x が描画先の縦（90度・270度の回転）
					_scale = xy;
					_offset = m[5] * pageY;
				}
			}

			/// <summary>ページ単位 1 あたりの描画先の画素数（Display は画素とする）。</summary>
			private static double DevicePerPageUnit(GraphicsUnit unit, float dpi)
			{
				// At 600 dpi, Point gives 600 / 72 ≈ 8.33 pixels per unit. Pixel, Display, World
				// and any other unit fall to 1.
				switch (unit)
				{
					case GraphicsUnit.Inch: return dpi;
					case GraphicsUnit.Point: return dpi / 72.0;
					case GraphicsUnit.Document: return dpi / 300.0;
					case GraphicsUnit.Millimeter: return dpi / 25.4;
					default: return 1.0;
				}
			}

			/// <summary>
			/// left～right を画素に合わせる。keepWidth なら左端を丸め、幅を丸めて（1画素以上）右端を決めるので、
			/// 同じ太さのバーは同じ画素数になる。そうでなければ両端をそれぞれ丸める。
			/// </summary>
			public void Snap(ref double left, ref double right, bool keepWidth)
			{
				if (_scale == 0)
					return;
				double d1 = _offset + left * _scale;
				double d2 = _offset + right * _scale;
				// _scale may be negative under mirroring or a 180° or 270° turn, so the edges are
				// ordered in device space before rounding.
				double start = Math.Min(d1, d2);
				double end = Math.Max(d1, d2);
				double snappedStart = Math.Round(start, MidpointRounding.AwayFromZero);
				double snappedEnd;
				// Take _offset 0 and _scale 3. A bar from 1.2 to 2.0 maps to 3.6 to 6.0, giving
				// start 4 and width round(2.4) = 2, so the end is 6. A bar from 5.2 to 6.0 also
				// gets 2 pixels, and a 0.3-pixel bar grows to 1.
				if (keepWidth)
					snappedEnd = snappedStart + Math.Max(1.0, Math.Round(end - start, MidpointRounding.AwayFromZero));
				else
					snappedEnd = Math.Max(snappedStart + 1.0, Math.Round(end, MidpointRounding.AwayFromZero));
				double x1 = (snappedStart - _offset) / _scale;
				double x2 = (snappedEnd - _offset) / _scale;
				// Mapping back through a negative _scale swaps the ends, so min and max put left
				// and right back in order.
				left = Math.Min(x1, x2);
				right = Math.Max(x1, x2);
			}
		}
	}
}
