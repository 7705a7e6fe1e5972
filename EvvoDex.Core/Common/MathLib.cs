using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// Geometry for the parts: turning points and rectangles, the bounds of a set of points, and
	/// places and directions along the paths that type-aligned text follows (straight line, bent
	/// line, elliptical arc, cubic Bezier curve).
	/// Angles are degrees and turn the way PartsBase.RotationAngle does: with Y pointing down, a
	/// positive angle turns the X axis towards the Y axis (clockwise on the page). So the direction
	/// of a path is atan2(dy, dx), given from 0 up to 360, and a character turned by it stands
	/// upright on the path.
	/// </summary>
	public static class MathLib
	{
		/// <summary>Integration steps per full turn of an ellipse.</summary>
		private const int ArcStepsPerTurn = 1440;

		/// <summary>Chords a Bezier curve is measured with.</summary>
		private const int BezierSteps = 1000;

		/// <summary>At most this many turns are walked to find a place on an ellipse.</summary>
		private const int ArcMaxTurns = 8;

		#region Points and rectangles

		/// <summary>point turned by angle degrees about basePoint.</summary>
		public static PointD RotatePointBase(PointD point, PointD basePoint, double angle)
		{
			double radian = Angles.DegreeToRadian(angle);
			double cos = Math.Cos(radian);
			double sin = Math.Sin(radian);
			double dx = point.X - basePoint.X;
			double dy = point.Y - basePoint.Y;
			return new PointD(basePoint.X + dx * cos - dy * sin, basePoint.Y + dx * sin + dy * cos);
		}

		/// <summary>
		/// The four corners of rect turned by angle degrees about center, in the order top left,
		/// top right, bottom right, bottom left. GetBounds gives the upright box around them.
		/// </summary>
		public static PointD[] RotateRect(RectD rect, PointD center, double angle)
		{
			return new PointD[] {
				RotatePointBase(rect.TopLeft, center, angle),
				RotatePointBase(rect.TopRight, center, angle),
				RotatePointBase(rect.BottomRight, center, angle),
				RotatePointBase(rect.BottomLeft, center, angle),
			};
		}

		/// <summary>
		/// The smallest upright rectangle holding every point. No points give RectD.Empty.
		/// </summary>
		public static RectD GetBounds(PointD[] points)
		{
			if (points == null || points.Length == 0)
				return RectD.Empty;
			double left = points[0].X, top = points[0].Y, right = left, bottom = top;
			foreach (PointD p in points)
			{
				left = Math.Min(left, p.X);
				top = Math.Min(top, p.Y);
				right = Math.Max(right, p.X);
				bottom = Math.Max(bottom, p.Y);
			}
			return RectD.FromLTRB(left, top, right, bottom);
		}

		/// <summary>Width and height each rounded up to a whole number.</summary>
		public static SizeD Ceiling(SizeD size)
		{
			return new SizeD(Math.Ceiling(size.Width), Math.Ceiling(size.Height));
		}

		#endregion

		#region Straight and bent lines

		/// <summary>
		/// The point at position (a fraction of the length: 0 is start, 1 is end; outside that
		/// range the line is extended) goes to point. Returns the direction from start to end, or
		/// 0 when they are the same point.
		/// </summary>
		public static double CalcPositionOnLine(PointD start, PointD end, double position, ref PointD point)
		{
			position = FiniteOrZero(position);
			point = new PointD(start.X + (end.X - start.X) * position, start.Y + (end.Y - start.Y) * position);
			return Direction(start, end);
		}

		/// <summary>
		/// A line from start to middle and on to end. The point at position (a fraction of the
		/// whole length of both legs; outside 0 to 1 the first or last leg is extended) goes to
		/// point. Returns the direction of the leg the point is on (at the bend itself, the second
		/// leg). A character charSize long centered there that reaches over the bend takes the
		/// direction of the chord between the path points at its two ends instead, so it leans
		/// between the two legs rather than standing on one of them.
		/// </summary>
		public static double CalcPositionOnPolyLine(PointD start, PointD middle, PointD end, double position, double charSize, ref PointD point)
		{
			double length1 = Distance(start, middle);
			double length2 = Distance(middle, end);
			double distance = FiniteOrZero(position) * (length1 + length2);
			point = PointOnPolyLine(start, middle, end, length1, length2, distance);

			double half = Math.Abs(charSize) / 2.0;
			if (length1 > 0.0 && length2 > 0.0 && half > 0.0 && distance - half < length1 && distance + half > length1)
			{
				PointD from = PointOnPolyLine(start, middle, end, length1, length2, distance - half);
				PointD to = PointOnPolyLine(start, middle, end, length1, length2, distance + half);
				return Direction(from, to);
			}
			if (length2 == 0.0 || (distance < length1 && length1 > 0.0))
				return Direction(start, middle);
			return Direction(middle, end);
		}

		private static PointD PointOnPolyLine(PointD start, PointD middle, PointD end, double length1, double length2, double distance)
		{
			if ((distance < length1 || length2 == 0.0) && length1 > 0.0)
			{
				double t = distance / length1;
				return new PointD(start.X + (middle.X - start.X) * t, start.Y + (middle.Y - start.Y) * t);
			}
			if (length2 > 0.0)
			{
				double t = (distance - length1) / length2;
				return new PointD(middle.X + (end.X - middle.X) * t, middle.Y + (end.Y - middle.Y) * t);
			}
			return start;
		}

		#endregion

		#region Elliptical arcs

		// An arc is given as its ellipse's bounding rectangle, a start and an end angle in degrees,
		// and a direction flag. The angles are those of the ray from the ellipse's center (as
		// Graphics.DrawArc measures them), clockwise on the page from the X axis. With a direction
		// other than 0 the arc runs from start to end with rising angles (clockwise on the page),
		// with 0 it runs with falling angles. Equal start and end angles mean a whole turn.

		/// <summary>Length of the arc of ellipse from start to end degrees in direction.</summary>
		public static double CalcArcLength(RectD ellipse, double start, double end, int direction)
		{
			double sweep = ArcSweep(start, end, direction);
			int steps = Math.Max(2, (int)Math.Ceiling(Math.Abs(sweep) / 360.0 * ArcStepsPerTurn));
			if (steps % 2 != 0)
				steps++;
			return Simpson(ellipse, start, sweep, steps);
		}

		/// <summary>
		/// The point at position (a fraction of arcLength, the length CalcArcLength gave for this
		/// arc) along the arc goes to point; past either end the ellipse is followed on. Returns
		/// the direction the arc runs in at that point.
		/// </summary>
		public static double CalcPositionOnArc(RectD ellipse, double start, double end, int direction, double arcLength, double position, ref PointD point)
		{
			double target = FiniteOrZero(position * arcLength);
			double sign = direction != 0 ? 1.0 : -1.0;
			if (target < 0.0)
			{
				sign = -sign;
				target = -target;
			}

			double step = sign * 360.0 / ArcStepsPerTurn;
			double degree = start;
			double walked = 0.0;
			for (int i = 0; i < ArcStepsPerTurn * ArcMaxTurns && walked < target; i++)
			{
				double length = Simpson(ellipse, degree, step, 2);
				if (walked + length >= target)
				{
					degree += length > 0.0 ? step * (target - walked) / length : 0.0;
					walked = target;
					break;
				}
				walked += length;
				degree += step;
			}

			point = ArcPoint(ellipse, degree);
			// The direction follows the way the arc runs, so it is the ellipse's derivative turned
			// round for a falling-angle arc.
			PointD derivative = ArcDerivative(ellipse, degree);
			double runs = direction != 0 ? 1.0 : -1.0;
			if (derivative.X == 0.0 && derivative.Y == 0.0)
				return 0.0;
			return Angles.NormalizeDegree(Angles.RadianToDegree(Math.Atan2(derivative.Y * runs, derivative.X * runs)));
		}

		/// <summary>Signed sweep in degrees: positive for rising angles; 0 becomes a whole turn.</summary>
		private static double ArcSweep(double start, double end, int direction)
		{
			double sweep = Angles.NormalizeDegree(direction != 0 ? end - start : start - end);
			if (sweep == 0.0)
				sweep = 360.0;
			return direction != 0 ? sweep : -sweep;
		}

		/// <summary>Distance from the ellipse's center to its edge along the ray at radian.</summary>
		private static double ArcRadius(double a, double b, double radian, out double derivative)
		{
			double cos = Math.Cos(radian);
			double sin = Math.Sin(radian);
			double d = b * b * cos * cos + a * a * sin * sin;
			if (d <= 0.0)
			{
				derivative = 0.0;
				return 0.0;
			}
			double rho = a * b / Math.Sqrt(d);
			derivative = -a * b * (a * a - b * b) * sin * cos / (d * Math.Sqrt(d));
			return rho;
		}

		private static PointD ArcPoint(RectD ellipse, double degree)
		{
			double radian = Angles.DegreeToRadian(degree);
			double dummy;
			double rho = ArcRadius(ellipse.Width / 2.0, ellipse.Height / 2.0, radian, out dummy);
			PointD center = ellipse.Center;
			return new PointD(center.X + rho * Math.Cos(radian), center.Y + rho * Math.Sin(radian));
		}

		/// <summary>Derivative of the ellipse point by the ray angle (per radian).</summary>
		private static PointD ArcDerivative(RectD ellipse, double degree)
		{
			double radian = Angles.DegreeToRadian(degree);
			double drho;
			double rho = ArcRadius(ellipse.Width / 2.0, ellipse.Height / 2.0, radian, out drho);
			double cos = Math.Cos(radian);
			double sin = Math.Sin(radian);
			return new PointD(drho * cos - rho * sin, drho * sin + rho * cos);
		}

		/// <summary>Speed of the ellipse point per radian of the ray angle.</summary>
		private static double ArcSpeed(RectD ellipse, double degree)
		{
			double drho;
			double rho = ArcRadius(ellipse.Width / 2.0, ellipse.Height / 2.0, Angles.DegreeToRadian(degree), out drho);
			return Math.Sqrt(rho * rho + drho * drho);
		}

		/// <summary>Simpson's rule for the length from degree over sweep degrees in steps (even).</summary>
		private static double Simpson(RectD ellipse, double degree, double sweep, int steps)
		{
			double h = sweep / steps;
			double sum = ArcSpeed(ellipse, degree) + ArcSpeed(ellipse, degree + sweep);
			for (int i = 1; i < steps; i++)
			{
				sum += ArcSpeed(ellipse, degree + h * i) * (i % 2 == 0 ? 2.0 : 4.0);
			}
			return Math.Abs(Angles.DegreeToRadian(h) * sum / 3.0);
		}

		#endregion

		#region Bezier curves

		// A curve is the cubic Bezier curve of points[0] to points[3], with points[1] and points[2]
		// as its control points.

		/// <summary>Length of the curve.</summary>
		public static double CalcBezierLength(PointD[] points)
		{
			double length = 0.0;
			PointD last = points[0];
			for (int i = 1; i <= BezierSteps; i++)
			{
				PointD next = BezierPoint(points, (double)i / BezierSteps);
				length += Distance(last, next);
				last = next;
			}
			return length;
		}

		/// <summary>
		/// The point length along the curve from points[0]. Past either end the curve goes on
		/// straight in its direction there.
		/// </summary>
		public static PointD CalcPositionOnBezier(PointD[] points, double length)
		{
			length = FiniteOrZero(length);
			if (length <= 0.0)
				return Extend(points[0], BezierDirection(points, 0.0), length);

			PointD last = points[0];
			double walked = 0.0;
			for (int i = 1; i <= BezierSteps; i++)
			{
				double t = (double)i / BezierSteps;
				PointD next = BezierPoint(points, t);
				double chord = Distance(last, next);
				if (walked + chord >= length)
				{
					double part = chord > 0.0 ? (length - walked) / chord : 0.0;
					return BezierPoint(points, t - (1.0 - part) / BezierSteps);
				}
				walked += chord;
				last = next;
			}
			return Extend(points[3], BezierDirection(points, 1.0), length - walked);
		}

		/// <summary>
		/// The direction the curve runs in at the place on it nearest to point (at an end, for a
		/// point beyond it).
		/// </summary>
		public static double CalcTangentOnBezier(PointD[] points, PointD point)
		{
			const int samples = 200;
			double bestT = 0.0;
			double best = double.MaxValue;
			for (int i = 0; i <= samples; i++)
			{
				double t = (double)i / samples;
				double d = DistanceSquared(BezierPoint(points, t), point);
				if (d < best)
				{
					best = d;
					bestT = t;
				}
			}
			// Narrow down between the neighbouring samples.
			double low = Math.Max(0.0, bestT - 1.0 / samples);
			double high = Math.Min(1.0, bestT + 1.0 / samples);
			for (int i = 0; i < 60; i++)
			{
				double t1 = low + (high - low) / 3.0;
				double t2 = high - (high - low) / 3.0;
				if (DistanceSquared(BezierPoint(points, t1), point) <= DistanceSquared(BezierPoint(points, t2), point))
					high = t2;
				else
					low = t1;
			}
			PointD direction = BezierDirection(points, (low + high) / 2.0);
			if (direction.X == 0.0 && direction.Y == 0.0)
				return 0.0;
			return Angles.NormalizeDegree(Angles.RadianToDegree(Math.Atan2(direction.Y, direction.X)));
		}

		private static PointD BezierPoint(PointD[] p, double t)
		{
			double u = 1.0 - t;
			double b0 = u * u * u;
			double b1 = 3.0 * u * u * t;
			double b2 = 3.0 * u * t * t;
			double b3 = t * t * t;
			return new PointD(
				b0 * p[0].X + b1 * p[1].X + b2 * p[2].X + b3 * p[3].X,
				b0 * p[0].Y + b1 * p[1].Y + b2 * p[2].Y + b3 * p[3].Y);
		}

		/// <summary>
		/// The curve's derivative at t; where it vanishes (a control point on an end point), the
		/// direction of a short step along the curve, and failing that the end-to-end chord.
		/// </summary>
		private static PointD BezierDirection(PointD[] p, double t)
		{
			double u = 1.0 - t;
			double x = 3.0 * (u * u * (p[1].X - p[0].X) + 2.0 * u * t * (p[2].X - p[1].X) + t * t * (p[3].X - p[2].X));
			double y = 3.0 * (u * u * (p[1].Y - p[0].Y) + 2.0 * u * t * (p[2].Y - p[1].Y) + t * t * (p[3].Y - p[2].Y));
			if (x * x + y * y > 1e-18)
				return new PointD(x, y);
			const double e = 1e-4;
			PointD a = BezierPoint(p, Math.Max(0.0, t - e));
			PointD b = BezierPoint(p, Math.Min(1.0, t + e));
			if (a != b)
				return new PointD(b.X - a.X, b.Y - a.Y);
			return new PointD(p[3].X - p[0].X, p[3].Y - p[0].Y);
		}

		#endregion

		#region Helpers

		private static double Distance(PointD a, PointD b)
		{
			return Math.Sqrt(DistanceSquared(a, b));
		}

		private static double DistanceSquared(PointD a, PointD b)
		{
			double dx = b.X - a.X;
			double dy = b.Y - a.Y;
			return dx * dx + dy * dy;
		}

		/// <summary>Direction from a to b; 0 for the same point.</summary>
		private static double Direction(PointD a, PointD b)
		{
			if (a == b)
				return 0.0;
			return Angles.CalculateLineDegree(a, b);
		}

		/// <summary>point moved length along direction (a vector of any length).</summary>
		private static PointD Extend(PointD point, PointD direction, double length)
		{
			double norm = Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y);
			if (norm == 0.0 || length == 0.0)
				return point;
			return new PointD(point.X + direction.X / norm * length, point.Y + direction.Y / norm * length);
		}

		/// <summary>
		/// A NaN or infinite value (a fraction of a path of length 0) is taken as 0, the start.
		/// </summary>
		private static double FiniteOrZero(double value)
		{
			return double.IsNaN(value) || double.IsInfinity(value) ? 0.0 : value;
		}

		#endregion
	}
}
