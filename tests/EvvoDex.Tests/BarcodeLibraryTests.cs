using System.IO;
using System.Linq;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.CFTBarcode;
using Xunit;

namespace EvvoDex.Tests
{
    public class BarcodeLibraryTests
    {
        [Fact]
        public void JanAndUpcCheckDigitsAreModulus10Weight3()
        {
            var jan13 = new ParameterJan13();
            jan13.Code = "490123456789";
            Assert.Equal("4901234567894", jan13.DispCode);

            var jan8 = new ParameterJan8();
            jan8.Code = "4901234";
            Assert.Equal("49012347", jan8.DispCode);

            var upcA = new ParameterUpcA();
            upcA.Code = "03600029145";
            Assert.Equal("036000291452", upcA.DispCode);

            // The CFT parameters compute the same digit and replace a wrong one while the flag is on.
            var cftJan13 = new ParameterCFTJan13();
            cftJan13.Code = "4901234567890";
            Assert.Equal("4901234567894", cftJan13.DispCode);
            Assert.Equal("4901234567894", cftJan13.DispDisplayText);
        }

        [Fact]
        public void CftJanWithoutCheckDigitFlagVerifiesTheSuppliedDigit()
        {
            var good = new ParameterCFTJan13();
            good.IsCheckDigit = false;
            good.Code = "4901234567894";
            Assert.Equal("4901234567894", good.DispCode);

            var wrong = new ParameterCFTJan13();
            wrong.IsCheckDigit = false;
            Assert.Throws<InvalidDataException>(() => wrong.Code = "4901234567890");

            // Turning the flag off re-checks the code already stored.
            var toggled = new ParameterCFTJan8();
            toggled.Code = "49012340";
            Assert.Equal("49012347", toggled.DispCode);
            Assert.Throws<InvalidDataException>(() => toggled.IsCheckDigit = false);
        }

        [Fact]
        public void Code39CheckCharacterIsModulus43()
        {
            // C=12 O=24 D=13 E=14 3=3 9=9: 75 % 43 = 32, which is 'W'.
            var code39 = new ParameterCode39();
            code39.Code = "CODE39";
            Assert.Equal("*CODE39W*", code39.DispCode);
            code39.IsCheckDigit = false;
            Assert.Equal("*CODE39*", code39.DispCode);

            var cftCode39 = new ParameterCFTCode39();
            cftCode39.Code = "CODE39";
            Assert.Equal("*CODE39W*", cftCode39.DispCode);

            // '-' '.' ' ' '$' '/' '+' '%' follow the letters (36 to 42): 36+37+42 = 115, 115 % 43 = 29 'T'.
            var symbols = new ParameterCode39();
            symbols.Code = "-.%";
            Assert.Equal("*-.%T*", symbols.DispCode);
        }

        private static int[] EncodeCode128(params Code128Charcters[] data)
        {
            var parameter = new ParameterCode128();
            parameter.Code128DataArray = data.Concat(new[] { Code128Charcters.EndOfCode128Data }).ToArray();
            return parameter.Code128EncodeData.Take(parameter.Code128EncodeDataLength).ToArray();
        }

        private static int[] EncodeCode128(string text)
        {
            return EncodeCode128(text.Select(c => (Code128Charcters)c).ToArray());
        }

        [Fact]
        public void Code128ChoosesCodeSetCForDigitsAndBOrAForOtherCharacters()
        {
            // Start C (105), pairs 12 34 56, check (105 + 12 + 68 + 168) % 103 = 44, stop 106.
            Assert.Equal(new[] { 105, 12, 34, 56, 44, 106 }, EncodeCode128("123456"));

            // Letters start in code B (104): A=33 B=34 C=35, check 310 % 103 = 1.
            Assert.Equal(new[] { 104, 33, 34, 35, 1, 106 }, EncodeCode128("ABC"));

            // A trailing run of digits switches to code C (99) and is packed in pairs.
            Assert.Equal(new[] { 104, 33, 34, 99, 12, 34, 56, 26, 106 }, EncodeCode128("AB123456"));

            // Three digits are not worth code C: they stay one symbol each in code B.
            Assert.Equal(new[] { 104, 17, 18, 19, 8, 106 }, EncodeCode128("123"));

            // A control character chooses code A (103), where NUL is 64 and 'A' is 33.
            Assert.Equal(new[] { 103, 64, 33, 27, 106 }, EncodeCode128(Code128Charcters.NUL, (Code128Charcters)'A'));
        }

        [Fact]
        public void Code128DisplayTextAndRejectedData()
        {
            // A leading FNC1 (EAN-128) is encoded in code C as 102 and is not shown in the text:
            // check (105 + 102 + 1 * 2) % 103 = 3.
            var parameter = new ParameterCode128();
            parameter.Code128DataArray = new[] { Code128Charcters.FNC1, (Code128Charcters)'0', (Code128Charcters)'1', Code128Charcters.EndOfCode128Data };
            Assert.Equal(new[] { 105, 102, 1, 3, 106 }, parameter.Code128EncodeData.Take(parameter.Code128EncodeDataLength));
            Assert.Equal("01", parameter.DispDisplayText);

            // Data without the -1 terminator cannot be encoded.
            var unterminated = new ParameterCode128();
            unterminated.Code128DataArray = new Code128Charcters[128];
            Assert.Equal(-1, unterminated.Code128EncodeData[0]);
            Assert.Equal(0, unterminated.Code128EncodeDataLength);
            Assert.Equal(" ", unterminated.DispDisplayText);
        }
    }
}
