using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Images;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The figures, the image part and the group (EvvoDex.Core.Parts) through the calls the program makes: the
    /// insert tools (ImportDrag, ImportFreeLine, ImportPolyBezier) build figures point by point,
    /// FigureProperty and the handles of Editing change their shape, Editing groups, moves,
    /// resizes, rotates and ungroups parts, and documents save and load them. Rendering goes
    /// through the real renderer (RealRenderer, RendererTests.cs) onto a bitmap whose pixels are
    /// checked.
    /// </summary>
    [Collection("License")]
    public class FiguresTests
    {
        private const double Eps = 1e-6;

        private static void WithFigures(Action action)
        {
            RealRenderer.Use(action);
        }

        /// <summary>Renders parts at one pixel a millimetre (25.4 dpi), scrolled by (dx, dy) mm.</summary>
        private static System.Drawing.Bitmap Render(int width, int height, double dx, double dy, params PartsBase[] parts)
        {
            return RealRenderer.Render(25.4, 1, dx, dy, width, height, parts);
        }

        private static void AssertPoint(double x, double y, PointD point)
        {
            Assert.Equal(x, point.X, 6);
            Assert.Equal(y, point.Y, 6);
        }

        private static void AssertRect(double x, double y, double width, double height, RectD rect)
        {
            Assert.Equal(x, rect.X, 6);
            Assert.Equal(y, rect.Y, 6);
            Assert.Equal(width, rect.Width, 6);
            Assert.Equal(height, rect.Height, 6);
        }

        private static T RoundTrip<T>(T graph)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, graph);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void EveryFigureAndTheImagePartNeedTheirLicence()
        {
            bool line = ProtectKeys.License.Line, rectangle = ProtectKeys.License.Rectangle;
            bool ellipse = ProtectKeys.License.Ellipse, polygon = ProtectKeys.License.Polygon;
            bool arc = ProtectKeys.License.Arc, polyLine = ProtectKeys.License.PolyLine;
            bool polyBezier = ProtectKeys.License.PolyBezier, image = ProtectKeys.License.ImageBase;
            try
            {
                ProtectKeys.License.Line = ProtectKeys.License.Rectangle = ProtectKeys.License.Ellipse = false;
                ProtectKeys.License.Polygon = ProtectKeys.License.Arc = ProtectKeys.License.PolyLine = false;
                ProtectKeys.License.PolyBezier = ProtectKeys.License.ImageBase = false;
                Assert.Throws<NotSupportedException>(() => new Line());
                Assert.Throws<NotSupportedException>(() => new Rectangle());
                Assert.Throws<NotSupportedException>(() => new Ellipse());
                Assert.Throws<NotSupportedException>(() => new Polygon());
                Assert.Throws<NotSupportedException>(() => new Arc());
                Assert.Throws<NotSupportedException>(() => new PolyLine());
                Assert.Throws<NotSupportedException>(() => new PolyBezier());
                Assert.Throws<NotSupportedException>(() => new ImageBase());
                // A group needs no licence of its own.
                new GroupBase();
            }
            finally
            {
                ProtectKeys.License.Line = line;
                ProtectKeys.License.Rectangle = rectangle;
                ProtectKeys.License.Ellipse = ellipse;
                ProtectKeys.License.Polygon = polygon;
                ProtectKeys.License.Arc = arc;
                ProtectKeys.License.PolyLine = polyLine;
                ProtectKeys.License.PolyBezier = polyBezier;
                ProtectKeys.License.ImageBase = image;
            }
        }

        /// <summary>
        /// ImportDrag: two equal points, the last one follows the mouse and the bounds follow the
        /// points; a click without a drag gets the 20 x 20 default size, which spreads the line
        /// into a diagonal. Editing's point handles: ResetMatrix moves the rotation into the
        /// points.
        /// </summary>
        [Fact]
        public void LineIsDrawnByItsPointsAndResetMatrixBakesTheRotation()
        {
            WithFigures(() =>
            {
                Line line = new Line();
                line.Points.Add(new PointD(10, 40));
                line.Points.Add(new PointD(10, 40));
                line.Points[line.Points.LastIndex] = new PointD(50, 10);
                AssertRect(10, 10, 40, 30, line.Bounds);

                line.Bounds = new RectD(0, 0, 80, 60);
                AssertPoint(0, 60, line.StartPoint);
                AssertPoint(80, 0, line.EndPoint);

                Line click = new Line();
                click.Points.Add(new PointD(5, 5));
                click.Points.Add(new PointD(5, 5));
                Assert.True(click.Size.IsEmpty);
                click.Size = new SizeD(20, 20);
                AssertPoint(5, 5, click.StartPoint);
                AssertPoint(25, 25, click.EndPoint);

                line.RotationAngle = 90;
                line.ResetMatrix();
                Assert.Equal(0.0, line.RotationAngle);
                // Turned a quarter clockwise about the center (40, 30).
                AssertPoint(10, -10, line.StartPoint);
                AssertPoint(70, 70, line.EndPoint);
                AssertRect(10, -10, 60, 80, line.Bounds);

                // Drawn from (10, -10) to (70, 70), here scrolled down by 20 mm.
                using (var drawn = Render(80, 100, 0, 20, line))
                {
                    Assert.True(RealRenderer.IsDark(drawn.GetPixel(40, 50)));
                    Assert.True(RealRenderer.IsWhite(drawn.GetPixel(20, 50)));
                }
            });
        }

        /// <summary>
        /// ImportFreeLine and FigureProperty: closing adds a copy of the first point at the end,
        /// opening removes it, and only a closed line is filled.
        /// </summary>
        [Fact]
        public void PolyLineClosingAddsTheClosingPointAndTheFill()
        {
            WithFigures(() =>
            {
                PolyLine polyLine = new PolyLine();
                polyLine.Points.Add(new PointD(0, 0));
                polyLine.Points.Add(new PointD(30, 0));
                polyLine.Points.Add(new PointD(30, 20));
                Assert.True(polyLine.Points.Count >= polyLine.MinimumPointCount);

                polyLine.Fill = new SolidBrush(Colors.Red);
                // An open line is not filled, a closed one is.
                using (var drawn = Render(40, 30, 0, 0, polyLine))
                    Assert.True(RealRenderer.IsWhite(drawn.GetPixel(25, 8)));

                polyLine.Closed = true;
                Assert.Equal(4, polyLine.Points.Count);
                AssertPoint(0, 0, polyLine.Points[polyLine.Points.LastIndex]);
                using (var drawn = Render(40, 30, 0, 0, polyLine))
                {
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(25, 8)));
                    Assert.True(RealRenderer.IsWhite(drawn.GetPixel(8, 15)));
                }

                polyLine.Closed = false;
                Assert.Equal(3, polyLine.Points.Count);
                AssertPoint(30, 20, polyLine.Points[polyLine.Points.LastIndex]);
            });
        }

        /// <summary>
        /// ImportPolyBezier: control points are made so the curve runs smoothly through the
        /// anchors; closing adds a straight closing segment; a closed curve needs two segments.
        /// </summary>
        [Fact]
        public void PolyBezierControlPointsFollowTheAnchors()
        {
            WithFigures(() =>
            {
                PolyBezier bezier = new PolyBezier();
                foreach (PointD p in new[] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(60, 0),
                                             new PointD(60, 0), new PointD(60, 0), new PointD(60, 60) })
                {
                    bezier.Points.Add(p);
                }
                bezier.CalculateControlPoints(bezier.Points.LastIndex, false);
                // Open ends: the tangent at an end runs to the next anchor; in the middle it runs
                // from the anchor before to the anchor after, a sixth of that span on each side.
                AssertPoint(10, 0, bezier.Points[1]);
                AssertPoint(50, -10, bezier.Points[2]);
                AssertPoint(70, 10, bezier.Points[4]);
                AssertPoint(60, 50, bezier.Points[5]);
                AssertPoint(60, 60, bezier.Points[6]);

                bezier.Closed = true;
                Assert.Equal(10, bezier.Points.Count);
                AssertPoint(40, 40, bezier.Points[7]);
                AssertPoint(20, 20, bezier.Points[8]);
                AssertPoint(0, 0, bezier.Points[9]);

                // The tool's index may be one past the last point after it removed a segment.
                bezier.CalculateControlPoints(bezier.Points.Count, true);
                AssertPoint(0, 0, bezier.Points[9]);
                Assert.Throws<ArgumentOutOfRangeException>(() => bezier.CalculateControlPoints(11, true));

                bezier.Closed = false;
                Assert.Equal(7, bezier.Points.Count);

                PolyBezier single = new PolyBezier();
                for (int i = 0; i < 4; i++)
                {
                    single.Points.Add(new PointD(i * 10, 0));
                }
                Assert.Equal(single.MinimumPointCount, single.Points.Count);
                Assert.Throws<InvalidOperationException>(() => single.CalculateControlPoints(3, true));
            });
        }

        /// <summary>
        /// FigureProperty: the polygon and the star fill the dragged bounds, the first vertex on
        /// top; the star's inner vertices sit at Ratio percent of the outer ones.
        /// </summary>
        [Fact]
        public void PolygonAndStarVerticesFillTheBounds()
        {
            WithFigures(() =>
            {
                Polygon polygon = new Polygon();
                polygon.Bounds = new RectD(0, 0, 100, 50);
                polygon.Corner = 4;
                polygon.Fill = new SolidBrush(Colors.Red);
                // The diamond's vertices are the middles of the sides, the first on top.
                using (var drawn = Render(100, 50, 0, 0, polygon))
                {
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(50, 3)));
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(96, 25)));
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(50, 46)));
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(4, 25)));
                    Assert.True(RealRenderer.IsWhite(drawn.GetPixel(10, 5)));
                    Assert.True(RealRenderer.IsWhite(drawn.GetPixel(90, 45)));
                }

                polygon.Bounds = new RectD(0, 0, 100, 100);
                polygon.Shape = PolygonShape.Star;
                polygon.Ratio = 50;
                // The inner vertices sit at half the radius, at 45 degrees: (67.7, 32.3) on the upper right.
                using (var drawn = Render(100, 100, 0, 0, polygon))
                {
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(50, 5)));
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(64, 36)));
                    Assert.True(RealRenderer.IsWhite(drawn.GetPixel(72, 28)));
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(50, 50)));
                }

                Assert.Throws<ArgumentOutOfRangeException>(() => polygon.Corner = 2);
                Assert.Throws<ArgumentOutOfRangeException>(() => polygon.Ratio = 0);
            });
        }

        /// <summary>
        /// ImportDrag's arc mode and Editing's arc handles: an end point is the ellipse's point in
        /// the direction of its angle (0 at three o'clock, clockwise), and setting a point sets
        /// the angle of its direction from the center.
        /// </summary>
        [Fact]
        public void ArcEndPointsAndAnglesFollowEachOther()
        {
            WithFigures(() =>
            {
                Arc arc = new Arc();
                arc.Bounds = new RectD(0, 0, 100, 50);
                arc.StartPoint = new PointD(50, 0);
                arc.EndPoint = new PointD(50, 0);
                Assert.Equal(270.0, arc.StartAngle, 9);
                Assert.Equal(270.0, arc.EndAngle, 9);

                arc.EndPoint = new PointD(90, 65);
                Assert.Equal(45.0, arc.EndAngle, 9);
                PointD end = arc.EndPoint;
                Assert.Equal(end.X - 50, end.Y - 25, 9);
                Assert.Equal(1.0, (end.X - 50) * (end.X - 50) / 2500 + (end.Y - 25) * (end.Y - 25) / 625, 9);

                arc.StartAngle = -90;
                Assert.Equal(270.0, arc.StartAngle, 9);
                arc.EndAngle = 180;
                AssertPoint(0, 25, arc.EndPoint);
                // The center has no direction: the angle stays.
                arc.EndPoint = new PointD(50, 25);
                Assert.Equal(180.0, arc.EndAngle, 9);

                arc.Bounds = new RectD(10, 10, 40, 40);
                AssertPoint(30, 10, arc.StartPoint);
                AssertPoint(10, 30, arc.EndPoint);
            });
        }

        /// <summary>
        /// The radius handle and FigureProperty: RadiusSize is kept as a percentage of the half
        /// width and height, so it grows with the rectangle and never passes the half.
        /// </summary>
        [Fact]
        public void RectangleRadiusIsAShareOfTheHalfSize()
        {
            WithFigures(() =>
            {
                Rectangle rectangle = new Rectangle();
                rectangle.Bounds = new RectD(0, 0, 40, 30);
                rectangle.Fill = new SolidBrush(Colors.Red);
                using (var drawn = Render(40, 30, 0, 0, rectangle))
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(2, 2)));

                rectangle.RadiusSize = new SizeD(10, 6);
                Assert.Equal(50.0, rectangle.RadiusX, 9);
                Assert.Equal(40.0, rectangle.RadiusY, 9);
                rectangle.Bounds = new RectD(0, 0, 80, 60);
                Assert.Equal(20.0, rectangle.RadiusSize.Width, 9);
                Assert.Equal(12.0, rectangle.RadiusSize.Height, 9);
                // Corners rounded by 20 x 12 mm.
                using (var drawn = Render(80, 60, 0, 0, rectangle))
                {
                    Assert.True(RealRenderer.IsWhite(drawn.GetPixel(3, 3)));
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(21, 2)));
                    Assert.True(RealRenderer.IsRed(drawn.GetPixel(2, 30)));
                }

                rectangle.RadiusSize = new SizeD(100, -5);
                Assert.Equal(100.0, rectangle.RadiusX, 9);
                Assert.Equal(0.0, rectangle.RadiusY, 9);
            });
        }

        /// <summary>
        /// Editing.Grouping, moving, resizing, rotating and Ungrouping: the group bounds enclose
        /// the members, a change of the group is carried to the members at once, the group draws
        /// its hidden members, and Release leaves them where they were drawn.
        /// </summary>
        [Fact]
        public void GroupCarriesItsChangesToTheMembers()
        {
            WithFigures(() =>
            {
                Rectangle rectangle = new Rectangle();
                rectangle.Bounds = new RectD(0, 0, 20, 10);
                rectangle.Fill = new SolidBrush(Colors.Red);
                PolyLine polyLine = new PolyLine();
                polyLine.Unit = UnitType.Point;
                polyLine.Points.Add(new PointD(72, 72));
                polyLine.Points.Add(new PointD(144, 144));

                PartsCollection page = new PartsCollection();
                GroupBase group = new GroupBase();
                foreach (PartsBase parts in new PartsBase[] { rectangle, polyLine })
                {
                    parts.Visible = false;
                    group.PartsList.Add(parts);
                }
                group.CalculateBounds();
                page.Add(group);
                AssertRect(0, 0, 50.8, 50.8, group.Bounds);

                int changed = 0;
                page.PartsChanged += (s, e) => changed++;
                group.Location = new PointD(10, 5);
                Assert.Equal(1, changed);
                AssertRect(10, 5, 20, 10, rectangle.Bounds);
                AssertPoint(72 + 10 * 72 / 25.4, 72 + 5 * 72 / 25.4, polyLine.Points[0]);

                group.Bounds = new RectD(10, 5, 101.6, 50.8);
                AssertRect(10, 5, 40, 10, rectangle.Bounds);
                // The group draws its hidden members: the rectangle, and the line now running
                // from (60.8, 30.4) to (111.6, 55.8).
                using (var picture = RealRenderer.Render(254, 1, 0, 0, 1200, 600, group))
                {
                    Assert.True(RealRenderer.IsRed(picture.GetPixel(300, 100)));
                    Assert.True(RealRenderer.IsDark(picture.GetPixel(862, 431)) || RealRenderer.IsDark(picture.GetPixel(862, 430)) || RealRenderer.IsDark(picture.GetPixel(862, 432)));
                    Assert.True(RealRenderer.IsWhite(picture.GetPixel(862, 400)));
                }

                // A quarter turn about the group center (60.8, 30.4): the rectangle's center
                // (30, 10) goes to (81.2, -0.4).
                group.RotationAngle = 90;
                Assert.Equal(90.0, rectangle.RotationAngle, 9);
                AssertRect(61.2, -5.4, 40, 10, rectangle.Bounds);

                group.FlipType = FlipType.FlipX;
                Assert.Equal(FlipType.FlipX, rectangle.FlipType);

                RectD drawn = rectangle.RenderBounds;
                group.Release();
                group.PartsList.Clear();
                group.Location = new PointD(0, 0);
                Assert.Equal(drawn, rectangle.RenderBounds);
            });
        }

        /// <summary>
        /// Saving and opening a document: a group with a closed bezier and an arc comes back with
        /// its members, points and angles, and a moved copy still carries its changes over.
        /// </summary>
        [Fact]
        public void FiguresAndGroupsSurviveSaveAndLoad()
        {
            WithFigures(() =>
            {
                PolyBezier bezier = new PolyBezier();
                foreach (PointD p in new[] { new PointD(0, 0), new PointD(10, 0), new PointD(20, 10), new PointD(30, 30) })
                {
                    bezier.Points.Add(p);
                }
                bezier.Closed = true;
                Arc arc = new Arc();
                arc.Bounds = new RectD(40, 0, 20, 20);
                arc.Shape = ArcShape.Pie;
                arc.StartAngle = 30;
                arc.EndAngle = 200;
                arc.IsClockwise = false;
                GroupBase group = new GroupBase();
                group.PartsList.Add(bezier);
                group.PartsList.Add(arc);
                group.CalculateBounds();

                GroupBase loaded = RoundTrip(group);
                Assert.Equal(group.Bounds, loaded.Bounds);
                PolyBezier loadedBezier = (PolyBezier)loaded.PartsList[0];
                Assert.True(loadedBezier.Closed);
                Assert.Equal(bezier.Points.ToArray(), loadedBezier.Points.ToArray());
                Assert.Equal(bezier.Bounds, loadedBezier.Bounds);
                Arc loadedArc = (Arc)loaded.PartsList[1];
                Assert.Equal(ArcShape.Pie, loadedArc.Shape);
                Assert.Equal(200.0, loadedArc.EndAngle);
                Assert.False(loadedArc.IsClockwise);

                GroupBase copy = (GroupBase)loaded.Clone();
                copy.Location = new PointD(copy.Bounds.X + 5, copy.Bounds.Y);
                AssertRect(45, 0, 20, 20, copy.PartsList[1].Bounds);
                AssertRect(40, 0, 20, 20, loadedArc.Bounds);
            });
        }

        /// <summary>
        /// Inserting an image: loading the source makes the adjusted image through the drawing and
        /// reports one balanced change to the page, and the part draws the adjusted image (a red
        /// picture that the two-colour adjustment turns black).
        /// </summary>
        [Fact]
        public void ImageSourceChangeRebuildsTheAdjustedImage()
        {
            WithFigures(() =>
            {
                byte[] png;
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(4, 3))
                using (MemoryStream stream = new MemoryStream())
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                        g.Clear(System.Drawing.Color.Red);
                    bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    png = stream.ToArray();
                }
                ImageBase image = new ImageBase();
                image.Bounds = new RectD(0, 0, 40, 30);
                image.Adjustment = new ImageAdjustment { Monochrome = MonochromeTypes.TwoColor };
                PartsCollection page = new PartsCollection();
                page.Add(image);
                int changing = 0, changed = 0;
                page.PartsChanging += (s, e) => changing++;
                page.PartsChanged += (s, e) => changed++;

                Assert.True(image.Source.Load(png));
                Assert.Equal(1, changing);
                Assert.Equal(1, changed);
                Assert.NotNull(image.AdjustmentSource);
                Assert.Equal(4, image.AdjustmentSource.Width);

                using (var drawn = Render(40, 30, 0, 0, image))
                    Assert.True(RealRenderer.IsDark(drawn.GetPixel(20, 15)));

                ImageBase copy = (ImageBase)image.Clone();
                Assert.Equal(3, copy.Source.Height);
                Assert.NotSame(image.Source, copy.Source);
            });
        }
    }
}
