using System.Drawing;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Drawing.Fx20
{
	/// <summary>
	/// 並べた行。SetLineAlignment で行の並び全体を枠の中で揃える：横書きなら上下、縦書きなら左右。
	/// Near は行の並びの始まりの側（横書きは上、Vertical は右、Vertical_Right は左）、Far はその反対。
	/// 座標は Line と同じく文字の伸縮をかける前の値。
	/// </summary>
	public class LineCollection : CollectionBase<Line>
	{
		private readonly TextDirection _direction;
		private readonly LineAlignment _lineAlignment;

		public LineCollection(TextDirection direction, LineAlignment lineAlignment)
		{
			_direction = direction;
			_lineAlignment = lineAlignment;
		}

		/// <summary>
		/// 行（文字のある行）を合わせた並びを、枠 rectangle（伸縮をかけた後の値）から余白を除いた範囲に揃える。
		/// </summary>
		public void SetLineAlignment(RectangleF rectangle, float stretchX, float stretchY, Thickness mergin)
		{
			bool any = false;
			float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
			// Lines with no characters are skipped, because their empty Bounds at the origin would
			// stretch the union.
			foreach (Line line in this)
			{
				if (line.Characters.Count == 0)
					continue;
				RectangleF r = line.Bounds;
				if (r.Left < left) left = r.Left;
				if (r.Top < top) top = r.Top;
				if (r.Right > right) right = r.Right;
				if (r.Bottom > bottom) bottom = r.Bottom;
				any = true;
			}
			if (!any)
				return;

			// This uses the same rule as Line, so a zero or negative stretch never divides by
			// zero.
			stretchX = Line.Stretch(stretchX);
			stretchY = Line.Stretch(stretchY);
			bool vertical = Line.IsVertical(_direction);
			float start, end, lo, hi;
			// Vertical lines are stacked along X and horizontal lines along Y, so this is the axis
			// across the lines.
			if (vertical)
			{
				start = (rectangle.Left + (float)mergin.Left) / stretchX;
				end = (rectangle.Right - (float)mergin.Right) / stretchX;
				lo = left;
				hi = right;
			}
			else
			{
				start = (rectangle.Top + (float)mergin.Top) / stretchY;
				end = (rectangle.Bottom - (float)mergin.Bottom) / stretchY;
				lo = top;
				hi = bottom;
			}

			// 縦書き（行は右から左）では、並びの始まりは右。
			bool fromEnd = _direction == TextDirection.Vertical;
			float shift;
			switch (_lineAlignment)
			{
				case LineAlignment.Center:
					shift = (start + end) / 2.0f - (lo + hi) / 2.0f;
					break;
				case LineAlignment.Far:
					shift = fromEnd ? start - lo : end - hi;
					break;
				default:
					shift = fromEnd ? end - hi : start - lo;
					break;
			}

			// Empty lines are moved as well, so all lines keep their positions relative to each
			// other.
			foreach (Line line in this)
			{
				if (vertical)
					line.Offset(shift, 0.0f);
				else
					line.Offset(0.0f, shift);
			}
		}
	}
}
