using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ARGB の色。
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(ColorTypeConverter))]
	public struct Color
	{
		private byte _a;
		private byte _r;
		private byte _g;
		private byte _b;

		public byte A { get { return _a; } set { _a = value; } }
		public byte R { get { return _r; } set { _r = value; } }
		public byte G { get { return _g; } set { _g = value; } }
		public byte B { get { return _b; } set { _b = value; } }

		public static Color FromArgb(byte a, byte r, byte g, byte b)
		{
			Color color = new Color();
			color._a = a;
			color._r = r;
			color._g = g;
			color._b = b;
			return color;
		}

		public static Color FromArgb(int argb)
		{
			// Each shift is cut to its low 8 bits by the byte cast. For example, 0x80FF0000 gives
			// A=0x80, R=0xFF, G=0 and B=0.
			return FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
		}

		public static Color FromArgb(byte a, Color baseColor)
		{
			return FromArgb(a, baseColor.R, baseColor.G, baseColor.B);
		}

		public int ToArgb()
		{
			// A is in the top byte, so any alpha of 128 or more gives a negative int. Equality and
			// hashing still hold.
			return (_a << 24) | (_r << 16) | (_g << 8) | _b;
		}

		/// <summary>
		/// Equality compares the packed value, so all four channels must match.
		/// </summary>
		public static bool operator ==(Color c1, Color c2) { return c1.ToArgb() == c2.ToArgb(); }
		public static bool operator !=(Color c1, Color c2) { return !(c1 == c2); }

		public override bool Equals(object obj) { return obj is Color && this == (Color)obj; }
		public override int GetHashCode() { return ToArgb(); }
		/// <summary>
		/// For example, opaque red gives "#FFFF0000". X8 prints a negative value as 8 hex digits.
		/// </summary>
		public override string ToString() { return string.Format("#{0:X8}", ToArgb()); }
	}
}
