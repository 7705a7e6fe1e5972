namespace EvvoDex.Core.Common
{
	/// <summary>
	/// よく使う色。
	/// </summary>
	public static class Colors
	{
		/// <summary>
		/// Transparent is white with zero alpha, so it does not equal default(Color).
		/// </summary>
		public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
		public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
		public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }
		public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }
	}
}
