using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;
using PolygonSettings = EvvoDex.Core.Common.ConfigSettings.Figures.Polygon;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 正多角形と星形。Corner 個の頂点を、最初の頂点を真上にして等しい角度で並べ、
	/// 頂点全体の外接矩形が Bounds にちょうど収まるように伸縮する。
	/// 星形は頂点の間に、外側の頂点の Ratio %の距離にへこみの頂点を置く。
	/// </summary>
	[Serializable]
	public class Polygon : Figure
	{
		private static readonly Version PolygonVersion = new Version(1, 0);

		private PolygonShape _shape = PolygonShape.Polygon;
		private int _corner = 5;
		private double _ratio = 50.0;

		private void checkProtectState()
		{
			if (!ProtectKeys.License.Polygon)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		public Polygon()
			: base(true)
		{
			checkProtectState();
		}

		protected Polygon(Polygon source)
			: base(source)
		{
			checkProtectState();
			_shape = source._shape;
			_corner = source._corner;
			_ratio = source._ratio;
		}

		protected Polygon(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			Version version = (Version)info.GetValue("Polygon_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				_shape = (PolygonShape)info.GetValue("Shape", typeof(PolygonShape));
				_corner = info.GetInt32("Corner");
				_ratio = info.GetDouble("Ratio");
			}
		}

		/// <summary>正多角形か星形か。</summary>
		public PolygonShape Shape
		{
			get { return _shape; }
			set
			{
				// Rejects integers cast to PolygonShape that name no member.
				if (!Enum.IsDefined(typeof(PolygonShape), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(PolygonShape));
				SetProperty(ref _shape, value);
			}
		}

		/// <summary>
		/// 角の数（星形では外側の頂点の数）。ConfigSettings.Figures.Polygon の範囲外は ArgumentOutOfRangeException。
		/// </summary>
		public int Corner
		{
			get { return _corner; }
			set
			{
				if (value < PolygonSettings.MinimumCorner || value > PolygonSettings.MaximumCorner)
					throw new ArgumentOutOfRangeException("value");
				SetProperty(ref _corner, value);
			}
		}

		/// <summary>
		/// 星形のへこみの深さ：外側の頂点までの距離に対するへこみの頂点までの距離（%）。
		/// ConfigSettings.Figures.Polygon の範囲外は ArgumentOutOfRangeException。
		/// </summary>
		public double Ratio
		{
			get { return _ratio; }
			set
			{
				// NaN fails both range comparisons, so it has to be rejected on its own.
				if (double.IsNaN(value) || value < PolygonSettings.MinimumRatio || value > PolygonSettings.MaximumRatio)
					throw new ArgumentOutOfRangeException("value");
				SetProperty(ref _ratio, value);
			}
		}

		/// <summary>
		/// 頂点（Unit の単位、真上の頂点から時計回り）。星形は外側とへこみの頂点が交互に並ぶ。
		/// </summary>
		protected PointD[] GetVertices()
		{
			bool star = _shape == PolygonShape.Star;
			// A star has twice as many vertices: 5 corners give 10, outer and inner alternating.
			int count = star ? _corner * 2 : _corner;
			PointD[] vertices = new PointD[count];
			double minX = double.MaxValue, minY = double.MaxValue;
			double maxX = double.MinValue, maxY = double.MinValue;
			for (int i = 0; i < count; i++)
			{
				// Angles run clockwise on the page (Y grows downwards) from straight up.
				double angle = -Math.PI / 2.0 + 2.0 * Math.PI * i / count;
				// Odd indices are the inner vertices, at Ratio / 100 of the unit radius: 50 % puts
				// them at 0.5.
				double radius = (star && i % 2 == 1) ? _ratio / 100.0 : 1.0;
				PointD vertex = new PointD(radius * Math.Cos(angle), radius * Math.Sin(angle));
				vertices[i] = vertex;
				minX = Math.Min(minX, vertex.X);
				minY = Math.Min(minY, vertex.Y);
				maxX = Math.Max(maxX, vertex.X);
				maxY = Math.Max(maxY, vertex.Y);
			}
			// The unit-circle outline is stretched so that its own bounding box fills Bounds.
			RectD bounds = Bounds;
			// A pentagon spans about 1.902 by 1.809 on the unit circle, so each direction is
			// scaled separately to fill Bounds exactly; a zero span gives scale 0 instead of
			// dividing by zero.
			double scaleX = maxX > minX ? bounds.Width / (maxX - minX) : 0.0;
			double scaleY = maxY > minY ? bounds.Height / (maxY - minY) : 0.0;
			for (int i = 0; i < count; i++)
			{
				vertices[i] = new PointD(bounds.X + (vertices[i].X - minX) * scaleX, bounds.Y + (vertices[i].Y - minY) * scaleY);
			}
			return vertices;
		}

		public override PartsBase Clone()
		{
			return new Polygon(this);
		}

		public override void Copy(object sender)
		{
			Polygon copy = sender as Polygon;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// Assigned through the setters so the range checks run, inside one update so listeners
			// see a single change.
			Shape = copy.Shape;
			Corner = copy.Corner;
			Ratio = copy.Ratio;
			EndUpdate(true);
		}

		/// <summary>頂点を結んで閉じた輪郭を描き、閉じた図形なら内側を塗る。</summary>
		public override void Render(object drawingObject)
		{
			PointD[] vertices = GetVertices();
			PointCollection points = new PointCollection();
			points.AddRange(vertices);
			// The first vertex is repeated so DrawLines closes the outline.
			points.Add(vertices[0]);
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			drawing.DrawLines(RenderFill, Stroke, Bounds, points);
			drawing.EndDraw();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Polygon_Version", PolygonVersion);
			info.AddValue("Shape", _shape);
			info.AddValue("Corner", _corner);
			info.AddValue("Ratio", _ratio);
		}
	}
}
