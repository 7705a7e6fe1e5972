using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Text;
using Brush = EvvoDex.Core.Common.Brush;
using FontStyle = System.Drawing.FontStyle;
using Matrix = System.Drawing.Drawing2D.Matrix;
using Pen = EvvoDex.Core.Common.Pen;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;

namespace EvvoDex.Core.Drawing.Fx20
{
	/// <summary>
	/// 文字。文字は一文字ずつ測って並べ（Line、LineCollection）、字形の輪郭（GraphicsPath）にして塗る。
	/// 字形も送り幅も GlyphReferenceSize のピクセルで測って縮める：libgdiplus は DrawString と MeasureString を
	/// ページ単位（ミリメートルなど）に正しく換算せず、測った値をピクセルの整数に丸め、縦書きの書式を描かないため。
	/// 輪郭は描画の変換（回転・拡大）にそのまま従い、縁取り（文字の線）と影も同じ輪郭で描ける。
	/// </summary>
	public partial class Drawing
	{
		/// <summary>字形と送り幅を測る文字の大きさ（ピクセル）。</summary>
		private const float GlyphReferenceSize = 1000.0f;

		/// <summary>影を右下へずらす量（文字の大きさに対する比）。</summary>
		private const double TextShadowOffset = 0.08;

		/// <summary>和文の字面の中心の、ベースラインからの高さ（文字の大きさに対する比）。</summary>
		private const double IdeographicCenter = 0.38;

		/// <summary>縦書きで横に倒して書く全角の文字（長音、波線、括弧など）。</summary>
		private const string VerticalTurnedCharacters = "ー－～〜＝（）［］｛｝＜＞｟｠〈〉《》「」『』【】〔〕〖〗〘〙〚〛";

		/// <summary>縦書きで右上へ寄せる句読点。</summary>
		private const string VerticalRaisedCharacters = "、。，．";

		/// <summary>
		/// Guards the font and glyph caches, the shared PixelGraphics, and each GlyphFace's _format
		/// and caches.
		/// </summary>
		private static readonly object TextLock = new object();
		private static readonly Dictionary<string, FontFamily> FontFamilies = new Dictionary<string, FontFamily>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<string, GlyphFace> GlyphFaces = new Dictionary<string, GlyphFace>();

		#region DrawText

		/// <summary>
		/// rect（RenderUnit）に枠の塗りと線を描き、その中に text を frame の設定で書く。
		/// 文字は枠から余白（Mergin）を除いた範囲に並べ（その範囲が無ければ文字は描かない）、枠の外には描かない。
		/// 方向：Normal は横書き、Right は右から左への横書き、Vertical は縦書き（行は右から左）、
		/// Vertical_Right は縦書き（行は左から右）、Right2Left は文字を縦に並べる向きで縦書きと同じ。
		/// 縦書きでは全角の文字は立てたまま、半角の文字と長音・括弧は右へ倒して書く。
		/// 折り返し：NoWrap は改行だけで行を分け、Wrap は行の長さを越える前で分け（語の途中は避ける）、
		/// Balance は Wrap と同じ行数で行の長さがそろうように分け、Square は改行だけで分けて、
		/// はみ出すなら文字の大きさと字間・行間を同じ比で縮めて枠に収める。
		/// 字間は文字の後ろに、行間は行の間に足す。StretchX/StretchY（%）は字形の横・縦の伸縮。
		/// 影（TextShadow.Type が None 以外）は文字の後ろに、文字の大きさの 8% 右下へずらして影の塗りと線で描く。
		/// </summary>
		public override void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow)
		{
			Graphics g = Graphics;
			if (g == null)
				throw new InvalidOperationException("DrawText needs BeginDraw");
			UnitType unit = RenderUnit;
			if (frame == null)
				frame = new TextFrame();

			// The frame is drawn even when there is no text or font.
			DrawTextFrame(g, unit, rect, frame);

			if (string.IsNullOrEmpty(text) || font == null)
				return;
			TextSetting setting = CreateTextSetting(frame, font, unit);
			if (setting == null)
				return;

			RectangleF frameRect = ToRect(unit, rect);
			Thickness mergin = frame.Mergin;
			// 余白で文字を置く所が無くなれば、文字は描かない。
			if (frameRect.Width - mergin.Left - mergin.Right <= 0.0 || frameRect.Height - mergin.Top - mergin.Bottom <= 0.0)
				return;
			// The rectangle sits at the origin because the move to the frame is applied to the
			// path at the end.
			RectangleF rectangle = new RectangleF(0.0f, 0.0f, frameRect.Width, frameRect.Height);

			LineCollection lines = LayoutText(text, setting, rectangle);

			using (GraphicsPath path = new GraphicsPath(FillMode.Winding))
			{
				// Glyphs are laid out in unstretched coordinates with the frame's top-left at (0,
				// 0). The matrix below first scales points by StretchX/StretchY and then moves
				// them to the frame, because each call prepends. This is why the available lengths
				// and spacings in layout are divided by the stretch.
				AddLineGlyphs(path, lines, setting.Face, setting.Size, setting.Vertical);
				if (path.PointCount == 0)
					return;
				using (Matrix matrix = new Matrix())
				{
					matrix.Translate(frameRect.Left, frameRect.Top);
					matrix.Scale(setting.StretchX, setting.StretchY);
					path.Transform(matrix);
				}

				GraphicsState state = g.Save();
				try
				{
					// Text never paints outside the frame. Save and Restore undo the clip and the
					// smoothing mode.
					g.SetClip(frameRect, CombineMode.Intersect);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					PaintTextShadow(g, unit, rect, path, shadow, setting.Size);
					PaintText(g, unit, rect, path, font.Fill, font.Stroke);
				}
				finally
				{
					g.Restore(state);
				}
			}
		}

		/// <summary>
		/// EvvoDex.Template が並べた行（lines）の文字を、書体の塗りと線で描く。g は EvvoDex.Template が枠の原点へ移し、
		/// 文字の伸縮（ScaleTransform）をかけたもの。文字の枠（Character.Bounds）はその座標で、
		/// rect は同じ座標の枠（塗りの範囲に使う）。文字の大きさは drawFont、
		/// stringFormat が DirectionVertical なら縦書きとして書く。
		/// </summary>
		protected void DrawLineText(Graphics g, RectD rect, TextFrame frame, TextFont font, TextShadow shadow, FontFamily fontFamily, FontStyle fontStyle, Font drawFont, StringFormat stringFormat, LineCollection lines)
		{
			if (g == null || font == null)
				return;
			double size;
			using (GraphicsPath path = CreateLinePath(frame, fontFamily, fontStyle, drawFont, stringFormat, lines, out size))
			{
				if (path == null)
					return;
				GraphicsState state = g.Save();
				try
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					PaintText(g, RenderUnit, rect, path, font.Fill, font.Stroke);
				}
				finally
				{
					g.Restore(state);
				}
			}
		}

		/// <summary>
		/// DrawLineText と同じ文字の影：影があれば（Type が None 以外）文字の大きさの 8% 右下へずらし、
		/// 影の塗りと線で描く。EvvoDex.Template は DrawLineText の前に呼ぶ。
		/// </summary>
		protected void DrawLineTextShadow(Graphics g, RectD rect, TextFrame frame, TextFont font, TextShadow shadow, FontFamily fontFamily, FontStyle fontStyle, Font drawFont, StringFormat stringFormat, LineCollection lines)
		{
			if (g == null || shadow == null || shadow.Type == TextShadowType.None)
				return;
			double size;
			using (GraphicsPath path = CreateLinePath(frame, fontFamily, fontStyle, drawFont, stringFormat, lines, out size))
			{
				if (path == null)
					return;
				GraphicsState state = g.Save();
				try
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					PaintTextShadow(g, RenderUnit, rect, path, shadow, size);
				}
				finally
				{
					g.Restore(state);
				}
			}
		}

		/// <summary>DrawLineText の文字の輪郭（描くものがなければ null）。size は文字の大きさ（RenderUnit）。</summary>
		private GraphicsPath CreateLinePath(TextFrame frame, FontFamily fontFamily, FontStyle fontStyle, Font drawFont, StringFormat stringFormat, LineCollection lines, out double size)
		{
			size = 0.0;
			if (drawFont == null || lines == null)
				return null;
			FontFamily family = fontFamily ?? drawFont.FontFamily;
			GlyphFace face = GetGlyphFace(family, fontStyle);
			// The font's point size is converted to RenderUnit.
			size = UnitTypeConverter.ToValue(RenderUnit, UnitType.Point, drawFont.SizeInPoints);
			bool vertical = (stringFormat != null && (stringFormat.FormatFlags & StringFormatFlags.DirectionVertical) != 0)
				|| (frame != null && Line.IsVertical(frame.Direction));
			GraphicsPath path = new GraphicsPath(FillMode.Winding);
			AddLineGlyphs(path, lines, face, size, vertical);
			if (path.PointCount == 0)
			{
				path.Dispose();
				return null;
			}
			return path;
		}

		/// <summary>枠の塗りと線（線の塗りの範囲は線の太さの半分だけ広げる）。</summary>
		private void DrawTextFrame(Graphics g, UnitType unit, RectD rect, TextFrame frame)
		{
			RectangleF r = ToRect(unit, rect);
			using (System.Drawing.Brush brush = ToBrush(unit, rect, frame.Fill))
			{
				if (brush != null)
					g.FillRectangle(brush, r);
			}
			if (!TextPaints(frame.Stroke))
				return;
			RectD strokeRect = rect;
			double half = frame.Stroke.GetPenWidth(unit) / 2.0;
			strokeRect.Inflate(half, half);
			using (System.Drawing.Pen pen = ToPen(unit, strokeRect, frame.Stroke))
			{
				if (pen != null)
					g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			}
		}

		#endregion

		#region TypeAlign

		/// <summary>
		/// 文字列に沿わせる文字（TypeAlign）の各文字の枠：文字ごとに、GetTextSize と同じ測り方で
		/// 送り幅（StretchX をかけ、字間を足す）×行の高さ（StretchY）の枠を (0, 0) から左から右へ並べる。
		/// frame.Direction が Right2Left なら上から下へ、行の高さ（StretchX）×送り幅（StretchY、字間を足す）の枠を並べる。
		/// サロゲートペアは一文字。改行の文字は並べない。
		/// </summary>
		public override void MakeCharacterInfoPre(ref CollectionBase<CharacterInfo> characterInfos, string text, TextFrame frame, TextFont font, UnitType unit)
		{
			if (characterInfos == null)
				characterInfos = new CollectionBase<CharacterInfo>();
			characterInfos.Clear();
			if (string.IsNullOrEmpty(text) || font == null)
				return;
			FontFamily family = GetFontFamily(font.Name) as FontFamily;
			if (family == null)
				return;

			GlyphFace face = GetGlyphFace(family, ToFontStyle(font.Style));
			double size = font.GetFontSize(unit);
			double stretchX = Line.Stretch((float)(font.StretchX / 100.0));
			double stretchY = Line.Stretch((float)(font.StretchY / 100.0));
			double spacing = frame != null ? frame.GetCharacterSpacing(unit) : 0.0;
			// Only Right2Left is laid out vertically here. Vertical and Vertical_Right are laid
			// out horizontally.
			bool vertical = frame != null && frame.Direction == TextDirection.Right2Left;
			double lineHeight = face.LineHeight * size;

			double position = 0.0;
			for (int i = 0; i < text.Length; )
			{
				int length = TextElementLength(text, i);
				string s = text.Substring(i, length);
				i += length;
				// In CR LF, the CR and the LF are separate one-character elements, and both are
				// skipped.
				if (s == "\r" || s == "\n")
					continue;
				double advance = face.Advance(s) * size;
				RectD cell;
				if (vertical)
				{
					cell = new RectD(0.0, position, lineHeight * stretchX, advance * stretchY + spacing);
					position += cell.Height;
				}
				else
				{
					cell = new RectD(position, 0.0, advance * stretchX + spacing, lineHeight * stretchY);
					position += cell.Width;
				}
				characterInfos.Add(new CharacterInfo(s, cell));
			}
		}

		/// <summary>
		/// 文字列に沿わせる文字を描く。各文字を、枠（info.Bounds を bounds.Location + basePoint だけ動かしたもの）の中央に
		/// 書体の塗りと線で書く（Right2Left なら縦書きの字形）。charDir が Up なら枠の下辺の中央を中心に
		/// info.Angle 度（時計回り）回す。影は DrawText と同じ。文字列の道筋（alignStyle、alignData）は描かない。
		/// </summary>
		public override void DrawTypeAlign(UnitType unit, RectD bounds, TextFrame frame, TextFont font, TextShadow shadow, AlignStyle alignStyle, TypeAlignCharacterDirection charDir, PointD basePoint, PointD[] alignData, CollectionBase<CharacterInfo> characterInfos)
		{
			Graphics g = Graphics;
			if (g == null)
				throw new InvalidOperationException("DrawTypeAlign needs BeginDraw");
			if (characterInfos == null || characterInfos.Count == 0 || font == null)
				return;
			FontFamily family = GetFontFamily(font.Name) as FontFamily;
			if (family == null)
				return;

			UnitType renderUnit = RenderUnit;
			GlyphFace face = GetGlyphFace(family, ToFontStyle(font.Style));
			double size = font.GetFontSize(renderUnit);
			float stretchX = Line.Stretch((float)(font.StretchX / 100.0));
			float stretchY = Line.Stretch((float)(font.StretchY / 100.0));
			bool vertical = frame != null && frame.Direction == TextDirection.Right2Left;

			using (GraphicsPath path = new GraphicsPath(FillMode.Winding))
			{
				foreach (CharacterInfo info in characterInfos)
				{
					RectD cell = info.Bounds;
					cell.Offset(bounds.X + basePoint.X, bounds.Y + basePoint.Y);
					RectangleF c = ToRect(unit, cell);
					using (GraphicsPath glyph = new GraphicsPath(FillMode.Winding))
					{
						// The cell is divided by the stretch because the glyph is scaled by the
						// stretch afterwards. This centres the glyph in the stretched cell.
						AddGlyph(glyph, face, info.Text, size, new RectangleF(0.0f, 0.0f, c.Width / stretchX, c.Height / stretchY), vertical);
						if (glyph.PointCount == 0)
							continue;
						using (Matrix matrix = new Matrix())
						{
							// Each call prepends, so a point is first scaled, then moved into the
							// cell, and last rotated about the cell's bottom centre in frame
							// coordinates.
							if (charDir == TypeAlignCharacterDirection.Up && info.Angle != 0.0)
								matrix.RotateAt((float)info.Angle, new PointF(c.X + c.Width / 2.0f, c.Bottom));
							matrix.Translate(c.X, c.Y);
							matrix.Scale(stretchX, stretchY);
							glyph.Transform(matrix);
						}
						path.AddPath(glyph, false);
					}
				}
				if (path.PointCount == 0)
					return;

				GraphicsState state = g.Save();
				try
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					PaintTextShadow(g, unit, bounds, path, shadow, size);
					PaintText(g, unit, bounds, path, font.Fill, font.Stroke);
				}
				finally
				{
					g.Restore(state);
				}
			}
		}

		#endregion

		#region Measuring

		/// <summary>
		/// text を font で書いたときの大きさ（unit の値）：改行で分けた行のうち最も長い行の長さと、行の高さ×行数。
		/// 字間・行間は含まない。StretchX/StretchY をかける。
		/// Vertical、Vertical_Right、Right2Left（文字列に沿わせる文字の縦の並び。MakeCharacterInfoPre を参照）は縦に並べた大きさ、
		/// Right（右から左への横書き）とその他は横に並べた大きさ。
		/// </summary>
		public override SizeD GetTextSize(string text, UnitType unit, TextFont font, TextDirection direction)
		{
			if (string.IsNullOrEmpty(text) || font == null)
				return SizeD.Empty;
			FontFamily family = GetFontFamily(font.Name) as FontFamily;
			if (family == null)
				return SizeD.Empty;

			GlyphFace face = GetGlyphFace(family, ToFontStyle(font.Style));
			double size = font.GetFontSize(unit);
			double stretchX = Line.Stretch((float)(font.StretchX / 100.0));
			double stretchY = Line.Stretch((float)(font.StretchY / 100.0));

			double along = 0.0;
			int count = 0;
			foreach (string paragraph in SplitParagraphs(text))
			{
				double length = 0.0;
				foreach (GlyphItem item in MeasureGlyphs(paragraph, face, size))
					length += item.Advance;
				// The result is the length of the longest paragraph. count includes empty
				// paragraphs, so "a\n" measures two lines.
				along = Math.Max(along, length);
				count++;
			}
			// For example, 2 lines with LineHeight 1.2 and size 10 give 24.
			double across = count * face.LineHeight * size;

			switch (direction)
			{
				case TextDirection.Vertical:
				case TextDirection.Vertical_Right:
				case TextDirection.Right2Left:
					return new SizeD(across * stretchX, along * stretchY);
				default:
					return new SizeD(along * stretchX, across * stretchY);
			}
		}

		private static Bitmap _pixelBitmap;
		private static Graphics _pixelGraphics;

		/// <summary>ピクセル単位で文字を測る Graphics（TextLock の中で使う）。</summary>
		private static Graphics PixelGraphics
		{
			get
			{
				// Created lazily. Every caller holds TextLock, so only one instance is ever made.
				if (_pixelGraphics == null)
				{
					_pixelBitmap = new Bitmap(1, 1);
					_pixelGraphics = Graphics.FromImage(_pixelBitmap);
					_pixelGraphics.PageUnit = GraphicsUnit.Pixel;
				}
				return _pixelGraphics;
			}
		}

		/// <summary>g のページ単位で 1 デバイスピクセルの長さ（横、縦）。</summary>
		private static SizeF PageUnitsPerPixel(Graphics g)
		{
			double unitsPerInch;
			switch (g.PageUnit)
			{
				case GraphicsUnit.Point: unitsPerInch = 72.0; break;
				case GraphicsUnit.Inch: unitsPerInch = 1.0; break;
				case GraphicsUnit.Document: unitsPerInch = 300.0; break;
				case GraphicsUnit.Millimeter: unitsPerInch = 25.4; break;
				default: return new SizeF(1.0f / g.PageScale, 1.0f / g.PageScale);
			}
			// For example, millimetres at 96 dpi and PageScale 1 give 25.4 / 96, about 0.2646 mm
			// per pixel. Units not listed are taken as pixels.
			return new SizeF((float)(unitsPerInch / g.DpiX / g.PageScale), (float)(unitsPerInch / g.DpiY / g.PageScale));
		}

		/// <summary>
		/// g.MeasureCharacterRanges と同じ測り方で、結果を g のページ単位で返す。libgdiplus はページ単位に
		/// かかわらずデバイスのピクセルで、しかも整数に丸めて測るので、GlyphReferenceSize のピクセルの文字で測って直す。
		/// </summary>
		protected static Region[] MeasureCharacterRanges(Graphics g, string text, Font font, RectangleF layout, StringFormat format)
		{
			SizeF unit = PageUnitsPerPixel(g);
			// This is the factor from the font's real pixel size to GlyphReferenceSize. For 12 pt
			// at 96 dpi the font is 16 px, so scale = 62.5. Layout lengths are turned into pixels
			// by dividing by unit, then multiplied by scale.
			float scale = GlyphReferenceSize / (font.SizeInPoints * g.DpiY / 72.0f);
			RectangleF box = new RectangleF(layout.X / unit.Width * scale, layout.Y / unit.Height * scale,
				layout.Width / unit.Width * scale, layout.Height / unit.Height * scale);
			lock (TextLock)
			{
				using (Font reference = new Font(font.FontFamily, GlyphReferenceSize, font.Style, GraphicsUnit.Pixel))
				{
					Region[] regions = PixelGraphics.MeasureCharacterRanges(text, reference, box, format);
					for (int i = 0; i < regions.Length; i++)
					{
						// Bounds are read in reference pixels and mapped back to page units. The
						// original regions are disposed and replaced.
						RectangleF b = regions[i].GetBounds(PixelGraphics);
						regions[i].Dispose();
						regions[i] = new Region(new RectangleF(b.X * unit.Width / scale, b.Y * unit.Height / scale,
							b.Width * unit.Width / scale, b.Height * unit.Height / scale));
					}
					return regions;
				}
			}
		}

		/// <summary>g.MeasureString(text, font) を g のページ単位で（MeasureCharacterRanges と同じ測り方）。</summary>
		protected static SizeF MeasureString(Graphics g, string text, Font font)
		{
			SizeF unit = PageUnitsPerPixel(g);
			float scale = GlyphReferenceSize / (font.SizeInPoints * g.DpiY / 72.0f);
			lock (TextLock)
			{
				using (Font reference = new Font(font.FontFamily, GlyphReferenceSize, font.Style, GraphicsUnit.Pixel))
				{
					SizeF size = PixelGraphics.MeasureString(text, reference);
					return new SizeF(size.Width * unit.Width / scale, size.Height * unit.Height / scale);
				}
			}
		}

		#endregion

		#region Fonts

		/// <summary>
		/// name の書体（System.Drawing.FontFamily）。この機械に無い書体は代わりの書体にする：
		/// 文書は Windows の書体（既定は MS UI Gothic）を名指すが、Mono の機械にはそれが無く、
		/// null を返すと文字が何も描かれないため。明朝系は IPA 明朝、MS ゴシックは IPA ゴシック、
		/// それ以外は IPA P ゴシック（無ければ既定のサンセリフ）。どの書体も作れなければ null。
		/// </summary>
		public object GetFontFamily(string name)
		{
			string key = name ?? string.Empty;
			lock (TextLock)
			{
				FontFamily family;
				if (!FontFamilies.TryGetValue(key, out family))
				{
					// Only a found family is cached. A name for which nothing could be created is
					// looked up again on the next call.
					family = FindFontFamily(key) ?? FindFontFamily(SubstituteFontName(key)) ?? GenericFontFamily();
					if (family != null)
						FontFamilies[key] = family;
				}
				return family;
			}
		}

		/// <summary>文字の書体スタイルを GDI+ の書体スタイルにする。</summary>
		public FontStyle ToFontStyle(EvvoDex.Core.Common.FontStyle style)
		{
			FontStyle result = FontStyle.Regular;
			if ((style & EvvoDex.Core.Common.FontStyle.Bold) != 0)
				result |= FontStyle.Bold;
			if ((style & EvvoDex.Core.Common.FontStyle.Italic) != 0)
				result |= FontStyle.Italic;
			if ((style & EvvoDex.Core.Common.FontStyle.UnderLine) != 0)
				result |= FontStyle.Underline;
			if ((style & EvvoDex.Core.Common.FontStyle.Strikeout) != 0)
				result |= FontStyle.Strikeout;
			return result;
		}

		/// <summary>
		/// name の書体。無ければ null：Windows の GDI+ は無い名前で例外を出し、Mono（fontconfig）は
		/// 既定のサンセリフを返す（名前の違うその書体が返れば無いとみなす。別名で見つかった書体は使う）。
		/// </summary>
		private static FontFamily FindFontFamily(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			try
			{
				FontFamily family = new FontFamily(name);
				// A returned family with a different name that is not the generic sans serif is
				// kept, because it was found by an alias.
				if (!string.Equals(family.Name, name, StringComparison.OrdinalIgnoreCase))
				{
					using (FontFamily generic = GenericFontFamily())
					{
						if (generic != null && string.Equals(family.Name, generic.Name, StringComparison.OrdinalIgnoreCase))
						{
							family.Dispose();
							return null;
						}
					}
				}
				return family;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		/// <summary>無い書体 name の代わりの書体の名前。</summary>
		private static string SubstituteFontName(string name)
		{
			// FormKC folds full-width letters to ASCII and ToUpperInvariant ignores case, so "ｍｓ
			// ｍｉｎｃｈｏ" matches "MS MINCHO".
			string n = name.Normalize(NormalizationForm.FormKC).ToUpperInvariant();
			if (n.Contains("明朝") || n.Contains("MINCHO") || n.Contains("SERIF"))
				return (n == "MS 明朝" || n == "MS MINCHO") ? "IPAMincho" : "IPAPMincho";
			if (n == "MS ゴシック" || n == "MS GOTHIC")
				return "IPAGothic";
			return "IPAPGothic";
		}

		private static FontFamily GenericFontFamily()
		{
			try
			{
				return new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		/// <summary>family の style の字形（無いスタイルは近いスタイルにする）。</summary>
		private static GlyphFace GetGlyphFace(FontFamily family, FontStyle style)
		{
			lock (TextLock)
			{
				// The key uses the requested style, while the face is built with the nearest
				// available style.
				string key = family.Name + "|" + (int)style;
				GlyphFace face;
				if (!GlyphFaces.TryGetValue(key, out face))
				{
					face = new GlyphFace(family, AvailableStyle(family, style));
					GlyphFaces[key] = face;
				}
				return face;
			}
		}

		/// <summary>
		/// Tries in order: the style without italic, without bold, without both, then Regular. If
		/// none of these is available, the requested style is returned unchanged.
		/// </summary>
		private static FontStyle AvailableStyle(FontFamily family, FontStyle style)
		{
			FontStyle[] candidates =
			{
				style,
				style & ~FontStyle.Italic,
				style & ~FontStyle.Bold,
				style & ~(FontStyle.Bold | FontStyle.Italic),
				FontStyle.Regular,
			};
			foreach (FontStyle candidate in candidates)
			{
				if (family.IsStyleAvailable(candidate))
					return candidate;
			}
			return style;
		}

		/// <summary>
		/// 一つの書体とスタイルの字形：行の高さ、アセント（文字の大きさに対する比）、文字ごとの送り幅と輪郭。
		/// 送り幅と輪郭は GlyphReferenceSize のピクセルで測って覚えておく。
		/// </summary>
		private sealed class GlyphFace
		{
			private readonly FontFamily _family;
			private readonly FontStyle _style;
			private readonly Font _font;
			private readonly StringFormat _format;
			private readonly Dictionary<string, double> _advances = new Dictionary<string, double>();
			private readonly Dictionary<string, GlyphOutline> _outlines = new Dictionary<string, GlyphOutline>();

			public GlyphFace(FontFamily family, FontStyle style)
			{
				_family = family;
				_style = style;
				double em = family.GetEmHeight(style);
				// An em height of 0 would divide by zero, so fixed ratios are used instead.
				LineHeight = em > 0 ? family.GetLineSpacing(style) / em : 1.0;
				Ascent = em > 0 ? family.GetCellAscent(style) / em : 0.8;
				_font = new Font(family, GlyphReferenceSize, style, GraphicsUnit.Pixel);
				_format = (StringFormat)StringFormat.GenericTypographic.Clone();
				_format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
			}

			/// <summary>行の高さ（文字の大きさに対する比）。</summary>
			public double LineHeight { get; private set; }

			/// <summary>行の上端からベースラインまで（文字の大きさに対する比）。</summary>
			public double Ascent { get; private set; }

			/// <summary>文字 s の送り幅（文字の大きさに対する比）。</summary>
			public double Advance(string s)
			{
				lock (TextLock)
				{
					double advance;
					if (_advances.TryGetValue(s, out advance))
						return advance;
					// This changes the shared _format, so it must stay inside TextLock together
					// with the PixelGraphics call.
					_format.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(0, s.Length) });
					// MeasureTrailingSpaces gives a space its width. NoWrap and NoClip together
					// with the huge box keep a single character on one line, so the width of its
					// range is its advance.
					Region[] regions = PixelGraphics.MeasureCharacterRanges(s, _font, new RectangleF(0.0f, 0.0f, 1.0e6f, 1.0e6f), _format);
					advance = 0.0;
					if (regions.Length > 0)
						advance = regions[0].GetBounds(PixelGraphics).Width / GlyphReferenceSize;
					foreach (Region region in regions)
						region.Dispose();
					_advances[s] = advance;
					return advance;
				}
			}

			/// <summary>文字 s の輪郭（GlyphReferenceSize の大きさ、行の左上が原点）を path に足す。matrix で変換する。</summary>
			public void AddOutline(GraphicsPath path, string s, Matrix matrix)
			{
				GlyphOutline outline;
				lock (TextLock)
				{
					if (!_outlines.TryGetValue(s, out outline))
					{
						using (GraphicsPath glyph = new GraphicsPath())
						{
							glyph.AddString(s, _family, (int)_style, GlyphReferenceSize, PointF.Empty, _format);
							// null is cached for a character with no outline, so AddString is not
							// run again for it.
							outline = glyph.PointCount > 0 ? new GlyphOutline(glyph.PathPoints, glyph.PathTypes) : null;
						}
						_outlines[s] = outline;
					}
				}
				if (outline == null)
					return;
				// The cached points are copied into a new path and transformed outside the lock.
				// The cached outline itself never changes.
				using (GraphicsPath glyph = new GraphicsPath(outline.Points, outline.Types, FillMode.Winding))
				{
					glyph.Transform(matrix);
					path.AddPath(glyph, false);
				}
			}
		}

		private sealed class GlyphOutline
		{
			public GlyphOutline(PointF[] points, byte[] types)
			{
				Points = points;
				Types = types;
			}

			public PointF[] Points { get; private set; }
			public byte[] Types { get; private set; }
		}

		#endregion

		#region Layout

		/// <summary>DrawText で文字を並べる設定。長さは RenderUnit の値、字間と行間は伸縮をかける前の値。</summary>
		private sealed class TextSetting
		{
			public GlyphFace Face;
			/// <summary>文字の大きさ。</summary>
			public double Size;
			/// <summary>並べる方向（ToLayoutDirection で変えた後の向き）。</summary>
			public TextDirection Direction;
			public TextAlignment Alignment;
			public LineAlignment LineAlignment;
			public TextWrapping Wrapping;
			public double CharacterSpacing;
			public double LineSpacing;
			public float StretchX;
			public float StretchY;
			public Thickness Mergin;

			public bool Vertical
			{
				get { return Line.IsVertical(Direction); }
			}
		}

		/// <summary>段落の一文字：段落の中の位置と長さ、送り幅（RenderUnit）。</summary>
		private struct GlyphItem
		{
			public int First;
			public int Length;
			public double Advance;
			public bool Space;
			public bool Wide;
		}

		private TextSetting CreateTextSetting(TextFrame frame, TextFont font, UnitType unit)
		{
			FontFamily family = GetFontFamily(font.Name) as FontFamily;
			if (family == null)
				return null;
			double size = font.GetFontSize(unit);
			if (!(size > 0.0))
				return null;

			TextSetting setting = new TextSetting();
			setting.Face = GetGlyphFace(family, ToFontStyle(font.Style));
			setting.Size = size;
			setting.Direction = ToLayoutDirection(frame.Direction);
			setting.Alignment = frame.TextAlignment;
			setting.LineAlignment = frame.LineAlignment;
			setting.Wrapping = frame.Wrapping;
			setting.StretchX = Line.Stretch((float)(font.StretchX / 100.0));
			setting.StretchY = Line.Stretch((float)(font.StretchY / 100.0));
			bool vertical = setting.Vertical;
			// Spacing is added before stretching, so it is divided by the stretch along the line
			// so that it comes out at the frame's value after scaling. For example, 2 units of
			// spacing at StretchX 0.5 is stored as 4.
			setting.CharacterSpacing = frame.GetCharacterSpacing(unit) / (vertical ? setting.StretchY : setting.StretchX);
			setting.LineSpacing = frame.GetLineSpacing(unit) / (vertical ? setting.StretchX : setting.StretchY);
			setting.Mergin = frame.Mergin;
			return setting;
		}

		/// <summary>
		/// 並べ方の向き：Right は右から左への横書き（内部では Right2Left の並べ方）、
		/// Right2Left は文字を縦に並べる向き（文字列に沿わせる部品の縦の並び）なので縦書きとして並べる。
		/// </summary>
		private static TextDirection ToLayoutDirection(TextDirection direction)
		{
			switch (direction)
			{
				case TextDirection.Right:
					return TextDirection.Right2Left;
				case TextDirection.Right2Left:
					return TextDirection.Vertical;
				default:
					return direction;
			}
		}

		/// <summary>
		/// text を rectangle（原点 0、伸縮をかけた後の値）の中に並べる。Square ではみ出すなら、
		/// 文字の大きさと字間・行間を同じ比で縮めて並べ直す（最小の文字の大きさまで）。
		/// </summary>
		private LineCollection LayoutText(string text, TextSetting setting, RectangleF rectangle)
		{
			LineCollection lines = LayoutLines(text, setting, rectangle);
			if (setting.Wrapping != TextWrapping.Square)
				return lines;

			bool vertical = setting.Vertical;
			double longest = 0.0;
			float lo = float.MaxValue, hi = float.MinValue;
			foreach (Line line in lines)
			{
				if (line.Characters.Count == 0)
					continue;
				RectangleF b = line.Bounds;
				longest = Math.Max(longest, vertical ? b.Height : b.Width);
				lo = Math.Min(lo, vertical ? b.Left : b.Top);
				hi = Math.Max(hi, vertical ? b.Right : b.Bottom);
			}
			// hi < lo only when every line was empty, since lo and hi start at the sentinels.
			if (hi < lo)
				return lines;

			Thickness m = setting.Mergin;
			// The margins are removed and the result is expressed in unstretched layout units,
			// matching LayoutLines.
			double width = (rectangle.Width - m.Left - m.Right) / setting.StretchX;
			double height = (rectangle.Height - m.Top - m.Bottom) / setting.StretchY;
			double availableAlong = vertical ? height : width;
			double availableAcross = vertical ? width : height;
			double factor = 1.0;
			if (longest > availableAlong && longest > 0.0)
				factor = Math.Min(factor, availableAlong / longest);
			if (hi - lo > availableAcross && hi > lo)
				factor = Math.Min(factor, availableAcross / (hi - lo));
			// factor >= 1 means the text already fits. !(factor > 0) also rejects NaN and zero,
			// for instance when no room is left after the margins.
			if (factor >= 1.0 || !(factor > 0.0))
				return lines;

			double minimum = UnitTypeConverter.ToValue(RenderUnit, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MinimumSize);
			// The shrunk size never goes below the configured minimum. A size that was already
			// under the minimum is never enlarged. factor is recomputed from the clamped size so
			// that spacing shrinks in the same ratio.
			double size = Math.Max(setting.Size * factor, Math.Min(minimum, setting.Size));
			factor = size / setting.Size;
			setting.Size = size;
			setting.CharacterSpacing *= factor;
			setting.LineSpacing *= factor;
			return LayoutLines(text, setting, rectangle);
		}

		/// <summary>
		/// text を段落（改行）ごとに折り返して行にし、行の中と行の並びを揃える。文字の枠は横書きなら
		/// 送り幅×行の高さ、縦書きなら行の高さ×送り幅。空の段落も長さ 0 の文字で一行の高さを持つ。
		/// </summary>
		private static LineCollection LayoutLines(string text, TextSetting setting, RectangleF rectangle)
		{
			LineCollection lines = new LineCollection(setting.Direction, setting.LineAlignment);
			bool vertical = setting.Vertical;
			bool reverse = Line.IsReverse(setting.Direction);
			double lineHeight = setting.Face.LineHeight * setting.Size;
			double pitch = lineHeight + setting.LineSpacing;
			Thickness m = setting.Mergin;
			double available = vertical
				? (rectangle.Height - m.Top - m.Bottom) / setting.StretchY
				: (rectangle.Width - m.Left - m.Right) / setting.StretchX;

			int index = 0;
			foreach (string paragraph in SplitParagraphs(text))
			{
				List<GlyphItem> items = MeasureGlyphs(paragraph, setting.Face, setting.Size);
				foreach (int[] range in BreakParagraph(items, available, setting.CharacterSpacing, setting.Wrapping))
				{
					double across;
					if (!vertical)
						across = index * pitch;
					else if (setting.Direction == TextDirection.Vertical)
						across = -index * pitch - lineHeight;
					else
						across = index * pitch;

					CollectionBase<Character> characters = new CollectionBase<Character>();
					// A line with no items still gets one zero-length character so it keeps a
					// line's height for alignment. AddLineGlyphs skips it because its Length is 0.
					if (range[0] == range[1])
					{
						// range[0] equals items.Count for an empty paragraph, so the paragraph's
						// length is used as its position.
						int first = range[0] < items.Count ? items[range[0]].First : paragraph.Length;
						RectangleF empty = vertical
							? new RectangleF((float)across, 0.0f, (float)lineHeight, 0.0f)
							: new RectangleF(0.0f, (float)across, 0.0f, (float)lineHeight);
						characters.Add(new Character(first, 0, empty));
					}
					double along = 0.0;
					for (int i = range[0]; i < range[1]; i++)
					{
						GlyphItem item = items[i];
						RectangleF cell;
						if (vertical)
							cell = new RectangleF((float)across, (float)along, (float)lineHeight, (float)item.Advance);
						else if (reverse)
							cell = new RectangleF((float)(-along - item.Advance), (float)across, (float)item.Advance, (float)lineHeight);
						else
							cell = new RectangleF((float)along, (float)across, (float)item.Advance, (float)lineHeight);
						characters.Add(new Character(item.First, item.Length, cell));
						along += item.Advance + setting.CharacterSpacing;
					}
					lines.Add(new Line(paragraph, characters, rectangle, setting.StretchX, setting.StretchY, setting.Direction, setting.Alignment, setting.Mergin));
					index++;
				}
			}
			lines.SetLineAlignment(rectangle, setting.StretchX, setting.StretchY, setting.Mergin);
			return lines;
		}

		/// <summary>text を改行（CR LF、LF、CR）で段落に分ける。</summary>
		private static List<string> SplitParagraphs(string text)
		{
			List<string> paragraphs = new List<string>();
			int start = 0;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c != '\r' && c != '\n')
					continue;
				paragraphs.Add(text.Substring(start, i - start));
				// CR LF counts as one break. A trailing break yields a final empty paragraph, so
				// "a\n" becomes "a" and "".
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					i++;
				start = i + 1;
			}
			paragraphs.Add(text.Substring(start));
			return paragraphs;
		}

		/// <summary>文字列の i からの一文字の長さ（サロゲートペアは 2）。</summary>
		private static int TextElementLength(string text, int i)
		{
			// A lone high or low surrogate counts as one character.
			return (char.IsHighSurrogate(text[i]) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1])) ? 2 : 1;
		}

		private static List<GlyphItem> MeasureGlyphs(string paragraph, GlyphFace face, double size)
		{
			List<GlyphItem> items = new List<GlyphItem>(paragraph.Length);
			for (int i = 0; i < paragraph.Length; )
			{
				int length = TextElementLength(paragraph, i);
				string s = paragraph.Substring(i, length);
				GlyphItem item = new GlyphItem();
				item.First = i;
				item.Length = length;
				item.Advance = face.Advance(s) * size;
				item.Space = char.IsWhiteSpace(s, 0);
				item.Wide = IsWideCharacter(s);
				items.Add(item);
				i += length;
			}
			return items;
		}

		/// <summary>段落の文字を行に分ける。各行は文字の範囲 [開始, 終わり)。</summary>
		private static List<int[]> BreakParagraph(List<GlyphItem> items, double available, double spacing, TextWrapping wrapping)
		{
			if ((wrapping != TextWrapping.Wrap && wrapping != TextWrapping.Balance) || !(available > 0.0))
			{
				List<int[]> single = new List<int[]>();
				single.Add(new int[] { 0, items.Count });
				return single;
			}
			List<int[]> lines = BreakLines(items, available, spacing);
			if (wrapping != TextWrapping.Balance || lines.Count <= 1)
				return lines;

			// 同じ行数に収まる最も短い行の長さを探す。
			double lo = 0.0, hi = available;
			// Invariant: a limit of hi always breaks into at most lines.Count lines, and this
			// holds at the start because hi = available. A smaller limit never puts fewer items on
			// a line, because each line still takes at least one item. Forty halvings narrow the
			// gap to available / 2^40.
			for (int i = 0; i < 40; i++)
			{
				double mid = (lo + hi) / 2.0;
				if (BreakLines(items, mid, spacing).Count <= lines.Count)
					hi = mid;
				else
					lo = mid;
			}
			return BreakLines(items, hi, spacing);
		}

		/// <summary>
		/// 行の長さ limit を越える前で行を分ける（行の最初の文字は必ず置く）。語の途中では分けず、
		/// 直前の分けられる所（空白の前後、全角の文字の前後）まで戻る。分けた所の空白は捨てる。
		/// </summary>
		private static List<int[]> BreakLines(List<GlyphItem> items, double limit, double spacing)
		{
			List<int[]> lines = new List<int[]>();
			int count = items.Count;
			if (count == 0)
			{
				lines.Add(new int[] { 0, 0 });
				return lines;
			}
			int start = 0;
			while (start < count)
			{
				int end = start;
				double length = 0.0;
				while (end < count)
				{
					// Spacing goes between items, never before a line's first item.
					double next = (end > start ? length + spacing : 0.0) + items[end].Advance;
					// The end > start test always places a line's first item, even when it is
					// wider than limit, so the loop always advances. The 1e-9 keeps a line whose
					// summed advances equal limit only up to rounding.
					if (end > start && next > limit + 1.0e-9)
						break;
					length = next;
					end++;
				}
				if (end >= count)
				{
					lines.Add(new int[] { start, count });
					break;
				}
				int cut = end;
				// The cut moves back to the nearest allowed break after start. If none is found,
				// cut stays at end and the word is split there.
				if (!CanBreakBefore(items, cut))
				{
					for (int k = end - 1; k > start; k--)
					{
						if (CanBreakBefore(items, k))
						{
							cut = k;
							break;
						}
					}
				}
				int lineEnd = cut;
				// Trailing spaces are dropped from the line but never the line's first item. The
				// spaces that follow the cut are skipped for the next line. If only spaces remain,
				// no further line is added.
				while (lineEnd > start + 1 && items[lineEnd - 1].Space)
					lineEnd--;
				lines.Add(new int[] { start, lineEnd });
				start = cut;
				while (start < count && items[start].Space)
					start++;
			}
			return lines;
		}

		private static bool CanBreakBefore(List<GlyphItem> items, int i)
		{
			// i - 1 is never below start: end >= start + 1 after the inner loop, and the backward
			// search stops at k > start.
			GlyphItem before = items[i - 1];
			GlyphItem after = items[i];
			return before.Space || after.Space || before.Wide || after.Wide;
		}

		/// <summary>全角の文字（縦書きで立てて書く文字）なら真。</summary>
		private static bool IsWideCharacter(string s)
		{
			if (string.IsNullOrEmpty(s))
				return false;
			int c = char.IsSurrogatePair(s, 0) ? char.ConvertToUtf32(s, 0) : s[0];
			return (c >= 0x1100 && c <= 0x115F)
				|| (c >= 0x2460 && c <= 0x24FF)
				|| (c >= 0x25A0 && c <= 0x27BF)
				|| (c >= 0x2E80 && c <= 0xA4CF)
				|| (c >= 0xAC00 && c <= 0xD7A3)
				|| (c >= 0xF900 && c <= 0xFAFF)
				|| (c >= 0xFE30 && c <= 0xFE4F)
				|| (c >= 0xFF01 && c <= 0xFF60)
				|| (c >= 0xFFE0 && c <= 0xFFE6)
				|| c >= 0x20000;
		}

		#endregion

		#region Glyphs

		/// <summary>並べた行の文字の輪郭を path に足す（空白と制御文字は描かない）。</summary>
		private static void AddLineGlyphs(GraphicsPath path, LineCollection lines, GlyphFace face, double size, bool vertical)
		{
			foreach (Line line in lines)
			{
				string text = line.Text;
				foreach (Character character in line.Characters)
				{
					CharacterRange range = character.Range;
					if (range.Length <= 0 || range.First < 0 || range.First + range.Length > text.Length)
						continue;
					AddGlyph(path, face, text.Substring(range.First, range.Length), size, character.Bounds, vertical);
				}
			}
		}

		/// <summary>
		/// 文字 s の輪郭を、大きさ size で枠 cell の中央に足す。縦書き（vertical）では全角の文字は立てて、
		/// 半角の文字と VerticalTurnedCharacters は右へ 90 度倒して置き、VerticalRaisedCharacters は右上へ寄せる。
		/// </summary>
		private static void AddGlyph(GraphicsPath path, GlyphFace face, string s, double size, RectangleF cell, bool vertical)
		{
			// Whitespace and control characters draw nothing but still take up their cell.
			if (string.IsNullOrEmpty(s) || char.IsWhiteSpace(s, 0) || char.IsControl(s, 0))
				return;
			float scale = (float)(size / GlyphReferenceSize);
			double advance = face.Advance(s) * size;
			double lineHeight = face.LineHeight * size;
			Matrix matrix;
			if (!vertical)
			{
				double x = cell.X + (cell.Width - advance) / 2.0;
				double y = cell.Y + (cell.Height - lineHeight) / 2.0;
				matrix = new Matrix(scale, 0.0f, 0.0f, scale, (float)x, (float)y);
			}
			else if (!IsWideCharacter(s) || VerticalTurnedCharacters.IndexOf(s, StringComparison.Ordinal) >= 0)
			{
				// (u, v) を (-v, u) に回し、行の高さの帯を列の中央に置く。
				double x = cell.X + cell.Width / 2.0 + lineHeight / 2.0;
				double y = cell.Y + (cell.Height - advance) / 2.0;
				// The matrix maps a glyph point (u, v) to (x - v*scale, y + u*scale), which turns
				// the glyph 90 degrees clockwise on a y-down page. Its line-height band then spans
				// [x - lineHeight, x], so adding lineHeight / 2 to the column centre centres the
				// band. With size 10 and LineHeight 1.2, the band runs from centre - 6 to centre +
				// 6.
				matrix = new Matrix(0.0f, scale, -scale, 0.0f, (float)x, (float)y);
			}
			else
			{
				double x = cell.X + (cell.Width - advance) / 2.0;
				// This puts the point IdeographicCenter above the baseline on the cell's vertical
				// middle. The baseline sits Ascent * size below the outline origin. With Ascent
				// 0.88 and size 10, y = middle - 5.
				double y = cell.Y + cell.Height / 2.0 - (face.Ascent - IdeographicCenter) * size;
				if (VerticalRaisedCharacters.IndexOf(s, StringComparison.Ordinal) >= 0)
				{
					x += 0.6 * size;
					y -= 0.6 * size;
				}
				matrix = new Matrix(scale, 0.0f, 0.0f, scale, (float)x, (float)y);
			}
			using (matrix)
			{
				face.AddOutline(path, s, matrix);
			}
		}

		/// <summary>文字の輪郭 path を fill で塗り、stroke が線を描くなら縁取る。bounds（unit の値）は塗りの範囲。</summary>
		private void PaintText(Graphics g, UnitType unit, RectD bounds, GraphicsPath path, Brush fill, Pen stroke)
		{
			using (System.Drawing.Brush brush = ToBrush(unit, bounds, fill))
			{
				if (brush != null)
					g.FillPath(brush, path);
			}
			if (!TextPaints(stroke))
				return;
			using (System.Drawing.Pen pen = ToPen(unit, bounds, stroke))
			{
				if (pen != null)
					g.DrawPath(pen, path);
			}
		}

		/// <summary>影があれば、文字の輪郭を size（RenderUnit）の TextShadowOffset だけ右下へずらして影の塗りと線で描く。</summary>
		private void PaintTextShadow(Graphics g, UnitType unit, RectD bounds, GraphicsPath path, TextShadow shadow, double size)
		{
			if (shadow == null || shadow.Type == TextShadowType.None)
				return;
			// For example, size 10 gives an offset of 0.8.
			float offset = (float)(size * TextShadowOffset);
			// offset is a RenderUnit length. It is converted to unit so the fill region moves with
			// the shadow and a gradient stays aligned with it.
			double unitOffset = UnitTypeConverter.ToValue(unit, RenderUnit, offset);
			RectD shadowBounds = bounds;
			shadowBounds.Offset(unitOffset, unitOffset);
			using (GraphicsPath moved = (GraphicsPath)path.Clone())
			using (Matrix matrix = new Matrix(1.0f, 0.0f, 0.0f, 1.0f, offset, offset))
			{
				moved.Transform(matrix);
				PaintText(g, unit, shadowBounds, moved, shadow.Fill, shadow.Stroke);
			}
		}

		/// <summary>線が何かを描くなら真（null、塗りのない線、透明な単色の線は描かない）。</summary>
		private static bool TextPaints(Pen stroke)
		{
			if (stroke == null || stroke.Brush == null || stroke.Brush.Type == BrushType.None)
				return false;
			SolidBrush solid = stroke.Brush as SolidBrush;
			// A brush that is not solid is assumed to paint.
			return solid == null || solid.Color.A != 0;
		}

		#endregion
	}
}
