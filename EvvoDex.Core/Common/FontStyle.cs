using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の書体スタイル。_* は同じ値の別名。
	/// </summary>
	[Serializable]
	[Flags]
	public enum FontStyle
	{
		/// <summary>
		/// These are bit flags, so Bold | Italic = 3. The aliases share values.
		/// </summary>
		Regular = 0,
		Bold = 1,
		Italic = 2,
		UnderLine = 4,
		Strikeout = 8,

		_Regular = Regular,
		_Bold = Bold,
		_Italic = Italic,
		_Underline = UnderLine,
		_Strikeout = Strikeout,
	}
}
