using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Library.Controls;
using EvvoDex.Template;
using EvvoDex.Template.Documents;
using EvvoDex.Template.FileConverters;
using EvvoDex.Template.Tools;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The view jobs: the ruler and zoom from the View menu, snapping a dragged part to
    /// the grid and to a guide, the sheet view of a multi-label paper and the fast image display.
    /// </summary>
    [Collection("License")]
    public class ViewTests
    {
        internal static ViewHost ActiveViewHost(MainForm form)
        {
            // ActiveViewHost is non-public on MainForm, so it is read by reflection; renaming it
            // breaks every view test at run time, not at compile time.
            return (ViewHost)typeof(MainForm).GetProperty("ActiveViewHost", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form, null);
        }

        /// <summary>A menu item clicked as the user clicks it.</summary>
        internal static void Click(MainForm form, string item)
        {
            DocumentTests.Field<ToolStripMenuItem>(form, item).PerformClick();
        }

        /// <summary>A new card in MainForm (not shown), with the given action on its view.</summary>
        internal static void OnNewCard(Action<MainForm, ViewHost> action)
        {
            DocumentTests.WithCard(FileFormatType.Binary, () =>
            {
                using (MainForm form = new MainForm())
                {
                    // The fit zooms are checked against the view's client size, so the form is
                    // given a fixed, non-zero size.
                    form.Size = new Size(1280, 900);
                    DocumentTests.Call(form, "OnFileNew");
                    action(form, ActiveViewHost(form));
                }
            });
        }

        [Fact]
        public void ZoomItemsGiveThePageSizeOnScreenThatThePageViewComputes()
        {
            OnNewCard((form, host) =>
            {
                PageView view = host.ViewControl;
                double width = Paper.CardWidth, length = Paper.CardLength;
                double dpi;
                using (Graphics g = view.CreateGraphics())
                    dpi = g.DpiX;
                Func<string, Size> zoom = item =>
                {
                    Click(form, item);
                    return view.TransformRectangleToClient(new RectangleF(0, 0, (float)width, (float)length)).Size;
                };

                // At 200 % a page w mm wide spans w * 2 / 25.4 inches, so a 50 mm width at 96 dpi
                // is about 378 px; the ±1 allows for rounding to whole pixels.
                Assert.InRange(zoom("menuViewZoomRatio200").Width, width * 2 * dpi / 25.4 - 1, width * 2 * dpi / 25.4 + 1);
                Assert.Equal(ZoomType.Ratio, host.ZoomType);

                // The fit modes leave a fifth of the shorter side around the page.
                double margin = Math.Min(width, length) / 5;
                // The page plus its margin fills the client width; with width 100 and length 60
                // the margin is 12, so the page gets 100/112 of the width.
                double fitWidth = view.ClientSize.Width * width / (width + margin);
                double fitHeight = view.ClientSize.Height * length / (length + margin);
                Assert.InRange(zoom("menuViewZoomFitWidth").Width, fitWidth - 1, fitWidth + 1);
                Assert.InRange(zoom("menuViewZoomFitHeight").Height, fitHeight - 1, fitHeight + 1);
                Size both = zoom("menuViewZoomFitBoth");
                // Fit-both takes the smaller of the two fits, with the height fit turned into a
                // width through the page's aspect ratio.
                Assert.InRange(both.Width, Math.Min(fitWidth, fitHeight * width / length) - 1, Math.Min(fitWidth, fitHeight * width / length) + 1);
                Assert.True(both.Width <= view.ClientSize.Width && both.Height <= view.ClientSize.Height);
            });
        }

        [Fact]
        public void TheRulerItemHidesAndShowsTheRulersWhoseScaleFollowsTheZoom()
        {
            UserSettings settings = UserSettings.Current;
            // UserSettings.Current is shared by every test, so the value is put back in the
            // finally block.
            bool saved = settings.RulerVisible;
            try
            {
                // The view is made with the rulers of the saved setting.
                settings.RulerVisible = true;
                OnNewCard((form, host) =>
                {
                    RulerControl ruler = DocumentTests.Field<RulerControl>(host, "_rulerHorizontal");
                    ToolStripMenuItem item = DocumentTests.Field<ToolStripMenuItem>(form, "menuViewRuler");
                    // The check mark is set as the View menu opens.
                    Func<bool> checkMark = () =>
                    {
                        // The menu is never shown, so the handler that sets the check mark is
                        // called directly.
                        DocumentTests.Call(form, "menuStrip_DropDownOpening", DocumentTests.Field<ToolStripMenuItem>(form, "menuView"), EventArgs.Empty);
                        return item.Checked;
                    };

                    // The ruler spans the millimetres seen across the view: half as many at 200 %.
                    Click(form, "menuViewZoomRatio100");
                    float at100 = ruler.RulerScale;
                    Assert.True(at100 > 0);
                    Click(form, "menuViewZoomRatio200");
                    Assert.Equal(at100 / 2, ruler.RulerScale, 2);
                    Assert.True(checkMark());
                    // A shown ruler is as tall as a horizontal scroll bar, and the view starts
                    // just below it.
                    Assert.Equal(SystemInformation.HorizontalScrollBarHeight, ruler.Height);
                    Assert.Equal(new Point(ruler.Left, ruler.Bottom), host.ViewControl.Location);

                    // Hidden, the rulers take no room and the view fills the host.
                    Click(form, "menuViewRuler");
                    Assert.False(settings.RulerVisible);
                    Assert.False(checkMark());
                    Assert.Equal(0, ruler.Height);
                    Assert.Equal(Point.Empty, host.ViewControl.Location);

                    Click(form, "menuViewRuler");
                    Assert.True(checkMark());
                    Assert.Equal(SystemInformation.HorizontalScrollBarHeight, host.ViewControl.Top);
                });
            }
            finally
            {
                settings.RulerVisible = saved;
            }
        }

        private static void Mouse(Control view, string raise, Point point)
        {
            // OnMouseDown, OnMouseMove and OnMouseUp are protected on Control and found by name
            // and by their single MouseEventArgs parameter, so the hidden view gets the events
            // without any real mouse input.
            MethodInfo method = typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null);
            method.Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }

        /// <summary>A left-button drag on the page view between two points in millimetres.</summary>
        internal static void Drag(PageView view, PointF from, PointF to)
        {
            // The points are in millimetres and become client pixels at the zoom in force, so the
            // zoom must be set before a drag.
            Mouse(view, "OnMouseDown", view.TransformPointToClient(from));
            Mouse(view, "OnMouseMove", view.TransformPointToClient(to));
            Mouse(view, "OnMouseUp", view.TransformPointToClient(to));
        }

        [Fact]
        public void ADraggedPartSnapsToTheNearestGridLineAndToAGuide()
        {
            UserSettings settings = UserSettings.Current;
            bool gridSnap = settings.GridSnap, guideVisible = settings.GuideVisible, guideSnap = settings.GuideSnap;
            double interval = settings.GridInterval;
            try
            {
                EditingTests.OnDesk(desk =>
                {
                    // The drag points are turned into pixels at this zoom, so the zoom is fixed
                    // before the drags.
                    desk.Host.ZoomType = ZoomType.Ratio;
                    desk.Host.ZoomRatio = 100;

                    // Rectangle 0 (10, 10, 20 x 10) dragged by (3.2, 3.6): its corners are nearest
                    // to the 5 mm lines at x 15 and y 15.
                    settings.GridSnap = true;
                    settings.GridInterval = 5;
                    settings.GuideSnap = false;
                    // (12, 12) lies inside rectangle 0, so the drag picks it up.
                    Drag(desk.Host.ViewControl, new PointF(12, 12), new PointF(15.2f, 15.6f));
                    EditingTests.AssertRect(15, 15, 20, 10, desk.Manager.PartsList[0].Bounds);

                    // A horizontal guide at 40 mm catches the bottom edge dragged to 39.5 mm.
                    settings.GridSnap = false;
                    settings.GuideVisible = true;
                    settings.GuideSnap = true;
                    // Clearing first makes the added guide index 0.
                    desk.Manager.GuideClear(false);
                    desk.Manager.GuideAdd(true, false);
                    desk.Manager.GuideBars[0].Location = new PointF(0, 40);
                    // (17, 17) lies inside the moved rectangle (15..35, 15..25). A 14.5 mm move
                    // puts the bottom at 39.5, and the guide pulls it to 40, which makes the top
                    // 30.
                    Drag(desk.Host.ViewControl, new PointF(17, 17), new PointF(17, 31.5f));
                    EditingTests.AssertRect(15, 30, 20, 10, desk.Manager.PartsList[0].Bounds);
                    // The guide is removed so it cannot reach later drags.
                    desk.Manager.GuideClear(false);
                });
            }
            finally
            {
                settings.GridSnap = gridSnap;
                settings.GridInterval = interval;
                settings.GuideVisible = guideVisible;
                settings.GuideSnap = guideSnap;
            }
        }

        [Fact]
        public void SheetViewShowsTheWholeSheetOfAMultiLabelPaper()
        {
            OnNewCard((form, host) =>
            {
                Paper paper = host.Page.Paper;
                paper.Width = 210;
                paper.Length = 297;
                SheetLabel label = new SheetLabel();
                label.Width = Paper.CardWidth;
                label.Length = Paper.CardLength;
                label.Locations.Add(new PointD(14, 20));
                label.Locations.Add(new PointD(110, 20));
                paper.LabelList = new System.Collections.Generic.List<SheetLabel> { label };
                paper.SurfacesType = 1;
                ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
                // The commands' states follow the new paper, as after the paper is chosen.
                DocumentTests.Call(form, "toolManager_PaperChanged", form, EventArgs.Empty);

                // The desk is the page plus ten times its longer side on each axis.
                Click(form, "menuViewSheetView");
                Assert.True(manager.IsSheet);
                // The longer side is 297, so the desk width is 210 + 10 * 297.
                Assert.Equal(210 + 2970, host.ViewControl.DeskBounds.Width, 6);
                Click(form, "menuViewSheetView");
                Assert.False(manager.IsSheet);
                // Back on the card, the width is its longer side, so the desk is 11 card widths.
                Assert.Equal(Paper.CardWidth * 11, host.ViewControl.DeskBounds.Width, 6);
            });
        }

        [Fact]
        public void QuickImageDisplaySetsTheLowThumbnailQuality()
        {
            OnNewCard((form, host) =>
            {
                ThumbnailQuality saved = UserSettings.Current.ImageQuality;
                try
                {
                    // Starting from Default gives a known value for the second click to return to.
                    UserSettings.Current.ImageQuality = ThumbnailQuality.Default;
                    Click(form, "quicklyMenuToolStripMenuItem");
                    Assert.Equal(ThumbnailQuality.Low, ImageSourceOperator.imageQuality);
                    Click(form, "quicklyMenuToolStripMenuItem");
                    Assert.Equal(ThumbnailQuality.Default, ImageSourceOperator.imageQuality);
                }
                finally
                {
                    UserSettings.Current.ImageQuality = saved;
                }
            });
        }
    }
}
