using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 四辺の余白。
	/// </summary>
	[Serializable]
	public struct Thickness
	{
		/// <summary>
		/// There is no range check, so negative values are stored as given.
		/// </summary>
		public Thickness(double left, double top, double right, double bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public double Left { get; set; }
		public double Top { get; set; }
		public double Right { get; set; }
		public double Bottom { get; set; }
	}
}
