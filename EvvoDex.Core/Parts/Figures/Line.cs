using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 直線。最初の点（StartPoint）から最後の点（EndPoint）へ線を引く。線は閉じない。
	/// </summary>
	[Serializable]
	public class Line : PointBase
	{
		private static readonly Version LineVersion = new Version(1, 0);

		private void checkProtectState()
		{
			if (!ProtectKeys.License.Line)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		/// <summary>点のない直線を作る。挿入ツールが始点と終点を加える。</summary>
		public Line()
			: base(false)
		{
			checkProtectState();
		}

		protected Line(Line source)
			: base(source)
		{
			checkProtectState();
		}

		protected Line(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			// Version 1.0 adds nothing to the point figure's own data.
			info.GetValue("Line_Version", typeof(Version));
		}

		/// <summary>始点（Unit の単位）。点がなければ Bounds の左上。</summary>
		public PointD StartPoint
		{
			// An empty line falls back to the top-left of Bounds, so the getter never throws.
			get { return Points.Count > 0 ? Points[0] : Bounds.TopLeft; }
			set
			{
				if (Points.Count == 0)
				{
					Points.Add(value);
				}
				else
				{
					Points[0] = value;
				}
			}
		}

		/// <summary>終点（Unit の単位）。点が一つ以下なら始点と同じ。設定すると足りない点を補う。</summary>
		public PointD EndPoint
		{
			get { return Points.Count > 1 ? Points[Points.LastIndex] : StartPoint; }
			set
			{
				if (Points.Count > 1)
				{
					Points[Points.LastIndex] = value;
					return;
				}
				Points.BeginUpdate();
				// From no points, start and end both become value; from one, the start is kept and
				// value is added as the end, all in one update.
				while (Points.Count < 2)
				{
					Points.Add(value);
				}
				Points.EndUpdate(true);
			}
		}

		/// <summary>直線は閉じない：常に偽で、設定は無視する。</summary>
		public override bool Closed
		{
			get { return false; }
			// The setter leaves base.Closed untouched, so the false passed to the base constructor
			// stays.
			set { }
		}

		public override PartsBase Clone()
		{
			return new Line(this);
		}

		public override void Render(object drawingObject)
		{
			// With fewer than two points EndPoint would only repeat StartPoint, so nothing is
			// drawn.
			if (Points.Count < 2)
			{
				return;
			}
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			drawing.DrawLine(Stroke, Bounds, StartPoint, EndPoint);
			drawing.EndDraw();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Line_Version", LineVersion);
		}
	}
}
