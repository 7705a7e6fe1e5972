using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の塗り。Stretch で伸縮し、伸縮しない向きは AlignmentX/AlignmentY で寄せる。
	/// TileMode が None 以外なら TileX × TileY 枚を並べる。
	/// </summary>
	[Serializable]
	public class ImageBrush : Brush
	{
		private ImageSource _source;
		private ImageStretch _stretch = ImageStretch.Fill;
		private TileMode _tileMode = TileMode.None;
		private ImageAlignmentX _alignmentX = ImageAlignmentX.Center;
		private ImageAlignmentY _alignmentY = ImageAlignmentY.Center;
		private int _tileX = 1;
		private int _tileY = 1;

		public ImageBrush()
			: this(new ImageSource())
		{
		}

		/// <summary>
		/// source を共有する。
		/// </summary>
		public ImageBrush(ImageSource source)
		{
			// The source is not copied, so every brush holding it sees its changes. A null source
			// fails in AttachChild.
			_source = source;
			AttachChild(_source);
		}

		protected ImageBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_source = (ImageSource)info.GetValue("Source", typeof(ImageSource));
			// Handlers are not serialized, so the source is attached again after loading.
			AttachChild(_source);
			_stretch = (ImageStretch)info.GetValue("Stretch", typeof(ImageStretch));
			_tileMode = (TileMode)info.GetValue("TileMode", typeof(TileMode));
			_alignmentX = (ImageAlignmentX)info.GetValue("AlignmentX", typeof(ImageAlignmentX));
			_alignmentY = (ImageAlignmentY)info.GetValue("AlignmentY", typeof(ImageAlignmentY));
			_tileX = info.GetInt32("TileX");
			_tileY = info.GetInt32("TileY");
		}

		public override BrushType Type { get { return BrushType.Image; } }

		/// <summary>画像。その変更はこのブラシの変更として通知される。</summary>
		public ImageSource Source { get { return _source; } }

		public ImageStretch Stretch { get { return _stretch; } set { SetProperty(ref _stretch, value); } }
		public TileMode TileMode { get { return _tileMode; } set { SetProperty(ref _tileMode, value); } }
		public ImageAlignmentX AlignmentX { get { return _alignmentX; } set { SetProperty(ref _alignmentX, value); } }
		public ImageAlignmentY AlignmentY { get { return _alignmentY; } set { SetProperty(ref _alignmentY, value); } }
		public int TileX { get { return _tileX; } set { SetProperty(ref _tileX, value); } }
		public int TileY { get { return _tileY; } set { SetProperty(ref _tileY, value); } }

		public override Brush Clone()
		{
			// Unlike the constructor, Clone gives the new brush its own copy of the image.
			ImageBrush brush = new ImageBrush(_source.Clone());
			brush.CopySettings(this);
			return brush;
		}

		private void CopySettings(ImageBrush source)
		{
			_stretch = source._stretch;
			_tileMode = source._tileMode;
			_alignmentX = source._alignmentX;
			_alignmentY = source._alignmentY;
			_tileX = source._tileX;
			_tileY = source._tileY;
		}

		public override void Copy(object sender)
		{
			ImageBrush copy = sender as ImageBrush;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// Copies into the existing source rather than replacing it. The attachment stays in
			// place, and any brush sharing this source sees the new image.
			_source.Copy(copy.Source);
			CopySettings(copy);
			EndUpdate(true);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Source", _source);
			info.AddValue("Stretch", _stretch);
			info.AddValue("TileMode", _tileMode);
			info.AddValue("AlignmentX", _alignmentX);
			info.AddValue("AlignmentY", _alignmentY);
			info.AddValue("TileX", _tileX);
			info.AddValue("TileY", _tileY);
		}
	}
}
