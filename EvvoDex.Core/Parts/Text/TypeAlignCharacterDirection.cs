using System;

namespace EvvoDex.Core.Parts.Text
{
	/// <summary>
	/// How the characters of a TypeAlign part stand on the path.
	/// </summary>
	[Serializable]
	public enum TypeAlignCharacterDirection
	{
		/// <summary>
		/// Each character is turned by its CharacterInfo.Angle about its bottom center, so it
		/// stands upright on the path.
		/// </summary>
		Up,
		/// <summary>
		/// The characters stay level (angle 0) wherever they sit on the path; the part's bounds
		/// and the drawing leave CharacterInfo.Angle out.
		/// </summary>
		Horizontal,
	}
}
