using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 反転の向き。
	/// </summary>
	[Serializable]
	[Flags]
	public enum FlipType
	{
		/// <summary>
		/// The values match FlipKinds, so a cast between the two keeps the meaning.
		/// </summary>
		None = 0,
		FlipX = 1,
		FlipY = 2,
	}
}
