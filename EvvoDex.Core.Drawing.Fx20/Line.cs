using System.Drawing;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Drawing.Fx20
{
	/// <summary>
	/// 並べた文字の一行（縦書きでは一列）。作るときに文字を行の中で揃える。
	/// 座標は文字を並べた座標で、文字の伸縮（stretchX、stretchY）をかける前の値。
	/// rectangle は枠（伸縮をかけた後の値。原点は描画の原点）なので、行の中の範囲は
	/// 枠から余白を除いた範囲を伸縮で割ったもの。
	/// 文字の進む向き：Normal は左から右、Right2Left と Right は右から左（EvvoDex.Template は Right を右から左の並びに使う）、
	/// Vertical と Vertical_Right は上から下。
	/// 揃え：Left（Near、Leading）は行の始まりの側（右から左なら右端、縦書きなら上端）、Right は終わりの側、
	/// Center は中央、Justify は文字の間を均等に空けて両端に揃える（一文字なら中央、はみ出すなら始まりの側）。
	/// </summary>
	public class Line
	{
		private readonly string _text;
		private readonly CollectionBase<Character> _characters;
		private RectangleF _bounds;

		/// <param name="text">文字の範囲（Character.Range）が指す文字列。</param>
		/// <param name="characters">この行の文字（並べた順）。</param>
		/// <param name="rectangle">枠（伸縮をかけた後の値）。</param>
		/// <param name="stretchX">文字の横の伸縮（倍率）。</param>
		/// <param name="stretchY">文字の縦の伸縮（倍率）。</param>
		/// <param name="direction">文字の方向。</param>
		/// <param name="alignment">行の中の揃え。</param>
		/// <param name="mergin">枠の内側の余白（枠と同じ単位）。</param>
		public Line(string text, CollectionBase<Character> characters, RectangleF rectangle, float stretchX, float stretchY,
			TextDirection direction, TextAlignment alignment, Thickness mergin)
		{
			// A null text becomes an empty string and null characters become an empty collection,
			// so the rest of the class never has to check for null.
			_text = text ?? string.Empty;
			_characters = characters ?? new CollectionBase<Character>();
			// Align must run before GetBounds, because Bounds has to describe the characters after
			// they have been moved.
			Align(rectangle, Stretch(stretchX), Stretch(stretchY), direction, alignment, mergin);
			_bounds = GetBounds(_characters);
		}

		/// <summary>文字の範囲が指す文字列。</summary>
		public string Text
		{
			get { return _text; }
		}

		/// <summary>この行の文字。</summary>
		public CollectionBase<Character> Characters
		{
			get { return _characters; }
		}

		/// <summary>文字の枠を合わせた矩形（文字がなければ空）。</summary>
		public RectangleF Bounds
		{
			get { return _bounds; }
		}

		/// <summary>行を動かす（行の並びの揃えで使う）。</summary>
		internal void Offset(float dx, float dy)
		{
			foreach (Character character in _characters)
				character.Offset(dx, dy);
			// Bounds is moved by the same amount as the characters, so it stays equal to GetBounds
			// without being recomputed.
			_bounds.Offset(dx, dy);
		}

		/// <summary>文字が上から下へ進むなら真。</summary>
		internal static bool IsVertical(TextDirection direction)
		{
			return direction == TextDirection.Vertical || direction == TextDirection.Vertical_Right;
		}

		/// <summary>文字が右から左へ進むなら真。</summary>
		internal static bool IsReverse(TextDirection direction)
		{
			return direction == TextDirection.Right2Left || direction == TextDirection.Right;
		}

		/// <summary>伸縮の倍率（0 以下は 1 とする）。</summary>
		internal static float Stretch(float stretch)
		{
			// Zero or negative stretch becomes 1, so the division in Align never divides by zero
			// and never flips the sign of a coordinate.
			return stretch > 0.0f ? stretch : 1.0f;
		}

		/// <summary>文字の枠を合わせた矩形。幅や高さが 0 の枠も含める。</summary>
		internal static RectangleF GetBounds(CollectionBase<Character> characters)
		{
			if (characters.Count == 0)
				return RectangleF.Empty;
			// The extremes start at MaxValue and MinValue so the first character sets all four.
			// The list is not empty here, so the result is always finite.
			float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
			foreach (Character character in characters)
			{
				RectangleF r = character.Bounds;
				if (r.Left < left) left = r.Left;
				if (r.Top < top) top = r.Top;
				if (r.Right > right) right = r.Right;
				if (r.Bottom > bottom) bottom = r.Bottom;
			}
			return RectangleF.FromLTRB(left, top, right, bottom);
		}

		private void Align(RectangleF rectangle, float stretchX, float stretchY, TextDirection direction, TextAlignment alignment, Thickness mergin)
		{
			int count = _characters.Count;
			if (count == 0)
				return;

			bool vertical = IsVertical(direction);
			bool reverse = IsReverse(direction);
			RectangleF bounds = GetBounds(_characters);

			// 行の中の範囲（start～end）と、文字の並び（lo～hi）。
			float start, end, lo, hi;
			if (vertical)
			{
				start = (rectangle.Top + (float)mergin.Top) / stretchY;
				end = (rectangle.Bottom - (float)mergin.Bottom) / stretchY;
				lo = bounds.Top;
				hi = bounds.Bottom;
			}
			else
			{
				start = (rectangle.Left + (float)mergin.Left) / stretchX;
				end = (rectangle.Right - (float)mergin.Right) / stretchX;
				lo = bounds.Left;
				hi = bounds.Right;
			}

			// In a right-to-left line the start of the line is the end of the range, so leading
			// and trailing swap sides.
			float leading = reverse ? end - hi : start - lo;
			float trailing = reverse ? start - lo : end - hi;
			// For example, with a range of 0 to 100 and characters spanning 10 to 30, center is 50
			// - 20 = 30.
			float center = (start + end) / 2.0f - (lo + hi) / 2.0f;
			float shift;
			float gap = 0.0f;
			switch (alignment)
			{
				case TextAlignment.Center:
					shift = center;
					break;
				case TextAlignment.Right:
					shift = trailing;
					break;
				case TextAlignment.Justify:
					if (count == 1)
					{
						shift = center;
					}
					else
					{
						shift = leading;
						// For example, with a range of 0 to 100, four characters spanning 0 to 70
						// give room 30 and gap 10. If the characters already overflow, gap stays 0
						// and the line sits at the start.
						float room = (end - start) - (hi - lo);
						if (room > 0.0f)
							gap = room / (count - 1);
					}
					break;
				// Left, and any value not listed above, aligns to the start of the line.
				default:
					shift = leading;
					break;
			}

			for (int i = 0; i < count; i++)
			{
				// In reverse lines the first character is at the right end and later ones lie to
				// its left, so the gap is subtracted. Character i moves by shift plus i gaps.
				float d = shift + (reverse ? -gap : gap) * i;
				if (vertical)
					_characters[i].Offset(0.0f, d);
				else
					_characters[i].Offset(d, 0.0f);
			}
		}
	}
}
