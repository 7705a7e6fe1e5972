using System;
using System.Linq;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Library.Barcode;
using Xunit;
using CFTBarcodeBase = EvvoDex.Core.Parts.CFTBarcode.CFTBarcodeBase;
using BarcodeDrawing = EvvoDex.Library.Barcode.Drawing;
using CftDrawing = EvvoDex.Library.CFTBarcode.Drawing;
using CftBarcodeTypes = EvvoDex.Core.Parts.CFTBarcode.BarcodeTypes;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The barcode parts (BarcodeBase, CFTBarcodeBase) as the program uses them: the insert
    /// tool creates a part of a type, the property panels set the code, check digit and widths, and
    /// the part's DefaultSize asks the barcode library to measure the symbol. The designers are
    /// registered as Program.Main registers them; drawing is tested in BarcodeRenderTests.
    /// </summary>
    [Collection("License")]
    public class BarcodePartsTests
    {
        /// <summary>mm of a number of dots at a resolution.</summary>
        private static double Mm(double dots, double dpi)
        {
            return dots / dpi * 25.4;
        }

        private static void WithBarcodes(Action action)
        {
            bool saved = ProtectKeys.License.BarcodeBase;
            BarcodeDrawing savedDrawing = BarcodeDrawing.Instance;
            CftDrawing savedCftDrawing = CftDrawing.Instance;
            double savedItfRatio = CftDrawing.ItfMarginRatio;
            ProtectKeys.License.BarcodeBase = true;
            EvvoDex.Library.Barcode.Fx20.Drawing.Register();
            EvvoDex.Library.CFTBarcode.Fx20.Drawing.Register();
            try
            {
                action();
            }
            finally
            {
                BarcodeRenderTests.SetInstance(typeof(BarcodeDrawing), savedDrawing);
                BarcodeRenderTests.SetInstance(typeof(CftDrawing), savedCftDrawing);
                CftDrawing.ItfMarginRatio = savedItfRatio;
                ProtectKeys.License.BarcodeBase = saved;
            }
        }

        [Fact]
        public void Jan13BarPatternIsTheStandardModulePattern()
        {
            // 4901234567894: first digit 4 gives the parities L G L L G G for 9 0 1 2 3 4.
            const string expected = "101"
                + "0001011" + "0100111" + "0011001" + "0010011" + "0100001" + "0011101"
                + "01010"
                + "1001110" + "1010000" + "1000100" + "1001000" + "1110100" + "1011100"
                + "101";
            ParameterJan13 parameter = new ParameterJan13();
            parameter.Code = "490123456789";

            string modules = string.Concat(BarcodeDrawing.GetBarElements(parameter)
                .Select(e => new string(e.IsBar ? '1' : '0', e.Width)));

            Assert.Equal(expected, modules);
        }

        [Fact]
        public void BarcodeBaseJan13DefaultSizeIsQuietZonesBarsAndText()
        {
            WithBarcodes(() =>
            {
                BarcodeBase part = BarcodeBase.Create(BarcodeTypes.Jan13);
                part.Code = "490123456789";

                // 0.53 mm at 300 dpi is 6 dots a module: the left quiet zone is the parameter's
                // Margin (11 x 0.53 mm), then 95 modules of bars and 7 of right quiet zone. The bars
                // are 12.7 mm, one narrow width (0.53) above a 16 pt line of text.
                SizeD size = part.DefaultSize;
                Assert.False(part.IsCodeError);
                Assert.Equal(11 * 0.53 + Mm((95 + 7) * 6, 300), size.Width, 9);
                Assert.Equal(12.7 + 0.53 + 16.0 / 72 * 25.4, size.Height, 9);
                // The constructor already sized the part from the type's sample code.
                Assert.Equal(size.Width, part.Size.Width, 9);
                Assert.Equal(size.Height, part.Size.Height, 9);

                part.IsText = false;
                part.IsMargin = false;
                size = part.DefaultSize;
                Assert.Equal(Mm(95 * 6, 300), size.Width, 9);
                Assert.Equal(12.7, size.Height, 9);
            });
        }

        [Fact]
        public void BarcodeBaseRejectsDataItsTypeCannotCarry()
        {
            WithBarcodes(() =>
            {
                BarcodeBase jan = BarcodeBase.Create(BarcodeTypes.Jan13);
                // A character outside the type's set is flagged by the part itself.
                jan.Code = "49012345678A";
                Assert.True(jan.IsCodeError);
                // The right characters in the wrong number leave no size to place.
                jan.Code = "4901234";
                Assert.False(jan.IsCodeError);
                Assert.Equal(SizeD.Empty, jan.DefaultSize);

                BarcodeBase nw7 = BarcodeBase.Create(BarcodeTypes.Nw7);
                nw7.Code = "a0123b";
                Assert.False(nw7.IsCodeError);
                Assert.NotEqual(SizeD.Empty, nw7.DefaultSize);
                // NW7 needs start and stop characters (A-D or T N * E) at both ends.
                nw7.Code = "A01234";
                Assert.False(nw7.IsCodeError);
                Assert.Equal(SizeD.Empty, nw7.DefaultSize);
            });
        }

        [Fact]
        public void BarcodeBaseCode39CheckDigitAddsOneCharacter()
        {
            WithBarcodes(() =>
            {
                BarcodeBase part = BarcodeBase.Create(BarcodeTypes.Code39);
                part.Code = "CODE39";
                Assert.False(part.IsCodeError);
                double withCheck = part.DefaultSize.Width;
                part.IsCheckDigit = false;
                double withoutCheck = part.DefaultSize.Width;

                // Narrow 0.2 mm is 2 dots at 300 dpi, wide (x 2.5) 6 dots: a character is 3 wide and
                // 6 narrow elements plus a narrow gap.
                Assert.Equal(Mm(3 * 6 + 6 * 2 + 2, 300), withCheck - withoutCheck, 9);

                part.Code = "code39";
                Assert.True(part.IsCodeError);
            });
        }

        [Fact]
        public void Ean128DataDropsParenthesesAndUnderscoresAfterFnc1()
        {
            WithBarcodes(() =>
            {
                BarcodeBase part = BarcodeBase.Create(BarcodeTypes.Ean128);
                Code128Charcters[] data = "(01)_12"
                    .Select(c => (Code128Charcters)c)
                    .Concat(new[] { Code128Charcters.EndOfCode128Data, Code128Charcters.Null })
                    .ToArray();

                Code128Charcters[] ean = part.Code128toEan128Code(data);

                Assert.Equal(new[] { Code128Charcters.FNC1, Code128Charcters.DigitZero, Code128Charcters.Digit1,
                    Code128Charcters.Digit1, Code128Charcters.Digit2, Code128Charcters.EndOfCode128Data },
                    ean.Take(6).ToArray());
                Assert.Equal("(01)_12", part.Code128toEan128Text(data));
            });
        }

        [Fact]
        public void CftJan13WithoutCheckDigitFlagNeedsTheRightDigit()
        {
            WithBarcodes(() =>
            {
                CFTBarcodeBase part = CFTBarcodeBase.Create(CftBarcodeTypes.Jan13);
                part.TargetDpi = 1200;
                part.IsCheckDigit = false;

                part.Code = "4901234567894";
                // 25-dot modules at 1200 dpi: 11 + 95 + 7 modules wide; 12.7 mm bars, 25 dots of
                // line space and 16 pt text.
                SizeD size = part.DefaultSize;
                Assert.Equal(Mm(113 * 25, 1200), size.Width, 9);
                Assert.Equal(12.7 + Mm(25, 1200) + 16.0 / 72 * 25.4, size.Height, 9);

                part.Code = "4901234567890";
                Assert.False(part.IsCodeError);
                Assert.Equal(SizeD.Empty, part.DefaultSize);

                // With the flag on the digit is computed, so 12 digits are enough.
                part.IsCheckDigit = true;
                part.Code = "490123456789";
                Assert.Equal(size, part.DefaultSize);

                part.Code = "49012345678A";
                Assert.True(part.IsCodeError);
            });
        }

        [Fact]
        public void CftCode39CheckDigitAddsOneCharacter()
        {
            WithBarcodes(() =>
            {
                CFTBarcodeBase part = CFTBarcodeBase.Create(CftBarcodeTypes.Code39);
                part.TargetDpi = 1200;
                part.Code = "CODE39";
                double withCheck = part.DefaultSize.Width;
                part.IsCheckDigit = false;
                double withoutCheck = part.DefaultSize.Width;

                // Black and white widths 10 (narrow) and 25 (wide) dots: 3 wide, 6 narrow and a gap.
                Assert.Equal(Mm(3 * 25 + 6 * 10 + 10, 1200), withCheck - withoutCheck, 9);

                part.Code = "CODE*39";
                Assert.True(part.IsCodeError);
            });
        }

        [Fact]
        public void CftItfMarginsFollowThePartsMarginRatio()
        {
            WithBarcodes(() =>
            {
                CFTBarcodeBase part = CFTBarcodeBase.Create(CftBarcodeTypes.Itf);
                part.TargetDpi = 1200;
                part.Code = "1234567";
                double ratio10 = part.DefaultSize.Width;
                part.ItfMarginRatio = 16;
                double ratio16 = part.DefaultSize.Width;

                // Each margin is the ratio times the 24-dot narrow black bar.
                Assert.Equal(Mm(2 * 6 * 24, 1200), ratio16 - ratio10, 9);

                part.Code = "12-34";
                Assert.True(part.IsCodeError);
            });
        }

        [Fact]
        public void CftCode128SizeHoldsTheSymbolsAndTheDrawnTextSpace()
        {
            WithBarcodes(() =>
            {
                CFTBarcodeBase part = CFTBarcodeBase.Create(CftBarcodeTypes.Code128);
                part.TargetDpi = 1200;
                Code128Charcters[] data = new Code128Charcters[128];
                data[0] = Code128Charcters.LargeA;
                data[1] = Code128Charcters.LargeB;
                data[2] = Code128Charcters.EndOfCode128Data;
                part.Code128Code = data;

                // Start B, A, B, check character (11 modules each), stop (13) and 10-module quiet
                // zones, at 10 dots a module; below the bars the text sits two narrow bars (Render's
                // spacing) under them.
                SizeD size = part.DefaultSize;
                Assert.False(part.IsCodeError);
                Assert.Equal(Mm((4 * 11 + 13 + 2 * 10) * 10, 1200), size.Width, 9);
                Assert.Equal(12.7 + Mm(2 * 10, 1200) + 16.0 / 72 * 25.4, size.Height, 9);

                // Without the end marker there is nothing to encode.
                data[2] = Code128Charcters.LargeC;
                part.Code128Code = data;
                Assert.Equal(SizeD.Empty, part.DefaultSize);
            });
        }
    }
}
