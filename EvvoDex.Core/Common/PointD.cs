using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 倍精度の点（PointF の double 版）。
	/// </summary>
	[Serializable]
	public struct PointD
	{
		/// <summary>
		/// Empty is (0, 0), so IsEmpty cannot tell an unset point from one placed at the origin.
		/// </summary>
		public static readonly PointD Empty = new PointD();

		private double _x;
		private double _y;

		public PointD(double x, double y)
		{
			_x = x;
			_y = y;
		}

		public double X { get { return _x; } set { _x = value; } }
		public double Y { get { return _y; } set { _y = value; } }

		public bool IsEmpty { get { return _x == 0.0 && _y == 0.0; } }

		/// <summary>
		/// Offset changes this value in place. Called on a copy, such as a property's return value,
		/// it changes only that copy.
		/// </summary>
		public void Offset(double dx, double dy)
		{
			_x += dx;
			_y += dy;
		}

		public void Offset(PointD offset)
		{
			Offset(offset.X, offset.Y);
		}

		public void Offset(SizeD offset)
		{
			Offset(offset.Width, offset.Height);
		}

		public static PointD Add(PointD pt, SizeD sz)
		{
			return new PointD(pt.X + sz.Width, pt.Y + sz.Height);
		}

		public static SizeD Subtract(PointD pt1, PointD pt2)
		{
			return new SizeD(pt1.X - pt2.X, pt1.Y - pt2.Y);
		}

		public static PointD operator +(PointD pt, SizeD sz) { return Add(pt, sz); }
		public static PointD operator -(PointD pt, SizeD sz) { return new PointD(pt.X - sz.Width, pt.Y - sz.Height); }
		public static SizeD operator -(PointD pt1, PointD pt2) { return Subtract(pt1, pt2); }
		/// <summary>
		/// The doubles are compared exactly, so NaN never equals itself and 0.0 equals -0.0.
		/// </summary>
		public static bool operator ==(PointD a, PointD b) { return a._x == b._x && a._y == b._y; }
		public static bool operator !=(PointD a, PointD b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is PointD && this == (PointD)obj; }
		/// <summary>
		/// Shifting the Y hash keeps (a, b) and (b, a) from always hashing alike.
		/// </summary>
		public override int GetHashCode() { return _x.GetHashCode() ^ (_y.GetHashCode() << 1); }
		public override string ToString() { return string.Format("{{X={0}, Y={1}}}", _x, _y); }
	}
}
