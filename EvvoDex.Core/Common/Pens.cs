namespace EvvoDex.Core.Common
{
	/// <summary>
	/// よく使う単色の線。毎回新しい線を返す。
	/// </summary>
	public static class Pens
	{
		/// <summary>
		/// Each call builds a new Pen, so a caller can change the one it gets without affecting any
		/// other caller.
		/// </summary>
		public static Pen Transparent { get { return new Pen(Colors.Transparent); } }
		public static Pen Red { get { return new Pen(Colors.Red); } }
		/// <summary>
		/// Blue and PaleVioletRed are built from explicit ARGB values rather than taken from
		/// Colors.
		/// </summary>
		public static Pen Blue { get { return new Pen(Color.FromArgb(255, 0, 0, 255)); } }
		public static Pen PaleVioletRed { get { return new Pen(Color.FromArgb(255, 219, 112, 147)); } }
	}
}
