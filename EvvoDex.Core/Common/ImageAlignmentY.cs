using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の縦位置。
	/// </summary>
	[Serializable]
	public enum ImageAlignmentY
	{
		/// <summary>
		/// Saved by number, so keep this order when adding members.
		/// </summary>
		Top,
		Center,
		Bottom,
	}
}
