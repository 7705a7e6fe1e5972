using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The QR code (QRコード) part painted in the page view: the page drawn by the view's own paint
    /// handler (ToolManager.ViewControl_Paint) on a 96 dpi Graphics set up as PageView.OnPaint sets
    /// it up, with a paint clip that does not start at the origin, and the symbol read back.
    /// </summary>
    [Collection("License")]
    public class QrViewTests
    {
        private static Bitmap PaintView(ToolManager manager, PageView view, double zoom, Rectangle clip)
        {
            Bitmap bitmap = new Bitmap(1000, 800, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            bitmap.SetResolution(96f, 96f);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Gray);
                // The area to paint, as the window system gives it to the paint event.
                g.SetClip(clip);
                GraphicsState state = g.Save();
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.High;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // Page millimetres zoomed and scrolled (PageView's matrix).
                g.Transform = new Matrix((float)zoom, 0f, 0f, (float)zoom, 20f, 30f);
                FieldInfo handler = typeof(ToolManager).GetField("viewControl_Paint_EventHandler", BindingFlags.Instance | BindingFlags.NonPublic);
                ((PaintEventHandler)handler.GetValue(manager))(view, new PaintEventArgs(g, clip));
                g.Restore(state);
            }
            return bitmap;
        }

        [Theory]
        [InlineData(143)]
        [InlineData(123)]
        public void QrCodeTypedInItsPanelIsDrawnInThePageView(int zoom)
        {
            BarcodeRenderTests.WithDesigners(() => ViewTests.OnNewCard((form, host) =>
            {
                ToolStripItem item = DocumentTests.Field<ToolStripItem>(form, "toolBarcodeAd");
                DocumentTests.Call(form, "toolStrip_ItemClicked", item.Owner, new ToolStripItemClickedEventArgs(item));
                ViewTests.Drag(host.ViewControl, new PointF(5, 5), new PointF(40, 35));
                ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
                Assert.IsType<DataFrame>(Assert.Single(manager.PartsList));
                TextPartsTests.Pump();
                BarcodeAdCommonPanel panel = TextPartsTests.Find<BarcodeAdCommonPanel>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
                Assert.NotNull(panel);
                DocumentTests.Field<TextBox>(panel, "codeTextBox").Text = "QR view " + zoom;

                using (Bitmap bitmap = PaintView(manager, host.ViewControl, zoom / 100.0, new Rectangle(60, 80, 900, 700)))
                {
                    ZXing.Result result = new ZXing.BarcodeReader().Decode(bitmap);
                    Assert.NotNull(result);
                    Assert.Equal(ZXing.BarcodeFormat.QR_CODE, result.BarcodeFormat);
                    Assert.Equal("QR view " + zoom, result.Text);
                }
            }));
        }
    }
}
