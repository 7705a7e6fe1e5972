using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の横位置。
	/// </summary>
	[Serializable]
	public enum ImageAlignmentX
	{
		/// <summary>
		/// Saved by number, so keep this order when adding members.
		/// </summary>
		Left,
		Center,
		Right,
	}
}
