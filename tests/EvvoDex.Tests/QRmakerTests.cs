using System;
using System.Collections.Generic;
using System.Drawing;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Library.Barcode;
using QRMAKERADLib;
using Xunit;
using Brush = EvvoDex.Core.Common.Brush;
using Drawing = EvvoDex.Core.Common.Drawing;
using Pen = EvvoDex.Core.Common.Pen;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The BarcodeAd element (001) drawn through the QRmaker replacement (stubs/QRmakerAd, ZXing.Net):
    /// Render pushes the element's options into the shared control and draws its image, on screen
    /// from Picture and when printing from the PNG that CreateQrMetaFile writes. The GDI+ renderer
    /// comes later, so these tests install a test-local drawing that hands Render a bitmap's Graphics.
    /// </summary>
    [Collection("License")]
    public class QRmakerTests
    {
        private static void WithBarcodeAd(bool printing, double dpi, Action action)
        {
            bool saved = ProtectKeys.License.BarcodeAd;
            Drawing savedDrawing = Drawing.Instance;
            ProtectKeys.License.BarcodeAd = true;
            BitmapDrawing.Install(new BitmapDrawing(printing, dpi));
            try
            {
                action();
            }
            finally
            {
                BitmapDrawing.Install(savedDrawing);
                ProtectKeys.License.BarcodeAd = saved;
            }
        }

        /// <summary>
        /// Sizes the part to its symbol (DefaultSize, as the insert tool does), renders it on a white
        /// page of the given dpi and decodes what was drawn.
        /// </summary>
        private static ZXing.Result RenderAndDecode(BarcodeAd part, double dpi)
        {
            SizeD symbol = part.DefaultSize;
            part.Bounds = new RectD(5, 5, Math.Max(symbol.Width, 10), Math.Max(symbol.Height, 10));
            int width = (int)((part.Bounds.Width + 10) / 25.4 * dpi);
            int height = (int)((part.Bounds.Height + 10) / 25.4 * dpi);
            using (var page = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(System.Drawing.Color.White);
                    part.Render(g);
                }
                var reader = new ZXing.BarcodeReader();
                reader.Options.TryHarder = true;
                // GS1 data reads back with "]C1" for the leading FNC1 and GS (0x1D) for the others.
                reader.Options.AssumeGS1 = true;
                return reader.Decode(page);
            }
        }

        [Theory]
        [InlineData(false, 96)]
        [InlineData(true, 300)]
        public void QrCodeDrawnByBarcodeAdDecodesToItsInput(bool printing, double dpi)
        {
            WithBarcodeAd(printing, dpi, () =>
            {
                var part = new BarcodeAd();
                part.CodeType = enumCodeType.QRCode;
                part.InputData = "EvvoDex QR 0123456789";

                Assert.True(part.CanDraw);
                ZXing.Result result = RenderAndDecode(part, dpi);
                Assert.NotNull(result);
                Assert.Equal(ZXing.BarcodeFormat.QR_CODE, result.BarcodeFormat);
                Assert.Equal("EvvoDex QR 0123456789", result.Text);
            });
        }

        [Fact]
        public void Gs1_128FromTheGs1ToolEncodesTheAisWithFnc1()
        {
            WithBarcodeAd(false, 96, () =>
            {
                // ImportParts sets vGS1_128 on the field the GS1 tool makes; AIs written in
                // parentheses become fields after a leading FNC1, separated by FNC1.
                var part = new BarcodeAd();
                part.CodeType = enumCodeType.vGS1_128;
                part.InputData = "(01)04912345123459(10)ABC123";

                ZXing.Result result = RenderAndDecode(part, 96);
                Assert.NotNull(result);
                Assert.Equal(ZXing.BarcodeFormat.CODE_128, result.BarcodeFormat);
                Assert.Equal("]C10104912345123459\u001d10ABC123", result.Text);
            });
        }

        [Fact]
        public void SymbologyZxingCannotWriteReportsFailureAndDrawsNothing()
        {
            WithBarcodeAd(false, 96, () =>
            {
                var part = new BarcodeAd();
                part.CodeType = enumCodeType.MicroQRCode;
                part.InputData = "12345";

                Assert.False(part.CanDraw);
                Assert.NotEqual(0, part.MakeStatus);
                Assert.Null(part.Picture);
                Assert.Equal(0f, part.ImageWidth);
                Assert.Null(RenderAndDecode(part, 96));
            });
        }

        [Fact]
        public void BarcodeAdIsRefusedWithoutItsLicense()
        {
            bool saved = ProtectKeys.License.BarcodeAd;
            ProtectKeys.License.BarcodeAd = false;
            try
            {
                Assert.Throws<NotSupportedException>(() => new BarcodeAd());
            }
            finally
            {
                ProtectKeys.License.BarcodeAd = saved;
            }
        }

        /// <summary>
        /// Test-local drawing surface: Render gets the page's own Graphics (pixels, no transform);
        /// nothing else is drawn.
        /// </summary>
        private sealed class BitmapDrawing : Drawing
        {
            private readonly bool _printing;
            private readonly double _dpi;

            public BitmapDrawing(bool printing, double dpi)
            {
                _printing = printing;
                _dpi = dpi;
            }

            public static void Install(Drawing drawing)
            {
                Instance = drawing;
            }

            public override bool IsPrinting { get { return _printing; } }
            public override UnitType OutputUnit { get { return UnitType.Pixel; } }
            public override double DpiX { get { return _dpi; } }
            public override double DpiY { get { return _dpi; } }
            public override object BeginDraw(object drawingObject, UnitType unit) { return drawingObject; }
            public override object BeginDraw(object drawingObject, UnitType unit, Matrix matrix, double opacity) { return drawingObject; }
            public override void EndDraw() { }
            public override void DrawLine(Pen stroke, RectD bounds, PointD point1, PointD point2) { }
            public override void DrawLines(Brush fill, Pen stroke, RectD bounds, PointCollection points) { }
            public override void DrawArc(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise) { }
            public override void DrawPie(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise) { }
            public override void DrawChord(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise) { }
            public override void DrawBeziers(Brush fill, Pen stroke, RectD rect, PointCollection points) { }
            public override void DrawRectangle(Brush fill, Pen stroke, RectD rect) { }
            public override void DrawRoundRectangle(Brush fill, Pen stroke, RectD rect, double radiusX, double radiusY) { }
            public override void DrawEllipse(Brush fill, Pen stroke, RectD rect) { }
            public override void DrawImage(RectD rect, ImageSource source, ImageAttributes attributes) { }
            public override void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow) { }
            public override void DrawTypeAlign(UnitType unit, RectD bounds, TextFrame frame, TextFont font, TextShadow shadow, AlignStyle alignStyle, TypeAlignCharacterDirection charDir, PointD basePoint, PointD[] alignData, CollectionBase<CharacterInfo> characterInfos) { }
            public override void MakeCharacterInfoPre(ref CollectionBase<CharacterInfo> characterInfos, string text, TextFrame frame, TextFont font, UnitType unit) { }
            public override SizeD GetTextSize(string text, UnitType unit, TextFont font, TextDirection direction) { return new SizeD(0, 0); }
            public override ImageSource GetAdjustmentSource(ImageSource source, ImageAdjustment adjustment, int size) { return source; }
            public override IEnumerable<string> GetFontNames() { return new string[0]; }
        }
    }
}
