/*
 * Puts a GDI+ Graphics into a part's unit and transform for drawing, keeping a stack of states so
 * that BeginDraw calls can nest. Each BeginDraw saves the Graphics state and re-expresses the
 * outer translation in the new unit. It then prepends the part's matrix, sets the page unit and
 * scale, and pushes the state; EndDraw pops it and restores the saved Graphics state. A nested
 * BeginDraw on the surface itself draws into the current Graphics and multiplies its opacity with
 * the outer one. RenderUnit, Graphics and Opacity all read the top of the stack, and
 * SetCoordinates carries the clip across the change when a one-time probe finds it would be
 * distorted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using EvvoDex.Core.Common;
using Brush = EvvoDex.Core.Common.Brush;
using Color = EvvoDex.Core.Common.Color;
using Matrix = EvvoDex.Core.Common.Matrix;
using Pen = EvvoDex.Core.Common.Pen;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;

namespace EvvoDex.Core.Drawing.Fx20
{
	/// <summary>
	/// GDI+ (System.Drawing) による描画面。
	/// BeginDraw は渡された Graphics を、部品の単位（RenderUnit）の座標で描けるようにする：
	/// 入ってきた Graphics のワールド変換は OutputUnit の座標（入れ子なら外側の RenderUnit の座標）と見なし、
	/// その前に部品の変換行列をかけ、ページ単位を RenderUnit にする。EndDraw で元に戻す。
	/// </summary>
	public partial class Drawing : EvvoDex.Core.Common.Drawing
	{
		/// <summary>BeginDraw ごとの描画の状態。</summary>
		private sealed class DrawState
		{
			public Graphics Graphics;
			/// <summary>
			/// The state from before this BeginDraw changed anything; EndDraw restores it, so calls
			/// must end in reverse order.
			/// </summary>
			public GraphicsState Saved;
			public UnitType Unit;
			/// <summary>
			/// Already multiplied with every outer level and clamped to the range 0 to 1.
			/// </summary>
			public double Opacity;
		}

		/// <summary>画面の解像度（1 ピクセルを 1/96 インチとする）。</summary>
		private const double ScreenDpi = 96.0;

		private readonly UnitType _outputUnit;
		/// <summary>
		/// The top entry is the current BeginDraw; an empty stack means nothing is being drawn.
		/// </summary>
		private readonly Stack<DrawState> _states = new Stack<DrawState>();

		protected Drawing(UnitType unit)
		{
			_outputUnit = unit;
		}

		/// <summary>unit を出力の単位とする描画面を Instance にする。</summary>
		public static void Register(UnitType unit)
		{
			Instance = new Drawing(unit);
		}

		public override UnitType OutputUnit
		{
			get { return _outputUnit; }
		}

		/// <summary>今の BeginDraw の単位（描画中でなければ OutputUnit）。</summary>
		public UnitType RenderUnit
		{
			get { return _states.Count > 0 ? _states.Peek().Unit : _outputUnit; }
		}

		/// <summary>今の BeginDraw の Graphics（描画中でなければ null）。</summary>
		public Graphics Graphics
		{
			get { return _states.Count > 0 ? _states.Peek().Graphics : null; }
		}

		/// <summary>今の BeginDraw の不透明度（0～1）。</summary>
		public double Opacity
		{
			get { return _states.Count > 0 ? _states.Peek().Opacity : 1.0; }
		}

		/// <summary>
		/// 印刷（プリンターや印刷プレビュー）に描いていれば真。画面より細かい解像度の Graphics を印刷と見なす。
		/// </summary>
		public override bool IsPrinting
		{
			get
			{
				Graphics g = Graphics;
				// With no BeginDraw in progress this is false. Any resolution above 96.5 dpi
				// counts as printing, so a 600 dpi printer does and a 96 dpi screen does not.
				return g != null && g.DpiX > ScreenDpi + 0.5;
			}
		}

		public override double DpiX
		{
			get { return Graphics != null ? Graphics.DpiX : ScreenDpi; }
		}

		public override double DpiY
		{
			get { return Graphics != null ? Graphics.DpiY : ScreenDpi; }
		}

		public override object BeginDraw(object drawingObject, UnitType unit)
		{
			return BeginDraw(drawingObject, unit, Matrix.Identity, 1.0);
		}

		/// <summary>
		/// drawingObject（Graphics、または入れ子の描画ではこの描画面自身）に、unit の座標で、matrix で変換して描き始める。
		/// 不透明度は入れ子の外側の不透明度にかけ合わされる。描画に使う Graphics を返す。
		/// </summary>
		public override object BeginDraw(object drawingObject, UnitType unit, Matrix matrix, double opacity)
		{
			if (drawingObject == null)
				throw new ArgumentNullException("drawingObject");

			Graphics g;
			UnitType outerUnit;
			double outerOpacity;
			// Any Common.Drawing object, not only this one, is treated as nesting into this
			// surface's current state.
			if (drawingObject == this || drawingObject is EvvoDex.Core.Common.Drawing)
			{
				if (_states.Count == 0)
					throw new InvalidOperationException("BeginDraw on the drawing itself needs an outer BeginDraw");
				g = Graphics;
				outerUnit = RenderUnit;
				outerOpacity = Opacity;
			}
			else
			{
				// Anything that is not a Graphics makes the cast throw InvalidCastException. An
				// outermost Graphics is taken to be in OutputUnit with full opacity.
				g = (Graphics)drawingObject;
				outerUnit = _outputUnit;
				outerOpacity = 1.0;
			}

			DrawState state = new DrawState();
			state.Graphics = g;
			state.Saved = g.Save();
			state.Unit = unit;
			// 不透明度は 0～1 に収める（1 を超える値は不透明として扱う）。
			state.Opacity = Math.Max(0.0, Math.Min(1.0, outerOpacity * opacity));

			// 外側の変換の平行移動は outerUnit の値なので unit の値に直し、その前に部品の変換をかける。
			float[] e = g.Transform.Elements;
			// The rotation and scale elements are ratios and stay as they are. The translation is
			// re-expressed in unit: from Point to Millimeter the factor is 25.4 / 72, so 72 pt
			// becomes 25.4 mm.
			double factor = UnitTypeConverter.ToValue(unit, outerUnit, 1.0);
			using (System.Drawing.Drawing2D.Matrix world = new System.Drawing.Drawing2D.Matrix(
				e[0], e[1], e[2], e[3], (float)(e[4] * factor), (float)(e[5] * factor)))
			using (System.Drawing.Drawing2D.Matrix part = ToGdiMatrix(matrix))
			{
				// Prepend makes the part's matrix act on points first, and the outer transform
				// afterwards.
				world.Multiply(part, MatrixOrder.Prepend);
				GraphicsUnit pageUnit;
				float pageScale;
				ToPageUnit(unit, out pageUnit, out pageScale);
				SetCoordinates(g, pageUnit, pageScale, world);
			}

			// The state is pushed only after the coordinates are set, so RenderUnit and Opacity
			// switch to the new level once it is in place.
			_states.Push(state);
			return g;
		}

		public override void EndDraw()
		{
			if (_states.Count == 0)
				throw new InvalidOperationException("EndDraw without BeginDraw");
			DrawState state = _states.Pop();
			state.Graphics.Restore(state.Saved);
		}

		/// <summary>unit の座標で描くページ単位と倍率（ピクセルは 1/96 インチ）。</summary>
		private static void ToPageUnit(UnitType unit, out GraphicsUnit pageUnit, out float pageScale)
		{
			// Pixel and Cell are fixed at 1/96 inch whatever the device resolution, so one unit
			// spans 6.25 device pixels on a 600 dpi printer.
			switch (unit)
			{
				case UnitType.Pixel:
				case UnitType.Cell:
					pageUnit = GraphicsUnit.Inch;
					pageScale = (float)(1.0 / ScreenDpi);
					break;
				default:
					pageUnit = ToGraphicsUnit(unit);
					pageScale = 1.0f;
					break;
			}
		}

		/// <summary>
		/// g のページ単位と倍率、ワールド変換を変え、切り抜き（クリップ）は描画先の同じ範囲に保つ。
		/// ページ単位は変換より先に変える：libgdiplus（Mono）は変換を設定した時のページ単位で平行移動を換算する。
		/// libgdiplus は変換の設定で切り抜きも崩すので、そのときは切り抜きを新しい座標に直して設定し直す。
		/// </summary>
		internal static void SetCoordinates(Graphics g, GraphicsUnit pageUnit, float pageScale, System.Drawing.Drawing2D.Matrix world)
		{
			if (!ClipNeedsCarrying)
			{
				g.PageUnit = pageUnit;
				g.PageScale = pageScale;
				g.Transform = world;
				return;
			}
			// The old world-to-device matrix is captured before anything changes; the clip
			// returned by g.Clip is in the old world coordinates.
			using (Region clip = g.Clip)
			using (System.Drawing.Drawing2D.Matrix outer = DeviceMatrix(g))
			{
				bool infinite = clip.IsInfinite(g);
				g.PageUnit = pageUnit;
				g.PageScale = pageScale;
				g.Transform = world;
				if (!infinite)
				{
					using (System.Drawing.Drawing2D.Matrix inner = DeviceMatrix(g))
					{
						inner.Invert();
						// Append applies outer first and then the inverse of inner, mapping old
						// world to device to new world, so the clip keeps covering the same device
						// pixels.
						outer.Multiply(inner, MatrixOrder.Append);
					}
					clip.Transform(outer);
					g.SetClip(clip, CombineMode.Replace);
				}
			}
		}

		/// <summary>
		/// The probe result, cached for the whole process; it is null until the first use.
		/// </summary>
		private static bool? _clipNeedsCarrying;

		/// <summary>
		/// ページ単位を変えてから変換を設定すると切り抜きが崩れるなら真（libgdiplus）。ピクセル 0～1 を切り抜いた
		/// 8 ピクセルの行を、1 単位 2 ピクセル、0.5 単位ずらして塗り、ピクセル 1 が塗られたかで確かめる。
		/// </summary>
		private static bool ClipNeedsCarrying
		{
			get
			{
				if (!_clipNeedsCarrying.HasValue)
				{
					bool needs = false;
					try
					{
						using (Bitmap bitmap = new Bitmap(8, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
						{
							bitmap.SetResolution(96f, 96f);
							using (Graphics g = Graphics.FromImage(bitmap))
							using (System.Drawing.Drawing2D.Matrix shift = new System.Drawing.Drawing2D.Matrix(1f, 0f, 0f, 1f, 0.5f, 0f))
							{
								g.Clear(System.Drawing.Color.White);
								g.SetClip(new Rectangle(0, 0, 2, 1));
								g.PageUnit = GraphicsUnit.Inch;
								// At 96 dpi, 2/96 inch makes one unit two pixels, so the 0.5-unit
								// shift is one pixel.
								g.PageScale = 2f / 96f;
								g.Transform = shift;
								// After the shift the rectangle covers device pixels 1 to 9. With
								// the clip intact, pixel 1 inside the 0–2 clip turns black; a
								// white pixel 1 means the clip broke.
								g.FillRectangle(System.Drawing.Brushes.Black, 0f, 0f, 4f, 1f);
							}
							needs = bitmap.GetPixel(1, 0).R > 128;
						}
					}
					catch (Exception ex)
					{
						Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
					}
					// If the probe throws, a warning is traced and the result is taken as false,
					// so the fast path is used.
					_clipNeedsCarrying = needs;
				}
				return _clipNeedsCarrying.Value;
			}
		}

		/// <summary>g のワールド座標から描画先のピクセルへの変換（ワールド変換にページ単位の拡大をかけたもの）。</summary>
		internal static System.Drawing.Drawing2D.Matrix DeviceMatrix(Graphics g)
		{
			double kx, ky;
			PageToDevice(g, out kx, out ky);
			float[] e = g.Transform.Elements;
			// x-output elements (e[0], e[2], e[4]) scale by kx and y-output elements (e[1], e[3],
			// e[5]) by ky.
			return new System.Drawing.Drawing2D.Matrix((float)(e[0] * kx), (float)(e[1] * ky), (float)(e[2] * kx), (float)(e[3] * ky),
				(float)(e[4] * kx), (float)(e[5] * ky));
		}

		/// <summary>g のページ単位 1 あたりの描画先のピクセル数（Display と World はピクセルと見なす）。</summary>
		internal static void PageToDevice(Graphics g, out double kx, out double ky)
		{
			double perInch;
			switch (g.PageUnit)
			{
				case GraphicsUnit.Inch: perInch = 1.0; break;
				case GraphicsUnit.Millimeter: perInch = 25.4; break;
				case GraphicsUnit.Point: perInch = 72.0; break;
				case GraphicsUnit.Document: perInch = 300.0; break;
				default:
					kx = ky = g.PageScale;
					return;
			}
			// For example, Millimeter at 300 dpi with PageScale 1 gives 300 / 25.4 ≈ 11.81 pixels
			// per unit.
			kx = g.DpiX / perInch * g.PageScale;
			ky = g.DpiY / perInch * g.PageScale;
		}

		public static System.Drawing.Drawing2D.Matrix ToGdiMatrix(Matrix matrix)
		{
			return new System.Drawing.Drawing2D.Matrix((float)matrix.M11, (float)matrix.M12, (float)matrix.M21, (float)matrix.M22,
				(float)matrix.OffsetX, (float)matrix.OffsetY);
		}

		/// <summary>単位に対応する GDI+ の単位。</summary>
		public static GraphicsUnit ToGraphicsUnit(UnitType unit)
		{
			switch (unit)
			{
				case UnitType.Millimeter: return GraphicsUnit.Millimeter;
				case UnitType.Inch: return GraphicsUnit.Inch;
				case UnitType.Point: return GraphicsUnit.Point;
				case UnitType.Document: return GraphicsUnit.Document;
				default: return GraphicsUnit.Pixel;
			}
		}

		/// <summary>unit の矩形を RenderUnit の座標にする。</summary>
		public RectangleF ToRect(UnitType unit, RectD rect)
		{
			RectD r = UnitTypeConverter.ToRect(RenderUnit, unit, rect);
			return new RectangleF((float)r.X, (float)r.Y, (float)r.Width, (float)r.Height);
		}

		/// <summary>unit の点を RenderUnit の座標にする。</summary>
		public PointF ToPoint(UnitType unit, PointD point)
		{
			return new PointF((float)UnitTypeConverter.ToValue(RenderUnit, unit, point.X), (float)UnitTypeConverter.ToValue(RenderUnit, unit, point.Y));
		}

		/// <summary>色に今の不透明度をかけた GDI+ の色。</summary>
		public System.Drawing.Color ToColor(Color color)
		{
			// Math.Round rounds halves to even: A 255 at opacity 0.5 gives 127.5, which becomes
			// 128.
			return System.Drawing.Color.FromArgb((int)Math.Round(color.A * Opacity), color.R, color.G, color.B);
		}
	}
}
