/*
 * Prepares print-preview settings and forwards edit, view, zoom and layout commands from the main
 * form to the tool manager and the active view host. For preview, SetPreviewMaterial fills in the
 * defaults and SetPaperType chooses fixed-paper or normal-paper mode. SetTableInfo clones the data
 * window's table and computes the record indexes and the shared preview index in AppShareCommand.
 * MakePreviewTable reads that shared index back and trims the cloned rows, so it depends on
 * SetTableInfo having run first. Edit commands run only when EdittingStateCheck passes and the
 * design view has focus. Most Can* properties report false whenever there is no active view or it
 * lacks focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using EvvoDex.Core;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Library.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Library.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;
using DBAccess;
using System.Web;
using EvvoDex.Library.Image;

namespace EvvoDex.Template
{
    /// <summary>
    /// MainForm の概要の説明です。
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds the final record and page selection on the preview material and removes unwanted
        /// rows from previewFrame's table. For a Main preview on a sheet with several labels, the
        /// record list is rebuilt from the shared preview index. Example: index 4 with 4 labels per
        /// sheet gives records {4,5,6,7}.
        /// </summary>
        void MakePreviewTable(PrintMaterial material, FrameTable previewFrame)
        {
            // This is the shared value that SetTableInfo wrote, not the spin box value. On fixed
            // paper it is the first record of the current sheet, so the rebuilt list lines up with
            // whole sheets.
            int recordIndex = AppShareCommand.currentPreviewIndex;
            // A duplex preview from the main window that ends per page targets every page, not
            // only the selected tab set by SetPreviewMaterial.
            if (material.From == PreviewFrom.Main
                && material.CardSelect == CARD_FORM_SELECT.DUPLEX
                && material.EndType == Documents.Document.PRINT_END_TYPE.PAGE)
            {
                // CheckFormNum appends each page index, so a two-page document yields {0,1}.
                List<int> list = new List<int>();
                CheckFormNum(list);
                material.TargetPages = list;
            }
            if (material.From == PreviewFrom.Main)
            {
                // The number of labels on the first page's paper decides whether one record or a
                // run of consecutive records is previewed.
                int count = _document.Pages[0].Paper.GetLabelCount(false);
                if (count > 1)
                {
                    // The existing list is cleared and refilled in place rather than replaced.
                    material.RecordIndex.Clear();
                    for (int i = recordIndex; i < recordIndex + count; i++)
                    {
                        material.RecordIndex.Add(i);
                    }
                }
                else
                {
                    // With one label per sheet, only the current record is previewed.
                    material.RecordIndex = new List<int>(new int[] { recordIndex });
                }
            }
            // With no table or an empty table, nothing is trimmed and no remake is requested.
            if ((previewFrame.DataTable != null) && previewFrame.DataTable.Rows.Count > 0)
            {
                // These cases need several specific rows kept, so every row whose position is not
                // in RecordIndex is deleted. A single-record Main preview instead asks the print
                // manager to rebuild the table around the current record. Material coming from any
                // other source is left untouched here.
                if (material.From == PreviewFrom.PrintDlg 
                    || (material.From == PreviewFrom.Main && material.CardSelect == CARD_FORM_SELECT.DUPLEX)
                    || (material.From == PreviewFrom.Main && material.RecordIndex.Count > 1))
                {
                    SelectedRecordsDBReset(previewFrame, material.RecordIndex);
                }
                else if (material.From == PreviewFrom.Main)
                {
                    _printManager.RemakeNowRecordDB(previewFrame, recordIndex);
                }
            }
        }

        /// <summary>
        /// Returns a copy of the data window's table for preview and fills in RecordIndex and
        /// CardSelect on the material. It also resets AppShareCommand.realIndex and updates
        /// AppShareCommand.currentPreviewIndex, which MakePreviewTable reads afterwards. Example on
        /// fixed paper with 4 labels and the spin box at 6: recordIndex is 5, fixedPaperIndex is
        /// 5/4 = 1, and currentPreviewIndex becomes 4, the first record of the second sheet.
        /// </summary>
        FrameTable SetTableInfo(PrintMaterial material)
        {
            // (1 - 1) / 1) * 1 = 0
            // (7 - 1) / 1) * 1 = 6

            // (1 - 1) / 4) * 4 = 0
            // (3 - 1) / 4) * 4 = 0
            // (4 - 1) / 4) * 4 = 0
            // (5 - 1) / 4) * 4 = 4
            // (8 - 1) / 4) * 4 = 4
            AppShareCommand.realIndex = 0;
            // フレーム取り出し
            FrameTable result;
            // The catch below covers every step in this block, not just the clone. Any failure
            // shows the clone error message and hands back the live table instead of a copy.
            try
            {
                result = _dataWindow.Table.Clone();
                // A CARD_SE document with more than one page is treated as duplex before any other
                // selection is made.
                if (Program.pType == PRODUCT_TYPE.CARD_SE
                    && _document.Pages.Count > 1)
                {
                    material.CardSelect = CARD_FORM_SELECT.DUPLEX;
                }
                if (material.From == PreviewFrom.Main)
                {
                    // The spin box counts records from 1, while record indexes count from 0.
                    int recordIndex = ((int)toolStripNumeric.Value) - 1;
                    // Mode was set by SetPaperType, so that method has to run before this one for
                    // the fixed-paper branch to be taken.
                    if ((material.Mode & AppMode.FixPaper) > 0)
                    {
                        int count = _document.Pages[0].Paper.GetLabelCount(false);
                        if (count > 1)
                        {
                            material.RecordIndex.Clear();
                            for (int i = recordIndex; i < recordIndex + count; i++)
                            {
                                material.RecordIndex.Add(i);
                            }
                        }
                        else
                        {
                            material.RecordIndex = new List<int>(new int[] { recordIndex });
                        }
                        // For CARD_SE fixed paper, the side comes from the selected tab and
                        // replaces any DUPLEX value set above. If parsing fails, SURFACE is used.
                        if (Program.pType == PRODUCT_TYPE.CARD_SE)
                        {
                            CARD_FORM_SELECT selectForm = CARD_FORM_SELECT.SURFACE;
                            try
                            {
                                // The tab index is converted to text and parsed as a numeric
                                // CARD_FORM_SELECT value.
                                selectForm = (CARD_FORM_SELECT)Enum.Parse(typeof(CARD_FORM_SELECT), tabControl.SelectedIndex.ToString());
                            }
                            catch
                            {
                            }
                            material.CardSelect = selectForm;
                        }
                    }
                    else
                    {
                        material.RecordIndex = new List<int>(new int[] { recordIndex });
                    }
                }
                // The shared preview index only changes for per-page output and a spin box value
                // above zero. Otherwise it keeps its previous value.
                if (material.EndType == Documents.Document.PRINT_END_TYPE.PAGE
                    && toolStripNumeric.Value > 0)
                {
                    if ((material.Mode & AppMode.FixPaper) > 0)
                    {
                        // 固定紙プレビュー(1ページ2面や面指定用紙の2ページ目)表示時
                        if (material.RecordIndex != null 
                            && material.RecordIndex.Count > 0)
                        {
                            // Integer division turns the 0-based record number into a sheet
                            // number. With 2 records per sheet, spin values 1 and 2 both give
                            // sheet 0 and 3 gives sheet 1.
                            AppShareCommand.fixedPaperIndex = (((int)toolStripNumeric.Value - 1)
                                / material.RecordIndex.Count);
                        }
                        else
                        {
                            AppShareCommand.fixedPaperIndex = 0;
                        }
                        // Multiplying back gives the first record of that sheet. Example: sheet 1
                        // with 2 records per sheet gives index 2.
                        AppShareCommand.currentPreviewIndex = (material.RecordIndex.Count
                            * AppShareCommand.fixedPaperIndex);
                    }
                    else
                    {
                        // 通常用紙プレビュー表示時
                        AppShareCommand.currentPreviewIndex = ((int)toolStripNumeric.Value - 1);
                    }
                }
            }
            catch
            {
                // The table returned in this case is the data window's own instance, not a copy.
                MessageBox.Show(Properties.Resources.Message_CloneError
                              , Properties.Resources.Message_Error
                              , MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = _dataWindow.Table;
            }
            return result;
        }

        /// <summary>
        /// Sets material.Mode from the first page's paper. A nonzero SurfacesType means fixed
        /// paper, and zero means normal paper. Mode is assigned outright, so any other flags it
        /// held are replaced.
        /// </summary>
        void SetPaperType(PrintMaterial material)
        {
            if (_document.Pages[0].Paper.SurfacesType != 0)
            {
                // 面指定用紙
                material.Mode = AppMode.FixPaper;

                // The warnings are shown only on the first preview from the main window.
                // CurrentFirstPreview is cleared further down so that they do not repeat for the
                // same material.
                if (material.From == PreviewFrom.Main
                    && material.CurrentFirstPreview)
                {
                    // SURFACE stays selected if the tab's page name matches neither resource name,
                    // or if the page lookup throws.
                    CARD_FORM_SELECT selectForm = CARD_FORM_SELECT.SURFACE;
                    try
                    {
                        // 表面タブ選択判定
                        if (_document.Pages[tabControl.SelectedIndex].Name == Properties.Resources.SurfaceFormName)
                        {
                            selectForm = CARD_FORM_SELECT.SURFACE;
                        }
                        // 裏面タブ選択判定
                        else if (_document.Pages[tabControl.SelectedIndex].Name == Properties.Resources.BackFormName)
                        {
                            selectForm = CARD_FORM_SELECT.BACK;
                        }
                    }
                    catch
                    {
                        // 何もしない
                    }
                    //　通常印刷設定時のプリントマネージャのクローンを作成
                    CustomSettingInfo cloneInfo = _printManager.PrintCustomInfo.Clone();
                    //　印刷設定時の面選択状態を設定
                    cloneInfo.CardFormSelectEnum = selectForm;
                    //　印刷設定時のタブの状態を設定
                    cloneInfo.CurrentIndex = tabControl.SelectedIndex;
                    // 出力対象のページにナンバリングオブジェクトが存在するか判定
                    bool _numOnlyOwn = PrintCommonMethod.IsExistNumberingObj(_document, cloneInfo);
                    // Three warnings are possible. A multi-page CARD_SE document without numbering
                    // objects gets the duplex warning. With numbering objects it gets the combined
                    // warning. Any other document with numbering objects gets the numbering-only
                    // warning. These calls only inform the user and change nothing on the
                    // material.
                    if ((Program.pType == PRODUCT_TYPE.CARD_SE
                        && _document.Pages.Count > 1)
                        && !_numOnlyOwn)
                    {
                        MessageBox.Show("多面割り付け用紙では、両面指定印刷をサポートしていません。\r\n現在編集中の面のプレビューを実行します。",
                                        Properties.Resources.Message_Warning,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                    else if ((Program.pType == PRODUCT_TYPE.CARD_SE
                        && _document.Pages.Count > 1) 
                        && _numOnlyOwn)
                    {
                        MessageBox.Show("多面割り付け用紙では、以下の印刷を実行できません。\r\n  ・両面指定印刷\r\n  ・ナンバリングオブジェクト\r\n\r\nナンバリングオブジェクトを非表示で、\r\n現在編集中の面のプレビューを実行します",
                                        Properties.Resources.Message_Warning,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (_numOnlyOwn
                        && material.CurrentFirstPreview)
                    {
                        MessageBox.Show("多面割り付け用紙では、ナンバリングオブジェクトを印刷しません。\r\nナンバリングオブジェクトを非表示でプレビューを実行します。",
                                        Properties.Resources.Message_Warning,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // Cleared on every fixed-paper call, including calls that did not come from Main,
                // so later calls with this material skip the warnings.
                material.CurrentFirstPreview = false;
            }
            else
            {
                // 普通紙
                material.Mode = AppMode.NomalPaper;
            }
        }

        /// <summary>
        /// Appends 0 through Pages.Count - 1 to the given list without clearing it. An empty
        /// document adds nothing.
        /// </summary>
        void CheckFormNum(List<int> selectedForm)
        {
            for (int i = 0; i < _document.Pages.Count; i++)
            {
                selectedForm.Add(i);
            }
        }

        /// <summary>
        /// Sets the starting values for a preview from the main window. The current tab is the only
        /// target page, the spin box gives the only record, and printing goes page by page.
        /// CurrentFirstPreview is set to true so that SetPaperType shows its warnings.
        /// </summary>
        void SetPreviewMaterial(PrintMaterial material)
        {
            material.From = PreviewFrom.Main;
            material.TargetPages = new List<int>(new int[] { tabControl.SelectedIndex });
            material.PrintTurn = Document.PRINT_TURN_TYPE.PER_FORM;
            // indexの値はtoolStripNumericで選択されているページ - 1である
            material.RecordIndex = new List<int>(new int[] { (int)toolStripNumeric.Value - 1 });
            material.Type = PrintType.Preview;
            // Grid row count minus 2, plus 1 when a query has run. Example: 12 grid rows give 10
            // without a query and 11 with one.
            material.DbRecordMax = _dataWindow.GridView.Rows.Count - 2 + (_dataWindow.QueryExecute ? 1 : 0);
            material.CurrentFirstPreview = true;
        }

        /// <summary>
        /// Deletes every row whose position is not in records and stores how many were removed on
        /// the print manager. The loop runs from the last row down so that a removal never shifts
        /// rows not yet visited. Example: 6 rows with records {2,3} removes rows 5, 4, 1 and 0,
        /// giving a count of 4.
        /// </summary>
        void SelectedRecordsDBReset(FrameTable previewFrame, List<int> records)
        {
            int rowRemoveCount = 0;
            for (int i = previewFrame.DataTable.Rows.Count - 1; i >= 0; i--)
            {
                if (!records.Contains(i))
                {
                    previewFrame.DataTable.Rows.RemoveAt(i);
                    rowRemoveCount++;
                }
            }
            _printManager.PreviewRemoveCount = rowRemoveCount;
        }

        void PaperSizeSetting()
        {
            // 印刷用紙の設定をドキュメントから値を取得して作成
            // 選択されているタブの紙情報で印刷を行う
            _printManager.ActivePaper = ActiveViewHost.Page.Paper;
        }

        //--------------------------------------------------------------------------------
        // [File]
        //--------------------------------------------------------------------------------

        // ファイル - 終了
        protected virtual void OnFileExit()
        {
            // Closing goes through the form's normal close path.
            Close();
        }

        // 元に戻す
        protected virtual bool CanEditUndo
        {
            // Answers the tool manager's undo state only while the design view has focus. It
            // returns false when there is no active view or the control is not focused. Any
            // exception is logged as a warning and also yields false.
            get
            {
                try
                {
                    if(ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditUndo;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        // やり直し
        protected virtual bool CanEditRedo
        {
            // Same focus rule as undo: redo is offered only while the design view is focused.
            get
            {
                try
                {
                    if(ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditRedo;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        // 切り取り
        protected virtual bool CanEditCut
        {
            // Cut follows the same rule. Without an active, focused view it is false, and an
            // exception is traced before returning false.
            get
            {
                try
                {
                    if(ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditCut;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        // コピー
        protected virtual bool CanEditCopy
        {
            // Copy is enabled only when the focused design view and the tool manager both allow
            // it.
            get
            {
                try
                {
                    if(ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditCopy;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        // 貼り付け
        protected virtual bool CanEditPaste
        {
            // Paste is answered by the tool manager only while the design view has focus.
            get
            {
                try
                {
                    if(ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditPaste;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        // 削除
        protected virtual bool CanEditDelete
        {
            // Delete follows the same focus rule. Errors are traced and treated as unavailable.
            get
            {
                try
                {
                    if(ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditDelete;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        // すべて選択
        protected virtual bool CanEditSelectAll
        {
            // Unlike the other edit checks, this one also guards against a null view control
            // before testing focus.
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl != null
                            && ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditSelectAll;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        // 元に戻す
        protected virtual void OnEditUndo()
        {
            // データベース未読み込み時は何もしない
            if (!EdittingStateCheck())
            {
                return;
            }

            // 管理オブジェクトがある場合の処理
            if (Program.pType == PRODUCT_TYPE.CARD_SE
                && _document.Authority.ManagementMode
                && !_document.Authority.IsAuthorityManagement)
            {
                return;
            }

            // Key presses meant for other controls, such as the data grid, are not taken as undo.
            if (!ActiveViewHost.ViewControl.Focused)
            {
                return;
            }

            _toolManager.DoEditUndo();
            // The edit-state handler is invoked directly after undo, so that the menu and toolbar
            // enabled states reflect the new history.
            toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        // やり直し
        protected virtual void OnEditRedo()
        {
            // データベース未読み込み時は何もしない
            if (!EdittingStateCheck())
            {
                return;
            }

            // 管理オブジェクトがある場合の処理
            if (Program.pType == PRODUCT_TYPE.CARD_SE
                && _document.Authority.ManagementMode
                && !_document.Authority.IsAuthorityManagement)
            {
                return;
            }

            if (!ActiveViewHost.ViewControl.Focused)
            {
                return;
            }

            _toolManager.DoEditRedo();
            // As with undo, the edit state is refreshed by hand after redo.
            toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        // 切り取り
        protected virtual void OnEditCut()
        {
            // データベース未読み込み時は何もしない
            if (!EdittingStateCheck())
            {
                return;
            }

            if (!ActiveViewHost.ViewControl.Focused)
            {
                return;
            }

            // Cut acts on the current selection only when the design view is focused.
            _toolManager.DoEditCut();
        }

        // コピー
        protected virtual void OnEditCopy()
        {
            // データベース未読み込み時は何もしない
            if (!EdittingStateCheck())
            {
                return;
            }

            if (!ActiveViewHost.ViewControl.Focused)
            {
                return;
            }

            // Copy acts only when the design view holds focus.
            _toolManager.DoEditCopy();
        }

        // 貼り付け
        protected virtual void OnEditPaste()
        {
            // データベース未読み込み時は何もしない
            if (!EdittingStateCheck())
            {
                return;
            }

            if (!ActiveViewHost.ViewControl.Focused)
            {
                return;
            }

            // The current frame table is handed to paste along with the clipboard contents.
            _toolManager.DoEditPaste(_frameTable);
        }

        // 削除
        protected virtual void OnEditDelete()
        {
            // データベース未読み込み時は何もしない
            if (!EdittingStateCheck())
            {
                return;
            }

            if (!ActiveViewHost.ViewControl.Focused)
            {
                return;
            }

            // Delete acts only on the focused design view's selection.
            _toolManager.DoEditDelete();
        }

        // すべて選択
        protected virtual void OnEditSelectAll()
        {
            // データベース未読み込み時は何もしない
            if (!EdittingStateCheck())
            {
                return;
            }

            if (!ActiveViewHost.ViewControl.Focused)
            {
                return;
            }

            // Plural selection is switched on before selecting all, so the whole set stays
            // selected.
            _toolManager.Pulural = true;

            _toolManager.DoEditSelectAll();
            //オブジェクトをすべて選択
        }

        // 選択ツール
        private void OnEditSelect()
        {
            // Switches the active tool back to plain editing with no extra argument.
            SetTool(ToolEvent.Editing, null);
        }

        /// <summary>
        /// データベース読込み済みかどうかのチェック（編集停止時にのみ使用する）
        /// </summary>
        private bool EdittingStateCheck()
        {
            // Returns false for LABEL_CREATE_LITE, and for CARD_SE documents in management mode
            // without management authority. Every other case returns true. Callers return early on
            // false.
            bool result = true;

            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                result = false;
            }

            // 管理オブジェクトがある場合の処理
            if (Program.pType == PRODUCT_TYPE.CARD_SE
                && _document.Authority.ManagementMode
                && !_document.Authority.IsAuthorityManagement)
            {
                result = false;
            }

            return result;
        }

        //--------------------------------------------------------------------------------
        // [Format]
        // 後半派生部分定義
        //--------------------------------------------------------------------------------

        // セルのプロパティ
        protected virtual bool CanCellProperty
        {
            // Cell properties are offered only while the design view has focus. Otherwise, or on
            // an exception that is traced, the result is false.
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if(ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanCellProperty;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        // 線のプロパティ
        protected virtual bool CanLineProperty
        {
            // Line properties follow the same focus and exception rule as cell properties.
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanLineProperty;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                }
                return false;
            }
        }

        //--------------------------------------------------------------------------------
        // [View]
        // 後半派生部分定義
        //--------------------------------------------------------------------------------
        // ルーラー
        public bool RulerVisible
        {
            get { return UserSettings.Current.RulerVisible; }
            set
            {
                // The setting is stored first and then applied to the active view host, so the
                // ruler shows or hides at once.
                UserSettings.Current.RulerVisible = value;
                ActiveViewHost.RulerVisible = value;
            }
        }

        // グリッド
        public bool GridVisible
        {
            get { return UserSettings.Current.GridVisible; }
            set
            {
                // The grid is drawn from the stored setting, so the view is repainted after saving
                // it.
                UserSettings.Current.GridVisible = value;
                ActiveViewHost.ViewControl.Refresh();
            }
        }
        // グリッドへ拘束
        public bool GridSnap
        {
            get { return UserSettings.Current.GridSnap; }
            set
            {
                // Snapping reads the stored setting, and the view is refreshed to match.
                UserSettings.Current.GridSnap = value;
                ActiveViewHost.ViewControl.Refresh();
            }
        }
        // ガイド
        public bool GuideVisible
        {
            get { return UserSettings.Current.GuideVisible; }
            set
            {
                // Guides are drawn from the stored setting, so a repaint follows the change.
                UserSettings.Current.GuideVisible = value;
                ActiveViewHost.ViewControl.Refresh();
            }
        }
        // ガイドへ拘束
        public bool GuideSnap
        {
            get { return UserSettings.Current.GuideSnap; }
            set
            {
                // Stored, then the view is refreshed so the guide snap takes effect on screen.
                UserSettings.Current.GuideSnap = value;
                ActiveViewHost.ViewControl.Refresh();
            }
        }

        // 印刷可能領域
        public bool PrintAreaVisible
        {
            get { return UserSettings.Current.PrintAreaVisible; }
            set
            {
                // Only the stored setting changes. No repaint is requested here.
                UserSettings.Current.PrintAreaVisible = value;
            }
        }

        // 余白領域(セーフティゾーン)の表示
        public bool MarginAreaVisible
        {
            get { return UserSettings.Current.MarginAreaVisible; }
            set
            {
                // As with the print area, the view is not refreshed by this setter.
                UserSettings.Current.MarginAreaVisible = value;
            }
        }

        // ガイドグループの編集状態
        public bool IsGuideBar
        {
            get
            {
                // Read straight from the tool manager. This form keeps no copy.
                return _toolManager.IsGuideBar;
            }
        }

        // ズームタイプ
        public ZoomType ZoomType
        {
            get
            {
                // Zoom state belongs to the active view host. Switching tabs shows that view's own
                // value.
                return ActiveViewHost.ZoomType;
            }
            set
            {
                ActiveViewHost.ZoomType = value;
            }
        }

        // ズーム倍率
        public double ZoomRatio
        {
            get
            {
                return ActiveViewHost.ZoomRatio;
            }
            set
            {
                // The zoom type is switched to Ratio before the ratio is set, so an explicit value
                // takes effect.
                ZoomType = ZoomType.Ratio;
                ActiveViewHost.ZoomRatio = value;
            }
        }

        // ズーム拡大
        public void IncrementZoomRatio(int level)
        {
            // The step size is passed straight through to the active view host.
            ActiveViewHost.IncrementZoomRatio(level);
        }
        // ズーム縮小
        public void DecrementZoomRatio(int level)
        {
            // Zooms out by the given number of levels on the active view.
            ActiveViewHost.DecrementZoomRatio(level);
        }

        //--------------------------------------------------------------------------------
        // [Tools]
        //--------------------------------------------------------------------------------

        // 参照・ドラッグ＆ドロップ
        protected virtual bool CanImportParts
        {
            get
            {
                // Unlike the edit checks, layout and import checks do not depend on focus.
                return _toolManager.CanImportParts;
            }
        }

        // Contain
        protected virtual bool CanSelectContain
        {
            get
            {
                // Returns the opposite of IsSelectContain, so exactly one of this and
                // CanSelectIntersect is true at any moment.
                return ! _toolManager.IsSelectContain;
            }
        }

        /// <summary>
        /// 選択状態（Intersectション）取得
        /// </summary>
        protected virtual bool CanSelectIntersect
        {
            get
            {
                // True while contain selection is active, which lets intersect selection be chosen
                // instead.
                return _toolManager.IsSelectContain;
            }
        }

        /// <summary>
        /// 前面へ
        /// </summary>
        protected virtual bool CanLayoutZOrderFront
        {
            get
            {
                // The layout Can* properties below return the tool manager's answer with no
                // further checks.
                return _toolManager.CanLayoutZOrderFront;
            }
        }

        /// <summary>
        /// 1つ前面へ
        /// </summary>
        protected virtual bool CanLayoutZOrderForward
        {
            get
            {
                return _toolManager.CanLayoutZOrderForward;
            }
        }

        /// <summary>
        /// 1つ後面へ
        /// </summary>
        protected virtual bool CanLayoutZOrderBackward
        {
            get
            {
                return _toolManager.CanLayoutZOrderBackward;
            }
        }

        /// <summary>
        /// 後面へ
        /// </summary>
        protected virtual bool CanLayoutZOrderBack
        {
            get
            {
                return _toolManager.CanLayoutZOrderBack;
            }
        }

        /// <summary>
        /// 右90°回転
        /// </summary>
        protected virtual bool CanLayoutRotateRight
        {
            get
            {
                return _toolManager.CanLayoutRotateRight;
            }
        }

        /// <summary>
        /// 左90°回転
        /// </summary>
        protected virtual bool CanLayoutRotateLeft
        {
            get
            {
                return _toolManager.CanLayoutRotateLeft;
            }
        }

        /// <summary>
        /// 回転をやめる
        /// </summary>
        protected virtual bool CanLayoutRotateCancel
        {
            get
            {
                return _toolManager.CanLayoutRotateCancel;
            }
        }

        /// <summary>
        /// X方向反転
        /// </summary>
        protected virtual bool CanLayoutFlipX
        {
            get
            {
                return _toolManager.CanLayoutFlipX;
            }
        }

        /// <summary>
        /// Y方向反転
        /// </summary>
        protected virtual bool CanLayoutFlipY
        {
            get
            {
                return _toolManager.CanLayoutFlipY;
            }
        }

        /// <summary>
        /// X方向中央
        /// </summary>
        protected virtual bool CanLayoutCenterX
        {
            get
            {
                return _toolManager.CanLayoutCenterX;
            }
        }

        /// <summary>
        /// Y方向中央
        /// </summary>
        protected virtual bool CanLayoutCenterY
        {
            get
            {
                return _toolManager.CanLayoutCenterY;
            }
        }

        /// <summary>
        /// The layout On* methods below pass straight to the tool manager. Only the centering
        /// commands add an argument.
        /// </summary>
        protected virtual void OnLayoutZOrderFront()
        {
            _toolManager.DoLayoutZOrderFront();
        }

        protected virtual void OnLayoutZOrderForward()
        {
            _toolManager.DoLayoutZOrderForward();
        }

        protected virtual void OnLayoutZOrderBackward()
        {
            _toolManager.DoLayoutZOrderBackward();
        }

        protected virtual void OnLayoutZOrderBack()
        {
            _toolManager.DoLayoutZOrderBack();
        }

        protected virtual void OnLayoutRotateRight()
        {
            _toolManager.DoLayoutRotateRight();
        }

        protected virtual void OnLayoutRotateLeft()
        {
            _toolManager.DoLayoutRotateLeft();
        }

        protected virtual void OnLayoutRotateCancel()
        {
            _toolManager.DoLayoutRotateCancel();
        }

        protected virtual void OnLayoutFlipX()
        {
            _toolManager.DoLayoutFlipX();
        }

        protected virtual void OnLayoutFlipY()
        {
            _toolManager.DoLayoutFlipY();
        }

        protected virtual void OnLayoutCenterX()
        {
            // Centering needs the page rectangle in view coordinates, which depend on the origin
            // setting.
            RectD paperRect = GetPaperRect();
            _toolManager.DoLayoutCenterX(paperRect);
        }

        protected virtual void OnLayoutCenterY()
        {
            // Vertical centering uses the same origin-adjusted page rectangle.
            RectD paperRect = GetPaperRect();
            _toolManager.DoLayoutCenterY(paperRect);
        }

        // ページの中心へ
        private void OnLayoutCenterXY()
        {
            // Centers the selection on both axes within the page rectangle.
            RectD paperRect = GetPaperRect();
            _toolManager.DoLayoutCenterXY(paperRect);
        }

        /// <summary>
        /// オブジェクトを揃えるために、左へ移動
        /// </summary>
        protected virtual bool CanLayoutMoveLeft
        {
            get
            {
                // The alignment and spacing checks below mirror the tool manager's state directly.
                return _toolManager.CanLayoutMoveLeft;
            }
        }

        /// <summary>
        /// オブジェクトを揃えるために、中央へ移動
        /// </summary>
        protected virtual bool CanLayoutMoveCenter
        {
            get
            {
                return _toolManager.CanLayoutMoveCenter;
            }
        }

        /// <summary>
        /// オブジェクトを揃えるために、右へ移動
        /// </summary>
        protected virtual bool CanLayoutMoveRight
        {
            get
            {
                return _toolManager.CanLayoutMoveRight;
            }
        }

        /// <summary>
        /// オブジェクトの間隔を揃えるために、水平に移動
        /// </summary>
        protected virtual bool CanLayoutMoveSpaceX
        {
            get
            {
                return _toolManager.CanLayoutMoveSpaceX;
            }
        }

        /// <summary>
        /// オブジェクトを揃えるために、上へ移動
        /// </summary>
        protected virtual bool CanLayoutMoveTop
        {
            get
            {
                return _toolManager.CanLayoutMoveTop;
            }
        }

        /// <summary>
        /// オブジェクトを揃えるために、中央へ移動
        /// </summary>
        protected virtual bool CanLayoutMoveMiddle
        {
            get
            {
                return _toolManager.CanLayoutMoveMiddle;
            }
        }

        /// <summary>
        /// オブジェクトを揃えるために、下へ移動
        /// </summary>
        protected virtual bool CanLayoutMoveBottom
        {
            get
            {
                return _toolManager.CanLayoutMoveBottom;
            }
        }

        /// <summary>
        /// オブジェクトの間隔を揃えるために、垂直に移動
        /// </summary>
        protected virtual bool CanLayoutMoveSpaceY
        {
            get
            {
                return _toolManager.CanLayoutMoveSpaceY;
            }
        }

        /// <summary>
        /// Alignment and spacing actions forward to the tool manager without checks of their own.
        /// </summary>
        protected virtual void OnLayoutMoveLeft()
        {
            _toolManager.DoLayoutMoveLeft();
        }

        protected virtual void OnLayoutMoveCenter()
        {
            _toolManager.DoLayoutMoveCenter();
        }

        protected virtual void OnLayoutMoveRight()
        {
            _toolManager.DoLayoutMoveRight();
        }

        protected virtual void OnLayoutMoveSpaceX()
        {
            _toolManager.DoLayoutMoveSpaceX();
        }

        protected virtual void OnLayoutMoveTop()
        {
            _toolManager.DoLayoutMoveTop();
        }

        protected virtual void OnLayoutMoveMiddle()
        {
            _toolManager.DoLayoutMoveMiddle();
        }

        protected virtual void OnLayoutMoveBottom()
        {
            _toolManager.DoLayoutMoveBottom();
        }

        protected virtual void OnLayoutMoveSpaceY()
        {
            _toolManager.DoLayoutMoveSpaceY();
        }

        /// <summary>
        /// グループにする
        /// </summary>
        protected virtual bool CanLayoutGroup
        {
            get
            {
                // Grouping availability comes entirely from the tool manager.
                return _toolManager.CanLayoutGroup;
            }
        }

        /// <summary>
        /// グループ解除する
        /// </summary>
        protected virtual bool CanLayoutUngroup
        {
            get
            {
                return _toolManager.CanLayoutUngroup;
            }
        }

        /// <summary>
        /// 再グループ化する
        /// </summary>
        protected virtual bool CanLayoutRegroup
        {
            get
            {
                return _toolManager.CanLayoutRegroup;
            }
        }

        /// <summary>
        /// Group, ungroup and regroup act on the tool manager's current selection.
        /// </summary>
        protected virtual void OnLayoutGroup()
        {
            _toolManager.DoLayoutGroup();
        }

        protected virtual void OnLayoutUngroup()
        {
            _toolManager.DoLayoutUngroup();
        }

        protected virtual void OnLayoutRegroup()
        {
            _toolManager.DoLayoutRegroup();
        }

        /// <summary>
        /// 位置を固定
        /// </summary>
        protected virtual bool CanLayoutLockPosition
        {
            get
            {
                // Position lock is answered by the tool manager.
                return _toolManager.CanLayoutLockPosition;
            }
        }

        protected virtual void OnLayoutLockPosition()
        {
            _toolManager.DoLayoutLockPosition();
        }

        /// <summary>
        /// 変更不可
        /// </summary>
        protected virtual bool CanLayoutLock
        {
            get
            {
                // Lock and unlock are separate checks, so both can be evaluated on their own.
                return _toolManager.CanLayoutLock;
            }
        }

        /// <summary>
        /// 変更可
        /// </summary>
        protected virtual bool CanLayoutUnlock
        {
            get
            {
                return _toolManager.CanLayoutUnlock;
            }
        }

        protected virtual void OnLayoutLock()
        {
            _toolManager.DoLayoutLock();
        }

        protected virtual void OnLayoutUnlock()
        {
            _toolManager.DoLayoutUnlock();
        }

        // 用紙領域取得
        private RectD GetPaperRect()
        {
            // Returns the active page's printable rectangle, with its position adjusted for the
            // view's origin. On fixed paper with SurfacesType 1, the size comes from the first
            // label rather than the whole sheet, so LabelList must not be empty.
            SizeD paperSize = ActiveViewHost.Page.PaperSize;
            // Inch sizes are scaled by Resulution.inchMagnification, so the rectangle always ends
            // up in the same units as millimetre pages.
            if (ActiveViewHost.Page.PaperUnit == UnitType.Inch)
            {
                // 面指定用紙の場合
                // 用紙サイズの単位が「インチ」の時は
                // ミリに変換して使用する
                if (ActiveViewHost.Page.Paper.SurfacesType == 1)
                {
                    List<SheetLabel> labels = ActiveViewHost.Page.Paper.LabelList;
                    paperSize.Width = labels[0].Size.Width * Resulution.inchMagnification;
                    paperSize.Height = labels[0].Size.Height * Resulution.inchMagnification;
                }
                else
                {
                    paperSize.Width = ActiveViewHost.Page.PaperSize.Width * Resulution.inchMagnification;
                    paperSize.Height = ActiveViewHost.Page.PaperSize.Height * Resulution.inchMagnification;
                }
            }

            // 面指定用紙の場合
            RectD rect = RectD.Empty;
            // The non-inch fixed-paper case uses the first label's size as it stands, without
            // scaling.
            if (ActiveViewHost.Page.Paper.SurfacesType == 1
                && ActiveViewHost.Page.PaperUnit != UnitType.Inch)
            {
                List<SheetLabel> labels = ActiveViewHost.Page.Paper.LabelList;
                paperSize.Width = labels[0].Size.Width;
                paperSize.Height = labels[0].Size.Height;
            }
            rect.Width = paperSize.Width;
            rect.Height = paperSize.Height;
            // X and Y start from RectD.Empty's position and are shifted so that the origin sits at
            // the chosen corner or center. Example, if that position is 0,0: a 100 by 50 page with
            // a Center origin gives X -50 and Y -25. A BottomRight origin gives -100 and -50.
            switch (ActiveViewHost.OriginType)
            {
                case OriginType.Center:
                    rect.X -= paperSize.Width / 2;
                    rect.Y -= paperSize.Height / 2;
                    break;
                case OriginType.TopRight:
                    rect.X -= paperSize.Width;
                    break;
                case OriginType.BottomLeft:
                    rect.Y -= paperSize.Height;
                    break;
                case OriginType.BottomRight:
                    rect.X -= paperSize.Width;
                    rect.Y -= paperSize.Height;
                    break;
                case OriginType.TopLeft:
                    break;
                default:
                    // Any origin value outside these five throws, rather than returning a wrong
                    // rectangle.
                    throw new NotSupportedException(ActiveViewHost.OriginType.ToString());
            }
            return rect;
        }

        /// <summary>
        /// Opens the insertion color dialog on a copy of the document's color tables, so cancelling
        /// leaves the document untouched. On OK, the edited tables replace the document's tables
        /// and become the drawing code's insertion color table, and the view is repainted.
        /// </summary>
        private void insertColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            InsertionColorDialog colorDialog = new InsertionColorDialog();
            
            //列名を配列でいれる
            int count = 0;
            // Column names are copied by position into the dialog's array after RejectColmunHeader
            // is applied. The array must have room for every grid column.
            foreach (string haeder in _dataWindow.GridView.ColumnNames)
            {
                colorDialog.ColumnNames[count] = EvvoDex.Template.Printing.PrintCommonMethod.RejectColmunHeader(haeder);
                count++;
            }

            // With no existing tables, the dialog keeps whatever table it created itself.
            if (_document.ColorTables != null)
            {
                colorDialog.InsertColorTable = _document.ColorTables.Clone(_document.ColorTables);
            }

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // The document is marked modified only if the dialog reports a change. An OK
                // without edits still replaces the tables but leaves the flag as it was.
                if(colorDialog.IsModified)
                {
                    _document.IsModified = true;
                }
                _document.ColorTables = colorDialog.InsertColorTable;

                // The drawing code reads this shared table, so it is set before the refresh that
                // repaints with the new colors.
                EvvoDex.Template.CftDrawing.Fx20.Drawing.InsertColortable = _document.ColorTables;

                ActiveViewHost.ViewControl.Refresh();
            }
            
        }
    }
}
