using System;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Text
{
	/// <summary>
	/// One character of a TypeAlign part and where it sits. Drawing.MakeCharacterInfoPre makes one
	/// per character, in text order, with the character's measured cell in Bounds; TypeAlign then
	/// moves each cell so that its bottom center lies on the path and sets Angle to the direction
	/// of the path there. Bounds are in the part's unit, relative to the path (AlignData), not to
	/// the part's Bounds: the part's BasePoint maps them into it.
	/// </summary>
	[Serializable]
	public class CharacterInfo
	{
		private string _text;
		private RectD _bounds;
		private double _angle;

		/// <param name="text">The character: one char, or a surrogate pair.</param>
		/// <param name="bounds">The character's cell, unturned.</param>
		public CharacterInfo(string text, RectD bounds)
		{
			_text = text ?? string.Empty;
			_bounds = bounds;
		}

		/// <summary>The character: one char, or a surrogate pair.</summary>
		public string Text
		{
			get { return _text; }
		}

		/// <summary>The character's cell before it is turned by Angle.</summary>
		public RectD Bounds
		{
			get { return _bounds; }
			set { _bounds = value; }
		}

		/// <summary>
		/// Degrees the character is turned about the bottom center of Bounds, the way
		/// PartsBase.RotationAngle turns (clockwise on the page). 0 is upright.
		/// </summary>
		public double Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}
	}
}
