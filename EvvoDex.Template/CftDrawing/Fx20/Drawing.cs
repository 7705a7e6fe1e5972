/*
 * Extends the core drawing class so that brushes and pens whose colours come from a colour table
 * are resolved before anything is drawn, and adds its own text layout for frames, auto-reduce,
 * fit-to-frame and two-part name modes. Every public drawing entry sends the fill and stroke
 * through a ColorTableInsert overload and then hands the shape, image or text to the base class or
 * to the layout routines. The lookup key is either the text being drawn or a record's field data.
 * Text is laid out into a LineCollection of positioned characters, measured either with GDI+ for
 * standard fonts or with GDI font handles from OtfSup, and then drawn with GDI+, with TextOut or
 * as filled glyph outlines. The static _viewRatio and _transform are set only by the DrawText
 * overload that takes them, and the OTF paths and the outline decision read them, so that overload
 * has to run before any non-standard font is drawn. _text carries the latest text to
 * ToGradientBrush.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.IO;
using EvvoDex.Library.CFTBarcode;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.Common;
using EvvoDex.Library.Image;
using EvvoDex.Template.Printing;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;


using GSCore = EvvoDex.Core;
using GSCommon = EvvoDex.Core.Common;
using EvvoDex.Core.Drawing.Fx20;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels;
using EvvoDex.Core.Common;
using EvvoDex.Core;
using System.Runtime.Serialization.Formatters.Soap;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using FontStyle = System.Drawing.FontStyle;

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// One instance is installed through Register. The colour tables, the OTF font helper, the view
	/// ratio and the transform are static, so every instance shares them, while the GDI font
	/// handles and _text belong to each instance.
	/// </summary>
	public class Drawing : GSCore.Drawing.Fx20.Drawing
	{
		#region Native API
		/// <summary>
		/// SetBkMode value that leaves the background behind TextOut glyphs unpainted;
		/// DrawLineTextOtf and DrawLineTextOtfOutline set it and restore the previous mode
		/// afterwards.
		/// </summary>
		const int TRANSPARENT = 1;
		/// <summary>
		/// Combine mode for SelectClipPath that intersects the rectangle path with the clip already
		/// on the DC, so the frame clip can only narrow the drawable area.
		/// </summary>
		const int RGN_AND = 1;

		/// <summary>
		/// Draws a string at device coordinates with the font currently selected into the DC.
		/// Between BeginPath and EndPath it records glyph outlines instead of painting, which
		/// GetFontOutline relies on.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "TextOut", CharSet = CharSet.Auto)]
		static extern int TextOut(IntPtr hdc, int nXStart, int nYStart, [MarshalAs(UnmanagedType.LPTStr)] String lpString, int cbString);

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		static extern IntPtr SelectObject(IntPtr hObject, IntPtr hFont);

		[DllImport("gdi32.dll", EntryPoint = "SetBkMode")]
		static extern int SetBkMode(IntPtr hdc, int flag);

		[DllImport("gdi32.dll", EntryPoint = "SetTextColor")]
		static extern int SetTextColor(IntPtr hdc, int flag);

		/// <summary>
		/// Measures a string with the selected font in device pixels; the OTF layout routines call
		/// it per character to build character bounds and then convert the pixels back to layout
		/// units.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "GetTextExtentPoint32", CharSet = CharSet.Auto)]
		static extern bool GetTextExtentPoint32(IntPtr hdc, String lpString, int cbString, ref SIZE size);

		/// <summary>
		/// SaveDC returns a level that RestoreDC later uses to drop the clip path and other DC
		/// state set while drawing.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "SaveDC")]
		static extern int SaveDC(IntPtr hdc);

		[DllImport("gdi32.dll", EntryPoint = "RestoreDC")]
		static extern int RestoreDC(IntPtr hdc, int nSaveDC);

		[DllImport("gdi32.dll", EntryPoint = "SelectClipPath")]
		static extern bool SelectClipPath(IntPtr hdc, int iMode);

		[DllImport("gdi32.dll", EntryPoint = "BeginPath")]
		static extern bool BeginPath(IntPtr hdc);

		[DllImport("gdi32.dll", EntryPoint = "EndPath")]
		static extern bool EndPath(IntPtr hdc);

		[DllImport("gdi32.dll", EntryPoint = "AbortPath")]
		static extern bool AbortPath(IntPtr hdc);

		[DllImport("gdi32.dll", EntryPoint = "Rectangle")]
		static extern bool Rectangle(IntPtr hdc, int nLeft, int nTop, int nRight, int nBottom);

		[DllImport("gdi32.dll", EntryPoint = "CreateRectRgn")]
		static extern IntPtr CreateRectRgn(int nLeft, int nTop, int nRight, int nBottom);

		/// <summary>
		/// Returns the number of points in the DC's current path when called with null buffers and
		/// a size of zero, and fills the point and type buffers on a second call; GetFontOutline
		/// uses both forms.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "GetPath")]
		static extern int GetPath(IntPtr hdc, IntPtr pPoints, IntPtr pTypes, int nSize);
		#endregion

		/// <summary>
		/// Shared lookup of colour tables indexed by a brush's table set number; every
		/// ColorTableInsert overload and ToGradientBrush read rows from it by exact name.
		/// </summary>
		public static InsertColorTable InsertColortable = new InsertColorTable();

		/// <summary>
		/// Shared helper that creates the GDI font handles used by every OTF measuring and drawing
		/// routine.
		/// </summary>
		public static OtfSup OtfSup = new OtfSup();

		/// <summary>
		/// Scale between layout units and the device pixels of the OTF routines: pixel sizes are
		/// multiplied by it and measured distances are divided by it. It stays 1 until the DrawText
		/// overload that takes a view ratio sets it, and then keeps that value for all later calls.
		/// </summary>
		private static double _viewRatio = 1;
		/// <summary>
		/// Transform of the element being drawn; its rotation, skew and flip decide whether OTF
		/// text is drawn as outlines. It is null until the DrawText overload that takes a transform
		/// sets it.
		/// </summary>
		private static Transform _transform = null;
		/// <summary>
		/// GDI font handles reused by each OTF routine. Every routine reselects the old font and
		/// then deletes its own before releasing the HDC.
		/// </summary>
		private IntPtr _hFont = IntPtr.Zero;
		private IntPtr _hFontOld = IntPtr.Zero;

		/// <summary>
		/// Text of the most recent DrawText call. ToGradientBrush matches gradient colour-table
		/// rows against it because the base class passes that override no text of its own.
		/// </summary>
		protected string _text;

		/// <summary>
		/// Protected so that instances come from Register.
		/// </summary>
		protected Drawing(UnitType unit) : base(unit) { }

		public static void Register(UnitType unit)
		{
			// Stores the new instance in the inherited Instance member, so callers that draw
			// through that member get this subclass and its colour-table handling.
			Instance = new Drawing(unit);
		}

		/// <summary>
		/// Clones the frame and the font so the caller's objects keep their original colours. It
		/// resolves the fill and stroke colours of the clones with the text as the lookup key, then
		/// lets the base class draw. The shadow is passed through unchanged.
		/// </summary>
		public override void DrawText(GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow)
		{
			// Set before base.DrawText so that ToGradientBrush, if the base converts a gradient
			// while drawing, looks rows up by this same text.
			_text = text;

			if (frame != null)
			{
				TextFrame f = frame.Clone();

				GSCore.Common.Brush fill = null;
				fill = f.Fill.Clone();
				// The cloned fill is resolved in place and then placed on the cloned frame. For
				// example, a solid fill with IsColorTable set takes the colour of the row whose
				// name equals the text.
				ColorTableInsert(ref fill, text);

				GSCore.Common.Pen stroke = f.Stroke.Clone();
				ColorTableInsert(ref stroke, text);

				f.Fill = fill;
				f.Stroke = stroke;
				frame = f;
			}

			if (font != null)
			{
				TextFont f = font.Clone();

				GSCore.Common.Brush fill = null;
				fill = f.Fill.Clone();
				ColorTableInsert(ref fill, text);

				GSCore.Common.Pen stroke = f.Stroke.Clone();
				ColorTableInsert(ref stroke, text);

				f.Fill = fill;
				f.Stroke = stroke;
				font = f;
			}

			base.DrawText(rect, text, frame, font, shadow);
		}

		/// <summary>
		/// Returns the adjusted, resized image as a new ImageSource, or null when the source can't
		/// be decoded or the adjustment fails. The result is PNG-encoded, so alpha produced by the
		/// transparency filter survives, and its view rectangle is scaled to the new pixel size.
		/// </summary>
		public GSCore.Common.ImageSource GetAdjustmentSourceSized(GSCore.Common.ImageSource source, GSCore.Common.ImageAdjustment adjustment, GSCore.Common.SizeD size)
		{
			GSCore.Common.ImageSource result = null;

			Image image = GetAdjustmentImageSized(source, adjustment, size) as Image;

			// Null here comes from GetAdjustmentImageSized when the source isn't usable or the
			// adjustment threw.
			if (image == null)
				return result;

			MemoryStream stream = new MemoryStream();

			try
			{
				image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

				result = new GSCore.Common.ImageSource();
				result.Load(stream);

				result.FixedAspect = source.FixedAspect;

				// The ratios of new to old pixel size map the visible region into the resized
				// image. For a 400 by 200 source shrunk to 100 by 50, both ratios are 0.25. ViewX
				// 10 becomes 2.5 and rounds away from zero to 3, and ViewWidth 30 becomes 7.5 and
				// rounds to 8.
				double widthRatio = (double)result.Width / (double)source.Width;
				double heightRatio = (double)result.Height / (double)source.Height;

				result.ViewX = Convert.ToInt32(Math.Round(source.ViewX * widthRatio, MidpointRounding.AwayFromZero));
				result.ViewY = Convert.ToInt32(Math.Round(source.ViewY * heightRatio, MidpointRounding.AwayFromZero));
				result.ViewWidth = Convert.ToInt32(Math.Round(source.ViewWidth * widthRatio, MidpointRounding.AwayFromZero));
				result.ViewHeight = Convert.ToInt32(Math.Round(source.ViewHeight * heightRatio, MidpointRounding.AwayFromZero));
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				// Both the encoding stream and the adjusted bitmap are disposed here, so the
				// caller only receives the ImageSource.
				stream.Dispose();
				image.Dispose();
			}

			return result;
		}

		/// <summary>
		/// Decodes the source bytes, resizes them to the requested size and runs the enabled pixel
		/// filters on a 32-bit ARGB copy. It returns the new Bitmap as an object, or null. The
		/// filters run in a fixed order: transparency, brightness and contrast, blur, monotone,
		/// mosaic, then monochrome. So, for example, mosaic blocks are taken from pixels that are
		/// already blurred.
		/// </summary>
		public object GetAdjustmentImageSized(GSCore.Common.ImageSource source, GSCore.Common.ImageAdjustment adjustment, GSCore.Common.SizeD size)
		{
			Image image = null;

			ImageConverter converter = new ImageConverter();

			// Only a usable source is decoded; otherwise image stays null and the method returns
			// null without allocating a bitmap.
			if (source.CanUse)
			{
				image = (Image)converter.ConvertFrom(source.Data);
			}

			if (image == null)
				return null;

			// Adding 0.5 before truncating rounds the positive target size to the nearest pixel:
			// 99.5 becomes 100 and 99.4 becomes 99. A size that rounds to zero makes the Bitmap
			// constructor throw, and the catch turns that into a null result.
			Size dstSize = new Size((int)(size.Width + 0.5), (int)(size.Height + 0.5));

			Bitmap dstBitmap = null;

			try
			{
				dstBitmap = new Bitmap(image, dstSize);

				// Locking as Format32bppArgb gives four bytes per pixel in blue, green, red, alpha
				// order, whatever the source format was; this is the layout the ColorConverter
				// filters receive.
				BitmapData bitmapData = dstBitmap.LockBits(new Rectangle(0, 0, dstSize.Width, dstSize.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

				IntPtr scan0 = bitmapData.Scan0;
				int stride = bitmapData.Stride;

				// The buffer covers stride bytes per row, so any row padding is copied too; the
				// filters get the stride so they can step from row to row.
				int size1 = stride * dstSize.Height;
				byte[] pixels = new byte[size1];

				Marshal.Copy(scan0, pixels, 0, size1);

				if (adjustment.IsTransparent == true)
				{
					EvvoDex.Library.Image.ColorConverter.Transparent(dstSize.Width, dstSize.Height, stride, pixels, adjustment.TransparentColors);
				}

				// The colour conversion is skipped only when all three values are neutral:
				// brightness 0, contrast 0 and gamma 1.
				if (adjustment.Brightness != 0 || adjustment.Contrast != 0 || adjustment.GammaCorrection != 1)
				{
					EvvoDex.Library.Image.ColorConverter.ColorConvert(dstSize.Width, dstSize.Height, stride, pixels, adjustment.Brightness, adjustment.Contrast, adjustment.GammaCorrection);
				}

				if (adjustment.IsBlur == true)
				{
					EvvoDex.Library.Image.ColorConverter.BlurGauss(dstSize.Width, dstSize.Height, stride, pixels, adjustment.BlurValue);
				}

				if (adjustment.MonotoneType != MonotoneTypes.None)
				{
					// Custom keeps the adjustment's own colour, while Monochrome and Sepia replace
					// it with the fixed colours defined on ImageAdjustment.
					GSCore.Common.Color monotoneColor = adjustment.MonotoneColor;

					switch (adjustment.MonotoneType)
					{
						case MonotoneTypes.Monochrome:
							monotoneColor = ImageAdjustment.MonochromeColor;
							break;
						case MonotoneTypes.Sepia:
							monotoneColor = ImageAdjustment.SepiaColor;
							break;
						case MonotoneTypes.None:
						case MonotoneTypes.Custom:
						default:
							break;
					}

					EvvoDex.Library.Image.ColorConverter.Monotone(dstSize.Width, dstSize.Height, stride, pixels, monotoneColor);
				}

				if (adjustment.IsMosaic == true)
				{
					EvvoDex.Library.Image.ColorConverter.Mosaic(dstSize.Width, dstSize.Height, stride, pixels, adjustment.MosaicValue);
				}

				// Separate from the monotone tint: this step reduces the pixels with the given
				// monochrome type and threshold.
				if (adjustment.Monochrome != MonochromeTypes.None)
				{
					EvvoDex.Library.Image.ColorConverter.Monochrome(dstSize.Width, dstSize.Height, stride, pixels, adjustment.Monochrome, adjustment.ThresholdValue);
				}

				// The edited pixels have to be copied back before UnlockBits, otherwise the bitmap
				// keeps the unfiltered data.
				Marshal.Copy(pixels, 0, scan0, size1);

				dstBitmap.UnlockBits(bitmapData);
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);

				// On failure the partly built bitmap is disposed so that null is returned; the
				// decoded source image is disposed in every case by the finally block.
				if (dstBitmap != null)
				{
					dstBitmap.Dispose();
					dstBitmap = null;
				}
			}
			finally
			{
				image.Dispose();
				image = null;
			}

			return dstBitmap;
		}

		/// <summary>
		/// Resolves the image's stroke colour from the record's field data on a clone and stores it
		/// in attributes, which the caller therefore sees changed, before the base class draws the
		/// image. A null stroke leaves the attributes as they were.
		/// </summary>
		public void DrawImage(GSCore.Common.Pen stroke, GSCore.Common.RectD rect, GSCore.Common.ImageSource source, GSCore.Common.ImageAttributes attributes, ArrayList FieldNames, ArrayList FieldDatas)
		{
			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;

				attributes.Stroke = stroke;
			}
			
			base.DrawImage(rect, source, attributes);
		}

		public void ColorTableInsert(ref System.Drawing.Brush brush, string text)
		{
			if (brush.GetType().FullName == "System.Drawing.SolidBrush")
			{
				System.Drawing.SolidBrush srcFill = (System.Drawing.SolidBrush)brush;

				System.Drawing.Color srcColor = srcFill.Color;

				srcFill.Color = srcColor;
			}
			else if (brush.GetType().FullName == "System.Drawing.Drawing2D.HatchBrush")
			{
				System.Drawing.Drawing2D.HatchBrush srcFill = (System.Drawing.Drawing2D.HatchBrush)brush;

				System.Drawing.Color srcForeColor = srcFill.ForegroundColor;
				System.Drawing.Color srcBackColor = srcFill.BackgroundColor;

				brush = new System.Drawing.Drawing2D.HatchBrush(srcFill.HatchStyle, srcForeColor, srcBackColor);
			}
		}

		public void ColorTableInsert(ref System.Drawing.Pen pen, string text)
		{
			System.Drawing.Color srcColor = pen.Color;

			pen.Color = srcColor;
		}

		/// <summary>
		/// Decodes the source, passes the image through the image overload, re-encodes it as BMP
		/// and loads the result back into the same source object. An unusable source is left
		/// untouched.
		/// </summary>
		public void ColorTableInsert(ref GSCore.Common.ImageSource source)
		{
			if (source.CanUse == true)
			{
				Image image = System.Drawing.Image.FromStream(new MemoryStream(source.Data));

				ColorTableInsert(ref image, null);

				MemoryStream stream = new MemoryStream();
				image.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);

				source.Load(stream);
			}
		}

		public void ColorTableInsert(ref System.Drawing.Image image, string text)
		{
			if (image != null)
			{
				Size size = image.Size;
				Bitmap dstImage = null;

				dstImage = new Bitmap(image, size);
				BitmapData bitmapData = dstImage.LockBits(new Rectangle(0, 0, size.Width, size.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

				IntPtr scan0 = bitmapData.Scan0;
				int stride = bitmapData.Stride;

				int size1 = stride * size.Height;
				byte[] pixels = new byte[size1];

				Marshal.Copy(scan0, pixels, 0, size1);

				for (int i = 0; i < size.Height; i++)
				{
					int pos = stride * i;

					for (int j = 0; j < size.Width; j++)
					{
						int j1;
						int val = 0;

						for (j1 = 3; j1 >= 0; j1--)
						{
							val <<= 8;
							val |= pixels[pos + j1];
						}

						for (j1 = 0; j1 < 4; j1++)
						{
							pixels[pos + j1] = (byte)(val & 0xff);
							val >>= 8;
						}

						pos += 4;
					}
				}

				Marshal.Copy(pixels, 0, scan0, size1);
				dstImage.UnlockBits(bitmapData);

				image = dstImage;
			}
		}

		/// <summary>
		/// Resolves colour-table references in a brush using the given text as the row key, and
		/// changes the brush object itself, so callers pass a clone. A flagged solid or hatch
		/// colour becomes black when the text is null or empty. Otherwise it becomes the table's
		/// default row colour, or the colour of the first row whose name equals the text exactly. A
		/// solid brush is left alone when there is no colour table.
		/// </summary>
		public void ColorTableInsert(ref GSCore.Common.Brush brush, string text)
		{
			if (brush.Type == BrushType.Solid)
			{
				GSCore.Common.SolidBrush solidBrush = (GSCore.Common.SolidBrush)brush;

				if (solidBrush.IsColorTable == true && InsertColortable != null)
				{
					// Black is the colour left when there is no text to look up.
					solidBrush.Color = GSCore.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());

					if (text != null && text != string.Empty)
					{
						// The table is chosen by the brush's table set number; the row lookup
						// below is an exact, case-sensitive string comparison.
						ColorTable colorTable = InsertColortable.ColorTable[solidBrush.ColorTableSet];

						solidBrush.Color = GSCore.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());

						// The break keeps the first matching row, so a later row with a duplicate
						// name never applies. Example: rows A (red) and B (blue) with a green
						// default give blue for B, green for C and black for an empty text.
						foreach (ColorRows row in colorTable.Table)
						{
							if (text == row.Name)
							{
								solidBrush.Color = GSCore.Common.Color.FromArgb(row.RowColor.ToArgb());
								break;
							}
						}
					}

					brush = solidBrush;
				}
			}
			else if (brush.Type == BrushType.Hatch)
			{
				GSCore.Common.HatchBrush hatchBrush = (GSCore.Common.HatchBrush)brush;

				// Foreground and background are resolved independently, each from its own table
				// set, so a hatch may take only one of its two colours from a table.
				if (hatchBrush.ForeIsTable == true)
				{
					hatchBrush.ForegroundColor = GSCore.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());

					if (text != null && text != string.Empty)
					{
						ColorTable colorTable = InsertColortable.ColorTable[hatchBrush.ForeTableSet];

						hatchBrush.ForegroundColor = GSCore.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());

						foreach (ColorRows row in colorTable.Table)
						{
							if (text == row.Name)
							{
								hatchBrush.ForegroundColor = GSCore.Common.Color.FromArgb(row.RowColor.ToArgb());
								break;
							}
						}
					}

					brush = hatchBrush;
				}

				if (hatchBrush.BackIsTable == true)
				{
					hatchBrush.BackgroundColor = GSCore.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());

					if (text != null && text != string.Empty)
					{
						ColorTable colorTable = InsertColortable.ColorTable[hatchBrush.BackTableSet];

						hatchBrush.BackgroundColor = GSCore.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());

						foreach (ColorRows row in colorTable.Table)
						{
							if (text == row.Name)
							{
								hatchBrush.BackgroundColor = GSCore.Common.Color.FromArgb(row.RowColor.ToArgb());
								break;
							}
						}
					}

					brush = hatchBrush;
				}
			}
			else if (brush.Type == BrushType.Gradient)
			{
				GSCore.Common.GradientBrush gradientBrush = (GSCore.Common.GradientBrush)brush;

				// Gradient stops change only when there is text; with null or empty text they keep
				// their stored colours instead of turning black as solid and hatch colours do.
				if (text != null && text != string.Empty)
				{
					for (int i = 0; i < gradientBrush.Colors.Length; i++)
					{
						// Only stops flagged as table colours are replaced; other stops keep their
						// fixed colours.
						if (gradientBrush.Colors[i].IsColorTable == true)
						{
							ColorTable colorTable = InsertColortable.ColorTable[gradientBrush.Colors[i].ColorTableSet];
							gradientBrush.Colors[i].Color = GSCore.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());

							foreach (ColorRows row in colorTable.Table)
							{
								if (text == row.Name)
								{
									gradientBrush.Colors[i].Color = GSCore.Common.Color.FromArgb(row.RowColor.ToArgb());
									break;
								}
							}
						}
					}

					brush = gradientBrush;
				}
			}
		}

		/// <summary>
		/// Field-keyed variant: the row key is the value of the record field named by the colour
		/// table's Field, taken from the parallel FieldNames and FieldDatas lists. Only solid and
		/// hatch brushes are examined. A flagged colour starts as black and becomes the table
		/// default when the table and field names exist. It becomes a row colour when the field
		/// value equals a row name.
		/// </summary>
		public void ColorTableInsert(ref GSCore.Common.Brush brush, string text, ArrayList FieldNames, ArrayList FieldDatas)
		{
			if (brush.Type == BrushType.Solid)
			{
				GSCore.Common.SolidBrush solidBrush = (GSCore.Common.SolidBrush)brush;

				if (solidBrush.IsColorTable == true)
				{
					solidBrush.Color = GSCore.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());

					// Without a colour table or field names, the flagged colour stays black.
					if (InsertColortable != null && FieldNames != null)
					{
						ColorTable colorTable = InsertColortable.ColorTable[solidBrush.ColorTableSet];

						solidBrush.Color = GSCore.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());

						string strTableData = string.Empty;

						// FieldNames and FieldDatas are read by the same index, so FieldDatas must
						// hold at least as many entries as FieldNames. The first field whose
						// converted name equals the table's Field, and whose datum is not null,
						// supplies the key; an empty Field never matches.
						for (int i = 0; i < FieldNames.Count; i++)
						{
							if (PrintCommonMethod.RejectColmunHeader((string)FieldNames[i]) == colorTable.Field 
								&& colorTable.Field != string.Empty
								&& FieldDatas[i] != null)
							{
								strTableData = FieldDatas[i].ToString();
								break;
							}
						}
						// An empty key, from no matching field or from a datum whose text is
						// empty, leaves the default row colour in place.
						if (strTableData.Length > 0)
						{
							foreach (ColorRows row in colorTable.Table)
							{
								if (strTableData == row.Name)
								{
									solidBrush.Color = GSCore.Common.Color.FromArgb(row.RowColor.ToArgb());
									break;
								}
							}
						}
					}

					brush = solidBrush;
				}
			}
			else if (brush.Type == BrushType.Hatch)
			{
				GSCore.Common.HatchBrush hatchBrush = (GSCore.Common.HatchBrush)brush;

				if (hatchBrush.ForeIsTable == true)
				{
					hatchBrush.ForegroundColor = GSCore.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());

					if (InsertColortable != null && FieldNames != null)
					{
						ColorTable colorTable = InsertColortable.ColorTable[hatchBrush.ForeTableSet];

						hatchBrush.ForegroundColor = GSCore.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());

						string strTableData = string.Empty;

						for (int i = 0; i < FieldNames.Count; i++)
						{
							if (PrintCommonMethod.RejectColmunHeader((string)FieldNames[i]) == colorTable.Field
								&& colorTable.Field != string.Empty
								&& FieldDatas[i] != null)
							{
								strTableData = FieldDatas[i].ToString();
								break;
							}
						}
						if (strTableData.Length > 0)
						{
							foreach (ColorRows row in colorTable.Table)
							{
								if (strTableData == row.Name)
								{
									hatchBrush.ForegroundColor = GSCore.Common.Color.FromArgb(row.RowColor.ToArgb());
									break;
								}
							}
						}
					}

					brush = hatchBrush;
				}

				if (hatchBrush.BackIsTable == true)
				{
					hatchBrush.BackgroundColor = GSCore.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());

					if (InsertColortable != null && FieldNames != null)
					{
						ColorTable colorTable = InsertColortable.ColorTable[hatchBrush.BackTableSet];

						hatchBrush.BackgroundColor = GSCore.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());

						string strTableData = string.Empty;

						for (int i = 0; i < FieldNames.Count; i++)
						{
							if (PrintCommonMethod.RejectColmunHeader((string)FieldNames[i]) == colorTable.Field
								&& colorTable.Field != string.Empty
								&& FieldDatas[i] != null)
							{
								strTableData = FieldDatas[i].ToString();
								break;
							}
						}

						foreach (ColorRows row in colorTable.Table)
						{
							if (strTableData == row.Name)
							{
								hatchBrush.BackgroundColor = GSCore.Common.Color.FromArgb(row.RowColor.ToArgb());
								break;
							}
						}
					}

					brush = hatchBrush;
				}
			}
		}

		/// <summary>
		/// Pens are resolved through their brush: the brush is taken out, resolved by the
		/// text-keyed overload and put back, so the pen object itself changes.
		/// </summary>
		public void ColorTableInsert(ref GSCore.Common.Pen pen, string text)
		{
			GSCore.Common.Brush brush = pen.Brush;
			ColorTableInsert(ref brush, text);
			pen.Brush = brush;
		}

		/// <summary>
		/// Same as the text-keyed pen overload, but with the field-keyed brush lookup.
		/// </summary>
		public void ColorTableInsert(ref GSCore.Common.Pen pen, string text, ArrayList FieldNames, ArrayList FieldDatas)
		{
			GSCore.Common.Brush brush = pen.Brush;
			ColorTableInsert(ref brush, text, FieldNames, FieldDatas);
			pen.Brush = brush;
		}

		/// <summary>
		/// Resolves colours on the frame, font and shadow with the text as the key, then lays the
		/// text out as plain text or as a name. Unlike the override, the frame, font and shadow
		/// objects themselves receive the resolved clones, so the caller's objects change. Returns
		/// the bounds of the laid-out lines.
		/// </summary>
		public GSCore.Common.RectD DrawText(GSCore.Common.RectD rect, string text, DataKinds dataKind, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameBalanceTable balanceTable, bool beDraw)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			_text = text;

			if (frame != null)
			{
				GSCore.Common.Brush fill = null;
				fill = frame.Fill.Clone();
				ColorTableInsert(ref fill, text);

				GSCore.Common.Pen stroke = frame.Stroke.Clone();
				ColorTableInsert(ref stroke, text);

				frame.Fill = fill;
				frame.Stroke = stroke;
			}

			if (font != null)
			{
				GSCore.Common.Brush fill = null;
				fill = font.Fill.Clone();
				ColorTableInsert(ref fill, text);

				GSCore.Common.Pen stroke = font.Stroke.Clone();
				ColorTableInsert(ref stroke, text);

				font.Fill = fill;
				font.Stroke = stroke;
			}

			if (shadow != null)
			{
				GSCore.Common.Brush fill = null;
				fill = shadow.Fill.Clone();
				ColorTableInsert(ref fill, text);

				GSCore.Common.Pen stroke = shadow.Stroke.Clone();
				ColorTableInsert(ref stroke, text);

				shadow.Fill = fill;
				shadow.Stroke = stroke;
			}

			// Data kinds other than Normal and Name draw nothing and return the empty rectangle.
			if (dataKind == DataKinds.Normal)
			{
				autoSizeRectangle = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
			}
			else if (dataKind == DataKinds.Name)
			{
				autoSizeRectangle = DrawName(rect, text, frame, font, shadow, config, dataParameter, balanceTable, beDraw);
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// Same flow as the text-keyed overload, but colour-table rows are chosen from the record's
		/// field data instead of the text.
		/// </summary>
		public GSCore.Common.RectD DrawText(GSCore.Common.RectD rect, string text, DataKinds dataKind, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameBalanceTable balanceTable, bool beDraw, ArrayList FieldNames, ArrayList FieldDatas)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			_text = text;

			if (frame != null)
			{
				GSCore.Common.Brush fill = null;
				fill = frame.Fill.Clone();
				ColorTableInsert(ref fill, text, FieldNames, FieldDatas);

				GSCore.Common.Pen stroke = frame.Stroke.Clone();
				ColorTableInsert(ref stroke, text, FieldNames, FieldDatas);

				frame.Fill = fill;
				frame.Stroke = stroke;
			}

			if (font != null)
			{
				GSCore.Common.Brush fill = null;
				fill = font.Fill.Clone();
				ColorTableInsert(ref fill, text, FieldNames, FieldDatas);

				GSCore.Common.Pen stroke = font.Stroke.Clone();
				ColorTableInsert(ref stroke, text, FieldNames, FieldDatas);

				font.Fill = fill;
				font.Stroke = stroke;
			}

			if (shadow != null)
			{
				GSCore.Common.Brush fill = null;
				fill = shadow.Fill.Clone();
				ColorTableInsert(ref fill, text, FieldNames, FieldDatas);

				GSCore.Common.Pen stroke = shadow.Stroke.Clone();
				ColorTableInsert(ref stroke, text, FieldNames, FieldDatas);

				shadow.Fill = fill;
				shadow.Stroke = stroke;
			}

			if (dataKind == DataKinds.Normal)
			{
				autoSizeRectangle = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
			}
			else if (dataKind == DataKinds.Name)
			{
				autoSizeRectangle = DrawName(rect, text, frame, font, shadow, config, dataParameter, balanceTable, beDraw);
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// Field-keyed overload that also records the view ratio and the transform in the static
		/// fields. Those values stay in place after this call. The OTF layout and drawing routines
		/// and the outline decision read them in later calls of any overload.
		/// </summary>
		public GSCore.Common.RectD DrawText(GSCore.Common.RectD rect, string text, DataKinds dataKind, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameBalanceTable balanceTable, bool beDraw, ArrayList FieldNames, ArrayList FieldDatas, double viewRatio, Transform transform)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			_viewRatio = viewRatio;
			_transform = transform;

			_text = text;

			if (frame != null)
			{
				GSCore.Common.Brush fill = null;
				fill = frame.Fill.Clone();
				ColorTableInsert(ref fill, text, FieldNames, FieldDatas);

				GSCore.Common.Pen stroke = frame.Stroke.Clone();
				ColorTableInsert(ref stroke, text, FieldNames, FieldDatas);

				frame.Fill = fill;
				frame.Stroke = stroke;
			}

			if (font != null)
			{
				GSCore.Common.Brush fill = null;
				fill = font.Fill.Clone();
				ColorTableInsert(ref fill, text, FieldNames, FieldDatas);

				GSCore.Common.Pen stroke = font.Stroke.Clone();
				ColorTableInsert(ref stroke, text, FieldNames, FieldDatas);

				font.Fill = fill;
				font.Stroke = stroke;
			}

			if (shadow != null)
			{
				GSCore.Common.Brush fill = null;
				fill = shadow.Fill.Clone();
				ColorTableInsert(ref fill, text, FieldNames, FieldDatas);

				GSCore.Common.Pen stroke = shadow.Stroke.Clone();
				ColorTableInsert(ref stroke, text, FieldNames, FieldDatas);

				shadow.Fill = fill;
				shadow.Stroke = stroke;
			}

			if (dataKind == DataKinds.Normal)
			{
				autoSizeRectangle = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
			}
			else if (dataKind == DataKinds.Name)
			{
				autoSizeRectangle = DrawName(rect, text, frame, font, shadow, config, dataParameter, balanceTable, beDraw);
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// Chooses the layout routine from the text style, wrapping, auto-reduce setting and font
		/// type. It needs a Graphics on the instance and throws InvalidOperationException
		/// otherwise. Auto-size text either keeps its size or is reduced to fit, each in a GDI+ and
		/// an OTF version; other styles scale the text to fill the frame.
		/// </summary>
		public GSCore.Common.RectD DrawTextNormal(GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, bool beDraw)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			Graphics graphics = this.Graphics;

			if (graphics == null)
			{
				throw new InvalidOperationException();
			}

			UnitType unit = this.RenderUnit;

			if (config.TextStyle == EvvoDex.Template.Common.TextStyle.AutoSize)
			{
				// && binds tighter than ||, so this reads as Wrap, or NoWrap with auto-reduce off.
				// Wrapping text therefore never reaches the auto-reduce branch, even when
				// auto-reduce is on.
				if (frame.Wrapping == GSCommon.TextWrapping.Wrap || frame.Wrapping == GSCommon.TextWrapping.NoWrap && config.AutoReduce == AutoReduce.Off)
				{
					if (config.FontType == FontType.Standard)
					{
						autoSizeRectangle = DrawTextStandard(graphics, unit, rect, text, frame, font, shadow, config, beDraw);
					}
					else
					{ 
						// Rotated, skewed or flipped text is converted to glyph outlines and
						// filled as paths, presumably because direct TextOut output does not
						// follow the world transform. The global flag forces outlines everywhere,
						// and a fill other than a solid colour, which TextOut cannot paint, is
						// filled as paths too.
						bool bOutline = (_transform.RotationAngle != 0 || _transform.SkewAngleX != 0 || _transform.SkewAngleY != 0 || _transform.FlipType != GSCore.Common.FlipKinds.None);
						bOutline = bOutline || AppShareCommand.bOutlineText || font.Fill.Type != BrushType.Solid;

						// The outline rule matters for correctness as well: DrawLineTextOtf casts
						// font.Fill to a solid brush, so only solid fills may take the TextOut
						// route.
						autoSizeRectangle = DrawTextStandardOtf(graphics, unit, rect, text, frame, font, shadow, config, beDraw, bOutline);
					}
				}
				else
				{
					// Reached for NoWrap text with auto-reduce on, or for any wrapping value other
					// than Wrap and NoWrap. These routines force NoWrap on the frame and shrink
					// the font until the longest line fits.
					if (config.FontType == FontType.Standard)
					{
						autoSizeRectangle = DrawTextAutoReduce(graphics, unit, rect, text, frame, font, shadow, config, beDraw);
					}
					else
					{
						bool bOutline = (_transform.RotationAngle != 0 || _transform.SkewAngleX != 0 || _transform.SkewAngleY != 0 || _transform.FlipType != GSCore.Common.FlipKinds.None);
						bOutline = bOutline || AppShareCommand.bOutlineText || font.Fill.Type != BrushType.Solid;

						autoSizeRectangle = DrawTextAutoReduceOtf(graphics, unit, rect, text, frame, font, shadow, config, beDraw, bOutline);
					}				
				}
			}
			else
			{
				// Text that is not auto-sized is scaled to the frame. The Standard shape keeps the
				// glyph proportions with one factor; any other shape scales width and height
				// independently.
				if (config.NormalShape == NormalShape.Standard)
				{
					autoSizeRectangle = DrawTextFitFrameStandard(graphics, unit, rect, text, frame, font, shadow, config, beDraw);
				}
				else
				{
					autoSizeRectangle = DrawTextFitFrame(graphics, unit, rect, text, frame, font, shadow, config, beDraw);
				}
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// Draws a name, optionally split into two parts with balanced spacing. It falls back to
		/// plain text when neither space insertion nor balance is on, when there is no balance
		/// table, or when the table returns no split.
		/// </summary>
		public GSCore.Common.RectD DrawName(GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameBalanceTable balanceTable, bool beDraw)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			if (dataParameter.NameBalance.IsInsertSpace == false && dataParameter.NameBalance.IsBalance == false)
			{
				autoSizeRectangle = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
			}
			else
			{
				if (balanceTable == null)
				{
					autoSizeRectangle = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
				}
				else
				{
					NameSpaceFactor spaceFactor;

					// names[0] and names[1] are both read below, so a non-null split must hold at
					// least two entries; spaceFactor supplies the per-part spacing multipliers.
					string[] names = balanceTable.GetNameBalance(text, out spaceFactor);

					if (names == null)
					{
						autoSizeRectangle = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
					}
					else 
					{
						// Balance without inserted space joins the parts again and justifies the
						// joined text across the frame; this alignment is written to the caller's
						// frame.
						if (dataParameter.NameBalance.IsInsertSpace == false && dataParameter.NameBalance.IsBalance == true)
						{
							text = names[0] + names[1];
							frame.TextAlignment = TextAlignment.Justify;

							autoSizeRectangle = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
						}
						else if (config.FontType == FontType.Standard)
						{
							autoSizeRectangle = DrawName(rect, names, frame, font, shadow, config, dataParameter, spaceFactor, beDraw);
						}
						else
						{
							bool bOutline = (_transform.RotationAngle != 0 || _transform.SkewAngleX != 0 || _transform.SkewAngleY != 0 || _transform.FlipType != GSCore.Common.FlipKinds.None);
							bOutline = bOutline || AppShareCommand.bOutlineText || font.Fill.Type != BrushType.Solid;

							autoSizeRectangle = DrawNameOtf(rect, names, frame, font, shadow, config, dataParameter, spaceFactor, beDraw, bOutline);
						}
					}
				}
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// Runs the full text path with beDraw false, so the layout and its bounds are computed but
		/// the glyphs are not drawn. The colour resolution, and the frame and font changes made by
		/// the layout routines, still happen.
		/// </summary>
		public GSCore.Common.RectD GetTextBounds(GSCore.Common.RectD rect, string text, DataKinds dataKind, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameBalanceTable balanceTable)
		{
			return DrawText(rect, text, dataKind, frame, font, shadow, config, dataParameter, balanceTable, false);
		}

		/// <summary>
		/// 文字の枠で切り抜きます(今の切り抜きとの積)。libgdiplus は反転の変換の下で矩形の切り抜きを空にするため、
		/// 同じ矩形をパスの領域にして設定します。
		/// </summary>
		private static void SetClipRectangle(Graphics g, RectangleF rectangle)
		{
			// The path is disposed when the using block ends, after SetClip has taken the clip
			// area from it.
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				path.AddRectangle(rectangle);
				g.SetClip(path, System.Drawing.Drawing2D.CombineMode.Intersect);
			}
		}

		/// <summary>
		/// Lays out and draws text at its configured size with a GDI+ font, stretching the glyphs
		/// horizontally by the width-to-height ratio under a ScaleTransform. The frame is painted
		/// first. A missing font family or an unsupported style then returns an empty rectangle
		/// without drawing any text. Every change made to the Graphics is undone through the saved
		/// state.
		/// </summary>
		private GSCore.Common.RectD DrawTextStandard(Graphics g, UnitType unit, GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, bool beDraw)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			DrawTextFrame(g, unit, rect, frame);

			RectangleF drawingRectangle = ToRect(unit, rect);

			FontFamily fontFamily = GetFontFamily(font.Name) as FontFamily;
			FontStyle fontStyle = ToFontStyle(font.Style);

			if (fontFamily == null)
			{
				return autoSizeRectangle;
			}

			if (fontFamily.IsStyleAvailable(fontStyle) == false)
			{
				return autoSizeRectangle;
			}

			System.Drawing.Font drawFont = null;
			float stretchX = 1.0f;
			float stretchY = 1.0f;

			// In Size mode the width equals the size, so stretchX is 1. In width-height mode
			// FontWidth is doubled, treating it as a half-width character width. Example: a height
			// of 10 pt and a width of 4 pt give fontWidth 8 and stretchX 0.8, so the glyphs are
			// drawn at 80 percent width.
			double fontSize = (config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight);
			double fontWidth = (config.FontSizeMode == FontSizeMode.Size) ? fontSize : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2);

			drawFont = new System.Drawing.Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
			stretchX = Convert.ToSingle(fontWidth / fontSize);

			TextDirection direction = frame.Direction;
			double characterSpacing = frame.GetCharacterSpacing(this.OutputUnit);
			double lineSpacing = frame.GetLineSpacing(this.OutputUnit);

			if (direction == TextDirection.Normal)
			{
				// Layout runs under ScaleTransform(stretchX), so the spacing is divided first to
				// come out at its real size. One unit of spacing with stretchX 0.5 becomes 2
				// layout units, which the scale maps back to 1. stretchY stays 1 here, so the
				// vertical branch leaves the line spacing unchanged.
				characterSpacing = characterSpacing / stretchX;
			}
			else
			{
				lineSpacing = lineSpacing / stretchY;
			}

			float fCharacterSpacing = Convert.ToSingle(characterSpacing);
			float fLineSpacing = Convert.ToSingle(lineSpacing);

			// GenericTypographic drops the padding GDI+ adds around measured text. It is cloned
			// because the generic instance is shared and its flags are changed below.
			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

			// For vertical text CreateLineTextE adds spaceX to the column pitch and spaceY to each
			// downward step. After the swap, character spacing therefore goes between the
			// characters of a column and line spacing goes between columns.
			if (direction == TextDirection.Vertical)
			{
				stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.DirectionVertical;

				// 縦書きの場合は、文字間／行間を入れ替える
				float tmp = fCharacterSpacing;
				fCharacterSpacing = fLineSpacing;
				fLineSpacing = tmp;
			}
			else
			{
				stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.DirectionVertical;
			}

			// Without MeasureTrailingSpaces, a space measured on its own gets zero width, and the
			// next character would sit where the space should be.
			stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

			System.Drawing.Drawing2D.GraphicsState state = null;

			try
			{
				// The saved state is restored in finally, so the translation, clip and scale never
				// leak to the caller, even when the layout throws.
				state = g.Save();

				// Right-to-left and vertical text start from the frame's top-right corner, normal
				// text from its top-left corner. Both rectangles are moved so that corner sits at
				// the new origin. A frame at (10, 5) with width 40 becomes (-40, 0) for vertical
				// text and (0, 0) for normal text.
				switch (direction)
				{
					case TextDirection.Right:
					case TextDirection.Vertical:
						g.TranslateTransform(drawingRectangle.Right, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						drawingRectangle.Offset(-drawingRectangle.Right, -drawingRectangle.Top);
						rect.Offset(-rect.Right, -rect.Top);
						break;
					default:
						g.TranslateTransform(drawingRectangle.Left, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						drawingRectangle.Offset(-drawingRectangle.Left, -drawingRectangle.Top);
						rect.Offset(-rect.Left, -rect.Top);
						break;
				}

				// The clip is set before ScaleTransform, so it covers the unstretched frame.
				SetClipRectangle(g, drawingRectangle);
				g.ScaleTransform(stretchX, stretchY);

				// Character bounds come back in layout units that are not yet stretched; the
				// ScaleTransform applies the stretch when drawing.
				LineCollection lines = CreateLineTextE(g, text, drawingRectangle, drawFont, stringFormat, frame, stretchX, stretchY, fCharacterSpacing, fLineSpacing, config.FrameSizeToCharaSize);

				// rect is brought into the same pre-scale units as the character bounds. For
				// non-normal directions its left edge is then set at minus its width, so its right
				// edge sits on the origin.
				if (beDraw == true)
				{
					// 座標補正
					rect.Width = rect.Width / stretchX;
					rect.Height = rect.Height / stretchY;

					if (direction != TextDirection.Normal)
					{
						rect.X = -rect.Width;
					}

					// DrawLineText reads font.Size, so it is set to the actual GDI+ font size,
					// converted to the font's unit, for the draw calls and put back afterwards.
					double fontSizeTmp = font.Size;
					font.Size = UnitTypeConverter.ToValue(font.Unit, UnitType.Point, drawFont.Size);

					if (shadow != null && shadow.Type != TextShadowType.None)
					{
						DrawLineTextShadow(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
					}

					DrawLineText(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);

					font.Size = fontSizeTmp;
				}

				// The bounds are computed whether or not text was drawn, which is how
				// GetTextBounds measures.
				autoSizeRectangle = GetBounds(lines, stretchX, stretchY);
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				if (state != null)
					g.Restore(state);
				stringFormat.Dispose();
				// stringFormat and drawFont belong to this method and are released in the finally
				// block.
				drawFont.Dispose();
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// OTF variant of the plain layout: characters are measured with a GDI font from OtfSup and
		/// drawn either with TextOut or as filled glyph outlines, as beOutline selects. Only the
		/// frame's stroke is drawn, and only when beDraw is true.
		/// </summary>
		private GSCore.Common.RectD DrawTextStandardOtf(Graphics g, UnitType unit, GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, bool beDraw, bool beOutline)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			if (beDraw == true)
			{
				DrawTextFrameFillLess(g, unit, rect, frame);
			}

			RectangleF drawingRectangle = ToRect(unit, rect);

			FontFamily fontFamily = GetFontFamily(font.Name) as FontFamily;
			FontStyle fontStyle = ToFontStyle(font.Style);

			float stretchX = 1.0f;
			float stretchY = 1.0f;

			double fontSize = (config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight);
			double fontWidth = (config.FontSizeMode == FontSizeMode.Size) ? fontSize : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2);

			TextDirection direction = frame.Direction;
			double characterSpacing = frame.GetCharacterSpacing(this.OutputUnit);
			double lineSpacing = frame.GetLineSpacing(this.OutputUnit);

			// Swapped before the layout because CreateLineTextOtf adds spaceX between vertical
			// columns and spaceY between the characters of a column.
			if (direction == TextDirection.Vertical)
			{
				// 縦書きの場合は、文字間／行間を入れ替える
				double tmp = characterSpacing;
				characterSpacing = lineSpacing;
				lineSpacing = tmp;
			}

			System.Drawing.Drawing2D.GraphicsState state = null;
			try
			{
				state = g.Save();

				// Only normal text is moved to the frame origin here; right-to-left and vertical
				// text stay in place until the translation just before drawing.
				switch (direction)
				{
					case TextDirection.Right:
					case TextDirection.Vertical:
						break;
					default:
						g.TranslateTransform(drawingRectangle.Left, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						drawingRectangle.Offset(-drawingRectangle.Left, -drawingRectangle.Top);
						rect.Offset(-rect.Left, -rect.Top);
						break;
				}

				SetClipRectangle(g, drawingRectangle);
				// tmpDrawRect keeps the frame's position and width from before the shift below,
				// for the later translation and clip width.
				RectangleF tmpDrawRect = drawingRectangle;
				if (direction != TextDirection.Normal)
				{
					// Shifting the rectangle so its right edge is at 0 makes the layout begin at
					// the origin, because for these directions the layout starts at the
					// rectangle's right edge.
					drawingRectangle.Offset(-drawingRectangle.Right, -drawingRectangle.Top);
					rect.Offset(-rect.Right, -rect.Top);
				}
				LineCollection lines = CreateLineTextOtf(g, unit, text, drawingRectangle, fontSize, fontWidth, frame, font, characterSpacing, lineSpacing, 0.0);

				if (beDraw == true)
				{
					autoSizeRectangle = GetBounds(lines, stretchX, stretchY);

					if (direction != TextDirection.Normal)
					{
						// Moves the origin to the frame's right edge (Left plus Width) and
						// replaces rect.Width with the measured width of the whole text.
						// DrawLineTextOtf uses that width to offset vertical glyph positions.
						g.TranslateTransform(tmpDrawRect.Left + Convert.ToSingle(tmpDrawRect.Width), tmpDrawRect.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						rect.Width = GetTextSizeOtf(text, unit, font, direction, fontSize, fontWidth).Width;
					}

					if (beOutline == false)
					{
						DrawLineTextOtf(g, unit, rect, tmpDrawRect.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, 0.0, lines);
					}
					else
					{
						DrawLineTextOtfOutline(g, unit, rect, tmpDrawRect.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, 0.0, lines, stretchX, stretchY, false);
					}
				}

				// The bounds are taken after drawing as well as when only measuring.
				autoSizeRectangle = GetBounds(lines, stretchX, stretchY);
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				if (state != null)
					g.Restore(state);
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// GDI+ auto-reduce: the frame is painted and wrapping is switched off.
		/// CreateAutoReduceLineText then picks the font size and stretch so the longest line fits,
		/// and the text is drawn as in DrawTextStandard.
		/// </summary>
		private GSCore.Common.RectD DrawTextAutoReduce(Graphics g, UnitType unit, GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, bool beDraw)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			DrawTextFrame(g, unit, rect, frame);

			// Wrapping is switched off on the caller's frame object, not on a copy, so later
			// layouts of the same frame also run without wrapping.
			frame.Wrapping = GSCommon.TextWrapping.NoWrap;

			FontFamily fontFamily = GetFontFamily(font.Name) as FontFamily;
			FontStyle fontStyle = ToFontStyle(font.Style);

			if (fontFamily == null)
			{
				return autoSizeRectangle;
			}

			if (fontFamily.IsStyleAvailable(fontStyle) == false)
			{
				return autoSizeRectangle;
			}

			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

			if (frame.Direction == TextDirection.Vertical)
			{
				stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.DirectionVertical;
			}
			else
			{
				stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.DirectionVertical;
			}

			stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

			System.Drawing.Font drawFont = null;
			System.Drawing.Drawing2D.GraphicsState state = null;

			try
			{
				state = g.Save();

				float stretchX = 1.0f;
				float stretchY = 1.0f;

				// CreateAutoReduceLineText translates, clips and scales g inside the state saved
				// above. It returns the font it built through drawFont, which this method owns and
				// disposes.
				LineCollection lines = CreateAutoReduceLineText(ref g, unit, ref rect, text, fontFamily, fontStyle, out drawFont, stringFormat, font, frame, config, ref stretchX, ref stretchY);
				
				if (beDraw == true)
				{
					// Same correction as in DrawTextStandard: rect is brought into pre-scale
					// units, and non-normal text gets its right edge on the origin.
					rect.Width = rect.Width / stretchX;
					rect.Height = rect.Height / stretchY;

					if (frame.Direction != TextDirection.Normal)
					{
						rect.X = -rect.Width;
					}

					if (shadow != null && shadow.Type != TextShadowType.None)
					{
						DrawLineTextShadow(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
					}

					DrawLineText(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
				}

				autoSizeRectangle = GetBounds(lines, stretchX, stretchY);
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				if (state != null)
					g.Restore(state);
			}

			// Disposed after the state is restored; drawFont may still be null when the reduction
			// failed before creating it.
			stringFormat.Dispose();
			if (drawFont != null)
			{
				drawFont.Dispose();
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// OTF auto-reduce: shrinks the font until the longest line fits, then draws with TextOut
		/// or as outlines. The full frame, fill included, is painted when beDraw is true. The
		/// reduced size and width come back through fontSize and fontWidth, so drawing uses the
		/// reduced font.
		/// </summary>
		private GSCore.Common.RectD DrawTextAutoReduceOtf(Graphics g, UnitType unit, GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, bool beDraw, bool beOutline)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			if (beDraw == true)
			{
				DrawTextFrame(g, unit, rect, frame);
			}

			frame.Wrapping = GSCommon.TextWrapping.NoWrap;

			RectangleF drawingRectangle = ToRect(unit, rect);

			System.Drawing.FontFamily fontFamily = GetFontFamily(font.Name) as System.Drawing.FontFamily;
			System.Drawing.FontStyle fontStyle = ToFontStyle(font.Style);

			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

			double writeAngle = 0.0;

			double fontSize = (config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight);
			double fontWidth = (config.FontSizeMode == FontSizeMode.Size) ? fontSize : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2);

			System.Drawing.Drawing2D.GraphicsState state = null;

			try
			{
				state = g.Save();

				float stretchX = 1.0f;
				float stretchY = 1.0f;
				RectangleF tmpDrawRect = drawingRectangle;
				if (frame.Direction != TextDirection.Normal)
				{
					// Moving rect so its right edge is at 0 means the translation inside
					// CreateAutoReduceLineTextOtf goes to that zeroed edge instead of the frame's
					// position. The real frame position is applied by the translation below.
					drawingRectangle.Offset(-drawingRectangle.Right, -drawingRectangle.Top);
					rect.Offset(-rect.Right, -rect.Top);
				}
				LineCollection lines = CreateAutoReduceLineTextOtf(ref g, unit, ref rect, text, fontFamily, fontStyle, stringFormat, font, frame, config, ref stretchX, ref stretchY, writeAngle, ref fontWidth, ref fontSize, beOutline);
				
				if (beDraw == true)
				{
					if (frame.Direction != TextDirection.Normal)
					{
						// The graphics are already scaled by stretchX, and a prepended translation
						// is scaled along with them. Dividing by stretchX lands the origin on the
						// frame's right edge in unscaled units.
						g.TranslateTransform(tmpDrawRect.Right / stretchX, tmpDrawRect.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						rect.Width = GetTextSizeOtf(text, unit, font, frame.Direction, fontSize, fontWidth).Width;
						// Outline glyphs are positioned in unscaled units, so the widths are
						// divided by stretchX and the origin moves by width times (stretchX minus
						// 1). With stretchX 0.5 and a 40-unit frame, the width becomes 80 and the
						// origin moves by 80 × -0.5 = -40 scaled units. The clip is set here
						// because the reducing step skips it in outline mode.
						if (beOutline == true)
						{
							rect.Width /= stretchX;
							drawingRectangle.Width /= stretchX;
							g.TranslateTransform(Convert.ToSingle(drawingRectangle.Width * (stretchX - 1)), 0, System.Drawing.Drawing2D.MatrixOrder.Prepend);
							rect.Width -= drawingRectangle.Width * (stretchX - 1);
							SetClipRectangle(g, drawingRectangle);
						}
					}
					
					if (beOutline == false)
					{ 
						DrawLineTextOtf(g, unit, rect, tmpDrawRect.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, writeAngle, lines);
					}
					else
					{
						DrawLineTextOtfOutline(g, unit, rect, tmpDrawRect.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, writeAngle, lines, stretchX, stretchY, true);
					}
				}
				autoSizeRectangle = GetBounds(lines, stretchX, stretchY);
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				if (state != null)
					g.Restore(state);
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// Lays out text for the OTF routines. Each Environment.NewLine ends a line and nothing
		/// wraps. Every character gets bounds measured with a GDI font at a large pixel size and
		/// converted back to layout units. The font is created and selected on the Graphics' HDC,
		/// and the HDC is released on both return paths, so g must not be used for GDI+ calls in
		/// between.
		/// </summary>
		protected LineCollection CreateLineTextOtf(Graphics g, UnitType unit, string text, RectangleF rectangle, double fontSize, double fontWidth, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, double spaceX, double spaceY, double ang)
		{
			int first = 0;
			int length = 0;
			string lineText;
			string newLine = Environment.NewLine;
			int newLineLength = newLine.Length;

			double dpiX = g.DpiX;
			double dpiY = g.DpiY;
			double ratio = _viewRatio;

			// The pixel resolution is chosen so that the larger of height and width maps to 2400
			// pixels, which keeps measurements independent of the device. Example: fontSize 12,
			// fontWidth 6 and ratio 1 give a dpi of 14400, ph = 12 × 200 = 2400 and pw = 6 × 200 =
			// 1200.
			if (fontSize > fontWidth)
			{
				dpiX = 2400.0 / fontSize * 72.0 / ratio;
				dpiY = 2400.0 / fontSize * 72.0 / ratio;
			}
			else
			{
				dpiX = 2400.0 / fontWidth * 72.0 / ratio;
				dpiY = 2400.0 / fontWidth * 72.0 / ratio;
			}

			//フォントの出力サイズをフレーム１ポイントあたりのドット数に換算
			int ph = (int)((fontSize * (dpiY / 72) * ratio) + 0.5);
			int pw = (int)((fontWidth * (dpiX / 72) * ratio) + 0.5);

			// A size that rounds to zero is raised to one pixel, so the font handle always has a
			// size.
			if (ph == 0) ph = 1;
			if (pw == 0) pw = 1;

			// Bit set passed to OtfSup.CreateFont: 1 for bold, 2 for italic, 4 for vertical
			// writing.
			int textStyle = 0;
			if ((font.Style & GSCommon.FontStyle.Bold) != 0) textStyle |= 1;
			if ((font.Style & GSCommon.FontStyle.Italic) != 0) textStyle |= 2;
			if (frame.Direction == TextDirection.Vertical) textStyle |= 4;

			IntPtr workPtr = g.GetHdc();

			_hFont = OtfSup.CreateFont(workPtr, font.Name, ph, pw, textStyle, ang);
			_hFontOld = SelectObject(workPtr, _hFont);

			SIZE size = new SIZE();

			size.cx = 0;
			size.cy = 0;

			// The whole text is measured once to get the line pitch: its height for horizontal
			// text, or, after the swap below, its width for vertical text.
			GetTextExtentPoint32(workPtr, text, LengthB(text), ref size);

			if (frame.Direction == TextDirection.Vertical)
			{
				int temp = size.cx;
				size.cx = size.cy;
				size.cy = temp;
			}

			// Pixels are converted to millimetres with 25.4 / dpi, then to the layout unit, then
			// divided by the view ratio. With the dpi above, 1200 pixels become 1200 × 25.4 /
			// 14400 ≈ 2.117 mm, which is 6 points.
			double width = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cx * (25.4 / dpiX)) / ratio;
			double height = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cy * (25.4 / dpiY)) / ratio;

			float left = rectangle.Left;
			float top = rectangle.Top;
			float right = rectangle.Right;
			float bottom = rectangle.Bottom;

			LineCollection lines = new LineCollection(frame.Direction, frame.LineAlignment);

			// Both margins are taken off the right and bottom edges, so right - left and bottom -
			// top are the usable widths; a 40-unit frame with margins of 2 and 3 leaves 35.
			right -= (float)frame.Mergin.Left;
			right -= (float)frame.Mergin.Right;
			bottom -= (float)frame.Mergin.Top;
			bottom -= (float)frame.Mergin.Bottom;

			// 余白設定によって描画できない場合は、処理を抜けます。
			if (right - left <= 0 || bottom - top <= 0)
			{
				// This early return still reselects the old font, deletes the new one and releases
				// the HDC before returning the empty collection.
				SelectObject(workPtr, _hFontOld);
				DeleteObject(_hFont);
				g.ReleaseHdc(workPtr);
				return lines;
			}

			PointF pt = new PointF(left, top);

			switch (frame.Direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					// Right-to-left and vertical lines start from the frame's right edge.
					pt.X = rectangle.Right;
					break;
			}

			double lineOffset = 0;

			switch (frame.Direction)
			{
				case TextDirection.Vertical:
					lineOffset = width;
					lineOffset = lineOffset + spaceX;
					break;
				default:
					lineOffset = height;
					lineOffset = lineOffset + spaceY;
					break;
			}

			// Splits on Environment.NewLine only. Text AB, newline, C gives two lines. A trailing
			// newline adds no empty line, because the loop ends when first reaches the end, and
			// empty text gives no lines.
			while (first < text.Length)
			{
				lineText = text.Substring(first);
				length = lineText.IndexOf(newLine);

				if (length < 0)
				{
					length = lineText.Length;
				}

				lineText = text.Substring(first, length);
				first = first + length + newLineLength;

				CollectionBase<Character> characters = new CollectionBase<Character>();

				int readPos = 0;

				while (readPos < length)
				{
					int characterLength = 1;

					// A surrogate pair is kept together as one two-unit character, so neither
					// TextOut nor the measurement ever sees half a pair.
					if (Char.IsSurrogate(lineText, readPos))
					{
						characterLength = 2;
					}

					string work = lineText.Substring(readPos, characterLength);

					size.cx = 0;
					size.cy = 0;

					GetTextExtentPoint32(workPtr, work, LengthB(work), ref size);

					if (frame.Direction == TextDirection.Vertical)
					{
						int temp = size.cx;
						size.cx = size.cy;
						size.cy = temp;
					}

					width = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cx * (25.4 / dpiX)) / ratio;
					height = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cy * (25.4 / dpiY)) / ratio;

					RectangleF bounds = new RectangleF(PointF.Empty, new SizeF(Convert.ToSingle(width), Convert.ToSingle(height)));
					bounds.Offset(pt);

					// Character positions are offsets within this line's text; DrawLineTextOtf
					// later cuts each character out of line.Text with them.
					characters.Add(new Character(readPos, characterLength, bounds));

					readPos = readPos + characterLength;

					switch (frame.Direction)
					{
						case TextDirection.Right:
							// Right-to-left text advances leftward by the character width plus the
							// spacing.
							pt.X = pt.X - (bounds.Width + (float)spaceX);
							break;
						case TextDirection.Vertical:
							pt.Y = pt.Y + bounds.Height + (float)spaceY;
							break;
						default:
							pt.X = pt.X + bounds.Width + (float)spaceX;
							break;
					}
				}

				Line line = new Line(lineText, characters, rectangle, 1.0f, 1.0f, frame.Direction, frame.TextAlignment, frame.Mergin);
				lines.Add(line);

				// Line advance: right-to-left rows restart at the margin-reduced right edge one
				// pitch lower. Vertical columns move one pitch left and restart at the top. Normal
				// rows restart at the left edge one pitch lower.
				switch (frame.Direction)
				{
					case TextDirection.Right:
						pt.X = right;
						pt.Y = pt.Y + Convert.ToSingle(lineOffset);
						break;
					case TextDirection.Vertical:
						pt.X = pt.X - Convert.ToSingle(lineOffset);
						pt.Y = top;
						break;
					default:
						pt.X = left;
						pt.Y = pt.Y + Convert.ToSingle(lineOffset);
						break;
				}
			}

			lines.SetLineAlignment(rectangle, 1.0f, 1.0f, frame.Mergin);

			// The old font is reselected before DeleteObject because a font still selected into a
			// DC should not be deleted, and the HDC is released before the Graphics is used again.
			SelectObject(workPtr, _hFontOld);
			DeleteObject(_hFont);
			g.ReleaseHdc(workPtr);

			return lines;
		}

		/// <summary>
		/// Finds a font size, font width and spacing that fit the longest line into the frame along
		/// the writing direction, then sets up the Graphics and lays the text out. It first tries
		/// to fit by shrinking only positive character spacing. If that is not enough, it narrows
		/// the font within the configured minimum flat ratio and minimum font size. fontSize,
		/// fontWidth and the caller's frame spacing are updated through their references.
		/// </summary>
		private LineCollection CreateAutoReduceLineTextOtf(ref Graphics g, UnitType unit, ref GSCore.Common.RectD rect, string text, FontFamily fontFamily, FontStyle fontStyle, StringFormat stringFormat, GSCore.Common.TextFont font, GSCore.Common.TextFrame frame, TextConfig config, ref float stretchX, ref float stretchY, double ang, ref double fontWidth, ref double fontSize, bool beOutline)
		{
			RectangleF rectangle = ToRect(unit, rect);

			stretchX = 1.0f;
			stretchY = 1.0f;

			float frameLength = (frame.Direction == TextDirection.Normal) ? rectangle.Width : rectangle.Height;

			if (frame.Direction == TextDirection.Normal)
			{
				frameLength -= (float)frame.Mergin.Left + (float)frame.Mergin.Right;
			}
			else
			{
				frameLength -= (float)frame.Mergin.Top + (float)frame.Mergin.Bottom;
			}

			TextFrame frame2 = frame.Clone();
			// Leading alignment keeps alignment offsets out of the measured line lengths.
			frame2.TextAlignment = TextAlignment.Leading;

			float maxLength = GetMaxLineLengthOtf(g, text, stringFormat, fontFamily, fontStyle, rectangle, frame2, fontWidth, fontSize, config.FrameSizeToCharaSize, ang, font, unit);
			float reducedLength = 0.0f;
			bool isFit = false;

			if (frameLength < maxLength)
			{
				isFit = false;

				if (frame2.CharacterSpacing > 0)
				{
					frame2.CharacterSpacing = 0;
					reducedLength = GetMaxLineLengthOtf(g, text, stringFormat, fontFamily, fontStyle, rectangle, frame2, fontWidth, fontSize, config.FrameSizeToCharaSize, ang, font, unit);

					if (reducedLength <= frameLength)
					{
						// The spacing is scaled so the line exactly fills the frame. Example: a
						// frame of 50, a full line of 60 and a line of 45 without spacing give a
						// factor of (50 - 45) / (60 - 45) = 1/3, so a third of the spacing is
						// kept.
						float spacingFactor = (frameLength - reducedLength) / (maxLength - reducedLength);
						frame2.CharacterSpacing = frame.CharacterSpacing * spacingFactor;
						reducedLength = GetMaxLineLengthOtf(g, text, stringFormat, fontFamily, fontStyle, rectangle, frame2, fontWidth, fontSize, config.FrameSizeToCharaSize, ang, font, unit);
						frame.CharacterSpacing = frame2.CharacterSpacing;
						isFit = true;
					}
				}

				if (isFit == false)
				{
					reducedLength = GetMaxLineLengthOtf(g, text, stringFormat, fontFamily, fontStyle, rectangle, frame2, fontWidth, fontSize, config.FrameSizeToCharaSize, ang, font, unit);

					// If the spacing was positive it is already zero in frame2, so the font
					// shrinks from the length without spacing. Example: frameLength 40 and
					// reducedLength 80 give a factor of 0.5.
					double factor = frameLength / reducedLength;
					double minimumRatio = EvvoDex.Template.Properties.Settings.Default.FontFlatRatio_Minimum;
					double minimumSize = UnitTypeConverter.ToValue(UnitType.Point, GSCommon.ConfigSettings.TextFont.DefaultUnit, GSCommon.ConfigSettings.TextFont.MinimumSize);

					if (frame2.Direction == TextDirection.Normal)
					{
						fontWidth = fontWidth * factor;

						// Below the minimum flat ratio, the height follows the width instead of
						// staying as it was. Example: size 24, width 24 and factor 0.25 give width
						// 6, then size 12, so stretchX is 0.5 instead of 0.25. For vertical text
						// the width is set to the reduced size divided by the minimum ratio.
						if (factor < minimumRatio)
						{
							fontSize = fontWidth * 2;
						}
					}
					else
					{
						fontSize = fontSize * factor;

						if (factor < minimumRatio)
						{
							fontWidth = fontSize / minimumRatio;
						}
					}

					// The minimum size check keeps the current aspect: a size of 3 and a width of
					// 1.5 with a 4-point minimum become 4 and 2.
					if (fontSize < minimumSize)
					{
						double aspect = fontWidth / fontSize;
						fontSize = minimumSize;
						fontWidth = aspect * fontSize;
					}

					// The caller's frame receives the spacing used for the measurement, which is
					// zero if it had been positive.
					frame.CharacterSpacing = frame2.CharacterSpacing;
				}
			}

			// stretchX is taken from the final sizes; stretchY stays 1.
			stretchX = Convert.ToSingle(fontWidth / fontSize);

			TextDirection direction = frame.Direction;
			double characterSpacing = frame.GetCharacterSpacing(this.OutputUnit);
			double lineSpacing = frame.GetLineSpacing(this.OutputUnit);

			if (direction == TextDirection.Normal)
			{
				characterSpacing = characterSpacing / stretchX;
			}
			else
			{
				lineSpacing = lineSpacing / stretchY;
			}

			float fCharacterSpacing = Convert.ToSingle(characterSpacing);
			float fLineSpacing = Convert.ToSingle(lineSpacing);

			if (direction == TextDirection.Vertical)
			{
				// 縦書きの場合は、文字間／行間を入れ替える
				float tmp = fCharacterSpacing;
				fCharacterSpacing = fLineSpacing;
				fLineSpacing = tmp;
			}

			switch (direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					g.TranslateTransform(rectangle.Right, rectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					rectangle.Offset(-rectangle.Right, -rectangle.Top);
					rect.Offset(-rect.Right, -rect.Top);
					break;
				default:
					g.TranslateTransform(rectangle.Left, rectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					rectangle.Offset(-rectangle.Left, -rectangle.Top);
					rect.Offset(-rect.Left, -rect.Top);
					break;
			}

			// No clip is set here in outline mode; DrawTextAutoReduceOtf sets its own clip for
			// non-normal text after scaling.
			if (beOutline == false)
			{
				SetClipRectangle(g, rectangle);
			}

			g.ScaleTransform(stretchX, stretchY);

			// The layout runs on the transformed Graphics with the final sizes and spacings.
			return CreateLineTextOtf(g, unit, text, rectangle, fontSize, fontWidth, frame, font, fCharacterSpacing, fLineSpacing, ang);
		}

		/// <summary>
		/// Lays the text out once with CreateLineTextOtf inside a saved Graphics state and returns
		/// the longest line along the writing direction: its width for normal text, its height
		/// otherwise. Both stretch factors are 1 here. Bold text gets 3 percent added, so a
		/// 100-unit bold line reports 103.
		/// </summary>
		private float GetMaxLineLengthOtf(Graphics g, string text, StringFormat stringFormat, FontFamily fontFamily, FontStyle fontStyle, RectangleF rectangle, GSCore.Common.TextFrame frame, double fontWidth, double fontSize, bool FrameSizeToCharaSize, double ang, GSCore.Common.TextFont font, UnitType unit)
		{
			float stretchX = 1.0f;
			float stretchY = 1.0f;

			double characterSpacing = frame.GetCharacterSpacing(this.OutputUnit);
			double lineSpacing = frame.GetLineSpacing(this.OutputUnit);

			if (frame.Direction == TextDirection.Normal)
			{
				characterSpacing = characterSpacing / stretchX;
			}
			else
			{
				lineSpacing = lineSpacing / stretchY;
			}

			float fCharacterSpacing = Convert.ToSingle(characterSpacing);
			float fLineSpacing = Convert.ToSingle(lineSpacing);

			if (frame.Direction == TextDirection.Vertical)
			{
				// 縦書きの場合は、文字間／行間を入れ替える
				float tmp = fCharacterSpacing;
				fCharacterSpacing = fLineSpacing;
				fLineSpacing = tmp;
			}

			// The transform changes made for this measurement are undone by the Restore below, so
			// the caller's Graphics is left as it was.
			System.Drawing.Drawing2D.GraphicsState state = g.Save();

			switch (frame.Direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					g.TranslateTransform(rectangle.Right, rectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					rectangle.Offset(-rectangle.Right, -rectangle.Top);
					break;
				default:
					g.TranslateTransform(rectangle.Left, rectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					rectangle.Offset(-rectangle.Left, -rectangle.Top);
					break;
			}

			g.ScaleTransform(stretchX, stretchY);

			LineCollection lines = CreateLineTextOtf(g, unit, text, rectangle, fontSize, fontWidth, frame, font, fCharacterSpacing, fLineSpacing, ang);

			float maxLength = 0.0f;

			foreach (Line line in lines)
			{
				float length = (frame.Direction == TextDirection.Normal) ? line.Bounds.Width : line.Bounds.Height;

				if (maxLength < length)
				{
					maxLength = length;
				}
			}

			g.Restore(state);

			if (frame.Direction == TextDirection.Normal)
			{
				maxLength = maxLength * stretchX;
			}
			else
			{
				maxLength = maxLength * stretchY;
			}

			if ((fontStyle & FontStyle.Bold) == FontStyle.Bold)
			{
				maxLength = maxLength * 1.03f;
			}

			return maxLength;
		}

		/// <summary>
		/// Scales the text to the frame with one factor, so the glyph proportions stay as they
		/// were. The text is laid out once at its current size, and the factors that would fill the
		/// usable width and height are computed. The smaller factor sets the new font size, while
		/// each spacing is scaled by its own factor. The font, frame and config are changed in
		/// place, and DrawTextStandard then draws with the original rectangle.
		/// </summary>
		private GSCore.Common.RectD DrawTextFitFrameStandard(Graphics g, UnitType unit, GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, bool beDraw)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			DrawTextFrame(g, unit, rect, frame);

			frame.Wrapping = GSCommon.TextWrapping.NoWrap;

			FontFamily fontFamily = GetFontFamily(font.Name) as FontFamily;
			FontStyle fontStyle = ToFontStyle(font.Style);

			if (fontFamily == null)
			{
				return autoSizeRectangle;
			}

			if (fontFamily.IsStyleAvailable(fontStyle) == false)
			{
				return autoSizeRectangle;
			}

			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

			if (frame.Direction == TextDirection.Vertical)
			{
				stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.DirectionVertical;
			}
			else
			{
				stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.DirectionVertical;
			}

			stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

			// The unshifted rectangle is kept for the final DrawTextStandard call, because the
			// layout below moves rect to the origin.
			GSCore.Common.RectD standardSizeRectangle = rect;
			RectangleF drawingRectangle = ToRect(unit, rect);

			double fontSize = (config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight);

			System.Drawing.Font drawFont = new System.Drawing.Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);

			TextDirection direction = frame.Direction;
			double characterSpacing = frame.GetCharacterSpacing(this.OutputUnit);
			double lineSpacing = frame.GetLineSpacing(this.OutputUnit);

			float fCharacterSpacing = Convert.ToSingle(characterSpacing);
			float fLineSpacing = Convert.ToSingle(lineSpacing);

			float stretchX = 1.0f;
			float stretchY = 1.0f;

			if (direction == TextDirection.Vertical)
			{
				// 縦書きの場合は、文字間／行間を入れ替える
				float tmp = fCharacterSpacing;
				fCharacterSpacing = fLineSpacing;
				fLineSpacing = tmp;
			}

			System.Drawing.Drawing2D.GraphicsState state = g.Save();

			switch (direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					g.TranslateTransform(drawingRectangle.Right, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					drawingRectangle.Offset(-drawingRectangle.Right, -drawingRectangle.Top);
					rect.Offset(-rect.Right, -rect.Top);
					break;
				default:
					g.TranslateTransform(drawingRectangle.Left, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					drawingRectangle.Offset(-drawingRectangle.Left, -drawingRectangle.Top);
					rect.Offset(-rect.Left, -rect.Top);
					break;
			}

			g.ScaleTransform(stretchX, stretchY);

			TextFrame frame2 = frame.Clone();
			frame2.TextAlignment = TextAlignment.Leading;

			LineCollection lines = CreateLineTextE(g, text, drawingRectangle, drawFont, stringFormat, frame2, stretchX, stretchY, fCharacterSpacing, fLineSpacing, config.FrameSizeToCharaSize);

			RectangleF lineCollectionBounds = RectangleF.Empty;
			
			foreach (Line line in lines)
			{
				if (lineCollectionBounds.IsEmpty == true)
				{
					lineCollectionBounds = line.Bounds;
				}
				else
				{
					lineCollectionBounds = RectangleF.Union(lineCollectionBounds, line.Bounds);
				}
			}

			// Restored before DrawTextStandard so it starts from the caller's transform; the
			// measuring font and format are released here.
			g.Restore(state);
			drawFont.Dispose();
			stringFormat.Dispose();

			// Example for normal text: a usable area of 60 by 20 and text bounds of 30 by 5 give a
			// width factor of 2 and a height factor of 4. The font size doubles, the character
			// spacing doubles and the line spacing grows four times.
			double widthFactor = (direction == TextDirection.Normal) ? (drawingRectangle.Width - (float)frame.Mergin.Left - (float)frame.Mergin.Right) / lineCollectionBounds.Width : (drawingRectangle.Height - (float)frame.Mergin.Left - (float)frame.Mergin.Right) / lineCollectionBounds.Height;
			double heightFactor = (direction == TextDirection.Normal) ? (drawingRectangle.Height - (float)frame.Mergin.Top - (float)frame.Mergin.Bottom) / lineCollectionBounds.Height : (drawingRectangle.Width - (float)frame.Mergin.Top - (float)frame.Mergin.Bottom) / lineCollectionBounds.Width;
			double factor = (widthFactor <= heightFactor) ? widthFactor : heightFactor;

			fontSize = fontSize * factor;
			// The scaled size is kept within the configured minimum and maximum font size.
			fontSize = LimitFontSize(fontSize, true);

			font.SetFontSize(UnitType.Point, fontSize);

			frame.CharacterSpacing = frame.CharacterSpacing * widthFactor;
			frame.LineSpacing = frame.LineSpacing * heightFactor;

			// Size mode with auto-reduce off makes DrawTextStandard use the new point size
			// directly.
			config.FontSizeMode = FontSizeMode.Size;
			config.AutoReduce = AutoReduce.Off;

			autoSizeRectangle = DrawTextStandard(g, unit, standardSizeRectangle, text, frame, font, shadow, config, beDraw);

			return autoSizeRectangle;
		}

		/// <summary>
		/// Scales the text to the frame with separate factors for width and height, so the glyphs
		/// may be stretched. The new size and width go into config as millimetre values, with
		/// width-height mode set, and DrawTextStandard reads them back. The round trip therefore
		/// depends on config.FontSizeUnit being millimetres. The font, frame and config are changed
		/// in place.
		/// </summary>
		private GSCore.Common.RectD DrawTextFitFrame(Graphics g, UnitType unit, GSCore.Common.RectD rect, string text, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, bool beDraw)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			DrawTextFrame(g, unit, rect, frame);

			frame.Wrapping = GSCommon.TextWrapping.NoWrap;

			FontFamily fontFamily = GetFontFamily(font.Name) as FontFamily;
			FontStyle fontStyle = ToFontStyle(font.Style);

			if (fontFamily == null)
			{
				return autoSizeRectangle;
			}

			if (fontFamily.IsStyleAvailable(fontStyle) == false)
			{
				return autoSizeRectangle;
			}

			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

			if (frame.Direction == TextDirection.Vertical)
			{
				stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.DirectionVertical;
			}
			else
			{
				stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.DirectionVertical;
			}

			stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

			GSCore.Common.RectD standardSizeRectangle = rect;
			RectangleF drawingRectangle = ToRect(unit, rect);

			double fontSize = (config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight);
			// Size mode is set early; it is replaced by width-height mode before drawing.
			config.FontSizeMode = FontSizeMode.Size;

			System.Drawing.Font drawFont = new System.Drawing.Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);

			TextDirection direction = frame.Direction;
			double characterSpacing = frame.GetCharacterSpacing(this.OutputUnit);
			double lineSpacing = frame.GetLineSpacing(this.OutputUnit);

			float fCharacterSpacing = Convert.ToSingle(characterSpacing);
			float fLineSpacing = Convert.ToSingle(lineSpacing);

			float stretchX = 1.0f;
			float stretchY = 1.0f;

			if (direction == TextDirection.Vertical)
			{
				// 縦書きの場合は、文字間／行間を入れ替える
				float tmp = fCharacterSpacing;
				fCharacterSpacing = fLineSpacing;
				fLineSpacing = tmp;
			}

			System.Drawing.Drawing2D.GraphicsState state = g.Save();

			switch (direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					g.TranslateTransform(drawingRectangle.Right, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					drawingRectangle.Offset(-drawingRectangle.Right, -drawingRectangle.Top);
					rect.Offset(-rect.Right, -rect.Top);
					break;
				default:
					g.TranslateTransform(drawingRectangle.Left, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					drawingRectangle.Offset(-drawingRectangle.Left, -drawingRectangle.Top);
					rect.Offset(-rect.Left, -rect.Top);
					break;
			}

			g.ScaleTransform(stretchX, stretchY);

			TextFrame frame2 = frame.Clone();
			frame2.TextAlignment = TextAlignment.Leading;

			LineCollection lines = CreateLineTextE(g, text, drawingRectangle, drawFont, stringFormat, frame2, stretchX, stretchY, fCharacterSpacing, fLineSpacing, config.FrameSizeToCharaSize);

			RectangleF lineCollectionBounds = RectangleF.Empty;

			foreach (Line line in lines)
			{
				if (lineCollectionBounds.IsEmpty == true)
				{
					lineCollectionBounds = line.Bounds;
				}
				else
				{
					lineCollectionBounds = RectangleF.Union(lineCollectionBounds, line.Bounds);
				}
			}

			g.Restore(state);
			drawFont.Dispose();
			stringFormat.Dispose();

			double widthFactor = (drawingRectangle.Width - (float)(frame.Mergin.Left + frame.Mergin.Right)) / lineCollectionBounds.Width;
			double heightFactor = (drawingRectangle.Height - (float)(frame.Mergin.Top + frame.Mergin.Bottom)) / lineCollectionBounds.Height;

			// The starting width is half the size: a half-width measure that DrawTextStandard
			// doubles again when it reads config.FontWidth. Example: 10 pt with a height factor of
			// 3 and a width factor of 2 gives size 30 and width 10. DrawTextStandard turns that
			// into a 20 pt width and a stretchX of about 0.67.
			double fontWidth = fontSize / 2.0;
			
			fontSize = fontSize * heightFactor;
			fontWidth = fontWidth * widthFactor;

			fontSize = LimitFontSize(fontSize, true);
			// The width is clamped to half the configured size range, matching its half-width
			// measure.
			fontWidth = LimitFontSize(fontWidth, false);

			config.FontWidth = UnitTypeConverter.ToValue(UnitType.Millimeter, UnitType.Point, fontWidth);
			config.FontHeight = UnitTypeConverter.ToValue(UnitType.Millimeter, UnitType.Point, fontSize);

			font.SetFontSize(UnitType.Point, fontSize);

			frame.CharacterSpacing = frame.CharacterSpacing * widthFactor;
			frame.LineSpacing = frame.LineSpacing * heightFactor;

			config.FontSizeMode = FontSizeMode.WidthHeight;
			config.AutoReduce = AutoReduce.Off;

			autoSizeRectangle = DrawTextStandard(g, unit, standardSizeRectangle, text, frame, font, shadow, config, beDraw);
			return autoSizeRectangle;
		}

		/// <summary>
		/// Draws a two-part name on one line with a GDI+ font, using the balance spacing from
		/// spaceFactor. The setup, transforms and drawing follow DrawTextStandard; only the layout
		/// comes from CreateLineTextName. Requires a Graphics and throws InvalidOperationException
		/// otherwise.
		/// </summary>
		public GSCore.Common.RectD DrawName(GSCore.Common.RectD rect, string[] name, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameSpaceFactor spaceFactor, bool beDraw)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			Graphics graphics = this.Graphics;

			if (graphics == null)
			{
				throw new InvalidOperationException();
			}

			UnitType unit = this.RenderUnit;

			DrawTextFrame(graphics, unit, rect, frame);

			RectangleF drawingRectangle = ToRect(unit, rect);

			FontFamily fontFamily = GetFontFamily(font.Name) as FontFamily;
			FontStyle fontStyle = ToFontStyle(font.Style);

			if (fontFamily == null)
			{
				return autoSizeRectangle;
			}

			if (fontFamily.IsStyleAvailable(fontStyle) == false)
			{
				return autoSizeRectangle;
			}

			System.Drawing.Font drawFont = null;
			float stretchX = 1.0f;
			float stretchY = 1.0f;

			double fontSize = (config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight);
			double fontWidth = (config.FontSizeMode == FontSizeMode.Size) ? fontSize : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2);

			drawFont = new System.Drawing.Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
			stretchX = Convert.ToSingle(fontWidth / fontSize);

			TextDirection direction = frame.Direction;

			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

			if (direction == TextDirection.Vertical)
			{
				stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.DirectionVertical;
			}
			else
			{
				stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.DirectionVertical;
			}

			stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

			System.Drawing.Drawing2D.GraphicsState state = null;

			try
			{
				state = graphics.Save();

				switch (direction)
				{
					case TextDirection.Right:
					case TextDirection.Vertical:
						graphics.TranslateTransform(drawingRectangle.Right, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						drawingRectangle.Offset(-drawingRectangle.Right, -drawingRectangle.Top);
						rect.Offset(-rect.Right, -rect.Top);
						break;
					default:
						graphics.TranslateTransform(drawingRectangle.Left, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						drawingRectangle.Offset(-drawingRectangle.Left, -drawingRectangle.Top);
						rect.Offset(-rect.Left, -rect.Top);
						break;
				}

				SetClipRectangle(graphics, drawingRectangle);
				graphics.ScaleTransform(stretchX, stretchY);

				LineCollection lines = CreateLineTextName(graphics, name, drawingRectangle, drawFont, stringFormat, frame, stretchX, stretchY, dataParameter, spaceFactor);

				if (beDraw == true)
				{
					// 座標補正
					rect.Width = rect.Width / stretchX;
					rect.Height = rect.Height / stretchY;

					if (direction != TextDirection.Normal)
					{
						rect.X = -rect.Width;
					}

					// The font size is swapped for the real GDI+ size only for the draw calls, as
					// in DrawTextStandard.
					double fontSizeTmp = font.Size;
					font.Size = UnitTypeConverter.ToValue(font.Unit, UnitType.Point, drawFont.Size);

					if (shadow != null && shadow.Type != TextShadowType.None)
					{
						DrawLineTextShadow(graphics, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
					}

					DrawLineText(graphics, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);

					font.Size = fontSizeTmp;
				}

				autoSizeRectangle = GetBounds(lines, stretchX, stretchY);
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				if (state != null)
					graphics.Restore(state);
			}

			stringFormat.Dispose();
			drawFont.Dispose();

			return autoSizeRectangle;
		}

		/// <summary>
		/// OTF counterpart of the two-part name drawing: the layout comes from
		/// CreateLineTextNameOtf, and the glyphs are drawn with TextOut or as outlines. Only the
		/// frame stroke is drawn, and only when beDraw is true.
		/// </summary>
		public GSCore.Common.RectD DrawNameOtf(GSCore.Common.RectD rect, string[] name, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameSpaceFactor spaceFactor, bool beDraw, bool beOutline)
		{
			GSCore.Common.RectD autoSizeRectangle = GSCore.Common.RectD.Empty;

			Graphics graphics = this.Graphics;

			if (graphics == null)
			{
				throw new InvalidOperationException();
			}

			UnitType unit = this.RenderUnit;

			if (beDraw == true)
			{
				DrawTextFrameFillLess(graphics, unit, rect, frame);
			}

			RectangleF drawingRectangle = ToRect(unit, rect);

			FontFamily fontFamily = GetFontFamily(font.Name) as FontFamily;
			FontStyle fontStyle = ToFontStyle(font.Style);

			float stretchX = 1.0f;
			float stretchY = 1.0f;

			double fontSize = (config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight);
			double fontWidth = (config.FontSizeMode == FontSizeMode.Size) ? fontSize : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2);

			TextDirection direction = frame.Direction;

			double writeAngle = 0;

			System.Drawing.Drawing2D.GraphicsState state = null;

			try
			{
				state = graphics.Save();

				switch (direction)
				{
					case TextDirection.Right:
					case TextDirection.Vertical:
						break;
					default:
						graphics.TranslateTransform(drawingRectangle.Left, drawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						drawingRectangle.Offset(-drawingRectangle.Left, -drawingRectangle.Top);
						rect.Offset(-rect.Left, -rect.Top);
						break;
				}

				SetClipRectangle(graphics, drawingRectangle);
				RectangleF tmpDrawingRectangle = drawingRectangle;
				if (direction != TextDirection.Normal)
				{
					drawingRectangle.Offset(-drawingRectangle.Right, -drawingRectangle.Top);
					rect.Offset(-rect.Right, -rect.Top);
				}
				LineCollection lines = CreateLineTextNameOtf(graphics, unit, name, drawingRectangle, fontSize, fontWidth, frame, font, dataParameter, spaceFactor);

				if (beDraw == true)
				{
					autoSizeRectangle = GetBounds(lines, stretchX, stretchY);

					if (direction != TextDirection.Normal)
					{
						graphics.TranslateTransform(tmpDrawingRectangle.Left + Convert.ToSingle(tmpDrawingRectangle.Width), tmpDrawingRectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						// The measured width is that of the first part only; DrawLineTextOtf uses
						// it to offset vertical glyph positions.
						rect.Width = GetTextSizeOtf(name[0], unit, font, direction, fontSize, fontWidth).Width;
					}

					if (beOutline == false)
					{
						DrawLineTextOtf(graphics, unit, rect, tmpDrawingRectangle.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, writeAngle, lines);
					}
					else
					{
						DrawLineTextOtfOutline(graphics, unit, rect, tmpDrawingRectangle.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, writeAngle, lines, stretchX, stretchY, false);
					}
				}

				autoSizeRectangle = GetBounds(lines, stretchX, stretchY);
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				if (state != null)
					graphics.Restore(state);
			}

			return autoSizeRectangle;
		}

		/// <summary>
		/// Lays a two-part name out as one line, using GDI measurements on g's HDC. The average
		/// character height of the whole name is the unit for all gaps: spacing2 between characters
		/// of the first part, spacing1 after its last character, and spacing3 between characters of
		/// the second part. With balance on, the shorter part uses Factor1 and the longer one
		/// Factor2, and equal lengths both use Factor1. Without balance, only the gap between the
		/// parts is set.
		/// </summary>
		protected LineCollection CreateLineTextNameOtf(Graphics g, UnitType unit, string[] name, RectangleF rectangle, double fontSize, double fontWidth, GSCore.Common.TextFrame frame, GSCore.Common.TextFont font, TextDataParameter dataParameter, NameSpaceFactor spaceFactor)
		{
			string str = name[0] + name[1];

			// Unlike CreateLineTextOtf, this routine uses the device resolution of g instead of a
			// fixed 2400-pixel glyph size.
			double dpiX = g.DpiX;
			double dpiY = g.DpiY;
			double ratio = _viewRatio;

			//フォントの出力サイズをフレーム１ポイントあたりのドット数に換算
			int ph = (int)((fontSize * (dpiX / 72) * ratio) + 0.5);
			int pw = (int)((fontWidth * (dpiX / 72) * ratio) + 0.5);

			if (ph == 0) ph = 1;
			if (pw == 0) pw = 1;

			int textStyle = 0;
			if ((font.Style & GSCommon.FontStyle.Bold) != 0) textStyle |= 1;
			if ((font.Style & GSCommon.FontStyle.Italic) != 0) textStyle |= 2;
			if (frame.Direction == TextDirection.Vertical) textStyle |= 4;

			IntPtr workPtr = g.GetHdc();

			_hFont = OtfSup.CreateFont(workPtr, font.Name, ph, pw, textStyle, 0.0);
			_hFontOld = SelectObject(workPtr, _hFont);

			// 文字の平均の高さを求める
			string workString = str;
			int workLength = workString.Length;

			int readPos;
			int lineCount = 0;

			float averageCharacterHeight = 0.0f;

			// Counts every character of both parts; lineCount holds the number of characters
			// measured, not a number of lines.
			for (readPos = 0; readPos < workLength; )
			{
				int characterLength = 1;

				if (Char.IsSurrogate(workString, readPos))
				{
					characterLength = 2;
				}

				string work = workString.Substring(readPos, characterLength);

				SIZE size = new SIZE();
				size.cx = 0;
				size.cy = 0;

				GetTextExtentPoint32(workPtr, work, LengthB(work), ref size);

				if (frame.Direction == TextDirection.Vertical)
				{
					int temp = size.cx;
					size.cx = size.cy;
					size.cy = temp;
				}

				readPos = readPos + characterLength;

				averageCharacterHeight = averageCharacterHeight + size.cy;
				lineCount = lineCount + 1;
			}

			float offsetY = averageCharacterHeight / lineCount;
			// The average pixel height is converted to layout units like the character sizes:
			// pixels × 25.4 / dpi gives millimetres, then the unit conversion, then division by
			// the ratio.
			offsetY = Convert.ToSingle(UnitTypeConverter.ToValue(unit, UnitType.Millimeter, offsetY * (25.4 / dpiX)) / ratio);

			// それぞれの行の描画位置の先頭を探しておく
			float left = rectangle.Left;
			float top = rectangle.Top;
			float right = rectangle.Right;

			// Line
			LineCollection lines = new LineCollection(frame.Direction, frame.LineAlignment);

			PointF pt = new PointF(left, top);

			switch (frame.Direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					pt.X = right;
					break;
			}

			float spacing1 = 0.0f;
			float spacing2 = 0.0f;
			float spacing3 = 0.0f;

			StringInfo info1 = new StringInfo(name[0]);
			int length1 = info1.LengthInTextElements;

			StringInfo info2 = new StringInfo(name[1]);
			int length2 = info2.LengthInTextElements;

			if (dataParameter.NameBalance.IsBalance == true)
			{
				double characterSpacing1 = dataParameter.NameBalance.CharacterSpacing;
				spacing1 = Convert.ToSingle(offsetY * spaceFactor.Factor0 * characterSpacing1);
				// Example: a first part of 1 character and a second part of 3 give length1 <=
				// length2, so the first part's gaps use Factor1, while the second part, being
				// longer, uses Factor2.
				spacing2 = Convert.ToSingle(offsetY * ((length1 <= length2) ? spaceFactor.Factor1 : spaceFactor.Factor2) * characterSpacing1);
				spacing3 = Convert.ToSingle(offsetY * ((length2 <= length1) ? spaceFactor.Factor1 : spaceFactor.Factor2) * characterSpacing1);
			}
			else
				spacing1 = Convert.ToSingle(offsetY * dataParameter.NameBalance.CharacterSpacing);

			CollectionBase<Character> characters1 = new CollectionBase<Character>();

			// 〜上段〜
			workString = name[0];
			workLength = workString.Length;

			for (readPos = 0; readPos < workLength; )
			{
				int characterLength = 1;

				if (Char.IsSurrogate(workString, readPos))
				{
					characterLength = 2;
				}
				string work = workString.Substring(readPos, characterLength);

				SIZE size = new SIZE();
				size.cx = 0;
				size.cy = 0;

				GetTextExtentPoint32(workPtr, work, LengthB(work), ref size);

				if (frame.Direction == TextDirection.Vertical)
				{
					int temp = size.cx;
					size.cx = size.cy;
					size.cy = temp;
				}

				double width = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cx * (25.4 / dpiX)) / ratio;
				double height = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cy * (25.4 / dpiY)) / ratio;

				RectangleF bounds = new RectangleF(PointF.Empty, new SizeF(Convert.ToSingle(width), Convert.ToSingle(height)));
				bounds.Offset(pt);

				// Character
				characters1.Add(new Character(readPos, characterLength, bounds));

				readPos = readPos + characterLength;
				// length1 counts down the first part's text elements. When it reaches zero, the
				// last character is followed by spacing1, the gap before the second part. With two
				// characters, the first gap is spacing2 and the second is spacing1.
				length1--;

				float spacing = (length1 > 0) ? spacing2 : spacing1;

				switch (frame.Direction)
				{
					case TextDirection.Right:
						pt.X = pt.X - (bounds.Width + spacing);
						break;
					case TextDirection.Vertical:
						pt.Y = pt.Y + bounds.Height + spacing;
						break;
					default:
						pt.X = pt.X + bounds.Width + spacing;
						break;
				}
			}

			// 〜下段〜
			int start = readPos;
			// start is the first part's length in UTF-16 units, so the second part's characters
			// index into the joined string str that the Line holds.
			workString = name[1];
			workLength = workString.Length;

			for (readPos = 0; readPos < workLength; )
			{
				int characterLength = 1;

				if (Char.IsSurrogate(workString, readPos))
				{
					characterLength = 2;
				}
				string work = workString.Substring(readPos, characterLength);

				SIZE size = new SIZE();
				size.cx = 0;
				size.cy = 0;

				GetTextExtentPoint32(workPtr, work, LengthB(work), ref size);

				if (frame.Direction == TextDirection.Vertical)
				{
					int temp = size.cx;
					size.cx = size.cy;
					size.cy = temp;
				}

				double width = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cx * (25.4 / dpiX)) / ratio;
				double height = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cy * (25.4 / dpiY)) / ratio;

				RectangleF bounds = new RectangleF(PointF.Empty, new SizeF(Convert.ToSingle(width), Convert.ToSingle(height)));
				bounds.Offset(pt);

				// Character
				characters1.Add(new Character(start + readPos, characterLength, bounds));

				readPos = readPos + characterLength;

				switch (frame.Direction)
				{
					case TextDirection.Right:
						pt.X = pt.X - (bounds.Width + spacing3);
						break;
					case TextDirection.Vertical:
						pt.Y = pt.Y + bounds.Height + spacing3;
						break;
					default:
						pt.X = pt.X + bounds.Width + spacing3;
						break;
				}
			}

			// Line
			Line line1 = new Line(str, characters1, rectangle, 1.0f, 1.0f, frame.Direction, frame.TextAlignment, frame.Mergin);
			lines.Add(line1);

			// 全体位置合わせ
			lines.SetLineAlignment(rectangle, 1.0f, 1.0f, frame.Mergin);

			// Same release order as in CreateLineTextOtf: the old font goes back, the new font is
			// deleted, then the HDC is released.
			SelectObject(workPtr, _hFontOld);
			DeleteObject(_hFont);
			g.ReleaseHdc(workPtr);

			return lines;
		}

		/// <summary>
		/// Fills and strokes the frame rectangle with GDI+. ToPen receives the frame rectangle
		/// grown by half the stroke width on each side, but the rectangle drawn is the frame
		/// itself. A null brush or pen skips that part, and both are disposed whatever happens.
		/// </summary>
		private void DrawTextFrame(Graphics g, UnitType unit, GSCore.Common.RectD rect, GSCore.Common.TextFrame frame)
		{
			RectangleF drawingRectangle = ToRect(unit, rect);

			System.Drawing.Brush brush = ToBrush(unit, rect, frame.Fill);

			GSCore.Common.RectD strokeRectangle = rect;
			strokeRectangle.Inflate(frame.Stroke.Width / 2.0, frame.Stroke.Width / 2.0);

			System.Drawing.Pen pen = ToPen(unit, strokeRectangle, frame.Stroke);

			try
			{
				if (brush != null)
				{
					g.FillRectangle(brush, drawingRectangle);
				}

				if (pen != null)
				{
					g.DrawRectangle(pen, drawingRectangle.X, drawingRectangle.Y, drawingRectangle.Width, drawingRectangle.Height);
				}
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				if (brush != null)
				{
					brush.Dispose();
				}

				if (pen != null)
				{
					pen.Dispose();
				}
			}
		}

		/// <summary>
		/// Stroke-only version of DrawTextFrame, used by DrawTextStandardOtf and DrawNameOtf.
		/// </summary>
		private void DrawTextFrameFillLess(Graphics g, UnitType unit, GSCore.Common.RectD rect, GSCore.Common.TextFrame frame)
		{
			RectangleF drawingRectangle = ToRect(unit, rect);

			GSCore.Common.RectD strokeRectangle = rect;
			strokeRectangle.Inflate(frame.Stroke.Width / 2.0, frame.Stroke.Width / 2.0);

			System.Drawing.Pen pen = ToPen(unit, strokeRectangle, frame.Stroke);

			try
			{
				if (pen != null)
				{
					g.DrawRectangle(pen, drawingRectangle.X, drawingRectangle.Y, drawingRectangle.Width, drawingRectangle.Height);
				}
			}
			catch (Exception ex)
			{
				GSCore.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
			}
			finally
			{
				if (pen != null)
				{
					pen.Dispose();
				}
			}
		}

		/// <summary>
		/// GDI+ auto-reduce: measures the longest line at the configured size and shrinks the
		/// spacing or font width by the same rules as the OTF version. It then builds the final
		/// font and returns it through drawFont, translates, clips and scales g, and lays the text
		/// out. The caller's frame receives any changed character spacing. The caller owns g's
		/// saved state and the new font.
		/// </summary>
		private LineCollection CreateAutoReduceLineText(ref Graphics g, UnitType unit, ref GSCore.Common.RectD rect, string text, FontFamily fontFamily, FontStyle fontStyle, out System.Drawing.Font drawFont, StringFormat stringFormat, GSCore.Common.TextFont font, GSCore.Common.TextFrame frame, TextConfig config, ref float stretchX, ref float stretchY)
		{
			RectangleF rectangle = ToRect(unit, rect);

			stretchX = 1.0f;
			stretchY = 1.0f;

			double fontSize = (config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight);
			double fontWidth = (config.FontSizeMode == FontSizeMode.Size) ? fontSize : UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2);

			float frameLength = (frame.Direction == TextDirection.Normal) ? rectangle.Width : rectangle.Height;

			if (frame.Direction == TextDirection.Normal)
			{
				frameLength -= (float)frame.Mergin.Left + (float)frame.Mergin.Right;
			}
			else
			{
				frameLength -= (float)frame.Mergin.Top + (float)frame.Mergin.Bottom;
			}

			TextFrame frame2 = frame.Clone();
			frame2.TextAlignment = TextAlignment.Leading;

			// Measured with frame2, so the Leading alignment and the spacing trials don't touch
			// the caller's frame until a result is chosen.
			float maxLength = GetMaxLineLength(g, text, stringFormat, fontFamily, fontStyle, rectangle, frame2, fontWidth, fontSize, config.FrameSizeToCharaSize);
			float reducedLength = 0.0f;
			bool isFit = false;

			if (frameLength < maxLength)
			{
				isFit = false;

				if (frame2.CharacterSpacing > 0)
				{
					frame2.CharacterSpacing = 0;
					reducedLength = GetMaxLineLength(g, text, stringFormat, fontFamily, fontStyle, rectangle, frame2, fontWidth, fontSize, config.FrameSizeToCharaSize);

					if (reducedLength <= frameLength)
					{
						float spacingFactor = (frameLength - reducedLength) / (maxLength - reducedLength);
						frame2.CharacterSpacing = frame.CharacterSpacing * spacingFactor;
						reducedLength = GetMaxLineLength(g, text, stringFormat, fontFamily, fontStyle, rectangle, frame2, fontWidth, fontSize, config.FrameSizeToCharaSize);
						frame.CharacterSpacing = frame2.CharacterSpacing;
						isFit = true;
					}
				}

				if (isFit == false)
				{
					reducedLength = GetMaxLineLength(g, text, stringFormat, fontFamily, fontStyle, rectangle, frame2, fontWidth, fontSize, config.FrameSizeToCharaSize);

					// Same reduction as in CreateAutoReduceLineTextOtf: for normal text the width
					// shrinks, for vertical text the size shrinks, and the other dimension is tied
					// to it once the factor passes the minimum ratio.
					double factor = frameLength / reducedLength;
					double minimumRatio = EvvoDex.Template.Properties.Settings.Default.FontFlatRatio_Minimum;
					double minimumSize = UnitTypeConverter.ToValue(UnitType.Point, GSCommon.ConfigSettings.TextFont.DefaultUnit, GSCommon.ConfigSettings.TextFont.MinimumSize);

					if (frame2.Direction == TextDirection.Normal)
					{
						fontWidth = fontWidth * factor;

						if (factor < minimumRatio)
						{
							fontSize = fontWidth * 2;
						}
					}
					else
					{
						fontSize = fontSize * factor;

						if (factor < minimumRatio)
						{
							fontWidth = fontSize / minimumRatio;
						}
					}

					if (fontSize < minimumSize)
					{
						double aspect = fontWidth / fontSize;
						fontSize = minimumSize;
						fontWidth = aspect * fontSize;
					}

					frame.CharacterSpacing = frame2.CharacterSpacing;
				}
			}

			drawFont = new System.Drawing.Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
			stretchX = Convert.ToSingle(fontWidth / fontSize);

			TextDirection direction = frame.Direction;
			double characterSpacing = frame.GetCharacterSpacing(this.OutputUnit);
			double lineSpacing = frame.GetLineSpacing(this.OutputUnit);

			if (direction == TextDirection.Normal)
			{
				characterSpacing = characterSpacing / stretchX;
			}
			else
			{
				lineSpacing = lineSpacing / stretchY;
			}

			float fCharacterSpacing = Convert.ToSingle(characterSpacing);
			float fLineSpacing = Convert.ToSingle(lineSpacing);

			if (direction == TextDirection.Vertical)
			{
				// 縦書きの場合は、文字間／行間を入れ替える
				float tmp = fCharacterSpacing;
				fCharacterSpacing = fLineSpacing;
				fLineSpacing = tmp;
			}

			switch (direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					g.TranslateTransform(rectangle.Right, rectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					rectangle.Offset(-rectangle.Right, -rectangle.Top);
					rect.Offset(-rect.Right, -rect.Top);
					break;
				default:
					g.TranslateTransform(rectangle.Left, rectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					rectangle.Offset(-rectangle.Left, -rectangle.Top);
					rect.Offset(-rect.Left, -rect.Top);
					break;
			}

			// Unlike the OTF version, the clip is always set here.
			SetClipRectangle(g, rectangle);
			g.ScaleTransform(stretchX, stretchY);

			return CreateLineTextE(g, text, rectangle, drawFont, stringFormat, frame, stretchX, stretchY, fCharacterSpacing, fLineSpacing, config.FrameSizeToCharaSize);
		}

		/// <summary>
		/// Lays the text out with a temporary font and stretch inside a saved state, and returns
		/// the longest line along the writing direction multiplied back by the stretch. Example: a
		/// longest line of 50 layout units with fontWidth 8 and fontSize 10, a stretch of 0.8,
		/// returns 40.
		/// </summary>
		private float GetMaxLineLength(Graphics g, string text, StringFormat stringFormat, FontFamily fontFamily, FontStyle fontStyle, RectangleF rectangle, GSCore.Common.TextFrame frame, double fontWidth, double fontSize, bool FrameSizeToCharaSize)
		{
			System.Drawing.Font drawFont = new System.Drawing.Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);

			float stretchX = Convert.ToSingle(fontWidth / fontSize);
			float stretchY = 1.0f;

			double characterSpacing = frame.GetCharacterSpacing(this.OutputUnit);
			double lineSpacing = frame.GetLineSpacing(this.OutputUnit);

			if (frame.Direction == TextDirection.Normal)
			{
				characterSpacing = characterSpacing / stretchX;
			}
			else
			{
				lineSpacing = lineSpacing / stretchY;
			}

			float fCharacterSpacing = Convert.ToSingle(characterSpacing);
			float fLineSpacing = Convert.ToSingle(lineSpacing);

			if (frame.Direction == TextDirection.Vertical)
			{
				// 縦書きの場合は、文字間／行間を入れ替える
				float tmp = fCharacterSpacing;
				fCharacterSpacing = fLineSpacing;
				fLineSpacing = tmp;
			}

			System.Drawing.Drawing2D.GraphicsState state = g.Save();

			switch (frame.Direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					g.TranslateTransform(rectangle.Right, rectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					rectangle.Offset(-rectangle.Right, -rectangle.Top);
					break;
				default:
					g.TranslateTransform(rectangle.Left, rectangle.Top, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					rectangle.Offset(-rectangle.Left, -rectangle.Top);
					break;
			}

			g.ScaleTransform(stretchX, stretchY);

			LineCollection lines = CreateLineTextE(g, text, rectangle, drawFont, stringFormat, frame, stretchX, stretchY, fCharacterSpacing, fLineSpacing, FrameSizeToCharaSize);

			float maxLength = 0.0f;

			foreach (Line line in lines)
			{
				float length = (frame.Direction == TextDirection.Normal) ? line.Bounds.Width : line.Bounds.Height;

				if (maxLength < length)
				{
					maxLength = length;
				}
			}

			// The transform is restored and the temporary font disposed before returning, so
			// measuring leaves g unchanged.
			g.Restore(state);
			drawFont.Dispose();

			if (frame.Direction == TextDirection.Normal)
			{
				maxLength = maxLength * stretchX;
			}
			else
			{
				maxLength = maxLength * stretchY;
			}

			return maxLength;
		}

		/// <summary>
		/// Clamps a point value to the configured font size range. Widths use half the range, since
		/// widths here are half-width measures: with a range of 4 to 200 pt, widths are kept
		/// between 2 and 100 pt.
		/// </summary>
		private double LimitFontSize(double ptValue, bool isHeight)
		{
			double minimumSize = UnitTypeConverter.ToValue(UnitType.Point, GSCommon.ConfigSettings.TextFont.DefaultUnit, GSCommon.ConfigSettings.TextFont.MinimumSize);
			double maximumSize = UnitTypeConverter.ToValue(UnitType.Point, GSCommon.ConfigSettings.TextFont.DefaultUnit, GSCommon.ConfigSettings.TextFont.MaximumSize);

			if (isHeight == false)
			{
				minimumSize = minimumSize / 2.0;
				maximumSize = maximumSize / 2.0;
			}

			if (ptValue < minimumSize)
			{
				ptValue = minimumSize;
			}
			else if (ptValue > maximumSize)
			{
				ptValue = maximumSize;
			}

			return ptValue;
		}

		/// <summary>
		/// GDI+ layout with wrapping. Each character is measured on its own with
		/// MeasureCharacterRanges and placed after the previous one. A new line starts at each
		/// newline from GetTargetString. When wrapping is on, a line also breaks where the next
		/// character would cross the margin-reduced edge. Character indexes stay relative to
		/// lineText, so a wrapped row is a Line holding the whole lineText but only its own
		/// characters.
		/// </summary>
		protected LineCollection CreateLineTextE(Graphics g, string text, RectangleF rectangle, System.Drawing.Font drawFont, StringFormat stringFormat, GSCore.Common.TextFrame frame, float stretchX, float stretchY, float spaceX, float spaceY, bool FrameSizeToCharaSize)
		{
			int first = 0;
			int length = 0;
			string lineText;
			string newLine = Environment.NewLine;

			// Without the leading space, GetTargetString would skip a leading newline and the
			// first blank line would be lost; with it, the first line is a single space.
			if (text.StartsWith(newLine))
			{
				text = " " + text;
			}

			CharacterRange[] range = new CharacterRange[] { new CharacterRange(0, 1) };
			// The measuring box is the size of the whole text with its height doubled, swapped for
			// vertical text; every single-character measurement uses it.
			RectangleF boundary = new RectangleF(PointF.Empty, MeasureString(g, text, drawFont));
			boundary.Height = boundary.Height * 2.0f;

			if (frame.Direction == TextDirection.Vertical)
			{
				float tmp = boundary.Width;
				boundary.Width = boundary.Height;
				boundary.Height = tmp;

				tmp = boundary.X;
				boundary.X = boundary.Y;
				boundary.Y = tmp;
			}

			float left = rectangle.Left;
			float top = rectangle.Top;
			float right = rectangle.Right;
			float bottom = rectangle.Bottom;

			LineCollection lines = new LineCollection(frame.Direction, frame.LineAlignment);

			right -= (float)frame.Mergin.Left;
			right -= (float)frame.Mergin.Right;
			bottom -= (float)frame.Mergin.Top;
			bottom -= (float)frame.Mergin.Bottom;

			// 余白設定によって描画できない場合は、処理を抜けます。
			if (FrameSizeToCharaSize == false)
			{
				// When FrameSizeToCharaSize is set, the layout continues even if the margins
				// exceed the frame.
				if (rectangle.Width < frame.Mergin.Left + frame.Mergin.Right)
				{
					return lines;
				}

				if (rectangle.Height < frame.Mergin.Top + frame.Mergin.Bottom)
				{
					return lines;
				}
			}

			PointF pt = new PointF(left, top);

			switch (frame.Direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					pt.X = rectangle.Right;
					break;
			}

			// The line pitch is the font's line height plus the spacing across lines, which is
			// spaceX for vertical text after the caller's swap.
			float lineHeight = drawFont.GetHeight(g);

			switch (frame.Direction)
			{
				case TextDirection.Vertical:
					lineHeight = lineHeight + spaceX;
					break;
				default:
					lineHeight = lineHeight + spaceY;
					break;
			}

			while (first < text.Length)
			{
				// GetTargetString sets roopContinue when it has only stepped past a newline; the
				// loop then reads again from the new position.
				bool roopContinue = false;

				lineText = GetTargetString(text, ref first, ref length, ref roopContinue);

				if (roopContinue == true)
				{
					continue;
				}

				first = first + length;

				CollectionBase<Character> characters = new CollectionBase<Character>();

				int readPos = 0;

				while (readPos < lineText.Length)
				{
					int characterLength = 1;

					if (Char.IsSurrogate(lineText, readPos))
					{
						characterLength = 2;
					}

					string work = string.Empty;

					// A line that is only a newline is measured as a space, so a blank line still
					// gets a height.
					if (lineText != newLine)
					{
						work = lineText.Substring(readPos, characterLength);
					}
					else
					{
						work = " ";
					}

					range[0].First = 0;
					range[0].Length = characterLength;

					stringFormat.SetMeasurableCharacterRanges(range);
					Region region = MeasureCharacterRanges(g, work, drawFont, boundary, stringFormat)[0];

					RectangleF bounds = region.GetBounds(g);
					region.Dispose();

					// A row always keeps at least one character, so a character wider than the
					// frame sits alone on its row. Right-to-left text never wraps.
					if (characters.Count > 0 && frame.Wrapping != GSCommon.TextWrapping.NoWrap)
					{
						switch (frame.Direction)
						{
							case TextDirection.Right:
								break;
							case TextDirection.Vertical:
								if ((pt.Y + bounds.Height) * stretchY > bottom)
								{
									Line line = new Line(lineText, characters, rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment, frame.Mergin);
									lines.Add(line);

									characters = new CollectionBase<Character>();
									pt.X = pt.X - lineHeight;
									pt.Y = top;
								}
								break;
							default:
								// The 0.001 tolerance stops float rounding from wrapping a
								// character that ends exactly on the edge. Positions are
								// multiplied by stretchX because they are in pre-scale units while
								// right is not.
								if ((pt.X + bounds.Width) * stretchX > right && (pt.X + bounds.Width) * stretchX - right > 0.001)
								{
									Line line = new Line(lineText, characters, rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment, frame.Mergin);
									lines.Add(line);

									characters = new CollectionBase<Character>();
									pt.X = left;
									pt.Y = pt.Y + lineHeight;
								}
								break;
						}
					}

					// Bounds are measured at the origin of the measuring box and then moved to the
					// current pen position.
					bounds.Offset(pt);

					characters.Add(new Character(readPos, characterLength, bounds));

					readPos = readPos + characterLength;

					switch (frame.Direction)
					{
						case TextDirection.Right:
							pt.X = pt.X - (bounds.Width + spaceX);
							break;
						case TextDirection.Vertical:
							pt.Y = pt.Y + bounds.Height + spaceY;
							break;
						default:
							pt.X = pt.X + bounds.Width + spaceX;
							break;
					}
				}

				// The last row of each newline-separated line, or the whole line when it didn't
				// wrap, is added here.
				Line lastLine = new Line(lineText, characters, rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment, frame.Mergin);
				lines.Add(lastLine);

				switch (frame.Direction)
				{
					case TextDirection.Right:
						pt.X = right;
						pt.Y = pt.Y + lineHeight;
						break;
					case TextDirection.Vertical:
						pt.X = pt.X - lineHeight;
						pt.Y = top;
						break;
					default:
						pt.X = left;
						pt.Y = pt.Y + lineHeight;
						break;
				}
			}

			// Alignment shifts the finished lines inside the frame using the same stretch factors.
			lines.SetLineAlignment(rectangle, stretchX, stretchY, frame.Mergin);

			return lines;
		}

		/// <summary>
		/// Returns the next line of text starting at first, and sets length to how far the caller
		/// should advance past it. A blank line comes back as Environment.NewLine. Trace with CR
		/// LF: for A, newline, B, the first call returns A with length 1. The second call sees a
		/// leading newline, finds no further one, and returns B with length 3, so first ends at 4.
		/// </summary>
		private string GetTargetString(string text, ref int first, ref int length, ref bool roopContinue)
		{
			string target;
			string work = string.Empty;
			int newLineLength = Environment.NewLine.Length;

			target = text.Substring(first);
			length = target.IndexOf(Environment.NewLine);

			if (length < 0)
			{
				length = target.Length;
			}
			else if (length == 0 && target == Environment.NewLine)
			{
				// Only a newline is left. It is returned as one blank line, so a trailing newline
				// produces an empty last row.
				target = Environment.NewLine;
				length = target.Length;
			}
			else if (length == 0 && target != Environment.NewLine)
			{
				int next = target.IndexOf(Environment.NewLine, newLineLength);

				// Two newlines in a row: the first is consumed and a blank line is returned, so A,
				// newline, newline, B gives the lines A, blank, B.
				if (next == newLineLength)
				{
					work = Environment.NewLine;
				}
				else if (next == -1)
				{
					// No further newline: the rest of the text after the newline is the line, and
					// length covers the newline as well.
					work = target.Substring(newLineLength, target.Length - newLineLength);
				}
				else
				{
					// A line followed by another newline: this call only steps past the leading
					// newline and asks the caller to call again, and the next call returns the
					// line through the last branch.
					first = first + newLineLength;
					roopContinue = true;
					return target;
				}

				target = work;

				if (target != Environment.NewLine)
				{
					length = target.Length + newLineLength;
				}
				else
				{
					length = target.Length;
				}
			}
			else
			{
				// Text before the next newline; length stops at the newline, so the next call sees
				// it at its start.
				target = text.Substring(first, length);
			}

			return target;
		}

		/// <summary>
		/// イメージ版TextBox１行を表示する
		/// </summary>
		/// <remarks>
		/// イメージ版TextBox用
		/// 全角文字混在
		/// プロポーショナル
		/// スペース圧縮
		/// 
		///  ・２文字系（名前向け）
		/// </remarks>
		protected LineCollection CreateLineTextName(Graphics g, string[] name, RectangleF rectangle, Font drawFont, StringFormat stringFormat, TextFrame frame, float stretchX, float stretchY, TextDataParameter dataParameter, NameSpaceFactor spaceFactor)
		{
			// GDI+ counterpart of CreateLineTextNameOtf. Every character is measured with
			// MeasureCharacterRanges, the average character height scaled by stretchY is the
			// spacing unit, and both parts go into a single Line over the joined string.
			string str = name[0] + name[1];

			// RangeをもとにしてRegionを作成する
			CharacterRange[] range = new CharacterRange[] { new CharacterRange(0, 1) };
			// Regionで描画に使う矩形の基本形みたいなもの
			RectangleF boundary = new RectangleF(PointF.Empty, MeasureString(g, str, drawFont));

			// 文字の平均の高さを求める
			string workString = str;
			int workLength = workString.Length;

			int readPos;
			int lineCount = 0;

			float averageCharacterHeight = 0.0f;

			for (readPos = 0; readPos < workLength; )
			{
				int characterLength = 1;

				if (Char.IsSurrogate(workString, readPos))
				{
					characterLength = 2;
				}

				string work = workString.Substring(readPos, characterLength);

				range[0].First = 0;
				range[0].Length = characterLength;

				stringFormat.SetMeasurableCharacterRanges(range);
				Region region = MeasureCharacterRanges(g, work, drawFont, boundary, stringFormat)[0];

				RectangleF bounds = region.GetBounds(g);
				region.Dispose();

				readPos = readPos + characterLength;

				averageCharacterHeight = averageCharacterHeight + bounds.Height;
				lineCount = lineCount + 1;
			}

			float offsetY = averageCharacterHeight / lineCount;
			// offsetY is in the same pre-scale units as the character bounds, scaled by stretchY.
			offsetY = stretchY * offsetY;

			// ------------------------------------------------------------

			// それぞれの行の描画位置の先頭を探しておく
			float left = rectangle.Left;
			float top = rectangle.Top;
			float right = rectangle.Right;

			// Line
			LineCollection lines = new LineCollection(frame.Direction, frame.LineAlignment);

			PointF pt = new PointF(left, top);

			switch (frame.Direction)
			{
				case TextDirection.Right:
				case TextDirection.Vertical:
					pt.X = rectangle.Right;
					break;
			}

			float spacing1 = 0.0f;
			float spacing2 = 0.0f;
			float spacing3 = 0.0f;

			StringInfo info1 = new StringInfo(name[0]);
			int length1 = info1.LengthInTextElements;

			StringInfo info2 = new StringInfo(name[1]);
			int length2 = info2.LengthInTextElements;

			// Same spacing rule as in CreateLineTextNameOtf, but the unit is the average height
			// from the GDI+ measurement.
			if (dataParameter.NameBalance.IsBalance == true)
			{
				double characterSpacing1 = dataParameter.NameBalance.CharacterSpacing;
				spacing1 = Convert.ToSingle(offsetY * spaceFactor.Factor0 * characterSpacing1);
				spacing2 = Convert.ToSingle(offsetY * ((length1 <= length2) ? spaceFactor.Factor1 : spaceFactor.Factor2) * characterSpacing1);
				spacing3 = Convert.ToSingle(offsetY * ((length2 <= length1) ? spaceFactor.Factor1 : spaceFactor.Factor2) * characterSpacing1);
			}
			else
				spacing1 = Convert.ToSingle(offsetY * dataParameter.NameBalance.CharacterSpacing);

			CollectionBase<Character> characters1 = new CollectionBase<Character>();

			// 〜上段〜
			workString = name[0];
			workLength = workString.Length;

			for (readPos = 0; readPos < workLength; )
			{
				int characterLength = 1;

				if (Char.IsSurrogate(workString, readPos))
				{
					characterLength = 2;
				}
				string work = workString.Substring(readPos, characterLength);

				range[0].First = 0;
				range[0].Length = characterLength;

				stringFormat.SetMeasurableCharacterRanges(range);
				Region region = MeasureCharacterRanges(g, work, drawFont, boundary, stringFormat)[0];

				RectangleF bounds = region.GetBounds(g);
				region.Dispose();

				bounds.Offset(pt);

				// Character
				characters1.Add(new Character(readPos, characterLength, bounds));

				readPos = readPos + characterLength;
				length1--;

				float spacing = (length1 > 0) ? spacing2 : spacing1;

				switch (frame.Direction)
				{
					case TextDirection.Right:
						pt.X = pt.X - bounds.Width - spacing;
						break;
					case TextDirection.Vertical:
						pt.Y = pt.Y + bounds.Height + spacing;
						break;
					default:
						pt.X = pt.X + bounds.Width + spacing;
						break;
				}
			}

			// 〜下段〜
			int start = readPos;
			workString = name[1];
			workLength = workString.Length;

			for (readPos = 0; readPos < workLength; )
			{
				int characterLength = 1;

				if (Char.IsSurrogate(workString, readPos))
				{
					characterLength = 2;
				}
				string work = workString.Substring(readPos, characterLength);

				range[0].First = 0;
				range[0].Length = characterLength;

				stringFormat.SetMeasurableCharacterRanges(range);
				Region region = MeasureCharacterRanges(g, work, drawFont, boundary, stringFormat)[0];

				RectangleF bounds = region.GetBounds(g);
				region.Dispose();

				bounds.Offset(pt);

				// Character
				characters1.Add(new Character(start + readPos, characterLength, bounds));

				readPos = readPos + characterLength;

				switch (frame.Direction)
				{
					case TextDirection.Right:
						pt.X = pt.X - bounds.Width - spacing3;
						break;
					case TextDirection.Vertical:
						pt.Y = pt.Y + bounds.Height + spacing3;
						break;
					default:
						pt.X = pt.X + bounds.Width + spacing3;
						break;
				}
			}

			// Line
			Line line1 = new Line(str, characters1, rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment, frame.Mergin);
			lines.Add(line1);

			// 全体位置合わせ
			lines.SetLineAlignment(rectangle, stretchX, stretchY, frame.Mergin);

			return lines;
		}

		/// <summary>
		/// Unions the line bounds and scales only the width and height by the stretch factors; the
		/// position stays in layout units. Lines spanning 0 to 50 by 0 to 12 with stretchX 0.8 give
		/// a 40 by 12 rectangle at the same origin.
		/// </summary>
		private GSCore.Common.RectD GetBounds(LineCollection lines, float stretchX, float stretchY)
		{
			GSCore.Common.RectD bounds = GSCore.Common.RectD.Empty;

			foreach (Line line in lines)
			{
				if (bounds.IsEmpty == true)
				{
					bounds = new GSCore.Common.RectD(line.Bounds.Left, line.Bounds.Top, line.Bounds.Width, line.Bounds.Height);
				}
				else
				{
					bounds.Union(new GSCore.Common.RectD(line.Bounds.Left, line.Bounds.Top, line.Bounds.Width, line.Bounds.Height));
				}
			}

			bounds.Width = bounds.Width * stretchX;
			bounds.Height = bounds.Height * stretchY;

			return bounds;
		}

		/// <summary>
		/// Draws laid-out characters with TextOut on g's HDC. Device coordinates come from each
		/// character's bounds plus the translation of g's world transform, scaled by dpi and the
		/// view ratio. A rectangular clip path limits the output to the frame. The font fill must
		/// be a solid brush, because it is cast to SolidBrush for the text colour.
		/// </summary>
		protected void DrawLineTextOtf(Graphics g, UnitType unit, GSCore.Common.RectD rect, double frmWidth, double fontSize, double fontWidth, TextFrame frame, TextConfig config, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, FontStyle fontStyle, double ang, LineCollection lines)
		{
			double ratio = _viewRatio;
			double dpiX = g.DpiX;
			double dpiY = g.DpiY;

			//フォントの出力サイズをフレーム１ポイントあたりのドット数に換算
			int ph = (int)((fontSize * (dpiY / 72) * ratio) + 0.5);
			int pw = (int)((fontWidth * (dpiX / 72) * ratio) + 0.5);

			if (ph == 0) ph = 1;
			if (pw == 0) pw = 1;

			// Elements[4] and Elements[5] are the translation of g's transform. TextOut works in
			// the HDC's device coordinates, so this translation is added to each position by hand.
			GSCommon.SizeD offset = new GSCommon.SizeD(g.Transform.Elements[4] / ratio, g.Transform.Elements[5] / ratio);

			//SetFont処理
			int textStyle = 0;
			if ((font.Style & GSCommon.FontStyle.Bold) != 0) textStyle |= 1;
			if ((font.Style & GSCommon.FontStyle.Italic) != 0) textStyle |= 2;
			if (frame.Direction == TextDirection.Vertical) textStyle |= 4;

			IntPtr workPtr = g.GetHdc();

			_hFont = OtfSup.CreateFont(workPtr, font.Name, ph, pw, textStyle, ang);
			_hFontOld = SelectObject(workPtr, _hFont);
			// SaveDC is called before the clip path so that RestoreDC below removes the clip
			// again.
			int ret = SaveDC(workPtr);

			bool result = false;

			double frameOffset = 0;

			if (frame.Direction == TextDirection.Vertical)
			{
				// For vertical text the origin is the frame's right edge, so the clip starts one
				// frame width to the left of it.
				frameOffset = -frmWidth;
			}

			int clipLeft = (int)System.Math.Round(UnitTypeConverter.ToValue(UnitType.Millimeter, unit, offset.Width + frameOffset) / (25.4 / dpiX) * ratio);
			int clipTop = (int)System.Math.Round(UnitTypeConverter.ToValue(UnitType.Millimeter, unit, offset.Height) / (25.4 / dpiY) * ratio);
			int clipRight = (int)System.Math.Round(UnitTypeConverter.ToValue(UnitType.Millimeter, unit, offset.Width + frmWidth + frameOffset) / (25.4 / dpiX) * ratio);
			int clipBottom = (int)System.Math.Round(UnitTypeConverter.ToValue(UnitType.Millimeter, unit, offset.Height + rect.Height) / (25.4 / dpiY) * ratio);

			result = BeginPath(workPtr);

			if (result)
			{
				// The rectangle becomes the path that SelectClipPath intersects with the existing
				// clip; if BeginPath fails, the text is drawn without this clip.
				Rectangle(workPtr, clipLeft, clipTop, clipRight, clipBottom);
				EndPath(workPtr);
				SelectClipPath(workPtr, RGN_AND);
			}

			GSCore.Common.SolidBrush brush = (GSCore.Common.SolidBrush)font.Fill;
			GSCore.Common.Color col = brush.Color;

			byte R = col.R;
			byte G = col.G;
			byte B = col.B;
			// Builds a COLORREF with red in the low byte and blue in the high byte: R 255, G 128
			// and B 0 give 255 + 32768 = 33023.
			int colo = R + G * 256 + B * 256 * 256;
			int ret_color = SetTextColor(workPtr, colo);
			int oldBkMode = SetBkMode(workPtr, TRANSPARENT);

			foreach (Line line in lines)
			{
				string text = line.Text;
				CollectionBase<Character> characters = line.Characters;

				for (int i = 0; i < characters.Count; i++)
				{
					Character character = characters[i];

					CharacterRange range = character.Range;
					PointF pos = character.Bounds.Location;

					double refWidth = 0;

					if (frame.Direction == TextDirection.Vertical) refWidth = rect.Width + frame.Mergin.Left + frame.Mergin.Right;  //縦書きの場合、枠の差分を計算して描画座標を調整する

					int x = (int)System.Math.Round((UnitTypeConverter.ToValue(UnitType.Millimeter, unit, pos.X + offset.Width) + refWidth) / (25.4 / dpiX) * ratio);
					int y = (int)System.Math.Round(UnitTypeConverter.ToValue(UnitType.Millimeter, unit, pos.Y + offset.Height) / (25.4 / dpiY) * ratio);

					string outStr = text.Substring(range.First, range.Length);

					// Each character is drawn separately at its own laid-out position, so the
					// spacing and balance gaps from the layout are kept.
					TextOut(workPtr, x, y, outStr, LengthB(outStr));
				}
			}

			// The background mode and text colour are put back before RestoreDC. The path is then
			// discarded and the font released in the same order as in the layout routines.
			SetBkMode(workPtr, oldBkMode);
			SetTextColor(workPtr, ret_color);

			//パスのクリップ処理の後処理
			if (result) AbortPath(workPtr);
			RestoreDC(workPtr, ret);

			//テキスト描画の後処理
			SelectObject(workPtr, _hFontOld);
			DeleteObject(_hFont);

			g.ReleaseHdc(workPtr);
		}

		/// <summary>
		/// Traces each laid-out character as a glyph outline on a scratch 1 by 1 bitmap DC at g's
		/// resolution. The collected paths are then filled on g with the font's fill, so any brush
		/// type, gradients included, can paint the text. Positions and the font width are divided
		/// by the stretch factors, because g already carries that scale in the auto-reduce path.
		/// </summary>
		protected void DrawLineTextOtfOutline(Graphics g, UnitType unit, GSCore.Common.RectD rect, double frmWidth, double fontSize, double fontWidth, TextFrame frame, TextConfig config, GSCore.Common.TextFont font, GSCore.Common.TextShadow shadow, FontStyle fontStyle, double ang, LineCollection lines, float stretchX, float stretchY, bool isAutoReduce)
		{
			double ratio = _viewRatio;
			double dpiX = g.DpiX;
			double dpiY = g.DpiY;

			//フォントの出力サイズをフレーム１ポイントあたりのドット数に換算
			int ph = (int)((fontSize * (dpiY / 72) * ratio) + 0.5);
			int pw = (int)((fontWidth * (dpiX / 72) * ratio / stretchX) + 0.5); //文字横進拡大の倍率分を補正する

			if (ph == 0) ph = 1;
			if (pw == 0) pw = 1;

			// The translation is taken from g, and GetFontOutline subtracts it again from every
			// outline point, so the paths come back in g's own coordinates.
			GSCommon.SizeD offset = new GSCommon.SizeD(g.Transform.Elements[4] / ratio, g.Transform.Elements[5] / ratio);

			//SetFont処理
			int textStyle = 0;
			if ((font.Style & GSCommon.FontStyle.Bold) != 0) textStyle |= 1;
			if ((font.Style & GSCommon.FontStyle.Italic) != 0) textStyle |= 2;
			if (frame.Direction == TextDirection.Vertical) textStyle |= 4;
			// The scratch DC keeps the path recording off g's HDC; its resolution is set to g's so
			// the pixel sizes match.
			Bitmap Img = new Bitmap(1, 1);
			Img.SetResolution(g.DpiX, g.DpiY);

			System.Drawing.Graphics imgGraph = System.Drawing.Graphics.FromImage(Img);
			IntPtr workPtr = imgGraph.GetHdc();
			_hFont = OtfSup.CreateFont(workPtr, font.Name, ph, pw, textStyle, ang);
			_hFontOld = SelectObject(workPtr, _hFont);
			int ret = SaveDC(workPtr);
			int oldBkMode = SetBkMode(workPtr, TRANSPARENT);

			List<GraphicsPath> pathList = new List<GraphicsPath>();

			foreach (Line line in lines)
			{
				string text = line.Text;
				CollectionBase<Character> characters = line.Characters;

				for (int i = 0; i < characters.Count; i++)
				{
					Character character = characters[i];

					CharacterRange range = character.Range;
					PointF pos = character.Bounds.Location;
					pos.X /= stretchX;
					pos.Y /= stretchY;

					double refWidth = 0;

					if (frame.Direction == TextDirection.Vertical) refWidth = rect.Width + frame.Mergin.Left + frame.Mergin.Right;  //縦書きの場合、枠の差分を計算して描画座標を調整する

					int x = (int)System.Math.Round((UnitTypeConverter.ToValue(UnitType.Millimeter, unit, pos.X + offset.Width) + refWidth) / (25.4 / dpiX) * ratio);
					int y = (int)System.Math.Round(UnitTypeConverter.ToValue(UnitType.Millimeter, unit, pos.Y + offset.Height) / (25.4 / dpiY) * ratio);

					string outStr = text.Substring(range.First, range.Length);

					// Null paths, from a failed BeginPath or from a character with no outline
					// points, are skipped.
					GraphicsPath path = GetFontOutline(workPtr, x, y, outStr, unit, ratio, dpiX, dpiY, offset);
					if (path != null)
					{
						pathList.Add(path);
					}
				}
			}

			SetBkMode(workPtr, oldBkMode);
			RestoreDC(workPtr, ret);

			//テキスト描画の後処理
			SelectObject(workPtr, _hFontOld);
			DeleteObject(_hFont);

			// The scratch DC and bitmap are released before filling, since the paths are already
			// in layout units.
			imgGraph.ReleaseHdc(workPtr);
			imgGraph.Dispose();
			Img.Dispose();

			System.Drawing.Brush brsh = ToBrush(unit, rect, font.Fill);
			foreach (var item in pathList)
			{
				try
				{
					// A path that fails to fill is skipped, so the remaining characters are still
					// drawn.
					g.FillPath(brsh, item);
				}
				catch
				{
				}

			}

			pathList.Clear();
		}

		/// <summary>
		/// テキストのサイズを取得する。
		/// </summary>
		public SizeD GetTextSizeOtf(string text, UnitType unit, GSCore.Common.TextFont font, TextDirection direction, double fontSize, double fontWidth)
		{
			// Measures text with an OTF font on a scratch 1 by 1 bitmap whose page unit is the
			// layout unit, and converts the pixel extent back through the world transform's x
			// scale. For vertical text, width and height are swapped.
			Bitmap BM = new Bitmap(1, 1);
			System.Drawing.Graphics workGrp = System.Drawing.Graphics.FromImage(BM);
			workGrp.PageUnit = ToGraphicsUnit(unit);

			double dpiX = workGrp.DpiX;
			double dpiY = workGrp.DpiY;

			// agent is the x scale of the scratch Graphics' world transform and plays the role of
			// the view ratio in the conversions.
			double agent = workGrp.Transform.Elements[0];

			//フォントの出力サイズをフレーム１ポイントあたりのドット数に換算
			int ph = (int)((fontSize * (dpiX / 72) * agent) + 0.5);
			int pw = (int)((fontWidth * (dpiX / 72) * agent) + 0.5);

			if (ph == 0) ph = 1;
			if (pw == 0) pw = 1;

			//SetFont処理
			int textStyle = 0;
			if ((font.Style & GSCommon.FontStyle.Bold) != 0) textStyle |= 1;
			if ((font.Style & GSCommon.FontStyle.Italic) != 0) textStyle |= 2;
			if (direction == TextDirection.Vertical) textStyle |= 4;

			IntPtr workPtr = workGrp.GetHdc();

			_hFont = OtfSup.CreateFont(workPtr, font.Name, ph, pw, textStyle, 0);
			_hFontOld = SelectObject(workPtr, _hFont);

			SIZE size = new SIZE();
			bool result;

			size.cx = 0;
			size.cy = 0;

			result = GetTextExtentPoint32(workPtr, text, LengthB(text), ref size);

			double width;
			double height;

			if (direction == TextDirection.Vertical)
			{
				int temp = size.cx;
				size.cx = size.cy;
				size.cy = temp;
			}

			SelectObject(workPtr, _hFontOld);
			DeleteObject(_hFont);

			workGrp.ReleaseHdc(workPtr);

			width = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cx * (25.4 / dpiX)) / agent;
			height = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, size.cy * (25.4 / dpiY)) / agent;

			workGrp.Dispose();
			BM.Dispose();
			return new SizeD(width, height);
		}

		/// <summary>
		/// Returns the number of UTF-16 code units, which is the length the wide GDI text functions
		/// take, so a surrogate pair counts as 2.
		/// </summary>
		public int LengthB(string text)
		{
			return text.Length;
		}

		/// <summary>
		/// Records the outline of one string drawn at device point (sx, sy) as a GDI path and
		/// converts it to a GraphicsPath in layout units. Device pixels are divided by the ratio
		/// and turned into millimetres with 25.4 / dpi, the translation offs is subtracted, and the
		/// result is converted to the unit. Returns null when BeginPath fails or the path has no
		/// points.
		/// </summary>
		public GraphicsPath GetFontOutline(IntPtr hDC, int sx, int sy, string text, UnitType unit, double ratio, double dpiX, double dpiY, GSCommon.SizeD offs)
		{
			GraphicsPath path = null;

			if (BeginPath(hDC))
			{
				TextOut(hDC, sx, sy, text, LengthB(text));
				EndPath(hDC);

				// The first call, with null buffers, only returns the point count used to size the
				// buffers.
				int size = GetPath(hDC, IntPtr.Zero, IntPtr.Zero, 0);

				if (size > 0)
				{
					// Each POINT is two 32-bit integers, 8 bytes; the type buffer needs one byte
					// per point.
					IntPtr pPoints = Marshal.AllocHGlobal(size * 8);
					IntPtr pTypes = Marshal.AllocHGlobal(size);

					int size2 = GetPath(hDC, pPoints, pTypes, size);

					// Points are converted only when the second call returns the same count.
					if (size2 == size)
					{
						PointF[] points = new PointF[size2];
						byte[] types = new byte[size2];

						long posP = pPoints.ToInt64();
						long posP_offset = 0;
						int i;

						for (i = 0; i < size2; i++)
						{
							POINT pt = (POINT)Marshal.PtrToStructure(new IntPtr(posP + posP_offset), typeof(POINT));

							double x = pt.x / ratio * (25.4 / dpiX) - offs.Width;
							double y = pt.y / ratio * (25.4 / dpiY) - offs.Height;

							points[i].X = Convert.ToSingle(UnitTypeConverter.ToValue(UnitType.Millimeter, unit, x));
							points[i].Y = Convert.ToSingle(UnitTypeConverter.ToValue(UnitType.Millimeter, unit, y));

							posP_offset = posP_offset + 8;
						}

						Marshal.Copy(pTypes, types, 0, size2);

						// Maps GDI point types to GDI+ path types: move-to (6) becomes start (0),
						// Bezier-to (4) becomes Bezier (3), and anything else becomes line (1).
						// The GDI close-figure bit 1 becomes the GDI+ close-subpath bit 0x80.
						// Masking with 0x7e removes the close bit before the comparison.
						for (i = 1; i < size2; i++)
						{
							bool beClose = (types[i] & 0x01) != 0;

							types[i] &= 0x7e;

							if (types[i] == 0x06)
							{
								types[i] = 0;
							}
							else if (types[i] == 0x04)
							{
								types[i] = 0x03;
							}
							else
							{
								types[i] = 0x01;
							}

							if (beClose == true)
							{
								types[i] |= 0x80;
							}
						}

						// The last point is marked with 0x20, the GDI+ path marker.
						types[i - 1] |= 0x20;

						path = new GraphicsPath(points, types);
					}

					// Both unmanaged buffers are freed whether or not the counts matched.
					Marshal.FreeHGlobal(pTypes);
					Marshal.FreeHGlobal(pPoints);
				}
			}

			return path;
		}

		#region 図形オブジェクト-輪郭対応

		/// <summary>
		/// Each shape method below clones the fill and stroke, resolves colour-table colours from
		/// the record's field data, and passes the clones to the base method, so the caller's brush
		/// and pen keep their original colours. A null fill or stroke is passed on as null.
		/// </summary>
		public void DrawEllipse(EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (fill != null)
			{
				GSCore.Common.Brush brush = null;
				brush = fill.Clone();

				ColorTableInsert(ref brush, null, FieldNames, FieldDatas);

				fill = brush;
			}

			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			base.DrawEllipse(fill, stroke, rect);
		}

		/// <summary>
		/// Same colour resolution as DrawEllipse, followed by the base arc drawing.
		/// </summary>
		public void DrawArc(EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, EvvoDex.Core.Common.PointD startPoint, EvvoDex.Core.Common.PointD endPoint, bool isClockwise, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (fill != null)
			{
				GSCore.Common.Brush brush = null;
				brush = fill.Clone();

				ColorTableInsert(ref brush, null, FieldNames, FieldDatas);

				fill = brush;
			}

			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			base.DrawArc(fill, stroke, rect, startPoint, endPoint, isClockwise);
		}

		public void DrawBeziers(EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, EvvoDex.Core.Common.PointCollection points, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (fill != null)
			{
				GSCore.Common.Brush brush = null;
				brush = fill.Clone();

				ColorTableInsert(ref brush, null, FieldNames, FieldDatas);

				fill = brush;
			}

			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			// Exceptions from the base Bezier drawing are written to the console and not rethrown,
			// so a failed curve doesn't stop the rest of the drawing.
			try
			{
				base.DrawBeziers(fill, stroke, rect, points);
			}
			catch (Exception ex)
			{
				Console.WriteLine("#641 Figure.DrawBeziers() Core dll Erorr {0}", ex.Message);
			}
		}

		public void DrawChord(EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, EvvoDex.Core.Common.PointD startPoint, EvvoDex.Core.Common.PointD endPoint, bool isClockwise, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (fill != null)
			{
				GSCore.Common.Brush brush = null;
				brush = fill.Clone();

				ColorTableInsert(ref brush, null, FieldNames, FieldDatas);

				fill = brush;
			}

			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			base.DrawChord(fill, stroke, rect, startPoint, endPoint, isClockwise);
		}

		public void DrawPie(EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, EvvoDex.Core.Common.PointD startPoint, EvvoDex.Core.Common.PointD endPoint, bool isClockwise, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (fill != null)
			{
				GSCore.Common.Brush brush = null;
				brush = fill.Clone();

				ColorTableInsert(ref brush, null, FieldNames, FieldDatas);

				fill = brush;
			}

			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			base.DrawPie(fill, stroke, rect, startPoint, endPoint, isClockwise);
		}

		public void DrawRectangle(EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (fill != null)
			{
				GSCore.Common.Brush brush = null;
				brush = fill.Clone();

				ColorTableInsert(ref brush, null, FieldNames, FieldDatas);

				fill = brush;
			}

			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			base.DrawRectangle(fill, stroke, rect);
		}

		public void DrawRoundRectangle(EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, double radiusX, double radiusY, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (fill != null)
			{
				GSCore.Common.Brush brush = null;
				brush = fill.Clone();

				ColorTableInsert(ref brush, null, FieldNames, FieldDatas);

				fill = brush;
			}

			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			base.DrawRoundRectangle(fill, stroke, rect, radiusX, radiusY);
		}

		/// <summary>
		/// Lines have no fill, so only the stroke is resolved.
		/// </summary>
		public void DrawLine(EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, EvvoDex.Core.Common.PointD startPoint, EvvoDex.Core.Common.PointD endPoint, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			base.DrawLine(stroke, rect, startPoint, endPoint);
		}

		/// <summary>
		/// Polylines take both the fill and the stroke through the same resolution.
		/// </summary>
		public void DrawLines(EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke, EvvoDex.Core.Common.RectD rect, EvvoDex.Core.Common.PointCollection points, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldDatas)
		{
			if (fill != null)
			{
				GSCore.Common.Brush brush = null;
				brush = fill.Clone();

				ColorTableInsert(ref brush, null, FieldNames, FieldDatas);

				fill = brush;
			}

			if (stroke != null)
			{
				GSCore.Common.Pen pen = null;
				pen = stroke.Clone();

				ColorTableInsert(ref pen, null, FieldNames, FieldDatas);

				stroke = pen;
			}
			base.DrawLines(fill, stroke, rect, points);
		}
		#endregion

		/// <summary>
		/// Replaces the colour-table stops of a gradient with the colour of the row named by _text,
		/// or with the table's default row when no row matches or _text is null, and lets the base
		/// class build the brush. The work is done on a clone, so the stored brush keeps its
		/// colour-table flags and can be resolved again with other text.
		/// </summary>
		public override System.Drawing.TextureBrush ToGradientBrush(EvvoDex.Core.Common.UnitType unit, EvvoDex.Core.Common.RectD bounds, EvvoDex.Core.Common.GradientBrush gradientBrush)
		{
			EvvoDex.Core.Common.GradientBrush tmpGradientBrush = null;
			tmpGradientBrush = (EvvoDex.Core.Common.GradientBrush)gradientBrush.Clone();
			
			EvvoDex.Core.Common.GradientColor[] GradientColorArry = tmpGradientBrush.Colors;
			bool isColorTableText = false;
			foreach (var item in GradientColorArry)
			{
				if (item.IsColorTable==true )
				{
					isColorTableText = true;
				}
			}

			if (isColorTableText == true)
			{
				for (int i =0; i < tmpGradientBrush.Colors.Length; i++)
				{
					if (tmpGradientBrush.Colors[i].IsColorTable == true)
					{
						// Each flagged stop reads its own table set.
						ColorTable colorTable = InsertColortable.ColorTable[tmpGradientBrush.Colors[i].ColorTableSet];
						
						System.Drawing.Color Color = colorTable.DefaultColor.RowColor;
						foreach (ColorRows row in colorTable.Table)
						{
							if (_text == row.Name)
							{
								Color = row.RowColor;
								break;
							}
						}
						EvvoDex.Core.Common.Color color = EvvoDex.Core.Common.Color.FromArgb(Color.ToArgb());

						// The stop is rebuilt with the new colour but keeps its offset, flag and
						// table set.
						GradientColorArry[i] = new EvvoDex.Core.Common.GradientColor(color, GradientColorArry[i].Offset, GradientColorArry[i].IsColorTable, GradientColorArry[i].ColorTableSet);
						tmpGradientBrush.Colors = GradientColorArry; 
					}
				}
				return base.ToGradientBrush(unit, bounds, tmpGradientBrush);
			}
			else
			{
				return base.ToGradientBrush(unit, bounds, tmpGradientBrush);
			}
		}
	}
}
