using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 線の破線の種類。
	/// </summary>
	[Serializable]
	public enum DashStyle
	{
		/// <summary>
		/// The values follow declaration order from 0, so reordering the members changes stored
		/// values.
		/// </summary>
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot,
	}
}
