using System;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 点で形を決める図形（PointBase）の点の並び。追加・削除・置換は CollectionChanging と
	/// CollectionChanged で知らせ、図形はそれを受けて Bounds を点の外接矩形に合わせる。
	/// </summary>
	public class PointDCollection : CollectionBase<PointD>
	{
		/// <summary>最後の点の位置（空なら -1）。</summary>
		public int LastIndex { get { return Count - 1; } }

		/// <summary>描画に渡す点の並び（写し）。</summary>
		public PointCollection ToPointCollection()
		{
			PointCollection points = new PointCollection();
			points.AddRange(this);
			return points;
		}
	}
}
