using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 線の結合の形。
	/// </summary>
	[Serializable]
	public enum LineJoin
	{
		Miter,
		Bevel,
		Round,
	}
}
