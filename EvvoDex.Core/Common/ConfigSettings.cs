namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 部品の既定値と設定できる範囲。
	/// </summary>
	public static class ConfigSettings
	{
		/// <summary>
		/// 文字の書体。大きさは DefaultUnit の単位。
		/// </summary>
		public static class TextFont
		{
			/// <summary>
			/// The default size is 12 points and must lie between 1 and 999.
			/// </summary>
			public const string DefaultName = "MS UI Gothic";
			public const UnitType DefaultUnit = UnitType.Point;
			public const double DefaultSize = 12.0;
			public const double MinimumSize = 1.0;
			public const double MaximumSize = 999.0;
		}

		/// <summary>
		/// 図形。
		/// </summary>
		public static class Figures
		{
			/// <summary>角丸の半径（ミリメートル）。</summary>
			public static class Rectangle
			{
				/// <summary>
				/// The corner radius is in millimetres, unlike the font size, which is in points.
				/// </summary>
				public const double MinimumRadius = 0.0;
				public const double MaximumRadius = 100.0;
			}

			/// <summary>多角形の角の数と、星形のへこみの比（%）。</summary>
			public static class Polygon
			{
				/// <summary>
				/// At least three corners are needed for a polygon. The dent ratio is a percentage.
				/// </summary>
				public const int MinimumCorner = 3;
				public const int MaximumCorner = 100;
				public const double MinimumRatio = 1.0;
				public const double MaximumRatio = 100.0;
			}
		}
	}
}
