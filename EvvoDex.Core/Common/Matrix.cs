using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 2 次元のアフィン変換。点 (x, y) は (x*M11 + y*M21 + OffsetX, x*M12 + y*M22 + OffsetY) に移る。
	/// Translate や Scale は、今の変換の後にその変換を加える。
	/// </summary>
	[Serializable]
	public struct Matrix
	{
		private double _m11;
		private double _m12;
		private double _m21;
		private double _m22;
		private double _offsetX;
		private double _offsetY;
		/// <summary>
		/// False only in default(Matrix). Its all-zero fields are then read as the identity, with
		/// M11 = M22 = 1.
		/// </summary>
		private bool _notIdentity;

		public Matrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
		{
			_m11 = m11;
			_m12 = m12;
			_m21 = m21;
			_m22 = m22;
			_offsetX = offsetX;
			_offsetY = offsetY;
			// Every constructed matrix is explicit, even Identity.
			_notIdentity = true;
		}

		/// <summary>恒等変換。</summary>
		public static Matrix Identity { get { return new Matrix(1, 0, 0, 1, 0, 0); } }

		// 既定値（すべて 0）の構造体も恒等変換として扱う。
		public double M11 { get { return _notIdentity ? _m11 : 1.0; } set { Normalize(); _m11 = value; } }
		public double M12 { get { return _notIdentity ? _m12 : 0.0; } set { Normalize(); _m12 = value; } }
		public double M21 { get { return _notIdentity ? _m21 : 0.0; } set { Normalize(); _m21 = value; } }
		public double M22 { get { return _notIdentity ? _m22 : 1.0; } set { Normalize(); _m22 = value; } }
		public double OffsetX { get { return _offsetX; } set { Normalize(); _offsetX = value; } }
		public double OffsetY { get { return _offsetY; } set { Normalize(); _offsetY = value; } }

		/// <summary>
		/// Before one element is written, the implied 1s are stored. Without this, setting M12 on a
		/// default matrix would leave M11 and M22 at 0.
		/// </summary>
		private void Normalize()
		{
			if (!_notIdentity)
			{
				_m11 = 1.0;
				_m22 = 1.0;
				_notIdentity = true;
			}
		}

		public void SetIdentity()
		{
			this = Identity;
		}

		/// <summary>この変換の後に m を加える。</summary>
		public void Append(Matrix m)
		{
			this = Multiply(this, m);
		}

		public static Matrix Multiply(Matrix a, Matrix b)
		{
			// a is applied first, then b. Example: Translate(10, 0) then Scale(2, 2) maps (1, 0)
			// to (22, 0).
			return new Matrix(
				a.M11 * b.M11 + a.M12 * b.M21,
				a.M11 * b.M12 + a.M12 * b.M22,
				a.M21 * b.M11 + a.M22 * b.M21,
				a.M21 * b.M12 + a.M22 * b.M22,
				a.OffsetX * b.M11 + a.OffsetY * b.M21 + b.OffsetX,
				a.OffsetX * b.M12 + a.OffsetY * b.M22 + b.OffsetY);
		}

		public static Matrix operator *(Matrix a, Matrix b) { return Multiply(a, b); }

		public void Translate(double offsetX, double offsetY)
		{
			Append(new Matrix(1, 0, 0, 1, offsetX, offsetY));
		}

		public void Scale(double scaleX, double scaleY)
		{
			Append(new Matrix(scaleX, 0, 0, scaleY, 0, 0));
		}

		public double Determinant { get { return M11 * M22 - M12 * M21; } }

		/// <summary>逆変換にする。逆がなければ InvalidOperationException。</summary>
		public void Invert()
		{
			double det = Determinant;
			// Only an exact 0 is rejected. A nearly singular matrix gives very large values.
			if (det == 0.0)
			{
				throw new InvalidOperationException("Matrix is not invertible");
			}
			this = new Matrix(
				M22 / det,
				-M12 / det,
				-M21 / det,
				M11 / det,
				(M21 * OffsetY - M22 * OffsetX) / det,
				(M12 * OffsetX - M11 * OffsetY) / det);
		}

		public PointD Transform(PointD point)
		{
			return new PointD(point.X * M11 + point.Y * M21 + OffsetX, point.X * M12 + point.Y * M22 + OffsetY);
		}

		/// <summary>大きさ（ベクトル）を変換する。平行移動は加えない。</summary>
		public SizeD Transform(SizeD size)
		{
			// Results can be negative under a flip or rotation.
			return new SizeD(size.Width * M11 + size.Height * M21, size.Width * M12 + size.Height * M22);
		}

		/// <summary>矩形の四隅を変換し、それらを囲む矩形を返す。</summary>
		public RectD Transform(RectD rect)
		{
			// With rotation the box is larger than the rect. A 10×10 square turned 45° gives about
			// 14.14×14.14.
			PointD[] corners = { rect.TopLeft, rect.TopRight, rect.BottomRight, rect.BottomLeft };
			Transform(corners);
			double left = corners[0].X, top = corners[0].Y, right = left, bottom = top;
			foreach (PointD p in corners)
			{
				left = Math.Min(left, p.X);
				top = Math.Min(top, p.Y);
				right = Math.Max(right, p.X);
				bottom = Math.Max(bottom, p.Y);
			}
			return RectD.FromLTRB(left, top, right, bottom);
		}

		/// <summary>配列の点をその場で変換する。</summary>
		public void Transform(PointD[] points)
		{
			// A null array throws NullReferenceException.
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = Transform(points[i]);
			}
		}
	}
}
