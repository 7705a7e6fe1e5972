/*
 * Draws a filled, stroked rectangle and hosts one internal part that renders the frame's data. The
 * internal part is an instance of a registered type implementing IFrameInternalParts. Types are
 * added with Regist; setting FrameType instantiates registered types until one reports that frame
 * type and makes it the owned internal part. The frame passes the internal part's change events on
 * as its own, and before raising its own Changed it pushes unit, bounds, skew, rotation, flip and
 * opacity down to the internal part. Text reaches the internal part through ResetText or
 * UpdateText, which subclasses such as DataFrame override or call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames.Properties;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// This class cannot be modified.
	/// </summary>
	[Serializable()]
	public class FrameBase : PartsBase
	{
		/// <summary>
		/// Called first in every constructor, so construction fails with NotSupportedException
		/// while the license flag is false.
		/// </summary>
		private void checkProtectState()
		{
			if (!ProtectKeys.License.FrameBase)
			{
				throw new System.NotSupportedException("This feature has not been released for protection.");
			}
		}
		public override Core.Common.UnitType Unit
		{
			get
			{
				return base.Unit;
			}
			set
			{
				// A different unit goes to the internal part and the stroke before the base value
				// is set, all inside one BeginUpdate/EndUpdate pair.
				if (value != base.Unit)
				{
					base.BeginUpdate();
					if (InternalParts != null)
					{
						InternalParts.Unit = value;
					}
					Stroke.Unit = value;
					base.Unit = value;
					base.EndUpdate(true);
				}
			}
		}

		public override Core.Common.SizeD DefaultSize
		{
			get
			{
				// Without an internal part the default size is empty. With one, it is the part's
				// own default size, or 50 by 30 when that is empty.
				SizeD result = SizeD.Empty;
				if (InternalParts != null)
				{
					result = InternalParts.DefaultSize;
					if (result.IsEmpty)
					{
						result = new SizeD(50, 30);
					}
				}
				return result;
			}
		}

		protected CollectionBase<System.Type> PartsTypes
		{
			get
			{
				return this._partsTypes;
			}
		}

		/// <summary>
		/// Holds the types accepted by Regist; the FrameType setter searches it in order, so the
		/// first matching type wins.
		/// </summary>
		private CollectionBase<System.Type> _partsTypes = new CollectionBase<Type>();

		[Browsable(false)]
		public virtual PartsBase InternalParts
		{
			get
			{
				return this._internalParts;
			}
			protected set
			{
				// The frame owns its internal part, so the previous one is unsubscribed and
				// disposed; a part must not be used elsewhere after it is replaced or set to null.
				// The new part is subscribed so its changes pass up through the frame.
				base.BeginUpdate();
				if (this._internalParts != null)
				{
					this._internalParts.Changing -= InternalParts_Changing_EventHandler;
					this._internalParts.ChangingCancel -= InternalParts_ChangingCancel_EventHandler;
					this._internalParts.Changed -= InternalParts_Changed_EventHandler;

					this._internalParts.Dispose();
				}
				this._internalParts = value;
				if (this._internalParts != null)
				{
					this._internalParts.Changing += InternalParts_Changing_EventHandler;
					this._internalParts.ChangingCancel += InternalParts_ChangingCancel_EventHandler;
					this._internalParts.Changed += InternalParts_Changed_EventHandler;
				}
				base.EndUpdate(true);
			}
		}

		private PartsBase _internalParts;

		[Browsable(false)]
		public virtual FrameTypes FrameType
		{
			get
			{
				return this._frameType;
			}
			set
			{
				// Assigning the value already held is ignored, even while InternalParts is null.
				// Otherwise each registered type is created with its parameterless constructor and
				// asked for its FrameType. The first match becomes InternalParts and the text is
				// refreshed. If no type matches, nothing changes.
				if (value != this._frameType)
				{
					foreach (Type item in this._partsTypes)
					{
						System.Object frameObj = System.Activator.CreateInstance(item);

						PartsBase parts;
						parts = frameObj as PartsBase;

						// Types added through Regist derive from PartsBase and implement
						// IFrameInternalParts, so both casts hold for them.
						if (value == ((IFrameInternalParts)parts).FrameType)
						{
							base.BeginUpdate();
							this._frameType = value;
							this.InternalParts = parts;
							this.ResetText();
							base.EndUpdate(true);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 指定の情報を設定します。
		/// TextプロパティはPrefixTextとSuffixTextを含みません。
		/// </summary>
		[Browsable(false)]
		public virtual string Text
		{
			get
			{
				return this._text;
			}
			set
			{
				if (value != this._text)
				{
					base.BeginUpdate();
					this._text = value;
					this.ResetText();
					base.EndUpdate(true);
				}
			}
		}

		private string _text = string.Empty;
		public virtual string PrefixText
		{
			get
			{
				return this._prefixText;
			}
			set
			{
				// Null is rejected but an empty string is accepted; a different value refreshes
				// the text. The suffix setter below follows the same rule.
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}

				if (value != this._prefixText)
				{
					base.BeginUpdate();
					this._prefixText = value;
					this.ResetText();
					base.EndUpdate(true);
				}
			}
		}

		private string _prefixText = ConfigSettings.FrameBase.DefaultPrefixText;
		public virtual string SuffixText
		{
			get
			{
				return this._suffixText;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}

				if (value != this._suffixText)
				{
					base.BeginUpdate();
					this._suffixText = value;
					this.ResetText();
					base.EndUpdate(true);
				}
			}
		}

		private string _suffixText = ConfigSettings.FrameBase.DefaultSuffixText;

		[Browsable(false)]
		public virtual Core.Common.Pen Stroke
		{
			get
			{
				return this._stroke;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}

				// The change events move from the old pen to the new one, so later edits to the
				// new pen are reported as changes of this frame and the old pen no longer reports
				// here.
				if (value != this._stroke)
				{
					base.BeginUpdate();
					this._stroke.Changing -= Changing_EventHandler;
					this._stroke.ChangingCancel -= ChangingCancel_EventHandler;
					this._stroke.Changed -= Changed_EventHandler;
					this._stroke = value;
					this._stroke.Changing += Changing_EventHandler;
					this._stroke.ChangingCancel += ChangingCancel_EventHandler;
					this._stroke.Changed += Changed_EventHandler;
					base.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Each frame starts with its own pen and brush, because ConfigSettings builds a new one on
		/// every read.
		/// </summary>
		private Pen _stroke = ConfigSettings.FrameBase.DefaultPen;

		[Browsable(false)]
		public virtual Brush Fill
		{
			get
			{
				return this._fill;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}

				// Rewires the change events from the old brush to the new one, in the same way as
				// Stroke.
				if (value != this._fill)
				{
					base.BeginUpdate();
					this._fill.Changing -= Changing_EventHandler;
					this._fill.ChangingCancel -= ChangingCancel_EventHandler;
					this._fill.Changed -= Changed_EventHandler;
					this._fill = value;
					this._fill.Changing += Changing_EventHandler;
					this._fill.ChangingCancel += ChangingCancel_EventHandler;
					this._fill.Changed += Changed_EventHandler;
					base.EndUpdate(true);
				}
			}
		}
		private Brush _fill = ConfigSettings.FrameBase.DefaultBrush;

		public virtual double ItfMarginRatio
		{
			get
			{
				return this._itfMarginRatio;
			}
			set
			{
				// Stored without BeginUpdate/EndUpdate or any change event, unlike the other
				// setters; the value starts at 10.
				if (value != this._itfMarginRatio)
				{
					this._itfMarginRatio = value;
				}
			}
		}
		private double _itfMarginRatio = 10;

		public FrameBase()
		{
			checkProtectState();
			// Subscribes to the pen and brush created by the field initializers; the copy and
			// serialization constructors subscribe through the Stroke and Fill setters instead.
			this._stroke.Changing += Changing_EventHandler;
			this._stroke.ChangingCancel += ChangingCancel_EventHandler;
			this._stroke.Changed += Changed_EventHandler;
			this._fill.Changing += Changing_EventHandler;
			this._fill.ChangingCancel += ChangingCancel_EventHandler;
			this._fill.Changed += Changed_EventHandler;
		}
		protected FrameBase(FrameBase source)
			: base(source)
		{
			checkProtectState();
			// Plain fields are copied without calling ResetText. Stroke and Fill receive clones
			// through their setters, so this frame shares no pen or brush with the source and its
			// events are wired. The internal part is cloned because each frame owns and disposes
			// its own.
			this._partsTypes.Copy(source.PartsTypes);
			this._frameType = source.FrameType;
            this._text = source.Text;
			this._prefixText = source.PrefixText;
			this._suffixText = source.SuffixText;
			this.Stroke = source.Stroke.Clone();
			this.Fill = source.Fill.Clone();
			this.InternalParts = source.InternalParts != null ? source.InternalParts.Clone() : null;
		}

		public override PartsBase Clone()
		{
			return new Core.Parts.Frames.FrameBase(this);
		}

		public override void Copy(object sender)
		{
			// Rejects anything that is not a FrameBase, including null, with InvalidCastException.
			Core.Parts.Frames.FrameBase source = sender as Core.Parts.Frames.FrameBase;
			if (source == null)
			{
				throw new System.InvalidCastException();
			}

			base.BeginUpdate();
			base.Copy(source);
			this._partsTypes.Copy(source._partsTypes);
			this._frameType = source.FrameType;
			this._text = source.Text;
			this._prefixText = source.PrefixText;
			this._suffixText = source.SuffixText;
			this.Stroke = source.Stroke.Clone();
			this.Fill = source.Fill.Clone();
			// Assigning the clone disposes this frame's current internal part through the setter.
			this.InternalParts = source.InternalParts != null ? source.InternalParts.Clone() : null;
			base.EndUpdate(false);
		}

		public System.Version CurrentVersion
		{
			get
			{
				return new Version(1, 0);
			}
		}

		protected FrameBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			checkProtectState();

			// Data below version 1.0 is ignored and the field defaults stay. Values are fetched by
			// key, so their order need not match GetObjectData. Stroke, Fill and InternalParts go
			// through their setters so the restored objects are subscribed.
			if ((Version)info.GetValue("FrameBase_Version", typeof(Version)) >= new Version(1, 0))
			{
				this._partsTypes.Clear();
				this._partsTypes.AddRange((System.Type[])info.GetValue("PartsTypes", typeof(System.Type[])));
				this._frameType = (FrameTypes)info.GetValue("FrameType", typeof(FrameTypes));
				this._text = (string)info.GetValue("Text", typeof(string));
				this._prefixText = (string)info.GetValue("PrefixText", typeof(string));
				this._suffixText = (string)info.GetValue("SuffixText", typeof(string));
				Stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
				Fill = (Brush)info.GetValue("Fill", typeof(Brush));
				InternalParts = (PartsBase)info.GetValue("InternalParts", typeof(PartsBase));
			}
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("FrameBase_Version", this.CurrentVersion);
			info.AddValue("PartsTypes", this._partsTypes.ToArray());
			info.AddValue("FrameType", this.FrameType);
			info.AddValue("InternalParts", this.InternalParts);
			info.AddValue("Text", this.Text);
			info.AddValue("PrefixText", this.PrefixText);
			info.AddValue("SuffixText", this.SuffixText);
			info.AddValue("Stroke", this.Stroke);
			info.AddValue("Fill", this.Fill);
		}

		public override void Dispose()
		{
			// Setting null unsubscribes and disposes the internal part before the base is
			// disposed.
			this.InternalParts = null;
			base.Dispose();
		}

		public override void Render(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;

			// The frame rectangle is skipped while printing; the internal part is drawn in both
			// cases.
			if (!drawing.IsPrinting)
			{
				drawing.BeginDraw(drawingObject, base.Unit, base.RenderMatrix, base.Opacity);
				drawing.DrawRectangle(this.Fill, this.Stroke, base.Bounds);
				drawing.EndDraw();
			}

			if (InternalParts != null)
			{
				InternalParts.Render(drawingObject);
			}
		}

		public override void RenderTemporary(object drawingObject)
		{
			base.RenderTemporary(drawingObject);
		}

		public virtual bool Regist(System.Type type)
		{
			// Adds the type only if it is a public, non-abstract class that derives from PartsBase
			// and implements IFrameInternalParts, found by the interface's full name. Returns true
			// only when the collection grew, so a rejected type gives false.
			int oldCount = this._partsTypes.Count;

			string regName = typeof(IFrameInternalParts).FullName;

			if (type.IsClass && type.IsPublic && !type.IsAbstract && type.GetInterface(regName) != null && type.IsSubclassOf(typeof(PartsBase)))
			{
				this._partsTypes.Add(type);
			}

			return this._partsTypes.Count > oldCount;
		}

		private FrameTypes _frameType;

		protected override void OnChanged(EventArgs e)
		{
			// Unsubscribing first stops the internal part's own change events, raised by the sync
			// below, from coming back into this frame through InternalParts_Changed. The handlers
			// are added again after EndUpdate.
			PartsBase internalParts = this.InternalParts;

			if (internalParts != null)
			{
				internalParts.Changing -= this.InternalParts_Changing_EventHandler;
				internalParts.ChangingCancel -= this.InternalParts_ChangingCancel_EventHandler;
				internalParts.Changed -= this.InternalParts_Changed_EventHandler;

				// Copies the frame's geometry and opacity so the internal part draws at the same
				// place, orientation and transparency.
				internalParts.BeginUpdate();
				internalParts.Unit = base.Unit;
				internalParts.Bounds = base.Bounds;
				internalParts.SkewAngleX = base.SkewAngleX;
				internalParts.SkewAngleY = base.SkewAngleY;
				internalParts.RotationAngle = base.RotationAngle;
				internalParts.FlipType = base.FlipType;

				internalParts.Opacity = base.Opacity;

				internalParts.EndUpdate(false);

				internalParts.Changing += this.InternalParts_Changing_EventHandler;
				internalParts.ChangingCancel += this.InternalParts_ChangingCancel_EventHandler;
				internalParts.Changed += this.InternalParts_Changed_EventHandler;
			}

			base.OnChanged(e);
		}

		protected EventHandler InternalParts_Changing_EventHandler;
		protected EventHandler InternalParts_ChangingCancel_EventHandler;
		protected EventHandler InternalParts_Changed_EventHandler;

		protected override void CreateEventHandler()
		{
			base.CreateEventHandler();
			// The delegates are kept in fields so the InternalParts setter and OnChanged can
			// remove and add the same instances.
			this.InternalParts_Changing_EventHandler = new EventHandler(InternalParts_Changing);
			this.InternalParts_ChangingCancel_EventHandler = new EventHandler(InternalParts_ChangingCancel);
			this.InternalParts_Changed_EventHandler = new EventHandler(InternalParts_Changed);
		}

		protected virtual void InternalParts_Changing(object sender, EventArgs e)
		{
			base.OnChanging(e);
		}
		protected virtual void InternalParts_ChangingCancel(object sender, EventArgs e)
		{
			base.OnChangingCancel(e);
		}
		protected virtual void InternalParts_Changed(object sender, EventArgs e)
		{
			// Calls the base OnChanged rather than this override, so a change that comes from the
			// internal part is not pushed back to it as geometry.
			base.OnChanged(e);
		}

		protected virtual void ResetText()
		{
			if (this.InternalParts != null)
			{
                // Reads the virtual Text, so a subclass such as DataFrame supplies table data
                // here. Stores it back in _text so the plain getter returns the same value. Does
                // nothing without an internal part. A frame whose size is empty takes DefaultSize
                // at this point.
                string data = Text;
				((IFrameInternalParts)this.InternalParts).Data = data;
				this._text = data;
				if (base.Size.IsEmpty)
				{
					base.Size = DefaultSize;
				}
			}
		}

		protected virtual void UpdateText()
		{
			// Passes Text to UpdateData without storing it in _text or changing the size.
			if (this.InternalParts != null)
			{
				((IFrameInternalParts)this.InternalParts).UpdateData(Text);
			}
		}
	}
}
