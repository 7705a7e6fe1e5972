using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の伸縮。_* は同じ値の別名。
	/// </summary>
	[Serializable]
	public enum ImageStretch
	{
		None,
		Fill,
		Uniform,
		UniformToFill,
		Horizontal,
		Vertical,

		/// <summary>
		/// These aliases share numbers with the members above. ToString may return either name.
		/// </summary>
		_None = None,
		_Fill = Fill,
		_Uniform = Uniform,
		_FillOutside = UniformToFill,
	}
}
