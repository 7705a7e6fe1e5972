using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 透過させる色と、その透過率（0～100 %）。
	/// </summary>
	[Serializable]
	public class TransparentColor
	{
		public TransparentColor(Color color, double ratio)
		{
			Color = color;
			// Ratio is stored as given, and nothing keeps it within 0 to 100.
			Ratio = ratio;
		}

		public Color Color { get; set; }
		public double Ratio { get; set; }
	}
}
