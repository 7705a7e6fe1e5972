using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Images
{
	/// <summary>
	/// 画像の部品。Source の画像に Adjustment の補正をかけた画像（AdjustmentSource）を Bounds に描き、
	/// Attributes の線で枠を描く。画像が変わると ImageSource_Changed で補正した画像を作り直す。
	/// </summary>
	[Serializable]
	public class ImageBase : PartsBase
	{
		private static readonly Version ImageBaseVersion = new Version(1, 0);

		private ImageSource _source;
		private ImageAdjustment _adjustment;
		private ImageAttributes _attributes;
		private int _adjustmentSize;
		/// <summary>補正した画像。Source と Adjustment から作り直せるので保存しない。</summary>
		[NonSerialized]
		private ImageSource _adjustmentSource;

		/// <summary>
		/// Every constructor calls this, the loading one included. Without the ImageBase license,
		/// an image cannot be made, cloned or loaded; this throws NotSupportedException.
		/// </summary>
		private void checkProtectState()
		{
			if (!ProtectKeys.License.ImageBase)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		public ImageBase()
		{
			checkProtectState();
			_source = new ImageSource();
			_adjustment = new ImageAdjustment();
			_attributes = new ImageAttributes();
			AttachSource();
			AttachChild(_attributes);
		}

		/// <summary>
		/// source の設定を写した部品を作る（Clone 用）。画像、補正、枠は複製する。
		/// </summary>
		protected ImageBase(ImageBase source)
			: base(source)
		{
			checkProtectState();
			_source = source._source.Clone();
			_adjustment = source._adjustment.Clone();
			_attributes = source._attributes.Clone();
			_adjustmentSize = source._adjustmentSize;
			// The adjusted image is cloned rather than made again, so the clone has it even when
			// no Drawing instance exists.
			_adjustmentSource = source._adjustmentSource != null ? source._adjustmentSource.Clone() : null;
			AttachSource();
			AttachChild(_attributes);
		}

		protected ImageBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			Version version = (Version)info.GetValue("ImageBase_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				_source = (ImageSource)info.GetValue("Source", typeof(ImageSource));
				_adjustment = (ImageAdjustment)info.GetValue("Adjustment", typeof(ImageAdjustment));
				_attributes = (ImageAttributes)info.GetValue("Attributes", typeof(ImageAttributes));
				_adjustmentSize = info.GetInt32("AdjustmentSize");
			}
			else
			{
				// Older streams get an empty image with a default adjustment and default
				// attributes.
				_source = new ImageSource();
				_adjustment = new ImageAdjustment();
				_attributes = new ImageAttributes();
			}
			// Handlers are attached to the loaded instances before the adjusted image is made.
			AttachSource();
			AttachChild(_attributes);
			// The adjusted image is not stored, so it is made again here.
			ResetAdjustmentSource();
		}

		/// <summary>元の画像。</summary>
		public ImageSource Source
		{
			get { return _source; }
		}

		/// <summary>
		/// 画像の補正。設定すると補正した画像を作り直し、変更として通知する。
		/// </summary>
		public ImageAdjustment Adjustment
		{
			get { return _adjustment; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				BeginUpdate();
				_adjustment = value;
				ResetAdjustmentSource();
				EndUpdate(true);
			}
		}

		/// <summary>Source に Adjustment をかけた画像（なければ null で、Source をそのまま描く）。</summary>
		public ImageSource AdjustmentSource
		{
			get { return _adjustmentSource; }
			set { _adjustmentSource = value; }
		}

		/// <summary>
		/// 補正した画像の長い辺の上限（ピクセル）。0 なら元の大きさのまま。変えると補正した画像を作り直す。
		/// </summary>
		public int AdjustmentSize
		{
			get { return _adjustmentSize; }
			set
			{
				// Setting the same size does nothing and raises no change.
				if (value != _adjustmentSize)
				{
					BeginUpdate();
					_adjustmentSize = value;
					ResetAdjustmentSource();
					EndUpdate(true);
				}
			}
		}

		/// <summary>枠の線など、描画の属性。</summary>
		public ImageAttributes Attributes
		{
			get { return _attributes; }
			set { SetChild(ref _attributes, value); }
		}

		/// <summary>
		/// 描画面があり画像を使えるなら補正した画像を作り直す。そうでなければ（描画面の登録前や画像がないとき）捨てる。
		/// </summary>
		private void ResetAdjustmentSource()
		{
			Drawing drawing = Drawing.Instance;
			// Null when there is no Drawing instance yet or the source cannot be used. Render then
			// draws Source instead.
			_adjustmentSource = drawing != null && _source.CanUse ? drawing.GetAdjustmentSource(_source, _adjustment, _adjustmentSize) : null;
		}

		/// <summary>
		/// Source の変更を、この部品の変更として受ける。Changing と ChangingCancel はそのまま知らせ、
		/// Changed は ImageSource_Changed に渡す。
		/// </summary>
		private void AttachSource()
		{
			_source.Changing += Source_Changing;
			_source.ChangingCancel += Source_ChangingCancel;
			// Goes through the virtual ImageSource_Changed, so a subclass can change what a new
			// image does.
			_source.Changed += ImageSource_Changed;
		}

		private void Source_Changing(object sender, EventArgs e)
		{
			OnChanging(e);
		}

		private void Source_ChangingCancel(object sender, EventArgs e)
		{
			OnChangingCancel(e);
		}

		/// <summary>
		/// 画像が変わった：補正した画像を作り直し、変更（Changed）を知らせる。
		/// </summary>
		protected virtual void ImageSource_Changed(object sender, EventArgs e)
		{
			ResetAdjustmentSource();
			OnChanged(e);
		}

		public override PartsBase Clone()
		{
			return new ImageBase(this);
		}

		public override void Copy(object sender)
		{
			ImageBase copy = sender as ImageBase;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// Copied into the existing Source, so the handlers hooked in AttachSource stay on it.
			_source.Copy(copy.Source);
			_adjustment = copy.Adjustment.Clone();
			_adjustmentSize = copy.AdjustmentSize;
			Attributes = copy.Attributes.Clone();
			// Made again only after the adjustment and size are in place, since it depends on
			// both.
			ResetAdjustmentSource();
			EndUpdate(true);
		}

		/// <summary>補正した画像（なければ元の画像）を Bounds に描く。</summary>
		public override void Render(object drawingObject)
		{
			// Requires Drawing.Instance to be set.
			Drawing drawing = Drawing.Instance;
			ImageSource source = _adjustmentSource ?? _source;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			drawing.DrawImage(Bounds, source, _attributes);
			drawing.EndDraw();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ImageBase_Version", ImageBaseVersion);
			info.AddValue("Source", _source);
			info.AddValue("Adjustment", _adjustment);
			info.AddValue("Attributes", _attributes);
			// AdjustmentSource is not written. The loading constructor makes it again.
			info.AddValue("AdjustmentSize", _adjustmentSize);
		}
	}
}
