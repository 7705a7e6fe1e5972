using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
    /// <summary>
    /// メインフォームのメニュー・ツールバーの振り分けと、ドキュメント・フォーム(タブ)の管理を行います。
    /// </summary>
    public partial class MainForm : Form
    {
        #region メニュー・ツールバーの振り分け

        /// <summary>
        /// 「編集」メニューの項目がクリックされたとき
        /// </summary>
        private void menuEdit_ItemClicked(object sender, EventArgs e)
        {
            if (sender == menuEditUndo)
            {
                OnEditUndo();
            }
            else if (sender == menuEditRedo)
            {
                OnEditRedo();
            }
            else if (sender == menuEditCut)
            {
                OnEditCut();
            }
            else if (sender == menuEditCopy)
            {
                OnEditCopy();
            }
            else if (sender == menuEditPaste)
            {
                OnEditPaste();
            }
            else if (sender == menuEditClear)
            {
                OnEditDelete();
            }
            else if (sender == menuEditSelectAll)
            {
                OnEditSelectAll();
            }
            else if (sender == menuEditSelect)
            {
                OnEditSelect();
            }
        }

        /// <summary>
        /// 「表示」メニューの項目がクリックされたとき
        /// (ステータスバーのズームボタン、Ctrl+テンキー0 からも呼ばれます。e は null のことがあります)
        /// </summary>
        private void menuView_ItemClicked(object sender, EventArgs e)
        {
            // ツールバー・ステータスバー：表示状態はユーザ設定にも記録します。
            if (sender == menuViewToolBarMain)
            {
                mainToolStrip.Visible = !mainToolStrip.Visible;
                UserSettings.Current.ToolbarMainVisible = mainToolStrip.Visible;
            }
            else if (sender == menuViewToolBarImport)
            {
                importToolStrip.Visible = !importToolStrip.Visible;
                UserSettings.Current.ToolbarImportVisible = importToolStrip.Visible;
            }
            else if (sender == menuViewToolBarLayout)
            {
                layoutToolStrip.Visible = !layoutToolStrip.Visible;
                UserSettings.Current.ToolbarLayoutVisible = layoutToolStrip.Visible;
            }
            else if (sender == menuViewStatusBar)
            {
                statusStrip.Visible = !statusStrip.Visible;
                UserSettings.Current.StatusBarVisible = statusStrip.Visible;
            }
            // ルーラー
            else if (sender == menuViewRuler)
            {
                RulerVisible = !RulerVisible;
            }
            // 補助線
            else if (sender == menuViewGuideVisible)
            {
                GuideVisible = !GuideVisible;
            }
            else if (sender == menuViewGuideSnap)
            {
                GuideSnap = !GuideSnap;
            }
            else if (sender == menuViewGuideAddH)
            {
                _toolManager.GuideAdd(true, false);
            }
            else if (sender == menuViewGuideAddV)
            {
                _toolManager.GuideAdd(false, true);
            }
            else if (sender == menuViewGuideClear)
            {
                _toolManager.GuideClear(true);
            }
            // グリッド
            else if (sender == menuViewGridVisible)
            {
                GridVisible = !GridVisible;
            }
            else if (sender == menuViewGridSnap)
            {
                GridSnap = !GridSnap;
            }
            // ズーム
            else if (sender == menuViewZoomFitWidth)
            {
                ZoomType = ZoomType.FitWidth;
            }
            else if (sender == menuViewZoomFitHeight)
            {
                ZoomType = ZoomType.FitHeight;
            }
            else if (sender == menuViewZoomFitBoth)
            {
                ZoomType = ZoomType.FitBoth;
            }
            // シートビュー／ラベルビュー切替
            else if (sender == menuViewSheetView)
            {
                ChangeSheetView();
            }
            else
            {
                // 倍率指定のズーム項目は Tag に倍率(%)を持っています。
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                // Only items in the zoom submenu are taken as ratio items. Any other item reaching
                // this branch is ignored even if it has a Tag.
                if (item != null && item.Tag != null && menuViewZoom.DropDownItems.Contains(item))
                {
                    double ratio;
                    // A Tag that does not parse as a number leaves the zoom unchanged. For
                    // example, a Tag of "150" sets ZoomRatio to 150.
                    if (double.TryParse(item.Tag.ToString(), out ratio))
                    {
                        ZoomRatio = ratio;
                    }
                }
            }
        }

        /// <summary>
        /// 「挿入」メニューの項目がクリックされたとき
        /// </summary>
        private void menuImport_ItemClicked(object sender, EventArgs e)
        {
            if (sender == menuImportText)
            {
                // Frame tools receive the list from GetFrameToolParam, and the OpenType text tool
                // also gets _otfSup. Numbering receives _framePages, and figure tools receive
                // null.
                SetTool(ToolEvent.ImportText, GetFrameToolParam(false));
            }
            else if (sender == menuImportOtfText)
            {
                SetTool(ToolEvent.ImportOtfText, GetFrameToolParam(true));
            }
            else if (sender == menuImportNumber)
            {
                SetTool(ToolEvent.ImportNumber, _framePages);
            }
            else if (sender == menuImportImage)
            {
                SetTool(ToolEvent.ImportImage, GetFrameToolParam(false));
            }
            else if (sender == menuImportTable)
            {
                SetTool(ToolEvent.ImportTable, GetFrameToolParam(false));
            }
            else if (sender == menuImportFigureLine)
            {
                SetTool(ToolEvent.ImportLine, null);
            }
            else if (sender == menuImportFigureEllipse)
            {
                SetTool(ToolEvent.ImportEllipse, null);
            }
            else if (sender == menuImportFigureRectangle)
            {
                SetTool(ToolEvent.ImportRect, null);
            }
            else if (sender == menuImportFigurePolygon)
            {
                SetTool(ToolEvent.ImportPolygon, null);
            }
            else if (sender == menuImportFigureArc)
            {
                SetTool(ToolEvent.ImportArc, null);
            }
            else if (sender == menuImportFigurePolyLine)
            {
                SetTool(ToolEvent.ImportPolyLine, null);
            }
            else if (sender == menuImportFigureFreeLine)
            {
                SetTool(ToolEvent.ImportFreeLine, null);
            }
            else if (sender == menuImportFigurePolyBezier)
            {
                SetTool(ToolEvent.ImportBezier, null);
            }
            else if (sender == menuImportBarcodeCFT)
            {
                SetTool(ToolEvent.ImportBarcodeCFT, GetFrameToolParam(false));
            }
            else if (sender == menuImportBarcodeGS1)
            {
                SetTool(ToolEvent.ImportBarcodeGS1, GetFrameToolParam(false));
            }
            else if (sender == menuImportBarcodeAd)
            {
                SetTool(ToolEvent.ImportBarcodeAd, GetFrameToolParam(false));
            }
            else if (sender == menuImportBackGround)
            {
                SetTool(ToolEvent.ImportBackGround, null);
            }
        }

        /// <summary>
        /// 「配置」メニューの項目がクリックされたとき
        /// (ページの右クリックメニューからも PerformClick で呼ばれます)
        /// </summary>
        private void menuLayout_ItemClicked(object sender, EventArgs e)
        {
            // 重なり順
            if (sender == menuLayoutZOrderFront)
            {
                OnLayoutZOrderFront();
            }
            else if (sender == menuLayoutZOrderForward)
            {
                OnLayoutZOrderForward();
            }
            else if (sender == menuLayoutZOrderBackward)
            {
                OnLayoutZOrderBackward();
            }
            else if (sender == menuLayoutZOrderBack)
            {
                OnLayoutZOrderBack();
            }
            // 回転・反転
            else if (sender == menuLayoutRotateRight)
            {
                OnLayoutRotateRight();
            }
            else if (sender == menuLayoutRotateLeft)
            {
                OnLayoutRotateLeft();
            }
            else if (sender == menuLayoutRotateCancel)
            {
                OnLayoutRotateCancel();
            }
            else if (sender == menuLayoutFlipX)
            {
                OnLayoutFlipX();
            }
            else if (sender == menuLayoutFlipY)
            {
                OnLayoutFlipY();
            }
            // 中央
            else if (sender == menuLayoutCenterX)
            {
                OnLayoutCenterX();
            }
            else if (sender == menuLayoutCenterY)
            {
                OnLayoutCenterY();
            }
            else if (sender == menuLayoutCenterXY)
            {
                OnLayoutCenterXY();
            }
            // 整列・均等
            else if (sender == menuLayoutMoveLeft)
            {
                OnLayoutMoveLeft();
            }
            else if (sender == menuLayoutMoveCenter)
            {
                OnLayoutMoveCenter();
            }
            else if (sender == menuLayoutMoveRight)
            {
                OnLayoutMoveRight();
            }
            else if (sender == menuLayoutMoveSpaceX)
            {
                OnLayoutMoveSpaceX();
            }
            else if (sender == menuLayoutMoveTop)
            {
                OnLayoutMoveTop();
            }
            else if (sender == menuLayoutMoveMiddle)
            {
                OnLayoutMoveMiddle();
            }
            else if (sender == menuLayoutMoveBottom)
            {
                OnLayoutMoveBottom();
            }
            else if (sender == menuLayoutMoveSpaceY)
            {
                OnLayoutMoveSpaceY();
            }
            // グループ
            else if (sender == menuLayoutGroup)
            {
                OnLayoutGroup();
            }
            else if (sender == menuLayoutUngroup)
            {
                OnLayoutUngroup();
            }
            else if (sender == menuLayoutRegroup)
            {
                OnLayoutRegroup();
            }
            // ロック
            else if (sender == menuLayoutLockPosition)
            {
                OnLayoutLockPosition();
            }
            else if (sender == menuLayoutLock)
            {
                OnLayoutLock();
            }
            else if (sender == menuLayoutUnlock)
            {
                OnLayoutUnlock();
            }
        }

        /// <summary>
        /// 「設定」メニューの項目がクリックされたとき
        /// </summary>
        private void menuSettings_ItemClicked(object sender, EventArgs e)
        {
            if (sender == menuSettingsEnvironment)
            {
                OnSettingsEnvironment();
            }
            else if (sender == menuSettingsPalette)
            {
                OnSettingsPalette();
            }
        }

        /// <summary>
        /// 「ヘルプ」メニューの項目がクリックされたとき
        /// </summary>
        private void menuHelp_ItemClicked(object sender, EventArgs e)
        {
            if (sender == menuHelpTopics)
            {
                OnHelpTopics();
            }
            else if (sender == menuHelpAbout)
            {
                OnHelpAbout();
            }
        }

        /// <summary>
        /// メイン・配置・挿入の３つのツールバーのボタンがクリックされたとき
        /// </summary>
        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;

            //--------------------------------------------------
            // メインツールバー：ファイル操作はファイルメニューと同じ処理を通します。
            //--------------------------------------------------
            if (item == toolFileNew)
            {
                // File buttons pass the matching menu item as the sender, so the toolbar and the
                // menu run through the same dispatch.
                menuFile_ItemClicked(menuFileNew, e);
            }
            else if (item == toolFileOpen)
            {
                menuFile_ItemClicked(menuFileOpen, e);
            }
            else if (item == toolFileSave)
            {
                menuFile_ItemClicked(menuFileSave, e);
            }
            else if (item == toolFilePrint)
            {
                menuFile_ItemClicked(menuFilePrint, e);
            }
            else if (item == toolFilePreview)
            {
                menuFile_ItemClicked(menuFilePrintPreview, e);
            }
            else if (item == toolEditUndo)
            {
                OnEditUndo();
            }
            else if (item == toolEditRedo)
            {
                OnEditRedo();
            }
            else if (item == toolEditCut)
            {
                OnEditCut();
            }
            else if (item == toolEditCopy)
            {
                OnEditCopy();
            }
            else if (item == toolEditPaste)
            {
                OnEditPaste();
            }
            else if (item == toolViewSheetView)
            {
                ChangeSheetView();
            }
            else if (item == toolViewFitAll)
            {
                ZoomType = ZoomType.FitBoth;
            }
            else if (item == toolViewEnlarge)
            {
                // Enlarge and reduce change the zoom by one step in each direction.
                IncrementZoomRatio(1);
            }
            else if (item == toolViewReduce)
            {
                DecrementZoomRatio(1);
            }

            //--------------------------------------------------
            // 配置ツールバー
            //--------------------------------------------------
            else if (item == toolSelectContain)
            {
                // True selects only parts fully inside the drag rectangle; false also selects
                // parts that merely touch it.
                _toolManager.IsSelectContain = true;
            }
            else if (item == toolSelectIntersect)
            {
                _toolManager.IsSelectContain = false;
            }
            else if (item == toolLayoutZOrderFront)
            {
                OnLayoutZOrderFront();
            }
            else if (item == toolLayoutZOrderForward)
            {
                OnLayoutZOrderForward();
            }
            else if (item == toolLayoutZOrderBackward)
            {
                OnLayoutZOrderBackward();
            }
            else if (item == toolLayoutZOrderBack)
            {
                OnLayoutZOrderBack();
            }
            else if (item == toolLayoutCenterX)
            {
                OnLayoutCenterX();
            }
            else if (item == toolLayoutCenterY)
            {
                OnLayoutCenterY();
            }
            else if (item == toolLayoutCenterXY)
            {
                OnLayoutCenterXY();
            }
            else if (item == toolLayoutMoveLeft)
            {
                OnLayoutMoveLeft();
            }
            else if (item == toolLayoutMoveCenter)
            {
                OnLayoutMoveCenter();
            }
            else if (item == toolLayoutMoveRight)
            {
                OnLayoutMoveRight();
            }
            else if (item == toolLayoutMoveSpaceX)
            {
                OnLayoutMoveSpaceX();
            }
            else if (item == toolLayoutMoveTop)
            {
                OnLayoutMoveTop();
            }
            else if (item == toolLayoutMoveMiddle)
            {
                OnLayoutMoveMiddle();
            }
            else if (item == toolLayoutMoveBottom)
            {
                OnLayoutMoveBottom();
            }
            else if (item == toolLayoutMoveSpaceY)
            {
                OnLayoutMoveSpaceY();
            }
            else if (item == toolLayoutGroup)
            {
                OnLayoutGroup();
            }
            else if (item == toolLayoutUngroup)
            {
                OnLayoutUngroup();
            }
            else if (item == toolLayoutLock)
            {
                OnLayoutLock();
            }
            else if (item == toolLayoutUnlock)
            {
                OnLayoutUnlock();
            }
            else if (item == toolLayoutLockPosition)
            {
                OnLayoutLockPosition();
            }

            //--------------------------------------------------
            // 挿入ツールバー
            //--------------------------------------------------
            else if (item == toolSelect)
            {
                OnEditSelect();
            }
            else if (item == toolText)
            {
                SetTool(ToolEvent.ImportText, GetFrameToolParam(false));
            }
            else if (item == toolOtfText)
            {
                SetTool(ToolEvent.ImportOtfText, GetFrameToolParam(true));
            }
            else if (item == toolTypeAlign)
            {
                SetTool(ToolEvent.ImportTypeAlign, null);
            }
            else if (item == toolNumbering || item == toolNumber)
            {
                // Both numbering buttons start the same tool with the same parameter.
                SetTool(ToolEvent.ImportNumber, _framePages);
            }
            else if (item == toolNumberBarcode)
            {
                SetTool(ToolEvent.ImportNumberBarcode, _framePages);
            }
            else if (item == toolImage)
            {
                SetTool(ToolEvent.ImportImage, GetFrameToolParam(false));
            }
            else if (item == toolBarcode)
            {
                SetTool(ToolEvent.ImportBarcode, GetFrameToolParam(false));
            }
            else if (item == toolDate)
            {
                SetTool(ToolEvent.ImportDate, GetFrameToolParam(false));
            }
            else if (item == toolTable)
            {
                SetTool(ToolEvent.ImportTable, GetFrameToolParam(false));
            }
            else if (item == toolLine)
            {
                SetTool(ToolEvent.ImportLine, null);
            }
            else if (item == toolEllipse)
            {
                SetTool(ToolEvent.ImportEllipse, null);
            }
            else if (item == toolRect)
            {
                SetTool(ToolEvent.ImportRect, null);
            }
            else if (item == toolPolygon)
            {
                SetTool(ToolEvent.ImportPolygon, null);
            }
            else if (item == toolArc)
            {
                SetTool(ToolEvent.ImportArc, null);
            }
            else if (item == toolPolyLine)
            {
                SetTool(ToolEvent.ImportPolyLine, null);
            }
            else if (item == toolFreeLine)
            {
                SetTool(ToolEvent.ImportFreeLine, null);
            }
            else if (item == toolBezier)
            {
                SetTool(ToolEvent.ImportBezier, null);
            }
            else if (item == toolBarcodeCFT)
            {
                SetTool(ToolEvent.ImportBarcodeCFT, GetFrameToolParam(false));
            }
            else if (item == toolBarcodeGS1)
            {
                SetTool(ToolEvent.ImportBarcodeGS1, GetFrameToolParam(false));
            }
            else if (item == toolBarcodeAd)
            {
                SetTool(ToolEvent.ImportBarcodeAd, GetFrameToolParam(false));
            }
            else if (item == toolBackGround)
            {
                SetTool(ToolEvent.ImportBackGround, null);
            }
            // toolStripNumeric と toolStripQueryOff はそれぞれ自身のイベントで処理します。
        }

        /// <summary>
        /// タブの右クリックメニューの項目がクリックされたとき
        /// </summary>
        private void tabContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // メニューを閉じてからダイアログなどを表示します。
            tabContextMenuStrip.Close();

            if (e.ClickedItem == menuTabInsert)
            {
                FormTabInsert();
            }
            else if (e.ClickedItem == menuTabRename)
            {
                FormTabRename();
            }
            else if (e.ClickedItem == menuTabRemove)
            {
                FormTabDelete();
            }
            else if (e.ClickedItem == menuTabCopy)
            {
                FormTabCopy();
            }
            // copyMoveToolStripMenuItem は自身の Click(copyMoveToolStripMenuItem_Click)で処理します。
        }

        /// <summary>
        /// タブの右クリックメニューが開かれるとき
        /// </summary>
        private void tabContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // ドキュメントが無いとき、権限管理で制限されているときは開きません。
            if (_document == null || tabControl.TabCount == 0)
            {
                e.Cancel = true;
                return;
            }
            if (Program.pType == PRODUCT_TYPE.CARD_SE
                && _document.Authority.ManagementMode
                && !_document.Authority.IsAuthorityManagement)
            {
                e.Cancel = true;
                return;
            }
            TabPageMenuEnable();
        }

        /// <summary>
        /// 選択タブが変わったとき
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActivateViewHost();
            TabPageMenuEnable();
        }

        /// <summary>
        /// ステータスバーのズームボタンの項目がクリックされたとき
        /// (各項目の Tag に「表示」-「ズーム」の対応するメニュー項目が入っています)
        /// </summary>
        private void zoomDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a menu item in their Tag are ignored.
            ToolStripMenuItem menuItem = e.ClickedItem.Tag as ToolStripMenuItem;
            if (menuItem != null)
            {
                // EventArgs.Empty is passed, since menuView_ItemClicked reads only the sender.
                menuView_ItemClicked(menuItem, EventArgs.Empty);
            }
        }

        /// <summary>
        /// データフレームを生成するツールに渡すパラメータ(フレームテーブル、名前バランス表[、OTF])を作成します。
        /// </summary>
        /// <param name="otf">OpenType テキストのとき true</param>
        private List<object> GetFrameToolParam(bool otf)
        {
            // Tools read these by position: frame table first, name balance table second, and the
            // OpenType support object third when present. Keep this order.
            List<object> param = new List<object>();
            param.Add(_frameTable);
            param.Add(_nameBalanceTable);
            if (otf)
            {
                param.Add(_otfSup);
            }
            return param;
        }

        /// <summary>
        /// シートビューとラベルビューを切り替えます。
        /// </summary>
        private void ChangeSheetView()
        {
            if (ActiveViewHost == null)
            {
                return;
            }
            // The edit-state handler is called directly so the screen reflects the new view mode
            // right away.
            _toolManager.IsSheet = !_toolManager.IsSheet;
            toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 環境設定
        /// </summary>
        private void OnSettingsEnvironment()
        {
            if (EvvoDex.Template.EnvironmentSettings.EnvironmentSettingsDialog.Execute(this))
            {
                // データベースの参照(内部/外部)のメニュー、画質のチェック、枠だけ・余白の表示
                ChangeDBRefrectionMenu();
                // The quick-display item is checked only when thumbnail quality is Low.
                quicklyMenuToolStripMenuItem.Checked = UserSettings.Current.ImageQuality == ThumbnailQuality.Low;
                this.Refresh();
            }
        }

        /// <summary>
        /// パレットの表示
        /// </summary>
        private void OnSettingsPalette()
        {
            ColorPalette.EditPalette(this);
        }

        /// <summary>
        /// ヘルプの表示
        /// </summary>
        private void OnHelpTopics()
        {
            EvvoDex.Template.EnvironmentSettings.HelpTopics.Show(this);
        }

        /// <summary>
        /// バージョン情報の表示
        /// </summary>
        private void OnHelpAbout()
        {
            string message = string.Format("{0}{1}バージョン {2}", UtilityResource.GetProductName(), Environment.NewLine, Application.ProductVersion);
            MessageBox.Show(this, message, "バージョン情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region ファイル

        /// <summary>
        /// 新しい空のドキュメントを作成し、タブに表示します。
        /// </summary>
        protected virtual void OnFileNew()
        {
            // 編集中のドキュメントはバインダに保存しておきます(ドキュメントの切り替え用)。
            if (_document != null)
            {
                // Empty parts are removed before the copy is stored, so the copy kept in the
                // binder has none.
                bool roleCheck = true;
                _toolManager.DeleteEmptyParts(ref roleCheck);
                ChangeDocNeedBackUp();
                // A clone is stored so later edits to the new document cannot change the binder's
                // copy.
                binder.AddDoc(_document.Clone());

                // 名前の無いドキュメントは一つだけ保持されるので、変更がある場合は保存を確認します。
                Document noNameDoc = binder.GetNewRegistDoc();
                if (noNameDoc != null && IsEdit(noNameDoc))
                {
                    // Cancelling leaves the current document in place, and no new document is
                    // created.
                    if (!SaveCheck(noNameDoc))
                    {
                        return;
                    }
                }
            }

            // Old tabs and views are torn down before the new document is built.
            ResetDocument();

            Document document = new Document();
            document.Name = GetNewDocumentName();
            string currentDir = SetCurrentDir();
            // Falls back to the process's current directory when SetCurrentDir gives an empty
            // string.
            document.SysCurrentPath = string.IsNullOrEmpty(currentDir) ? Environment.CurrentDirectory : currentDir;

            // 最初のフォーム(名刺は表面)
            Page page = new Page();
            // Card products name the first form after the front side. Other products number it,
            // starting from 1.
            page.Name = (Program.pType == PRODUCT_TYPE.CARD_SE || Program.pType == PRODUCT_TYPE.CARD_LITE)
                ? Resources.SurfaceFormName
                : GetPageName(1);
            // Id "0" is the smallest ID, the same one GetFormID would give for an empty form list.
            page.Id = "0";
            document.Pages.Add(page);

            // 新しいドキュメントの印刷解像度(読み込んだドキュメントは読み込み時に設定されます)
            Program.SetResulution(double.Parse(document.DocEnv.Resulution));

            // Assigned before the steps below, which read settings from _document.
            _document = document;

            // データベース・差込レコード
            DBInitialize();
            SetTable(new FrameTable());
            ChangeNumericMax();
            // The record number shown is 1-based, while realIndex is 0-based; both point at the
            // first record.
            toolStripNumeric.Value = 1;
            AppShareCommand.realIndex = 0;
            AppShareCommand.dbTable = _frameTable.DataTable;

            // カラーテーブル・印刷設定
            ResetColorTable();
            // basePrintSetting is the document's own PrintInfoTemp object and is shared with the
            // data window and print manager. PrintSettingOrig is a clone, so changes to the
            // working settings leave it as loaded.
            basePrintSetting = _document.PrintInfoTemp;
            PrintSettingOrig = _document.PrintInfoOrig.Clone();
            _dataWindow.PrintInfo = basePrintSetting;
            _printManager.PrintCustomInfo = basePrintSetting;

            // 補助線はユーザ設定を引き継ぎます。
            GuidBarReset(false);
            // A new document takes its guide settings from the user settings instead of keeping
            // its own defaults.
            _document.GuideVisible = UserSettings.Current.GuideVisible;
            _document.GuideSnap = UserSettings.Current.GuideSnap;
            _document.GuideStyle = UserSettings.Current.GuideStyle;
            _document.GuideColor = UserSettings.Current.GuideColor;

            AppShareCommand.activeDoc = _document;
            AppShareCommand.nowDoc = _document;

            SetTitle();
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                ISDDocAttrib();
            }
            // Tabs are rebuilt from scratch. Modified flags are cleared only after that, so the
            // setup does not count as an edit.
            SetTab(true);
            ResetUndoRedo();
            InitModified();

            // The new document is registered in the binder as a clone, like any document being
            // switched away from.
            binder.AddDoc(_document.Clone());
            DocItemUpdate(_document);
            ChangeCtrlEnableForDBType();
        }

        /// <summary>
        /// ドキュメントを開きます(ファイル選択ダイアログ)。
        /// </summary>
        protected virtual void OnFileOpen()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = string.IsNullOrEmpty(Resources.DialogOpenDocumentTitle) ? "開く" : Resources.DialogOpenDocumentTitle;
                dialog.Filter = Files.GetOpenFilter();
                dialog.CheckFileExists = true;
                dialog.Multiselect = false;
                if (_document != null && !string.IsNullOrEmpty(_document.PathName))
                {
                    // The dialog opens in the folder of the current document when it has been
                    // saved.
                    dialog.InitialDirectory = Path.GetDirectoryName(_document.PathName);
                }
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                OpenDocumentFile(dialog.FileName);
            }
        }

        /// <summary>
        /// ドキュメントを上書き保存します。
        /// </summary>
        /// <returns>保存した場合 true</returns>
        protected virtual bool OnFileSave(DOC_TYPE docType)
        {
            if (_document == null)
            {
                return false;
            }

            // 保存先が無い(新規)、または読み取り専用のドキュメントは名前を付けて保存します。
            if (string.IsNullOrEmpty(_document.PathName) || Path.GetExtension(_document.PathName) == string.Empty)
            {
                return OnFileSaveAs(docType);
            }
            if (_document.ReadOnly)
            {
                // A read-only document is always saved as a copy under a new name.
                return OnFileSaveAs(DOC_TYPE.COPY_SE);
            }
            return SaveDocument(_document.PathName, docType);
        }

        /// <summary>
        /// ドキュメントに名前を付けて保存します。
        /// </summary>
        /// <returns>保存した場合 true</returns>
        protected virtual bool OnFileSaveAs(DOC_TYPE docType)
        {
            if (_document == null)
            {
                return false;
            }

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = string.IsNullOrEmpty(Resources.DialogSaveDocumentTitle) ? "名前を付けて保存" : Resources.DialogSaveDocumentTitle;
                dialog.Filter = Files.GetSaveFilter();
                // DefaultExt expects no leading dot; for example ".EVD" becomes "evd".
                dialog.DefaultExt = Files.GetDocExtension().TrimStart('.').ToLower();
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                // GetDocumentName returns the name without an extension; AddExtension supplies it.
                dialog.FileName = GetDocumentName(_document);
                if (!string.IsNullOrEmpty(_document.PathName) && Path.GetExtension(_document.PathName) != string.Empty)
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(_document.PathName);
                }
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }

                // Made absolute so it compares correctly with paths held in the binder.
                string path = Path.GetFullPath(dialog.FileName);
                // 別に開いているドキュメントのファイルには保存できません。
                Document openDoc = binder.GetDoc(path);
                binder.ActivePath = _document.PathName;
                // Saving onto the file of another open document is refused. Saving onto this
                // document's own file is allowed.
                if (openDoc != null && !IsSamePath(path, _document.PathName))
                {
                    MessageBox.Show(this, path + Environment.NewLine + "は別のドキュメントとして開かれているため、保存できません。",
                        Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return SaveDocument(path, docType);
            }
        }

        /// <summary>
        /// 現在のドキュメントを指定されたパスに保存し、保存先をドキュメントのパスにします。
        /// 読み取り専用のドキュメント(COPY_SE)は元のファイルには触れず、新しいファイルを複製として保存します。
        /// </summary>
        /// <param name="path">保存先</param>
        /// <param name="docType">保存の種類</param>
        /// <returns>保存した場合 true</returns>
        private bool SaveDocument(string path, DOC_TYPE docType)
        {
            bool roleCheck = true;
            _toolManager.DeleteEmptyParts(ref roleCheck);
            ChangeDocNeedBackUp();

            string oldPath = _document.PathName;
            bool samePath = IsSamePath(path, oldPath);
            // Either an explicit copy or a read-only document is saved as a copy.
            bool copy = docType == DOC_TYPE.COPY_SE || _document.ReadOnly;
            if (copy && samePath)
            {
                // 読み取り専用のファイルには上書きしません。
                return OnFileSaveAs(DOC_TYPE.COPY_SE);
            }

            // 開いている間ファイルに付けている読み取り専用属性を、書き込みの間だけ外します。
            if (samePath)
            {
                // This program marks a document's file read-only while it is open, so the mark is
                // removed for the duration of the write.
                SetReadOnlyAttribute(path, false);
            }
            else if (File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Another file carrying the read-only attribute is refused, because it may be open
                // in another instance.
                MessageBox.Show(this, path + Environment.NewLine + "は読み取り専用のため、保存できません。",
                    Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The product code is set before writing, so it is stored in the file.
            _document.SetProductCord();
            bool readOnly = _document.ReadOnly;
            // The flag is cleared for the write. It is restored only if the write fails; after a
            // successful save the document is writable at its path.
            _document.ReadOnly = false;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            bool saved;
            try
            {
                saved = Files.SaveDocumentFile(path, _document);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
            if (!saved)
            {
                // On failure, both the flag and this file's read-only mark go back to how they
                // were before the write.
                _document.ReadOnly = readOnly;
                if (samePath)
                {
                    SetReadOnlyAttribute(path, true);
                }
                return false;
            }

            // 元のファイル(自分が開いていたもの)の属性を戻し、保存先を開いている状態にします。
            if (!samePath && !copy)
            {
                // A plain move to another path releases the file this document had open. A copy
                // leaves that file's attribute as it was.
                ReadAttribCancellation(_document);
            }
            // The saved file is now the open one, so it gets the same read-only mark an opened
            // file gets.
            SetReadOnlyAttribute(path, true);

            _document.PathName = path;
            _document.Name = Path.GetFileName(path);
            InitModified();
            if (!samePath)
            {
                // The binder entry kept under the old path is replaced. If there is none, the
                // document is added instead.
                if (!binder.ReplaceDoc(_document.Clone(), oldPath))
                {
                    binder.AddDoc(_document.Clone());
                }
            }
            binder.AddDoc(_document.Clone());
            binder.ActivePath = path;

            SetCurrentDirectoryByDocPath(path);
            // Read after SetCurrentDirectoryByDocPath. If that could not change the directory, the
            // previous current directory is kept.
            _document.SysCurrentPath = Environment.CurrentDirectory;
            UpdateRecentFiles(path);
            DocItemUpdate(_document);
            SetTitle();
            return true;
        }

        /// <summary>
        /// 二つのパスが同じファイルを指すかどうか
        /// </summary>
        private static bool IsSamePath(string path1, string path2)
        {
            // An empty path never matches, so unsaved documents are never treated as the same
            // file.
            if (string.IsNullOrEmpty(path1) || string.IsNullOrEmpty(path2))
            {
                return false;
            }
            try
            {
                // Both paths are made absolute and compared without regard to case. For example,
                // "dir\..\A.doc" and "a.doc" match when resolved from the same folder. A path that
                // cannot be resolved counts as different.
                return string.Equals(Path.GetFullPath(path1), Path.GetFullPath(path2), StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 開いているドキュメントのファイルに読み取り専用属性を付けます(他の起動からは読み取り専用で開かれます)。
        /// </summary>
        private static void SetReadOnlyAttribute(string path, bool readOnly)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return;
                }
                FileAttributes attributes = File.GetAttributes(path);
                // Only the ReadOnly bit is changed; all other attributes are kept.
                File.SetAttributes(path, readOnly ? attributes | FileAttributes.ReadOnly : attributes & ~FileAttributes.ReadOnly);
            }
            catch (Exception except)
            {
                // Failures are logged and never thrown, so saving and opening continue.
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm::SetReadOnlyAttribute() catch Exception, msg:\"{0}\"", except.Message);
            }
        }

        /// <summary>
        /// 印刷します。
        /// </summary>
        protected virtual void OnFilePrint(PrintMaterial material)
        {
            if (_document == null || _printManager == null)
            {
                return;
            }
            if (material == null)
            {
                // A null material prints with default settings.
                material = new PrintMaterial();
            }
            material.Type = PrintType.Print;
            // 印刷はデータウィンドウの表のすべてのレコードから、ダイアログで選んだレコードを印刷します。
            FrameTable table = _dataWindow.Table;
            _printManager.FdWindow = _dataWindow;
            _printManager.FrameTable = table;
            _printManager.PreviewRemoveCount = 0;
            _printManager.ActivePaper = ActiveViewHost != null ? ActiveViewHost.Page.Paper : _document.Pages[0].Paper;
            _printManager.DocumentName = _document.Name;
            // The copy counts are copied into a new list, so the print manager cannot change the
            // data window's list.
            _printManager.PrintCustomInfo.CopiesTemp = _dataWindow.PrintInfo == null ? new List<int>() : new List<int>(_dataWindow.PrintInfo.CopiesTemp);
            List<bool> printReqList = new List<bool>();
            for (int i = 0; i < _document.Pages.Count; i++)
            {
                // 印刷する帳票の指定がなければ、すべての帳票を印刷します。
                _document.Pages[i].BPrint = material.TargetPages.Count == 0 || material.TargetPages.Contains(i);
                _document.Pages[i].NextPrint = false;
                printReqList.Add(_document.Pages[i].BPrint);
            }
            // With no tab selected, the first form is treated as current.
            int curPageIndex = tabControl.SelectedIndex < 0 ? 0 : tabControl.SelectedIndex;
            try
            {
                _printManager.DoPrint(_document, table, table, printReqList, _printManager.PrintOption, curPageIndex, _dataWindow.ColmunsName, _document, material);
            }
            catch (Exception except)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm::OnFilePrint() catch Exception, msg:\"{0}\"", except.Message);
                MessageBox.Show(this, Resources.PrintError, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // 印刷した履歴を履歴ファイルに足します。
                HistoryAdder added = _printManager.History;
                if (added != null && added.HistoryAdderCollection.Count > 0)
                {
                    try
                    {
                        historyIO.Setting = commonSetting;
                        // A missing or unreadable history gives null, and an empty history is used
                        // in its place.
                        PrintHistory saved = historyIO.Deserialize(string.Empty) ?? new HistoryAdder();
                        // 履歴ファイルの履歴(書き出しと月ごとの保存が読む一覧)に足します。
                        saved.MargeCollection(added.HistoryAdderCollection);
                        historyIO.IoHistory = saved;
                        historyIO.Selealize(string.Empty, FileMode.Create);
                        // Cleared only after a successful write, so the same entries are not added
                        // twice on the next print.
                        added.ClearHistory();
                    }
                    catch (Exception except)
                    {
                        CreateDebug.WriteLine(TraceLevel.Error, "MainForm::OnFilePrint() history, msg:\"{0}\"", except.Message);
                    }
                }
                // Runs even when printing threw, so the forms never stay limited to one print
                // job's selection.
                ResetPagesPrint();
            }
        }

        /// <summary>
        /// 印刷プレビューを表示します。
        /// </summary>
        protected virtual void OnFilePrintPreview(PrintMaterial material)
        {
            // Unlike OnFilePrint, a null material makes preview do nothing.
            if (_document == null || _printManager == null || material == null)
            {
                return;
            }
            material.Type = PrintType.Preview;
            if (material.From == PreviewFrom.Main)
            {
                // The record box is 1-based, while the preview index is 0-based and clamped at 0.
                AppShareCommand.currentPreviewIndex = Math.Max(0, (int)toolStripNumeric.Value - 1);
            }
            SetPaperType(material);
            // 表の写しからプレビューするレコードだけを残します。
            FrameTable previewFrame = SetTableInfo(material);
            MakePreviewTable(material, previewFrame);
            PaperSizeSetting();
            _printManager.FdWindow = _dataWindow;
            _printManager.DocumentName = _document.Name;
            if (material.TargetPages.Count == 0)
            {
                // An empty page list is filled by CheckFormNum before the front/back rule below is
                // applied.
                CheckFormNum(material.TargetPages);
            }
            // カードの表裏（CARD_FORM_SELECT）で帳票を選びます。
            if (material.CardSelect == CARD_FORM_SELECT.DUPLEX && _document.Pages.Count > 1 && material.From != PreviewFrom.PrintDlg)
            {
                material.TargetPages = new List<int>();
                CheckFormNum(material.TargetPages);
            }
            else if (material.CardSelect == CARD_FORM_SELECT.BACK && _document.Pages.Count > 1)
            {
                // Back side only: form index 1, the second form.
                material.TargetPages = new List<int>(new int[] { 1 });
            }
            List<bool> printReqList = new List<bool>();
            for (int i = 0; i < _document.Pages.Count; i++)
            {
                printReqList.Add(material.TargetPages.Contains(i));
            }
            int curPageIndex = tabControl.SelectedIndex < 0 ? 0 : tabControl.SelectedIndex;
            // Close is the default, so a preview that throws never goes on to printing.
            PreviewEnd end = PreviewEnd.Close;
            try
            {
                end = _printManager.DoPrintPreview(_document, previewFrame, previewFrame, printReqList, _printManager.PrintOption, curPageIndex, this, material);
            }
            catch (Exception except)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm::OnFilePrintPreview() catch Exception, msg:\"{0}\"", except.Message);
                MessageBox.Show(this, Resources.PrintError, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                _printManager.FrameTable = _dataWindow.Table;
                _printManager.PreviewRemoveCount = 0;
                ResetPagesPrint();
                // SetTableInfo がプレビューのために 0 にしたレコードを、レコードの指定に戻します。
                AppShareCommand.realIndex = Math.Max(0, (int)toolStripNumeric.Value - 1);
            }
            // プレビューの印刷ボタンで印刷へ進みます。
            if (end == PreviewEnd.Print)
            {
                // Printing from the preview starts with a new material, so every form and the
                // print dialog's own record choice apply.
                this.OnFilePrint(new PrintMaterial());
            }
        }

        /// <summary>
        /// 印刷・プレビューの後、すべての帳票を印刷する状態に戻します。
        /// </summary>
        private void ResetPagesPrint()
        {
            foreach (Page page in _document.Pages)
            {
                page.BPrint = true;
                page.NextPrint = false;
            }
        }

        /// <summary>
        /// 印刷ダイアログからプレビューが要求されたとき
        /// </summary>
        private void _printManager_DoPreview(object sender, EventArgs e)
        {
            // 印刷ダイアログで選んだレコードと帳票をプレビューします。
            PrintMaterial material = new PrintMaterial();
            material.From = PreviewFrom.PrintDlg;
            material.Type = PrintType.Preview;
            // A PrintPerFormat of 1 orders output by record; any other value orders it by form.
            material.PrintTurn = _printManager.PrintCustomInfo.PrintPerFormat == 1 ? Document.PRINT_TURN_TYPE.PER_RECORD : Document.PRINT_TURN_TYPE.PER_FORM;
            List<int> records = new List<int>();
            // The chosen records are used only when the selection box is checked and a list
            // exists. Otherwise every row is previewed, from 0 to the row count minus 1.
            if (_printManager.VariableIndexList != null && _printManager.PrintCustomInfo.RecordSelectCheckState)
            {
                records.AddRange(_printManager.VariableIndexList);
            }
            else
            {
                for (int i = 0; i < _dataWindow.GetRowCount(); i++)
                {
                    records.Add(i);
                }
            }
            material.RecordIndex = records;
            List<int> forms = new List<int>();
            for (int i = 0; i < _document.Pages.Count; i++)
            {
                if (_document.Pages[i].BPrint)
                {
                    forms.Add(i);
                }
            }
            material.TargetPages = forms;
            // The record limit equals the number of records chosen above.
            material.DbRecordMax = records.Count;
            this.OnFilePrintPreview(material);
        }

        /// <summary>
        /// 指定されたファイルを開きます。
        /// </summary>
        /// <param name="path">開くファイルへのパス</param>
        private DocOpenResult OpenDocumentFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                MessageBox.Show(this, string.Format("{0}{1}が見つかりません。", path, Environment.NewLine),
                    Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DocOpenResult.NOT_OPENED;
            }
            // Made absolute before any comparison with open documents.
            path = Path.GetFullPath(path);

            // 既に開いているドキュメントはそのドキュメントに切り替えます。
            if (_document != null && IsSamePath(path, _document.PathName))
            {
                // Opening the document already being edited does nothing more.
                return DocOpenResult.OPENED;
            }
            for (int i = 0; i < binder.DocCollection.Count; i++)
            {
                if (IsSamePath(path, binder.DocCollection[i].PathName))
                {
                    DocItemUpdate(_document);
                    // The combo index is taken to match the binder order, which DocItemUpdate
                    // fills from binder.GetDocNames. Selecting it switches to the stored document.
                    docSelectToolStripComboBox.SelectedIndex = i;
                    return DocOpenResult.OPENED;
                }
            }

            string message = string.Empty;
            Document document;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                document = Files.LoadDocumentFile(path, ref message, _propertyManager);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
            if (document == null)
            {
                // The loader's own message is shown when it gives one; otherwise a generic
                // damaged-file message is shown.
                MessageBox.Show(this, string.IsNullOrEmpty(message) ? Resources.Message_DamagedFile : message,
                    Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DocOpenResult.NOT_OPENED;
            }

            // ラベル版は製品コードを確認します(名刺版はファイルのヘッダで確認済み)。
            if ((Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                && !document.CheckProductCord(document.Decrypt(document.ProductCode)))
            {
                // A rejected document is disposed on every path, because it never becomes
                // _document.
                document.Dispose();
                MessageBox.Show(this, Resources.Message_DamagedFile, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DocOpenResult.NOT_OPENED;
            }

            // 古いバージョンで作られたドキュメントの互換性を確認します。
            if (ManagingVersion.CompatibilityCheck(document, document.CManager) == EvvoDex.Template.ProgramControl.CompatibilityResult.Return)
            {
                document.Dispose();
                MessageBox.Show(this, "このバージョンでは開けないドキュメントです。", Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DocOpenResult.NOT_OPENED;
            }

            // 管理モードのドキュメント(名刺版)はログインしてから開きます。
            if (Program.pType == PRODUCT_TYPE.CARD_SE && document.Authority != null && document.Authority.ManagementMode)
            {
                // Closing the login form without OK stops the open.
                if (!LoginDocument(document))
                {
                    document.Dispose();
                    return DocOpenResult.NOT_OPENED;
                }
            }

            // 読み取り専用属性のファイル(他で開かれているファイル)は読み取り専用で開き、
            // そうでなければ開いている間ファイルに読み取り専用属性を付けます。
            document.ReadOnly = (File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            if (!document.ReadOnly)
            {
                SetReadOnlyAttribute(path, true);
            }
            if (document.FrameTable == null)
            {
                // The steps below expect a frame table, so an empty one is created if needed.
                document.FrameTable = new FrameTable();
            }

            // 編集中のドキュメントはバインダに保存しておきます(ドキュメントの切り替え用)。
            if (_document != null)
            {
                bool roleCheck = true;
                _toolManager.DeleteEmptyParts(ref roleCheck);
                ChangeDocNeedBackUp();
                binder.AddDoc(_document.Clone());
                // Background image data of the outgoing document is dropped after its clone has
                // been stored in the binder.
                BackGroundClear(_document);
            }

            ResetDocument();
            SetCurrentDirectoryByDocPath(path);
            // SysCurrentPath records the folder just made current.
            document.SysCurrentPath = Environment.CurrentDirectory;
            _document = document;
            AppShareCommand.activeDoc = _document;
            AppShareCommand.nowDoc = _document;
            SetDBReference();
            ResetDocSequence();
            if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Authority.ManagementMode)
            {
                // ログインしたユーザが代理で扱うレコード
                SetDBToAuthority();
                SetRepFromDB();
                representationList.Clear();
                // Only a user who is not the authority manager is limited to the records of the
                // clients they represent. Unknown clients (index below 0) and repeated indexes are
                // skipped.
                if (!_document.Authority.IsAuthorityManagement)
                {
                    foreach (string client in _document.RCollection.GetRepList(_document.Authority.LoginUser))
                    {
                        int index = _document.Authority.GetRowIndex(client);
                        if (index >= 0 && !representationList.Contains(index))
                        {
                            representationList.Add(index);
                        }
                    }
                }
            }
            // Flags are cleared after all the setup above, so the freshly opened document is
            // unmodified.
            InitModified();

            binder.AddDoc(_document.Clone());
            DocItemUpdate(_document);
            UpdateRecentFiles(path);
            ChangeCtrlEnableForDBType();
            return DocOpenResult.OPENED;
        }

        /// <summary>
        /// 名刺発行支援ツールのフォームとデータベースを開きます。
        /// </summary>
        /// <param name="formPath">フォームファイルのパス</param>
        /// <param name="dbPath">データベースファイルのパス</param>
        /// <returns>開いた場合 true</returns>
        private bool OpenCardFile(string formPath, string dbPath)
        {
            // フォームはドキュメントとして開きます(開けないときは OpenDocumentFile がメッセージを出します)。
            if (OpenDocumentFile(formPath) != DocOpenResult.OPENED || _document == null)
            {
                return false;
            }
            CommonProgressStart(ProgressEnum.CardToolProgress);
            ExternalDatabase database = new ExternalDatabase();
            // The extension check ignores case; only .csv and .txt are accepted.
            string extension = Path.GetExtension(dbPath).ToLowerInvariant();
            if (extension == ".csv")
            {
                database.DbKind = ExternalDatabase.DbKinds.Csv;
            }
            else if (extension == ".txt")
            {
                database.DbKind = ExternalDatabase.DbKinds.Txt;
            }
            else
            {
                // Access(.mdb)は Jet OleDb で読むため、OleDb の無い Mono では読めません。
                AppShareCommand.thEndMessage = "名刺発行支援ツールのデータベースは CSV ファイルで指定してください。";
                // The failure reason is left in thEndMessage instead of being shown here.
                return false;
            }
            database.DatabaseName = dbPath;
            _document.ExternalDatabase = database;
            _document.FrameDataFullPath = dbPath;
            // Only the full path is kept; the relative path is cleared.
            _document.FrameDataRelativePath = string.Empty;
            // Reset first, so the flag read below reflects this load and not an earlier one.
            _dataWindow.BDBOpen = false;
            _dataWindow.AManage = _document.Authority;
            _dataWindow.ActiveDocument = _document;
            _dataWindow.toolFileOpen_Click(null, null);
            if (!_dataWindow.BDBOpen)
            {
                AppShareCommand.thEndMessage = "名刺発行支援ツールのデータベースの読み込みに失敗しました。";
                return false;
            }
            // The loaded data is marked as changed, so it counts as an edit of the document.
            _dataWindow.DataIsModified = true;
            SetDBSetting();
            ChangeNumericMax();
            ChangeDBRefrectionMenu();
            SetDBToAuthority();
            _dataWindow.QueryExecute = false;
            return true;
        }

        /// <summary>管理モードのドキュメントを開くときにログインを求めます。</summary>
        private bool LoginDocument(Document document)
        {
            if (document.FrameTable != null)
            {
                // The data table is handed to the authority object before the login form is shown.
                document.Authority.SetDBTable(document.FrameTable.DataTable);
            }
            using (Authority.LoginForm loginForm = new Authority.LoginForm(document.Authority))
            {
                if (loginForm.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 保存するドキュメント名を取得します。
        /// </summary>
        private string GetDocumentName(Document document)
        {
            if (document == null)
            {
                return string.Empty;
            }
            // A saved path with an extension supplies the file name; otherwise the document name
            // is used. For example, "C:\work\a.evd" gives "a".
            string name = !string.IsNullOrEmpty(document.PathName) && Path.GetExtension(document.PathName) != string.Empty
                ? Path.GetFileName(document.PathName)
                : document.Name;
            if (string.IsNullOrEmpty(name))
            {
                name = GetNewDocumentName();
            }
            return Path.GetFileNameWithoutExtension(name);
        }

        /// <summary>
        /// タイトルバーに製品名とドキュメント名を表示します。
        /// </summary>
        private void SetTitle()
        {
            string productName = UtilityResource.GetProductName();
            if (_document == null)
            {
                this.Text = productName;
                return;
            }

            string documentName = _document.Name;
            if (_document.ReadOnly)
            {
                // The read-only mark is part of the name passed to the title format.
                documentName += " [読み取り専用]";
            }
            // {0} is the document name and {1} is the product name. If the format is empty or
            // invalid, the title falls back to "name - product".
            this.Text = FormatString(Resources.DisplayFormat_TitleBar, documentName + " - " + productName, documentName, productName);
        }

        /// <summary>
        /// 新しいドキュメントの名前を取得します。
        /// </summary>
        private string GetNewDocumentName()
        {
            string name = Resources.DocumentTitle;
            if (string.IsNullOrEmpty(name))
            {
                name = "無題";
            }
            return name;
        }

        /// <summary>
        /// 書式文字列で文字列を作成します。書式が空か不正なときは既定の文字列を返します。
        /// </summary>
        private static string FormatString(string format, string defaultText, params object[] args)
        {
            // An empty format gives the default text. A format that uses more arguments than
            // given, such as "{2}" with two arguments, throws FormatException and also gives the
            // default.
            if (string.IsNullOrEmpty(format))
            {
                return defaultText;
            }
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return defaultText;
            }
        }

        /// <summary>
        /// 編集されているかどうか
        /// </summary>
        /// <param name="document">ドキュメント</param>
        /// <returns>変更がある場合 true</returns>
        private bool IsEdit(Document document)
        {
            if (document == null)
            {
                return false;
            }
            // Any one of the four flags counts as an edit, including database and tool-manager
            // changes.
            return document.IsModified || document.DbModified || document.TmModified || document.AvhModified;
        }

        /// <summary>
        /// 変更を保存するかどうかを確認し、「はい」のときは保存します。
        /// </summary>
        /// <param name="document">確認するドキュメント</param>
        /// <returns>続けてよい場合 true、キャンセルされた場合 false</returns>
        private bool SaveCheck(Document document)
        {
            string message = FormatString(Resources.Message_SaveFile, document.Name + " への変更を保存しますか？", document.Name);
            DialogResult result = MessageBox.Show(this, message, Resources.Message_Confirmation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                return false;
            }
            if (result == DialogResult.No)
            {
                return true;
            }

            // 「はい」：保存先が無い、または読み取り専用のときは名前を付けて保存します。
            if (string.IsNullOrEmpty(document.PathName) || document.ReadOnly)
            {
                // "Yes" on a read-only document saves a copy under a new name; on a document with
                // no path it opens Save As.
                return OnFileSaveAs(document.ReadOnly ? DOC_TYPE.COPY_SE : DOC_TYPE.SE);
            }
            return OnFileSave(DOC_TYPE.SE);
        }

        /// <summary>
        /// 最近使ったファイルの一覧を更新します。
        /// </summary>
        /// <param name="path">先頭に追加するファイルのパス</param>
        private void UpdateRecentFiles(string path)
        {
            if (string.IsNullOrEmpty(path) || Path.GetExtension(path) == string.Empty)
            {
                return;
            }
            // Remove followed by Insert moves an existing entry to the front instead of listing it
            // twice.
            UserSettings.Current.RecentFiles.Remove(path);
            UserSettings.Current.RecentFiles.Insert(0, path);
            // The oldest entries are dropped until the list fits RecentFilesMaximum.
            while (UserSettings.Current.RecentFiles.Count > UserSettings.RecentFilesMaximum)
            {
                UserSettings.Current.RecentFiles.RemoveAt(UserSettings.Current.RecentFiles.Count - 1);
            }
        }

        /// <summary>
        /// ドキュメントを読み込む前に、表示中のタブとビューをすべて破棄します。
        /// </summary>
        private void ResetDocument()
        {
            _toolManager.ViewHost = null;

            // Detached so removing tabs does not activate views that are being destroyed. It is
            // reattached in finally, even if a removal throws.
            tabControl.SelectedIndexChanged -= tabControl_SelectedIndexChanged;
            try
            {
                while (tabControl.TabPages.Count > 0)
                {
                    // Removes tabs from the last one back, disposing each view.
                    RemoveTabPage(tabControl.TabPages[tabControl.TabPages.Count - 1], true);
                }
            }
            finally
            {
                tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
            }

            statusLabel.Text = string.Empty;
            locationLabel.Text = string.Empty;
            sizeLabel.Text = string.Empty;
            cursorLabel.Text = string.Empty;
        }

        /// <summary>
        /// ドキュメント選択コンボボックスをバインダの内容で更新し、指定のドキュメントを選択します。
        /// </summary>
        /// <param name="document">選択するドキュメント</param>
        private void DocItemUpdate(Document document)
        {
            // Detached so refilling the list cannot trigger a document switch; reattached in
            // finally.
            docSelectToolStripComboBox.SelectedIndexChanged -= docSelectToolStripComboBox_SelectedIndexChanged;
            try
            {
                docSelectToolStripComboBox.Items.Clear();
                foreach (string name in binder.GetDocNames())
                {
                    docSelectToolStripComboBox.Items.Add(name);
                }
                int index = binder.GetDocIndex(document);
                if (index >= 0 && index < docSelectToolStripComboBox.Items.Count)
                {
                    docSelectToolStripComboBox.SelectedIndex = index;
                }
            }
            finally
            {
                docSelectToolStripComboBox.SelectedIndexChanged += docSelectToolStripComboBox_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// ドキュメント・ツール・ビュー・データベースの変更フラグを初期化します。
        /// </summary>
        private void InitModified()
        {
            if (_document != null)
            {
                _document.IsModified = false;
                _document.DbModified = false;
                _document.TmModified = false;
                _document.AvhModified = false;
            }
            _toolManager.IsModified = false;
            _dataWindow.DataIsModified = false;
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                ViewHost viewHost = GetViewHost(tabPage);
                if (viewHost != null)
                {
                    viewHost.IsModified = false;
                }
            }
        }

        /// <summary>
        /// ドキュメントを開いたときに付けたファイルの読み取り専用属性を解除します。
        /// (読み取り専用で開いたドキュメントのファイルはそのままにします)
        /// </summary>
        /// <param name="document">閉じるドキュメント</param>
        private void ReadAttribCancellation(Document document)
        {
            // A document opened read-only did not set the attribute, so it leaves the attribute
            // for whoever did.
            if (document == null || document.ReadOnly || string.IsNullOrEmpty(document.PathName))
            {
                return;
            }
            try
            {
                if (File.Exists(document.PathName))
                {
                    FileAttributes attributes = File.GetAttributes(document.PathName);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(document.PathName, attributes & ~FileAttributes.ReadOnly);
                    }
                }
            }
            catch (Exception except)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm::ReadAttribCancellation() catch Exception, msg:\"{0}\"", except.Message);
            }
        }

        /// <summary>
        /// ドキュメントの権限管理の状態をメニュー・ツールバーに反映します(名刺版)。
        /// </summary>
        private void ISDDocAttrib()
        {
            if (_document == null || _document.Authority == null)
            {
                return;
            }
            // Full operation is allowed when management mode is off or the user is the authority
            // manager. SetLimitUserStatus receives the opposite value.
            bool mode = !_document.Authority.ManagementMode || _document.Authority.IsAuthorityManagement;
            Program.SetLimitUserStatus(!mode);
            UserModeChange(mode);
            AuthorityMenuEnable();
        }

        /// <summary>
        /// ドキュメントに保存されているフォーム・レコードの位置が、現在の表示で使えるかどうか
        /// </summary>
        private bool IsOkChangeIndex()
        {
            if (_document == null || _document.DocState == null)
            {
                return false;
            }
            int formIndex = _document.DocState.FormIndex;
            if (formIndex < 0 || formIndex >= _document.Pages.Count)
            {
                return false;
            }
            int recordIndex = _document.DocState.RecordIndex;
            // The record index is 0-based and Maximum is 1-based. For example, index 4 is valid
            // only when Maximum is 5 or more.
            if (recordIndex < 0 || recordIndex + 1 > toolStripNumeric.NumericUpDown.Maximum)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ドキュメントの背景画像を破棄します(ドキュメント切り替え時)。
        /// </summary>
        private void BackGroundClear(Document document)
        {
            if (document == null)
            {
                return;
            }
            // 切り替えで手放すドキュメント(バインダには複製が残る)の背景画像の縮小画像の情報を捨てます。
            foreach (Page page in document.Pages)
            {
                foreach (Layout layout in page.LayoutList)
                {
                    if (layout.BackGround != null)
                    {
                        layout.BackGround.ImgParam.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// カレントディレクトリをドキュメントのあるフォルダにします。
        /// </summary>
        /// <param name="path">ドキュメントのパス</param>
        private void SetCurrentDirectoryByDocPath(string path)
        {
            try
            {
                string directory = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                {
                    Directory.SetCurrentDirectory(directory);
                }
            }
            catch (Exception except)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm::SetCurrentDirectoryByDocPath() catch Exception, msg:\"{0}\"", except.Message);
            }
        }

        #endregion

        #region フォーム(タブ)

        /// <summary>
        /// ドキュメントのフォームからタブを作成します。
        /// </summary>
        /// <param name="reset">既存のタブを破棄してから作成する場合 true</param>
        private void SetTab(bool reset)
        {
            if (_document == null)
            {
                return;
            }

            tabControl.SelectedIndexChanged -= tabControl_SelectedIndexChanged;
            try
            {
                if (reset)
                {
                    _toolManager.ViewHost = null;
                    while (tabControl.TabPages.Count > 0)
                    {
                        RemoveTabPage(tabControl.TabPages[tabControl.TabPages.Count - 1], true);
                    }
                }
                // Starts at the current tab count, so with reset false only the missing forms get
                // tabs.
                for (int i = tabControl.TabPages.Count; i < _document.Pages.Count; i++)
                {
                    InsertTabPage(i, _document.Pages[i], 0);
                }

                int formIndex = _document.DocState.FormIndex;
                // A stored form index outside the tab range falls back to the first form.
                if (formIndex < 0 || formIndex >= tabControl.TabCount)
                {
                    formIndex = 0;
                }
                if (tabControl.TabCount > 0)
                {
                    tabControl.SelectedIndex = formIndex;
                }
            }
            finally
            {
                tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
            }

            // Runs once after the handler is reattached, since selecting the tab above raised no
            // event.
            ActivateViewHost();
            TabPageMenuEnable();
        }

        /// <summary>
        /// フォームのタブ(ビュー付き)を指定の位置に挿入します。
        /// </summary>
        /// <param name="index">挿入位置</param>
        /// <param name="page">フォーム</param>
        /// <param name="layoutIndex">表示するレイアウトの番号</param>
        /// <returns>挿入したタブ</returns>
        private TabPage InsertTabPage(int index, Page page, int layoutIndex)
        {
            ViewHost viewHost = new ViewHost();
            viewHost.Dock = DockStyle.Fill;
            if (_document != null)
            {
                viewHost.Pages = _document.Pages;
            }
            viewHost.Page = page;
            if (page.LayoutList.Count > 0)
            {
                // An out-of-range layout index falls back to the first layout.
                if (layoutIndex < 0 || layoutIndex >= page.LayoutList.Count)
                {
                    layoutIndex = 0;
                }
                viewHost.CurLayout = page.LayoutList[layoutIndex];
            }
            viewHost.RulerVisible = UserSettings.Current.RulerVisible;
            // The layout size depends on whether sheet view is on.
            viewHost.SetLayoutSize(_toolManager.IsSheet);
            if (viewHost.ViewControl != null)
            {
                viewHost.ViewControl.ContextMenuStrip = pageContextMenuStrip;
            }
            AttachViewHostEvent(viewHost, true);

            TabPage tabPage = new TabPage(page.Name);
            tabPage.Name = page.Name;
            tabPage.Controls.Add(viewHost);

            // An index outside the tab range appends the tab at the end.
            if (index < 0 || index >= tabControl.TabPages.Count)
            {
                tabControl.TabPages.Add(tabPage);
            }
            else
            {
                tabControl.TabPages.Insert(index, tabPage);
            }
            TabPageMenuEnable();
            return tabPage;
        }

        /// <summary>
        /// タブを取り除きます。ビューは破棄しません(フォームの移動で再利用されるため)。
        /// </summary>
        /// <param name="tabPage">取り除くタブ</param>
        private void RemoveTabPage(TabPage tabPage)
        {
            // The view is kept so it can be reused when the form moves.
            RemoveTabPage(tabPage, false);
        }

        /// <summary>
        /// タブを取り除きます。
        /// </summary>
        /// <param name="tabPage">取り除くタブ</param>
        /// <param name="disposeView">ビューも破棄する場合 true</param>
        private void RemoveTabPage(TabPage tabPage, bool disposeView)
        {
            if (tabPage == null)
            {
                return;
            }
            bool selected = tabControl.SelectedTab == tabPage;
            ViewHost viewHost = GetViewHost(tabPage);
            if (viewHost != null)
            {
                // The tool manager must stop pointing at a view that is leaving.
                if (_toolManager.ViewHost == viewHost)
                {
                    _toolManager.ViewHost = null;
                }
                // Events are detached before the view leaves, so a reused or disposed view never
                // calls back into this form.
                AttachViewHostEvent(viewHost, false);
                // The view is taken out before tabPage.Dispose, because disposing a control also
                // disposes its children.
                tabPage.Controls.Remove(viewHost);
            }
            tabControl.TabPages.Remove(tabPage);
            // 選んでいたタブを取り除いたときは、Windows と同じく最初のタブを選びます
            // (Mono は選択の番号を残したままそのページを表示しないため、選択を外してから選びます)。
            if (selected && tabControl.TabCount > 0)
            {
                tabControl.SelectedIndex = -1;
                tabControl.SelectedIndex = 0;
            }
            tabPage.Dispose();
            if (viewHost != null && disposeView)
            {
                // The view is disposed only when asked; otherwise it is left for the caller to
                // place again.
                viewHost.Dispose();
            }
            TabPageMenuEnable();
        }

        /// <summary>
        /// ビューのイベントを接続・切断します。
        /// </summary>
        private void AttachViewHostEvent(ViewHost viewHost, bool add)
        {
            if (add)
            {
                // The add and remove lists must name the same handlers, or a removed view keeps
                // calling this form.
                viewHost.ZoomRatioChanged += viewHost_ZoomRatioChanged_EventHandler;
                viewHost.MouseLocationChanged += viewHost_MouseLocationChanged_EventHandler;
                viewHost.ViewDragEnter += viewHost_ViewDragEnter_EventHandler;
                viewHost.ViewDragDrop += viewHost_ViewDragDrop_EventHandler;
                viewHost.MousePositionChanged += viewHost_MousePositionChanged_EventHandler;
                viewHost.ZoomShowUpdate += viewHost_ZoomShowUpdate_EventHandler;
                viewHost.ViewFocusedOn += viewHost_ViewFocusedOn_EventHandler;
                viewHost.ViewFocusedOff += viewHost_ViewFocusedOff_EventHandler;
            }
            else
            {
                viewHost.ZoomRatioChanged -= viewHost_ZoomRatioChanged_EventHandler;
                viewHost.MouseLocationChanged -= viewHost_MouseLocationChanged_EventHandler;
                viewHost.ViewDragEnter -= viewHost_ViewDragEnter_EventHandler;
                viewHost.ViewDragDrop -= viewHost_ViewDragDrop_EventHandler;
                viewHost.MousePositionChanged -= viewHost_MousePositionChanged_EventHandler;
                viewHost.ZoomShowUpdate -= viewHost_ZoomShowUpdate_EventHandler;
                viewHost.ViewFocusedOn -= viewHost_ViewFocusedOn_EventHandler;
                viewHost.ViewFocusedOff -= viewHost_ViewFocusedOff_EventHandler;
            }
        }

        /// <summary>
        /// 選択されているタブのビューを編集対象にし、表示を更新します。
        /// </summary>
        private void ActivateViewHost()
        {
            ViewHost viewHost = ActiveViewHost;
            if (viewHost == null)
            {
                return;
            }
            if (_toolManager.ViewHost != viewHost)
            {
                _toolManager.ViewHost = viewHost;
            }
            // Raised by hand so zoom, selection and the status display follow the newly active
            // view.
            viewHost_ZoomRatioChanged(viewHost, EventArgs.Empty);
            toolManager_SelectedPartsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// フォーム操作のメニュー(ファイル-フォーム、タブの右クリック)の有効・無効を設定します。
        /// </summary>
        private void TabPageMenuEnable()
        {
            int count = tabControl.TabCount;
            // A tabCountLimit of 0 or less means no limit on the number of forms.
            bool canAdd = (tabCountLimit <= 0 || count < tabCountLimit) && _document != null;
            bool exist = count > 0;

            formInscertToolStripMenuItem.Enabled = canAdd;
            formCopyToolStripMenuItem.Enabled = canAdd && exist;
            // Delete is enabled only with more than one form, so a document always keeps at least
            // one.
            formDeleteToolStripMenuItem.Enabled = count > 1;
            moveCopyToolStripMenuItem.Enabled = exist;
            // Checked because this item can already be disposed when the method runs.
            if (!formNameChangeToolStripMenuItem.IsDisposed)
            {
                formNameChangeToolStripMenuItem.Enabled = exist;
            }

            menuTabInsert.Enabled = canAdd;
            menuTabCopy.Enabled = canAdd && exist;
            menuTabRemove.Enabled = count > 1;
            menuTabRename.Enabled = exist;
            copyMoveToolStripMenuItem.Enabled = exist;
        }

        /// <summary>
        /// 新しいフォームの名前を取得します。
        /// </summary>
        /// <param name="type">名前の種類(新規・名前の変更・コピー)</param>
        /// <param name="page">名前を付けるフォーム</param>
        /// <returns>ドキュメント内で重複しない名前</returns>
        private string GetFormName(SUFFIX_TYPE type, Page page)
        {
            List<string> names = new List<string>();
            if (_document != null)
            {
                foreach (Page p in _document.Pages)
                {
                    // The form being named is left out, so keeping its own name does not count as
                    // a clash.
                    if (p != page)
                    {
                        names.Add(p.Name);
                    }
                }
            }

            string name;
            switch (type)
            {
                case SUFFIX_TYPE.NEW:
                    // 名刺は表面・裏面の順に名前を付けます。
                    if (Program.pType == PRODUCT_TYPE.CARD_SE || Program.pType == PRODUCT_TYPE.CARD_LITE)
                    {
                        // Card products name the front side first and then the back side, before
                        // falling back to numbered names.
                        if (!names.Contains(Resources.SurfaceFormName))
                        {
                            return Resources.SurfaceFormName;
                        }
                        if (!names.Contains(Resources.BackFormName))
                        {
                            return Resources.BackFormName;
                        }
                    }
                    // Tries 1, 2, 3 and so on until a name is free; the number of existing names
                    // is finite, so this ends.
                    for (int n = 1; ; n++)
                    {
                        name = GetPageName(n);
                        if (!names.Contains(name))
                        {
                            return name;
                        }
                    }
                case SUFFIX_TYPE.COPY:
                    // For example, copies of "A" are named "Aのコピー", then "Aのコピー(2)", "Aのコピー(3)"
                    // and so on.
                    name = AdjustFormName(page.Name + "のコピー");
                    for (int n = 2; names.Contains(name); n++)
                    {
                        name = AdjustFormName(page.Name + "のコピー(" + n + ")");
                    }
                    return name;
                default:
                    // Other name types add "(2)", "(3)" and so on to the current name until it is
                    // unique.
                    name = AdjustFormName(page.Name);
                    for (int n = 2; names.Contains(name); n++)
                    {
                        name = AdjustFormName(page.Name + "(" + n + ")");
                    }
                    return name;
            }
        }

        /// <summary>
        /// 番号からフォームの名前を作成します。
        /// </summary>
        private string GetPageName(int number)
        {
            return AdjustFormName(FormatString(Resources.DisplayFormat_PageName, "フォーム" + number, number));
        }

        /// <summary>
        /// フォームの名前を最大長に収めます。
        /// </summary>
        private string AdjustFormName(string name)
        {
            if (name.Length > FORMNAMELENGTH_MAX)
            {
                // The start of the name is cut and the end kept, so the number added to make the
                // name unique survives.
                name = name.Substring(name.Length - FORMNAMELENGTH_MAX);
            }
            return name;
        }

        /// <summary>
        /// ドキュメントのフォームが使っている ID の一覧を取得します。
        /// </summary>
        private List<int> GetFormIDList()
        {
            List<int> ids = new List<int>();
            if (_document != null)
            {
                foreach (Page page in _document.Pages)
                {
                    int id;
                    // IDs that are not integers are skipped.
                    if (int.TryParse(page.Id, out id))
                    {
                        ids.Add(id);
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// 使われていない最小のフォーム ID を取得します。
        /// </summary>
        /// <param name="ids">使用中の ID</param>
        private int GetFormID(List<int> ids)
        {
            // Smallest free ID starting at 0. For example, {0, 1, 3} gives 2.
            int id = 0;
            while (ids.Contains(id))
            {
                id++;
            }
            return id;
        }

        /// <summary>
        /// プロパティ欄・ステータスバーを、選択中のフォームの状態に戻します。
        /// </summary>
        private void SetPropertyDefault()
        {
            toolManager_SelectedPartsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// プロパティ欄の表示を更新します。
        /// </summary>
        private void UpdateProperty()
        {
            if (_propertyManager != null)
            {
                _propertyManager.UpdateProperties();
            }
        }

        #endregion

        #region データベース

        /// <summary>
        /// ドキュメントのデータベース接続方法に合わせて参照モードとメニューを設定します。
        /// </summary>
        private void SetDBReference()
        {
            if (_document != null)
            {
                // Any link type other than OUTER, including NONE, selects the internal database.
                UserSettings.Current.ReferenceDBSetting = _document.DbLinkType != DBLink.OUTER.ToString();
            }
            _dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);
            ChangeDBRefrectionMenu();
        }

        /// <summary>
        /// データベースの接続方法をドキュメントに記録します。
        /// </summary>
        private void SetDBSetting()
        {
            if (_document == null)
            {
                return;
            }
            // With no rows and no columns, the document is recorded as having no database link.
            bool hasData = _dataWindow.dataGridView1.Table.Rows.Count > 0 || _dataWindow.ColmunsName.Count > 0;
            string linkType;
            if (!hasData)
            {
                linkType = DBLink.NONE.ToString();
            }
            else if (UserSettings.Current.ReferenceDBSetting)
            {
                linkType = DBLink.INNER.ToString();
            }
            else
            {
                linkType = DBLink.OUTER.ToString();
            }
            if (_document.DbLinkType != linkType)
            {
                _document.DbLinkType = linkType;
            }
        }

        /// <summary>
        /// データベースの参照モード(内部/外部)をデータベースメニューに反映します。
        /// </summary>
        private void ChangeDBRefrectionMenu()
        {
            bool inner = UserSettings.Current.ReferenceDBSetting;
            dataViewToolStripMenuItem.Text = (inner ? INNNER_DB_TEXT : OUT_DB_TEXT) + "(&V)";
            ChangeCtrlEnableForDBType();
        }

        /// <summary>
        /// 差込レコード番号の最大値をレコード数に合わせます。
        /// </summary>
        private void ChangeNumericMax()
        {
            int rowCount = 0;
            if (_dataWindow.Table != null && _dataWindow.Table.DataTable != null)
            {
                rowCount = _dataWindow.Table.DataTable.Rows.Count;
            }
            // The maximum is never below 1, even with no records. The value is lowered first so it
            // never exceeds the new maximum.
            decimal maximum = Math.Max(1, rowCount);
            if (toolStripNumeric.Value > maximum)
            {
                toolStripNumeric.Value = maximum;
            }
            toolStripNumeric.NumericUpDown.Maximum = maximum;
        }

        /// <summary>
        /// 差込項目の一覧を作成し、データベースに関連付くデータフレームを取得します。
        /// </summary>
        private List<DataFrame> SetDBColmuns()
        {
            // 差込項目(データの列の見出し)
            dbColmuns.Clear();
            FrameTable table = _dataWindow.Table;
            if (table != null && table.DataTable != null)
            {
                foreach (System.Data.DataColumn column in table.DataTable.Columns)
                {
                    // The caption is preferred; the column name is used when the caption is empty.
                    dbColmuns.Add(string.IsNullOrEmpty(column.Caption) ? column.ColumnName : column.Caption);
                }
            }

            // 列に関連付くデータフレーム(グループの中も含む)
            List<DataFrame> dataFrames = new List<DataFrame>();
            if (_document != null)
            {
                foreach (Page page in _document.Pages)
                {
                    foreach (Layout layout in page.LayoutList)
                    {
                        CollectDataFrames(layout.PartsList, dataFrames);
                    }
                }
            }
            return dataFrames;
        }

        /// <summary>
        /// 列名の付いたデータフレームを集めます。
        /// </summary>
        private static void CollectDataFrames(EvvoDex.Core.Parts.PartsCollection partsList, List<DataFrame> dataFrames)
        {
            foreach (EvvoDex.Core.Parts.PartsBase parts in partsList)
            {
                EvvoDex.Core.Parts.Group.GroupBase group = parts as EvvoDex.Core.Parts.Group.GroupBase;
                if (group != null)
                {
                    // The contents of groups are searched at any depth; the group itself is never
                    // collected.
                    CollectDataFrames(group.PartsList, dataFrames);
                    continue;
                }
                DataFrame dataFrame = parts as DataFrame;
                if (dataFrame != null && !string.IsNullOrEmpty(dataFrame.ColumnName))
                {
                    dataFrames.Add(dataFrame);
                }
            }
        }

        /// <summary>
        /// データフレームとデータベースの項目を関連付けます。
        /// </summary>
        private void NameIntervalConnect(List<DataFrame> dataFrames, List<string> columns)
        {
            FrameTable table = _dataWindow.Table;
            if (table == null || dataFrames == null || columns == null)
            {
                return;
            }
            // 列がデータにあるフレームだけを今のデータにつなぎます(無い列の名前はそのまま残します)。
            foreach (DataFrame dataFrame in dataFrames)
            {
                // Frames whose column is not in the data keep their old table and column name.
                if (!columns.Contains(dataFrame.ColumnName))
                {
                    continue;
                }
                try
                {
                    // Each frame gets its own clone of the table. If cloning fails, the error is
                    // logged and the frame keeps its previous table.
                    dataFrame.FrameTable = table.Clone();
                }
                catch (Exception except)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "MainForm::NameIntervalConnect() catch Exception, msg:\"{0}\"", except.Message);
                }
            }
        }

        /// <summary>
        /// 外部データベースのファイルがあるかどうかを調べ、あれば読み直します
        /// (CSV・テキストはデータウィンドウの読み込みで、ほかは接続し直して)。
        /// </summary>
        /// <returns>読み直せた(またはファイルを使わない接続)の場合 true</returns>
        private bool CheckExistDBFile()
        {
            if (_document == null)
            {
                // With no document there is nothing to check, so this counts as success.
                return true;
            }
            switch (GetDbKind())
            {
                case ExternalDatabase.DbKinds.Excel:
                case ExternalDatabase.DbKinds.Access:
                    string path = GetTargetPath();
                    // File-based sources need both an existing file and a successful reconnect.
                    return !string.IsNullOrEmpty(path) && File.Exists(path) && ReConnectionDB();
                case ExternalDatabase.DbKinds.Csv:
                case ExternalDatabase.DbKinds.Txt:
                    path = GetTargetPath();
                    if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    {
                        return false;
                    }
                    // CSV and text files are reread through the data window, and its open flag
                    // gives the result.
                    _dataWindow.ActiveDocument = _document;
                    _dataWindow.toolFileOpen_Click(null, null);
                    return _dataWindow.BDBOpen;
                default:
                    // サーバーのデータベースは接続し直します(Oracle は OleDb のため Mono では開けません)。
                    return _document.ExternalDatabase.DbKind != ExternalDatabase.DbKinds.MsSqlServer || ReConnectionDB();
            }
        }

        #endregion

        #region 権限・バーコード調整

        /// <summary>
        /// 権限の無いユーザのツール操作を制限します。
        /// </summary>
        private void ToolCtrlForLimitUser()
        {
            // 描画ツールが選ばれたままにならないように、選択(編集)ツールに戻します。
            if (_toolManager.ViewHost != null)
            {
                // Only switched when a view exists to receive the tool.
                SetTool(EvvoDex.Template.Tools.ToolEvent.Editing, null);
            }
            // 編集メニューと同じく、ツールバーの編集ボタンと選択方式も使えなくします。
            toolEditUndo.Enabled = false;
            toolEditRedo.Enabled = false;
            toolEditCut.Enabled = false;
            toolEditCopy.Enabled = false;
            toolEditPaste.Enabled = false;
            toolSelectContain.Enabled = false;
            toolSelectIntersect.Enabled = false;
        }

        /// <summary>
        /// 共通設定のバーコード調整値をドキュメントのバーコードに反映します。
        /// </summary>
        /// <param name="resulution">アプリケーションの解像度</param>
        private void UpadateCommonBarAdustParam(double resulution)
        {
            if (commonSetting == null || _document == null)
            {
                return;
            }
            BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam;
            // When adjustment is disabled the adjustment value is 0, and high-quality paper is
            // treated as off.
            autoBarAdjustParam.adjustValue = BarcodePropertyAdjuster.GetBarAdjustEnable() ? commonSetting.BarcodeAdjust : 0;
            autoBarAdjustParam.useHighQualityPaper = BarcodePropertyAdjuster.GetUseHighQualityPaperEnable() ? commonSetting.UseHighQualityPaper : false;
            if (BarcodeValue.BarValueChange(resulution, autoBarAdjustParam, _document.Pages))
            {
                // The document is marked modified only when the barcodes were actually changed.
                _document.IsModified = true;
            }
        }

        #endregion
    }
}
