using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 折り返しの方法。
	/// </summary>
	[Serializable]
	public enum TextWrapping
	{
		NoWrap,
		Wrap,
		/// <summary>枠に合わせて文字を縮める。</summary>
		Square,
		/// <summary>行の長さをそろえて折り返す。</summary>
		Balance,
	}
}
