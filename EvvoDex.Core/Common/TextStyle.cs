using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字飾り。
	/// </summary>
	[Serializable]
	[Flags]
	public enum TextStyle
	{
		/// <summary>
		/// These are flags and can be combined. For example, Bold | Italic is 3, and AutoSize (4)
		/// belongs to the same set.
		/// </summary>
		None = 0,
		Bold = 1,
		Italic = 2,
		AutoSize = 4,
	}
}
