using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 折れ線（自由線も）。点を順に結ぶ。閉じると最初の点の写しが最後に加わり、内側を塗る。
	/// </summary>
	[Serializable]
	public class PolyLine : PointBase
	{
		private static readonly Version PolyLineVersion = new Version(1, 0);

		private void checkProtectState()
		{
			if (!ProtectKeys.License.PolyLine)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		public PolyLine()
			: base(false)
		{
			checkProtectState();
		}

		protected PolyLine(PolyLine source)
			: base(source)
		{
			checkProtectState();
		}

		protected PolyLine(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			// Version 1.0 adds nothing to the point figure's own data.
			info.GetValue("PolyLine_Version", typeof(Version));
		}

		/// <summary>
		/// 閉じた折れ線なら真。閉じると最初の点の写しを最後に加え、開くと最後の点を取り除く。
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
				if (value)
				{
					// An empty line gets no point but is still marked closed.
					if (Points.Count > 0)
					{
						// Added through Points, so the handlers rebuild Bounds; a copy of the
						// first point does not change it.
						Points.Add(Points[0]);
					}
				}
				else if (Points.Count > 1)
				{
					Points.RemoveAt(Points.LastIndex);
				}
				base.Closed = value;
				EndUpdate(true);
			}
		}

		public override PartsBase Clone()
		{
			return new PolyLine(this);
		}

		public override void Render(object drawingObject)
		{
			// With fewer than two points there is no segment to draw.
			if (Points.Count < 2)
			{
				return;
			}
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			drawing.DrawLines(RenderFill, Stroke, Bounds, Points.ToPointCollection());
			drawing.EndDraw();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("PolyLine_Version", PolyLineVersion);
		}
	}
}
