namespace EvvoDex.Core.Common
{
	/// <summary>
	/// よく使う単色の塗り。毎回新しいブラシを返す。
	/// </summary>
	public static class Brushes
	{
		/// <summary>
		/// Each getter builds a new brush, so changing one result never affects another.
		/// </summary>
		public static Brush Transparent { get { return new SolidBrush(Colors.Transparent); } }
		public static Brush White { get { return new SolidBrush(Colors.White); } }
		public static Brush Black { get { return new SolidBrush(Colors.Black); } }
		public static Brush Gray { get { return new SolidBrush(Color.FromArgb(255, 128, 128, 128)); } }
	}
}
