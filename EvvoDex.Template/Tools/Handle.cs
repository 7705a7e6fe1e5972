using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using Drawing = EvvoDex.Core.Common.Drawing;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// 選択された部品のハンドル（サイズ変更・回転・頂点）を表します。
	/// 位置は部品の単位の、変換（RenderMatrix）をかける前の座標です。
	/// </summary>
	public class Handle
	{
		#region 定数

		/// <summary>
		/// 既定のハンドルの大きさ（100% 表示での画面のピクセル）
		/// </summary>
		private const double DefaultPixelSize = 7.0;

		/// <summary>
		/// 論理ハンドルの順（画面上の向き、右から時計回りに 45 度ずつ）での、変換前の枠のハンドルとその向き
		/// </summary>
		private static readonly HandleTypes[] LogicalOrder = new HandleTypes[] {
			HandleTypes.BoundsRight, HandleTypes.BoundsBottomRight, HandleTypes.BoundsBottom, HandleTypes.BoundsBottomLeft,
			HandleTypes.BoundsLeft, HandleTypes.BoundsTopLeft, HandleTypes.BoundsTop, HandleTypes.BoundsTopRight,
		};
		/// <summary>
		/// These are unit directions for each LogicalOrder entry at the same index, with y pointing
		/// down. Index 1 (BoundsBottomRight) is (1, 1), which is 45 degrees.
		/// </summary>
		private static readonly int[] DirectionX = new int[] { 1, 1, 0, -1, -1, -1, 0, 1 };
		private static readonly int[] DirectionY = new int[] { 0, 1, 1, 1, 0, -1, -1, -1 };

		#endregion

		#region フィールド

		private readonly PartsBase _parts;
		private readonly HandleTypes _type;
		private PointD _point;
		private readonly SizeD _size;
		private SizeD _hitSize;
		private readonly bool _hasLinkPoint;
		private readonly PointD _linkPoint;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 既定の大きさのハンドルを作ります。
		/// </summary>
		public Handle(PartsBase parts, HandleTypes type, PointD point)
			: this(parts, type, point, DefaultSize(parts))
		{
		}

		/// <summary>
		/// 大きさ（部品の単位、100% 表示での大きさ）を指定してハンドルを作ります。
		/// </summary>
		public Handle(PartsBase parts, HandleTypes type, PointD point, SizeD size)
		{
			if (parts == null) throw new ArgumentNullException("parts");
			_parts = parts;
			_type = type;
			_point = point;
			_size = size;
			// Until the first Render, the hit area equals the 100% size; Render then rescales it
			// for the zoom.
			_hitSize = size;
		}

		/// <summary>
		/// 結び付く点（ベジェ曲線の制御点に対するアンカー）を持つハンドルを作ります。
		/// </summary>
		public Handle(PartsBase parts, HandleTypes type, PointD point, SizeD size, PointD linkPoint)
			: this(parts, type, point, size)
		{
			_hasLinkPoint = true;
			_linkPoint = linkPoint;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// ハンドルの種類を取得します。
		/// </summary>
		public HandleTypes Type
		{
			get { return _type; }
		}

		/// <summary>
		/// ハンドルを持つ部品を取得します。
		/// </summary>
		public PartsBase Parts
		{
			get { return _parts; }
		}

		/// <summary>
		/// ハンドルの位置（部品の単位、変換前）を取得します。
		/// </summary>
		public PointD Point
		{
			get { return _point; }
		}

		/// <summary>
		/// 当たり判定の矩形（部品の単位、変換後のページの座標）を取得します。
		/// 大きさは最後に描いたときの表示倍率で画面上の大きさが変わらないように決まります。
		/// </summary>
		public RectD Bounds
		{
			get
			{
				PointD center = _parts.RenderMatrix.Transform(_point);
				return new RectD(center.X - _hitSize.Width / 2.0, center.Y - _hitSize.Height / 2.0, _hitSize.Width, _hitSize.Height);
			}
		}

		/// <summary>
		/// ハンドルの上でのマウスカーソルを取得します。
		/// </summary>
		public Cursor Cursor
		{
			get
			{
				// Type is tested as flags. Rotation wins over every other bit, then radius, then
				// the frame.
				if ((_type & HandleTypes.RotateHandle) != 0)
				{
					return ToolCursors.Rotate;
				}
				if (_type == HandleTypes.Radius)
				{
					return ToolCursors.Radius;
				}
				if ((_type & HandleTypes.Bounds) != 0)
				{
					switch (GetLogicalHandle())
					{
						// Slots 0 and 4 are horizontal, 2 and 6 vertical, 1 and 5 run down-right,
						// and 3 and 7 up-right.
						case 0:
						case 4:
							return Cursors.SizeWE;
						case 2:
						case 6:
							return Cursors.SizeNS;
						case 1:
						case 5:
							return Cursors.SizeNWSE;
						case 3:
						case 7:
							return Cursors.SizeNESW;
					}
				}
				// Point handles, and frame handles with no slot (-1), fall through to here.
				return Cursors.Cross;
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 部品の既定のハンドルの大きさ（部品の単位、100% 表示で 7 ピクセル）を取得します。
		/// </summary>
		public static SizeD DefaultSize(PartsBase parts)
		{
			if (parts == null) throw new ArgumentNullException("parts");
			double size = UnitTypeConverter.ToValue(parts.Unit, UnitType.Pixel, DefaultPixelSize);
			return new SizeD(size, size);
		}

		/// <summary>
		/// 部品の回転・反転を考えて、画面上の向き（論理ハンドル：右から時計回りに 0～7）ごとに、
		/// そこに表示される変換前の枠のハンドルを返します。
		/// </summary>
		public static HandleTypes[] GetTransformedHandlePosition(PartsBase parts)
		{
			if (parts == null) throw new ArgumentNullException("parts");
			HandleTypes[] result = new HandleTypes[LogicalOrder.Length];
			bool[] filled = new bool[LogicalOrder.Length];
			Matrix matrix = parts.RenderMatrix;
			for (int i = 0; i < LogicalOrder.Length; i++)
			{
				SizeD v = matrix.Transform(new SizeD(DirectionX[i], DirectionY[i]));
				// Atan2 gives -180 to 180 degrees. C# % keeps the sign of the dividend, hence the
				// +8 and the second %8: -135 rounds to -3, which becomes 5 (top left).
				double degree = Math.Atan2(v.Height, v.Width) * 180.0 / Math.PI;
				int slot = ((int)Math.Round(degree / 45.0) % 8 + 8) % 8;
				// Skew or a zero scale can send two directions to one slot; the first in
				// LogicalOrder keeps it.
				if (!filled[slot])
				{
					result[slot] = LogicalOrder[i];
					filled[slot] = true;
				}
			}
			// 傾きなどで向きが重なった所は、変換しないときのハンドルで埋める。
			for (int i = 0; i < result.Length; i++)
			{
				// A handle can then sit in two slots and another in none.
				if (!filled[i])
				{
					result[i] = LogicalOrder[i];
				}
			}
			return result;
		}

		/// <summary>
		/// このハンドルの論理ハンドル（画面上の向き、右から時計回りに 0～7）を返します。枠のハンドルでなければ -1 です。
		/// </summary>
		public int GetLogicalHandle()
		{
			// Returns -1 for non-frame types and for a frame handle that got no slot.
			return Array.IndexOf(GetTransformedHandlePosition(_parts), _type);
		}

		/// <summary>
		/// 部品のこのハンドルが点（部品の単位、ページの座標）に当たるかどうかを返します。
		/// </summary>
		public bool HitTest(PartsBase parts, PointD point)
		{
			// This is a reference comparison, so a handle only hits for its own part.
			if (parts != _parts)
			{
				return false;
			}
			// Uses the hit size from the last Render, so it follows the last drawn zoom.
			return Bounds.Contains(point);
		}

		/// <summary>
		/// ハンドルの位置を変えます。
		/// </summary>
		public void UpdatePoint(PointD point)
		{
			_point = point;
		}

		/// <summary>
		/// ハンドルを描きます。drawingObject はビューの変換（出力単位）を持つ Graphics です。
		/// ハンドルは表示倍率にかかわらず同じ画面上の大きさで描きます。
		/// </summary>
		/// <param name="drawingObject">描画先の Graphics。</param>
		/// <param name="pluralSelect">複数の部品が選択されていれば true。</param>
		/// <param name="focus">ビューにフォーカスがあれば true。</param>
		public void Render(object drawingObject, bool pluralSelect, bool focus)
		{
			Graphics g = drawingObject as Graphics;
			if (g == null)
			{
				return;
			}

			System.Drawing.Drawing2D.Matrix view = g.Transform;
			float[] e = view.Elements;
			// g.Transform returns a new Matrix, so it is disposed once its six elements are
			// copied.
			view.Dispose();
			// The square root of the absolute determinant is the scale per axis. Scaling both axes
			// by 2 gives 4, so zoom is 2; rotation leaves it unchanged. A degenerate view draws
			// nothing and keeps the old hit size.
			double zoom = Math.Sqrt(Math.Abs(e[0] * e[3] - e[1] * e[2]));
			if (zoom <= 0)
			{
				return;
			}

			UnitType output = Drawing.Instance.OutputUnit;
			UnitType unit = _parts.Unit;

			// 画面上の大きさ（ピクセル）と、それに当たる部品の単位の大きさ（当たり判定）
			float widthPx = (float)UnitTypeConverter.ToValue(96.0, unit, _size.Width);
			float heightPx = (float)UnitTypeConverter.ToValue(96.0, unit, _size.Height);
			// The pixel size at 96 dpi is turned into inches by the device DPI, then into the
			// part's unit, and divided by zoom so the hit area matches the drawn square. At zoom 2
			// it is half its page size at 100%.
			_hitSize = new SizeD(UnitTypeConverter.ToValue(unit, UnitType.Inch, widthPx / g.DpiX) / zoom,
								 UnitTypeConverter.ToValue(unit, UnitType.Inch, heightPx / g.DpiY) / zoom);

			Matrix render = _parts.RenderMatrix;
			// The center is found with the saved elements before the transform is reset below.
			PointF center = ToPixel(g, e, output, unit, render.Transform(_point));

			// Save and Restore return the transform, page unit, scale and smoothing to the caller
			// even if drawing throws.
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			try
			{
				g.ResetTransform();
				g.PageUnit = GraphicsUnit.Pixel;
				g.PageScale = 1.0f;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

				RectangleF rect = new RectangleF(center.X - widthPx / 2f, center.Y - heightPx / 2f, widthPx, heightPx);
				System.Drawing.Color line = pluralSelect ? System.Drawing.Color.Blue : System.Drawing.Color.Black;
				System.Drawing.Color fill = focus ? System.Drawing.Color.White : System.Drawing.Color.LightGray;

				if ((_type & HandleTypes.RotateHandle) != 0)
				{
					using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.LimeGreen))
					using (System.Drawing.Pen pen = new System.Drawing.Pen(line))
					{
						g.FillEllipse(brush, rect);
						g.DrawEllipse(pen, rect);
					}
				}
				else if ((_type & HandleTypes.AnyPoint) != 0)
				{
					if (_hasLinkPoint)
					{
						// The link line is drawn first so the handle covers its end.
						PointF link = ToPixel(g, e, output, unit, render.Transform(_linkPoint));
						using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Gray))
						{
							g.DrawLine(pen, link, center);
						}
					}
					using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(focus ? System.Drawing.Color.Yellow : System.Drawing.Color.LightGray))
					using (System.Drawing.Pen pen = new System.Drawing.Pen(line))
					{
						if (_type == HandleTypes.BezierControl1 || _type == HandleTypes.BezierControl2)
						{
							g.FillEllipse(brush, rect);
							g.DrawEllipse(pen, rect);
						}
						else
						{
							g.FillRectangle(brush, rect);
							g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
						}
					}
				}
				else
				{
					using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(fill))
					using (System.Drawing.Pen pen = new System.Drawing.Pen(line))
					{
						g.FillRectangle(brush, rect);
						g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
					}
				}
			}
			finally
			{
				g.Restore(state);
			}
		}

		/// <summary>
		/// 部品の単位のページの点を、ビューの変換（出力単位）をかけて画面のピクセルにします。
		/// </summary>
		private static PointF ToPixel(Graphics g, float[] e, UnitType output, UnitType unit, PointD point)
		{
			double x = UnitTypeConverter.ToValue(output, unit, point.X);
			double y = UnitTypeConverter.ToValue(output, unit, point.Y);
			// This is the affine view transform, with e[4] and e[5] as the translation. It is
			// applied in the output unit before the result is converted to device pixels.
			double cx = e[0] * x + e[2] * y + e[4];
			double cy = e[1] * x + e[3] * y + e[5];
			return new PointF((float)UnitTypeConverter.ToValue(g.DpiX, output, cx),
							  (float)UnitTypeConverter.ToValue(g.DpiY, output, cy));
		}

		#endregion
	}
}
