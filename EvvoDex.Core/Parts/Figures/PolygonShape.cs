using System;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 多角形の形。
	/// </summary>
	[Serializable]
	public enum PolygonShape
	{
		/// <summary>正多角形。</summary>
		Polygon,
		/// <summary>星形（頂点の間がへこむ）。</summary>
		Star,
	}
}
