using System.Drawing;

namespace EvvoDex.Core.Drawing.Fx20
{
	/// <summary>
	/// 行（Line）の一文字：行の文字列（Line.Text）の中の範囲と、その文字の枠。
	/// 枠は文字を並べた座標（文字の伸縮をかける前の値）で、横書きなら送り幅×行の高さ、縦書きなら列の幅×送り幅。
	/// 長さ 0 の範囲は何も描かない文字（空の行がその高さを持つため）。
	/// </summary>
	public class Character
	{
		private readonly CharacterRange _range;
		private RectangleF _bounds;

		/// <param name="first">行の文字列の中の位置。</param>
		/// <param name="length">文字の長さ（サロゲートペアは 2）。</param>
		/// <param name="bounds">文字の枠。</param>
		public Character(int first, int length, RectangleF bounds)
		{
			_range = new CharacterRange(first, length);
			_bounds = bounds;
		}

		/// <summary>行の文字列の中の範囲。</summary>
		public CharacterRange Range
		{
			get { return _range; }
		}

		/// <summary>文字の枠。</summary>
		public RectangleF Bounds
		{
			get { return _bounds; }
		}

		/// <summary>枠を動かす（行の揃えで使う）。</summary>
		internal void Offset(float dx, float dy)
		{
			_bounds.Offset(dx, dy);
		}
	}
}
