/*
 * Handles the main form's menu, keyboard and tab events. It keeps each data frame's displayed text
 * built from its prefix, text and suffix, links and releases the database behind the data window,
 * and inserts, renames, deletes, copies and moves form pages. Every page change is applied both to
 * the document's Pages list and to the tab control so their indices stay aligned. Tab drags and
 * dialog-driven moves share the fields mouseDownIndex, mouseUpIndex, mouseDownHost, mouseDownPage
 * and formRemove: mouse down or the move/copy dialog sets them, ChangeTabPage uses them, and
 * InitMouseDownProperty resets them. It also reads print history from a copied file and writes it
 * to a CSV file the user chooses.
 */
namespace EvvoDex.Template
{
    using EvvoDex.Core.Parts;
    using EvvoDex.Core.Parts.Frames;
    using EvvoDex.Template.Common;
    using EvvoDex.Template.Documents;
    using EvvoDex.Template.Properties;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        // Methods
        private void viewHost_ViewFocusedOn(object sender, EventArgs e)
        {
            // mainFocused is updated before toolManager_EditStateChanged is invoked, so that
            // handler runs against the new focus state.
            this.mainFocused = true;
            this.toolManager_EditStateChanged(this, EventArgs.Empty);
            // The global isModifiedAvoidance flag is saved and raised while frame text is rebuilt.
            // The finally block restores the earlier value even if ResetFrameText throws, so the
            // flag is never left raised.
            bool oldFlag = AppShareCommand.isModifiedAvoidance;
            try
            {
                AppShareCommand.isModifiedAvoidance = true;
                this.ResetFrameText();
            }
            finally
            {
                AppShareCommand.isModifiedAvoidance = oldFlag;
            }
        }

        private void viewHost_ViewFocusedOff(object sender, EventArgs e)
        {
            // The same order as the focus-on handler: the flag changes first, then the edit-state
            // handler runs, but frame text is not rebuilt here.
            this.mainFocused = false;
            this.toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        public List<bool> PrintReqList
        {
            get { return _printReqList; }
            // The setter copies the elements of the assigned list into the existing _printReqList
            // instead of replacing the reference, so a list obtained earlier from the getter sees
            // the new contents. Assigning the same instance is skipped because Clear would empty
            // the source before AddRange could copy it.
            set 
            {
                if ( value != _printReqList )
                {
                    _printReqList.Clear();
                    _printReqList.AddRange( value );
                }
            }
        }

        /// <summary>
        /// Rebuilds each DataFrame's internal data as PrefixText + Text + SuffixText. For example,
        /// prefix "No.", text "12" and suffix "-A" give "No.12-A". Parts that are not DataFrame are
        /// skipped, and any exception while building falls back to empty data for that frame.
        /// </summary>
        private void ResetFrameText()
        {
            if (this._toolManager.PartsList != null)
            {
                foreach (PartsBase part in this._toolManager.PartsList)
                {
                    DataFrame frame = part as DataFrame;
                    if (frame != null)
                    {
                        try
                        {
                            string formatString = frame.Text;
                            // Inserting at index 0 prepends the prefix, and inserting at the
                            // current Length appends the suffix.
                            formatString = formatString.Insert(0, frame.PrefixText);
                            formatString = formatString.Insert(formatString.Length, frame.SuffixText);
                            if (frame.InternalParts != null)
                            {
                                ((IFrameInternalParts)frame.InternalParts).Data = formatString;
                            }
                        }
                        catch
                        {
                            ((IFrameInternalParts)frame.InternalParts).Data = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same text rebuild as ResetFrameText, but first gives each frame its own clone
        /// of the data window's table, except in the lite product. If cloning fails, the frame is
        /// given the shared table and an error is shown, and the method returns at once, so neither
        /// that frame nor any later one gets its text rebuilt.
        /// </summary>
        private void ResetFrameTabText()
        {
            if (this._toolManager.PartsList != null)
            {
                foreach (PartsBase part in this._toolManager.PartsList)
                {
                    DataFrame frame = part as DataFrame;
                    if (frame != null)
                    {
                        if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                        {
                            try
                            {
                                frame.FrameTable = this._dataWindow.Table.Clone();
                            }
                            catch
                            {
                                frame.FrameTable = this._dataWindow.Table;
                                MessageBox.Show(Resources.Message_CloneError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                        string formatString = frame.Text;
                        formatString = formatString.Insert(0, frame.PrefixText);
                        formatString = formatString.Insert(formatString.Length, frame.SuffixText);
                        if (frame.InternalParts != null)
                        {
                            ((IFrameInternalParts)frame.InternalParts).Data = formatString;
                        }
                    }
                }
            }
        }

        private void menuHelp_Click(object sender, EventArgs e)
        {
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 redraws only when the frame table has more than one row. Ctrl+NumPad0 runs the
            // zoom-to-fit-both menu action directly, passing null event args.
            if ((e.KeyCode == Keys.F5) && (this._frameTable.DataTable.Rows.Count > 1))
            {
                this.ReDrawing();
            }
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                e.SuppressKeyPress = false;
            }
            if (((e.Modifiers & Keys.Control) == Keys.Control) && (e.KeyCode == Keys.NumPad0))
            {
                this.menuView_ItemClicked(this.menuViewZoomFitBoth, null);
            }
        }

        private void ReDrawing()
        {
            // Acts only when ReferenceDBSetting is false. If CheckExistDBFile reports the file
            // missing, the link is released first (paths, link type, menus and temporary folder
            // cleared), and only then is the frame text rebuilt.
            if (!UserSettings.Current.ReferenceDBSetting)
            {
                if (!this.CheckExistDBFile())
                {
                    this.ReleaseDB();
                }
                this.ResetFrameText();
            }
        }

        private void dataViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // For CARD_SE the data window receives the document's authority before toggling. The
            // toggle itself is allowed when authority management is on, or when management mode is
            // off.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                this._dataWindow.AManage = this._document.Authority;
            }
            if (this._document.Authority.IsAuthorityManagement || !this._document.Authority.IsManegementMode)
            {
                this.SwitchVisibleDataWindow();
            }
        }

        private void registViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // For CARD_SE in management mode, the user must confirm. Cancel aborts the import, and
            // OK sets InitialWait before linking. SetDBTable and the DB UI refresh run only when
            // OnFileDBLink reports success.
            if ((Program.pType == PRODUCT_TYPE.CARD_SE) && this._document.Authority.ManagementMode)
            {
                if (MessageBox.Show("現在管理モードが設定されています。\r\nデータベースのインポートを行うと管理モードが外れますが、処理を続けてよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    this._document.Authority.InitialWait = true;
                }
                else
                {
                    return;
                }
            }
            if (this.OnFileDBLink(true, true))
            {
                this.SetDBTable(true);
                this.OptionDBUichanged(DialogResult.OK);
            }
        }

        /// <summary>
        /// A null or empty QueryTempTable turns query execution off. Otherwise the list is handed
        /// to the data window and execution is turned on. When msgShow is true and the window is
        /// visible with a base print setting, the window is also refreshed with the selected query
        /// name. Afterwards the numeric maximum is updated, the table is published through
        /// AppShareCommand.dbTable, and the saved record position is restored.
        /// </summary>
        private void SetDBTable(bool msgShow)
        {
            if ((this._document.QueryTempTable == null) || (this._document.QueryTempTable.Count == 0))
            {
                this._dataWindow.QueryExecute = false;
            }
            else
            {
                this._dataWindow.QueryTempList = this._document.QueryTempTable;
                if (msgShow)
                {
                    this._dataWindow.QueryExecute = true;
                    if (this._dataWindow.Visible && (this.basePrintSetting != null))
                    {
                        this._dataWindow.QueryRefresh(this.basePrintSetting.QueryCol.SelectQueryName);
                    }
                }
                else
                {
                    this._dataWindow.QueryExecute = true;
                }
            }
            this.ChangeNumericMax();
            AppShareCommand.dbTable = this._dataWindow.Table.DataTable;
            if (this._document != null)
            {
                if (this.IsOkChangeIndex())
                {
                    this._toolManager.GridCurrentIndex = this._document.DocState.RecordIndex;
                    // RecordIndex is zero-based and the numeric box is one-based, so an index of 4
                    // is shown as 5.
                    decimal recordNumber = decimal.One;
                    decimal.TryParse((this._document.DocState.RecordIndex + 1).ToString(), out recordNumber);
                    this.toolStripNumeric.Value = recordNumber;
                }
            }
            else
            {
                this._toolManager.GridCurrentIndex = 0;
            }
        }

        private void toInnerDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After confirmation, switches to the internal database. The relative external path is
            // cleared and the path type is forced to FULL, and the document is marked modified so
            // the change gets saved.
            if (MessageBox.Show(Resources.Message_ConfirmBurstOfLink + Environment.NewLine + Resources.Message_ConfirmBurstOfLink2, Resources.Message_Confirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                UserSettings.Current.ReferenceDBSetting = true;
                this.OptionDBUichanged(DialogResult.OK);
                this._document.ExternalDatabase.RelativeDBPath = string.Empty;
                this._document.ExternalDatabase.PathType = PATH_TYPE.FULL;
                this._document.IsModified = true;
            }
        }

        private void OptionDBUichanged(DialogResult result)
        {
            // Applies the DB settings, tells the data window which database type is active, and
            // then updates the menu states. Only a result of Ignore triggers another OnFileDBLink
            // call, with its second argument false.
            this.SetDBSetting();
            this._dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);
            this.ChangeCtrlEnableForDBType();
            if (result == DialogResult.Ignore)
            {
                this.OnFileDBLink(true, false);
            }
        }

        private void ChangeCtrlEnableForDBType()
        {
            // The row count plus one when a query is executing must exceed 1. For example, a
            // single grid row with a query active counts as 2, which enables the update item
            // unless the internal database is in use.
            if ((this._dataWindow.GridView.RowCount + (this._dataWindow.QueryExecute ? 1 : 0)) > 1)
            {
                this.updateDBToolStripMenuItem.Enabled = !UserSettings.Current.ReferenceDBSetting;
            }
            else
            {
                this.updateDBToolStripMenuItem.Enabled = false;
            }
            // The caption of the cancel item depends on whether the internal or the external
            // database is active.
            if (UserSettings.Current.ReferenceDBSetting)
            {
                this.registCancelToolStripMenuItem.Text = "データベース削除(&C)";
            }
            else
            {
                this.registCancelToolStripMenuItem.Text = "データベース解除(&C)";
            }
            // Switching to the internal database is offered only while the external one is in use.
            this.toInnerDBToolStripMenuItem.Enabled = !UserSettings.Current.ReferenceDBSetting;
        }

        private void liteDocToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void registCancelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // For CARD_SE in management mode, the confirmed path releases the database and clears
            // management only if at most one grid row remains. It then returns without changing
            // ReferenceDBSetting. Cancel returns with nothing changed.
            if ((Program.pType == PRODUCT_TYPE.CARD_SE) && this._document.Authority.ManagementMode)
            {
                if (MessageBox.Show("現在管理モードが設定されています。\r\nデータベースのクリアを行うと管理モードが外れますが、処理を続けてよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    this.ReleaseDB(true);
                    if (this._dataWindow.GridView.RowCount <= 1)
                    {
                        this._document.Authority.ClearManagement();
                    }
                    return;
                }
                return;
            }
            else
            {
                string str = string.Empty;
                // Outside that mode, the confirmation text depends on which database type is being
                // removed. Only after OK is the database released and ReferenceDBSetting set to
                // true.
                if (UserSettings.Current.ReferenceDBSetting)
                {
                    str = Resources.Message_ConfirmRemoveInnerDb;
                }
                else
                {
                    str = Resources.Message_ConfirmRemoveOuterDb;
                }
                if (MessageBox.Show(str, Resources.Message_Confirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                this.ReleaseDB(true);
            }
            UserSettings.Current.ReferenceDBSetting = true;
        }

        /// <summary>
        /// Releases the database without any prompt. The modified flags are cleared first so that
        /// ClearDBWithoutConfirming runs against an unmodified grid.
        /// </summary>
        private void ReleaseDB()
        {
            this._dataWindow.dataGridView1.IsModified = false;
            this._dataWindow.DataIsModified = false;
            this._dataWindow.ClearDBWithoutConfirming();
            this._dataWindow.ColmunsName.Clear();
            // QueryExecute is still at its old value here and is set false only at the end of the
            // method, so an executing query still counts one row toward this enable test.
            if ((this._dataWindow.GridView.RowCount + (this._dataWindow.QueryExecute ? 1 : 0)) > 1)
            {
                this.updateDBToolStripMenuItem.Enabled = !UserSettings.Current.ReferenceDBSetting;
            }
            else
            {
                this.updateDBToolStripMenuItem.Enabled = false;
            }
            this._document.FrameDataFullPath = string.Empty;
            this._document.FrameDataRelativePath = string.Empty;
            this._document.DbLinkType = DBLink.NONE.ToString();
            this.ClearExternalDBInfo();
            this.ChangeNumericMax();
            this.ChangeDBRefrectionMenu();
            this._toolManager.GridCurrentIndex = 0;
            Folder.ClearTemporaryFolder();
            this._dataWindow.QueryExecute = false;
        }

        /// <summary>
        /// Clears through the data window's file-new action, and does the rest only when DbNew
        /// reports that a new empty database resulted. Unlike the parameterless overload, this one
        /// turns QueryExecute off before the enable test and sets DataIsModified from isModified.
        /// </summary>
        private void ReleaseDB(bool isModified)
        {
            this._dataWindow.toolFileNew_Click(null, null);
            if (this._dataWindow.DbNew)
            {
                this._dataWindow.QueryExecute = false;
                this._document.FrameDataFullPath = string.Empty;
                this._document.FrameDataRelativePath = string.Empty;
                this._document.DbLinkType = DBLink.NONE.ToString();
                this.ClearExternalDBInfo();
                this._dataWindow.DataIsModified = isModified;
                this._dataWindow.ColmunsName.Clear();
                if ((this._dataWindow.GridView.RowCount + (this._dataWindow.QueryExecute ? 1 : 0)) > 1)
                {
                    this.updateDBToolStripMenuItem.Enabled = !UserSettings.Current.ReferenceDBSetting;
                }
                else
                {
                    this.updateDBToolStripMenuItem.Enabled = false;
                }
                this.ChangeNumericMax();
                this.ChangeDBRefrectionMenu();
                this._toolManager.GridCurrentIndex = 0;
                Folder.ClearTemporaryFolder();
            }
        }

        private void liteSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current DB column names are stored on the authority before the dialog opens. The
            // dialog also receives the grid column names and the editable fixed text of the active
            // page. On OK the returned authority replaces the document's, and the document is
            // marked modified only if the dialog reports a change.
            this._document.Authority.DbColmns = this._dataWindow.ColmunsName;
            ManagementSettingForm window = new ManagementSettingForm(this._document.Authority, this._dataWindow.GridView.ColumnNames, this.ActiveViewHost.Page.GetEditableFixedText());
            if (window.ShowDialog() == DialogResult.OK)
            {
                this._document.Authority = window.Authority;
                if (window.IsModified)
                {
                    this._document.IsModified = true;
                }
            }
        }

        private void dataBaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu states are recomputed each time the database menu is clicked, so they reflect
            // the current link and query.
            this.ChangeDBRefrectionMenu();
            this.QueryRefrectionMenu();
        }

        private void formIncertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormTabInsert();
        }

        private void formNameChangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormTabRename();
        }

        private void formDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormTabDelete();
        }

        private void formCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormTabCopy();
        }

        /// <summary>
        /// Adds a new page directly after the selected tab, inserting it into both the document's
        /// Pages and the tab control at the same index.
        /// </summary>
        private void FormTabInsert()
        {
            int tabCount = this.tabControl.TabCount;
            int selectedIndex = this.tabControl.SelectedIndex;
            TabPage selectedTab = this.tabControl.SelectedTab;
            // With no tabs, SelectedIndex is -1, so the insert index is 0.
            int insert = selectedIndex + 1;
            EvvoDex.Template.Documents.Page page = new EvvoDex.Template.Documents.Page();
            page.Name = this.GetFormName(SUFFIX_TYPE.NEW, page);
            page.Id = this.GetFormID(this.GetFormIDList()).ToString();
            // When other tabs exist, the new page copies the selected page's paper (as a clone)
            // and its SameLayout value.
            if (tabCount > 0)
            {
                page.Paper = this._document.Pages[selectedIndex].Paper.Clone();
                page.SameLayout = this._document.Pages[selectedIndex].SameLayout;
            }
            // The page is given one empty Layout for each label that its paper holds. For example,
            // a label count of 4 yields four layouts.
            if (page.LayoutList.Count == 0)
            {
                int layoutCount = page.Paper.GetLabelCount(page.SameLayout);
                for (int i = 0; i < layoutCount; i++)
                {
                    Documents.Layout layoutNew = new Documents.Layout();
                    page.LayoutList.Add(layoutNew);
                }
            }
            this._document.Pages.Insert(insert, page);
            selectedTab = this.InsertTabPage(insert, page, 0);
            // For the very first page the document is marked unmodified, so creating the initial
            // form does not count as an edit.
            if (tabCount == 0)
            {
                this._document.IsModified = false;
                this._toolManager.UpdateHandles();
                this.toolManager_SelectedPartsChanged(this, EventArgs.Empty);
            }
            else
            {
                this.tabControl.SelectedTab = selectedTab;
                this.SetPropertyDefault();
            }
            this.TabPageMenuEnable();
        }

        private void FormTabRename()
        {
            try
            {
                this.tabControl.TabCount.ToString();
                this.tabControl.SelectedIndex.ToString();
                TabPage selectedTab = this.tabControl.SelectedTab;
                Page page = this.ActiveViewHost.Page;
                // The rename dialog receives the whole document. On OK, both the page name and the
                // tab caption are updated. Any exception is logged instead of shown.
                TabRename rename = new TabRename(this._document);
                rename.PageName = page.Name;
                if (rename.ShowDialog() == DialogResult.OK)
                {
                    page.Name = rename.PageName;
                    selectedTab.Text = page.Name;
                }
            }
            catch (Exception exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "FormTabRename() Error {0}", exception.Message);
            }
        }

        private void FormTabDelete()
        {
            try
            {
                int tabCount = this.tabControl.TabCount;
                int selectedIndex = this.tabControl.SelectedIndex;
                TabPage selectedTab = this.tabControl.SelectedTab;
                // Deletes only when more than one tab exists and the user answers Yes. The page is
                // read from the active view host before its tab is removed.
                if (tabCount > 1 && (DialogResult.Yes == MessageBox.Show(Resources.Message_RemoveTab, Resources.Message_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)))
                {
                    Page tabPage = this.ActiveViewHost.Page;
                    this.RemoveTabPage(selectedTab);
                    this._document.Pages.Remove(tabPage);
                    this.SetPropertyDefault();
                    // After deletion, the newly selected tab and its page are both given the
                    // surface form name.
                    this.tabControl.SelectedTab.Name = Resources.SurfaceFormName;
                    this.tabControl.SelectedTab.Text = Resources.SurfaceFormName;
                    this.ActiveViewHost.Page.Name = Resources.SurfaceFormName;
				}
            }
            catch (Exception exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm.cs FormTabDelete() Error!!! {0}", exception.Message);
            }
        }

        private void FormTabCopy()
        {
            int tabCount = this.tabControl.TabCount;
            int selectedIndex = this.tabControl.SelectedIndex;
            TabPage selectedTab = this.tabControl.SelectedTab;
            int insert = selectedIndex + 1;
            ViewHost activeViewHost = this.ActiveViewHost;
            Page page = null;
            // If cloning the active page throws, an error message is shown and nothing is
            // inserted.
            try
            {
                page = activeViewHost.Page.Clone();
            }
            catch
            {
                MessageBox.Show("メモリ不足のため、フォームのコピーに失敗しました。", Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // CARD_SE names the copy with the NEW suffix type, and the other products use COPY.
            // Either way, a fresh Id is chosen from the existing IDs.
            if (Program.pType != PRODUCT_TYPE.CARD_SE)
            {
                page.Name = this.GetFormName(SUFFIX_TYPE.COPY, page);
            }
            else
            {
                page.Name = this.GetFormName(SUFFIX_TYPE.NEW, page);
            }
            page.Id = this.GetFormID(this.GetFormIDList()).ToString();
            this._document.Pages.Insert(insert, page);
            // Finds the position of the host's current layout in the source page. If it is not
            // found, the loop ends at Count, which is clamped to the clone's last index. For
            // example, with 3 layouts and the second one current the result is 1, and with none
            // current it is 3, clamped to 2.
            int tabLayout = 0;
            foreach (Layout layout in activeViewHost.Page.LayoutList)
            {
                if (activeViewHost.CurLayout == layout)
                {
                    break;
                }
                tabLayout++;
            }
            if (tabLayout >= page.LayoutList.Count)
            {
                tabLayout = page.LayoutList.Count - 1;
            }
            selectedTab = this.InsertTabPage(insert, page, tabLayout);
            this.tabControl.SelectedTab = selectedTab;
            this.SetPropertyDefault();
        }

        /// <summary>
        /// Resets the drag state to "no drag": both indices -1 and no host or page. formRemove is
        /// set back to true, so the next drag moves a page rather than copying it.
        /// </summary>
        private void InitMouseDownProperty()
        {
            this.mouseDownIndex = -1;
            this.mouseUpIndex = -1;
            this.mouseDownHost = null;
            this.mouseDownPage = null;
            this.formRemove = true;
        }

        private void tabControl_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects the tab under the pointer and cancels any drag. Any other
            // button records the source index, host and page for the mouse-up handler.
            if (e.Button == MouseButtons.Right)
            {
                System.Windows.Forms.TabPage selectTabPage = this.GetTabPageFromPt(e.Location);
                if (selectTabPage != null)
                {
                    this.tabControl.SelectTab(selectTabPage);
                    this.InitMouseDownProperty();
                }
            }
            else
            {
                this.mouseDownIndex = this.tabControl.SelectedIndex;
                this.mouseDownHost = this.ActiveViewHost;
                this.mouseDownPage = this.mouseDownHost.Page;
            }
        }

        private void tabControl_MouseUp(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.TabPage tabPage = this.GetTabPageFromPt(e.Location);
            bool flag = true;
            // A right button release never moves a tab.
            if (e.Button == MouseButtons.Right)
            {
                flag = false;
            }
            if (flag)
            {
                // A release outside every tab header targets the last tab. The move happens only
                // when both indices are valid and differ. For example, pressing on tab 0 and
                // releasing on tab 2 calls ChangeTabPage with insert 2.
                if (tabPage == null)
                {
					this.mouseUpIndex = this.tabControl.TabPages.Count - 1;
				}
                else
                {
                    this.mouseUpIndex = this.GetTabIndexFromTab(tabPage);
                }
				if (this.mouseDownIndex == -1 || this.mouseUpIndex == -1)
                {
                    flag = false;
                }
                if (this.mouseDownIndex == this.mouseUpIndex)
                {
                    flag = false;
                }
            }
            if (!flag)
            {
                this.InitMouseDownProperty();
            }
            else
            {
                this.ChangeTabPage(this.mouseDownHost, this.mouseDownPage, this.mouseUpIndex, this.mouseDownIndex);
            }
        }

        /// <summary>
        /// Matches by caption text and returns the first match, so of two tabs with the same
        /// caption the earlier index is returned. Returns -1 when no caption matches.
        /// </summary>
        private int GetTabIndexFromTab(TabPage tabPage)
        {
            for (int i = 0; i < this.tabControl.TabPages.Count; i++)
            {
                if (this.tabControl.TabPages[i].Text == tabPage.Text)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Hit-tests each tab header rectangle in order and returns null when the point lies over
        /// no header.
        /// </summary>
        private TabPage GetTabPageFromPt(System.Drawing.Point pt)
        {
            for (int i = 0; i < this.tabControl.TabPages.Count; i++)
            {
                if (this.tabControl.GetTabRect(i).Contains(pt))
                {
                    return this.tabControl.TabPages[i];
                }
            }
            return null;
        }

        /// <summary>
        /// When formRemove is true, the selected tab and its page are removed and the same Page
        /// object is reinserted at insert. Because removal happens first, insert counts positions
        /// after removal. For example, moving tab 0 to index 2 out of 3 tabs leaves 2 tabs and then
        /// places the page last.
        /// </summary>
        private void ChangeTabPage(ViewHost viewHost, Page selectPage, int insert, int remove)
        {
            TabPage selectedTab = this.tabControl.SelectedTab;
            Page page = null;
            if (this.formRemove)
            {
                try
                {
                    this.RemoveTabPage(selectedTab);
                    this._document.Pages.Remove(selectPage);
                    page = selectPage;
                }
                catch
                {
                    return;
                }
            }
            else
            {
                // In copy mode the page is cloned, named, given a fresh Id, and assigned the first
                // page's Paper.
                try
                {
                    page = selectPage.Clone();
                }
                catch
                {
                    MessageBox.Show("メモリ不足のため、フォームのコピーに失敗しました。", Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.InitMouseDownProperty();
                    return;
                }
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    page.Name = this.GetFormName(SUFFIX_TYPE.NEW, page);
                }
                else
                {
                    page.Name = this.GetFormName(SUFFIX_TYPE.COPY, page);
                }
                page.Id = this.GetFormID(this.GetFormIDList()).ToString();
                page.Paper = this._document.Pages[0].Paper;
            }
            this.FormInsert(ref selectedTab, insert, viewHost, page);
            // After any move or copy, the first tab and page are renamed to the surface name and
            // the second to the back name, so those two names follow position rather than the
            // page.
            this.tabControl.TabPages[0].Name = Resources.SurfaceFormName;
            this.tabControl.TabPages[0].Text = Resources.SurfaceFormName;
            if (this.tabControl.TabPages.Count > 1)
            {
                this.tabControl.TabPages[1].Name = Resources.BackFormName;
                this.tabControl.TabPages[1].Text = Resources.BackFormName;
            }
            this.ActiveViewHost.Pages[0].Name = Resources.SurfaceFormName;
            if (this.tabControl.TabPages.Count > 1)
            {
                this.ActiveViewHost.Pages[1].Name = Resources.BackFormName;
            }
            // The drag state is reset only on this path and the clone-failure path.
            this.InitMouseDownProperty();
        }

        /// <summary>
        /// Appends the page to the document, adds a tab captioned with the page name, places the
        /// view host on the given tab page and focuses it.
        /// </summary>
        private void FormAdd(TabPage tabPage, ViewHost viewHost, Page page)
        {
            this._document.Pages.Add(page);
            this.tabControl.TabPages.Add(page.Name);
            tabPage.Controls.Add(viewHost);
            viewHost.Focus();
        }

        private void FormInsert(ref TabPage tabPage, int insertIndex, ViewHost viewHost, Page page)
        {
            try
            {
                // If Pages.Insert throws, the method returns before any tab is created, so the tab
                // control is left unchanged.
                this._document.Pages.Insert(insertIndex, page);
            }
            catch
            {
                return;
            }
            // The same current-layout lookup and clamp as FormTabCopy, taken from the source view
            // host's page.
            int tabLayout = 0;
            foreach (Layout layout in viewHost.Page.LayoutList)
            {
                if (viewHost.CurLayout == layout)
                {
                    break;
                }
                tabLayout++;
            }
            if (tabLayout >= page.LayoutList.Count)
            {
                tabLayout = page.LayoutList.Count - 1;
            }
            // The new tab is returned through the ref parameter, so ChangeTabPage's local
            // selectedTab refers to the inserted tab.
            tabPage = this.InsertTabPage(insertIndex, page, tabLayout);
            this.tabControl.SelectedTab = tabPage;
            this.SetPropertyDefault();
            this.TabPageMenuEnable();
        }

        private void copyMoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Before the dialog opens, the document is prepared for backup and a clone of it is
            // added to the binder.
            this.ChangeDocNeedBackUp();
            this.binder.AddDoc(this._document.Clone());
		    this.FormMoveCopy();
        }

        private void FormMoveCopy()
        {
            FormCopyAndMoveInfo tabInfo = new FormCopyAndMoveInfo();
            // If the current document is not found in the binder but the binder holds exactly one
            // document, that document is treated as index 0.
            int baseDocIndex = this.binder.GetDocIndex(this._document);
            if ((baseDocIndex == -1) && (this.binder.GetDocCount() == 1))
            {
                baseDocIndex = 0;
            }
            tabInfo.BaseDocIndex = baseDocIndex;
            List<string> formList = new List<string>();
            for (int i = 0; i < this._document.Pages.Count; i++)
            {
                formList.Add(this._document.Pages[i].Name);
            }
            tabInfo.FormList = formList;
            FormCopyAndMove move = new FormCopyAndMove(tabInfo, this.tabCountLimit);
            // The dialog receives the page names and tabCountLimit. A target document index that
            // differs from the current one routes to OtherDocTabChange, and otherwise to
            // SameDocTabChange.
            if (move.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (tabInfo.RegDocindex != this.binder.GetDocIndex(this._document))
                {
                    this.OtherDocTabChange(tabInfo);
                }
                else
                {
                    this.SameDocTabChange(tabInfo);
                }
            }
        }

        private void OtherDocTabChange(FormCopyAndMoveInfo copyAndMoveInfo)
        {
            // The selected page is cloned before anything is removed, so the clone outlives its
            // removal from the source document.
            this.mouseDownPage = this._document.Pages[this.tabControl.SelectedIndex].Clone();

            this.formRemove = !copyAndMoveInfo.Copy;
            // For a move, the page and tab are removed from the source and its first page is
            // renamed to the surface name. formRemove is then cleared, so ChangeTabPage inserts a
            // fresh copy into the target document instead of removing a tab there.
            if (this.formRemove)
            {
                this._document.Pages.Remove(this._document.Pages[this.tabControl.SelectedIndex]);
                this.RemoveTabPage(this.tabControl.SelectedTab);
                
                this._document.Pages[0].Name = Resources.SurfaceFormName;
                this.tabControl.TabPages[0].Name = Resources.SurfaceFormName;
                this.tabControl.TabPages[0].Text = Resources.SurfaceFormName;

                this.formRemove = false;
            }
            // Selecting the target document in the combo box happens before the drag fields are
            // read, so ActiveViewHost and SelectedIndex refer to the target document.
            this.docSelectToolStripComboBox.SelectedIndex = copyAndMoveInfo.RegDocindex;
            this.mouseDownIndex = this.tabControl.SelectedIndex;
            this.mouseUpIndex = copyAndMoveInfo.InsertIndex;
            this.mouseDownHost = this.ActiveViewHost;
            this.ChangeTabPage(this.mouseDownHost, this.mouseDownPage, this.mouseUpIndex, this.mouseDownIndex);

            // The frames are then given cloned tables and rebuilt text against the current data
            // window table.
            this.ResetFrameTabText();
        }

        private void SameDocTabChange(FormCopyAndMoveInfo copyAndMoveInfo)
        {
            // Within one document the page object itself is used. A move (Copy false) removes and
            // reinserts it, and a copy clones it inside ChangeTabPage.
            this.mouseDownPage = this._document.Pages[this.tabControl.SelectedIndex];
            this.formRemove = !copyAndMoveInfo.Copy;
            this.mouseDownIndex = this.tabControl.SelectedIndex;
            this.mouseUpIndex = copyAndMoveInfo.InsertIndex;
            this.mouseDownHost = this.ActiveViewHost;
            this.ChangeTabPage(this.mouseDownHost, this.mouseDownPage, this.mouseUpIndex, this.mouseDownIndex);
        }

        private void moveCopyToolStripMenuItem_Click(object sender, EventArgs e)
		{
            this.FormMoveCopy();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            int Msg = m.Msg;
            // Every message is passed to the base implementation.
            base.WndProc(ref m);
        }

        private void ReadPrintHistory()
        {
            this.historyIO.Setting = this.commonSetting;
            // Copies the history file for this process's guid and deserializes the copy. history
            // is cleared first, so if Deserialize throws, history is left null rather than holding
            // an older result. The copy is deleted only when deserialization returned a value.
            string path = this.historyIO.CopyHistoryFile(Program.guid);
            this.history = null;
            this.history = this.historyIO.Deserialize(path);
            if (this.history != null)
            {
                this.historyIO.RemoveFile(path);
            }
        }

        private void recordInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits the document's RecordInfoArray using the current DB column names.
            HistoryRecordColumn column = new HistoryRecordColumn
            {
                Text = "印刷履歴レコード情報設定",
                HistoryInfo = this._document.RecordInfoArray,
                DbColumns = this._dataWindow.ColmunsName
            };
            column.ShowDialog();
            // The modified flag is only ever raised here, never cleared, while the dialog's array
            // is written back whether or not anything changed.
            if (column.IsModified)
            {
                this._document.IsModified = column.IsModified;
            }
            this._document.RecordInfoArray = column.HistoryInfo;
        }

        private void outputHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ReadPrintHistory();
            // Reports no history when nothing could be read or when both the view and adder
            // collections are empty. Otherwise the save dialog is offered.
            if ((this.history == null) || ((this.history.HistoryViewCollection.Count == 0) && (this.history.HistoryAdderCollection.Count == 0)))
            {
                MessageBox.Show("印刷履歴がありません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                this.SaveUserPrintHistory();
            }
        }

        private void SaveUserPrintHistory()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = Resources.DialogCSVFilter;
            dialog.FileName = string.Empty;
            dialog.Title = "印刷履歴保存";
            dialog.AddExtension = true;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The extension check ignores case, and a non-CSV name gets ".CSV" appended. For
                // example, "hist.txt" becomes "hist.txt.CSV".
                if (Path.GetExtension(dialog.FileName).ToUpper() != ".CSV")
                {
                    dialog.FileName += ".CSV";
                }
                this.historyIO.Setting = this.commonSetting;
                // The current time is passed along with the history and the chosen path when the
                // CSV is written.
                this.historyIO.SelealizeCSV(this.history, dialog.FileName, DateTime.Now);
            }
        }

        private void autoHistoryPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SaveAutoHistoryFilePath();
        }
    }
}
