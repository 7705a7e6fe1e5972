using System;
using System.IO;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像データ（ファイルの内容そのまま）と、その表示範囲（ピクセル）。
	/// </summary>
	[Serializable]
	public class ImageSource : ObjectBase, ICloneable
	{
		private byte[] _data;
		private int _width;
		private int _height;
		private int _viewX;
		private int _viewY;
		private int _viewWidth;
		private int _viewHeight;
		private bool _fixedAspect = true;

		public ImageSource()
		{
		}

		protected ImageSource(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Data may be null when the image was saved without one.
			_data = (byte[])info.GetValue("Data", typeof(byte[]));
			_width = info.GetInt32("Width");
			_height = info.GetInt32("Height");
			_viewX = info.GetInt32("ViewX");
			_viewY = info.GetInt32("ViewY");
			_viewWidth = info.GetInt32("ViewWidth");
			_viewHeight = info.GetInt32("ViewHeight");
			_fixedAspect = info.GetBoolean("FixedAspect");
		}

		/// <summary>画像ファイルの内容。読み込んでいなければ null。</summary>
		public byte[] Data { get { return _data; } }

		/// <summary>画像の幅（ピクセル）。</summary>
		public int Width { get { return _width; } }

		/// <summary>画像の高さ（ピクセル）。</summary>
		public int Height { get { return _height; } }

		/// <summary>描画に使える画像を持っていれば真。</summary>
		public bool CanUse { get { return _data != null && _data.Length > 0 && _width > 0 && _height > 0; } }

		/// <summary>
		/// The view values are not checked against Width and Height.
		/// </summary>
		public int ViewX { get { return _viewX; } set { SetProperty(ref _viewX, value); } }
		public int ViewY { get { return _viewY; } set { SetProperty(ref _viewY, value); } }
		public int ViewWidth { get { return _viewWidth; } set { SetProperty(ref _viewWidth, value); } }
		public int ViewHeight { get { return _viewHeight; } set { SetProperty(ref _viewHeight, value); } }

		/// <summary>縦横比を保つなら真。</summary>
		public bool FixedAspect { get { return _fixedAspect; } set { SetProperty(ref _fixedAspect, value); } }

		/// <summary>
		/// 画像ファイル（パス）またはストリームを読み込み、表示範囲を画像全体にする。
		/// 画像として読めなければ何も変えずに偽を返す。
		/// </summary>
		public bool Load(object source)
		{
			byte[] data;
			try
			{
				// Accepts a path, a Stream or a byte[]. Any other type gives null data and returns
				// false.
				string path = source as string;
				Stream stream = source as Stream;
				if (path != null)
				{
					data = File.ReadAllBytes(path);
				}
				else if (stream != null)
				{
					// A seekable stream is read from its start, and any other stream from its
					// current position. The stream is not disposed here.
					if (stream.CanSeek)
					{
						stream.Position = 0;
					}
					MemoryStream copy = new MemoryStream();
					stream.CopyTo(copy);
					data = copy.ToArray();
				}
				else
				{
					// A byte[] is stored as given, not copied, so later writes to the caller's
					// array reach this image.
					data = source as byte[];
				}
				if (data == null || data.Length == 0)
				{
					return false;
				}
				// The image is decoded only to check the data and read its size. The raw file
				// bytes are what is kept.
				using (MemoryStream ms = new MemoryStream(data))
				using (System.Drawing.Image image = System.Drawing.Image.FromStream(ms))
				{
					// All fields change inside one update, so listeners get a single Changed.
					BeginUpdate();
					_data = data;
					_width = image.Width;
					_height = image.Height;
					_viewX = 0;
					_viewY = 0;
					_viewWidth = _width;
					_viewHeight = _height;
					EndUpdate(true);
				}
				return true;
			}
			catch (Exception ex)
			{
				// A missing file, a read error or undecodable data is traced as a warning, and
				// nothing is changed.
				Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
				return false;
			}
		}

		/// <summary>
		/// 画像ファイルを読み直す。画像の大きさが同じなら表示範囲を保つ。
		/// </summary>
		public bool LoadUpdate(string path)
		{
			// Size and view are saved first because Load resets the view to the whole image.
			int width = _width, height = _height;
			int viewX = _viewX, viewY = _viewY, viewWidth = _viewWidth, viewHeight = _viewHeight;
			// The outer update merges Load's change and the restored view into one notice. If
			// loading fails, it ends with ChangingCancel.
			BeginUpdate();
			bool loaded = Load(path);
			// Example: a view of (100, 100, 200, 200) on an 800×600 image survives a reload at
			// 800×600. A reload at 1024×768 gives (0, 0, 1024, 768).
			if (loaded && width == _width && height == _height)
			{
				_viewX = viewX;
				_viewY = viewY;
				_viewWidth = viewWidth;
				_viewHeight = viewHeight;
			}
			EndUpdate(loaded);
			return loaded;
		}

		/// <summary>
		/// 画像を捨て、表示範囲も消す。
		/// </summary>
		public void Clear()
		{
			BeginUpdate();
			// Nested in this update, so clearing raises only one Changed.
			ClearData();
			_width = _height = 0;
			_viewX = _viewY = _viewWidth = _viewHeight = 0;
			EndUpdate(true);
		}

		/// <summary>
		/// 画像データだけを捨てる（大きさと表示範囲は残す）。
		/// </summary>
		public void ClearData()
		{
			// Arrays compare by reference here, so clearing data that is already null raises
			// nothing.
			SetProperty(ref _data, null);
		}

		public ImageSource Clone()
		{
			ImageSource clone = new ImageSource();
			clone.CopyFields(this);
			return clone;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		private void CopyFields(ImageSource source)
		{
			// The bytes are copied so the clone and this object never share one array.
			_data = source._data == null ? null : (byte[])source._data.Clone();
			_width = source._width;
			_height = source._height;
			_viewX = source._viewX;
			_viewY = source._viewY;
			_viewWidth = source._viewWidth;
			_viewHeight = source._viewHeight;
			_fixedAspect = source._fixedAspect;
		}

		public override void Copy(object sender)
		{
			ImageSource copy = sender as ImageSource;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			CopyFields(copy);
			EndUpdate(true);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Data", _data);
			info.AddValue("Width", _width);
			info.AddValue("Height", _height);
			info.AddValue("ViewX", _viewX);
			info.AddValue("ViewY", _viewY);
			info.AddValue("ViewWidth", _viewWidth);
			info.AddValue("ViewHeight", _viewHeight);
			info.AddValue("FixedAspect", _fixedAspect);
		}
	}
}
