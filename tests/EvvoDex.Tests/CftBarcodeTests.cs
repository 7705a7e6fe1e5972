using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The CFT 1-D barcode: Insert > Barcode from the toolbar onto a new card, the
    /// property area that edits it, and the frame painted with the bars of the data. The printer
    /// bar-width library answers that there is no supported printer, so the widths come from the
    /// non-adjusted path.
    /// </summary>
    [Collection("License")]
    public class CftBarcodeTests
    {
        /// <summary>
        /// Clicks バーコード on the toolbar and drags the frame; returns the frame and the common panel
        /// the property area shows for it.
        /// </summary>
        private static DataFrame Insert(MainForm form, ViewHost host, out BarcodeCommonPanelCFT panel)
        {
            ToolStripItem item = DocumentTests.Field<ToolStripItem>(form, "toolBarcodeCFT");
            DocumentTests.Call(form, "toolStrip_ItemClicked", item.Owner, new ToolStripItemClickedEventArgs(item));
            ViewTests.Drag(host.ViewControl, new PointF(10, 10), new PointF(50, 30));
            ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
            DataFrame frame = Assert.IsType<DataFrame>(Assert.Single(manager.PartsList));
            TextPartsTests.Pump();
            panel = TextPartsTests.Find<BarcodeCommonPanelCFT>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
            Assert.NotNull(panel);
            return frame;
        }

        private static Barcode1DPanelCFT Settings(MainForm form)
        {
            return TextPartsTests.Find<Barcode1DPanelCFT>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
        }

        [Fact]
        public void TheInsertedFrameDrawsTheBarsOfTheJan13DataTypedInThePanel()
        {
            BarcodeRenderTests.WithDesigners(() => ViewTests.OnNewCard((form, host) =>
            {
                BarcodeCommonPanelCFT panel;
                DataFrame frame = Insert(form, host, out panel);
                FieldBarcodeCft barcode = Assert.IsType<FieldBarcodeCft>(frame.InternalParts);
                Assert.Equal(BarcodeTypes.Jan13, DocumentTests.Field<ComboBox>(panel, "typeComboBox").SelectedItem);
                Assert.NotNull(Settings(form));

                DocumentTests.Field<TextBox>(panel, "codeTextBox").Text = "490123456789";
                TextPartsTests.Paint(host.ViewControl);
                Assert.False(barcode.IsCodeError);

                RectD b = frame.RenderBounds;
                using (Bitmap bitmap = RealRenderer.Render(300, 1, -(b.X - 3), -(b.Y - 3),
                    (int)((b.Width + 6) / 25.4 * 300), (int)((b.Height + 6) / 25.4 * 300), frame))
                {
                    ZXing.Result result = new ZXing.BarcodeReader().Decode(bitmap);
                    Assert.NotNull(result);
                    Assert.Equal(ZXing.BarcodeFormat.EAN_13, result.BarcodeFormat);
                    Assert.Equal("4901234567894", result.Text);
                }
            }));
        }

        [Fact]
        public void DataThatBreaksTheTypesRuleIsRefused()
        {
            BarcodeRenderTests.WithDesigners(() => ViewTests.OnNewCard((form, host) =>
            {
                BarcodeCommonPanelCFT panel;
                DataFrame frame = Insert(form, host, out panel);
                FieldBarcodeCft barcode = (FieldBarcodeCft)frame.InternalParts;
                TextBox box = DocumentTests.Field<TextBox>(panel, "codeTextBox");

                // JAN-13 takes digits only, at most 13: a letter and a 14th digit are not typed.
                KeyPressEventArgs letter = new KeyPressEventArgs('A');
                DocumentTests.Call(panel, "codeTextBox_KeyPress", box, letter);
                Assert.True(letter.Handled);
                box.Text = "4901234567894";
                box.SelectionStart = box.TextLength;
                KeyPressEventArgs digit = new KeyPressEventArgs('5');
                DocumentTests.Call(panel, "codeTextBox_KeyPress", box, digit);
                Assert.True(digit.Handled);
                Assert.False(barcode.IsCodeError);

                // Fewer than 12 digits: the code is cleared and the frame is in error (drawn as a red X).
                box.Text = "49012345";
                Assert.True(barcode.IsCodeError);
                Assert.Equal(string.Empty, barcode.Code);
            }));
        }

        [Fact]
        public void ChoosingAnotherTypeSetsItsWidthsAndShowsItsSettings()
        {
            BarcodeRenderTests.WithDesigners(() => ViewTests.OnNewCard((form, host) =>
            {
                BarcodeCommonPanelCFT panel;
                DataFrame frame = Insert(form, host, out panel);
                FieldBarcodeCft barcode = (FieldBarcodeCft)frame.InternalParts;
                DocumentTests.Field<TextBox>(panel, "codeTextBox").Text = "1234567";

                DocumentTests.Field<ComboBox>(panel, "typeComboBox").SelectedItem = BarcodeTypes.Itf;
                Assert.Equal(BarcodeTypes.Itf, barcode.BarcodeType);
                // ITF has two widths, the wide one 2.5 times the narrow one; the frame takes the symbol's size.
                Assert.Equal((int)(barcode.BarWidthBlack1 * 2.5), barcode.BarWidthBlack2);
                Assert.Equal(frame.DefaultSize.Width, frame.Size.Width, 6);
                Assert.False(barcode.IsCodeError);
                Barcode1DPanelCFT settings = Settings(form);
                Assert.True(DocumentTests.Field<CheckBox>(settings, "bearerbar").Enabled);
            }));
        }
    }
}
