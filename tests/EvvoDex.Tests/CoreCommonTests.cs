using System;
using System.Collections.Generic;
using EvvoDex.Core.Common;
using Xunit;
using ImageColorConverter = EvvoDex.Library.Image.ColorConverter;

namespace EvvoDex.Tests
{
    public class CoreCommonTests
    {
        [Fact]
        public void UnitConversionGoesBothWays()
        {
            // ToValue takes the target unit first and the source unit second, so one inch gives 72
            // points and 25.4 millimetres. The next two lines convert 12 points to millimetres and
            // back, checking the two directions agree to nine places.
            Assert.Equal(72.0, UnitTypeConverter.ToValue(UnitType.Point, UnitType.Inch, 1.0), 9);
            Assert.Equal(25.4, UnitTypeConverter.ToValue(UnitType.Millimeter, UnitType.Inch, 1.0), 9);
            double mm = UnitTypeConverter.ToValue(UnitType.Millimeter, UnitType.Point, 12.0);
            Assert.Equal(12.0, UnitTypeConverter.ToValue(UnitType.Point, UnitType.Millimeter, mm), 9);

            // To device pixels at 300 dpi: 25.4 mm is 300 pixels.
            RectD pixels = UnitTypeConverter.ToRect(300.0, 300.0, UnitType.Millimeter, new RectD(25.4, 0, 50.8, 25.4));
            // ToRect takes the x and y resolution and the source unit, and scales each edge
            // separately. At 300 dpi, 25.4 mm gives 300 px and 50.8 mm gives 600 px.
            Assert.Equal(new RectD(300, 0, 600, 300), pixels);

            // A pixel here counts as 1/96 inch: 96 px is 25.4 mm and 192 px is 50.8 mm.
            SizeD back = UnitTypeConverter.ToSize(UnitType.Millimeter, UnitType.Pixel, new SizeD(96, 192));
            Assert.Equal(25.4, back.Width, 9);
            Assert.Equal(50.8, back.Height, 9);
        }

        [Fact]
        public void RectUnionInflateAndContains()
        {
            RectD a = new RectD(0, 0, 10, 10);
            // The union takes the smallest left and top and the largest right and bottom. Here
            // that is left -5, top 0, right max(10, -3) = 10 and bottom max(10, 20) = 20.
            Assert.Equal(RectD.FromLTRB(-5, 0, 10, 20), RectD.Union(a, new RectD(-5, 5, 2, 15)));

            // Inflate moves each edge outward, so x and y drop by 1 and 2 while width and height
            // grow by 2 and 4.
            a.Inflate(1, 2);
            Assert.Equal(new RectD(-1, -2, 12, 14), a);

            Assert.True(a.Contains(new PointD(-1, -2)));
            // The right edge, -1 + 12 = 11, is outside while the left edge is inside.
            Assert.False(a.Contains(new PointD(11, 0)));
            // The two-point constructor orders the corners, whichever point is given first.
            Assert.Equal(new RectD(0, 0, 3, 4), new RectD(new PointD(3, 0), new PointD(0, 4)));
        }

        [Fact]
        public void ColorArgbRoundTrip()
        {
            Color color = Color.FromArgb(0x80, 0x12, 0x34, 0x56);
            // Alpha is the top byte, so the packed value passes int.MaxValue and needs an
            // unchecked cast.
            Assert.Equal(unchecked((int)0x80123456), color.ToArgb());
            Assert.Equal(color, Color.FromArgb(color.ToArgb()));
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Colors.Red.ToArgb());
        }

        [Fact]
        public void MatrixInvertUndoesTransform()
        {
            Matrix m = Matrix.Identity;
            m.Scale(2, 3);
            m.Translate(5, -1);
            PointD p = m.Transform(new PointD(1, 1));
            // Translate acts after the earlier Scale: (1, 1) scales to (2, 3) and then moves to
            // (7, 2).
            Assert.Equal(new PointD(7, 2), p);
            m.Invert();
            PointD back = m.Transform(p);
            Assert.Equal(1.0, back.X, 9);
            Assert.Equal(1.0, back.Y, 9);
        }

        [Fact]
        public void ObjectEventsFireOncePerBatchAndCancelWhenUnchanged()
        {
            var brush = new SolidBrush(Colors.Black);
            var events = new List<string>();
            brush.Changing += (s, e) => events.Add("Changing");
            brush.Changed += (s, e) => events.Add("Changed");
            brush.ChangingCancel += (s, e) => events.Add("ChangingCancel");

            brush.BeginUpdate();
            brush.Color = Colors.Red;
            brush.IsColorTable = true;
            brush.EndUpdate(false);
            // Two property changes inside one update raise a single Changing and Changed pair.
            Assert.Equal(new[] { "Changing", "Changed" }, events);

            events.Clear();
            brush.BeginUpdate();
            brush.EndUpdate(false);
            // A batch that changed nothing ends with ChangingCancel in place of Changed.
            Assert.Equal(new[] { "Changing", "ChangingCancel" }, events);

            // Setting the same value is no change at all.
            events.Clear();
            brush.Color = Colors.Red;
            Assert.Empty(events);
        }

        [Fact]
        public void ChildChangesReachTheOwnerAsItsOwnChange()
        {
            var pen = new Pen(Colors.Black);
            int changed = 0;
            pen.Changed += (s, e) => changed++;
            ((SolidBrush)pen.Brush).Color = Colors.Red;
            Assert.Equal(1, changed);

            // A replaced brush is no longer watched.
            Brush old = pen.Brush;
            pen.Brush = new SolidBrush(Colors.White);
            // Replacing the brush counts as one change of the pen.
            Assert.Equal(2, changed);
            ((SolidBrush)old).Color = Colors.Black;
            Assert.Equal(2, changed);

            pen.SetPenWidth(UnitType.Point, 72.0);
            // 72 points is 25.4, so the width is held in millimetres. Changing Unit converts the
            // stored width to the new unit.
            Assert.Equal(25.4, pen.Width, 9);
            pen.Unit = UnitType.Inch;
            Assert.Equal(1.0, pen.Width, 9);
        }

        [Fact]
        public void CollectionInsertAndRemoveRaiseOneChangeEach()
        {
            var list = new CollectionBase<int>();
            var events = new List<string>();
            list.CollectionChanging += (s, e) => events.Add("Changing");
            list.CollectionChanged += (s, e) => events.Add("Changed");
            list.CollectionChangingCancel += (s, e) => events.Add("Cancel");

            list.Add(1);
            list.Insert(0, 2);
            list.RemoveAt(1);
            Assert.Equal(new[] { 2 }, list.ToArray());
            // Add, Insert and RemoveAt each raise their own pair.
            Assert.Equal(new[] { "Changing", "Changed", "Changing", "Changed", "Changing", "Changed" }, events);

            events.Clear();
            list.BeginUpdate();
            list.AddRange(new[] { 3, 4 });
            list.Clear();
            list.EndUpdate(false);
            Assert.Equal(new[] { "Changing", "Changed" }, events);

            events.Clear();
            list.Clear();
            // Clearing a list that is already empty raises Changing and then cancels.
            Assert.Equal(new[] { "Changing", "Cancel" }, events);
        }

        [Fact]
        public void ImageColorConverterOnKnownColours()
        {
            // Two pixels, B,G,R,A: white and a dark grey.
            byte[] pixels = { 255, 255, 255, 255, 40, 40, 40, 255 };
            // Each row is 2 pixels of 4 bytes, so the stride is 8. White at tolerance 100 becomes
            // transparent, while the grey keeps its alpha.
            ImageColorConverter.Transparent(2, 1, 8, pixels,
                new[] { new TransparentColor(Colors.White, 100.0) });
            Assert.Equal(0, pixels[3]);
            Assert.Equal(255, pixels[7]);

            // At threshold 128, white stays 255 and grey 40 becomes 0. The alpha bytes are left as
            // they were.
            ImageColorConverter.Monochrome(2, 1, 8, pixels, MonochromeTypes.TwoColor, 128);
            Assert.Equal(new byte[] { 255, 255, 255, 0, 0, 0, 0, 255 }, pixels);
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, and these tests share static
    /// licence state.
    /// </summary>
    [Collection("License")]
    public class ProtectKeysTests
    {
        [Fact]
        public void ProtectKeysLoadLeavesEveryLicenceOff()
        {
            // A flag is set first so the assertions show that Load clears it.
            ProtectKeys.License.Table = true;
            ProtectKeys.Load();
            foreach (var property in typeof(ProtectKeys.License).GetProperties())
            {
                Assert.False((bool)property.GetValue(null), property.Name);
            }
        }
    }
}
