using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ハッチの模様。
	/// </summary>
	[Serializable]
	public enum HatchBrushStyle
	{
		/// <summary>
		/// Saved by number, so append new styles after the last one.
		/// </summary>
		Horizontal,
		Vertical,
		ForwardDiagonal,
		BackwardDiagonal,
		Cross,
		DiagonalCross,
		DotS,
		DotX,
		DotoH,
	}
}
