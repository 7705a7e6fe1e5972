using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 点の並び（Points、Unit の単位）で形を決める図形の基底クラス。Bounds は常に点の外接矩形で、
	/// 点を変えると Bounds が合わせて変わり、Bounds や Unit を変えると点が合わせて伸縮・換算される。
	/// 閉じた図形では最後の点が最初の点と同じ位置に置かれる。
	/// </summary>
	[Serializable]
	public abstract class PointBase : Figure
	{
		private static readonly Version PointBaseVersion = new Version(1, 0);

		private PointDCollection _points = new PointDCollection();
		/// <summary>真の間は点の変更で Bounds を作り直さない（点を Bounds や Unit に合わせている間）。</summary>
		[NonSerialized]
		private bool _movingPoints;

		protected PointBase(bool closed)
			: base(closed)
		{
			AttachPoints();
		}

		protected PointBase(PointBase source)
			: base(source)
		{
			// The source points are added before the handlers are attached, so they do not rebuild
			// Bounds, which the base copy has already set.
			_points.AddRange(source._points);
			AttachPoints();
		}

		protected PointBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Version version = (Version)info.GetValue("PointBase_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				// Added before AttachPoints, so loading the points keeps the deserialized Bounds.
				_points.AddRange((PointD[])info.GetValue("Points", typeof(PointD[])));
			}
			AttachPoints();
		}

		/// <summary>形を決める点（Unit の単位、変換をかける前の位置）。</summary>
		public PointDCollection Points
		{
			get { return _points; }
		}

		/// <summary>図形として成り立つのに要る点の数。</summary>
		public virtual int MinimumPointCount
		{
			get { return 2; }
		}

		/// <summary>
		/// 境界の矩形。設定すると点を古い矩形から新しい矩形へ伸縮する。幅（高さ）が 0 だった向きには、
		/// 点を並びの順に新しい幅（高さ）いっぱいに等間隔で並べる。
		/// </summary>
		public override RectD Bounds
		{
			get { return base.Bounds; }
			set
			{
				RectD bounds = base.Bounds;
				if (value == bounds)
				{
					return;
				}
				BeginUpdate();
				int count = _points.Count;
				if (count > 0)
				{
					PointD[] points = _points.ToArray();
					for (int i = 0; i < count; i++)
					{
						// Worked example: three points on an old bounds of zero width get spread
						// 0, 0.5 and 1, so their X becomes value.X, value.X + value.Width / 2 and
						// value.X + value.Width.
						double spread = count > 1 ? (double)i / (count - 1) : 0.0;
						points[i] = new PointD(
							MapCoordinate(points[i].X, bounds.X, bounds.Width, value.X, value.Width, spread),
							MapCoordinate(points[i].Y, bounds.Y, bounds.Height, value.Y, value.Height, spread));
					}
					// SetPoints keeps the collection handlers from rebuilding Bounds from points
					// that are only partly moved; Bounds is set right after.
					SetPoints(points);
				}
				// A single point cannot span an area, so it keeps a bounds of no size.
				base.Bounds = count == 1 ? GetPointsBounds(_points.ToArray()) : value;
				EndUpdate(true);
			}
		}

		/// <summary>
		/// 単位。変えると点も同じ位置になるよう換算される。
		/// </summary>
		public override UnitType Unit
		{
			get { return base.Unit; }
			set
			{
				UnitType unit = base.Unit;
				if (value == unit)
				{
					return;
				}
				BeginUpdate();
				PointD[] points = _points.ToArray();
				for (int i = 0; i < points.Length; i++)
				{
					points[i] = new PointD(UnitTypeConverter.ToValue(value, unit, points[i].X), UnitTypeConverter.ToValue(value, unit, points[i].Y));
				}
				SetPoints(points);
				base.Unit = value;
				EndUpdate(true);
			}
		}

		/// <summary>
		/// 回転・傾き・反転を点に移し（点を変換した後の位置にし）、変形をなくす。Bounds は点の外接矩形になる。
		/// </summary>
		public void ResetMatrix()
		{
			// Taken before the rotation, skew and flip are cleared below, so the points receive
			// the transform that was in force.
			Matrix matrix = RenderMatrix;
			BeginUpdate();
			PointD[] points = _points.ToArray();
			matrix.Transform(points);
			SetPoints(points);
			RotationAngle = 0.0;
			SkewAngleX = 0.0;
			SkewAngleY = 0.0;
			FlipType = FlipType.None;
			// An empty figure keeps its Bounds, because GetPointsBounds needs a point.
			if (points.Length > 0)
			{
				base.Bounds = GetPointsBounds(points);
			}
			EndUpdate(true);
		}

		/// <summary>
		/// 位置 value を古い範囲（start から length）から新しい範囲へ写す。古い長さが 0 なら
		/// 新しい範囲の spread（0～1）の位置にする。
		/// </summary>
		private static double MapCoordinate(double value, double oldStart, double oldLength, double newStart, double newLength, double spread)
		{
			// A zero old length gives no ratio to scale by, so points are placed by their order
			// instead of dividing by zero.
			if (oldLength == 0.0)
			{
				return newStart + newLength * spread;
			}
			// Example: old range 10 to 30, new range 0 to 40: value 15 maps to 0 + 5 * 40 / 20 =
			// 10.
			return newStart + (value - oldStart) * newLength / oldLength;
		}

		/// <summary>点の外接矩形。</summary>
		private static RectD GetPointsBounds(PointD[] points)
		{
			// Reads points[0], so callers must pass at least one point.
			double left = points[0].X, top = points[0].Y, right = left, bottom = top;
			foreach (PointD point in points)
			{
				left = Math.Min(left, point.X);
				top = Math.Min(top, point.Y);
				right = Math.Max(right, point.X);
				bottom = Math.Max(bottom, point.Y);
			}
			return RectD.FromLTRB(left, top, right, bottom);
		}

		/// <summary>Bounds を作り直さずに点を置き換える（数は同じ）。</summary>
		private void SetPoints(PointD[] points)
		{
			// Only overwrites existing slots, so points must have no more entries than the
			// collection.
			_movingPoints = true;
			try
			{
				_points.BeginUpdate();
				for (int i = 0; i < points.Length; i++)
				{
					_points[i] = points[i];
				}
				_points.EndUpdate(points.Length > 0);
			}
			finally
			{
				_movingPoints = false;
			}
		}

		private void AttachPoints()
		{
			_points.CollectionChanging += Points_CollectionChanging;
			_points.CollectionChangingCancel += Points_CollectionChangingCancel;
			_points.CollectionChanged += Points_CollectionChanged;
		}

		private void Points_CollectionChanging(object sender, EventArgs e)
		{
			// Each CollectionChanging opens an update that CollectionChanged or
			// CollectionChangingCancel closes, so a point change reaches listeners as one figure
			// update.
			BeginUpdate();
		}

		private void Points_CollectionChangingCancel(object sender, EventArgs e)
		{
			EndUpdate(false);
		}

		private void Points_CollectionChanged(object sender, EventArgs e)
		{
			// Removing the last point leaves Bounds as it was, since no points have no bounding
			// box.
			if (!_movingPoints && _points.Count > 0)
			{
				base.Bounds = GetPointsBounds(_points.ToArray());
			}
			EndUpdate(true);
		}

		public override void Copy(object sender)
		{
			PointBase copy = sender as PointBase;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// Bounds has already been copied with the base data, so the points replace the old ones
			// without rebuilding it.
			_movingPoints = true;
			try
			{
				_points.Copy(copy._points);
			}
			finally
			{
				_movingPoints = false;
			}
			EndUpdate(true);
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("PointBase_Version", PointBaseVersion);
			info.AddValue("Points", _points.ToArray());
		}
	}
}
