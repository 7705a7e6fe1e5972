/*
 * Defines nine handle values, each the Bounds bit 65536 plus at most one distinct low bit.
 */
namespace EvvoDex.Core.Parts.Text
{
	public enum HandleTypes
	{
		Bounds = 65536,
		BoundsLeft = 65537,
		BoundsTop = 65538,
		BoundsRight = 65540,
		BoundsBottom = 65544,
		/// <summary>
		/// Corners have their own bits, so TopLeft is not Top combined with Left.
		/// </summary>
		BoundsTopLeft = 65552,
		BoundsTopRight = 65568,
		BoundsBottomLeft = 65600,
		BoundsBottomRight = 65664
	}
}
