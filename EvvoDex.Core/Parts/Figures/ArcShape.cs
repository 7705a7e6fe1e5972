using System;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 円弧の形。挿入ツールはスペースキーでこの並びの順に切り替える。
	/// </summary>
	[Serializable]
	public enum ArcShape
	{
		/// <summary>弧（閉じていれば弧と弦の間を塗る）。</summary>
		Arc,
		/// <summary>扇形（弧と中心を結ぶ）。</summary>
		Pie,
		/// <summary>弓形（弧の両端を弦で結ぶ）。</summary>
		Chord,
	}
}
