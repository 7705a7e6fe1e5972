using System;
using System.Drawing;
using EvvoDex.Core.Common;
using EvvoDex.Library.Barcode;
using QRMAKERADLib;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The BarcodeAd element (EvvoDex.Library.Barcode) drawn through the QRmaker replacement (stubs/QRmakerAd, ZXing.Net)
    /// and the real renderer (RealRenderer, RendererTests.cs): Render pushes the element's options into
    /// the shared control and draws its image, on screen from Picture and when printing (a page finer
    /// than the screen) from the PNG that CreateQrMetaFile writes.
    /// </summary>
    [Collection("License")]
    public class QRmakerTests
    {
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
            using (Bitmap page = RealRenderer.Render(dpi, 1, 0, 0, width, height, part))
            {
                var reader = new ZXing.BarcodeReader();
                reader.Options.TryHarder = true;
                // GS1 data reads back with "]C1" for the leading FNC1 and GS (0x1D) for the others.
                reader.Options.AssumeGS1 = true;
                return reader.Decode(page);
            }
        }

        [Theory]
        [InlineData(96)]
        [InlineData(300)]
        public void QrCodeDrawnByBarcodeAdDecodesToItsInput(double dpi)
        {
            RealRenderer.Use(() =>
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
            RealRenderer.Use(() =>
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
            RealRenderer.Use(() =>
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
        public void ACopyKeepsTheBarHeightTheDivisionAndTheActiveInput()
        {
            RealRenderer.Use(() =>
            {
                var part = new BarcodeAd();
                part.CodeType = enumCodeType.QRCode;
                part.CellUnit = UnitType.Point;
                part.BarHeight = 40;
                part.Divide2 = 5;
                part.Divide1 = 3;
                part.InputDataA = new byte[] { 0x41 };
                part.InputData = "EvvoDex copy";

                var copy = (BarcodeAd)part.Clone();
                Assert.Equal(40, copy.BarHeight, 6);
                Assert.Equal(3, copy.Divide1);
                copy.Divide1 = copy.Divide2 = 1;
                Assert.Equal("EvvoDex copy", RenderAndDecode(copy, 300).Text);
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
    }
}
