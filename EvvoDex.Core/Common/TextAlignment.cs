using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 行内の文字揃え。
	/// </summary>
	[Serializable]
	public enum TextAlignment
	{
		Left,
		Center,
		Right,
		Justify,

		/// <summary>
		/// Near and Leading have the same value as Left and cannot be told apart once stored.
		/// </summary>
		Near = Left,
		Leading = Left,
	}
}
