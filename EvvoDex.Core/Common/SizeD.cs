using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 倍精度のサイズ（SizeF の double 版）。
	/// </summary>
	[Serializable]
	public struct SizeD
	{
		public static readonly SizeD Empty = new SizeD();

		private double _width;
		private double _height;

		public SizeD(double width, double height)
		{
			_width = width;
			_height = height;
		}

		/// <summary>
		/// The point's coordinates become width and height as they are, signs included.
		/// </summary>
		public SizeD(PointD pt)
		{
			_width = pt.X;
			_height = pt.Y;
		}

		public double Width { get { return _width; } set { _width = value; } }
		public double Height { get { return _height; } set { _height = value; } }

		/// <summary>
		/// A size is empty only when both values are exactly 0, so a negative size is not empty
		/// here.
		/// </summary>
		public bool IsEmpty { get { return _width == 0.0 && _height == 0.0; } }

		public static SizeD Add(SizeD sz1, SizeD sz2)
		{
			return new SizeD(sz1.Width + sz2.Width, sz1.Height + sz2.Height);
		}

		public static explicit operator PointD(SizeD size) { return new PointD(size.Width, size.Height); }
		public static SizeD operator +(SizeD sz1, SizeD sz2) { return Add(sz1, sz2); }
		/// <summary>
		/// Results may go negative, since nothing is clamped.
		/// </summary>
		public static SizeD operator -(SizeD sz1, SizeD sz2) { return new SizeD(sz1.Width - sz2.Width, sz1.Height - sz2.Height); }
		public static bool operator ==(SizeD a, SizeD b) { return a._width == b._width && a._height == b._height; }
		public static bool operator !=(SizeD a, SizeD b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is SizeD && this == (SizeD)obj; }
		public override int GetHashCode() { return _width.GetHashCode() ^ (_height.GetHashCode() << 1); }
		public override string ToString() { return string.Format("{{Width={0}, Height={1}}}", _width, _height); }
	}
}
