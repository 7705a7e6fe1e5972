using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// モノクロ化の方法。
	/// </summary>
	[Serializable]
	public enum MonochromeTypes
	{
		None,
		TwoColor,
		Dither,
		DitherFine,
		ErrorDiffusion,
		ErrorDiffusionFine,
	}
}
