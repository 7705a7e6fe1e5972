/*
 * Sets up menus and toolbars for the restricted editions, shuts the main form down, and links an
 * external database into the form's data window. On close, the active document's state is flushed
 * into a clone held by the binder and each document is closed. If any close is refused, shutdown
 * is cancelled; otherwise window and toolbar layout is saved to user settings and temp files are
 * cleared. Database linking runs OnFileDBLink, then DbConnection, which shows the selection
 * dialog. CSV and text sources then load through the data window; other kinds load through
 * OutDbConection, MakeDataTable and CreateImage. AfterDBConnection then refreshes menus, the
 * insert counter and authority data, and drop-down menus refresh their check and enabled states
 * each time they open.
 */
namespace EvvoDex.Template
{
    #region Using
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Threading;
    using System.Windows.Forms;
    using EvvoDex.Core;
    using EvvoDex.Core.Common;
    using EvvoDex.Core.Drawing;
    using EvvoDex.Core.Parts.Barcode;
    using EvvoDex.Core.Parts.Frames;
    using EvvoDex.Core.Parts.Tables;
    using EvvoDex.Template.Common;
    using EvvoDex.Template.Database;
    using EvvoDex.Template.Documents;
    using EvvoDex.Template.Printing;
    using EvvoDex.Template.Properties;
    using EvvoDex.Template.Tools;
    #endregion

    /// <summary>
    /// Defines the <see cref="MainForm" />
    /// </summary>
    public partial class MainForm : Form
    {
        #region Private methods
        #region UI settings

        /// <summary>
        /// The StripVisibleForLITE
        /// </summary>
        /// <param name="state">The state<see cref="bool"/></param>
        private void StripVisibleForLITE(bool state)
        {
            // False hides the layout and import toolbars and disables Edit > Clear; true shows and
            // enables them again.
            this.layoutToolStrip.Visible = state;
            this.importToolStrip.Visible = state;
            this.menuEditClear.Enabled = state;

            // Only the false case touches the tab control's context menu, so a later call with
            // true does not put the context menu back.
            if (!state)
            {
                this.tabControl.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// The MenuVisibleForLITE
        /// </summary>
        private void MenuVisibleForLITE()
        {
            // Walks the top-level menus and sends each known one to its own trimming routine or
            // hides it outright. Help and any menu not matched here are left unchanged.
            for (int i = 0; i < this.mainMenuStrip.Items.Count; i++)
            {
                ToolStripItem menu = this.mainMenuStrip.Items[i];
                if (menu == this.menuFile)
                {
                    this.FileMenuForLITE();
                }
                else if (menu == this.menuEdit)
                {
                    menu.Visible = false;
                }
                else if (menu == this.menuView)
                {
                    this.ViewMenuForLITE();
                }
                else if (menu == this.menuImport)
                {
                    menu.Visible = false;
                }
                else if (menu == this.menuLayout)
                {
                    menu.Visible = false;
                }
                else if (menu == this.menuDataBase)
                {
                    this.DataBaseMenuForLITE();
                }
                else if (menu == this.menuSettings)
                {
                    this.SettingMenuForLITE();
                }
                else if (menu == this.menuHelp)
                {
                }
            }
        }

        /// <summary>
        /// The SettingMenuForLITE
        /// </summary>
        private void SettingMenuForLITE()
        {
            // Iterates from the last item down so each RemoveAt leaves the indices still to be
            // visited unchanged. Items at the original positions 0, 3 and 4 survive; with seven
            // items, positions 6, 5, 2 and 1 are removed.
            for (int i = this.menuSettings.DropDown.Items.Count - 1; i >= 0; i--)
            {
                if (i == 0 || i == 4 || i == 3)
                {
                    continue;
                }

                this.menuSettings.DropDown.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// The DataBaseMenuForLITE
        /// </summary>
        private void DataBaseMenuForLITE()
        {
            // Hides, rather than removes, every Database item except positions 0, 1 and 10, so the
            // indices stay stable while the loop runs and the items can be shown again later.
            for (int i = 0; i < this.menuDataBase.DropDown.Items.Count; i++)
            {
                if (i != 0 && i != 1 && i != 10)
                {
                    this.menuDataBase.DropDown.Items[i].Visible = false;
                }
            }

            // 有効にするために参照モードにするを再度見えるようにしました。
            this.dataViewToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// The DataBaseMenuForCard
        /// </summary>
        private void DataBaseMenuForCard()
        {
            // Removes by reference, so the positions of these two items do not matter. Unlike the
            // LITE path, every other Database item keeps its visibility.
            this.menuDataBase.DropDown.Items.Remove(this.liteSettingToolStripMenuItem);
            this.menuDataBase.DropDown.Items.Remove(this.toolStripSeparator8);

            // 有効にするために参照モードにするを再度見えるようにしました。
            this.dataViewToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// The ViewMenuForLITE
        /// </summary>
        private void ViewMenuForLITE()
        {
            // Hides positions 0, 12 and 13 of the Database drop-down by index, so reordering that
            // menu changes which items disappear.
            for (int i = 0; i < this.menuDataBase.DropDown.Items.Count; i++)
            {
                if (i == 13 || i == 0 || i == 12 || i == 13)
                {
                    this.menuDataBase.DropDown.Items[i].Visible = false;
                }
            }

            // The guide bar and grid submenus are hidden as a whole, yet their children are still
            // trimmed below. The trimming therefore holds if a parent is shown again.
            this.menuViewGuideBar.Visible = false;
            this.menuViewGrid.Visible = false;

            // In each of the three submenus only the first item stays visible.
            for (int i = 0; i < this.menuViewToolBar.DropDown.Items.Count; i++)
            {
                if (i != 0)
                {
                    this.menuViewToolBar.DropDown.Items[i].Visible = false;
                }
            }
            for (int i = 0; i < this.menuViewGuideBar.DropDown.Items.Count; i++)
            {
                if (i != 0)
                {
                    this.menuViewGuideBar.DropDown.Items[i].Visible = false;
                }
            }

            for (int i = 0; i < this.menuViewGrid.DropDown.Items.Count; i++)
            {
                if (i != 0)
                {
                    this.menuViewGrid.DropDown.Items[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// The FileMenuForLITE
        /// </summary>
        private void FileMenuForLITE()
        {
            // Removes in descending index order so each RemoveAt still refers to an original
            // position. Original items 0 and 2 through 6 go, leaving original item 1 first,
            // followed by items from 7 on. At least seven items are needed or RemoveAt(6) throws
            // ArgumentOutOfRangeException.
            this.menuFile.DropDown.Items.RemoveAt(6);
            this.menuFile.DropDown.Items.RemoveAt(5);
            this.menuFile.DropDown.Items.RemoveAt(4);
            this.menuFile.DropDown.Items.RemoveAt(3);
            this.menuFile.DropDown.Items.RemoveAt(2);
            this.menuFile.DropDown.Items.RemoveAt(0);
        }
        #endregion

        /// <summary>
        /// カレントディレクトリをユーザドキュメントフォルダに変更を行う。
        /// </summary>
        /// <returns>初期カレントディレクトリ</returns>
        private string SetCurrentDir()
        {
            // Stays empty when no document is open or the current directory cannot be read.
            string rString = string.Empty;
            try
            {
                // If the saved initial directory is missing, the setting is reset to the user
                // document path and tried again. If that also fails, the setting falls back to the
                // Personal special folder without changing directory. Any other failure on the
                // first attempt is only logged and the setting is kept.
                Directory.SetCurrentDirectory(UserSettings.Current.InitialDirectory);
            }
            catch (DirectoryNotFoundException)
            {
                try
                {
                    // ユーザドキュメントフォルダを作成する
                    UserSettings.Current.InitialDirectory = Folder.UserDocumentPath;
                    Directory.SetCurrentDirectory(UserSettings.Current.InitialDirectory);
                }
                catch (Exception except)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "MainForm::SetCurrentDirectoryByDocPath() catch Exception, msg:\"{0}\"", except.Message);
                    UserSettings.Current.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }
            }
            catch (Exception except)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm::SetCurrentDirectoryByDocPath() catch Exception, msg:\"{0}\"", except.Message);
            }

            // The current directory is reported only when a document is loaded. Otherwise the
            // empty string is returned, even though the directory may have changed above.
            if (_document != null)
            {
                try
                {
                    rString = Directory.GetCurrentDirectory();
                }
                catch (Exception except)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "MainForm::SetCurrentDirectoryByDocPath() catch Exception, msg:\"{0}\"", except.Message);
                }
            }

            return rString;
        }

        /// <summary>
        /// スタートを切ったときにプログラムを起動した際の引数を効かせる
        /// </summary>
        private void CheckCommandLine()
        {
            //コマンドライン
            string[] pArgs = System.Environment.GetCommandLineArgs();
            // Only the first argument after the executable path is used; any further arguments are
            // ignored.
            if (pArgs.Length > 1)
            {
                string argument;
                argument = pArgs[1];
                // Removes the first occurrence of the other-process option text from the argument
                // and opens the rest as a file. For example, option text of length 3 found at
                // index 0 drops the first three characters. When the text is absent, the argument
                // is opened unchanged.
                int indexNum = argument.IndexOf(Settings.Default.OtherProcessOption);
                if (argument.Contains(Settings.Default.OtherProcessOption))
                {
                    argument = argument.Remove(indexNum, Settings.Default.OtherProcessOption.Length);
                }
                OpenDocumentFile(argument);
            }
        }

        /// <summary>
        /// インスタンス起動の終了を知らせるプログレスバーをスレッドで起動する
        /// </summary>
        private void EndProgressView()
        {
            // Shows the dialog modally on the calling thread. FormClosing runs this on a worker
            // thread and joins it, so shutdown waits until the dialog is dismissed.
            EndProgress endP = new EndProgress();
            endP.ShowDialog();
        }

        /// <summary>
        /// The MainForm_FormClosing
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="FormClosingEventArgs"/></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool roleCheck = true;
            // Empty parts are deleted before anything is saved, so the document snapshot taken
            // below does not contain them.
            _toolManager.DeleteEmptyParts(ref roleCheck);

            bool stateCard = false;

            // Flushes the data window, print settings and view state into the active document,
            // then adds a clone to the binder so it is closed together with the others.
            if (_document != null)
            {
                this.ChangeDocNeedBackUp();

                binder.AddDoc(_document.Clone());
            }

            // imax is read once, so the loop runs once per document counted at the start. Any
            // CloseDoc that returns false cancels the close and skips every step below, including
            // settings, temp cleanup and disposal.
            for (int i = 0, imax = binder.GetDocCount(); i < imax; i++)
            {
                if (_document != null)
                {
                    // stateCard marks a CARD_SE session in management mode without management
                    // authority. It decides below whether the layout and import toolbars are reset
                    // before their visibility is stored.
                    if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    {
                        if (_document.Authority.ManagementMode && !_document.Authority.IsAuthorityManagement)
                        {
                            stateCard = true;
                        }
                    }
                }

                // ドキュメントを閉じる
                if (!this.CloseDoc())
                {
                    // ドキュメントを閉じることができない場合(ダイアログをキャンセルした場合等)。
                    e.Cancel = true;
                    return;
                }
            }

            #region Extra Info

            // 業務鑑のアップデートのためにターミネイトするというメッセージを出す。
            if (!historyIO.SaveEnd)
            {
                // Runs only when historyIO.SaveEnd is false; the worker thread is joined, so
                // saving settings waits until the end dialog closes.
                this.progressThread = new Thread(new ThreadStart(this.EndProgressView));
                this.progressThread.Start();
                this.progressThread.Join();
            }

            #endregion

            #region Store UserSetting
            // メインフォームの配置。
            UserSettings.Current.WindowState = this.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : this.WindowState;

            // A maximized or minimized window's Bounds do not describe its normal placement, so
            // RestoreBounds is stored instead. Only a normal window stores Bounds directly.
            if (this.WindowState != FormWindowState.Normal)
            {
                UserSettings.Current.WindowBounds = this.RestoreBounds;
            }
            else
            {
                UserSettings.Current.WindowBounds = this.Bounds;
            }

            // スプリッターの場所。
            try
            {
                // In the restricted card session, the two toolbars are first set back to their
                // saved visibility. The settings written below therefore keep their earlier values
                // rather than this session's state.
                if (stateCard)
                {
                    this.layoutToolStrip.Visible = UserSettings.Current.ToolbarLayoutVisible;
                    this.importToolStrip.Visible = UserSettings.Current.ToolbarImportVisible;
                }
                // A failure while reading any of these controls is logged, and the settings after
                // the failing line are left unwritten.
                UserSettings.Current.SplitterDistance = this.splitContainer.SplitterDistance;

                // メインツールバーの行表示。
                UserSettings.Current.ToolbarMainVisible = this.mainToolStrip.Visible;

                // 配置ツールバーの行表示。
                UserSettings.Current.ToolbarLayoutVisible = this.layoutToolStrip.Visible;

                // インポートツールバーの行表示。
                UserSettings.Current.ToolbarImportVisible = this.importToolStrip.Visible;

                // ステータスバーの行表示。
                UserSettings.Current.StatusBarVisible = this.statusStrip.Visible;
            }
            catch (Exception except)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm_Closing() UserSettingError {0}", except.Message);
            }
            #endregion

            #region Close All Window

            // Reached only after every document closed; a cancelled close returned earlier and
            // kept the temp files and binder contents.
            this.ClearTemp();

            binder.ClearDocCollection();

            this.Dispose();
            #endregion
        }

        /// <summary>
        /// The ChangeDocNeedBackUp
        /// </summary>
        private void ChangeDocNeedBackUp()
        {
            try
            {
                // The data window and print manager share the same basePrintSetting instance. The
                // document gets its own clone, so later edits to the base setting do not change
                // the saved copy.
                _dataWindow.PrintInfo = this.basePrintSetting;
                _printManager.PrintCustomInfo = this.basePrintSetting;

                // Stores a clone of the data table. If any step in this block throws, the catch
                // stores the live table instead and shows an error, and the assignments after the
                // failing step are skipped.
                _document.FrameTable = _dataWindow.Table.Clone();

                _document.PrintInfoTemp = this.basePrintSetting.Clone();
                this.SetDBSetting();

                // テーブルバインダの現在のレコードを保存する。
                _document.DocState.FormIndex = tabControl.SelectedIndex;
                // Together with FormIndex this records the selected tab and record, so the
                // position is saved with the document.
                _document.DocState.RecordIndex = AppShareCommand.realIndex;

                _document.GuideBars.CloneCopy(_toolManager.GuideBars);
                _document.GuideVisible = UserSettings.Current.GuideVisible;
                _document.GuideSnap = UserSettings.Current.GuideSnap;
                _document.GuideStyle = UserSettings.Current.GuideStyle;
                _document.GuideColor = UserSettings.Current.GuideColor;

                // テーブルモードと中身の入ったオブジェクトで使われ方が違う.
                _document.DbModified = _dataWindow.DataIsModified;
                // Data, tool manager and active view each keep their own modified flag in the
                // document.
                _document.TmModified = _toolManager.IsModified;
                _document.AvhModified = ActiveViewHost.IsModified;
                _document.QueryTempTable = _dataWindow.QueryTempList;
            }
            catch
            {
                _document.FrameTable = _dataWindow.Table;
                MessageBox.Show(Resources.Message_CloneError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// DBの担当者情報を設定する
        /// </summary>
        private void SetRepFromDB()
        {
            // Both indices start at 0 and are filled by reference; whatever GetRepColumnIndex
            // leaves in them is passed on unchanged.
            int idIndex = 0;
            int repIndex = 0;
            _dataWindow.GetRepColumnIndex(ref idIndex, ref repIndex);
            _dataWindow.SetRepFromDB(this._document.RCollection, _document.Authority.GetIdColumnName(), idIndex, repIndex);
        }

        /// <summary>
        /// 共通設定を保存する
        /// </summary>
        private void SaveCommonInfo()
        {
            CommonSettingIO csettingIO = new CommonSettingIO();
            // A missing common setting is replaced by a default CommonSetting, so a setting is
            // still written out.
            if (commonSetting != null)
            {
                csettingIO.Setting = commonSetting;
            }
            else
            {
                csettingIO.Setting = new CommonSetting();
            }
            csettingIO.Selealize();
        }

        /// <summary>
        /// 一時フォルダに入っている tmp ファイルを削除する。
        /// </summary>
        private void ClearTemp()
        {
            // プロセスが二つ起動しているときは自分のものだけ削除。
            if (this.GetLabelProcess() > 1)
            {
                Folder.ClearTemporaryFolder();
            }
            else
            {
                // A count of 0 or 1 means no other process under the four checked names is
                // running, so every temp folder is cleared.
                Folder.ClearAllTempFolder();
            }
        }

        /// <summary>
        /// 開いているプロセスをしらべる
        /// </summary>
        /// <returns>起動しているプロセス</returns>
        private int GetLabelProcess()
        {
            // Counts processes whose name equals any of the four edition process names; this
            // instance is counted too when its name matches.
            int num = 0;
            foreach (Process p in Process.GetProcesses())
            {
                // A process that ends while the list is read has no name any more; it is not counted.
                string name;
                try { name = p.ProcessName; } catch (InvalidOperationException) { continue; }
                if (name == Resources.LabelSEProcess || name == Resources.LabelLITEProcess
                    || name == Resources.ImageSEProcess || name == Resources.ImageLITEProcess)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// The MainForm_Disposed
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void MainForm_Disposed(object sender, EventArgs e)
        {
            // Each component is checked for null, so disposal still works when some of them were
            // never created.
            if (_propertyManager != null)
            {
                _propertyManager.Dispose();
            }

            if (_dataWindow != null)
            {
                _dataWindow.Dispose();
            }

            if (_frameTable != null)
            {
                _frameTable.Dispose();
            }

            if (_printManager != null)
            {
                _printManager.Dispose();
            }
        }

        /// <summary>
        /// The printManager_PrinterSettingsChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void printManager_PrinterSettingsChanged(object sender, EventArgs e)
        {
            // Repaints the active view so the page reflects the new printer settings; with no
            // active view nothing happens.
            if (this.ActiveViewHost != null)
            {
                this.ActiveViewHost.ViewControl.Refresh();
            }
        }

        /// <summary>
        /// Occurs when the tool's drop-down is about to be displayed.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void menuStrip_DropDownOpening(object sender, EventArgs e)
        {
            // 「ファイル」
            if (sender == this.menuFile)
            {
                this.TabPageMenuEnable();
                // The recent list is rebuilt on every opening. Missing files are skipped,
                // numbering follows the count of items already added, and building stops at
                // RecentFilesMaximum. For example, with three saved paths where the second is
                // gone, the remaining two are numbered 0 and 1.
                this.menuFileRecent.DropDownItems.Clear();
                foreach (string path in UserSettings.Current.RecentFiles)
                {
                    if (File.Exists(path))
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem();
                        item.Text = string.Format(Resources.DisplayFormat_RecentFile, this.menuFileRecent.DropDownItems.Count, path);
                        item.Tag = path;
                        // Recent items share menuFile_ItemClicked, which reaches them through its
                        // final branch and reads the path back from Tag.
                        item.Click += new EventHandler(this.menuFile_ItemClicked);
                        this.menuFileRecent.DropDownItems.Add(item);
                        if (this.menuFileRecent.DropDownItems.Count >= UserSettings.RecentFilesMaximum)
                        {
                            break;
                        }
                    }
                }
            }

            // 「表示」
            else if (sender == this.menuView)
            {
                // Check marks are copied from the live state each time the menu opens, so they
                // need no updating when the toolbars change elsewhere.
                this.menuViewToolBarMain.Checked = this.mainToolStrip.Visible;
                this.menuViewToolBarLayout.Checked = this.layoutToolStrip.Visible;
                this.menuViewToolBarImport.Checked = this.importToolStrip.Visible;
                this.menuViewStatusBar.Checked = this.statusStrip.Visible;
                this.menuViewRuler.Checked = this.RulerVisible;
                this.menuViewGridVisible.Checked = this.GridVisible;
                this.menuViewGridSnap.Checked = this.GridSnap;
                this.menuViewGuideVisible.Checked = this.GuideVisible;
                this.menuViewGuideSnap.Checked = this.GuideSnap;
                this.menuViewGuideVisible.Enabled = this.IsGuideBar;
                // Guide snap is available only while a guide bar exists and guides are visible.
                this.menuViewGuideSnap.Enabled = this.IsGuideBar && this.GuideVisible;
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    // In a CARD_SE session in management mode without management authority, guide
                    // clearing and snapping are switched off whatever the guide bar state.
                    if (_document.Authority.ManagementMode && !_document.Authority.IsAuthorityManagement)
                    {
                        this.menuViewGuideClear.Enabled = false;
                        this.menuViewGuideSnap.Checked = false;
                        this.menuViewGuideSnap.Enabled = false;
                    }
                    else
                    {
                        this.menuViewGuideClear.Enabled = this.IsGuideBar;
                    }
                }
                else
                {
                    this.menuViewGuideClear.Enabled = this.IsGuideBar;
                }

                ZoomType zoomType = this.ZoomType;
                double zoomRatio = this.ZoomRatio;
                // For Ratio zoom, the preset whose Tag text equals Convert.ToString of the ratio
                // is checked and the fit items are cleared. A ratio of 100.0 becomes "100", so a
                // preset tagged "100" is checked. Fit modes clear every preset and check only the
                // matching fit item.
                switch (zoomType)
                {
                    case ZoomType.Ratio:
                        {
                            string tagText;
                            string ratioText = Convert.ToString(zoomRatio);
                            foreach (ToolStripItem item in this.menuViewZoom.DropDownItems)
                            {
                                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                                if (menuItem != null && menuItem.Tag != null)
                                {
                                    tagText = menuItem.Tag.ToString();
                                    if (!String.IsNullOrEmpty(tagText))
                                    {
                                        // Items with an empty Tag are left as they are; null tags
                                        // are already skipped above.
                                        menuItem.Checked = tagText.Equals(ratioText);
                                    }
                                }
                            }
                            this.menuViewZoomFitWidth.Checked = false;
                            this.menuViewZoomFitHeight.Checked = false;
                            this.menuViewZoomFitBoth.Checked = false;
                            break;
                        }

                    default:
                        {
                            this.menuViewZoomFitWidth.Checked = (zoomType == ZoomType.FitWidth);
                            this.menuViewZoomFitHeight.Checked = (zoomType == ZoomType.FitHeight);
                            this.menuViewZoomFitBoth.Checked = (zoomType == ZoomType.FitBoth);
                            foreach (ToolStripItem item in this.menuViewZoom.DropDownItems)
                            {
                                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                                if (menuItem != null && menuItem.Tag != null)
                                {
                                    menuItem.Checked = false;
                                }
                            }
                            break;
                        }
                }
                // Sheet view is offered only when the paper is not single-surface.
                if (this.ActiveViewHost.Page.Paper.SurfacesType == PaperInfoOperator.SURFACES_TYPE.PAPER_SINGLE)
                {
                    this.menuViewSheetView.Enabled = false;
                }
                else
                {
                    this.menuViewSheetView.Enabled = true;
                }
            }

            // 「挿入」
            else if (sender == this.menuImport)
            {
            }

            // 配置
            else if (sender == this.menuLayout)
            {
            }

            // データベース
            else if (sender == this.menuSettings)
            {
                // Opening the Settings menu refreshes record-info availability and the database
                // reflection items, then returns.
                this.DBMenuEnable();
                this.ChangeDBRefrectionMenu();
                return;
            }

            // ヘルプ
            else if (sender == this.menuHelp)
            {
            }
        }

        /// <summary>
        /// 検索を行っているときは認証管理のメニューをグレー表示にする。
        /// </summary>
        private void QueryRefrectionMenu()
        {
            if (this._dataWindow != null)
            {
                // &= can only turn the item off: a running query disables it, and nothing here
                // enables it again.
                this.authoritySettingToolStripMenuItem.Enabled &= !this._dataWindow.QueryExecute;
            }
            else
            {
                this.authoritySettingToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// 差込メニューを利用可能にする。差込データが一個でもレコードに入っていれば行えるようにする
        /// </summary>
        private void DBMenuEnable()
        {
            bool enable = false;

            // Record info is enabled only when the grid's table has at least one row.
            if (this._dataWindow.dataGridView1.Table.Rows.Count > 0)
            {
                enable = true;
            }

            this.recordInfoToolStripMenuItem.Enabled = enable;
        }

        /// <summary>
        /// ファイルのメニューがクリックされたときに展開するイベントハンドラ
        /// </summary>
        /// <param name="sender">自分</param>
        /// <param name="e">引数</param>
        private void menuFile_ItemClicked(object sender, EventArgs e)
        {
            if (sender == menuFileNew)
            {
                // New does nothing in the LABEL_CREATE_LITE edition.
                if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    this.OnFileNew();
                }
            }
            else if (sender == menuFileOpen)
            {
                this.OnFileOpen();
            }
            else if (sender == menuFileSave)
            {
                this.OnFileSave(DOC_TYPE.SE);
            }
            else if (sender == menuFileSaveAs)
            {
                // A read-only document is saved under the COPY_SE type instead of SE.
                if (_document.ReadOnly)
                {
                    this.OnFileSaveAs(DOC_TYPE.COPY_SE);
                }
                else
                {
                    this.OnFileSaveAs(DOC_TYPE.SE);
                }
            }
            else if (sender == menuFilePrint)
            {
                // 現状、カードスタッフの権限管理で、モードになっており、
                // 認証権限がおなじでないときは対象を指定して行うこととする
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    // A CARD_SE user in management mode without management authority prints only
                    // the records reachable through their rep list. Every other case prints with
                    // the current settings unchanged.
                    if (!_document.Authority.IsAuthorityManagement && _document.Authority.ManagementMode)
                    {
                        List<string> repList = _document.RCollection.GetRepList(_document.Authority.LoginUser);
                        List<string> clientList = _document.Authority.GetClientList(repList);
                        int loginUserIndex = _document.Authority.GetLoginUserIndex();
                        // list holds one index per client, 0 through clientList.Count - 1. DBIndex
                        // combines it with the login index and rep list to return the record
                        // numbers under this user.
                        List<int> list = new List<int>();
                        for (int i = 0; i < clientList.Count; i++)
                        {
                            list.Add(i);
                        }

                        // 管理者が配下のレコードをdbIndexに持っているはずなので、
                        // そのレコードの中にユーザの存在するレコード番号が入っている。
                        List<int> allIndex = _dataWindow.DBIndex(_document.Authority.GetLoginIndex(), repList, list);
                        // Adds loginUserIndex + 1 (index 4 gives 5), then sorts so the range text
                        // is built in ascending order.
                        allIndex.Add(loginUserIndex + 1);
                        allIndex.Sort();
                        _printManager.SetClient(allIndex);
                        this.basePrintSetting.RecordSelectCheckState = true;
                        // The sorted list becomes the record range text, with record selection
                        // switched on so only these records are printed.
                        this.basePrintSetting.RecordRangeWord = PrintCommonMethod.RemakeSentence(allIndex);
                        // An empty printer name falls back to the document's printer.
                        if (this.basePrintSetting.PrinterName == string.Empty)
                        {
                            this.basePrintSetting.PrinterName = _document.DocEnv.PrinterName;
                        }

                        this.OnFilePrint(new PrintMaterial());
                    }
                    else
                    {
                        this.OnFilePrint(new PrintMaterial());
                    }
                }
                else
                {
                    this.OnFilePrint(new PrintMaterial());
                }
            }
            else if (sender == menuFilePrintPreview)
            {
                PrintMaterial material = new PrintMaterial();
                // The material is filled before the preview opens, so the preview works from the
                // prepared copy.
                this.SetPreviewMaterial(material);
                this.OnFilePrintPreview(material);
            }
            else if (sender == menuFileExit)
            {
                this.OnFileExit();
            }
            else
            {
                // 最近使ったファイルをクリックしたとき。
                foreach (ToolStripItem item in menuFileRecent.DropDownItems)
                {
                    // Any sender not matched above is looked up among the recent items by
                    // reference, and its Tag gives the path to open.
                    if (sender == item && item is ToolStripMenuItem)
                    {
                        ToolStripMenuItem menu = item as ToolStripMenuItem;
                        this.OpenDocumentFile(menu.Tag.ToString());
                        break;
                    }
                }
            }

            // Tab-page menu states are refreshed after every branch, including ones that opened or
            // created a document.
            this.TabPageMenuEnable();
        }

        /// <summary>
        /// DBにつなげるメニューなど
        /// </summary>
        /// <returns>つなげたかどうか</returns>
        private bool OnFileDBLink(bool caller, bool selectDBdefsetting)
        {
            bool ok = false;
            try
            {
                // Data window events are detached, and the numeric, print and preview controls are
                // disabled, for the whole connection. The finally block restores both and
                // refreshes query columns even when the connection throws.
                _dataWindow.DetachEvent();
                DbImportingUILimitter(false);
                // Any result other than Cancel counts as linked; DbConnection returns only Cancel
                // or ODBC.
                if (DbConnection(caller, selectDBdefsetting)
                    != DBConnection.Cancel)
                {
                    ok = true;
                }
            }
            finally
            {
                DbImportingUILimitter(true);
                _dataWindow.AttachEvent();
                _dataWindow.SetQueryColumns();
            }
            return ok;
        }

        /// <summary>
        /// The AfterDBConnection
        /// </summary>
        /// <param name="caller">The caller<see cref="bool"/></param>
        private void AfterDBConnection(bool caller)
        {
            // The owner is saved so the finally block can restore it even after an error. That
            // block also clears TopMost on this form and, if the data window was topmost, clears
            // it there and activates it.
            Form savedOwner = _dataWindow.Owner;
            try
            {
                // 実際に取り込めたとき。
                if (_dataWindow.BDBOpen)
                {
                    this.toolStripNumeric.Value = 1;
                    // caller picks which finish message is queued in thEndMessage; true selects
                    // the view-form variant.
                    if (caller)
                    {
                        AppShareCommand.thEndMessage = dbImportFinishViewForm;
                    }
                    else
                    {
                        AppShareCommand.thEndMessage = dbImportFinish;
                    }
                }

                // DBのパス情報を入れる。
                this.SetDBSetting();
                // Depends on SetDBSetting having stored the path information first, since the link
                // type it reads comes from the document.
                this.UpdataMenuEnableSet();

                // 差込番号の設定メニューを行えるようにする
                this.ChangeNumericMax();

                this.ChangeDBRefrectionMenu();
                this.SetDBToAuthority();
                // Query state is reset because the newly loaded table replaces any earlier query
                // result.
                _dataWindow.QueryExecute = false;
            }
            finally
            {
                this.TopMost = false;
                _dataWindow.Owner = savedOwner;

                if (_dataWindow.TopMost)
                {
                    _dataWindow.TopMost = false;
                    _dataWindow.Activate();
                }
            }
        }

        /// <summary>
        /// The DbConnection
        /// </summary>
        /// <param name="caller">The caller<see cref="bool"/></param>
        /// <param name="selectDBdefsetting">The selectDBdefsetting<see cref="bool"/></param>
        /// <returns>The <see cref="DBConnection"/></returns>
        private DBConnection DbConnection(bool caller, bool selectDBdefsetting)
        {
            // BDBOpen is cleared first, so it ends true only if this attempt loads data; the code
            // after the dialog reads it to decide success.
            _dataWindow.BDBOpen = false;

            //Excelのとき、保存する？に対してのキャンセルを飛ばさないようにする。
            if (!_dataWindow.CheckDataSave())
            {
                // Cancelling the data-save prompt aborts before any dialog appears, leaving the
                // document untouched.
                return DBConnection.Cancel;
            }

            //外部データベースの情報を取得し、編集ダイアログに渡す。
            var targetExternalDb = new ExternalDatabase(this._document.ExternalDatabase);

            // DBの参照モードになっている場合はDB情報格納to.databaseに空を入れて、さらにそのDB情報格納toObjにも空を入れる　編集ダイアログにも。
            if (UserSettings.Current.ReferenceDBSetting)
            {
                // In reference mode the dialog starts with no database kind and blank connection
                // fields. SetDBPathInfo below still fills the path and database name from the
                // document.
                targetExternalDb.DbKind = ExternalDatabase.DbKinds.Nothing;
                targetExternalDb.ServerName = "";
                targetExternalDb.UserId = "";
                targetExternalDb.PassWord = "";
                targetExternalDb.DatabaseName = "";
                targetExternalDb.TableName = "";
            }

            // DB情報のパスなどの情報を入れる
            this.SetDBPathInfo(targetExternalDb, this._document);

            // 解除するかもしれないので書き出し
            string preDbLinkType = AppShareCommand.nowDoc.DbLinkType;
            // With no rows and no column names the link type is set to NONE for the dialog. The
            // saved value is put back only if the dialog is cancelled.
            if (this._dataWindow.dataGridView1.Table.Rows.Count <= 0 && this._dataWindow.ColmunsName.Count == 0)
            {
                AppShareCommand.nowDoc.DbLinkType = DBLink.NONE.ToString();
            }

            // 外部データベースダイアログ呼び出し。
            var optionDialog = new SelectExDBForm(targetExternalDb, selectDBdefsetting, SelectExDBFormUI.Normal);

            if (optionDialog.ShowDialog() == DialogResult.OK)
            {
                // The document receives a new ExternalDatabase built from the edited one, so later
                // changes to targetExternalDb do not reach it.
                this._document.ExternalDatabase = new ExternalDatabase(targetExternalDb);

                // FrameDataFullPath always receives the database name. A full path clears the
                // relative path, while any other type keeps RelativeDBPath.
                if (targetExternalDb.PathType == PATH_TYPE.FULL)
                {
                    this._document.FrameDataFullPath = this._document.ExternalDatabase.DatabaseName;
                    this._document.FrameDataRelativePath = string.Empty;
                }
                else
                {
                    this._document.FrameDataFullPath = this._document.ExternalDatabase.DatabaseName;
                    this._document.FrameDataRelativePath = this._document.ExternalDatabase.RelativeDBPath;
                }

                // DBの種類で処理を分ける。
                // EXCEL、CSVのとき
                var dbKinds = this.GetDbKind();
                // CSV and text are loaded by the data window's own file-open handler; every other
                // kind goes through OutDbConection.
                if (dbKinds == ExternalDatabase.DbKinds.Csv
                    || dbKinds == ExternalDatabase.DbKinds.Txt)
                {
                    if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    {
                        _dataWindow.AManage = this._document.Authority;
                    }
                    _dataWindow.ActiveDocument = this._document;
                    _dataWindow.toolFileOpen_Click(null, null);
                }
                else
                {
                    // ODBCとOLDBのとき
                    this.OutDbConection();
                }

                // DB情報を読み込めたとき
                if (_dataWindow.BDBOpen)
                {
                    // The newly loaded data is flagged as modified before menus and authority are
                    // updated.
                    _dataWindow.DataIsModified = true;
                    this.AfterDBConnection(caller);
                }
                else
                {
                    // A failed load returns Cancel, but the document keeps the ExternalDatabase
                    // and paths assigned above.
                    return DBConnection.Cancel;
                }
            }
            else
            {
                AppShareCommand.nowDoc.DbLinkType = preDbLinkType;
                return DBConnection.Cancel;
            }
            // Success returns ODBC for every database kind, CSV and text included.
            return DBConnection.ODBC;
        }

        /// <summary>
        /// 外部データベースのパスの種類とパスについてドキュメントから設定する
        /// </summary>
        /// <param name="exdb">代入する外部データベースの情報</param>
        /// <param name="doc">現ドキュメント</param>
        private void SetDBPathInfo(ExternalDatabase exdb, Document doc)
        {
            // A null document leaves exdb unchanged.
            if (doc != null)
            {
                // カレントパスに値がない場合はシステム情報を元に設定する
                if (doc.PathName != string.Empty)
                {
                    exdb.CurrentPath = doc.PathName;
                }
                else
                {
                    // With no path on doc, the current document's SysCurrentPath is used instead.
                    exdb.CurrentPath = this._document.SysCurrentPath;
                }

                // 相対パスの値がない場合は絶対パスに設定する
                if (doc.FrameDataRelativePath != string.Empty)
                {
                    exdb.PathType = PATH_TYPE.RELACTIVE;
                }
                else
                {
                    exdb.PathType = PATH_TYPE.FULL;
                }

                // DB名はドキュメントの物を代入する
                exdb.DatabaseName = doc.FrameDataFullPath;

                // Only an empty RelativeDBPath is filled: with the document's relative path when
                // it has one, otherwise with its full path.
                if (string.IsNullOrEmpty(exdb.RelativeDBPath))
                {
                    // 相対パスに空を代入されている場合に対応する。
                    exdb.RelativeDBPath = doc.FrameDataRelativePath != string.Empty ? doc.FrameDataRelativePath : doc.FrameDataFullPath;
                }
            }
        }

        /// <summary>
        /// ODBC、OLDBのDBを指定して読み込む。
        /// </summary>
        private void OutDbConection()
        {
            // Each failure before the try ends the progress display, sets thEndMessage for display
            // and returns. From the try onward, the finally block closes the database and ends
            // progress.
            this.CommonProgressStart(ProgressEnum.DBReadProgress);
            if (!this._document.ExternalDatabase.Open())
            {
                this.CommonProgressEnd();
                AppShareCommand.thEndMessage = this._document.ExternalDatabase.GetErrMsgDBConnectDlg(this._document.ExternalDatabase.DbKind);
                return;
            }

            // 外部データベースにセットする。
            if (!this._document.ExternalDatabase.CreateDataSet(false))
            {
                this.CommonProgressEnd();
                AppShareCommand.thEndMessage = "接続したデータベースのテーブル情報が不正です。\nデータベースを確認してください。";

                // Close前に値がない時があるので入る
                this._document.ExternalDatabase.Close();

                return;
            }

            try
            {
                // 差込項目になるためのヘッダ作成。
                if (_frameTable != null)
                {
                    // Unsubscribes from the previous frame table, so its page changes no longer
                    // reach dataWindow_RowChanged.
                    this._frameTable.PageIndexChanged -= this.dataWindow_RowChanged;
                }

                // Takes the document's table as the current frame table and clears it from the
                // document; a successful MakeDataTable replaces it.
                this._frameTable = this._document.FrameTable;
                
                this._document.FrameTable = null;

                // Subscribes to the data window's current table; MakeDataTable subscribes again on
                // the table it builds.
                this._dataWindow.Table.PageIndexChanged += this.dataWindow_RowChanged;

                // 列数が上限を超えている場合はエラーメッセージを設定する。
                if (this._document.ExternalDatabase.GetColumnsCount() > Settings.Default.DBMaxCount)
                {
                    // Too many columns aborts before MakeDataTable, whose loop assumes at most
                    // DBMaxCount data columns.
                    this.CommonProgressEnd();
                    AppShareCommand.thEndMessage = "接続したデータベースのテーブル情報が不正です。\nデータベースを確認してください。";
                    return;
                }

                // データテーブル作成
                if (!this.MakeDataTable())
                {
                    this.CommonProgressEnd();
                    AppShareCommand.thEndMessage = "インポートに指定されたデータベースにはデータが存在しません。ファイルの内容を確認してやりなおしてください。";
                    return;
                }

                // 差込項目一覧作成
                this.NameIntervalConnect(this.SetDBColmuns(), this.dbColmuns);
                // Rebuilds the data window's column name list from the insert items just
                // connected.
                this._dataWindow.ColmunsNameList();

                // store that an external database has been opened.
                this._dataWindow.BDBOpen = true;
            }
            finally
            {
                // The LITE edition records the grid's row count in paramCount, even when loading
                // stopped early.
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    _dataWindow.paramCount = _dataWindow.dataGridView1.Table.Rows.Count;
                }

                // Closed in every path once CreateDataSet succeeded, since the records have been
                // copied into the frame table by then.
                this._document.ExternalDatabase.Close();
                this.CommonProgressEnd();
            }
        }

        /// <summary>
        /// The DbImportingUILimitter
        /// </summary>
        /// <param name="limit">The limit<see cref="bool"/></param>
        private void DbImportingUILimitter(bool limit)
        {
            this.toolStripNumeric.Enabled = limit;
            this.toolFilePrint.Enabled = limit;
            this.toolFilePreview.Enabled = limit;
        }

        /// <summary>
        /// フレームのデータテーブルを作成する
        /// フレームのコレクションの数とDBの表示番号を合わせて項目名に指定する
        /// </summary>
        /// <returns>作成が成功したかどうか</returns>
        private bool MakeDataTable()
        {
            bool ok = true;

            // 指定された列数のときは PrintResult列があるの数が多い。
            int iMax = EvvoDex.Template.Properties.Settings.Default.DBMaxCount + 1;

            // A fresh table is built and swapped in only at the end, so a failure leaves the
            // current table in place.
            FrameTable newTable = new FrameTable();
            ArrayList colmunsName = _document.ExternalDatabase.GetFieldNames();
            if (colmunsName.Count > 0)
            {
                for (int i = 0; i < EvvoDex.Template.Properties.Settings.Default.DBMaxCount; i++)
                {
                    // newTable.DataTable.Columns[i + 3] is the first data column, since the first
                    // three columns of a new frame table are kept for fixed fields such as the
                    // Printing check box set below. GetFieldNames pads its list with empty names
                    // to DBMaxCount, so the loop runs to DBMaxCount.
                    newTable.DataTable.Columns[i + 3].Caption = colmunsName[i].ToString();
                }
            }

            // Each record index i becomes row i of the new table, which the Rows[i] access below
            // relies on.
            int iCount = _document.ExternalDatabase.GetRecordsCount();
            if (iCount > 0)
            {
                // The image temp folder is cleared once before any record is read, so files from
                // an earlier import do not remain.
                Folder.ClearTemporaryImageFolder();

                for (int i = 0; i < iCount; i++)
                {
                    ArrayList dataArray = _document.ExternalDatabase.GetFieldDatas(i);

                    // A record carries a print result only when it has exactly DBMaxCount + 1
                    // fields and the last is a bool. For example, with DBMaxCount 3, four fields
                    // ending in true set printResult to true; any other shape leaves it false.
                    bool? printResult = false;
                    if (dataArray.Count == iMax)
                    {
                        if (dataArray[dataArray.Count - 1].GetType() == typeof(bool))
                        {
                            printResult = (bool)dataArray[dataArray.Count - 1];
                        }
                    }

                    // Images are extracted only for records with a true print result, and only
                    // when the database reports that an image check is needed.
                    if ((bool)printResult && _document.ExternalDatabase.IsNeedImageCheck())
                    {
                        this.CreateImage(dataArray, i);
                    }

                    // The extra trailing field is dropped before the row is added, so the row
                    // matches the data columns.
                    if (dataArray.Count == iMax)
                    {
                        dataArray.RemoveAt(dataArray.Count - 1);
                    }
                    newTable.AddRow(dataArray);
                    
                    // ItemArray returns a copy of the values, so the changed array must be
                    // assigned back for the first column to change.
                    object[] obj = newTable.DataTable.Rows[i].ItemArray;
                    
                    obj[0] = "False";       // Printingチェックボックスの値設定
                    newTable.DataTable.Rows[i].ItemArray = obj;
                }
            }

            // Field names or records are enough to accept the table; a source with neither makes
            // this return false.
            if (colmunsName.Count > 0 || iCount > 0)
            {
                _frameTable = newTable;
                _dataWindow.Table = _frameTable;
                _frameTable.PageIndexChanged += this.dataWindow_RowChanged;

                // Shares the new DataTable through AppShareCommand.dbTable for code outside this
                // form.
                AppShareCommand.dbTable = _dataWindow.Table.DataTable;
            }
            else
            {
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// 画像型を引き出して一時フォルダに入れる
        /// </summary>
        /// <param name="dataArray">DBのデータ</param>
        /// <paramref name="rIndex">The rIndex<see cref="int"/></paramref>
        private void CreateImage(ArrayList dataArray, int rIndex)
        {
            if (dataArray == null || dataArray.Count == 0)
            {
                return;
            }

            string outPath = string.Empty;
            // 空のアイテムをスキップして画像のみ動作する
            for (int i = 0; i < dataArray.Count; i++)
            {
                // Only byte-array fields are treated as image data; all other fields are left as
                // read.
                if (typeof(byte[]) == dataArray[i].GetType())
                {
                    // 出力名は 項目番号 + _ + レコード番号 + 拡張子 解凍された gif、jpeg、bmp、png が格納される
                    string outName = string.Format("{0}_{1}{2}", i, rIndex, ".TMP");
                    // The file name is the field index, an underscore, the record index and
                    // ".TMP", so field 2 of record 5 is saved as "2_5.TMP".
                    outPath = Path.Combine(Folder.TemporaryImageFolderPath, outName);
                    try
                    {
                        if(dataArray[i] != null)
                        {
                            // An unrecognized image type stops processing the rest of this
                            // record's fields, and the field keeps its bytes.
                            if(ImageSourceOperator.GetFileType((byte[])dataArray[i]) == string.Empty)
                            {
                                break;
                            }
                            ImageConverter ic = new ImageConverter();
                            // The bytes are decoded into an Image and written to the temp path;
                            // the image is disposed once saved.
                            using (System.Drawing.Image image = (System.Drawing.Image)ic.ConvertFrom((byte[])dataArray[i]))
                            {
                                image.Save(outPath);
                            }
                        }

                        // Replaces the bytes with a marker holding the same field and record index
                        // as the file name, so field 2 of record 5 becomes "\0*ImageData[2][5]*".
                        dataArray[i] = String.Format("\0*ImageData[{0}][{1}]*", i, rIndex);
                    }
                    catch (Exception Except)
                    {
                        // A failed decode or save is logged and that field keeps its bytes; later
                        // fields of the record are still processed.
                        CreateDebug.WriteLine(TraceLevel.Error, "MainForm CreateImage() Error!!! {0}", Except.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The UpdataMenuEnableSet
        /// </summary>
        private void UpdataMenuEnableSet()
        {
            UserSettings.Current.referenceChanged += this.Current_referenceChanged;
            // A running query counts as one extra row, so the update item needs more than one grid
            // row, or at least one while a query runs. For example, RowCount 1 with a query gives
            // 2.
            if ((this._dataWindow.GridView.RowCount + (this._dataWindow.QueryExecute ? 1 : 0)) > 1)
            {
                if (this._document != null)
                {
                    // OUTER enables database update and turns reference mode off, while any other
                    // link type disables update and turns reference mode on. With NONE or an empty
                    // link type nothing changes here.
                    if (this._document.DbLinkType != DBLink.NONE.ToString() && this._document.DbLinkType != string.Empty)
                    {
                        if ((this._dataWindow.GridView.RowCount + (this._dataWindow.QueryExecute ? 1 : 0)) > 1)
                        {
                            if (this._document.DbLinkType == DBLink.OUTER.ToString())
                            {
                                this.updateDBToolStripMenuItem.Enabled = true;
                                UserSettings.Current.ReferenceDBSetting = false;
                            }
                            else
                            {
                                this.updateDBToolStripMenuItem.Enabled = false;
                                UserSettings.Current.ReferenceDBSetting = true;
                            }
                        }
                        else
                        {
                            this.updateDBToolStripMenuItem.Enabled = false;
                            UserSettings.Current.ReferenceDBSetting = false;
                        }
                    }
                }
            }
            else
            {
                // With one row or fewer, update is disabled but reference mode keeps its current
                // value.
                this.updateDBToolStripMenuItem.Enabled = false;
            }
        }
        #endregion
    }
}
