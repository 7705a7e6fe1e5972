using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Core.Parts.Tables;
using Xunit;
using Color = System.Drawing.Color;
using Pen = EvvoDex.Core.Common.Pen;
using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The real GDI+ renderer (EvvoDex.Core.Drawing.Fx20) for the tests: registers it as Drawing.Instance and renders
    /// parts the way PageView does, on a bitmap's Graphics at a known dpi with the view's zoom
    /// and scroll as the world transform (in millimetres, the output unit).
    /// </summary>
    internal static class RealRenderer
    {
        /// <summary>
        /// Runs action with the real renderer registered (output in millimetres) and every part
        /// licence turned on; puts back the previous drawing and licences afterwards.
        /// </summary>
        public static void Use(Action action)
        {
            PropertyInfo[] flags = typeof(ProtectKeys.License).GetProperties(BindingFlags.Public | BindingFlags.Static);
            object[] saved = Array.ConvertAll(flags, flag => flag.GetValue(null, null));
            Drawing savedDrawing = Drawing.Instance;
            foreach (PropertyInfo flag in flags)
                flag.SetValue(null, true, null);
            EvvoDex.Core.Drawing.Fx20.Drawing.Register(UnitType.Millimeter);
            try
            {
                action();
            }
            finally
            {
                InstanceSetter.Set(savedDrawing);
                for (int i = 0; i < flags.Length; i++)
                    flags[i].SetValue(null, saved[i], null);
            }
        }

        /// <summary>
        /// A white width x height bitmap of the given dpi with the parts rendered at zoom, scrolled
        /// by (offsetX, offsetY) millimetres.
        /// </summary>
        public static Bitmap Render(double dpi, double zoom, double offsetX, double offsetY, int width, int height, params PartsBase[] parts)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            bitmap.SetResolution((float)dpi, (float)dpi);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.Transform = new System.Drawing.Drawing2D.Matrix((float)zoom, 0, 0, (float)zoom, (float)offsetX, (float)offsetY);
                foreach (PartsBase part in parts)
                {
                    part.Render(g);
                }
            }
            return bitmap;
        }

        public static bool IsWhite(Color c) { return c.R > 250 && c.G > 250 && c.B > 250; }
        public static bool IsDark(Color c) { return c.R < 100 && c.G < 100 && c.B < 100; }
        public static bool IsRed(Color c) { return c.R > 200 && c.G < 60 && c.B < 60; }

        /// <summary>Only a drawing can set Drawing.Instance back to what it was.</summary>
        private sealed class InstanceSetter : EvvoDex.Core.Drawing.Fx20.Drawing
        {
            private InstanceSetter() : base(UnitType.Millimeter) { }
            public static void Set(Drawing drawing) { Instance = drawing; }
        }
    }

    [Collection("License")]
    public class RendererTests
    {
        private static Rectangle RedRectangle(RectD bounds)
        {
            Rectangle rectangle = new Rectangle();
            rectangle.Bounds = bounds;
            rectangle.Fill = new SolidBrush(Colors.Red);
            rectangle.Stroke = new Pen(Colors.Transparent);
            return rectangle;
        }

        /// <summary>
        /// At 254 dpi (10 pixels a millimetre), zoom 0.5 and a scroll of (4, 2) mm:
        /// the 20 x 10 mm rectangle at (10, 10) covers pixels 90..189 x 70..119 and nothing else.
        /// </summary>
        [Fact]
        public void FilledRectangleLandsOnItsPixelsAndNowhereElse()
        {
            RealRenderer.Use(() =>
            {
                using (Bitmap page = RealRenderer.Render(254, 0.5, 4, 2, 240, 160, RedRectangle(new RectD(10, 10, 20, 10))))
                {
                    for (int y = 0; y < page.Height; y++)
                    {
                        for (int x = 0; x < page.Width; x++)
                        {
                            bool edge = x == 89 || x == 90 || x == 189 || x == 190 || y == 69 || y == 70 || y == 119 || y == 120;
                            if (edge)
                                continue;
                            bool inside = x > 90 && x < 189 && y > 70 && y < 119;
                            Color c = page.GetPixel(x, y);
                            Assert.True(inside ? RealRenderer.IsRed(c) : RealRenderer.IsWhite(c), x + "," + y + " " + c);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// A clip set while drawing in millimetres (Page clips to the label's shape, 15..20 mm) holds
        /// while a part then switches to its own transform (a half turn, which leaves the rectangle
        /// at 10..30 mm): only pixels 150..199 are painted.
        /// </summary>
        [Fact]
        public void PartsKeepTheClipOfThePage()
        {
            RealRenderer.Use(() =>
            {
                Rectangle rectangle = RedRectangle(new RectD(10, 10, 20, 10));
                rectangle.RotationAngle = 180;
                using (Bitmap page = new Bitmap(400, 250))
                {
                    page.SetResolution(254, 254);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        Drawing.Instance.BeginDraw(g, UnitType.Millimeter);
                        g.SetClip(new RectangleF(15, 0, 5, 25), System.Drawing.Drawing2D.CombineMode.Intersect);
                        rectangle.Render(g);
                        Drawing.Instance.EndDraw();
                    }
                    Assert.True(RealRenderer.IsWhite(page.GetPixel(145, 150)));
                    Assert.True(RealRenderer.IsRed(page.GetPixel(152, 150)));
                    Assert.True(RealRenderer.IsRed(page.GetPixel(197, 150)));
                    Assert.True(RealRenderer.IsWhite(page.GetPixel(202, 150)));
                }
            });
        }

        /// <summary>A dashed line has gaps along its length; a solid one has none.</summary>
        [Fact]
        public void DashedLineHasGaps()
        {
            RealRenderer.Use(() =>
            {
                Line solid = new Line();
                solid.Points.Add(new PointD(5, 5));
                solid.Points.Add(new PointD(95, 5));
                solid.Stroke.Width = 0.5;
                Line dashed = (Line)solid.Clone();
                dashed.Location = new PointD(5, 15);
                dashed.Stroke.DashStyle = DashStyle.Dash;

                using (Bitmap page = RealRenderer.Render(254, 1, 0, 0, 1000, 200, solid, dashed))
                {
                    int solidGaps = 0, dashGaps = 0, dashInk = 0;
                    for (int x = 60; x < 940; x++)
                    {
                        if (!RealRenderer.IsDark(page.GetPixel(x, 50)))
                            solidGaps++;
                        if (RealRenderer.IsWhite(page.GetPixel(x, 150)))
                            dashGaps++;
                        else if (RealRenderer.IsDark(page.GetPixel(x, 150)))
                            dashInk++;
                    }
                    Assert.Equal(0, solidGaps);
                    Assert.True(dashGaps > 100, "gaps " + dashGaps);
                    Assert.True(dashInk > 100, "ink " + dashInk);
                }
            });
        }

        /// <summary>
        /// An image part with the two-colour (threshold) adjustment draws a grey ramp as black
        /// and white only, in its bounds (25.4 dpi: a pixel a millimetre, the image 1:1).
        /// </summary>
        [Fact]
        public void MonochromeImagePartDrawsOnlyBlackAndWhite()
        {
            RealRenderer.Use(() =>
            {
                byte[] png;
                using (Bitmap ramp = new Bitmap(40, 30))
                using (MemoryStream stream = new MemoryStream())
                {
                    for (int y = 0; y < 30; y++)
                        for (int x = 0; x < 40; x++)
                            ramp.SetPixel(x, y, Color.FromArgb(255, x * 6, x * 6, x * 6));
                    ramp.Save(stream, ImageFormat.Png);
                    png = stream.ToArray();
                }
                ImageBase image = new ImageBase();
                image.Bounds = new RectD(2, 2, 40, 30);
                Assert.True(image.Source.Load(png));
                ImageAdjustment adjustment = new ImageAdjustment();
                adjustment.Monochrome = MonochromeTypes.TwoColor;
                image.Adjustment = adjustment;

                using (Bitmap page = RealRenderer.Render(25.4, 1, 0, 0, 44, 34, image))
                {
                    int black = 0;
                    for (int y = 0; y < page.Height; y++)
                    {
                        for (int x = 0; x < page.Width; x++)
                        {
                            Color c = page.GetPixel(x, y);
                            bool isBlack = c.R == 0 && c.G == 0 && c.B == 0;
                            Assert.True(isBlack || (c.R == 255 && c.G == 255 && c.B == 255), x + "," + y + " " + c);
                            if (isBlack)
                            {
                                black++;
                                Assert.InRange(x, 2, 41);
                                Assert.InRange(y, 2, 31);
                            }
                        }
                    }
                    // The darker half of the ramp (grey below the threshold 128) turns black.
                    Assert.InRange(black, 20 * 30, 23 * 30);
                }

                // AdjustmentSize shrinks the adjusted image so its longer side fits, view included.
                image.AdjustmentSize = 20;
                Assert.Equal(20, image.AdjustmentSource.Width);
                Assert.Equal(15, image.AdjustmentSource.Height);
                Assert.Equal(20, image.AdjustmentSource.ViewWidth);
            });
        }

        /// <summary>
        /// A new 60 x 30 mm table at (10, 20): every row and column line is drawn where the table
        /// says its lines are, and the cells between them stay white.
        /// </summary>
        [Fact]
        public void TableGridLinesAppearWhereItsLinesAre()
        {
            RealRenderer.Use(() =>
            {
                Table table = new Table();
                table.Resize(new RectD(10, 20, 60, 30));
                // 254 dpi, zoom 0.5: five pixels a millimetre.
                using (Bitmap page = RealRenderer.Render(254, 0.5, 0, 0, 400, 300, table))
                {
                    Func<double, int> px = mm => (int)Math.Round(mm * 5);
                    int rows = table.TableInfo.RowCount, columns = table.TableInfo.ColumnCount;
                    double cellHeight = 30.0 / rows, cellWidth = 60.0 / columns;
                    foreach (LineInfo line in table.VertLineInfos)
                    {
                        int x = px(10 + line.StartPoint.X);
                        int y = px(20 + cellHeight / 2);
                        Assert.True(RealRenderer.IsDark(page.GetPixel(Math.Min(x, 399), y)) || RealRenderer.IsDark(page.GetPixel(x - 1, y)), "column line at " + x);
                    }
                    foreach (LineInfo line in table.HorzLineInfos)
                    {
                        int y = px(20 + line.StartPoint.Y);
                        int x = px(10 + cellWidth / 2);
                        Assert.True(RealRenderer.IsDark(page.GetPixel(x, y)) || RealRenderer.IsDark(page.GetPixel(x, y - 1)), "row line at " + y);
                    }
                    for (int row = 0; row < rows; row++)
                        for (int column = 0; column < columns; column++)
                            Assert.True(RealRenderer.IsWhite(page.GetPixel(px(10 + cellWidth * (column + 0.5)), px(20 + cellHeight * (row + 0.5)))));
                    Assert.True(RealRenderer.IsWhite(page.GetPixel(px(5), px(35))));
                    Assert.True(RealRenderer.IsWhite(page.GetPixel(px(75), px(35))));
                }
            });
        }

        /// <summary>
        /// A linear gradient at 45 degrees runs from the lower left corner to the upper right one, and
        /// past the last colour stop it keeps the last colour.
        /// </summary>
        [Fact]
        public void LinearGradientRunsAlongItsAngleAndEndsOnItsLastColour()
        {
            RealRenderer.Use(() =>
            {
                GradientBrush gradient = new GradientBrush();
                gradient.Colors = new[] { new GradientColor(Colors.Black, 0), new GradientColor(Colors.White, 100) };
                gradient.Angle = 45;
                Rectangle rectangle = new Rectangle();
                rectangle.Bounds = new RectD(0, 0, 40, 40);
                rectangle.Fill = gradient;
                using (Bitmap page = RealRenderer.Render(25.4, 1, 0, 0, 40, 40, rectangle))
                {
                    Assert.True(page.GetPixel(36, 3).G > 200);
                    Assert.True(page.GetPixel(3, 36).G < 50);
                }

                gradient.Colors = new[] { new GradientColor(Colors.Black, 0), new GradientColor(Colors.White, 50) };
                gradient.Angle = 0;
                using (Bitmap page = RealRenderer.Render(25.4, 1, 0, 0, 40, 40, rectangle))
                    Assert.True(page.GetPixel(30, 20).G > 250);
            });
        }

        /// <summary>
        /// A pie from 0 degrees (three o'clock) to 90 (six o'clock) fills the lower right quarter
        /// when drawn clockwise and the other three quarters when drawn counter-clockwise.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PieFillsTheQuarterOfItsDirection(bool clockwise)
        {
            RealRenderer.Use(() =>
            {
                Arc pie = new Arc();
                pie.Bounds = new RectD(0, 0, 40, 40);
                pie.Shape = ArcShape.Pie;
                pie.StartAngle = 0;
                pie.EndAngle = 90;
                pie.IsClockwise = clockwise;
                pie.Fill = new SolidBrush(Colors.Red);
                // 25.4 dpi: a pixel a millimetre; the center is (20, 20).
                using (Bitmap page = RealRenderer.Render(25.4, 1, 0, 0, 40, 40, pie))
                {
                    Assert.Equal(clockwise, RealRenderer.IsRed(page.GetPixel(30, 30)));
                    Assert.Equal(!clockwise, RealRenderer.IsRed(page.GetPixel(10, 10)));
                    Assert.Equal(!clockwise, RealRenderer.IsRed(page.GetPixel(30, 10)));
                    // Outside the ellipse: never painted.
                    Assert.True(RealRenderer.IsWhite(page.GetPixel(1, 1)));
                    Assert.True(RealRenderer.IsWhite(page.GetPixel(38, 38)));
                }
            });
        }
    }
}
