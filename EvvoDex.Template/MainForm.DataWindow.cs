/*
 * Manages the external data source behind the current document and the data window that shows its
 * rows. The data file path and database kind are worked out from the document's frame-data paths,
 * then filled into or cleared from _document.ExternalDatabase. On reconnect the code test-opens
 * the source and falls back to a settings dialog. When the data window's columns change, old/new
 * name pairs are pushed into every DataFrame on every page, recursing through groups; when its
 * table changes, each DataFrame among the tool manager's parts gets a clone of the window's table
 * and rebuilt text. The file also switches menus and toolbars between authority-management and
 * general-user mode, and mirrors the active drawing tool on the toolbar and status label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EvvoDex.Template.Common;
using EvvoDex.Template.CftDrawing.Fx20;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;

namespace EvvoDex.Template
{
    /// <summary>
    /// 親画面
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 接続先パス取得
        /// </summary>
        /// <returns>パス</returns>
        private string GetTargetPath()
        {
            // A stored relative path takes priority and is resolved against the document's own
            // PathName; the stored full path is used only when no relative path is recorded.
            string strPath = string.Empty;
            if (this._document.FrameDataRelativePath != string.Empty)
            {
                strPath = Files.ChangeFullPath(this._document.FrameDataRelativePath, this._document.PathName);
            }
            else
            {
                strPath = this._document.FrameDataFullPath;
            }

            // A non-empty result is written back into ExternalDatabase.DatabaseName so later opens
            // use it. When both frame paths are empty, the previously stored database name is
            // returned unchanged, so the result is still empty if no name was ever recorded.
            if (strPath != string.Empty)
            {
                this._document.ExternalDatabase.DatabaseName = strPath;
            }
            else
            {
                strPath = this._document.ExternalDatabase.DatabaseName;
            }
            return strPath;
        }

        /// <summary>
        /// データベースのファイルの種類を取得
        /// </summary>
        /// <returns>データベースのファイルタイプ</returns>
        private ExternalDatabase.DbKinds GetDbKind()
        {
            // The kind is judged only from the extension of FrameDataFullPath, upper-cased so that
            // the comparison ignores case; for example "Book.xlsx" gives ".XLSX" and maps to
            // Excel. The relative path is not consulted here.
            string sExtention = Path.GetExtension(this._document.FrameDataFullPath).ToUpper();
            if (sExtention == ".XLS" || sExtention == ".XLSX")
            {// XlS or XlSX
                return ExternalDatabase.DbKinds.Excel;
            }
            else if (sExtention == ".MDB" || sExtention == ".MDBX" || sExtention == ".ACCDB")
            {// MDB or ACCDB
                return ExternalDatabase.DbKinds.Access;
            }
            else if (sExtention == ".CSV")
            {// CSV
                return ExternalDatabase.DbKinds.Csv;
            }
            else if (sExtention == ".TXT")
            {// TXT
                return ExternalDatabase.DbKinds.Txt;
            }
            // Any other extension, including a path with no extension or an empty path, yields
            // Nothing.
            return ExternalDatabase.DbKinds.Nothing;
        }

        /// <summary>
        /// データベースへの接続情報を更新
        /// </summary>
        private void SetExternalDBInfo()
        {
            // dbKinds stays Nothing when the document already records a kind. In that case the
            // CSV/TXT test below compares against Nothing rather than the stored kind, and the
            // sheet-name fallback is applied.
            ExternalDatabase.DbKinds dbKinds = ExternalDatabase.DbKinds.Nothing;
            if (_document.ExternalDatabase.DbKind == ExternalDatabase.DbKinds.Nothing)
            {
                dbKinds = GetDbKind();
                _document.ExternalDatabase.DbKind = dbKinds;
            }

            // Each of the three fields is filled only when it is empty, so values already recorded
            // in the document are not overwritten by this method.
            if (_document.ExternalDatabase.TableName == string.Empty)
            {// TableNameの記録がなければ現在のシート名登録
                // For CSV and TXT kinds the table name is left empty instead of taking the frame
                // sheet name.
                if( ExternalDatabase.DbKinds.Txt != dbKinds
                    && ExternalDatabase.DbKinds.Csv != dbKinds )
                {
                    _document.ExternalDatabase.TableName = _document.FrameSheetName;
                }
            }

            if (_document.ExternalDatabase.DatabaseName == string.Empty)
            {// DatabaseNameの記録がなければ現在のデータベース名登録
                _document.ExternalDatabase.DatabaseName = _document.FrameDataFullPath;
            }
        }

        /// <summary>
        /// データベース接続情報クリア
        /// </summary>
        private void ClearExternalDBInfo()
        {
            // These fields return to the empty state that SetExternalDBInfo treats as not yet
            // recorded, so a later SetExternalDBInfo call refills all three from the current frame
            // paths and sheet name.
            _document.ExternalDatabase.DbKind = ExternalDatabase.DbKinds.Nothing;
            _document.ExternalDatabase.TableName = string.Empty;
            _document.ExternalDatabase.DatabaseName = string.Empty;

            // The link type is stored as the name string of the DBLink value, here the INNER
            // member.
            _document.DbLinkType = DBLink.INNER.ToString();
        }

        /// <summary>
        /// DB再接続情報表示
        /// </summary>
        /// <returns>接続状態</returns>
        private bool ReConnectionDB()
        {
            // ReConnectionDBConfirm may already have shown the settings dialog. A false result
            // means neither the test open nor the dialog succeeded, and the data window is then
            // marked as not open.
            if (!ReConnectionDBConfirm())
            {//接続情報エラーなどで、新しい接続先を作る
                this._dataWindow.BDBOpen = false;
            }
            else
            {
                // On success the current data connection is released through OutDbConection before
                // the stored path is adjusted.
                this.OutDbConection();

                // Only documents that carry a relative data path are re-anchored; a document that
                // has only a full path keeps it as it is.
                if (this._document.FrameDataRelativePath != string.Empty)
                {
                    string strDocumentDir = string.Empty;
                    string strPathDir = string.Empty;

                    if (!string.IsNullOrEmpty(this._document.FrameDataFullPath))
                    {
                        strDocumentDir = System.IO.Path.GetDirectoryName(this._document.FrameDataFullPath);
                    }
                    if (!string.IsNullOrEmpty(this._document.PathName))
                    {
                        strPathDir = System.IO.Path.GetDirectoryName(this._document.PathName);
                    }
                    // The full path is rebuilt from the document's folder plus the relative path
                    // when the data file's folder differs from the document's folder, or when
                    // neither folder is known. For example, a document in folder P whose data path
                    // points into folder Q, with relative path data.xls, gets the full path
                    // P\data.xls.
                    if (strDocumentDir != strPathDir || (strDocumentDir == string.Empty && strPathDir == string.Empty))
                    {
                        this._document.FrameDataFullPath = strPathDir + "\\" + this._document.FrameDataRelativePath;
                    }
                }
            }
            // This method only ever sets BDBOpen to false. On the success branch it reports
            // whatever open state the data window already holds.
            return this._dataWindow.BDBOpen;
        }

        /// <summary>
        /// DB再接続情報確認
        /// </summary>
        /// <returns>成否</returns>
        private bool ReConnectionDBConfirm()
        {
            bool ret = false;
            bool bErrSet = false;
            try
            {
                // The source is opened only as a test, and the finally block closes it again
                // whether Open returned true, returned false or threw.
                ret = this._document.ExternalDatabase.Open();
                // After a successful Open call, an empty password clears PassWordSet.
                if (string.IsNullOrEmpty(this._document.ExternalDatabase.PassWord))
                {
                    this._document.ExternalDatabase.PassWordSet = false;
                }
            }
            catch { bErrSet = true; }
            finally
            {
                this._document.ExternalDatabase.Close();
                // 再設定 排他処理制御あり
                if (!ret || bErrSet ||
                    (string.IsNullOrEmpty(this._document.ExternalDatabase.PassWord) && 
                    this._document.ExternalDatabase.PassWordSet))
                {
                    // The settings dialog runs when Open returned false or threw, or when the
                    // password flag is still set while no password is stored. Its result replaces
                    // ret, so the caller sees the dialog's OK or cancel outcome instead of the
                    // failed open.
                    ret = DBConfirm();
                }
            }
            return ret;
        }

        /// <summary>
        /// DB再接続設定ダイアログ表示
        /// </summary>
        /// <returns>成否</returns>
        private bool DBConfirm()
        {
            // The kind-specific connection error message is shown first. The settings dialog is
            // then given the document's own ExternalDatabase object, in normal UI mode.
            this._document.ExternalDatabase.ShowErrMsgOutDBConnect(this._document.ExternalDatabase.DbKind);

            // 設定
            SelectExDBForm selExDBForm = new SelectExDBForm(this._document.ExternalDatabase, false, SelectExDBFormUI.Normal);
            // Only OK counts as success; closing or cancelling the dialog returns false.
            if (selExDBForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 新規ファイルの外部データベース初期化
        /// </summary>
        private void DBInitialize()
        {
            try
            {
                // The data window's new-file handler is called directly with null sender and
                // arguments, and then the three frame-data fields are blanked so that
                // GetTargetPath and GetDbKind see no data file. Every exception is swallowed, so
                // if the handler throws, the frame fields keep their old values.
                this._dataWindow.toolFileNew_Click(null, null);
                this._document.FrameDataFullPath = string.Empty;
                this._document.FrameDataRelativePath = string.Empty;
                this._document.FrameSheetName = string.Empty;
            }
            catch { }
        }

        /// <summary>
        /// 外部データベースとパス情報から抽出する
        /// </summary>
        /// <param name="idcolumn">ユーザIDのカラム名</param>
        /// <param name="passcolumn">パス情報のカラム名</param>
        /// <param name="id">ユーザID</param>
        /// <param name="pass">パスワード</param>
        /// <returns>該当行があればtrue</returns>
        private bool SelectDataRow(string idcolumn, string passcolumn, string id, string pass)
        {
            // Columns are looked up by caption, not by column name. If either caption is absent
            // its index is -1, and the method returns false without touching the table.
            int idcolItem = ColumnCaptionIndex(idcolumn);
            int passcolItem = ColumnCaptionIndex(passcolumn);

            if (idcolItem < 0 || passcolItem < 0)
            {
                return false;
            }



            int rowcounter = 0;
            foreach (DataRow row in _frameTable.DataTable.Rows)
            {
                // Rows with a null ID cell or password cell are skipped. The cells are cast to
                // string, so both columns are expected to hold string values.
                if (row[idcolItem] != DBNull.Value && row[passcolItem] != DBNull.Value)
                {
                    // Both values must match exactly, with case counted, and the first matching
                    // row wins.
                    if ((string)row[idcolItem] == id && ((string)row[passcolItem]) == pass)
                    {
                        //ここに値を入れる
                        ArrayList colList = new ArrayList();
                        // The captions are copied into colList here and written back below, in
                        // column order, after the rows are cleared.
                        foreach (DataColumn col in _frameTable.DataTable.Columns)
                        {
                            colList.Add(col.Caption);
                        }
                        // The matched row's values are copied out first, because Clear removes the
                        // row they come from.
                        object[] itemarray = row.ItemArray;
                        _frameTable.DataTable.Clear();
                        // A blank row built from a string array sized by the DBMaxCount setting is
                        // added. Each column's cell in row 0 then receives the saved value as a
                        // string, so the table ends up holding only the matched record.
                        _frameTable.AddRow(new string[EvvoDex.Template.Properties.Settings.Default.DBMaxCount]);
                        int cnt = 0;
                        foreach (DataColumn col in _frameTable.DataTable.Columns)
                        {
                            col.Caption = colList[cnt].ToString();
                            // A DBNull value becomes an empty string through ToString.
                            _frameTable[cnt, 0] = itemarray[cnt].ToString();
                            cnt++;
                        }
                        // The single remaining row is made the current row before success is
                        // reported.
                        _frameTable.RowIndex = 0;
                        return true;
                    } //end if
                } //end if
            rowcounter++;
            } //end for

            return false;
        }

        /// <summary>
        /// カラムのタイトル名から場所を取得する
        /// </summary>
        /// <param name="caption">カラムのタイトル名</param>
        /// <returns>カラムの位置 無い場合は-1</returns>
        private int ColumnCaptionIndex(string caption)
        {
            // A linear scan that returns the ordinal of the first column whose caption equals the
            // argument exactly. With duplicate captions the lowest ordinal wins, and -1 means no
            // column has that caption.
            foreach (DataColumn col in _frameTable.DataTable.Columns)
            {
                if (col.Caption == caption)
                {
                    return col.Ordinal;
                }
            }
            return -1;
        }

        #region 権限管理に伴うユーザモードの切り替え

        /// <summary>
        /// ユーザーモードの切り替え処理
        /// </summary>
        /// <param name="mode">true:権限管理モード　false:一般ユーザーモード</param>
        private void UserModeChange(bool mode)
        {
            // ------------------------------
            // ---メニューアイテム操作関連の切替
            menuFileSaveAs.Enabled = mode;                  // 名前を付けて保存
            // true turns on editing, layout and file commands and false turns them off. Most items
            // simply mirror mode, but a few are hidden instead of greyed out and three items take
            // the opposite value.
            menuFileRecent.Enabled = mode;                  // 最近使用したファイル

            formSettoolStripMenuItem.Enabled = mode;        //　ページ設定

            // This item and the Edit, Insert, Layout and Database menus are hidden or shown
            // through Visible rather than only disabled.
            closeDocumentToolStripMenuItem.Visible = mode;  // ドキュメント切り替えメニューを表示/非表示

            menuEdit.Visible = mode;                        // 編集

            menuEditUndo.Enabled = mode;                    // 元に戻す
            menuEditRedo.Enabled = mode;                    // やり直し
            menuEditCut.Enabled = mode;                     // 切り取り
            menuEditCopy.Enabled = mode;                    // コピー
            menuEditPaste.Enabled = mode;                   // 貼り付け
            menuEditClear.Enabled = mode;                   // 削除する
            menuEditSelectAll.Enabled = mode;               // すべて選択
            menuEditSelect.Enabled = mode;                  // 選択モード

            menuViewGuideSnap.Enabled = mode;               // 補助線を引き寄せる
            menuViewGuideAddH.Enabled = mode;               // 水平の補助線追加
            menuViewGuideAddV.Enabled = mode;               // 垂直の補助線追加
            menuViewGuideClear.Enabled = mode;              // すべての補助線を削除
            settingGuideToolStripMenuItem.Enabled = mode;   // 自動ガイド線設定

            updateDBToolStripMenuItem.Enabled = mode;       // 参照DBの設定

            menuImport.Visible = mode;                      // 挿入
            menuImportText.Enabled = mode;                  // テキスト
            menuImportImage.Enabled = mode;                 // イメージ
            menuImportFigure.Enabled = mode;                // 図形
            menuImportBarcodeCFT.Enabled = mode;
            menuImportBarcodeGS1.Enabled = mode;
            menuImportBarcodeAd.Enabled = mode;             // バーコード
            menuImportNumber.Enabled = mode;                // ナンバリング
            menuImportBackGround.Enabled = mode;
            menuImportOtfText.Enabled = mode;
            menuLayout.Visible = mode;                      // レイアウト

            menuLayoutZOrder.Enabled = mode;                // 重なり順の変更
            menuLayoutRotate.Enabled = mode;                // 回転
            menuLayoutFlip.Enabled = mode;                  // 反転
            menuLayoutCenter.Enabled = mode;                // 左右中央
            menuLayoutMove.Enabled = mode;                  // 移動
            menuLayoutGroup.Enabled = mode;                 // グループ化
            menuLayoutUngroup.Enabled = mode;               // グループ解除
            menuLayoutRegroup.Enabled = mode;               // 再グループ化
            menuLayoutLockPosition.Enabled = mode;          // 位置のロック
            menuLayoutLock.Enabled = mode;                  // オブジェクトのロック
            menuLayoutUnlock.Enabled = mode;                // 全てのロック解除


            menuDataBase.Visible = mode;                    // データベース

            menuSettingsEnvironment.Enabled = mode;         // 環境設定
            menuSettingsPalette.Enabled = mode;             // パレット表示/非表示

            printHistoryToolStripMenuItem.Enabled = mode;
            authoritySettingToolStripMenuItem.Enabled = mode;
            
            // These three items are enabled only in general-user mode, the reverse of the other
            // items in this method.
            representationSettingToolStripMenuItem.Enabled = !mode;
            checkRepresenterToolStripMenuItem.Enabled = !mode;
            permitRecordEditToolStripMenuItem.Enabled = !mode;

            // 権限管理モードでないときはツールメニュー表示抑止
            if (!mode)
            {
                // Further tool-menu limits for the restricted user are applied only on the switch
                // to general-user mode.
                ToolCtrlForLimitUser();
            }
            // ------------------------------
            // ---ツールバー周り操作関連の切替
            layoutToolStrip.Enabled = mode;             // レイアウトツールバー
            if (!mode)
            {
                // In general-user mode the tab context menu is removed and the view host is
                // limited to its lite view. The other branch puts the saved tab menu back.
                this.tabControl.ContextMenuStrip = null;        // タブバー右クリックメニュー停止し下記メニュー切替で制限を行う
                this._document.SetLiteView();                   // ViewHostのビュー表示制限
            }
            else
            {
                this.tabControl.ContextMenuStrip = this.tabContextMenuStrip;        // メニューを戻す
            }

            // The property list receives the same flag and limits itself through its own
            // SetLiteView.
            this._propertyManager.SetLiteView(mode);    //プロパティリスト

            importToolStrip.Enabled = mode;                 // 挿入ツールバー
            // 表示設定は記録を取っておいて、制御の必要があるツールバーのみ
            if (mode)
            {   // FALSE -> TRUEの場合は保持していた値で戻す
                // On return to management mode, visibility comes from the user's saved toolbar
                // settings rather than being forced on, so a toolbar the user had hidden stays
                // hidden.
                layoutToolStrip.Visible = UserSettings.Current.ToolbarLayoutVisible;
                importToolStrip.Visible = UserSettings.Current.ToolbarImportVisible;
            }
            else
            {   // TRUE -> FALSEの場合は非表示にする
                // mode is false in this branch, so both toolbars are hidden.
                layoutToolStrip.Visible = mode;
                importToolStrip.Visible = mode;
            }

            // The View menu entries for these toolbars are disabled as well, so the toolbars
            // cannot be shown again from that menu in general-user mode.
            menuViewToolBarImport.Enabled = mode;
            menuViewToolBarLayout.Enabled = mode;

            // The master-page switching combo box is shown only in management mode.
            this.docSelectToolStripComboBox.Visible = mode;// マスタページ切り替えコンボボックス


            // ------------------------------
            // ---その他USERMODE時に制限したい操作関連の切り替え

            UpdateProperty();                                // プロパティ欄の切り替え

        }

        #endregion

        #region データウィンドウ関連

        /// <summary>
        /// カラム名変更処理
        /// </summary>
        private void dataWindow_ColumnsChanged(object sender, EventArgs e)
        {
            // Runs when the data window's columns change. The grid's current names are compared
            // with the property manager's last-known names, matching DataFrame bindings are
            // renamed, and the new names are then stored as the baseline. Any exception is
            // swallowed, and ColmunDelete is reset in finally.
            try{
                #region 要素内容のリフレッシュ処理

                // テーブルとカラムのデータを持つ場合のみ処理する
                //
                if ((_propertyManager.ColumnNames != null) && (null != this._document) && (null != this._document.ColorTables))
                {
                    // Names are compared position by position, and the grid's name array is
                    // indexed with the property manager's length, so each index i must exist in
                    // both arrays.
                    for (int i = 0; i < _propertyManager.ColumnNames.Length; ++i)
                    {
                        if (_dataWindow.GridView.ColumnNames[i] != _propertyManager.ColumnNames[i])
                        {
                            // Names take the form "prefix: name", and only the text after the
                            // first ": " is kept; for example "3: Price" gives "Price".
                            string strNew = this._dataWindow.GridView.ColumnNames[i];
                            int nIndex = strNew.IndexOf(": ");
                            strNew = strNew.Substring(nIndex + 2);

                            string strOld = this._propertyManager.ColumnNames[i];
                            nIndex = strOld.IndexOf(": ");
                            strOld = strOld.Substring(nIndex + 2);

                            int cnt = 0;
                            foreach (ColorTable colortable in this._document.ColorTables.ColorTable)
                            {
                                // When a colour table refers to the old field name, the document's
                                // colour tables are handed to Drawing.InsertColortable. The field
                                // name itself is not changed in this loop.
                                if( (colortable.Field == strOld) && ( colortable.Field != strNew ) )
                                {
                                    Drawing.InsertColortable = this._document.ColorTables;
                                }
                                ++cnt;
                            }
                        }
                    }
                }
                #endregion

                #region テーブルのデータが変更された場合はリフレッシュ処理
                if (_propertyManager.ColumnNames != null && this._document != null)
                {
                    // This second pass collects old/new name pairs for columns that were renamed
                    // rather than moved.
                    List<string[]> changedNameList = new List<string[]>();
                    bool bColumn = false;
                    int cnt = 0;
                    // bColumn becomes true if any stored name is non-empty, and the loop stops at
                    // the first one found.
                    for (cnt = 0; (cnt < _propertyManager.ColumnNames.Length) && !bColumn; cnt++)
                    {
                        if (_propertyManager.ColumnNames[cnt] != string.Empty )
                        {
                            bColumn = true;
                        }
                    }
                    bool[] bChange = new bool[_propertyManager.ColumnNames.Length];
                    for (cnt = 0; cnt < _propertyManager.ColumnNames.Length; cnt++)
                    {
                        bChange[cnt] = false;
                    }
                    if (bColumn)
                    {
                        // bChange[cnt] marks a stored name whose text after ": " still appears at
                        // any position among the grid's names, so that column is treated as kept
                        // rather than renamed. Example: stored "1: A","2: B" and grid "1: X","2:
                        // B" give bChange[0]=false, because A is gone, and bChange[1]=true.
                        for (cnt = 0; cnt < _propertyManager.ColumnNames.Length; cnt++)
                        {
                            string value = _propertyManager.ColumnNames[cnt];
                            int nIndex = value.IndexOf(": ");
                            value = value.Substring(nIndex + 2);

                            if (value != string.Empty)
                            {
                                for (int index = 0; index < _propertyManager.ColumnNames.Length; index++)
                                {
                                    string formvalue = _dataWindow.GridView.ColumnNames[index];
                                    nIndex = formvalue.IndexOf(": ");
                                    formvalue = formvalue.Substring(nIndex + 2);

                                    if (formvalue != string.Empty && value == formvalue)
                                    {
                                        bChange[cnt] = true;
                                        break;
                                    }
                                }
                            }
                            
                        }
                    }
                    for (cnt = 0; cnt < _propertyManager.ColumnNames.Length; cnt++)
                    {

                        // A pair is recorded only where the two names differ and the old name was
                        // not found elsewhere. Continuing the example, position 0 yields the pair
                        // ["A","X"], and position 1 is equal and yields nothing.
                        if (_dataWindow.GridView.ColumnNames[cnt] != _propertyManager.ColumnNames[cnt] && !bChange[cnt])
                        {
                            // strName[0] holds the old name and strName[1] the new one;
                            // UploadColumns relies on this order.
                            string[] strName = new string[2];

                            string value = this._dataWindow.GridView.ColumnNames[cnt];
                            int nIndex = value.IndexOf(": ");
                            strName[1] = value.Substring(nIndex + 2);

                            value = this._propertyManager.ColumnNames[cnt];
                            nIndex = value.IndexOf(": ");
                            strName[0] = value.Substring(nIndex + 2);

                            changedNameList.Add(strName);
                        }
                    }

                    if (changedNameList.Count > 0)
                    {
                        
                        // Every layout of every page is walked. Top-level DataFrames are updated
                        // directly, and groups are searched recursively.
                        foreach (Page pageIte in this._document.Pages)
                        {
                            foreach (Layout layoutIte in pageIte.LayoutList)
                            {
	                            foreach( PartsBase partsIte in layoutIte.PartsList )
	                            {
		                             if( partsIte is DataFrame )
                                     {
                                         UploadColumns(changedNameList,partsIte);
                                     }
                                    else if( partsIte is GroupBase )
                                    {
                                        UploadGroupColumns(changedNameList,partsIte);
                                    }
	                            }
                            }
                        }
                        changedNameList.Clear();
                    }
                }
                #endregion

                // After renaming, the property manager takes the grid's names and one-line data as
                // its new baseline, so the next change is compared against these values.
                this._propertyManager.OneLineDatas = this._dataWindow.GetOneLineData();
                this._propertyManager.ColumnNames = this._dataWindow.GridView.ColumnNames;
                this._propertyManager.UpdateProperties();
                this._propertyManager.Invalidate();
                if (this.ActiveViewHost != null)
                {
                    this.ActiveViewHost.ViewControl.Refresh();
                }
                // Returning here still runs the finally block below.
                return;
            }
            catch
            {}
            finally
            {
                // ColmunDelete is cleared after every call, whether it succeeded or failed, so a
                // delete flag set by the data window affects only this one change.
                _dataWindow.ColmunDelete = false;
            }
        }

        #region カラム名変更処理
        /// <summary>
        /// グループ配下カラム名変更処理
        /// </summary>
        private void UploadGroupColumns(List<string[]> changedNameList, EvvoDex.Core.Parts.PartsBase parts)
        {
            // Recurses through nested groups to any depth and hands each DataFrame it finds to
            // UploadColumns.
            foreach (PartsBase partsIte in (parts as GroupBase).PartsList)
            {
                if (partsIte is DataFrame)
                {
                    UploadColumns(changedNameList, partsIte);
                }
                else if (partsIte is GroupBase)
                {
                    UploadGroupColumns(changedNameList, partsIte);
                }
            }
        }
        /// <summary>
        /// カラム名変更処理
        /// </summary>
        private void UploadColumns(List<string[]> changedNameList, EvvoDex.Core.Parts.PartsBase parts)
        {
            // Parts that are not DataFrames are ignored.
            if( !(parts is DataFrame) )
            {
                return;
            }

            DataFrame dataframeIte = parts as DataFrame;
            if (dataframeIte != null)
            {
                foreach (string[] nameIte in changedNameList)
                {
                    // Only the first pair whose old name equals the frame's ColumnName is
                    // considered, so a frame is renamed at most once per call.
                    if (dataframeIte.ColumnName == nameIte[0])
                    {
                        // When the data window has flagged the change as a column deletion, the
                        // matching frame keeps its old column name.
                        if (_dataWindow.ColmunDelete)
                        {
                            break;
                        }

                        dataframeIte.ColumnName = nameIte[1];
                        break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// データウィンドウイベント
        /// </summary>
        private void dataWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user is cancelled, so the window object is kept; other close reasons
            // go through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }

            // @@CARD_SEで権限管理を外して管理者ログインを行うと、ここで切替要求が行われる@@
            if (this._document.Authority.IsAuthorityManagement || !(this._document.Authority.IsManegementMode))
            {
                // The window is visible while it is closing, so this toggle hides it and unchecks
                // the menu item. This happens only when authority management is on or management
                // mode is off.
                this.SwitchVisibleDataWindow();
            }
        }
        /// <summary>
        /// データウィンドウ行移動イベント
        /// </summary>
        private void dataWindow_RowChanged(object sender, EventArgs e)
        {
            // Nothing happens when no frame table is loaded.
            if (_frameTable == null)
            {
                return;
            }

            // The frame table's current row becomes the tool manager's selection label position.
            this._toolManager.SelectionLabelPos = this._frameTable.RowIndex;
        }

        /// <summary>
        /// データウィンドウ設定
        /// データウィンドウ表示切替
        /// </summary>
        public void SwitchVisibleDataWindow()
        {
            // 権限管理の管理者ログインでドキュメントが変更される可能性がある為
            if (Program.pType == Template.PRODUCT_TYPE.CARD_SE && (this._document.Authority != null))
            {
                // This runs only for CARD_SE and only when the document has an Authority object.
                this._dataWindow.AManage = this._document.Authority;       // データウィンドウに権限管理情報割り当て
            }

            // Acts as a toggle: a visible window is hidden and its menu item unchecked, and a
            // hidden window is prepared and shown.
            if (this._dataWindow.Visible)
            {
                this._dataWindow.Hide();
                this.dataViewToolStripMenuItem.Checked = false;
            }
            else
            {
                // The outer try/finally clears DuaringOpenFlag however the inner block ends, so
                // column saving resumes after the window opens, even after an error.
                try
                {
                    // 窓が開く間は、カラムの保存を行わない
                    this._dataWindow.DuaringOpenFlag = true;
                    // For products other than CARD_SE, the first three grid columns are hidden
                    // before the window is shown.
                    if (Program.pType != Template.PRODUCT_TYPE.CARD_SE)
                    {
                       
                        for (int i = 0; i < 3; i++)
                        {
                            this._dataWindow.GridView.Columns[i].Visible = false;           // カラムを表示／非表示に設定
                        }
                    }

                    try
                    {
                        // Events are detached while the document is assigned and the window is
                        // shown, and the finally block reattaches them even if a step throws, so
                        // these setup steps run without the window's event handlers attached.
                        this._dataWindow.DetachEvent();

                        this._dataWindow.ActiveDocument = this._document;

                        this._dataWindow.Show();

                        if( Program.pType == Template.PRODUCT_TYPE.CARD_SE )
                        {
                            // The modify check runs only for CARD_SE.
                            this._dataWindow.IsModifyCheck();
                        }
                        // Errors from any setup step are swallowed by the catch below, so the menu
                        // item is checked only if every earlier step in this block completed.
                        this.dataViewToolStripMenuItem.Checked = true;
                        
                        if (this._document.Authority.IsAuthorityManagement || !(this._document.Authority.IsManegementMode))
                        {
                            // The reference-DB setting and context change apply under the same
                            // authority condition that dataWindow_FormClosing uses.
                            this._dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);
                            this._dataWindow.ContextChange();
                            if (Program.pType == Template.PRODUCT_TYPE.LABEL_CREATE_LITE)
                            {
                                // Column limits from the authority information apply only to
                                // LABEL_CREATE_LITE.
                                this._dataWindow.SetLimitColmun(this._document.Authority);
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        this._dataWindow.AttachEvent();
                    }
                }
                finally
                {
                    // カラムの保存を行う
                    this._dataWindow.DuaringOpenFlag = false;
                }
            }

        }

        /// <summary>
        /// userdataedit_FormClosing
        /// </summary>
        private void userdataedit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same pattern as the data window: a close by the user is cancelled so the form object
            // is kept, but this handler does not hide the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
        #region データベースを更新した場合の名前を付ける付けない物を取得
        /// <summary>
        /// 外部データベース接続
        /// 名前を付ける付けない物を取得
        /// </summary>
        private void dataWindow_NameIntervalConnect(object sender, EventArgs e)
        {
            // SetDBColmuns runs first, and its list of target frames is then passed together with
            // the dbColmuns field to NameIntervalConnect.
            List<DataFrame> targetDataFrame = SetDBColmuns();
                       
            NameIntervalConnect(targetDataFrame, dbColmuns); 
        }
        #endregion

        /// <summary>
        /// データウィンドウ外部テーブル変更
        /// ドキュメントのテーブルを更新
        /// </summary>
        private void dataWindow_ResetFrameText(object sender, EventArgs e)
        {
            // While an import is in progress, the refresh is skipped and only a console line is
            // written.
            if (Common.AppShareCommand.bIsInporting)
            {
                Console.WriteLine("ResetFrameText ### CANCELED ###");
                return;
            }
            // Only parts known to the tool manager are visited, and groups go through
            // GroupResetFrameText.
            PartsCollection parts = _toolManager.PartsList;
            if (parts != null)
            {
                foreach (PartsBase iteParts in parts)
                {
                    if (iteParts is GroupBase)
                    {
                        GroupResetFrameText(iteParts);
                    }
                    else
                    {
                        DataFrame data = iteParts as DataFrame;
                        if (data != null)
                        {
                            try
                            {
                                if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                                {
                                    // Each frame receives its own Clone of the data window's Table
                                    // rather than the shared instance.
                                    data.FrameTable = this._dataWindow.Table.Clone();
                                }
                                else
                                {
                                    data.FrameTable = this._dataWindow.Table.Clone();
                                    
                                }
                            }
                            catch
                            {
                                // If cloning throws, this frame is given the shared table itself
                                // and an error is shown. The whole refresh then stops, so later
                                // parts and the tab redraw are not reached.
                                data.FrameTable = this._dataWindow.Table;
                                MessageBox.Show(Properties.Resources.Message_CloneError, Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            // The displayed text is PrefixText, then Text, then SuffixText; for
                            // example "No." + "12" + "pcs" gives "No.12pcs", which is pushed into
                            // the internal part's Data.
                            string text = data.Text;
                            text = text.Insert(0, data.PrefixText);
                            text = text.Insert(text.Length, data.SuffixText);
                            if (data.InternalParts != null)
                            {
                                (data.InternalParts as IFrameInternalParts).Data = text;
                            }
                        }
                        // This runs for every non-group part, whether or not it is a DataFrame.
                        // GridCurrentIndex follows the grid's current row, or falls back to 0 when
                        // no cell is current.
                        if (this._dataWindow.dataGridView1.CurrentCell != null)
                        {
                            this._dataWindow.TManager.GridCurrentIndex = this._dataWindow.dataGridView1.CurrentCell.RowIndex;
                        }
                        else
                        {
                            this._dataWindow.TManager.GridCurrentIndex = 0;
                        }
                    }
                }
            }
            // Invalidate(false) redraws the tab control without invalidating its child controls.
            this.tabControl.Invalidate(false);
        }

        /// <summary>
        /// グループ配下テーブル変更処理
        /// </summary>
        private void GroupResetFrameText(PartsBase parts)
        {
            // Applies the same per-frame refresh as the top level and recurses through nested
            // groups, but it does not update GridCurrentIndex. A clone failure returns only from
            // the current level of recursion.
            foreach (PartsBase iteParts in (parts as GroupBase).PartsList)
            {
                if (iteParts is GroupBase)
                {
                    GroupResetFrameText(iteParts);
                }
                else if (iteParts is DataFrame)
                {
                    DataFrame data = iteParts as DataFrame;
                    if (data != null)
                    {
                        try
                        {
                            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                            {
                                data.FrameTable = this._dataWindow.Table.Clone();
                            }
                            else
                            {
                                data.FrameTable = this._dataWindow.Table.Clone();
                            }
                        }
                        catch
                        {
                            data.FrameTable = this._dataWindow.Table;
                            MessageBox.Show(Properties.Resources.Message_CloneError, Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        string text = data.Text;
                        text = text.Insert(0, data.PrefixText);
                        text = text.Insert(text.Length, data.SuffixText);
                        if (data.InternalParts != null)
                        {
                            (data.InternalParts as IFrameInternalParts).Data = text;
                        }
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// ツール設定
        /// </summary>
        private void SetTool(EvvoDex.Template.Tools.ToolEvent toolEvent, object param)
        {
            // ツールクラス内で処理を行っているの為、個別で処理をしても挙動は変わらない
            if (_toolManager.DoEditSelectCancel())
            {
                // The tool changes only when DoEditSelectCancel returns true; otherwise the
                // request is dropped.
                _toolManager.SetTool(toolEvent, param);
            }
        }

        /// <summary>
        /// Redo/Undoのリセットをかける処理
        /// </summary>
        private void ResetUndoRedo()
        {
            // Every tab page's view host is reset, not only the active one.
            foreach (TabPage page in tabControl.TabPages)
            {
                // ビューホストに処理委任
                this.GetViewHost(page).ResetUndoRedo();
            }
        }

        /// <summary>
        ///  ツールメニューボタンのチェックを外す
        /// </summary>
        private void toolManager_ToolEventChanged(object sender, EventArgs e)
        {
            // The new tool event arrives as the sender, and a sender of any other type is ignored.
            if (sender.GetType().Equals(typeof(Tools.ToolEvent)))
            {
                // インポートツールバーのボタンのチェックを外す
                foreach (object tsItem in this.importToolStrip.Items)
                {
                    // All import toolbar buttons are unchecked first, so no earlier import tool
                    // stays checked.
                    ToolStripButton tsb = tsItem as ToolStripButton;
                    if (tsb != null) tsb.Checked = false;

                }

                // Each insert tool checks its own button and shows that button's tooltip in the
                // status label.
                switch ((Tools.ToolEvent)sender)
                {
                    //選択
                    case Tools.ToolEvent.Editing:
                    case Tools.ToolEvent.EditingSheet:
                    // Editing, EditingSheet and any value without its own case land here and check
                    // the select tool.
                    default:
                        toolSelect.Checked = true;
                        // エディットモードになった為、消す
                        if (statusLabel.Text.Length > 2)
                        {
                            // The status text is cleared only when it is longer than two
                            // characters and ends with the insert (挿入) or setting (設定) suffix, as
                            // an insert tool's tooltip does; any other status text is kept.
                            if (statusLabel.Text.Substring(statusLabel.Text.Length - 2, 2) == "挿入"
                                || statusLabel.Text.Substring(statusLabel.Text.Length - 2, 2) == "設定")
                            {
                                statusLabel.Text = string.Empty;
                            }
                        }
                        break;
                    //テキストフレーム
                    case Tools.ToolEvent.ImportText:
                        toolText.Checked = true;
                        statusLabel.Text = toolText.ToolTipText;
                        break;
                    case Tools.ToolEvent.ImportTypeAlign:
                        toolTypeAlign.Checked = true;
                        statusLabel.Text = toolTypeAlign.ToolTipText;
                        break;
                    //イメージフレーム
                    case Tools.ToolEvent.ImportImage:
                        toolImage.Checked = true;
                        statusLabel.Text = toolImage.ToolTipText;
                        break;
                    //バーコードフレーム
                    case Tools.ToolEvent.ImportBarcodeCFT:
                        toolBarcodeCFT.Checked = true;
                        statusLabel.Text = toolBarcodeCFT.ToolTipText;
                        break;
                    case Tools.ToolEvent.ImportBarcodeGS1:
                        toolBarcodeGS1.Checked = true;
                        statusLabel.Text = toolBarcodeGS1.ToolTipText;
                        break;
                    case Tools.ToolEvent.ImportBarcodeAd:
                        toolBarcodeAd.Checked = true;
                        statusLabel.Text = toolBarcodeAd.ToolTipText;
                        break;
                    // ナンバリングフレーム
                    case Tools.ToolEvent.ImportNumber:
                        toolNumbering.Checked = true;
                        statusLabel.Text = toolNumbering.ToolTipText;
                        break;
                    //ナンバリングバーコード
                    case Tools.ToolEvent.ImportNumberBarcode:
                        toolNumberBarcode.Checked = true;
                        statusLabel.Text = toolNumberBarcode.ToolTipText;
                        break;
                    //日付フレーム
                    case Tools.ToolEvent.ImportDate:
                        toolDate.Checked = true;
                        statusLabel.Text = toolDate.ToolTipText;
                        break;
                    // 表
                    case Tools.ToolEvent.ImportTable:
                        toolTable.Checked = true;
                        statusLabel.Text = toolTable.ToolTipText;
                        break;
                    //直線
                    case Tools.ToolEvent.ImportLine:
                        toolLine.Checked = true;
                        statusLabel.Text = toolLine.ToolTipText;
                        break;
                    //四角
                    case Tools.ToolEvent.ImportRect:
                        toolRect.Checked = true;
                        statusLabel.Text = toolRect.ToolTipText;
                        break;
                    //楕円
                    case Tools.ToolEvent.ImportEllipse:
                        toolEllipse.Checked = true;
                        statusLabel.Text = toolEllipse.ToolTipText;
                        break;
                    //多角
                    case Tools.ToolEvent.ImportPolygon:
                        toolPolygon.Checked = true;
                        statusLabel.Text = toolPolygon.ToolTipText;
                        break;
                    //円弧
                    case Tools.ToolEvent.ImportArc:
                        toolArc.Checked = true;
                        statusLabel.Text = toolArc.ToolTipText;
                        break;
                    //連続直線
                    case Tools.ToolEvent.ImportPolyLine:
                        toolPolyLine.Checked = true;
                        statusLabel.Text = toolPolyLine.ToolTipText;
                        break;
                    //フリーライン
                    case Tools.ToolEvent.ImportFreeLine:
                        toolFreeLine.Checked = true;
                        statusLabel.Text = toolFreeLine.ToolTipText;
                        break;
                    //ベジエ
                    case Tools.ToolEvent.ImportBezier:
                        toolBezier.Checked = true;
                        statusLabel.Text = toolBezier.ToolTipText;
                        break;
                    //背景
                    case Tools.ToolEvent.ImportBackGround:
                        toolBackGround.Checked = true;
                        statusLabel.Text = toolBackGround.ToolTipText;
                        break;

                    case Tools.ToolEvent.ImportOtfText:
                        toolOtfText.Checked = true;
                        statusLabel.Text = toolOtfText.ToolTipText;
                        break;

                    //何もなし
                    case Tools.ToolEvent.None:
                        // None unchecks the select tool and leaves the status label as it is.
                        this.toolSelect.Checked = false;
                        break;
                }
            }

        }

    }
}
