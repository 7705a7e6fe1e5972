/*
 * Lets the numbered text follow a FramePages object. While one is attached and its page index is
 * zero or more, that index replaces Index, and a PageIndexChanged handler resets the text whenever
 * the page changes. The FramePages setter moves the handler subscription from the old object to
 * the new one. Render draws the frame's rectangle except while printing, and draws the base
 * content only when InternalParts is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Frames
{
	[Serializable]
	public class NumberFrame : NumberBase
	{
		/// <summary>
		/// Created once in CreateEventHandler, so the FramePages setter adds and removes the same
		/// delegate instance.
		/// </summary>
		protected EventHandler FramePages_PageIndexChanged_EventHandler;
		private FramePages _framePages;


		/// <summary>
		/// Runs after the NumberBase constructor's own check, so both license flags must be true to
		/// build a NumberFrame.
		/// </summary>
		private void checkProtectState()
		{
			if (ProtectKeys.License.NumberFrame == false)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}


		[Browsable(false)]
		public override string Text
		{
			get
			{
				// A negative PageIndex falls back to Index. A non-negative one is cast to uint, so
				// page 2 shows entry 2, that is Initial plus twice Increment.
				if (this.FramePages != null && this.FramePages.PageIndex >= 0)
				{
					return this[(uint)this.FramePages.PageIndex];
				}

				return base.Text;
			}
		}


		[Browsable(false)]
		public virtual FramePages FramePages
		{
			get
			{
				return _framePages;
			}
			set
			{
				if (value != _framePages)
				{
					if (_framePages != null)
					{
						_framePages.PageIndexChanged -= this.FramePages_PageIndexChanged_EventHandler;
					}

					_framePages = value;

					// Setting FramePages to null unsubscribes the handler but does not reset the
					// text.
					if (_framePages != null)
					{
						_framePages.PageIndexChanged += this.FramePages_PageIndexChanged_EventHandler;

						this.ResetText();
					}
				}
			}
		}


		public NumberFrame()
		{
			checkProtectState();
		}

		protected NumberFrame(NumberFrame source)
			: base(source)
		{
			checkProtectState();
			// The clone shares the source's FramePages object and subscribes its own handler to
			// it.
			this.FramePages = source.FramePages;
		}

		public override PartsBase Clone()
		{
			return new NumberFrame(this);
		}

		public override void Copy(object sender)
		{
			NumberFrame copy_source = sender as NumberFrame;
			if (copy_source == null)
			{
				throw new InvalidCastException();
			}

			this.BeginUpdate();
			base.Copy(copy_source);
			this.FramePages = copy_source.FramePages;
			this.EndUpdate(false);
		}


		public Version CurrentVersion
		{
			get
			{
				return new Version(1, 0);
			}
		}

		// This constructor is used to restore an object from datas of a serialization.
		// More than versions are these processings in order to assume a backward compatibility.
		protected NumberFrame(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			// This level writes only its version, so FramePages is not restored here and Text
			// falls back to Index.
			var version = (Version)info.GetValue("NumberFrame_Version", typeof(Version));
		}

		// This method is used to serialize.
		// More than versions are these processings in order to assume a backward compatibility.
		// (The constructor "NumberFrame(SerializationInfo, StreamingContext)".  Please be careful about contact.)
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NumberFrame_Version", CurrentVersion);
		}


		protected override void CreateEventHandler()
		{
			base.CreateEventHandler();

			this.FramePages_PageIndexChanged_EventHandler = new EventHandler(this.FramePages_PageIndexChanged);
		}

		protected virtual void FramePages_PageIndexChanged(object sender, EventArgs e)
		{
			// Events from any FramePages object other than the one currently attached are ignored.
			if (sender == this.FramePages)
			{
				this.ResetText();
			}
		}
        public override void Render(object drawingObject)
        {
            Drawing drawing = Drawing.Instance;
            // The rectangle is drawn only when not printing, and BeginDraw and EndDraw bracket it
            // on the shared Drawing instance.
            if (!drawing.IsPrinting)
            {
                drawing.BeginDraw(
                    drawingObject,
                    this.Unit,
                    this.RenderMatrix,
                    this.Opacity
                );
                drawing.DrawRectangle(
                    this.Fill,
                    this.Stroke,
                    this.Bounds
                );
                drawing.EndDraw();
            }

            // When InternalParts is null, the base rendering is skipped.
            if (this.InternalParts != null)
            {
                base.Render(drawingObject);
            }

        }
    }
}
