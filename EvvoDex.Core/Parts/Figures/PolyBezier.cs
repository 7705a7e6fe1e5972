using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 連続した 3 次ベジエ曲線。点はアンカー、制御点 1、制御点 2、アンカー…の順に並び、
	/// 3n+1 個で n 区間になる。閉じると最後のアンカーから最初のアンカーへ戻る区間（3 点）が加わる。
	/// </summary>
	[Serializable]
	public class PolyBezier : PointBase
	{
		private static readonly Version PolyBezierVersion = new Version(1, 0);

		private void checkProtectState()
		{
			if (!ProtectKeys.License.PolyBezier)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		public PolyBezier()
			: base(false)
		{
			checkProtectState();
		}

		protected PolyBezier(PolyBezier source)
			: base(source)
		{
			checkProtectState();
		}

		protected PolyBezier(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			// Version 1.0 adds nothing to the point figure's own data.
			info.GetValue("PolyBezier_Version", typeof(Version));
		}

		/// <summary>一つの区間（アンカー、制御点 2 つ、アンカー）の点の数。</summary>
		public override int MinimumPointCount
		{
			get { return 4; }
		}

		/// <summary>
		/// 閉じた曲線なら真。閉じると最後のアンカーから最初のアンカーへの直線の区間を加え、
		/// 開くとその区間（最後の 3 点）を取り除く。
		/// </summary>
		public override bool Closed
		{
			get { return base.Closed; }
			set
			{
				if (value == base.Closed)
				{
					return;
				}
				BeginUpdate();
				int count = Points.Count;
				if (value)
				{
					// The return segment is added only when the points already form whole
					// segments; otherwise only the flag changes.
					if (count >= 4 && (count - 1) % 3 == 0)
					{
						PointD first = Points[0];
						PointD last = Points[count - 1];
						Points.BeginUpdate();
						// The two control points sit at one and two thirds of the straight way
						// from the last anchor to the first, so the segment draws straight: last
						// (0,0), first (3,6) gives (1,2) and (2,4).
						Points.Add(Interpolate(last, first, 1.0 / 3.0));
						Points.Add(Interpolate(last, first, 2.0 / 3.0));
						Points.Add(first);
						Points.EndUpdate(true);
					}
				}
				else if (count >= 7)
				{
					Points.BeginUpdate();
					// Removing from the end keeps the lower indices valid for the next call.
					Points.RemoveAt(count - 1);
					Points.RemoveAt(count - 2);
					Points.RemoveAt(count - 3);
					Points.EndUpdate(true);
				}
				base.Closed = value;
				EndUpdate(true);
			}
		}

		/// <summary>
		/// index の点の近くのアンカーにかかわる区間の制御点を、アンカーを滑らかに通るように
		/// 計算し直す（各アンカーでの向きは前後のアンカーを結ぶ向き）。index は点の位置で、
		/// 点の数と同じ値は最後の点を表す。closed が真なら最初と最後のアンカーをつながったものとして扱う。
		/// 点の並びが区間の形（3n+1 個）でなければ、また閉じるのに区間が 2 つに満たなければ InvalidOperationException。
		/// </summary>
		public void CalculateControlPoints(int index, bool closed)
		{
			int count = Points.Count;
			if (index < 0 || index > count)
				throw new ArgumentOutOfRangeException("index");
			if (count < 4 || (count - 1) % 3 != 0)
				throw new InvalidOperationException("The points do not form whole Bezier segments.");
			int segments = (count - 1) / 3;
			if (closed && segments < 2)
				throw new InvalidOperationException("A closed curve needs at least two segments.");

			PointD[] points = Points.ToArray();
			// Example: index 5 gives anchor 1, the segment starting at point 3; index equal to
			// count is first clamped to the last point.
			int anchor = Math.Min(index, count - 1) / 3;
			// The control points of segment s depend on the anchors s-1 to s+2, so a change at this
			// anchor reaches the segments anchor-2 to anchor+1.
			for (int s = anchor - 2; s <= anchor + 1; s++)
			{
				int segment = s;
				if (closed)
				{
					// The double modulo also wraps negatives: s = -1 with 4 segments gives 3.
					segment = ((s % segments) + segments) % segments;
				}
				else if (s < 0 || s >= segments)
				{
					continue;
				}
				PointD previous = GetAnchor(points, segment - 1, segments, closed);
				PointD start = GetAnchor(points, segment, segments, closed);
				PointD end = GetAnchor(points, segment + 1, segments, closed);
				PointD next = GetAnchor(points, segment + 2, segments, closed);
				// Each control point moves a sixth of the difference of the neighbouring anchors,
				// the uniform Catmull-Rom to Bezier conversion, so the curve passes each anchor in
				// the direction from its previous to its next anchor.
				points[segment * 3 + 1] = new PointD(start.X + (end.X - previous.X) / 6.0, start.Y + (end.Y - previous.Y) / 6.0);
				points[segment * 3 + 2] = new PointD(end.X - (next.X - start.X) / 6.0, end.Y - (next.Y - start.Y) / 6.0);
			}

			Points.BeginUpdate();
			for (int i = 0; i < count; i++)
			{
				// Only changed points are written, so unchanged ones raise no change.
				if (Points[i] != points[i])
				{
					Points[i] = points[i];
				}
			}
			Points.EndUpdate(true);
		}

		/// <summary>
		/// j 番目のアンカー。開いた曲線では端の外側は端のアンカー、閉じた曲線では反対側から回り込む。
		/// </summary>
		private static PointD GetAnchor(PointD[] points, int j, int segments, bool closed)
		{
			if (closed)
			{
				j = ((j % segments) + segments) % segments;
			}
			else
			{
				// Outside an open curve the end anchor stands in for the missing neighbour: j = -1
				// gives anchor 0.
				j = Math.Max(0, Math.Min(segments, j));
			}
			return points[j * 3];
		}

		private static PointD Interpolate(PointD from, PointD to, double t)
		{
			return new PointD(from.X + (to.X - from.X) * t, from.Y + (to.Y - from.Y) * t);
		}

		public override PartsBase Clone()
		{
			return new PolyBezier(this);
		}

		public override void Render(object drawingObject)
		{
			// Only whole segments are drawn; a trailing partial segment is left out.
			int count = Points.Count;
			if (count < 4)
			{
				return;
			}
			// Example: 9 points gives (9 - 1) % 3 = 2, so 7 points, two segments, are drawn.
			count -= (count - 1) % 3;
			PointCollection points = new PointCollection();
			points.AddRange(Points.ToArray());
			points.RemoveRange(count, points.Count - count);
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			drawing.DrawBeziers(RenderFill, Stroke, Bounds, points);
			drawing.EndDraw();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("PolyBezier_Version", PolyBezierVersion);
		}
	}
}
