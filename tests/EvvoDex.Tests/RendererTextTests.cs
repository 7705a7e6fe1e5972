using System;
using System.Drawing;
using System.Drawing.Imaging;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Text;
using Xunit;
using Color = System.Drawing.Color;
using Rectangle = System.Drawing.Rectangle;

namespace EvvoDex.Tests
{
    /// <summary>
    /// Text parts (TextBase) through the real GDI+ renderer: rendered at 254 dpi, zoom 1, so a
    /// millimetre is ten pixels; the ink is every pixel that is not white.
    /// </summary>
    [Collection("License")]
    public class RendererTextTests
    {
        private const double PixelsPerMm = 10.0;

        /// <summary>A text part as the text tool leaves it, with the default font at size points.</summary>
        private static TextBase MakeText(string text, RectD bounds, double size)
        {
            TextBase part = new TextBase();
            part.Bounds = bounds;
            part.Text = text;
            part.Font.SetFontSize(UnitType.Point, size);
            return part;
        }

        private static Bitmap Render(TextBase part)
        {
            return RealRenderer.Render(254, 1, 0, 0, 800, 600, part);
        }

        /// <summary>The box of every non-white pixel (empty if there is none).</summary>
        private static Rectangle InkBounds(Bitmap page)
        {
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < page.Height; y++)
            {
                for (int x = 0; x < page.Width; x++)
                {
                    if (RealRenderer.IsWhite(page.GetPixel(x, y)))
                        continue;
                    left = Math.Min(left, x);
                    top = Math.Min(top, y);
                    right = Math.Max(right, x);
                    bottom = Math.Max(bottom, y);
                }
            }
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        private static int Px(double mm)
        {
            return (int)Math.Round(mm * PixelsPerMm);
        }

        /// <summary>
        /// A text longer than its frame paints dark glyphs inside the frame (from its left margin
        /// on) and nothing outside it: the overflow is cut at the frame.
        /// </summary>
        [Fact]
        public void HorizontalTextPaintsInsideItsFrameAndNotOutside()
        {
            RealRenderer.Use(() =>
            {
                RectD bounds = new RectD(10, 10, 40, 12);
                TextBase part = MakeText("ABCDEFGHIJKLMNOPQRSTUVWXYZ", bounds, 20);
                part.Frame.Mergin = new Thickness(2, 0, 0, 0);
                using (Bitmap page = Render(part))
                {
                    page.Save("/tmp/evvodex-text-clip.png", ImageFormat.Png);
                    Rectangle ink = InkBounds(page);
                    Assert.False(ink.IsEmpty);
                    Assert.InRange(ink.Left, Px(12) - 1, Px(14));
                    Assert.InRange(ink.Top, Px(10), Px(22));
                    Assert.InRange(ink.Right, Px(48), Px(50) + 1);
                    Assert.InRange(ink.Bottom, Px(10), Px(22) + 1);

                    int dark = 0;
                    for (int y = ink.Top; y < ink.Bottom; y++)
                        for (int x = ink.Left; x < ink.Right; x++)
                            if (RealRenderer.IsDark(page.GetPixel(x, y)))
                                dark++;
                    Assert.True(dark > 500, "dark pixels " + dark);
                }
            });
        }

        /// <summary>
        /// The same text written vertically stacks its characters: its ink is taller than wide,
        /// while written horizontally it is wider than tall.
        /// </summary>
        [Fact]
        public void VerticalTextIsTallerThanWideAndHorizontalWiderThanTall()
        {
            RealRenderer.Use(() =>
            {
                TextBase part = MakeText("縦書きの文字", new RectD(5, 5, 50, 50), 20);
                part.Frame.Direction = TextDirection.Vertical;
                Rectangle vertical;
                using (Bitmap page = Render(part))
                {
                    page.Save("/tmp/evvodex-text-vertical.png", ImageFormat.Png);
                    vertical = InkBounds(page);
                }
                part.Frame.Direction = TextDirection.Normal;
                Rectangle horizontal;
                using (Bitmap page = Render(part))
                    horizontal = InkBounds(page);

                Assert.True(vertical.Height > 3 * vertical.Width, "vertical " + vertical);
                Assert.True(horizontal.Width > 3 * horizontal.Height, "horizontal " + horizontal);
                // Vertical lines start at the right of the frame, horizontal ones at the left.
                Assert.True(vertical.Right > Px(45), "vertical " + vertical);
                Assert.True(horizontal.Left < Px(10), "horizontal " + horizontal);
            });
        }

        /// <summary>
        /// Alignment places the ink: Left and Near hug the frame's top left, Center and Center
        /// centre it both ways, Right and Far hug the bottom right.
        /// </summary>
        [Theory]
        [InlineData(TextAlignment.Left, LineAlignment.Near)]
        [InlineData(TextAlignment.Center, LineAlignment.Center)]
        [InlineData(TextAlignment.Right, LineAlignment.Far)]
        public void AlignmentPlacesTheInkInTheFrame(TextAlignment alignment, LineAlignment lineAlignment)
        {
            RealRenderer.Use(() =>
            {
                RectD bounds = new RectD(10, 10, 60, 30);
                TextBase part = MakeText("文字列", bounds, 16);
                part.Frame.TextAlignment = alignment;
                part.Frame.LineAlignment = lineAlignment;
                using (Bitmap page = Render(part))
                {
                    Rectangle ink = InkBounds(page);
                    Assert.False(ink.IsEmpty);
                    // 16 pt is about 5.6 mm: three glyphs about 17 mm wide, one line about 6 mm high.
                    double tolerance = 1.0 * PixelsPerMm;
                    switch (alignment)
                    {
                        case TextAlignment.Left:
                            Assert.InRange(ink.Left, Px(10), Px(10) + tolerance);
                            Assert.InRange(ink.Top, Px(10), Px(10) + tolerance);
                            break;
                        case TextAlignment.Center:
                            Assert.InRange((ink.Left + ink.Right) / 2.0, Px(40) - tolerance, Px(40) + tolerance);
                            Assert.InRange((ink.Top + ink.Bottom) / 2.0, Px(25) - tolerance, Px(25) + tolerance);
                            break;
                        default:
                            Assert.InRange(ink.Right, Px(70) - tolerance, Px(70));
                            Assert.InRange(ink.Bottom, Px(40) - tolerance, Px(40));
                            break;
                    }
                }
            });
        }

        /// <summary>Rows of pixels that hold ink, counted as separate bands.</summary>
        private static int InkBands(Bitmap page)
        {
            int bands = 0;
            bool inBand = false;
            for (int y = 0; y < page.Height; y++)
            {
                bool ink = false;
                for (int x = 0; x < page.Width && !ink; x++)
                    ink = !RealRenderer.IsWhite(page.GetPixel(x, y));
                if (ink && !inBand)
                    bands++;
                inBand = ink;
            }
            return bands;
        }

        /// <summary>
        /// A text twice as long as its frame stays on one line without wrapping and breaks into two
        /// lines with it, the second below the first.
        /// </summary>
        [Fact]
        public void WrappingBreaksALongTextIntoTwoLines()
        {
            RealRenderer.Use(() =>
            {
                // Six glyphs of 12 pt (about 4.2 mm each, 25 mm in all) in a frame 15 mm wide.
                TextBase part = MakeText("あいうえおか", new RectD(5, 5, 15, 20), 12);
                part.Frame.Wrapping = TextWrapping.NoWrap;
                using (Bitmap page = Render(part))
                    Assert.Equal(1, InkBands(page));

                part.Frame.Wrapping = TextWrapping.Wrap;
                using (Bitmap page = Render(part))
                {
                    page.Save("/tmp/evvodex-text-wrap.png", ImageFormat.Png);
                    Assert.Equal(2, InkBands(page));
                    Rectangle ink = InkBounds(page);
                    Assert.True(ink.Right <= Px(20), "ink " + ink);
                    Assert.True(ink.Height > Px(6), "ink " + ink);
                }
            });
        }

        /// <summary>
        /// GetTextSize grows in proportion to the font size, gives the size in the asked unit, and
        /// swaps its sides for vertical text.
        /// </summary>
        [Fact]
        public void TextSizeGrowsWithTheFontSize()
        {
            RealRenderer.Use(() =>
            {
                Drawing drawing = Drawing.Instance;
                TextFont font = new TextFont();
                font.SetFontSize(UnitType.Point, 12);
                SizeD small = drawing.GetTextSize("文字ABC", UnitType.Millimeter, font, TextDirection.Normal);
                font.SetFontSize(UnitType.Point, 24);
                SizeD large = drawing.GetTextSize("文字ABC", UnitType.Millimeter, font, TextDirection.Normal);
                SizeD inPoints = drawing.GetTextSize("文字ABC", UnitType.Point, font, TextDirection.Normal);
                SizeD vertical = drawing.GetTextSize("文字ABC", UnitType.Millimeter, font, TextDirection.Vertical);

                Assert.True(small.Width > small.Height && small.Height > 0);
                Assert.Equal(2 * small.Width, large.Width, 3);
                Assert.Equal(2 * small.Height, large.Height, 3);
                Assert.Equal(large.Width * 72 / 25.4, inPoints.Width, 3);
                Assert.Equal(large.Width, vertical.Height, 6);
                Assert.Equal(large.Height, vertical.Width, 6);
            });
        }

        /// <summary>
        /// A type-align part on the ArcDown path draws its characters inside its bounds, the
        /// middle ones higher than the ends (the arc bulges upwards).
        /// </summary>
        [Fact]
        public void TypeAlignPartDrawsItsCharactersAlongTheArc()
        {
            RealRenderer.Use(() =>
            {
                TypeAlign part = new TypeAlign();
                part.Bounds = new RectD(10, 10, 60, 20);
                part.Text = "一二三四五六七";
                part.Font.SetFontSize(UnitType.Point, 24);
                part.AlignStyle = AlignStyle.ArcDown;
                part.TypalStyleChanged(true, true);
                RectD bounds = part.Bounds;
                using (Bitmap page = Render(part))
                {
                    page.Save("/tmp/evvodex-typealign.png", ImageFormat.Png);
                    Rectangle ink = InkBounds(page);
                    Assert.False(ink.IsEmpty);
                    Assert.True(ink.Left >= Px(bounds.Left) - 2 && ink.Right <= Px(bounds.Right) + 2, "ink " + ink + " bounds " + bounds);
                    Assert.True(ink.Top >= Px(bounds.Top) - 2 && ink.Bottom <= Px(bounds.Bottom) + 2, "ink " + ink + " bounds " + bounds);

                    Func<int, int, int> topOfInk = (x0, x1) =>
                    {
                        for (int y = ink.Top; y < ink.Bottom; y++)
                            for (int x = x0; x < x1; x++)
                                if (!RealRenderer.IsWhite(page.GetPixel(x, y)))
                                    return y;
                        return int.MaxValue;
                    };
                    int third = ink.Width / 3;
                    int middle = topOfInk(ink.Left + third, ink.Right - third);
                    Assert.True(middle < topOfInk(ink.Left, ink.Left + third) - Px(1));
                    Assert.True(middle < topOfInk(ink.Right - third, ink.Right) - Px(1));
                }
            });
        }

        /// <summary>
        /// The program lays out its own lines (as CreateLineTextE does: cells from the frame's origin, the
        /// Graphics moved to the frame) and has the base paint them with DrawLineText: two
        /// 5 x 6 mm cells, aligned Right in the line and Far in the frame, paint at the frame's
        /// bottom right corner and nowhere else.
        /// </summary>
        [Fact]
        public void LinesLaidOutByTheDerivedDrawingPaintWhereTheyAreAligned()
        {
            RealRenderer.Use(() =>
            {
                using (Bitmap page = new Bitmap(800, 400))
                {
                    page.SetResolution(254, 254);
                    using (Graphics graphics = Graphics.FromImage(page))
                    {
                        graphics.Clear(Color.White);
                        LineDrawing.Paint(graphics, "漢字", new RectD(10, 10, 60, 20));
                    }
                    Rectangle ink = InkBounds(page);
                    Assert.False(ink.IsEmpty);
                    Assert.InRange(ink.Left, Px(60) - 2, Px(62));
                    Assert.InRange(ink.Right, Px(68), Px(70) + 2);
                    Assert.InRange(ink.Top, Px(24) - 2, Px(26));
                    Assert.InRange(ink.Bottom, Px(28), Px(30) + 2);
                }
            });
        }

        /// <summary>A derived drawing that lays lines out itself, the way the program's CftDrawing does.</summary>
        private sealed class LineDrawing : EvvoDex.Core.Drawing.Fx20.Drawing
        {
            private LineDrawing() : base(UnitType.Millimeter) { }

            public static void Paint(Graphics graphics, string text, RectD frameRect)
            {
                LineDrawing drawing = new LineDrawing();
                Graphics g = (Graphics)drawing.BeginDraw(graphics, UnitType.Millimeter);
                TextFrame frame = new TextFrame();
                frame.TextAlignment = TextAlignment.Right;
                frame.LineAlignment = LineAlignment.Far;
                TextFont font = new TextFont();
                System.Drawing.FontFamily family = (System.Drawing.FontFamily)drawing.GetFontFamily(font.Name);
                System.Drawing.FontStyle style = drawing.ToFontStyle(font.Style);
                using (System.Drawing.Font drawFont = new System.Drawing.Font(family, 12f, style))
                using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
                {
                    g.TranslateTransform((float)frameRect.Left, (float)frameRect.Top);
                    RectangleF rectangle = new RectangleF(0, 0, (float)frameRect.Width, (float)frameRect.Height);
                    EvvoDex.Core.Drawing.Fx20.LineCollection lines = new EvvoDex.Core.Drawing.Fx20.LineCollection(frame.Direction, frame.LineAlignment);
                    CollectionBase<EvvoDex.Core.Drawing.Fx20.Character> characters = new CollectionBase<EvvoDex.Core.Drawing.Fx20.Character>();
                    characters.Add(new EvvoDex.Core.Drawing.Fx20.Character(0, 1, new RectangleF(0, 0, 5, 6)));
                    characters.Add(new EvvoDex.Core.Drawing.Fx20.Character(1, 1, new RectangleF(5, 0, 5, 6)));
                    lines.Add(new EvvoDex.Core.Drawing.Fx20.Line(text, characters, rectangle, 1f, 1f, frame.Direction, frame.TextAlignment, frame.Mergin));
                    lines.SetLineAlignment(rectangle, 1f, 1f, frame.Mergin);
                    drawing.DrawLineText(g, new RectD(0, 0, frameRect.Width, frameRect.Height), frame, font, null, family, style, drawFont, format, lines);
                }
                drawing.EndDraw();
            }
        }
    }
}
