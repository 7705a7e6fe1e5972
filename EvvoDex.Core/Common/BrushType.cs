using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ブラシの種類。TYPE_* と _* は同じ値の別名。
	/// </summary>
	[Serializable]
	public enum BrushType
	{
		/// <summary>塗りなし（透明）。</summary>
		None,
		Solid,
		Hatch,
		Image,
		Gradient,

		/// <summary>
		/// The aliases share values, so ToString and switch cases cannot tell an alias from its
		/// primary name.
		/// </summary>
		TYPE_TRANSPARENT = None,
		TYPE_SOLID = Solid,
		TYPE_HATCH = Hatch,
		TYPE_IMAGE = Image,
		TYPE_GRADIENT = Gradient,

		_None = None,
		_SolidBrush = Solid,
		_HatchBrush = Hatch,
		_ImageBrush = Image,
		_GradientBrush_Shape = Gradient,
	}
}
