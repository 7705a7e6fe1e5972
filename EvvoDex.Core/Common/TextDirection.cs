using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の方向。
	/// </summary>
	[Serializable]
	public enum TextDirection
	{
		/// <summary>横書き（左から右）。</summary>
		Normal,
		/// <summary>文字を縦に並べる（文字列に沿わせる部品の縦の並び）。</summary>
		Right2Left,
		/// <summary>縦書き（行は右から左）。</summary>
		Vertical,
		/// <summary>縦書き（行は左から右）。</summary>
		Vertical_Right,
		/// <summary>横書き（右から左、枠の右端から並べる）。</summary>
		Right,
	}
}
