using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Template;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using Xunit;
using Pen = EvvoDex.Core.Common.Pen;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The table jobs: a table inserted on a new card with MainForm's table tool,
    /// a cell picked by a click and styled from the page menu's cell style item, and a line dragged
    /// and styled from the page menu's line style item, all through the page view's mouse events.
    /// </summary>
    [Collection("License")]
    public class TableEditTests
    {
        /// <summary>A 2 x 2 table dragged from (10, 10) to (70, 40) with the Insert > Table tool.</summary>
        private static void OnTable(Action<MainForm, ViewHost, TableAtl> action)
        {
            ViewTests.OnNewCard((form, host) =>
            {
                // Insert > Table is hidden in every edition, so its handler is called as its Click calls it.
                DocumentTests.Call(form, "menuImport_ItemClicked", DocumentTests.Field<ToolStripMenuItem>(form, "menuImportTable"), EventArgs.Empty);
                ViewTests.Drag(host.ViewControl, new PointF(10, 10), new PointF(70, 40));
                ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
                TableAtl table = Assert.IsType<TableAtl>(Assert.Single(manager.PartsList));
                Assert.True(table.Selected);
                Assert.Equal(2, table.TableInfo.RowCount);
                Assert.Equal(2, table.TableInfo.ColumnCount);
                action(form, host, table);
            });
        }

        private static void Mouse(Control view, string raise, MouseButtons button, PointF mm)
        {
            Point point = ((PageView)view).TransformPointToClient(mm);
            MethodInfo method = typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null);
            method.Invoke(view, new object[] { new MouseEventArgs(button, 1, point.X, point.Y, 0) });
        }

        /// <summary>A press and release at one point (no move between, as a click gives).</summary>
        private static void Click(ViewHost host, MouseButtons button, PointF mm)
        {
            Mouse(host.ViewControl, "OnMouseDown", button, mm);
            Mouse(host.ViewControl, "OnMouseUp", button, mm);
        }

        /// <summary>The centre of a cell in millimetres on the page.</summary>
        private static PointF CellCentre(TableAtl table, int row, int column)
        {
            double x = table.Bounds.X + (table.VertLineInfos[column].StartPoint.X + table.VertLineInfos[column + 1].StartPoint.X) / 2;
            double y = table.Bounds.Y + (table.HorzLineInfos[row].StartPoint.Y + table.HorzLineInfos[row + 1].StartPoint.Y) / 2;
            return new PointF((float)x, (float)y);
        }

        private static T Page<T>(MainForm form, string control, int page) where T : Control
        {
            EvvoDex.Template.PropertyManager properties = DocumentTests.Field<EvvoDex.Template.PropertyManager>(form, "_propertyManager");
            TabControl tabs = Assert.IsType<TabControl>(properties.Controls[control]);
            Assert.True(tabs.Visible);
            return Assert.IsType<T>(tabs.TabPages[page].Controls[0]);
        }

        [Fact]
        public void AClickOnASelectedTableSelectsTheCellUnderItAndItsLinesArePassedOn()
        {
            OnTable((form, host, table) =>
            {
                Assert.False(table.CellSelected);
                Click(host, MouseButtons.Left, CellCentre(table, 1, 0));
                Assert.True(table.CellSelected);
                Assert.Equal(2, table.SelectedStartCell);
                Assert.Equal(2, table.SelectedEndCell);

                // The outer lines of the cell are its own four sides; a single cell has no inner line.
                CellInfo cell = table.CellInfos[2];
                List<Pen> pens = table.GetCellLineStyles(true);
                Assert.Equal(new[] { cell.FrameStyle[0].LineStyle, cell.FrameStyle[1].LineStyle, cell.FrameStyle[2].LineStyle, cell.FrameStyle[3].LineStyle }, pens.ToArray());
                Assert.Empty(table.GetCellLineStyles(false));
            });
        }

        [Fact]
        public void TheCellStyleItemShowsTheCellsFillAndAHatchChangesThatCellOnly()
        {
            OnTable((form, host, table) =>
            {
                Click(host, MouseButtons.Left, CellCentre(table, 0, 1));
                DocumentTests.Call(form, "menuPageCellStyle_Click", DocumentTests.Field<ToolStripMenuItem>(form, "menuPageCellStyle"), EventArgs.Empty);

                FillPanel fill = Page<FillPanel>(form, "cellStyleControl", 0);
                DocumentTests.Field<RadioButton>(fill, "typeHatch").Checked = true;
                for (int i = 0; i < 4; i++)
                    Assert.Equal(i == 1, table.CellInfos[i].CellStyle.FillStyle is HatchBrush);
            });
        }

        [Fact]
        public void ADraggedInnerLineMovesThatLineOnly()
        {
            OnTable((form, host, table) =>
            {
                double[] horz = Array.ConvertAll(table.HorzLineInfos.ToArray(), l => l.StartPoint.Y);
                double x = table.VertLineInfos[1].StartPoint.X;
                float lineX = (float)(table.Bounds.X + x);
                float y = CellCentre(table, 0, 0).Y;
                ViewTests.Drag(host.ViewControl, new PointF(lineX, y), new PointF(lineX + 6, y));

                Assert.InRange(table.VertLineInfos[1].StartPoint.X, x + 5.5, x + 6.5);
                Assert.Equal(table.VertLineInfos[1].StartPoint.X, table.VertLineInfos[1].EndPoint.X);
                Assert.Equal(0, table.VertLineInfos[0].StartPoint.X);
                Assert.Equal(horz, Array.ConvertAll(table.HorzLineInfos.ToArray(), l => l.StartPoint.Y));
            });
        }

        [Fact]
        public void TheLineStyleItemOfARightClickedLineSetsTheWidthOfThatLineOnly()
        {
            OnTable((form, host, table) =>
            {
                float lineY = (float)(table.Bounds.Y + table.HorzLineInfos[1].StartPoint.Y);
                Click(host, MouseButtons.Right, new PointF(CellCentre(table, 0, 0).X, lineY));
                DocumentTests.Call(form, "menuPageLineStyle_Click", DocumentTests.Field<ToolStripMenuItem>(form, "menuPageLineStyle"), EventArgs.Empty);

                MultiStrokePanel panel = Page<MultiStrokePanel>(form, "lineStyleControl", 0);
                DocumentTests.Field<NumericUpDown>(panel, "width").Value = 3;
                // The line under row 0 is the bottom of cells 0 and 1; the outer lines keep their width.
                Assert.Equal(3, table.CellInfos[0].FrameStyle[(int)PositionType.Bottom].LineStyle.GetPenWidth(UnitType.Point), 6);
                Assert.Equal(3, table.CellInfos[1].FrameStyle[(int)PositionType.Bottom].LineStyle.GetPenWidth(UnitType.Point), 6);
                Assert.NotEqual(3, table.CellInfos[2].FrameStyle[(int)PositionType.Bottom].LineStyle.GetPenWidth(UnitType.Point), 6);
                Assert.NotEqual(3, table.CellInfos[0].FrameStyle[(int)PositionType.Right].LineStyle.GetPenWidth(UnitType.Point), 6);
            });
        }
    }
}
