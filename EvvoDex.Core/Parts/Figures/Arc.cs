using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 円弧・扇形・弓形。Bounds に内接する楕円の、StartAngle から EndAngle までを
	/// IsClockwise の向きに描く。角度は度で、X 軸の正の向き（3 時）を 0 として時計回り
	/// （Y は下向き）に数え、0 以上 360 未満で持つ。角度は楕円の中心から見た向きで、
	/// StartPoint と EndPoint はその向きの線が楕円と交わる点になる。
	/// 開始と終了の角度がともに 0 のとき、または幅か高さが 0 のときは楕円全体を描く。
	/// </summary>
	[Serializable]
	public class Arc : Figure
	{
		/// <summary>
		/// This is saved as Arc_Version. The constructor reads the arc fields only when the version
		/// is 1.0 or higher, and keeps the field defaults otherwise.
		/// </summary>
		private static readonly Version ArcVersion = new Version(1, 0);

		private ArcShape _shape = ArcShape.Arc;
		private double _startAngle;
		private double _endAngle;
		private bool _isClockwise = true;

		/// <summary>
		/// This is called from every constructor, cloning and deserialization included, so no Arc
		/// can be built while the Arc licence flag is false.
		/// </summary>
		private void checkProtectState()
		{
			if (!ProtectKeys.License.Arc)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		public Arc()
			: base(true)
		{
			checkProtectState();
		}

		protected Arc(Arc source)
			: base(source)
		{
			checkProtectState();
			_shape = source._shape;
			_startAngle = source._startAngle;
			_endAngle = source._endAngle;
			_isClockwise = source._isClockwise;
		}

		protected Arc(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			Version version = (Version)info.GetValue("Arc_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				_shape = (ArcShape)info.GetValue("Shape", typeof(ArcShape));
				_startAngle = info.GetDouble("StartAngle");
				_endAngle = info.GetDouble("EndAngle");
				_isClockwise = info.GetBoolean("IsClockwise");
			}
		}

		/// <summary>弧、扇形、弓形のどれを描くか。</summary>
		public ArcShape Shape
		{
			get { return _shape; }
			set
			{
				if (!Enum.IsDefined(typeof(ArcShape), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ArcShape));
				SetProperty(ref _shape, value);
			}
		}

		/// <summary>開始の角度（度、0 以上 360 未満に直して持つ）。</summary>
		public double StartAngle
		{
			get { return _startAngle; }
			// The angle is normalised before the comparison, so setting 370 when 10 is held counts
			// as no change.
			set { SetProperty(ref _startAngle, Angles.NormalizeDegree(value)); }
		}

		/// <summary>終了の角度（度、0 以上 360 未満に直して持つ）。</summary>
		public double EndAngle
		{
			get { return _endAngle; }
			set { SetProperty(ref _endAngle, Angles.NormalizeDegree(value)); }
		}

		/// <summary>開始から終了へ時計回りに描くなら真、反時計回りなら偽。</summary>
		public bool IsClockwise
		{
			get { return _isClockwise; }
			set { SetProperty(ref _isClockwise, value); }
		}

		/// <summary>
		/// 開始の点（Unit の単位）。設定すると、Bounds の中心からその点への向きが StartAngle になる
		/// （中心そのものなら変わらない）。
		/// </summary>
		public PointD StartPoint
		{
			get { return GetPointOnEllipse(Bounds, _startAngle); }
			set
			{
				// The angle is the direction from the centre, not scaled by the radii, and the
				// getter maps it back to that same direction.
				double angle = GetAngle(Bounds, value);
				// A point at the centre has no direction, so the angle is left unchanged.
				if (!double.IsNaN(angle))
				{
					StartAngle = angle;
				}
			}
		}

		/// <summary>
		/// 終了の点（Unit の単位）。設定すると、Bounds の中心からその点への向きが EndAngle になる。
		/// </summary>
		public PointD EndPoint
		{
			get { return GetPointOnEllipse(Bounds, _endAngle); }
			set
			{
				double angle = GetAngle(Bounds, value);
				if (!double.IsNaN(angle))
				{
					EndAngle = angle;
				}
			}
		}

		/// <summary>
		/// 開始から終了までの角度（度）。時計回りは 0 以上 360 未満、反時計回りは -360 より大きく 0 以下。
		/// 開始と終了が同じなら 0。
		/// </summary>
		private double SweepAngle
		{
			get
			{
				// Example: start 350 and end 10 give 20 clockwise, or -340 anticlockwise.
				double sweep = Angles.NormalizeDegree(_endAngle - _startAngle);
				// Equal angles give 0 in both directions rather than -360.
				if (_isClockwise || sweep == 0.0)
				{
					return sweep;
				}
				return sweep - 360.0;
			}
		}

		/// <summary>bounds の中心から point への向き（度）。中心そのものなら NaN。</summary>
		private static double GetAngle(RectD bounds, PointD point)
		{
			PointD center = bounds.Center;
			double dx = point.X - center.X;
			double dy = point.Y - center.Y;
			if (dx == 0.0 && dy == 0.0)
			{
				return double.NaN;
			}
			// Atan2 returns values from -180 to 180. Normalising maps -90, which points up because
			// Y points down, to 270.
			return Angles.NormalizeDegree(Angles.RadianToDegree(Math.Atan2(dy, dx)));
		}

		/// <summary>
		/// bounds に内接する楕円の、中心から angle の向きにある点。幅か高さが 0 の楕円では
		/// 中心からその向きに半径分ずらした点（線分の上）。
		/// </summary>
		private static PointD GetPointOnEllipse(RectD bounds, double angle)
		{
			PointD center = bounds.Center;
			if (double.IsNaN(angle))
			{
				return center;
			}
			// Abs makes a negative width or height give the same ellipse as a positive one.
			double radiusX = Math.Abs(bounds.Width) / 2.0;
			double radiusY = Math.Abs(bounds.Height) / 2.0;
			double radian = Angles.DegreeToRadian(angle);
			double cos = Math.Cos(radian);
			double sin = Math.Sin(radian);
			// A zero radius would divide by zero below, so the point is taken along the line
			// instead. For example, width 0, height 10 and angle 90 give centre + (0, 5).
			if (radiusX == 0.0 || radiusY == 0.0)
			{
				return new PointD(center.X + radiusX * cos, center.Y + radiusY * sin);
			}
			// The ray from the centre at this angle meets the ellipse (x/rx)^2 + (y/ry)^2 = 1 at
			// distance 1 / sqrt((cos/rx)^2 + (sin/ry)^2).
			double distance = 1.0 / Math.Sqrt((cos / radiusX) * (cos / radiusX) + (sin / radiusY) * (sin / radiusY));
			// Example: rx 10, ry 5 at 45° gives a distance of 1 / √(0.005 + 0.02) ≈ 6.32, so the
			// point is about centre + (4.47, 4.47).
			return new PointD(center.X + distance * cos, center.Y + distance * sin);
		}

		public override PartsBase Clone()
		{
			return new Arc(this);
		}

		public override void Copy(object sender)
		{
			Arc copy = sender as Arc;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			Shape = copy.Shape;
			// The angles go through their setters and are normalised again. They are already in
			// range, so their values do not change.
			StartAngle = copy.StartAngle;
			EndAngle = copy.EndAngle;
			IsClockwise = copy.IsClockwise;
			EndUpdate(true);
		}

		/// <summary>
		/// 開始と終了の角度がともに 0、または幅か高さが 0 なら楕円全体を塗らずに描く。
		/// それ以外は Shape の形を描き、閉じた図形なら内側を塗る。
		/// </summary>
		public override void Render(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;
			RectD bounds = Bounds;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			try
			{
				// When both angles are 0 or the bounds are flat, the whole outline is drawn with
				// no fill, whatever Shape is.
				if ((_startAngle == 0.0 && _endAngle == 0.0) || bounds.Width == 0.0 || bounds.Height == 0.0)
				{
					drawing.DrawEllipse(null, Stroke, bounds);
					return;
				}
				Brush fill = RenderFill;
				switch (_shape)
				{
					case ArcShape.Arc:
						// The start and end are passed as points on the ellipse, not as angles.
						drawing.DrawArc(fill, Stroke, bounds, StartPoint, EndPoint, IsClockwise);
						break;
					case ArcShape.Pie:
						drawing.DrawPie(fill, Stroke, bounds, StartPoint, EndPoint, IsClockwise);
						break;
					case ArcShape.Chord:
						drawing.DrawChord(fill, Stroke, bounds, StartPoint, EndPoint, IsClockwise);
						break;
				}
			}
			finally
			{
				// EndDraw also runs after the early return above, so every BeginDraw is matched.
				drawing.EndDraw();
			}
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The key names must match those read in the serialization constructor.
			info.AddValue("Arc_Version", ArcVersion);
			info.AddValue("Shape", _shape);
			info.AddValue("StartAngle", _startAngle);
			info.AddValue("EndAngle", _endAngle);
			info.AddValue("IsClockwise", _isClockwise);
		}
	}
}
