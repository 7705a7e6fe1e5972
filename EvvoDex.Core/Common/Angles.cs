using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 角度の計算。
	/// </summary>
	public static class Angles
	{
		public static double DegreeToRadian(double degree)
		{
			return degree * Math.PI / 180.0;
		}

		public static double RadianToDegree(double radian)
		{
			return radian * 180.0 / Math.PI;
		}

		/// <summary>0 以上 360 未満にする。</summary>
		public static double NormalizeDegree(double degree)
		{
			degree %= 360.0;
			return degree < 0.0 ? degree + 360.0 : degree;
		}

		/// <summary>0 以上 2π 未満にする。</summary>
		public static double NormalizeRadian(double radian)
		{
			radian %= 2.0 * Math.PI;
			return radian < 0.0 ? radian + 2.0 * Math.PI : radian;
		}

		/// <summary>
		/// start から end への線の向きの角度（度、0 以上 360 未満、X 軸から Y 軸の向きへ）。
		/// </summary>
		public static double CalculateLineDegree(PointD start, PointD end)
		{
			return NormalizeDegree(RadianToDegree(Math.Atan2(end.Y - start.Y, end.X - start.X)));
		}
	}
}
