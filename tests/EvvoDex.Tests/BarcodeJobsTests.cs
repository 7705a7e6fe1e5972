using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using QRMAKERADLib;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The generic 1-D barcode (汎用バーコード) and the QR / 2-D code
    /// (QRコード) inserted from the import toolbar on a new card, edited through their property
    /// pages as the user edits them, painted, and the drawn symbol read back with ZXing.
    /// </summary>
    [Collection("License")]
    public class BarcodeJobsTests
    {
        /// <summary>A new card with the barcode designers registered as Program.Main registers them.</summary>
        private static void OnNewCard(Action<MainForm, ViewHost> action)
        {
            BarcodeRenderTests.WithDesigners(() => ViewTests.OnNewCard(action));
        }

        /// <summary>The toolbar button clicked, a frame dragged, and the property area let follow it.</summary>
        private static DataFrame Insert(MainForm form, ViewHost host, string tool)
        {
            ToolStripItem item = DocumentTests.Field<ToolStripItem>(form, tool);
            DocumentTests.Call(form, "toolStrip_ItemClicked", item.Owner, new ToolStripItemClickedEventArgs(item));
            ViewTests.Drag(host.ViewControl, new PointF(5, 5), new PointF(60, 40));
            ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
            DataFrame frame = Assert.IsType<DataFrame>(Assert.Single(manager.PartsList));
            TextPartsTests.Pump();
            return frame;
        }

        private static T Panel<T>(MainForm form) where T : Control
        {
            T panel = TextPartsTests.Find<T>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
            Assert.NotNull(panel);
            return panel;
        }

        /// <summary>The page view painted (the page's own pass over its frames) and the symbol read from the screen.</summary>
        private static ZXing.Result PaintAndRead(MainForm form, ViewHost host)
        {
            using (Bitmap bitmap = TextPartsTests.PageSnapshot(form, host))
            {
                return new ZXing.BarcodeReader().Decode(bitmap);
            }
        }

        [Fact]
        public void GenericBarcodeFromTheToolbarDrawsTheTypeAndCodeChosenInItsPanel()
        {
            OnNewCard((form, host) =>
            {
                DataFrame frame = Insert(form, host, "toolBarcode");
                FieldBarcode barcode = Assert.IsType<FieldBarcode>(frame.InternalParts);
                Assert.Equal(FrameTypes.Barcode, frame.FrameType);
                BarcodeCommonPanel common = Panel<BarcodeCommonPanel>(form);
                Panel<BarcodeSettingsPanel>(form);

                // Code 128 chosen in the type box, then the code typed.
                DocumentTests.Field<ComboBox>(common, "typeComboBox").SelectedItem = BarcodeTypes.Code128;
                Assert.Equal(BarcodeTypes.Code128, barcode.BarcodeType);
                DocumentTests.Field<TextBox>(common, "codeTextBox").Text = "EvvoDex-128";

                ZXing.Result result = PaintAndRead(form, host);
                Assert.NotNull(result);
                Assert.Equal(ZXing.BarcodeFormat.CODE_128, result.BarcodeFormat);
                Assert.Equal("EvvoDex-128", result.Text);
                // The symbol is drawn inside its frame on the page.
                RectD b = frame.Bounds;
                Rectangle inside = host.ViewControl.TransformRectangleToClient(new RectangleF((float)b.X, (float)b.Y, (float)b.Width, (float)b.Height));
                inside.Inflate(1, 1);
                Assert.All(result.ResultPoints, p => Assert.True(inside.Contains((int)p.X, (int)p.Y)));
            });
        }

        [Fact]
        public void GenericBarcodeRefusesLettersInAJanCodeAndDrawsNoBars()
        {
            OnNewCard((form, host) =>
            {
                DataFrame frame = Insert(form, host, "toolBarcode");
                FieldBarcode barcode = (FieldBarcode)frame.InternalParts;
                Assert.Equal(BarcodeTypes.Jan13, barcode.BarcodeType);
                DocumentTests.Field<TextBox>(Panel<BarcodeCommonPanel>(form), "codeTextBox").Text = "49012345678A";

                Assert.True(barcode.IsCodeError);
                Assert.Null(PaintAndRead(form, host));
            });
        }

        [Fact]
        public void QrCodeFromTheToolbarDrawsTheDataTypedAndItsTypeBoxSwitchesTheSettingsPage()
        {
            OnNewCard((form, host) =>
            {
                DataFrame frame = Insert(form, host, "toolBarcodeAd");
                FieldBarcodeAd qr = Assert.IsType<FieldBarcodeAd>(frame.InternalParts);
                Assert.Equal(FrameTypes.BarcodeAd, frame.FrameType);
                Assert.Equal(enumCodeType.QRCode, qr.CodeType);
                BarcodeAdCommonPanel common = Panel<BarcodeAdCommonPanel>(form);
                BarcodeAdSettingsPanel settings = Panel<BarcodeAdSettingsPanel>(form);
                Assert.NotNull(TextPartsTests.Find<BarcodeAdPanel3>(settings));

                DocumentTests.Field<TextBox>(common, "codeTextBox").Text = "カード QR 12";
                ZXing.Result result = PaintAndRead(form, host);
                Assert.NotNull(result);
                Assert.Equal(ZXing.BarcodeFormat.QR_CODE, result.BarcodeFormat);
                Assert.Equal("カード QR 12", result.Text);

                // PDF417 chosen in the type box: its page replaces the 2-D page and the frame takes the symbol's size.
                DocumentTests.Field<ComboBox>(common, "typeComboBox").SelectedItem = enumCodeType.PDF417;
                Assert.Equal(enumCodeType.PDF417, qr.CodeType);
                Assert.NotNull(TextPartsTests.Find<BarcodeAdPanel2>(settings));
                Assert.Null(TextPartsTests.Find<BarcodeAdPanel3>(settings));
                Assert.Equal(qr.DefaultSize.Width, frame.Bounds.Width, 3);

                // Binary Code 128 takes Shift_JIS text whole: the long vowel mark's trail byte is '[' (0x5B).
                qr.CodeType = enumCodeType.CT_CODE128_Ex;
                qr.ContainBinary = true;
                qr.FixedText = "データ";
                Assert.Equal(System.Text.Encoding.GetEncoding(932).GetBytes("データ"), qr.InputDataA);
            });
        }

        [Fact]
        public void QrFrameFittedToItsCodeKeepsItsSizeWhenTheCodeCannotBeMade()
        {
            OnNewCard((form, host) =>
            {
                DataFrame frame = Insert(form, host, "toolBarcodeAd");
                DocumentTests.Field<TextBox>(Panel<BarcodeAdCommonPanel>(form), "codeTextBox").Text = "No.42";
                DocumentTests.Field<CheckBox>(Panel<BarcodeAdSettingsPanel>(form), "frameFit").Checked = true;
                TextPartsTests.Paint(host.ViewControl);
                RectD fitted = frame.Bounds;
                Assert.True(fitted.Width > 0 && fitted.Height > 0);

                // Micro QR, which the engine cannot make: the frame stays as it was and can still be grabbed.
                DocumentTests.Field<ComboBox>(Panel<BarcodeAdCommonPanel>(form), "typeComboBox").SelectedItem = enumCodeType.MicroQRCode;
                TextPartsTests.Paint(host.ViewControl);
                EditingTests.AssertRect(fitted.X, fitted.Y, fitted.Width, fitted.Height, frame.Bounds);
            });
        }

        [Fact]
        public void QrCodeWithAMacroDrawsTheComputedData()
        {
            OnNewCard((form, host) =>
            {
                DataFrame frame = Insert(form, host, "toolBarcodeAd");
                BarcodeAdCommonPanel common = Panel<BarcodeAdCommonPanel>(form);
                DocumentTests.Field<RadioButton>(common, "macroRadioButton").Checked = true;
                DocumentTests.Field<TextBox>(common, "codeTextBox").Text = "\"No.\" & (40 + 2)";

                ZXing.Result result = PaintAndRead(form, host);
                Assert.NotNull(result);
                Assert.Equal("No.42", result.Text);
            });
        }

        [Fact]
        public void QrCodeRefusesMoreDataThanASymbolHoldsAndDrawsNothing()
        {
            OnNewCard((form, host) =>
            {
                DataFrame frame = Insert(form, host, "toolBarcodeAd");
                FieldBarcodeAd qr = (FieldBarcodeAd)frame.InternalParts;
                // Version 40-L holds at most 7089 digits.
                DocumentTests.Field<TextBox>(Panel<BarcodeAdCommonPanel>(form), "codeTextBox").Text = new string('7', 7100);

                Assert.False(qr.IsDraw);
                Assert.Null(PaintAndRead(form, host));
            });
        }
    }
}
