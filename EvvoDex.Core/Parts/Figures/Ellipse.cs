using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 楕円。Bounds に内接する楕円を描く。
	/// </summary>
	[Serializable]
	public class Ellipse : Figure
	{
		/// <summary>
		/// Written under Ellipse_Version after the base data; the deserializing constructor reads
		/// the same key.
		/// </summary>
		private static readonly Version EllipseVersion = new Version(1, 0);

		private void checkProtectState()
		{
			if (!ProtectKeys.License.Ellipse)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		public Ellipse()
			: base(true)
		{
			// Every construction path, including cloning and deserialization, runs this check, so
			// no Ellipse exists while ProtectKeys.License.Ellipse is false.
			checkProtectState();
		}

		protected Ellipse(Ellipse source)
			: base(source)
		{
			checkProtectState();
		}

		protected Ellipse(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			// Version 1.0 adds nothing to the figure's own data.
			info.GetValue("Ellipse_Version", typeof(Version));
		}

		public override PartsBase Clone()
		{
			return new Ellipse(this);
		}

		public override void Render(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			drawing.DrawEllipse(RenderFill, Stroke, Bounds);
			drawing.EndDraw();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Ellipse_Version", EllipseVersion);
		}
	}
}
