using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using EvvoDex.Core.Common;
using EvvoDex.Library.Image;
using Brush = EvvoDex.Core.Common.Brush;
using Color = EvvoDex.Core.Common.Color;
using DashStyle = EvvoDex.Core.Common.DashStyle;
using GradientBrush = EvvoDex.Core.Common.GradientBrush;
using HatchBrush = EvvoDex.Core.Common.HatchBrush;
using LineCap = EvvoDex.Core.Common.LineCap;
using LineJoin = EvvoDex.Core.Common.LineJoin;
using Pen = EvvoDex.Core.Common.Pen;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;

namespace EvvoDex.Core.Drawing.Fx20
{
	/// <summary>
	/// 線と塗り：EvvoDex.Core.Common の Pen/Brush を GDI+ のペンとブラシにする。
	/// bounds は unit の単位の、塗る図形の外接矩形。座標は RenderUnit に直し、色には今の不透明度をかける。
	/// </summary>
	public partial class Drawing
	{
		/// <summary>グラデーションや画像の塗りに作るビットマップの一辺の上限（ピクセル）。</summary>
		private const int MaxPatternPixels = 2048;

		/// <summary>
		/// brush の GDI+ のブラシ。塗るものがなければ（null、BrushType.None）null。
		/// 色表（IsColorTable）の色は派生クラス（EvvoDex.Template）が解決してから渡す。
		/// </summary>
		public System.Drawing.Brush ToBrush(UnitType unit, RectD bounds, Brush brush)
		{
			if (brush == null)
				return null;
			switch (brush.Type)
			{
				case BrushType.Solid:
					return new System.Drawing.SolidBrush(ToColor(((SolidBrush)brush).Color));
				case BrushType.Hatch:
					{
						HatchBrush hatch = (HatchBrush)brush;
						return new System.Drawing.Drawing2D.HatchBrush(ToHatchStyle(hatch.Style), ToColor(hatch.ForegroundColor), ToColor(hatch.BackgroundColor));
					}
				case BrushType.Gradient:
					return ToGradientBrush(unit, bounds, (GradientBrush)brush);
				case BrushType.Image:
					return ToImageBrush(unit, bounds, (ImageBrush)brush);
				default:
					return null;
			}
		}

		/// <summary>
		/// pen の GDI+ のペン。線が何も描かなければ（null、塗りのない線）null。
		/// 太さは RenderUnit の値（0 は最も細い線）。
		/// </summary>
		public System.Drawing.Pen ToPen(UnitType unit, RectD bounds, Pen pen)
		{
			return ToPen(unit, bounds, pen, true);
		}

		/// <summary>ToPen。arrowCaps が偽なら矢印の端は平らにする（矢印は呼ぶ側が描く）。</summary>
		private System.Drawing.Pen ToPen(UnitType unit, RectD bounds, Pen pen, bool arrowCaps)
		{
			if (pen == null || pen.Brush == null || pen.Brush.Type == BrushType.None)
				return null;

			// 0 は最も細い線：描画先の 1 ピクセルの太さにする（GDI+ と libgdiplus で同じになるよう、太さ 0 は渡さない）。
			float width = (float)pen.GetPenWidth(RenderUnit);
			if (!(width > 0f))
				width = (float)(1.0 / DevicePixelsPerUnit());
			System.Drawing.Pen result;
			SolidBrush solid = pen.Brush as SolidBrush;
			if (solid != null)
			{
				result = new System.Drawing.Pen(ToColor(solid.Color), width);
			}
			else
			{
				// 線の外側まで塗れるよう、模様は線の太さだけ広げた矩形に作る。
				double grow = pen.GetPenWidth(unit) / 2.0;
				RectD area = new RectD(bounds.X - grow, bounds.Y - grow, bounds.Width + grow * 2.0, bounds.Height + grow * 2.0);
				System.Drawing.Brush brush = ToBrush(unit, area, pen.Brush);
				if (brush == null)
					return null;
				result = new System.Drawing.Pen(brush, width);
				brush.Dispose();
			}

			switch (pen.DashStyle)
			{
				case DashStyle.Dash: result.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
				case DashStyle.Dot: result.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
				case DashStyle.DashDot: result.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
				case DashStyle.DashDotDot: result.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
				default: result.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
			}
			switch (pen.DashCap)
			{
				case LineCap.Round: result.DashCap = System.Drawing.Drawing2D.DashCap.Round; break;
				case LineCap.Triangle: result.DashCap = System.Drawing.Drawing2D.DashCap.Triangle; break;
				default: result.DashCap = System.Drawing.Drawing2D.DashCap.Flat; break;
			}

			if (pen.StartCap == LineCap.Arrow && arrowCaps)
				result.CustomStartCap = MakeArrowCap(pen, width);
			else
				result.StartCap = ToLineCap(pen.StartCap);
			if (pen.EndCap == LineCap.Arrow && arrowCaps)
				result.CustomEndCap = MakeArrowCap(pen, width);
			else
				result.EndCap = ToLineCap(pen.EndCap);

			switch (pen.LineJoin)
			{
				case LineJoin.Bevel: result.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel; break;
				case LineJoin.Round: result.LineJoin = System.Drawing.Drawing2D.LineJoin.Round; break;
				default: result.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter; break;
			}
			result.MiterLimit = (float)Math.Max(1.0, pen.MiterLimit);
			return result;
		}

		/// <summary>
		/// gradientBrush を EvvoDex.Library.Image.GradientBitmap で bounds の大きさ（描画先のピクセル）のビットマップに描き、
		/// bounds に重ねるテクスチャーブラシ。EvvoDex.Template は色表の色を解決してからこれを呼ぶ。
		/// OffsetX/OffsetY（-100～100 %）は中心のずれ：100 % で中心が bounds の端に来る。
		/// </summary>
		public virtual TextureBrush ToGradientBrush(UnitType unit, RectD bounds, GradientBrush gradientBrush)
		{
			if (gradientBrush == null)
				return null;
			RectangleF rect = ToRect(unit, bounds);
			Size size = GetPatternSize(rect);

			GradientColor[] source = gradientBrush.Colors;
			GradientColor[] colors = new GradientColor[source.Length];
			for (int i = 0; i < source.Length; i++)
			{
				Color c = source[i].Color;
				colors[i] = new GradientColor(Color.FromArgb((byte)Math.Round(c.A * Opacity), c.R, c.G, c.B), source[i].Offset);
			}
			Array.Sort(colors, (a, b) => a.Offset.CompareTo(b.Offset));

			double shiftX = gradientBrush.OffsetX / 200.0;
			double shiftY = gradientBrush.OffsetY / 200.0;
			int stride = size.Width * 4;
			byte[] pixels = new byte[stride * size.Height];
			switch (gradientBrush.Style)
			{
				case GradientBrushStyle.Radial:
					GradientBitmap.CreateCirclePattern(size.Width, size.Height, stride, pixels, 0.5 + shiftX, 0.5 + shiftY, gradientBrush.Angle, colors);
					break;
				case GradientBrushStyle.Box:
					GradientBitmap.CreateRectanglePattern(size.Width, size.Height, stride, pixels, 0.5 + shiftX, 0.5 + shiftY, gradientBrush.Angle, colors);
					break;
				case GradientBrushStyle.Conical:
					GradientBitmap.CreateConePattern(size.Width, size.Height, stride, pixels, 0.5 + shiftX, 0.5 + shiftY, gradientBrush.Angle, colors);
					break;
				default:
					GradientBitmap.CreateLinePattern(size.Width, size.Height, stride, pixels, shiftX, shiftY, gradientBrush.Angle, colors);
					break;
			}

			using (Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
			{
				BitmapData data = bitmap.LockBits(new Rectangle(0, 0, size.Width, size.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				try
				{
					for (int y = 0; y < size.Height; y++)
						Marshal.Copy(pixels, y * stride, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), stride);
				}
				finally
				{
					bitmap.UnlockBits(data);
				}
				return MakePatternBrush(bitmap, rect);
			}
		}

		/// <summary>
		/// 画像の塗り：ImageSource の表示範囲を Stretch と AlignmentX/Y で置き、TileMode なら TileX×TileY に並べて
		/// bounds の大きさのビットマップに描き、bounds に重ねるテクスチャーブラシ。画像がなければ null。
		/// </summary>
		private TextureBrush ToImageBrush(UnitType unit, RectD bounds, ImageBrush imageBrush)
		{
			ImageSource source = imageBrush.Source;
			if (source == null || !source.CanUse)
				return null;
			RectangleF rect = ToRect(unit, bounds);
			if (rect.Width <= 0 || rect.Height <= 0)
				return null;
			Size size = GetPatternSize(rect);

			Bitmap image = DecodeView(source);
			if (image == null)
				return null;
			using (Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(System.Drawing.Color.Transparent);
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.PixelOffsetMode = PixelOffsetMode.HighQuality;

					// 画像の大きさ（RenderUnit）を、ビットマップのピクセルに直す比。
					double scaleX = size.Width / (double)rect.Width;
					double scaleY = size.Height / (double)rect.Height;
					int tileX = imageBrush.TileMode == TileMode.None ? 1 : Math.Max(1, imageBrush.TileX);
					int tileY = imageBrush.TileMode == TileMode.None ? 1 : Math.Max(1, imageBrush.TileY);
					double cellWidth = size.Width / (double)tileX;
					double cellHeight = size.Height / (double)tileY;
					SizeD natural = new SizeD(UnitTypeConverter.ToValue(RenderUnit, UnitType.Pixel, image.Width) * scaleX,
											  UnitTypeConverter.ToValue(RenderUnit, UnitType.Pixel, image.Height) * scaleY);
					RectD place = PlaceImage(new SizeD(image.Width, image.Height), natural, new RectD(0, 0, cellWidth, cellHeight),
											 imageBrush.Stretch, imageBrush.AlignmentX, imageBrush.AlignmentY);
					RectangleF destination = new RectangleF((float)place.X, (float)place.Y, (float)place.Width, (float)place.Height);

					for (int ty = 0; ty < tileY; ty++)
					{
						for (int tx = 0; tx < tileX; tx++)
						{
							bool flipX = (imageBrush.TileMode == TileMode.FlipX || imageBrush.TileMode == TileMode.FlipXY) && tx % 2 == 1;
							bool flipY = (imageBrush.TileMode == TileMode.FlipY || imageBrush.TileMode == TileMode.FlipXY) && ty % 2 == 1;
							RectangleF cell = new RectangleF((float)(cellWidth * tx), (float)(cellHeight * ty), (float)cellWidth, (float)cellHeight);
							GraphicsState saved = g.Save();
							g.SetClip(cell);
							g.TranslateTransform(cell.X + (flipX ? cell.Width : 0f), cell.Y + (flipY ? cell.Height : 0f));
							g.ScaleTransform(flipX ? -1f : 1f, flipY ? -1f : 1f);
							// libgdiplus は変換のもとで正しく描くのが DrawImage(Image, RectangleF) だけなので、それを使う。
							g.DrawImage(image, destination);
							g.Restore(saved);
						}
					}
				}
				ApplyOpacity(bitmap, Opacity);
				return MakePatternBrush(bitmap, rect);
			}
		}

		/// <summary>
		/// 大きさ imageSize（ピクセル）、原寸 natural の画像を、stretch と揃えで area に置いた矩形。
		/// </summary>
		private static RectD PlaceImage(SizeD imageSize, SizeD natural, RectD area, ImageStretch stretch, ImageAlignmentX alignX, ImageAlignmentY alignY)
		{
			double width, height;
			double aspect = imageSize.Height > 0 ? imageSize.Width / imageSize.Height : 1.0;
			switch (stretch)
			{
				case ImageStretch.None:
					width = natural.Width;
					height = natural.Height;
					break;
				case ImageStretch.Uniform:
					width = area.Width;
					height = width / aspect;
					if (height > area.Height)
					{
						height = area.Height;
						width = height * aspect;
					}
					break;
				case ImageStretch.UniformToFill:
					width = area.Width;
					height = width / aspect;
					if (height < area.Height)
					{
						height = area.Height;
						width = height * aspect;
					}
					break;
				case ImageStretch.Horizontal:
					width = area.Width;
					height = width / aspect;
					break;
				case ImageStretch.Vertical:
					height = area.Height;
					width = height * aspect;
					break;
				default:
					width = area.Width;
					height = area.Height;
					break;
			}
			double x = area.X, y = area.Y;
			if (alignX == ImageAlignmentX.Center)
				x += (area.Width - width) / 2.0;
			else if (alignX == ImageAlignmentX.Right)
				x += area.Width - width;
			if (alignY == ImageAlignmentY.Center)
				y += (area.Height - height) / 2.0;
			else if (alignY == ImageAlignmentY.Bottom)
				y += area.Height - height;
			return new RectD(x, y, width, height);
		}

		/// <summary>
		/// rect（RenderUnit）が描画先で占めるピクセル数（1～MaxPatternPixels）。描画中でなければ DpiX/DpiY で測る。
		/// </summary>
		private Size GetPatternSize(RectangleF rect)
		{
			Graphics g = Graphics;
			if (g == null)
			{
				return new Size(ClampPixels(UnitTypeConverter.ToValue(DpiX, RenderUnit, Math.Abs(rect.Width))),
								ClampPixels(UnitTypeConverter.ToValue(DpiY, RenderUnit, Math.Abs(rect.Height))));
			}
			using (System.Drawing.Drawing2D.Matrix device = DeviceMatrix(g))
			{
				float[] e = device.Elements;
				return new Size(ClampPixels(Math.Abs(rect.Width) * Math.Sqrt(e[0] * e[0] + e[1] * e[1])),
								ClampPixels(Math.Abs(rect.Height) * Math.Sqrt(e[2] * e[2] + e[3] * e[3])));
			}
		}

		/// <summary>ワールド座標（RenderUnit）の長さ 1 が描画先で占めるピクセル数（縦横の平均）。</summary>
		private double DevicePixelsPerUnit()
		{
			Graphics g = Graphics;
			if (g == null)
				return Math.Sqrt(UnitTypeConverter.ToValue(DpiX, RenderUnit, 1.0) * UnitTypeConverter.ToValue(DpiY, RenderUnit, 1.0));
			using (System.Drawing.Drawing2D.Matrix device = DeviceMatrix(g))
			{
				float[] e = device.Elements;
				double scale = Math.Sqrt(Math.Abs(e[0] * e[3] - e[1] * e[2]));
				return scale > 0.0 ? scale : 1.0;
			}
		}

		private static int ClampPixels(double value)
		{
			if (double.IsNaN(value) || value < 1.0)
				return 1;
			return (int)Math.Min(MaxPatternPixels, Math.Ceiling(value));
		}

		/// <summary>
		/// bitmap を rect（RenderUnit）にちょうど重ねるテクスチャーブラシ。libgdiplus はテクスチャーにページ単位の拡大を
		/// かけないので、ページ単位がピクセルでない Graphics ではその拡大をブラシの変換に足す。
		/// </summary>
		private TextureBrush MakePatternBrush(Bitmap bitmap, RectangleF rect)
		{
			TextureBrush brush = new TextureBrush(bitmap, WrapMode.TileFlipXY);
			float width = Math.Max(Math.Abs(rect.Width), float.Epsilon);
			float height = Math.Max(Math.Abs(rect.Height), float.Epsilon);
			brush.TranslateTransform(Math.Min(rect.Left, rect.Right), Math.Min(rect.Top, rect.Bottom));
			brush.ScaleTransform(width / bitmap.Width, height / bitmap.Height);
			Graphics g = Graphics;
			if (g != null && PatternsIgnorePageScale)
			{
				double kx, ky;
				PageToDevice(g, out kx, out ky);
				if (kx != 1.0 || ky != 1.0)
					brush.ScaleTransform((float)kx, (float)ky, MatrixOrder.Append);
			}
			return brush;
		}

		private static bool? _patternsIgnorePageScale;

		/// <summary>
		/// テクスチャーブラシがページ単位の拡大を無視するなら真（libgdiplus）。1 単位 2 ピクセルのページに 2 画素の
		/// テクスチャーを塗り、2 番目のピクセルの色で確かめる。
		/// </summary>
		private static bool PatternsIgnorePageScale
		{
			get
			{
				if (!_patternsIgnorePageScale.HasValue)
				{
					bool ignores = false;
					try
					{
						using (Bitmap texture = new Bitmap(2, 1, PixelFormat.Format32bppArgb))
						using (Bitmap target = new Bitmap(8, 1, PixelFormat.Format32bppArgb))
						{
							texture.SetPixel(0, 0, System.Drawing.Color.Black);
							texture.SetPixel(1, 0, System.Drawing.Color.White);
							target.SetResolution(96f, 96f);
							using (Graphics g = Graphics.FromImage(target))
							using (TextureBrush brush = new TextureBrush(texture))
							{
								g.Clear(System.Drawing.Color.White);
								g.PageUnit = GraphicsUnit.Inch;
								g.PageScale = 2f / 96f;
								g.FillRectangle(brush, 0f, 0f, 4f, 1f);
							}
							ignores = target.GetPixel(1, 0).R > 128;
						}
					}
					catch (Exception ex)
					{
						Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
					}
					_patternsIgnorePageScale = ignores;
				}
				return _patternsIgnorePageScale.Value;
			}
		}

		/// <summary>bitmap（32bpp ARGB）の各画素の不透明度に opacity（0～1）をかける。</summary>
		private static void ApplyOpacity(Bitmap bitmap, double opacity)
		{
			if (opacity >= 1.0)
				return;
			BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			try
			{
				byte[] pixels = new byte[data.Stride * bitmap.Height];
				Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
				for (int y = 0; y < bitmap.Height; y++)
				{
					int index = y * data.Stride + 3;
					for (int x = 0; x < bitmap.Width; x++, index += 4)
						pixels[index] = (byte)Math.Round(pixels[index] * Math.Max(0.0, opacity));
				}
				Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>読んだ画像の覚え（新しいものが前）。同じデータと表示範囲の画像は読み直さない。</summary>
		private static readonly List<DecodedImage> _decoded = new List<DecodedImage>();

		/// <summary>覚えておく画像の数。</summary>
		private const int DecodedImageCount = 8;

		private sealed class DecodedImage
		{
			public WeakReference Data;
			public Rectangle View;
			public Bitmap Bitmap;
		}

		/// <summary>
		/// source のデータを読み、表示範囲（ViewX/Y/Width/Height、空なら全体）を切り出した 32bpp のビットマップ。
		/// 読めなければ null。返すビットマップは覚えの中のもので、呼ぶ側は変えず、破棄もしない。
		/// </summary>
		private static Bitmap DecodeView(ImageSource source)
		{
			if (source == null || !source.CanUse)
				return null;
			byte[] data = source.Data;
			lock (_decoded)
			{
				for (int i = 0; i < _decoded.Count; i++)
				{
					DecodedImage entry = _decoded[i];
					if (entry.Data.Target == data && entry.View == new Rectangle(source.ViewX, source.ViewY, source.ViewWidth, source.ViewHeight))
					{
						_decoded.RemoveAt(i);
						_decoded.Insert(0, entry);
						return entry.Bitmap;
					}
				}
				Bitmap bitmap = DecodeViewUncached(source);
				if (bitmap == null)
					return null;
				_decoded.Insert(0, new DecodedImage
				{
					Data = new WeakReference(data),
					View = new Rectangle(source.ViewX, source.ViewY, source.ViewWidth, source.ViewHeight),
					Bitmap = bitmap,
				});
				while (_decoded.Count > DecodedImageCount)
				{
					_decoded[_decoded.Count - 1].Bitmap.Dispose();
					_decoded.RemoveAt(_decoded.Count - 1);
				}
				return bitmap;
			}
		}

		private static Bitmap DecodeViewUncached(ImageSource source)
		{
			try
			{
				using (MemoryStream stream = new MemoryStream(source.Data))
				using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
				{
					Rectangle view = GetViewRectangle(source, image.Width, image.Height);
					if (view.Width <= 0 || view.Height <= 0)
						return null;
					Bitmap bitmap = new Bitmap(view.Width, view.Height, PixelFormat.Format32bppArgb);
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						g.Clear(System.Drawing.Color.Transparent);
						g.DrawImage(image, new RectangleF(-view.X, -view.Y, image.Width, image.Height));
					}
					return bitmap;
				}
			}
			catch (Exception ex)
			{
				Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
				return null;
			}
		}

		/// <summary>source の表示範囲を、読んだ画像（width×height ピクセル）の中に収めた矩形。</summary>
		private static Rectangle GetViewRectangle(ImageSource source, int width, int height)
		{
			int viewWidth = source.ViewWidth > 0 ? source.ViewWidth : width;
			int viewHeight = source.ViewHeight > 0 ? source.ViewHeight : height;
			Rectangle view = new Rectangle(source.ViewX, source.ViewY, viewWidth, viewHeight);
			view.Intersect(new Rectangle(0, 0, width, height));
			return view;
		}

		private static System.Drawing.Drawing2D.LineCap ToLineCap(LineCap cap)
		{
			switch (cap)
			{
				case LineCap.Square: return System.Drawing.Drawing2D.LineCap.Square;
				case LineCap.Round: return System.Drawing.Drawing2D.LineCap.Round;
				case LineCap.Triangle: return System.Drawing.Drawing2D.LineCap.Triangle;
				default: return System.Drawing.Drawing2D.LineCap.Flat;
			}
		}

		/// <summary>
		/// 矢印の端。ArrowLength（線の単位）は矢の長さ、ArrowDegrees は矢の開き（両側の翼の間の角度）。
		/// GDI+ の端は線の太さを 1 とした大きさなので、太さで割る。libgdiplus は変換のもとで端の位置と大きさを誤るので、
		/// この描画面の図形は矢印を自分で描く（StrokePath）。
		/// </summary>
		private CustomLineCap MakeArrowCap(Pen pen, float width)
		{
			double length, halfWidth;
			GetArrowSize(pen, out length, out halfWidth);
			return new AdjustableArrowCap((float)(halfWidth * 2.0 / width), (float)(length / width), true);
		}

		/// <summary>矢印の長さと、根元の幅の半分（RenderUnit）。</summary>
		private void GetArrowSize(Pen pen, out double length, out double halfWidth)
		{
			length = Math.Max(0.0, UnitTypeConverter.ToValue(RenderUnit, pen.Unit, pen.ArrowLength));
			halfWidth = Math.Tan(Angles.DegreeToRadian(Math.Min(179.0, Math.Max(1.0, pen.ArrowDegrees)) / 2.0)) * length;
		}

		/// <summary>
		/// 塗りの模様の GDI+ の種類。DotS/DotX/DotoH は選ぶ一覧（HatchComboBox.ToHatchStyle）の見本と同じ模様にする。
		/// </summary>
		private static HatchStyle ToHatchStyle(HatchBrushStyle style)
		{
			switch (style)
			{
				case HatchBrushStyle.Vertical: return HatchStyle.Vertical;
				case HatchBrushStyle.ForwardDiagonal: return HatchStyle.ForwardDiagonal;
				case HatchBrushStyle.BackwardDiagonal: return HatchStyle.BackwardDiagonal;
				case HatchBrushStyle.Cross: return HatchStyle.Cross;
				case HatchBrushStyle.DiagonalCross: return HatchStyle.DiagonalCross;
				case HatchBrushStyle.DotS: return HatchStyle.ForwardDiagonal;
				case HatchBrushStyle.DotX: return HatchStyle.DiagonalCross;
				case HatchBrushStyle.DotoH: return HatchStyle.BackwardDiagonal;
				default: return HatchStyle.Horizontal;
			}
		}
	}
}
