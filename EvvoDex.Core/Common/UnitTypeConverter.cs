using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 単位間の換算。引数は（変換先, 変換元, 値）の順。dpi を取るものはデバイスのピクセルへ換算する。
	/// </summary>
	public static class UnitTypeConverter
	{
		/// <summary>
		/// 1 インチあたりの単位数。
		/// </summary>
		private static double PerInch(UnitType unit)
		{
			// Cell uses Pixel's 96 per inch, and Document uses 300 per inch.
			switch (unit)
			{
				case UnitType.Millimeter: return 25.4;
				case UnitType.Inch: return 1.0;
				case UnitType.Point: return 72.0;
				case UnitType.Pixel: return 96.0;
				case UnitType.Cell: return 96.0;
				case UnitType.Document: return 300.0;
				default: throw new ArgumentOutOfRangeException("unit");
			}
		}

		public static double ToValue(UnitType to, UnitType from, double value)
		{
			// When the units are equal, the value comes back unchanged with no lookup, so an
			// unlisted unit does not throw.
			if (to == from)
			{
				return value;
			}
			// Example: 10 Millimeter to Point is 10 × 72 / 25.4 ≈ 28.35.
			return value * PerInch(to) / PerInch(from);
		}

		/// <summary>
		/// from の値を dpi のデバイスピクセルに換算する。
		/// </summary>
		public static double ToValue(double dpi, UnitType from, double value)
		{
			// Example: 1 Inch at dpi 300 is 300 pixels.
			return value * dpi / PerInch(from);
		}

		/// <summary>
		/// dpi のデバイスピクセルの値を to の単位に換算する。
		/// </summary>
		public static double ToValue(UnitType to, double dpi, double pixels)
		{
			// A dpi of 0 gives infinity or NaN, not an exception.
			return pixels * PerInch(to) / dpi;
		}

		public static SizeD ToSize(UnitType to, UnitType from, SizeD size)
		{
			return new SizeD(ToValue(to, from, size.Width), ToValue(to, from, size.Height));
		}

		public static SizeD ToSize(double dpiX, double dpiY, UnitType from, SizeD size)
		{
			return new SizeD(ToValue(dpiX, from, size.Width), ToValue(dpiY, from, size.Height));
		}

		public static RectD ToRect(UnitType to, UnitType from, RectD rect)
		{
			return new RectD(ToValue(to, from, rect.X), ToValue(to, from, rect.Y),
							 ToValue(to, from, rect.Width), ToValue(to, from, rect.Height));
		}

		/// <summary>
		/// X and Width use dpiX, while Y and Height use dpiY.
		/// </summary>
		public static RectD ToRect(double dpiX, double dpiY, UnitType from, RectD rect)
		{
			return new RectD(ToValue(dpiX, from, rect.X), ToValue(dpiY, from, rect.Y),
							 ToValue(dpiX, from, rect.Width), ToValue(dpiY, from, rect.Height));
		}
	}
}
