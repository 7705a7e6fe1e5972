using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;
using RectangleSettings = EvvoDex.Core.Common.ConfigSettings.Figures.Rectangle;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 四角形（角丸にできる）。角の丸みは RadiusX、RadiusY に幅と高さの半分に対する割合（%）で持つので、
	/// 大きさを変えても形が保たれる。RadiusSize はその丸みの半径を Unit の単位で表す。
	/// </summary>
	[Serializable]
	public class Rectangle : Figure
	{
		private static readonly Version RectangleVersion = new Version(1, 0);

		private double _radiusX;
		private double _radiusY;

		private void checkProtectState()
		{
			if (!ProtectKeys.License.Rectangle)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		public Rectangle()
			: base(true)
		{
			checkProtectState();
		}

		protected Rectangle(Rectangle source)
			: base(source)
		{
			checkProtectState();
			_radiusX = source._radiusX;
			_radiusY = source._radiusY;
		}

		protected Rectangle(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			Version version = (Version)info.GetValue("Rectangle_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				_radiusX = info.GetDouble("RadiusX");
				_radiusY = info.GetDouble("RadiusY");
			}
		}

		/// <summary>
		/// 横の角の丸み：幅の半分に対する割合（%、ConfigSettings.Figures.Rectangle の範囲に収める）。
		/// </summary>
		public double RadiusX
		{
			get { return _radiusX; }
			set { SetProperty(ref _radiusX, ClampRatio(value)); }
		}

		/// <summary>
		/// 縦の角の丸み：高さの半分に対する割合（%）。
		/// </summary>
		public double RadiusY
		{
			get { return _radiusY; }
			set { SetProperty(ref _radiusY, ClampRatio(value)); }
		}

		/// <summary>
		/// 角の丸みの半径（Unit の単位）。設定すると幅と高さの半分に対する割合に直して持つ
		/// （半分を超える値は半分に、負の値は 0 になる）。
		/// </summary>
		public SizeD RadiusSize
		{
			get
			{
				RectD bounds = Bounds;
				// Example: width 200 and RadiusX 50 give 200 / 2 * 50 / 100 = 50; Abs keeps the
				// radius positive for a negative width.
				return new SizeD(Math.Abs(bounds.Width) / 2.0 * _radiusX / 100.0, Math.Abs(bounds.Height) / 2.0 * _radiusY / 100.0);
			}
			set
			{
				RectD bounds = Bounds;
				// Bounds is read first, and both ratios change inside one update so listeners see
				// a single change.
				BeginUpdate();
				RadiusX = ToRatio(value.Width, bounds.Width);
				RadiusY = ToRatio(value.Height, bounds.Height);
				EndUpdate(true);
			}
		}

		/// <summary>半径 radius が長さ length の半分の何 % か。長さがなければ 0。</summary>
		private static double ToRatio(double radius, double length)
		{
			double half = Math.Abs(length) / 2.0;
			// A zero length has no half to divide by, and NaN would pass through, so both give 0.
			// Example: radius 30 on length 200 gives 30 / 100 * 100 = 30 %.
			if (half == 0.0 || double.IsNaN(radius))
			{
				return 0.0;
			}
			return radius / half * 100.0;
		}

		private static double ClampRatio(double value)
		{
			// Math.Max and Math.Min would pass NaN on, so it is mapped to the minimum here.
			if (double.IsNaN(value))
			{
				return RectangleSettings.MinimumRadius;
			}
			return Math.Max(RectangleSettings.MinimumRadius, Math.Min(RectangleSettings.MaximumRadius, value));
		}

		public override PartsBase Clone()
		{
			return new Rectangle(this);
		}

		public override void Copy(object sender)
		{
			Rectangle copy = sender as Rectangle;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// Assigned through the setters, so the values are clamped again.
			RadiusX = copy.RadiusX;
			RadiusY = copy.RadiusY;
			EndUpdate(true);
		}

		/// <summary>丸みがあれば角丸の四角形を、なければ四角形を描く。</summary>
		public override void Render(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;
			SizeD radius = RadiusSize;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			// A zero radius in either direction draws square corners.
			if (radius.Width > 0.0 && radius.Height > 0.0)
			{
				drawing.DrawRoundRectangle(RenderFill, Stroke, Bounds, radius.Width, radius.Height);
			}
			else
			{
				drawing.DrawRectangle(RenderFill, Stroke, Bounds);
			}
			drawing.EndDraw();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Rectangle_Version", RectangleVersion);
			info.AddValue("RadiusX", _radiusX);
			info.AddValue("RadiusY", _radiusY);
		}
	}
}
