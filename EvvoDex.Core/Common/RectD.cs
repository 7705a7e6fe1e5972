using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 倍精度の矩形（RectangleF の double 版）。
	/// </summary>
	[Serializable]
	public struct RectD
	{
		public static readonly RectD Empty = new RectD();

		private double _x;
		private double _y;
		private double _width;
		private double _height;

		public RectD(double x, double y, double width, double height)
		{
			_x = x;
			_y = y;
			_width = width;
			_height = height;
		}

		public RectD(PointD location, SizeD size)
			: this(location.X, location.Y, size.Width, size.Height)
		{
		}

		/// <summary>
		/// 2 点を対角とする矩形。
		/// </summary>
		public RectD(PointD point1, PointD point2)
			: this(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y),
				   Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y))
		{
		}

		/// <summary>
		/// 原点に置いた size の大きさの矩形。
		/// </summary>
		public RectD(SizeD size)
			: this(0.0, 0.0, size.Width, size.Height)
		{
		}

		/// <summary>
		/// Nothing is normalised here, so right less than left gives a negative width, which
		/// IsEmpty reports as empty.
		/// </summary>
		public static RectD FromLTRB(double left, double top, double right, double bottom)
		{
			return new RectD(left, top, right - left, bottom - top);
		}

		public double X { get { return _x; } set { _x = value; } }
		public double Y { get { return _y; } set { _y = value; } }
		public double Width { get { return _width; } set { _width = value; } }
		public double Height { get { return _height; } set { _height = value; } }

		public double Left { get { return _x; } }
		public double Top { get { return _y; } }
		/// <summary>
		/// Right and Bottom are derived, so a negative width puts Right to the left of X.
		/// </summary>
		public double Right { get { return _x + _width; } }
		public double Bottom { get { return _y + _height; } }

		public PointD Location
		{
			get { return new PointD(_x, _y); }
			set { _x = value.X; _y = value.Y; }
		}

		public SizeD Size
		{
			get { return new SizeD(_width, _height); }
			set { _width = value.Width; _height = value.Height; }
		}

		public PointD TopLeft { get { return new PointD(Left, Top); } }
		public PointD TopRight { get { return new PointD(Right, Top); } }
		public PointD BottomLeft { get { return new PointD(Left, Bottom); } }
		public PointD BottomRight { get { return new PointD(Right, Bottom); } }
		public PointD Center { get { return new PointD(_x + _width / 2.0, _y + _height / 2.0); } }

		/// <summary>幅の半分。</summary>
		public double RadiusX { get { return _width / 2.0; } }

		/// <summary>高さの半分。</summary>
		public double RadiusY { get { return _height / 2.0; } }

		/// <summary>
		/// A zero or negative side counts as empty, unlike PointD and SizeD, where IsEmpty means
		/// both values are exactly 0.
		/// </summary>
		public bool IsEmpty { get { return _width <= 0.0 || _height <= 0.0; } }

		public bool Contains(PointD pt)
		{
			// The test is half-open: the left and top edges are inside, while the right and bottom
			// edges are outside. (0, 0, 10, 10) contains (0, 0) but not (10, 5).
			return _x <= pt.X && pt.X < Right && _y <= pt.Y && pt.Y < Bottom;
		}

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

		/// <summary>
		/// Each side moves out by the given amount, so the size grows by twice that. Inflate(1, 2)
		/// on (5, 5, 10, 10) gives (4, 3, 12, 14).
		/// </summary>
		public void Inflate(double width, double height)
		{
			_x -= width;
			_y -= height;
			_width += 2.0 * width;
			_height += 2.0 * height;
		}

		public void Inflate(SizeD size)
		{
			Inflate(size.Width, size.Height);
		}

		public void Union(RectD rect)
		{
			// This replaces this value with the union of itself and rect.
			this = Union(this, rect);
		}

		/// <summary>
		/// Empty rectangles are not skipped. A zero-size rectangle at the origin still stretches
		/// the union out to (0, 0).
		/// </summary>
		public static RectD Union(RectD a, RectD b)
		{
			return FromLTRB(Math.Min(a.Left, b.Left), Math.Min(a.Top, b.Top),
							Math.Max(a.Right, b.Right), Math.Max(a.Bottom, b.Bottom));
		}

		public static bool operator ==(RectD a, RectD b)
		{
			return a._x == b._x && a._y == b._y && a._width == b._width && a._height == b._height;
		}

		public static bool operator !=(RectD a, RectD b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is RectD && this == (RectD)obj; }
		public override int GetHashCode() { return Location.GetHashCode() ^ (Size.GetHashCode() << 2); }
		public override string ToString() { return string.Format("{{X={0}, Y={1}, Width={2}, Height={3}}}", _x, _y, _width, _height); }
	}
}
