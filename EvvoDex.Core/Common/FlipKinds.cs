using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 描画の変形での反転の向き。
	/// </summary>
	[Serializable]
	[Flags]
	public enum FlipKinds
	{
		/// <summary>
		/// These are flags, so FlipX | FlipY = 3 flips both ways.
		/// </summary>
		None = 0,
		FlipX = 1,
		FlipY = 2,
	}
}
