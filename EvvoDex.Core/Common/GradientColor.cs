using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// グラデーションの一色。Offset は始点から終点までの位置（0～100 %）。
	/// IsColorTable が真なら、Color の代わりにカラーテーブルの ColorTableSet 番の色を使う。
	/// </summary>
	[Serializable]
	public class GradientColor
	{
		/// <summary>
		/// A plain color: IsColorTable is false and ColorTableSet is left at 0.
		/// </summary>
		public GradientColor(Color color, double offset)
			: this(color, offset, false, 0)
		{
		}

		/// <summary>
		/// Values are kept as given, and Offset is not limited to 0 to 100 here.
		/// </summary>
		public GradientColor(Color color, double offset, bool isColorTable, int colorTableSet)
		{
			Color = color;
			Offset = offset;
			IsColorTable = isColorTable;
			ColorTableSet = colorTableSet;
		}

		public Color Color { get; set; }
		public double Offset { get; set; }
		public bool IsColorTable { get; set; }
		public int ColorTableSet { get; set; }
	}
}
