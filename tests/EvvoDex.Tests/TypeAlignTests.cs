using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Text;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The type-align text part through the calls the program makes: the insert tool makes a
    /// TypeAlign and sizes it, TypeAlignProperty sets the text and style and calls
    /// TypalStyleChanged(true, true), Editing resizes by handle (Resize on the preview, Resized on
    /// the original), and documents save and load it. Laying out measures the glyphs of the
    /// default font through the real renderer (Drawing.Instance), so the tests take the cells'
    /// widths from the part itself, and use ideographs (all one em wide) where equal steps matter.
    /// </summary>
    [Collection("License")]
    public class TypeAlignTests
    {
        private const double Eps = 1e-6;

        /// <summary>Runs action with the real renderer registered and the licences on.</summary>
        private static void WithTypeAlign(Action action)
        {
            RealRenderer.Use(action);
        }

        /// <summary>A part as the insert tool and the property panel leave it.</summary>
        private static TypeAlign MakePart(string text, AlignStyle style)
        {
            TypeAlign part = new TypeAlign();
            part.Bounds = new RectD(10, 20, 80, 30);
            part.Text = text;
            part.AlignStyle = style;
            part.TypalStyleChanged(true, true);
            return part;
        }

        /// <summary>The point the path runs through: the bottom center of the character's cell.</summary>
        private static PointD Foot(CharacterInfo info)
        {
            return new PointD(info.Bounds.X + info.Bounds.Width / 2, info.Bounds.Bottom);
        }

        private static double AngleDiff(double a, double b)
        {
            double d = (a - b) % 360.0;
            if (d > 180) d -= 360;
            if (d < -180) d += 360;
            return d;
        }

        [Fact]
        public void StraightLineLaysTheCharactersAlongItInTextOrderAndBoundsHoldThem()
        {
            WithTypeAlign(() =>
            {
                TypeAlign part = MakePart("ABCDE", AlignStyle.LineCenter);

                // The default size is the measured text, so the line is as long as the five
                // cells together, tilted 23 degrees up to the right, and the cells fill it in
                // text order with no gaps: each foot sits at the middle of its own stretch.
                Assert.True(part.IsAlignCurve);
                Assert.Equal(5, part.CharacterInfos.Count);
                PointD start = part.AlignData[0];
                PointD end = part.AlignData[1];
                double total = 0;
                foreach (CharacterInfo info in part.CharacterInfos)
                {
                    Assert.True(info.Bounds.Width > 0);
                    total += info.Bounds.Width;
                }
                Assert.Equal(total, Distance(start, end), 6);
                double along = 0;
                for (int i = 0; i < 5; i++)
                {
                    CharacterInfo info = part.CharacterInfos[i];
                    Assert.Equal("ABCDE".Substring(i, 1), info.Text);
                    double f = (along + info.Bounds.Width / 2) / total;
                    PointD foot = Foot(info);
                    Assert.Equal(start.X + (end.X - start.X) * f, foot.X, 6);
                    Assert.Equal(start.Y + (end.Y - start.Y) * f, foot.Y, 6);
                    Assert.Equal(0, AngleDiff(info.Angle, -23), 6);
                    along += info.Bounds.Width;
                }

                // The part keeps its top left; BasePoint maps every turned cell into Bounds.
                Assert.Equal(10, part.Bounds.X, 6);
                Assert.Equal(20, part.Bounds.Y, 6);
                foreach (CharacterInfo info in part.CharacterInfos)
                {
                    PointD[] corners = MathLib.RotateRect(info.Bounds, Foot(info), info.Angle);
                    foreach (PointD c in corners)
                    {
                        Assert.InRange(c.X + part.BasePoint.X, -Eps, part.Bounds.Width + Eps);
                        Assert.InRange(c.Y + part.BasePoint.Y, -Eps, part.Bounds.Height + Eps);
                    }
                }
            });
        }

        /// <summary>
        /// Arcs and circles: every character stands on the circle, they advance in the arc's
        /// direction (rising angles for ArcDown and CircleOut, falling for ArcUp and CircleIn)
        /// by equal steps, each turned along the arc, and the middle one sits upright at the
        /// middle of the path (the top or the bottom of the circle). Ideographs are all one em
        /// wide, so the steps are equal.
        /// </summary>
        [Theory]
        [InlineData(AlignStyle.ArcDown, 270.0, 1)]
        [InlineData(AlignStyle.ArcUp, 90.0, -1)]
        [InlineData(AlignStyle.CircleOut, 270.0, 1)]
        [InlineData(AlignStyle.CircleIn, 90.0, -1)]
        public void ArcsLayTheCharactersAroundTheCircleInTextOrder(AlignStyle style, double middle, int sense)
        {
            WithTypeAlign(() =>
            {
                TypeAlign part = MakePart("一二三四五", style);
                RectD ellipse = new RectD(part.AlignData[0], new SizeD(part.AlignData[1]));
                double r = ellipse.Width / 2;
                Assert.Equal(ellipse.Width, ellipse.Height, 9);

                var polar = new List<double>();
                foreach (CharacterInfo info in part.CharacterInfos)
                {
                    PointD foot = Foot(info);
                    double dx = foot.X - ellipse.Center.X, dy = foot.Y - ellipse.Center.Y;
                    Assert.Equal(r, Math.Sqrt(dx * dx + dy * dy), 6);
                    double a = Angles.RadianToDegree(Math.Atan2(dy, dx));
                    polar.Add(a);
                    // Turned along the arc: the polar angle plus or minus 90 degrees.
                    Assert.Equal(0, AngleDiff(info.Angle, a + 90 * sense), 3);
                }
                Assert.Equal(5, polar.Count);
                double step = AngleDiff(polar[1], polar[0]);
                Assert.True(step * sense > 0);
                for (int i = 1; i < 5; i++)
                {
                    Assert.Equal(step, AngleDiff(polar[i], polar[i - 1]), 3);
                }
                Assert.Equal(0, AngleDiff(polar[2], middle), 3);
                Assert.Equal(0, AngleDiff(part.CharacterInfos[2].Angle, 0), 3);
            });
        }

        /// <summary>
        /// The bent line: as long as the five cells, bent upwards in its middle. The middle
        /// character straddles the bend and leans along the chord (level here); the others follow
        /// their legs at -30 and +30 degrees, all one cell (one em) apart along the path.
        /// </summary>
        [Fact]
        public void BentLineTurnsTheCharacterOverTheBendAlongTheChord()
        {
            WithTypeAlign(() =>
            {
                TypeAlign part = MakePart("一二三四五", AlignStyle.LineRight);
                double[] angles = { -30, -30, 0, 30, 30 };
                PointD start = part.AlignData[0];
                PointD bend = part.AlignData[1];
                PointD end = part.AlignData[2];
                double cell = part.CharacterInfos[0].Bounds.Width;
                double leg = Distance(start, bend);
                Assert.Equal(2.5 * cell, leg, 6);
                Assert.Equal(leg, Distance(bend, end), 6);
                for (int i = 0; i < 5; i++)
                {
                    CharacterInfo info = part.CharacterInfos[i];
                    Assert.Equal(cell, info.Bounds.Width, 6);
                    Assert.Equal(0, AngleDiff(info.Angle, angles[i]), 6);
                    double d = cell * (i + 0.5);
                    PointD expected = d <= leg
                        ? new PointD(start.X + (bend.X - start.X) * d / leg, start.Y + (bend.Y - start.Y) * d / leg)
                        : new PointD(bend.X + (end.X - bend.X) * (d - leg) / leg, bend.Y + (end.Y - bend.Y) * (d - leg) / leg);
                    Assert.Equal(expected.X, Foot(info).X, 6);
                    Assert.Equal(expected.Y, Foot(info).Y, 6);
                }
            });
        }

        /// <summary>
        /// Bezier curves: every character stands on the curve, further along it than the one
        /// before, turned along the curve there; the first and last sit half a cell from the ends.
        /// </summary>
        [Theory]
        [InlineData(AlignStyle.Curve1)]
        [InlineData(AlignStyle.Curve2)]
        [InlineData(AlignStyle.Curve3)]
        public void CurvesLayTheCharactersAlongTheBezierInTextOrder(AlignStyle style)
        {
            WithTypeAlign(() =>
            {
                TypeAlign part = MakePart("ABCDE", style);
                PointD[] p = part.AlignData;
                double lastT = -1;
                foreach (CharacterInfo info in part.CharacterInfos)
                {
                    PointD foot = Foot(info);
                    double t = NearestT(p, foot);
                    Assert.True(Distance(Bezier(p, t), foot) < 1e-3);
                    Assert.True(t > lastT);
                    lastT = t;
                    PointD d = BezierDerivative(p, t);
                    Assert.Equal(0, AngleDiff(info.Angle, Angles.RadianToDegree(Math.Atan2(d.Y, d.X))), 2);
                }
                Assert.Equal(part.CharacterInfos[0].Bounds.Width / 2, Distance(p[0], Foot(part.CharacterInfos[0])), 1);
                Assert.Equal(part.CharacterInfos[4].Bounds.Width / 2, Distance(p[3], Foot(part.CharacterInfos[4])), 1);
            });
        }

        /// <summary>
        /// Editing drags the right handle of an arc part on its preview copy and hands the result
        /// back with Resized: the ellipse doubles in width, the characters are laid on the new
        /// ellipse, the right edge follows the handle and the vertical center stays.
        /// </summary>
        [Fact]
        public void ResizeByHandleStretchesTheArcAndResizedTakesIt()
        {
            WithTypeAlign(() =>
            {
                TypeAlign original = MakePart("ABCDE", AlignStyle.ArcDown);
                TypeAlign preview = (TypeAlign)original.Clone();
                RectD old = original.Bounds;
                RectD dragged = new RectD(old.X, old.Y, old.Width * 2, old.Height);
                SizeD ellipseSize = new SizeD(original.AlignData[1]);

                preview.Resize((uint)HandleTypes.BoundsRight, original, dragged, 0);
                original.Resized(preview);

                Assert.Equal(ellipseSize.Width * 2, original.AlignData[1].X, 6);
                Assert.Equal(ellipseSize.Height, original.AlignData[1].Y, 6);
                Assert.Equal(dragged.Right, original.Bounds.Right, 6);
                Assert.Equal(old.Center.Y, original.Bounds.Center.Y, 6);
                RectD ellipse = new RectD(original.AlignData[0], new SizeD(original.AlignData[1]));
                Assert.Equal(5, original.CharacterInfos.Count);
                double lastX = double.MinValue;
                foreach (CharacterInfo info in original.CharacterInfos)
                {
                    PointD foot = Foot(info);
                    double ex = (foot.X - ellipse.Center.X) / (ellipse.Width / 2);
                    double ey = (foot.Y - ellipse.Center.Y) / (ellipse.Height / 2);
                    Assert.Equal(1, ex * ex + ey * ey, 4);
                    Assert.True(foot.X > lastX);
                    lastX = foot.X;
                }
            });
        }

        /// <summary>
        /// Copy takes the other part's font paint as copies of the same kind (a hatch fill here),
        /// the path and the placed characters; a clone's text is its own.
        /// </summary>
        [Fact]
        public void CopyAndCloneGiveAnIndependentPart()
        {
            WithTypeAlign(() =>
            {
                TypeAlign source = MakePart("ABC", AlignStyle.Curve2);
                source.Font.Fill = new HatchBrush();
                TypeAlign target = new TypeAlign();

                target.Copy(source);

                Assert.IsType<HatchBrush>(target.Font.Fill);
                Assert.NotSame(source.Font.Fill, target.Font.Fill);
                Assert.NotSame(source.Font.Stroke, target.Font.Stroke);
                Assert.Equal("ABC", target.Text);
                Assert.Equal(AlignStyle.Curve2, target.AlignStyle);
                Assert.Equal(source.AlignData, target.AlignData);
                Assert.Equal(3, target.CharacterInfos.Count);
                Assert.Equal(source.CharacterInfos[1].Bounds, target.CharacterInfos[1].Bounds);

                TypeAlign clone = (TypeAlign)source.Clone();
                clone.Text = "XYZ";
                Assert.Equal("ABC", source.Text);
                Assert.IsType<HatchBrush>(clone.Font.Fill);
            });
        }

        [Fact]
        public void SavedPartLoadsWithItsPathAndCharacters()
        {
            WithTypeAlign(() =>
            {
                TypeAlign part = MakePart("ABCD", AlignStyle.ArcUp);
                var formatter = new BinaryFormatter();
                TypeAlign loaded;
                using (var stream = new MemoryStream())
                {
                    formatter.Serialize(stream, part);
                    stream.Position = 0;
                    loaded = (TypeAlign)formatter.Deserialize(stream);
                }

                Assert.Equal("ABCD", loaded.Text);
                Assert.False(loaded.Empty);
                Assert.True(loaded.IsAlignCurve);
                Assert.Equal(AlignStyle.ArcUp, loaded.AlignStyle);
                Assert.Equal(part.Bounds, loaded.Bounds);
                Assert.Equal(part.BasePoint, loaded.BasePoint);
                Assert.Equal(part.AlignData, loaded.AlignData);
                Assert.Equal(4, loaded.CharacterInfos.Count);
                for (int i = 0; i < 4; i++)
                {
                    Assert.Equal(part.CharacterInfos[i].Text, loaded.CharacterInfos[i].Text);
                    Assert.Equal(part.CharacterInfos[i].Bounds, loaded.CharacterInfos[i].Bounds);
                    Assert.Equal(part.CharacterInfos[i].Angle, loaded.CharacterInfos[i].Angle);
                }
            });
        }

        [Fact]
        public void WithoutTheLicenceNoPartIsMade()
        {
            bool saved = ProtectKeys.License.TypeAlign;
            ProtectKeys.License.TypeAlign = false;
            try
            {
                Assert.Throws<NotSupportedException>(() => new TypeAlign());
            }
            finally
            {
                ProtectKeys.License.TypeAlign = saved;
            }
        }

        /// <summary>
        /// MathLib's path rules at known points: positions on an arc and a Bezier curve are
        /// measured along the path (not by angle or parameter), the arc's direction flag and a
        /// whole turn for equal angles, and turning as PartsBase.RotationAngle turns.
        /// </summary>
        [Fact]
        public void MathLibPathRulesAtKnownPoints()
        {
            RectD circle = new RectD(0, 0, 2, 2);
            Assert.Equal(Math.PI / 2, MathLib.CalcArcLength(circle, 0, 90, 1), 9);
            Assert.Equal(3 * Math.PI / 2, MathLib.CalcArcLength(circle, 0, 90, 0), 9);

            // Ellipse 4 x 2: a whole turn is its perimeter; a quarter of it from 0 degrees is the
            // bottom point, where it runs to the left.
            RectD ellipse = new RectD(0, 0, 4, 2);
            double perimeter = MathLib.CalcArcLength(ellipse, 0, 0, 1);
            Assert.Equal(9.68845, perimeter, 4);
            PointD point = PointD.Empty;
            double tangent = MathLib.CalcPositionOnArc(ellipse, 0, 0, 1, perimeter, 0.25, ref point);
            Assert.Equal(2, point.X, 4);
            Assert.Equal(2, point.Y, 4);
            Assert.Equal(180, tangent, 2);

            tangent = MathLib.CalcPositionOnLine(new PointD(0, 0), new PointD(10, 10), 0.5, ref point);
            Assert.Equal(new PointD(5, 5), point);
            Assert.Equal(45, tangent, 9);

            // Control points on the end points: the parameter runs unevenly, the length does not.
            PointD[] bezier = { new PointD(0, 0), new PointD(0, 0), new PointD(30, 0), new PointD(30, 0) };
            Assert.Equal(30, MathLib.CalcBezierLength(bezier), 6);
            PointD onCurve = MathLib.CalcPositionOnBezier(bezier, 12);
            Assert.Equal(12, onCurve.X, 4);
            Assert.Equal(0, onCurve.Y, 9);
            Assert.Equal(0, MathLib.CalcTangentOnBezier(bezier, onCurve), 6);

            PointD turned = MathLib.RotatePointBase(new PointD(1, 0), PointD.Empty, 90);
            Assert.Equal(0, turned.X, 9);
            Assert.Equal(1, turned.Y, 9);
            RectD bounds = MathLib.GetBounds(MathLib.RotateRect(new RectD(0, 0, 10, 20), new PointD(5, 10), 90));
            Assert.Equal(-5, bounds.X, 9);
            Assert.Equal(5, bounds.Y, 9);
            Assert.Equal(20, bounds.Width, 9);
            Assert.Equal(10, bounds.Height, 9);

            Assert.Equal(new SizeD(2, 3), MathLib.Ceiling(new SizeD(1.2, 3.0)));
        }

        #region Bezier helpers of the test

        private static PointD Bezier(PointD[] p, double t)
        {
            double u = 1 - t;
            return new PointD(
                u * u * u * p[0].X + 3 * u * u * t * p[1].X + 3 * u * t * t * p[2].X + t * t * t * p[3].X,
                u * u * u * p[0].Y + 3 * u * u * t * p[1].Y + 3 * u * t * t * p[2].Y + t * t * t * p[3].Y);
        }

        private static PointD BezierDerivative(PointD[] p, double t)
        {
            double u = 1 - t;
            return new PointD(
                3 * (u * u * (p[1].X - p[0].X) + 2 * u * t * (p[2].X - p[1].X) + t * t * (p[3].X - p[2].X)),
                3 * (u * u * (p[1].Y - p[0].Y) + 2 * u * t * (p[2].Y - p[1].Y) + t * t * (p[3].Y - p[2].Y)));
        }

        private static double NearestT(PointD[] p, PointD point)
        {
            double bestT = 0, best = double.MaxValue;
            for (int i = 0; i <= 100000; i++)
            {
                double t = i / 100000.0;
                double d = Distance(Bezier(p, t), point);
                if (d < best)
                {
                    best = d;
                    bestT = t;
                }
            }
            return bestT;
        }

        private static double Distance(PointD a, PointD b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        #endregion
    }
}
