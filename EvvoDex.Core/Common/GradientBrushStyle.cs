using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// グラデーションの形。
	/// </summary>
	[Serializable]
	public enum GradientBrushStyle
	{
		/// <summary>
		/// Members are saved by number, so add new shapes at the end.
		/// </summary>
		Linear,
		Radial,
		Box,
		Conical,
	}
}
