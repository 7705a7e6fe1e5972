/*
 * Resets the frame table, color table, tab, menu and guide state of the main form from the current
 * document, and closes the current document, switching to the next one held by binder. It also
 * sizes the split container's right panel from the display DPI and handles the table cell and line
 * style, database update and image quality menus. Most reset methods read _document, so they
 * depend on it already pointing at the document being shown.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;

namespace EvvoDex.Template
{
    /// <summary>
    /// ラベル作成アプリのメインフォーム
    /// </summary>
    public partial class MainForm : Form
    {
        #region functions

        /// <summary>
        /// ドキュメントのフレームテーブルを再設定します。
        /// </summary>
        private void ResetFrameTable()
        {
            // A path with no extension is treated as unsaved, so pathName is blanked and the
            // document is handled like a new one.
            string pathName = _document.PathName;
            if (Path.GetExtension(_document.PathName) == string.Empty)
            {
                pathName = string.Empty;
            }

            // A new document without a table gets a fresh empty FrameTable. A saved document whose
            // FrameTable is null matches neither branch, so the views keep their previous table.
            if (pathName == string.Empty && _document.FrameTable == null)
            {
                SetTable(new FrameTable());
                return;
            }

            if (_document.FrameTable != null)
            {
                try
                {
                    // The views receive a clone, so edits in them do not change the table held by
                    // the document. If cloning throws, an error box is shown and the views keep
                    // their old table.
                    SetTable(_document.FrameTable.Clone());
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.Message_CloneError, Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// フレームテーブルを各画面に設定します。
        /// </summary>
        /// <param name="table">フレームテーブル</param>
        private void SetTable(FrameTable table)
        {
            // The table is shared by the form, the print manager and the data window. DBUpdate
            // receives the DataTable before the grid is reset, so the grid rebuilds from the new
            // data.
            _frameTable = table;
            _printManager.FrameTable = table;
            _dataWindow.DBUpdate(table.DataTable);
            _dataWindow.dataGridView1.ResetDataTable();
        }

        /// <summary>
        /// カラーテーブルを再設定します。
        /// </summary>
        private void ResetColorTable()
        {
            // Drawing uses the color tables of whichever document is current when this runs.
            CftDrawing.Fx20.Drawing.InsertColortable = _document.ColorTables;
        }

        private void GuidBarReset(bool modifyflagON)
        {
            _toolManager.GuideClear(modifyflagON);
        }

        /// <summary>
        /// 選択タブを再設定します。
        /// </summary>
        private void ResetTab()
        {
            // Nothing changes when IsOkChangeIndex refuses or there are no pages. With a document,
            // its saved form index is restored; otherwise the first page is selected.
            if (IsOkChangeIndex() && tabControl.TabPages.Count > 0)
            {
                if (_document != null)
                {
                    tabControl.SelectedIndex = _document.DocState.FormIndex;
                    return;
                }
                tabControl.SelectedTab = tabControl.TabPages[0];
            }
        }

        private void ResetMenu()
        {
            // Only CARD_SE refreshes the document attributes and info, while the reference DB
            // selection is reapplied for every product type.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                ISDDocAttrib();
                _dataWindow.InfoRefrection();
            }
            _dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);
        }

        private void closeDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (binder.DocCollection.Count == 0)
            {
                return;
            }

            // The result of CloseDoc is ignored. If the user cancels saving, documents remain, so
            // no new one is created, but SetDBReference still runs.
            CloseDoc();

            // 全て閉じた場合は新規ドキュメントを作成する
            if (binder.DocCollection.Count == 0)
            {
                // A blank document is created so the form is never left without one. LITE also
                // resets the parameter count and refreshes its wrapper.
                OnFileNew();
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    _dataWindow.paramCount = 0;
                    _dataWindow.LITEWrapperRefresh();
                }
            }
            SetDBReference();
        }

        /// <summary>
        /// 現在のドキュメントを閉じます。
        /// </summary>
        /// <returns>閉じた場合はtrue</returns>
        private bool CloseDoc()
        {
            // The working copy in _document is stored back into binder first, so the edit check
            // and the save prompt see its latest state.
            ChangeDocNeedBackUp();
            binder.AddDoc(_document.Clone());
            Documents.Document currentDoc = binder.GetCurrentDoc();
            ReadAttribCancellation(currentDoc);

            if (IsEdit(currentDoc))
            {
                // A cancelled save returns before the combo box handler is detached, so the open
                // documents are unchanged.
                if (!SaveCheck(currentDoc))
                {
                    return false;
                }
                ChangeDocNeedBackUp();
                binder.AddDoc(currentDoc.Clone());
                UpdateRecentFiles(currentDoc.PathName);
            }

            // Detaching the handler keeps combo box changes made during the switch from selecting
            // a document. It is reattached after the closing document is removed.
            docSelectToolStripComboBox.SelectedIndexChanged -= new EventHandler(docSelectToolStripComboBox_SelectedIndexChanged);

            Documents.Document closingDoc = binder.GetCurrentDoc();
            // A null result from GetCloseNextDoc means no other document is left to show.
            Documents.Document nextDoc = binder.GetCloseNextDoc();
            ReadAttribCancellation(closingDoc);
            Folder.ClearTemporaryFolder();

            // The current directory comes from the next document's path or, for an unsaved one,
            // its stored directory. The result is then recorded back on that document.
            if (nextDoc != null)
            {
                ResetDocument();
                if (!string.IsNullOrEmpty(nextDoc.PathName))
                {
                    SetCurrentDirectoryByDocPath(nextDoc.PathName);
                }
                else if (!string.IsNullOrEmpty(nextDoc.SysCurrentPath))
                {
                    Directory.SetCurrentDirectory(nextDoc.SysCurrentPath);
                }
                nextDoc.SysCurrentPath = Environment.CurrentDirectory;

                // The next document becomes the working copy as a clone, and its stored
                // modification flags are pushed into the data window, the tool manager and the
                // active view host.
                _document = nextDoc.Clone();
                _dataWindow.DataIsModified = _document.DbModified;
                _toolManager.IsModified = _document.TmModified;
                ResetDocSequence();
                ActiveViewHost.IsModified = _document.AvhModified;
            }

            binder.RemoveDoc(closingDoc);
            docSelectToolStripComboBox.SelectedIndexChanged += new EventHandler(docSelectToolStripComboBox_SelectedIndexChanged);

            if (nextDoc == null)
            {
                // With no documents left, the modification flags are cleared and the working
                // document is disposed and released.
                if (binder.DocCollection.Count == 0)
                {
                    InitModified();
                    _document.Dispose();
                    if (_document != null)
                    {
                        _document = null;
                    }
                }
            }
            else
            {
                DocItemUpdate(nextDoc);
            }
            return true;
        }

        /// <summary>
        /// データが無い場合に列名のみを保存します。
        /// </summary>
        private void OnlyColunmNameSave()
        {
            // Only an empty table is affected. Each column caption takes the grid header text at
            // the same index, passed through RejectColmunHeader.
            if (_frameTable.DataTable.Rows.Count == 0)
            {
                int columnIndex = 0;
                foreach (DataColumn column in _frameTable.DataTable.Columns)
                {
                    column.Caption = Printing.PrintCommonMethod.RejectColmunHeader(_dataWindow.dataGridView1.Columns[columnIndex].HeaderText);
                    columnIndex++;
                }
            }
        }

        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The 360 pixel width scales with DPI/96: at 144 DPI it becomes 540. A move that
            // leaves the right panel wider than that snaps it back to 540.
            int propertySize = 360;
            float dpi = GetDispDpi();
            propertySize = (int)(propertySize * dpi / 96f);
            if (e.SplitX < splitContainer.Width - propertySize)
            {
                setPanel2Size(propertySize);
            }
        }

        private void splitContainer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // At 144 DPI, 300 scales to 450 plus 5, so the right panel is set to 455 pixels.
            int propertySize = 300;
            float dpi = GetDispDpi();
            propertySize = (int)(propertySize * dpi / 96f) + 5;
            setPanel2Size(propertySize);
        }

        private void setPanel2Size(int propertySize)
        {
            // A width at or above the container width is ignored, because the splitter distance
            // would not be positive.
            if (propertySize < splitContainer.Width)
            {
                splitContainer.SplitterDistance = splitContainer.Width - propertySize;
            }
        }

        /// <summary>
        /// 画面のDPIを取得します。
        /// </summary>
        /// <returns>DPI</returns>
        private float GetDispDpi()
        {
            // The horizontal DPI of the form's Graphics serves for all scaling here.
            Graphics graphics = this.CreateGraphics();
            float dpi = graphics.DpiX;
            graphics.Dispose();
            return dpi;
        }

        private void splitContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            int propertySize = 360;
            float dpi = GetDispDpi();
            // Dragging past 360 scaled plus 5 (545 at 144 DPI) locks the splitter until the mouse
            // is released.
            propertySize = (int)(propertySize * dpi / 96f) + 5;
            if (e.SplitX < splitContainer.Width - propertySize)
            {
                splitContainer.IsSplitterFixed = true;
            }
        }

        private void splitContainer_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse unlocks a splitter fixed during the drag.
            splitContainer.IsSplitterFixed = false;
        }

        private void menuPageCellStyle_Click(object sender, EventArgs e)
        {
            if (ActiveViewHost != null)
            {
                // Only editable, selected parts count. The cell style panel opens only when
                // exactly one of them is a TableAtl with a cell selected, and any exception leaves
                // the menu doing nothing.
                Collection<PartsBase> partsList = _toolManager.PartsList;
                Collection<PartsBase> selectedParts = new PartsCollection();
                try
                {
                    foreach (PartsBase parts in partsList)
                    {
                        if (parts.Selected && parts.Editables != Editables.None)
                        {
                            selectedParts.Add(parts);
                        }
                    }

                    if (selectedParts.Count == 1 && selectedParts[0] is Parts.TableAtl)
                    {
                        Parts.TableAtl table = selectedParts[0] as Parts.TableAtl;
                        if (table.CellSelected)
                        {
                            _propertyManager.SetCellStyleControl(table);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void menuPageLineStyle_Click(object sender, EventArgs e)
        {
            if (ActiveViewHost != null)
            {
                Collection<PartsBase> partsList = _toolManager.PartsList;
                Collection<PartsBase> selectedParts = new PartsCollection();
                try
                {
                    foreach (PartsBase parts in partsList)
                    {
                        if (parts.Selected && parts.Editables != Editables.None)
                        {
                            selectedParts.Add(parts);
                        }
                    }

                    if (selectedParts.Count == 1 && selectedParts[0] is Parts.TableAtl)
                    {
                        Parts.TableAtl table = selectedParts[0] as Parts.TableAtl;
                        int position = 0;
                        // SelectdLine returns the selected line and writes its position through
                        // the ref argument. Both go to the line style control.
                        int selectedLine = _toolManager.SelectdLine(ref position);
                        _propertyManager.SetLineStyleControl(table, selectedLine, position);
                    }
                }
                catch
                {
                }
            }
        }

        private void updateDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReDrawing();
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // After the redraw, LITE limits the visible columns by the document's authority.
                _dataWindow.SetLimitColmun(_document.Authority);
            }
        }

        private void imageQualityMenu_Click(object sender, EventArgs e)
        {
            // The check mark is on exactly when the image quality setting is Low.
            if (UserSettings.Current.ImageQuality == ThumbnailQuality.Low)
            {
                quicklyMenuToolStripMenuItem.Checked = true;
                return;
            }
            quicklyMenuToolStripMenuItem.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
