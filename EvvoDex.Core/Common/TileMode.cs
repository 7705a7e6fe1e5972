using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の並べ方。
	/// </summary>
	[Serializable]
	public enum TileMode
	{
		None,
		Tile,
		FlipX,
		FlipY,
		FlipXY,

		/// <summary>
		/// _None is another name for None, with the same value 0.
		/// </summary>
		_None = None,
	}
}
