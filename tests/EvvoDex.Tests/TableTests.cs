using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Tables;
using Xunit;
using TableSettings = EvvoDex.Core.Parts.Tables.ConfigSettings;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The table part through the calls the program makes: ImportParts sizes a new table to
    /// the dragged rectangle, TableProperty changes the row and column counts and the styles,
    /// Editing resizes by handle (Resize on the preview, then Resized on the original), and the
    /// table's cell selection merges cells (Grouping).
    /// </summary>
    [Collection("License")]
    public class TableTests
    {
        /// <summary>
        /// Cast to int because FrameStyle arrays are indexed by side.
        /// </summary>
        private const int Top = (int)PositionType.Top;
        private const int Right = (int)PositionType.Right;
        private const int Bottom = (int)PositionType.Bottom;
        private const int Left = (int)PositionType.Left;

        /// <summary>
        /// The licence flag is static; it is switched on for the body and always put back.
        /// </summary>
        private static void WithTableLicence(Action action)
        {
            bool saved = ProtectKeys.License.Table;
            ProtectKeys.License.Table = true;
            try
            {
                action();
            }
            finally
            {
                ProtectKeys.License.Table = saved;
            }
        }

        /// <summary>
        /// A new table as the insert tool leaves it: 60 x 30 at (10, 20).
        /// </summary>
        private static Table NewTable()
        {
            Table table = new Table();
            // 60 x 30 at (10, 20); the default grid is 2 x 2, so lines fall at 0, 30, 60 across
            // and 0, 15, 30 down.
            table.Resize(new RectD(10, 20, 60, 30));
            return table;
        }

        /// <summary>
        /// Counts, evenly spaced lines that span the bounds, and outer edges typed Border with
        /// inner edges typed Line.
        /// </summary>
        private static void AssertEvenGrid(Table table, int rows, int columns)
        {
            Assert.Equal(rows, table.TableInfo.RowCount);
            Assert.Equal(columns, table.TableInfo.ColumnCount);
            Assert.Equal(rows * columns, table.CellInfos.Count);
            // There are rows + 1 horizontal lines because the outer edges count as lines.
            Assert.Equal(rows + 1, table.HorzLineInfos.Count);
            Assert.Equal(columns + 1, table.VertLineInfos.Count);

            double width = table.Bounds.Width;
            double height = table.Bounds.Height;
            for (int i = 0; i <= rows; i++)
            {
                LineInfo line = table.HorzLineInfos[i];
                // Lines are in table-local coordinates from 0 to the size, compared to 9 decimals
                // to allow for rounding in the division.
                Assert.Equal(height * i / rows, line.StartPoint.Y, 9);
                Assert.Equal(line.StartPoint.Y, line.EndPoint.Y, 9);
                Assert.Equal(0.0, line.StartPoint.X, 9);
                Assert.Equal(width, line.EndPoint.X, 9);
            }
            for (int i = 0; i <= columns; i++)
            {
                LineInfo line = table.VertLineInfos[i];
                Assert.Equal(width * i / columns, line.StartPoint.X, 9);
                Assert.Equal(line.StartPoint.X, line.EndPoint.X, 9);
                Assert.Equal(0.0, line.StartPoint.Y, 9);
                Assert.Equal(height, line.EndPoint.Y, 9);
            }

            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    FrameStyle[] frame = table.CellInfos[table.GetCellNo(row, column)].FrameStyle;
                    // Outer edges are Border and inner edges are Line; which cell draws an inner
                    // edge is checked in TableTests.TableStylesRestyleOuterAndInnerEdges.
                    Assert.Equal(row == 0 ? FrameType.Border : FrameType.Line, frame[Top].FrameType);
                    Assert.Equal(row == rows - 1 ? FrameType.Border : FrameType.Line, frame[Bottom].FrameType);
                    Assert.Equal(column == 0 ? FrameType.Border : FrameType.Line, frame[Left].FrameType);
                    Assert.Equal(column == columns - 1 ? FrameType.Border : FrameType.Line, frame[Right].FrameType);
                }
            }
        }

        private static void AssertPositions(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], actual[i], 9);
            }
        }

        /// <summary>
        /// Writes "row,column" into every cell, so a cell that moves during a change shows up as
        /// wrong text.
        /// </summary>
        private static void Label(Table table)
        {
            for (int cell = 0; cell < table.CellInfos.Count; cell++)
            {
                int column;
                int row = table.GetRowColumnNo(cell, out column);
                table.CellInfos[cell].Text.Text = row + "," + column;
            }
        }

        private static int GroupOf(Table table, int row, int column)
        {
            // GroupNo 0 means the cell is not merged.
            return table.CellInfos[table.GetCellNo(row, column)].GroupNo;
        }

        // ---- jobs ----

        [Fact]
        public void InsertedTableFillsTheDraggedRectangle()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();

                Assert.Equal(new RectD(10, 20, 60, 30), table.Bounds);
                AssertEvenGrid(table, TableSettings.Table.DefaultRows, TableSettings.Table.DefaultColumns);
            });
        }

        [Fact]
        public void ChangingRowAndColumnCountsKeepsCellsInPlace()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                Label(table);
                int changed = 0;
                table.Changed += (sender, e) => changed++;

                // From the default 2 x 2 to 3 x 4.
                table.ChangeRowColumn(3, 4);
                // One change for the page to redraw and record.
                Assert.Equal(1, changed);
                AssertEvenGrid(table, 3, 4);
                // The old cells keep their row and column; the new ones are empty.
                Assert.Equal("0,0", table.CellInfos[table.GetCellNo(0, 0)].Text.Text);
                Assert.Equal("0,1", table.CellInfos[table.GetCellNo(0, 1)].Text.Text);
                Assert.Equal("1,0", table.CellInfos[table.GetCellNo(1, 0)].Text.Text);
                Assert.Equal("1,1", table.CellInfos[table.GetCellNo(1, 1)].Text.Text);
                // New cells may have null text, so null and empty are both accepted.
                Assert.Equal("", table.CellInfos[table.GetCellNo(0, 2)].Text.Text ?? "");
                Assert.Equal("", table.CellInfos[table.GetCellNo(2, 0)].Text.Text ?? "");

                Label(table);
                // Shrinking from 3 x 4 to 2 x 3 drops the last row and columns; the remaining
                // cells keep their labels.
                table.ChangeRowColumn(2, 3);
                AssertEvenGrid(table, 2, 3);
                for (int row = 0; row < 2; row++)
                {
                    for (int column = 0; column < 3; column++)
                    {
                        Assert.Equal(row + "," + column, table.CellInfos[table.GetCellNo(row, column)].Text.Text);
                    }
                }
                // Counts change inside the same rectangle; the lines are spread evenly again.
                Assert.Equal(new RectD(10, 20, 60, 30), table.Bounds);
            });
        }

        [Fact]
        public void HandleResizeScalesLinesFromTheOriginal()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                // A moved inner line (as TableAtl.MoveLine leaves it): column 0 is 15 wide.
                table.VertLineInfos[1].StartPoint = new PointD(15, 0);
                table.VertLineInfos[1].EndPoint = new PointD(15, 30);

                // Editing: the preview is a clone, each drag step resizes it from the original.
                Table preview = (Table)table.Clone();
                foreach (RectD step in new[] { new RectD(10, 20, 90, 45), new RectD(10, 20, 120, 60) })
                {
                    // Every step resizes a fresh clone of the original, so the scaling is never
                    // applied twice.
                    Table resized = (Table)table.Clone();
                    resized.Bounds = step;
                    Assert.Equal(step, preview.Resize(0u, table, resized, 0));
                }

                Assert.Equal(new RectD(10, 20, 120, 60), preview.Bounds);
                // Scaled from the original: 15 / 60 × 120 = 30 across, and 15 / 30 × 60 = 30 down.
                AssertPositions(new[] { 0.0, 30.0, 120.0 }, Array.ConvertAll(preview.VertLineInfos.ToArray(), l => l.StartPoint.X));
                AssertPositions(new[] { 0.0, 30.0, 60.0 }, Array.ConvertAll(preview.HorzLineInfos.ToArray(), l => l.StartPoint.Y));
                // The original is untouched until the mouse is released.
                Assert.Equal(15.0, table.VertLineInfos[1].StartPoint.X);
                Assert.Equal(new RectD(10, 20, 60, 30), table.Bounds);

                // Copies the preview into the original, as when the mouse is released.
                table.Resized(preview);
                Assert.Equal(new RectD(10, 20, 120, 60), table.Bounds);
                foreach (LineInfo line in table.VertLineInfos)
                {
                    Assert.Equal(line.StartPoint.X, line.EndPoint.X);
                    Assert.Equal(0.0, line.StartPoint.Y);
                    Assert.Equal(60.0, line.EndPoint.Y);
                }
                foreach (LineInfo line in table.HorzLineInfos)
                {
                    Assert.Equal(0.0, line.StartPoint.X);
                    Assert.Equal(120.0, line.EndPoint.X);
                }
                Assert.Equal(30.0, table.VertLineInfos[1].StartPoint.X, 9);
                Assert.Equal(4, table.CellInfos.Count);
            });
        }

        [Fact]
        public void MergingCellsMakesOneOutlinedGroup()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                table.ChangeRowColumn(3, 3);
                Label(table);

                // Cells 0..4 are the 2 x 2 block at the top left.
                Assert.Equal(0, table.GetCellCase(0, 4));
                table.Grouping(0, 4);

                int group = GroupOf(table, 0, 0);
                // Group numbers start above 0.
                Assert.True(group > 0);
                Assert.Equal(group, GroupOf(table, 0, 1));
                Assert.Equal(group, GroupOf(table, 1, 0));
                Assert.Equal(group, GroupOf(table, 1, 1));
                Assert.Equal(0, GroupOf(table, 0, 2));
                Assert.Equal(0, GroupOf(table, 2, 0));
                Assert.Equal(1, table.GetCellCase(0, 4));
                Assert.Equal(2, table.GetCellCase(0, 8));

                int startColumn, endRow, endColumn;
                // Returns the start row; the other corners come back as out values, here (0, 0) to
                // (1, 1).
                Assert.Equal(0, table.GetGroupArea(group, out startColumn, out endRow, out endColumn));
                Assert.Equal(new[] { 0, 1, 1 }, new[] { startColumn, endRow, endColumn });

                // The base cell keeps its text; the others are cleared.
                Assert.Equal("0,0", table.CellInfos[0].Text.Text);
                Assert.Equal("", table.CellInfos[4].Text.Text);

                // The block's outline is a group border; the neighbours' facing edges are not drawn.
                Assert.Equal(FrameType.GroupBorder, table.CellInfos[1].FrameStyle[Right].FrameType);
                Assert.Equal(FrameType.GroupBorder, table.CellInfos[3].FrameStyle[Bottom].FrameType);
                // Cells 2 and 6 are the neighbours of the block; their facing edges are drawn by
                // the group instead.
                Assert.Equal(FrameType.None, table.CellInfos[2].FrameStyle[Left].FrameType);
                Assert.Equal(FrameType.None, table.CellInfos[6].FrameStyle[Top].FrameType);

                // Releasing any one cell releases the whole group.
                table.UnGrouping(4, 4);
                for (int cell = 0; cell < 9; cell++)
                {
                    Assert.Equal(0, table.CellInfos[cell].GroupNo);
                    foreach (FrameStyle frame in table.CellInfos[cell].FrameStyle)
                    {
                        Assert.NotEqual(FrameType.GroupBorder, frame.FrameType);
                    }
                }
                // Once released, this former inner edge is CellBorder rather than the Line of a
                // fresh grid.
                Assert.Equal(FrameType.CellBorder, table.CellInfos[1].FrameStyle[Right].FrameType);
            });
        }

        [Fact]
        public void TableStylesRestyleOuterAndInnerEdges()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                table.ChangeRowColumn(2, 3);
                Color red = Color.FromArgb(255, 255, 0, 0);
                Color blue = Color.FromArgb(255, 0, 0, 255);
                Color green = Color.FromArgb(255, 0, 128, 0);

                // TableProperty edits the table's own pens and then passes them with no names.
                Pen border = new Pen(red);
                border.Width = 0.8;
                table.UpdateBorderStyleAll(border, null);
                Pen line = new Pen(blue);
                line.Width = 0.2;
                table.UpdateLineStyleAll(line, null);
                table.UpdateCellStyleAll(new SolidBrush(green), null);

                Assert.Equal(red, ((SolidBrush)table.TableInfo.BorderStyle.Brush).Color);
                Assert.Equal(blue, ((SolidBrush)table.TableInfo.LineStyle.Brush).Color);
                for (int row = 0; row < 2; row++)
                {
                    for (int column = 0; column < 3; column++)
                    {
                        CellInfo cell = table.CellInfos[table.GetCellNo(row, column)];
                        Assert.Equal(green, ((SolidBrush)cell.CellStyle.FillStyle).Color);
                        for (int side = 0; side < 4; side++)
                        {
                            // An edge is outer when it lies on the rim of the 2 x 3 grid; outer
                            // edges take the border pen and all others take the line pen.
                            bool outer = (side == Top && row == 0) || (side == Bottom && row == 1)
                                || (side == Left && column == 0) || (side == Right && column == 2);
                            Pen pen = cell.FrameStyle[side].LineStyle;
                            Assert.Equal(outer ? red : blue, ((SolidBrush)pen.Brush).Color);
                            Assert.Equal(outer ? 0.8 : 0.2, pen.Width);
                        }
                        // An inner line is drawn once: by the upper or left cell.
                        if (row == 0)
                        {
                            // An inner line is drawn once: by the upper cell's Bottom and the left
                            // cell's Right, with the facing edges None.
                            Assert.Equal(FrameType.Line, cell.FrameStyle[Bottom].FrameType);
                        }
                        if (row == 1)
                        {
                            Assert.Equal(FrameType.None, cell.FrameStyle[Top].FrameType);
                        }
                        if (column > 0)
                        {
                            Assert.Equal(FrameType.None, cell.FrameStyle[Left].FrameType);
                        }
                    }
                }
                // The pens are the table's own copies.
                Assert.NotSame(border, table.TableInfo.BorderStyle);
            });
        }

        [Fact]
        public void SavedTableLoadsBack()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                table.ChangeRowColumn(3, 2);
                // A moved line, to check that line positions are saved and not recomputed on load.
                table.HorzLineInfos[1].StartPoint = new PointD(0, 4);
                table.HorzLineInfos[1].EndPoint = new PointD(60, 4);
                // Non-ASCII text, to check that strings survive the round trip.
                table.CellInfos[5].Text.Text = "末尾";
                // In 2 columns, cells 0 and 1 are the top row.
                table.Grouping(0, 1);

                BinaryFormatter formatter = new BinaryFormatter();
                Table loaded;
                using (MemoryStream stream = new MemoryStream())
                {
                    formatter.Serialize(stream, table);
                    // Rewound, so deserialisation reads from the start of the stream.
                    stream.Position = 0;
                    loaded = (Table)formatter.Deserialize(stream);
                }

                Assert.Equal(table.Bounds, loaded.Bounds);
                Assert.Equal(3, loaded.TableInfo.RowCount);
                Assert.Equal(2, loaded.TableInfo.ColumnCount);
                Assert.Equal(6, loaded.CellInfos.Count);
                Assert.Equal(4, loaded.HorzLineInfos.Count);
                Assert.Equal(3, loaded.VertLineInfos.Count);
                Assert.Equal(new PointD(60, 4), loaded.HorzLineInfos[1].EndPoint);
                Assert.Equal("末尾", loaded.CellInfos[5].Text.Text);
                Assert.Equal(loaded.CellInfos[0].GroupNo, loaded.CellInfos[1].GroupNo);
                Assert.True(loaded.CellInfos[0].GroupNo > 0);
                Assert.Equal(FrameType.GroupBorder, loaded.CellInfos[1].FrameStyle[Right].FrameType);
            });
        }

        // ---- rules ----

        [Fact]
        public void CountsGoDownToOneByOneAndUpToTheMaximum()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();

                // The minimum is 1 x 1 and the maximum is 16 x 16.
                table.ChangeRowColumn(TableSettings.Table.MinimumRows, TableSettings.Table.MinimumColumns);
                AssertEvenGrid(table, 1, 1);

                table.ChangeRowColumn(TableSettings.Table.MaximumRows, TableSettings.Table.MaximumColumns);
                AssertEvenGrid(table, 16, 16);

                // Dropping from 16 x 16 to 1 x 1 in one step.
                table.ChangeRowColumn(1, 1);
                AssertEvenGrid(table, 1, 1);
            });
        }

        [Fact]
        public void MergedCellsFollowTheirCellsAcrossAnInsert()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                table.ChangeRowColumn(2, 3);
                // (1, 1) to (1, 2) in a 2 x 3 table.
                table.Grouping(table.GetCellNo(1, 1), table.GetCellNo(1, 2));
                int group = GroupOf(table, 1, 1);

                // Rows and columns are added at the end, so the group keeps its row and columns.
                table.ChangeRowColumn(4, 5);

                Assert.Equal(group, GroupOf(table, 1, 1));
                Assert.Equal(group, GroupOf(table, 1, 2));
                int members = 0;
                foreach (CellInfo cell in table.CellInfos)
                {
                    if (cell.GroupNo == group)
                    {
                        members++;
                    }
                }
                // Exactly two members: none of the added cells joins the group.
                Assert.Equal(2, members);
                int startColumn, endRow, endColumn;
                // Start row 1, then columns 1 to 2 on row 1.
                Assert.Equal(1, table.GetGroupArea(group, out startColumn, out endRow, out endColumn));
                Assert.Equal(new[] { 1, 1, 2 }, new[] { startColumn, endRow, endColumn });
            });
        }

        [Fact]
        public void ARemovalThatLeavesOneMergedCellReleasesTheMerge()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                table.ChangeRowColumn(3, 3);
                // A column pair in the last two columns and a row pair in the last two rows.
                table.Grouping(table.GetCellNo(0, 1), table.GetCellNo(0, 2));
                table.Grouping(table.GetCellNo(1, 0), table.GetCellNo(2, 0));

                // Removing the last row and column cuts both pairs to one cell.
                table.ChangeRowColumn(2, 2);

                foreach (CellInfo cell in table.CellInfos)
                {
                    Assert.Equal(0, cell.GroupNo);
                }
                // The cut groups' edges are now the table's outer edges, so they become Border.
                Assert.Equal(FrameType.Border, table.CellInfos[table.GetCellNo(0, 1)].FrameStyle[Right].FrameType);
                Assert.Equal(FrameType.Border, table.CellInfos[table.GetCellNo(1, 0)].FrameStyle[Bottom].FrameType);
            });
        }

        [Fact]
        public void EachMergeGetsItsOwnNumber()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                table.ChangeRowColumn(10, 2);

                // Ten row pairs: more than one byte of the number map.
                for (int row = 0; row < 10; row++)
                {
                    table.Grouping(table.GetCellNo(row, 0), table.GetCellNo(row, 1));
                }

                for (int row = 0; row < 10; row++)
                {
                    int group = GroupOf(table, row, 0);
                    Assert.Equal(group, GroupOf(table, row, 1));
                    int startColumn, endRow, endColumn;
                    // Each row's group reports its own row, so no two merges share a number.
                    Assert.Equal(row, table.GetGroupArea(group, out startColumn, out endRow, out endColumn));
                    Assert.Equal(row, endRow);
                }
            });
        }

        [Fact]
        public void MergingFromTopRightToBottomLeftCoversTheBlock()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                table.ChangeRowColumn(3, 3);

                // The corners are given in reverse, top right to bottom left; the merge still
                // covers the block (0, 1) to (1, 2).
                table.Grouping(table.GetCellNo(0, 2), table.GetCellNo(1, 1));

                int group = GroupOf(table, 0, 1);
                Assert.True(group > 0);
                Assert.Equal(group, GroupOf(table, 0, 2));
                Assert.Equal(group, GroupOf(table, 1, 1));
                Assert.Equal(group, GroupOf(table, 1, 2));
                Assert.Equal(0, GroupOf(table, 0, 0));

                // Releasing accepts the same reversed corners.
                table.UnGrouping(table.GetCellNo(0, 2), table.GetCellNo(1, 1));
                foreach (CellInfo cell in table.CellInfos)
                {
                    Assert.Equal(0, cell.GroupNo);
                }
            });
        }

        [Fact]
        public void ATableSqueezedToNothingIsSpreadEvenlyAgain()
        {
            WithTableLicence(() =>
            {
                Table table = NewTable();
                table.ChangeRowColumn(2, 3);
                // A moved line, so an even spread afterwards cannot come from the old positions.
                table.VertLineInfos[1].StartPoint = new PointD(5, 0);
                table.VertLineInfos[1].EndPoint = new PointD(5, 30);

                // At zero size all lines collapse, so the next resize has no proportions to scale
                // and spreads them evenly.
                table.Resize(new RectD(10, 20, 0, 0));
                // 30 x 12 gives columns at 0, 10, 20, 30 and rows at 0, 6, 12.
                table.Resize(new RectD(10, 20, 30, 12));

                AssertEvenGrid(table, 2, 3);

                // SetPartsBounds converts from the caller's unit: 72 pt is 25.4 mm.
                table.SetPartsBounds(UnitType.Point, new RectD(0, 0, 72, 36));
                Assert.Equal(25.4, table.Bounds.Width, 9);
                Assert.Equal(25.4 / 3, table.VertLineInfos[1].StartPoint.X, 9);
                Assert.Equal(12.7, table.HorzLineInfos[2].StartPoint.Y, 9);
            });
        }

        [Fact]
        public void TablesNeedTheTableLicence()
        {
            Table table = null;
            // Built while the licence is on, so Clone can be checked with it off.
            WithTableLicence(() => table = NewTable());

            bool saved = ProtectKeys.License.Table;
            ProtectKeys.License.Table = false;
            try
            {
                // Both construction and Clone check the licence.
                Assert.Throws<NotSupportedException>(() => new Table());
                Assert.Throws<NotSupportedException>(() => table.Clone());
            }
            finally
            {
                ProtectKeys.License.Table = saved;
            }
        }
    }
}
