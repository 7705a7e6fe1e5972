using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Template;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The text jobs: inserting text, numbering and date frames from
    /// MainForm's menu and toolbar onto a new card, the property area that edits them, and macro
    /// text. The part licences are on for these tests (RealRenderer.Use).
    /// </summary>
    [Collection("License")]
    public class TextPartsTests
    {
        internal static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Lets the form's timers run (the property area follows the selection after one).</summary>
        internal static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Thread.Sleep(30);
                Application.DoEvents();
            }
        }

        /// <summary>The page painted as the page view paints it.</summary>
        internal static void Paint(PageView view)
        {
            Snapshot(view).Dispose();
        }

        /// <summary>The page painted as the page view paints it, into a bitmap of the view's size.</summary>
        internal static Bitmap Snapshot(PageView view)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, view.ClientSize.Width), Math.Max(1, view.ClientSize.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // A window's paint comes with its clip set to the area to paint.
                g.SetClip(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
                MethodInfo paint = typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic);
                paint.Invoke(view, new object[] { new PaintEventArgs(g, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height)) });
            }
            return bitmap;
        }

        /// <summary>
        /// The whole page painted by the page view at a screen's size: the form is not shown, so the
        /// view is given that size and the page fitted in it.
        /// </summary>
        internal static Bitmap PageSnapshot(MainForm form, ViewHost host)
        {
            host.Dock = DockStyle.None;
            host.Size = new Size(2000, 1400);
            ViewTests.Click(form, "menuViewZoomFitBoth");
            return Snapshot(host.ViewControl);
        }

        private static T Insert<T>(MainForm form, ViewHost host, Action choose)
        {
            choose();
            ViewTests.Drag(host.ViewControl, new PointF(10, 10), new PointF(40, 20));
            ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
            return Assert.IsType<T>(Assert.Single(manager.PartsList));
        }

        [Fact]
        public void InsertTextDragsAFrameWithTheDefaultFontAndTheFontPanelSizeCanBeUndone()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                DataFrame frame = Insert<DataFrame>(form, host, () => ViewTests.Click(form, "menuImportText"));
                Assert.InRange(frame.Bounds.X, 9.5, 10.5);
                Assert.InRange(frame.Bounds.Y, 9.5, 10.5);
                Assert.InRange(frame.Bounds.Width, 29.5, 30.5);
                Assert.InRange(frame.Bounds.Height, 9.5, 10.5);
                FieldText text = Assert.IsType<FieldText>(frame.InternalParts);
                Assert.Equal(8, text.Font.GetFontSize(UnitType.Point), 6);

                // The property area shows the frame; its font size box sets the size, undo takes it back.
                Pump();
                FontPanel panel = Find<FontPanel>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
                Assert.NotNull(panel);
                DocumentTests.Field<Control>(panel, "fontSize").Text = "20";
                Assert.Equal(20, text.Font.GetFontSize(UnitType.Point), 6);
                ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
                manager.DoEditUndo();
                FieldText undone = (FieldText)((DataFrame)manager.PartsList[0]).InternalParts;
                Assert.Equal(8, undone.Font.GetFontSize(UnitType.Point), 6);
            });
        }

        [Fact]
        public void FlippedTextIsDrawnMirroredInsideItsFrame()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                DataFrame frame = Insert<DataFrame>(form, host, () => ViewTests.Click(form, "menuImportText"));
                ((FieldText)frame.InternalParts).FixText = "ABC";
                // The dark pixels of the frame on the page, and where their middle lies across it (0 left, 1 right).
                Func<double[]> ink = () =>
                {
                    using (Bitmap page = PageSnapshot(form, host))
                    {
                        RectD b = frame.Bounds;
                        System.Drawing.Rectangle r = host.ViewControl.TransformRectangleToClient(new RectangleF((float)b.X, (float)b.Y, (float)b.Width, (float)b.Height));
                        double count = 0, sum = 0;
                        for (int y = r.Top + 3; y < r.Bottom - 3; y++)
                            for (int x = r.Left + 3; x < r.Right - 3; x++)
                            {
                                System.Drawing.Color c = page.GetPixel(x, y);
                                if (c.R + c.G + c.B < 300)
                                {
                                    count++;
                                    sum += (x - r.Left) / (double)r.Width;
                                }
                            }
                        return new[] { count, count > 0 ? sum / count : 0 };
                    }
                };
                double[] shown = ink();
                Assert.True(shown[0] > 50 && shown[1] < 0.5, "the text is drawn from the left");
                // 配置 > 反転 > 左右反転: the text is drawn mirrored, from the right.
                DocumentTests.Call(form, "OnLayoutFlipX");
                double[] flipped = ink();
                Assert.InRange(flipped[0], shown[0] * 0.8, shown[0] * 1.2);
                Assert.InRange(flipped[1], 1 - shown[1] - 0.05, 1 - shown[1] + 0.05);
            });
        }

        [Fact]
        public void AMacroTextShowsTheExpressionForEachRecord()
        {
            RealRenderer.Use(() =>
            {
                FieldText text = new FieldText();
                text.DataType = DataTypes.Macro;
                text.MacroText = "FLD( \"氏名\" ) & \" 様\"";
                text.FieldNames = new ArrayList { "氏名" };
                text.FieldDatas = new ArrayList { "山田" };
                Assert.Equal("山田 様", text.Text);
                text.FieldDatas = new ArrayList { "鈴木" };
                Assert.Equal("鈴木 様", text.Text);
            });
        }

        [Fact]
        public void ANumberingFrameShowsTheNumberOfTheRecordShown()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                CftNumberFrame frame = Insert<CftNumberFrame>(form, host, () => ViewTests.Click(form, "menuImportNumber"));
                frame.Initial = 5;
                frame.Increment = 2;
                frame.IntegralDigits = 3;
                frame.ZeroFill = true;
                FieldText text = Assert.IsType<FieldText>(frame.InternalParts);
                // The view shows the number of the current record (the record spinner's index).
                string[] shown = new string[3];
                try
                {
                    for (int i = 0; i < shown.Length; i++)
                    {
                        AppShareCommand.realIndex = i;
                        Paint(host.ViewControl);
                        shown[i] = text.Text;
                    }
                }
                finally
                {
                    AppShareCommand.realIndex = 0;
                }
                Assert.Equal(new[] { "005", "007", "009" }, shown);
            });
        }

        [Fact]
        public void TypedTextOfAFittedTextRunsAlongTheArcOfTheDraggedFrame()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ToolStripItem tool = DocumentTests.Field<ToolStripItem>(form, "toolTypeAlign");
                TypeAlign part = Insert<TypeAlign>(form, host, () =>
                    DocumentTests.Call(form, "toolStrip_ItemClicked", tool.Owner, new ToolStripItemClickedEventArgs(tool)));
                Pump();
                TypeAlignPanel panel = Find<TypeAlignPanel>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
                TextBox box = DocumentTests.Field<TextBox>(panel, "typalText");
                // Typed a key at a time, taken when the box is left.
                foreach (char c in "ABCDEFGH")
                    box.Text += c;
                typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });

                Assert.Equal("ABCDEFGH", part.Text);
                Assert.Equal(8, part.CharacterInfos.Count);
                Assert.InRange(part.Bounds.Width, 29.5, 30.5);
                Assert.True(part.CharacterInfos[7].Bounds.X - part.CharacterInfos[0].Bounds.X > 20);
            });
        }

        [Fact]
        public void ADateFrameShowsItsDateInItsFormat()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ToolStripItem toolDate = DocumentTests.Field<ToolStripItem>(form, "toolDate");
                DateBase date = Insert<DateBase>(form, host, () =>
                    DocumentTests.Call(form, "toolStrip_ItemClicked", toolDate.Owner, new ToolStripItemClickedEventArgs(toolDate)));
                date.DateTimeSpecified = DateTimeSpecified.Value;
                date.DateTime = new DateTime(2026, 12, 14, 9, 30, 0);
                date.Format = "yyyy年M月d日 H時";
                Paint(host.ViewControl);
                Assert.Equal("2026年12月14日 9時", ((TextBaseAtl)date.InternalParts).Text);
            });
        }
    }
}
