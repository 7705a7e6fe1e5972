/*
 * Drives MainForm's Insert menu on a fresh card through ViewTests.OnNewCard, then checks the
 * single part the tool manager holds afterwards. Figure tools get synthetic mouse input, either
 * through ViewTests.Drag or by calling Control's protected OnMouseDown, OnMouseMove and OnMouseUp
 * by reflection at page points turned into client pixels with TransformPointToClient. The image
 * tests use WithPng, so a temporary PNG exists only while its callback runs. The custom paper test
 * writes a paper file beside a document path in a temporary folder, reads it back, and removes the
 * folder whatever the outcome. Bounds are checked within half a unit because page points pass
 * through whole client pixels.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template;
using EvvoDex.Template.Common;
using EvvoDex.Template.CustomPaper;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The insert jobs of OpenType text, figures, images, the background and the paper files
    /// from MainForm's Insert menu onto a new card, with the part licences on.
    /// </summary>
    [Collection("License")]
    public class InsertPartsTests
    {
        /// <summary>
        /// Reads the form's private _toolManager and returns its only part; Assert.Single fails on
        /// zero or several parts, so every caller also proves that the tool inserted exactly one
        /// part.
        /// </summary>
        private static PartsBase Only(MainForm form)
        {
            return Assert.Single(DocumentTests.Field<ToolManager>(form, "_toolManager").PartsList);
        }

        /// <summary>
        /// Raises one mouse press at a page point without the message loop: the point is converted
        /// to client pixels and passed to Control's protected OnMouseDown by reflection. clicks
        /// becomes the event's click count, so 2 tells the tool it got a double click.
        /// </summary>
        private static void Press(PageView view, PointF at, int clicks)
        {
            MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
            Point p = view.TransformPointToClient(at);
            down.Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0) });
        }

        /// <summary>
        /// Each case names a menu item field and the part type it must create; a drag from (10,10)
        /// to (40,30) must yield one part whose bounds meet those corners within half a unit.
        /// </summary>
        [Theory]
        [InlineData("menuImportFigureLine", typeof(LineAtl))]
        [InlineData("menuImportFigureEllipse", typeof(EllipseAtl))]
        [InlineData("menuImportFigureRectangle", typeof(RectangleAtl))]
        [InlineData("menuImportFigurePolygon", typeof(PolygonAtl))]
        [InlineData("menuImportFigureArc", typeof(ArcAtl))]
        public void EachDragFigureToolCreatesItsPartOverTheDraggedArea(string item, Type type)
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ViewTests.Click(form, item);
                // Menu item and drag go through the same helpers the other insert tests use, so
                // the tool sees an ordinary press, move and release sequence.
                ViewTests.Drag(host.ViewControl, new PointF(10, 10), new PointF(40, 30));
                // An arc takes a second drag that opens it from the top of its bounds.
                if (type == typeof(ArcAtl))
                    ViewTests.Drag(host.ViewControl, new PointF(25, 10), new PointF(40, 20));
                // For the arc, the second drag from (25,10) to (40,20) lies inside the first
                // rectangle, and the bounds must still be 10..40 by 10..30, so opening the arc
                // does not move its bounds.
                PartsBase part = Only(form);
                Assert.IsType(type, part);
                Assert.InRange(part.Bounds.X, 9.5, 10.5);
                Assert.InRange(part.Bounds.Y, 9.5, 10.5);
                Assert.InRange(part.Bounds.Right, 39.5, 40.5);
                Assert.InRange(part.Bounds.Bottom, 29.5, 30.5);
            });
        }

        /// <summary>
        /// Point tools take one vertex per single press and finish on a press whose click count is
        /// 2. The last single press and the double click share (30,25), so the final vertex has Y
        /// 25 whether or not the double click adds a point.
        /// </summary>
        [Theory]
        [InlineData("menuImportFigurePolyLine", typeof(PolyLineAtl))]
        [InlineData("menuImportFigurePolyBezier", typeof(PolyBezierAtl))]
        public void PointToolsTakeTheClickedPointsUntilADoubleClick(string item, Type type)
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ViewTests.Click(form, item);
                Press(host.ViewControl, new PointF(10, 10), 1);
                Press(host.ViewControl, new PointF(30, 10), 1);
                Press(host.ViewControl, new PointF(30, 25), 1);
                Press(host.ViewControl, new PointF(30, 25), 2);
                // The cast to PointBase must succeed for both tool types; its Points list must
                // start at the first press and end at the double-click point.
                PointBase figure = (PointBase)Only(form);
                Assert.IsType(type, figure);
                Assert.InRange(figure.Points[0].X, 9.5, 10.5);
                Assert.InRange(figure.Points[figure.Points.Count - 1].Y, 24.5, 25.5);
            });
        }

        /// <summary>
        /// A press at (10,10), three moves with the left button held, then a release at the last
        /// moved point: the recorded path must reach (40,20) at its right and bottom edges.
        /// </summary>
        [Fact]
        public void TheFreeLineToolFollowsTheDraggedPath()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ViewTests.Click(form, "menuImportFigureFreeLine");
                PageView view = host.ViewControl;
                Press(view, new PointF(10, 10), 1);
                MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic);
                MethodInfo up = typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
                // p is kept outside the loop so the release is raised at the same client pixel as
                // the last move.
                Point p = Point.Empty;
                foreach (PointF at in new[] { new PointF(20, 15), new PointF(30, 12), new PointF(40, 20) })
                {
                    p = view.TransformPointToClient(at);
                    // Moves carry a click count of 0 and the left button, as a drag in progress
                    // does.
                    move.Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0) });
                }
                up.Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
                PointBase line = Assert.IsAssignableFrom<PointBase>(Only(form));
                // Only a lower bound is checked: the start press plus the moves must leave at
                // least three points.
                Assert.True(line.Points.Count >= 3);
                Assert.InRange(line.Bounds.Right, 39.5, 40.5);
                Assert.InRange(line.Bounds.Bottom, 19.5, 20.5);
            });
        }

        [Fact]
        public void TheOpenTypeTextToolInsertsATextFrameInTheFirstOpenTypeFont()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                // The native stand-in lists the machine's OpenType (CFF) fonts through fontconfig.
                OtfSup otf = DocumentTests.Field<OtfSup>(form, "_otfSup");
                // The test needs at least one OpenType font on the machine; it fails here, before
                // using the menu, if OtfSup found none.
                Assert.True(otf.OtfNum > 0);
                Assert.True(DocumentTests.Field<ToolStripMenuItem>(form, "menuImportOtfText").Enabled);

                ViewTests.Click(form, "menuImportOtfText");
                ViewTests.Drag(host.ViewControl, new PointF(10, 10), new PointF(40, 20));
                DataFrame frame = Assert.IsType<DataFrame>(Only(form));
                FieldText text = Assert.IsType<FieldText>(frame.InternalParts);
                // The frame's text must be set for the OpenType font type (value 1 in its config)
                // and use the OtfSup default font, which must also be one of the listed OpenType
                // font names.
                Assert.Equal(1, text.Config.FontType);
                Assert.Equal(otf.DefaultFontName, text.Font.Name);
                Assert.Contains(text.Font.Name, otf.OtfFontNames);
                Assert.InRange(frame.Bounds.Right, 39.5, 40.5);

                // The frame's panel shows the OpenType font page with that font chosen.
                TextPartsTests.Pump();
                // The DataFrame's property panel is found by type inside the property manager,
                // then the OpenType font page inside that panel; its private fontName combo must
                // already show the default font.
                DataFrameProperty panel = TextPartsTests.Find<DataFrameProperty>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
                FontPanelOtf fonts = TextPartsTests.Find<FontPanelOtf>(panel);
                Assert.Equal(otf.DefaultFontName, DocumentTests.Field<ComboBox>(fonts, "fontName").SelectedItem);

                // A hatch fill, as a font change on a multiple selection leaves on a text that had one, paints.
                text.Text = "山田";
                // The test passes if painting the view with this hatch fill completes without an
                // exception.
                text.Font.Fill = new EvvoDex.Core.Common.HatchBrush();
                TextPartsTests.Paint(host.ViewControl);
            });
        }

        [Fact]
        public void TheFigurePanelSetsThePolygonCornersAndTheRectangleRadius()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ViewTests.Click(form, "menuImportFigurePolygon");
                ViewTests.Drag(host.ViewControl, new PointF(10, 10), new PointF(40, 30));
                PolygonAtl polygon = Assert.IsType<PolygonAtl>(Only(form));
                TextPartsTests.Pump();
                FigureProperty panel = TextPartsTests.Find<FigureProperty>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
                // Setting the panel's private shapeNumber spinner must reach the selected
                // polygon's Corner at once, with no extra apply step.
                DocumentTests.Field<NumericUpDown>(panel, "shapeNumber").Value = 7;
                Assert.Equal(7, polygon.Corner);
                // The 線 tab shows its colour section (塗潰しの種類, 色) with its size.
                StrokePanel stroke = TextPartsTests.Find<StrokePanel>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
                Panel colours = DocumentTests.Field<Panel>(stroke, "brushPanel");
                // The size is passed as the message, so a failure shows the actual panel size.
                Assert.True(colours.Width > 200 && colours.Height > 50, colours.Size.ToString());

                ViewTests.Click(form, "menuImportFigureRectangle");
                ViewTests.Drag(host.ViewControl, new PointF(50, 10), new PointF(80, 30));
                // Index 1, because the polygon stays in the list as the first part.
                RectangleAtl rectangle = Assert.IsType<RectangleAtl>(DocumentTests.Field<ToolManager>(form, "_toolManager").PartsList[1]);
                TextPartsTests.Pump();
                // The FigureProperty instance found for the polygon is reused here, so the same
                // panel must now drive the selected rectangle.
                DocumentTests.Field<NumericUpDown>(panel, "shapeRadiusX").Value = 4;
                Assert.True(rectangle.RadiusX > 0);
            });
        }

        /// <summary>Runs action with the path of a width x height PNG file, deleted afterwards.</summary>
        private static void WithPng(int width, int height, Action<string> action)
        {
            // A GUID in the file name keeps repeated or parallel runs from sharing a file; the
            // bitmap is disposed right after saving, and the finally block deletes the file even
            // when action throws.
            string path = Path.Combine(Path.GetTempPath(), "evvodex-image-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bitmap = new Bitmap(width, height))
                bitmap.Save(path, ImageFormat.Png);
            try
            {
                action(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AnImageFittedVerticallyTakesTheImagesAspectAtTheFrameHeight()
        {
            WithPng(200, 100, path => ViewTests.OnNewCard((form, host) =>
            {
                ViewTests.Click(form, "menuImportImage");
                ViewTests.Drag(host.ViewControl, new PointF(10, 10), new PointF(40, 30));
                DataFrame frame = Assert.IsType<DataFrame>(Only(form));
                FieldImage image = Assert.IsType<FieldImage>(frame.InternalParts);
                Assert.True(image.Source.Load(path));
                image.FitFrame = EvvoDex.Template.Common.FitFrameMode.vertically;
                TextPartsTests.Paint(host.ViewControl);
                // A 200x100 image is twice as wide as tall, so after the vertical fit the frame
                // width must equal twice its height to three decimal places, e.g. 40 for a height
                // of 20; the check follows a paint of the view.
                Assert.Equal(frame.Bounds.Height * 2, frame.Bounds.Width, 3);
            }));
        }

        [Fact]
        public void AnImageFileDroppedOnThePageBecomesAnImageFrameAtTheDropPoint()
        {
            WithPng(40, 40, path => ViewTests.OnNewCard((form, host) =>
            {
                PageView view = host.ViewControl;
                // DragEventArgs takes screen coordinates, so the page point (15,12) goes page to
                // client to screen before the drop.
                Point screen = view.PointToScreen(view.TransformPointToClient(new PointF(15, 12)));
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
                // The form's drop handler is called directly with a file-drop DataObject holding
                // the PNG path; the new image frame's top-left must land on the drop point and the
                // image must load with its 40-pixel width.
                DocumentTests.Call(form, "viewHost_ViewDragDrop", view,
                    new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                DataFrame frame = Assert.IsType<DataFrame>(Only(form));
                FieldImage image = Assert.IsType<FieldImage>(frame.InternalParts);
                Assert.Equal(40, image.Source.Width);
                Assert.InRange(frame.Bounds.X, 14.5, 15.5);
                Assert.InRange(frame.Bounds.Y, 11.5, 12.5);
            }));
        }

        [Fact]
        public void TheBackgroundToolLoadsTheBrowsedImageIntoTheLabelBackground()
        {
            WithPng(60, 30, path => ViewTests.OnNewCard((form, host) =>
            {
                // The tool inserts nothing: it shows the background's image panel.
                ViewTests.Click(form, "menuImportBackGround");
                BackImageBrushPanel panel = TextPartsTests.Find<BackImageBrushPanel>(DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager"));
                Assert.NotNull(panel);

                // 参照 opens the file dialog, answered with the image as typed in its file name box.
                DataWindowTests.Answer(dialog => dialog.GetType().Name == "DialogForm", dialog =>
                {
                    // The answering callback types the path into the dialog's editable (DropDown
                    // style) combo box and presses its accept button; the browse click is the
                    // action that raises this dialog.
                    foreach (Control control in dialog.Controls)
                        if (control is ComboBox name && name.DropDownStyle == ComboBoxStyle.DropDown)
                            name.Text = path;
                    ((Button)dialog.AcceptButton).PerformClick();
                }, () => DocumentTests.Call(panel, "browseButton_Click", panel, EventArgs.Empty));

                BackGround background = host.CurLayout.BackGround;
                // The loaded 60-pixel-wide image must become an ImageBrush fill of the layout's
                // background, with exactly one image parameter and that one targeting the
                // background.
                Assert.Equal(60, Assert.IsType<ImageBrush>(background.Fill).Source.Width);
                Assert.Equal(ImageTarget.BackGround, Assert.Single(background.ImgParam).Target);

                // A click on the page ends the tool, leaving the background and no part.
                ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
                Press(host.ViewControl, new PointF(20, 20), 1);
                Assert.Equal(ToolEvent.Editing, manager.ToolEvent);
                Assert.Empty(manager.PartsList);
                // Assert.Same checks that the ending click kept the very background object loaded
                // above rather than replacing it.
                Assert.Same(background, host.CurLayout.BackGround);
            }));
        }

        [Fact]
        public void CustomPaperWrittenNextToTheDocumentIsReadBack()
        {
            // A GUID-named folder of its own, so the paper file written next to card.icd cannot
            // meet another run's files.
            string dir = Path.Combine(Path.GetTempPath(), "evvodex-paper-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Paper paper = new Paper();
                paper.ProductName = "名刺 10面";
                paper.Width = 210;
                paper.Length = 297;
                paper.SurfacesType = 1;
                SheetLabel label = new SheetLabel();
                label.Width = 91;
                label.Length = 55;
                label.Locations.Add(new PointD(14, 11));
                label.Locations.Add(new PointD(105, 11));
                paper.LabelList.Add(label);
                CustomPaperIOInfo info = new CustomPaperIOInfo();
                info.CustomPaperList.Add(paper);
                string document = Path.Combine(dir, "card.icd");
                // Only the document path links writing and reading: a fresh CustomPaperIO with an
                // empty info is given the same path and must return the one paper with its label
                // and both locations.
                new CustomPaperIO(info, document).Selealize();

                CustomPaperIOInfo read = new CustomPaperIO(new CustomPaperIOInfo(), document).Deserialize();
                Paper back = Assert.Single(read.CustomPaperList);
                Assert.Equal("名刺 10面", back.ProductName);
                Assert.Equal(210, back.Width);
                Assert.Equal(1, back.SurfacesType);
                SheetLabel backLabel = Assert.Single(back.LabelList);
                Assert.Equal(91, backLabel.Width);
                Assert.Equal(2, backLabel.Locations.Count);
                Assert.Equal(105, backLabel.Locations[1].X);

                // Turned for a landscape print with the counter-clockwise setting, the row of two keeps both labels.
                backLabel.ChangePortrait(new SizeD(210, 297), true);
                Assert.Equal(2, backLabel.Locations.Count);
            }
            finally
            {
                // Recursive delete removes whatever the paper writing left in the folder, also
                // when an assertion has failed.
                Directory.Delete(dir, true);
            }
        }
    }
}
