using System;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Template;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The edit and layout jobs through ToolManager and Editing, on a page shown
    /// in a ViewHost joined to the ToolManager the way MainForm.InsertTabPage/ActivateViewHost join
    /// them, with three rectangles on the page. The part licences and the renderer are set by
    /// RealRenderer.Use and put back afterwards.
    /// </summary>
    [Collection("License")]
    public class EditingTests
    {
        /// <summary>
        /// The page, its view and the tool manager are joined as the summary describes. Parts holds
        /// the three rectangles in their first order, so they can be addressed by index after the
        /// list is restacked.
        /// </summary>
        internal sealed class Desk : IDisposable
        {
            public readonly ToolManager Manager = new ToolManager();
            public readonly ViewHost Host = new ViewHost();
            public readonly Page Page = new Page();
            public readonly Rectangle[] Parts = new Rectangle[3];

            public Desk()
            {
                Host.Dock = DockStyle.Fill;
                // Page comes before CurLayout, and the layout size is set before the manager gets
                // the view. The parts are then added through the manager into the shown layout.
                Host.Page = Page;
                Host.CurLayout = Page.LayoutList[0];
                Host.SetLayoutSize(Manager.IsSheet);
                Manager.ViewHost = Host;
                RectD[] bounds = { new RectD(10, 10, 20, 10), new RectD(40, 30, 10, 20), new RectD(70, 15, 30, 5) };
                for (int i = 0; i < 3; i++)
                {
                    Parts[i] = new Rectangle();
                    Parts[i].Bounds = bounds[i];
                    Manager.PartsList.Add(Parts[i]);
                }
                // The undo history is cleared after the setup, so the three additions cannot be
                // undone. A single undo therefore returns to the start, with three parts.
                Host.ResetUndoRedo();
            }

            /// <summary>
            /// Every part in the list is cleared first, including groups and pasted copies, and
            /// then the given original parts are selected. With no indexes, nothing is selected.
            /// </summary>
            public void Select(params int[] indexes)
            {
                foreach (PartsBase parts in Manager.PartsList)
                    parts.Selected = false;
                foreach (int i in indexes)
                    Parts[i].Selected = true;
            }

            /// <summary>An arrow key pressed in the page view, as the view raises it.</summary>
            public void Key(Keys key)
            {
                // OnPreviewKeyDown is protected. Invoking it through the base MethodInfo still
                // runs the view control's own override.
                MethodInfo raise = typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                raise.Invoke(Host.ViewControl, new object[] { new PreviewKeyDownEventArgs(key) });
            }

            public void Dispose()
            {
                // The manager is detached from the view before the view is disposed.
                Manager.ViewHost = null;
                Host.Dispose();
            }
        }

        internal static void OnDesk(Action<Desk> action)
        {
            RealRenderer.Use(() =>
            {
                using (Desk desk = new Desk())
                    action(desk);
            });
        }

        internal static void AssertRect(double x, double y, double width, double height, RectD rect)
        {
            // Each value must agree to 6 decimal places.
            Assert.Equal(x, rect.X, 6);
            Assert.Equal(y, rect.Y, 6);
            Assert.Equal(width, rect.Width, 6);
            Assert.Equal(height, rect.Height, 6);
        }

        [Fact]
        public void UndoAfterAMoveRestoresTheBoundsAndRedoRepeatsIt()
        {
            OnDesk(desk =>
            {
                desk.Select(0);
                desk.Key(Keys.Right);
                // One press moves the part by one unit: 10 becomes 11, and the size is unchanged.
                AssertRect(11, 10, 20, 10, desk.Manager.PartsList[0].Bounds);
                Assert.True(desk.Manager.CanEditUndo);
                Assert.False(desk.Manager.CanEditRedo);

                desk.Manager.DoEditUndo();
                Assert.Equal(3, desk.Manager.PartsList.Count);
                AssertRect(10, 10, 20, 10, desk.Manager.PartsList[0].Bounds);
                Assert.True(desk.Manager.CanEditRedo);

                desk.Manager.DoEditRedo();
                AssertRect(11, 10, 20, 10, desk.Manager.PartsList[0].Bounds);
                AssertRect(40, 30, 10, 20, desk.Manager.PartsList[1].Bounds);
                Assert.False(desk.Manager.CanEditRedo);
            });
        }

        [Fact]
        public void CopyThenPasteAddsACopyAtThePastePoint()
        {
            OnDesk(desk =>
            {
                desk.Select(0);
                Assert.True(desk.Manager.CanEditCopy);
                desk.Manager.DoEditCopy();
                Assert.True(desk.Manager.CanEditPaste);

                // From the menu no paste point is set: the copy keeps the original's place and is
                // the only part selected.
                desk.Manager.DoEditPaste(null);
                Assert.Equal(4, desk.Manager.PartsList.Count);
                PartsBase pasted = desk.Manager.PartsList[3];
                Assert.NotSame(desk.Parts[0], pasted);
                Assert.IsType<Rectangle>(pasted);
                AssertRect(10, 10, 20, 10, pasted.Bounds);
                Assert.True(pasted.Selected);
                Assert.False(desk.Parts[0].Selected);

                // A click on the empty page stores a paste point: the copies' top-left goes there.
                desk.Manager.SetPastePoint(new PointD(50, 60), true);
                desk.Manager.DoEditPaste(null);
                Assert.Equal(5, desk.Manager.PartsList.Count);
                AssertRect(50, 60, 20, 10, desk.Manager.PartsList[4].Bounds);
                PointD point = PointD.Empty;
                // The stored paste point is used up by the paste, so a later paste from the menu
                // keeps the original place again.
                Assert.False(desk.Manager.GetPastePoint(ref point));

                // Undo takes back only the last paste, which leaves four parts.
                desk.Manager.DoEditUndo();
                Assert.Equal(4, desk.Manager.PartsList.Count);
            });
        }

        [Fact]
        public void CutDeleteAndSelectAll()
        {
            OnDesk(desk =>
            {
                // With nothing selected, cut and delete are off, but select all is still on.
                desk.Select();
                Assert.False(desk.Manager.CanEditCut);
                Assert.False(desk.Manager.CanEditDelete);
                Assert.True(desk.Manager.CanEditSelectAll);
                desk.Manager.DoEditSelectAll();
                Assert.All(desk.Parts, parts => Assert.True(parts.Selected));

                desk.Select(1);
                desk.Manager.DoEditCut();
                Assert.Equal(2, desk.Manager.PartsList.Count);
                Assert.DoesNotContain(desk.Parts[1], desk.Manager.PartsList);
                desk.Manager.DoEditPaste(null);
                Assert.Equal(3, desk.Manager.PartsList.Count);
                // The cut part is pasted at its old place and appended to the end of the list, at
                // index 2.
                AssertRect(40, 30, 10, 20, desk.Manager.PartsList[2].Bounds);

                desk.Select(0);
                desk.Manager.DoEditDelete();
                Assert.Equal(2, desk.Manager.PartsList.Count);
                Assert.DoesNotContain(desk.Parts[0], desk.Manager.PartsList);
            });
        }

        private static void Align(Action<Desk> layout, double[] expected, bool horizontal)
        {
            OnDesk(desk =>
            {
                // All three parts are aligned together. Only the coordinate named by horizontal is
                // checked against expected.
                desk.Select(0, 1, 2);
                layout(desk);
                for (int i = 0; i < 3; i++)
                {
                    RectD bounds = desk.Parts[i].Bounds;
                    Assert.Equal(expected[i], horizontal ? bounds.X : bounds.Y, 6);
                }
                // Only the aligned coordinate moves.
                Assert.Equal(horizontal ? new[] { 10.0, 30, 15 } : new[] { 10.0, 40, 70 },
                    Array.ConvertAll(desk.Parts, parts => horizontal ? parts.Bounds.Y : parts.Bounds.X));
            });
        }

        // The parts: (10,10 20x10), (40,30 10x20), (70,15 30x5); together 10..100 x 10..50.
        [Fact]
        public void AlignLeftCentreRight()
        {
            // The centre of 10..100 is 55, giving 55-10=45, 55-5=50 and 55-15=40. The right edge
            // is 100, giving 100-20=80, 100-10=90 and 100-30=70.
            Align(desk => { Assert.True(desk.Manager.CanLayoutMoveLeft); desk.Manager.DoLayoutMoveLeft(); }, new[] { 10.0, 10, 10 }, true);
            Align(desk => desk.Manager.DoLayoutMoveCenter(), new[] { 45.0, 50, 40 }, true);
            Align(desk => desk.Manager.DoLayoutMoveRight(), new[] { 80.0, 90, 70 }, true);
        }

        [Fact]
        public void AlignTopMiddleBottom()
        {
            Align(desk => { Assert.True(desk.Manager.CanLayoutMoveTop); desk.Manager.DoLayoutMoveTop(); }, new[] { 10.0, 10, 10 }, false);
            // The middle of 10..50 is 30, giving 30-5=25, 30-10=20 and 30-2.5=27.5. The bottom
            // edge is 50, giving 40, 30 and 45.
            Align(desk => desk.Manager.DoLayoutMoveMiddle(), new[] { 25.0, 20, 27.5 }, false);
            Align(desk => desk.Manager.DoLayoutMoveBottom(), new[] { 40.0, 30, 45 }, false);
        }

        [Fact]
        public void DistributeGivesEqualGaps()
        {
            OnDesk(desk =>
            {
                desk.Select(0, 1);
                // Distribution needs at least three parts; two do not enable it.
                Assert.False(desk.Manager.CanLayoutMoveSpaceX);
                desk.Select(0, 1, 2);
                Assert.True(desk.Manager.CanLayoutMoveSpaceX);
                desk.Manager.DoLayoutMoveSpaceX();
                // Widths 20 + 10 + 30 in a span of 90 leave 30: two gaps of 15.
                Assert.Equal(10, desk.Parts[0].Bounds.X, 6);
                Assert.Equal(45, desk.Parts[1].Bounds.X, 6);
                Assert.Equal(70, desk.Parts[2].Bounds.X, 6);

                Assert.True(desk.Manager.CanLayoutMoveSpaceY);
                desk.Manager.DoLayoutMoveSpaceY();
                // Top to bottom by centre: 0 (10..20), 2 (h 5), 1 (h 20) ending at 50: gaps of 2.5.
                Assert.Equal(10, desk.Parts[0].Bounds.Y, 6);
                Assert.Equal(22.5, desk.Parts[2].Bounds.Y, 6);
                Assert.Equal(30, desk.Parts[1].Bounds.Y, 6);
                Assert.Equal(desk.Parts[2].Bounds.Top - desk.Parts[0].Bounds.Bottom, desk.Parts[1].Bounds.Top - desk.Parts[2].Bounds.Bottom, 6);
            });
        }

        [Fact]
        public void CentreOnThePaper()
        {
            OnDesk(desk =>
            {
                // A part is centred on the paper at (91-w)/2 and (55-h)/2. Part 1 (10x20) goes to
                // 40.5, 17.5, and part 0 (20x10) goes to 35.5, 22.5.
                RectD paper = new RectD(0, 0, 91, 55);
                desk.Select(1);
                Assert.True(desk.Manager.CanLayoutCenterX);
                desk.Manager.DoLayoutCenterX(paper);
                AssertRect(40.5, 30, 10, 20, desk.Parts[1].Bounds);
                desk.Manager.DoLayoutCenterY(paper);
                AssertRect(40.5, 17.5, 10, 20, desk.Parts[1].Bounds);
                desk.Select(0);
                // DoLayoutCenterXY is internal to the program (MainForm calls it).
                typeof(ToolManager).GetMethod("DoLayoutCenterXY", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(desk.Manager, new object[] { paper });
                AssertRect(35.5, 22.5, 20, 10, desk.Parts[0].Bounds);
            });
        }

        [Fact]
        public void GroupThenUngroupRestoresTheMembers()
        {
            OnDesk(desk =>
            {
                desk.Select(0, 1);
                Assert.True(desk.Manager.CanLayoutGroup);
                Assert.False(desk.Manager.CanLayoutUngroup);
                desk.Manager.DoLayoutGroup();
                Assert.Equal(2, desk.Manager.PartsList.Count);
                GroupBase group = Assert.IsType<GroupBase>(desk.Manager.PartsList[1]);
                Assert.Equal(new PartsBase[] { desk.Parts[0], desk.Parts[1] }, group.PartsList.ToArray());
                // The group replaces its members at the end of the list, after part 2. Its bounds
                // are the union of the members, 10..50 by 10..50, which is 40x40.
                AssertRect(10, 10, 40, 40, group.Bounds);
                Assert.False(desk.Parts[0].Visible);

                group.Selected = true;
                Assert.True(desk.Manager.CanLayoutUngroup);
                desk.Manager.DoLayoutUngroup();
                Assert.Equal(3, desk.Manager.PartsList.Count);
                Assert.Contains(desk.Parts[0], desk.Manager.PartsList);
                Assert.Contains(desk.Parts[1], desk.Manager.PartsList);
                AssertRect(10, 10, 20, 10, desk.Parts[0].Bounds);
                AssertRect(40, 30, 10, 20, desk.Parts[1].Bounds);
                Assert.True(desk.Parts[0].Visible && desk.Parts[0].Selected && desk.Parts[1].Selected);
                // The members keep a shared, non-zero ReGroupID. This is how Regroup finds the
                // whole group when only part 0 is selected.
                Assert.NotEqual(0u, desk.Parts[0].ReGroupID);
                Assert.Equal(desk.Parts[0].ReGroupID, desk.Parts[1].ReGroupID);

                // Regroup puts the same members back into one group.
                desk.Select(0);
                Assert.True(desk.Manager.CanLayoutRegroup);
                desk.Manager.DoLayoutRegroup();
                Assert.Equal(2, desk.Manager.PartsList.Count);
                GroupBase again = Assert.IsType<GroupBase>(desk.Manager.PartsList[1]);
                Assert.Equal(2, again.PartsList.Count);
                AssertRect(10, 10, 40, 40, again.Bounds);
            });
        }

        [Fact]
        public void RotateAndFlipChangeTheAngleAndFlip()
        {
            OnDesk(desk =>
            {
                desk.Select(0);
                Assert.True(desk.Manager.CanLayoutRotateRight);
                desk.Manager.DoLayoutRotateRight();
                Assert.Equal(90, desk.Parts[0].RotationAngle, 6);
                // Each rotation step is 90 degrees: right, right, left ends at 90. Cancel goes
                // back to 0.
                desk.Manager.DoLayoutRotateRight();
                desk.Manager.DoLayoutRotateLeft();
                Assert.Equal(90, desk.Parts[0].RotationAngle, 6);
                Assert.True(desk.Manager.CanLayoutRotateCancel);
                desk.Manager.DoLayoutRotateCancel();
                Assert.Equal(0, desk.Parts[0].RotationAngle, 6);

                desk.Manager.DoLayoutFlipX();
                Assert.Equal(FlipType.FlipX, desk.Parts[0].FlipType);
                desk.Manager.DoLayoutFlipY();
                Assert.Equal(FlipType.FlipX | FlipType.FlipY, desk.Parts[0].FlipType);
                // Each flip toggles its own bit, and only the selected part is affected.
                desk.Manager.DoLayoutFlipX();
                Assert.Equal(FlipType.FlipY, desk.Parts[0].FlipType);
                Assert.Equal(0, desk.Parts[1].RotationAngle, 6);
                Assert.Equal(FlipType.None, desk.Parts[1].FlipType);
            });
        }

        [Fact]
        public void StackingOrder()
        {
            OnDesk(desk =>
            {
                desk.Select(0);
                Assert.True(desk.Manager.CanLayoutZOrderFront);
                // The list runs from back to front. Front moves part 0 to the end, and Backward
                // moves it back one step.
                desk.Manager.DoLayoutZOrderFront();
                Assert.Equal(new PartsBase[] { desk.Parts[1], desk.Parts[2], desk.Parts[0] }, desk.Manager.PartsList.ToArray());
                desk.Manager.DoLayoutZOrderBackward();
                Assert.Equal(new PartsBase[] { desk.Parts[1], desk.Parts[0], desk.Parts[2] }, desk.Manager.PartsList.ToArray());
                desk.Manager.DoLayoutZOrderBack();
                Assert.Equal(new PartsBase[] { desk.Parts[0], desk.Parts[1], desk.Parts[2] }, desk.Manager.PartsList.ToArray());
                desk.Manager.DoLayoutZOrderForward();
                Assert.Equal(new PartsBase[] { desk.Parts[1], desk.Parts[0], desk.Parts[2] }, desk.Manager.PartsList.ToArray());
                desk.Manager.DoEditSelectAll();
                // With every part selected, bringing to the front is not offered.
                Assert.False(desk.Manager.CanLayoutZOrderFront);
            });
        }

        [Fact]
        public void ALockedPartDoesNotMove()
        {
            OnDesk(desk =>
            {
                desk.Select(0);
                Assert.True(desk.Manager.CanLayoutLock);
                desk.Manager.DoLayoutLock();
                // Editables is 0 for a locked part, 1 once unlocked, and -1 when only the position
                // is locked.
                Assert.Equal(0, desk.Parts[0].Editables);
                desk.Key(Keys.Right);
                AssertRect(10, 10, 20, 10, desk.Parts[0].Bounds);
                Assert.False(desk.Manager.CanLayoutRotateRight);
                desk.Select(0, 1);
                desk.Manager.DoLayoutMoveLeft();
                // A locked part in the selection stops the alignment: part 1 stays at 40. Grouping
                // is refused as well, so the count stays at 3.
                AssertRect(40, 30, 10, 20, desk.Parts[1].Bounds);
                desk.Manager.DoLayoutGroup();
                Assert.Equal(3, desk.Manager.PartsList.Count);

                desk.Select(0);
                Assert.True(desk.Manager.CanLayoutUnlock);
                desk.Manager.DoLayoutUnlock();
                Assert.Equal(1, desk.Parts[0].Editables);
                desk.Manager.DoLayoutLockPosition();
                Assert.Equal(-1, desk.Parts[0].Editables);
                desk.Key(Keys.Down);
                AssertRect(10, 10, 20, 10, desk.Parts[0].Bounds);

                desk.Manager.DoLayoutUnlock();
                desk.Key(Keys.Down);
                // After unlocking, one Down press moves the part from 10 to 11.
                AssertRect(10, 11, 20, 10, desk.Parts[0].Bounds);
            });
        }

        /// <summary>
        /// The arrow keys stay in the page view (they move the selection, one step a press) instead
        /// of moving the focus to the next control, so every press reaches it.
        /// </summary>
        [Fact]
        public void ArrowKeysAreInputKeysOfThePageView()
        {
            OnDesk(desk =>
            {
                MethodInfo isInputKey = typeof(Control).GetMethod("IsInputKey", BindingFlags.NonPublic | BindingFlags.Instance);
                // Control with an arrow key counts as an input key too. Tab still moves the focus.
                foreach (Keys key in new[] { Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.Control | Keys.Right })
                    Assert.True((bool)isInputKey.Invoke(desk.Host.ViewControl, new object[] { key }));
                Assert.False((bool)isInputKey.Invoke(desk.Host.ViewControl, new object[] { Keys.Tab }));
            });
        }
    }
}
