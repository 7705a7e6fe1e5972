using System;

namespace EvvoDex.Core.Parts.Text
{
	/// <summary>
	/// The path a TypeAlign part lays its characters along. TypeAlign.MakeAlignCurveData builds
	/// AlignData for each style that has a path; the comment on TypeAlign.AlignData tells what the
	/// four points mean for arcs and circles, lines and curves.
	/// </summary>
	[Serializable]
	public enum AlignStyle
	{
		/// <summary>A 120-degree arc bulging upwards (text over the top of a circle).</summary>
		ArcDown,
		/// <summary>A 120-degree arc sagging downwards (text along the bottom of a circle).</summary>
		ArcUp,
		/// <summary>A full circle, the characters standing outwards.</summary>
		CircleOut,
		/// <summary>A full circle, the characters standing inwards.</summary>
		CircleIn,
		/// <summary>Two straight legs meeting at a raised bend.</summary>
		LineRight,
		/// <summary>A straight line rising to the right.</summary>
		LineCenter,
		/// <summary>A straight line falling to the right.</summary>
		LineLeft,
		/// <summary>A symmetric Bezier curve.</summary>
		Curve1,
		/// <summary>An S-shaped Bezier curve.</summary>
		Curve2,
		/// <summary>An S-shaped Bezier curve, Curve2 mirrored upside down.</summary>
		Curve3,
		/// <summary>
		/// No path is built: AlignData is left as it is and the characters keep the straight row
		/// that Drawing.MakeCharacterInfoPre gives them.
		/// </summary>
		Centering,
		/// <summary>
		/// No path is built here either (see Centering); the property panel treats it like
		/// Centering when it fits the box.
		/// </summary>
		BezierAlign,
	}
}
