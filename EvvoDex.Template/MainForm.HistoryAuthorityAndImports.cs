/*
 * Serves main-window menu commands for print history, guide and grid settings, barcode adjustment,
 * authority management, proxy printing, card-tool and differential imports, and switching between
 * open documents. Authority dialogs write into the document's Authority object, which is then
 * handed to the data window. Both imports show a progress dialog on a BackgroundWorker thread. The
 * shared AppShareCommand.dbImportClose flag is cleared before that thread starts and set when it
 * is stopped, and AppShareCommand.thEndMessage carries the closing message that MessageShow
 * displays once. A document switch stores a clone of the current document in the binder, loads a
 * clone of the chosen one and rebuilds the window state through ResetDocSequence.
 */
#define BETA2
#define BETA3
#define BETA4
#define BETA5
#define BETA6
#define BETA7
#define BETA8
#define BETA9
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Library.CFTBarcode.Fx20;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template {
  public partial class MainForm : Form {
    /// <summary>
    /// Lets the user pick the automatic history folder. The dialog starts at the CSV save folder if
    /// one is set, otherwise at the XML history folder, and on OK only the CSV folder setting is
    /// written and saved.
    /// </summary>
    private void SaveAutoHistoryFilePath() {
      HistoryPathForm dialog = new HistoryPathForm();

      string folder = string.Empty;
      string settingDir = commonSetting.GetCsvSaveDir();
      if (settingDir != string.Empty && settingDir != null) {
        folder = settingDir;
      }
      else {
        folder = commonSetting.XmlHistorySaveDir();
      }

      dialog.FilePath = folder;

      if (dialog.ShowDialog() == DialogResult.OK) {
        commonSetting.SetCsvSaveDir(dialog.FilePath);
        SaveCommonInfo();
      }
    }

    private void clearHistoryToolStripMenuItem_Click(object sender, EventArgs e) {
      DialogResult result = MessageBox.Show("印刷履歴を消去しようとしています。実行してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
      if (result == DialogResult.OK) {
        // The history IO gets the current common settings before removing the base history, so the
        // removal uses the folders configured now.
        historyIO.Setting = commonSetting;
        historyIO.RemoveBaseHistory();
        history.ClearAllHistory();
      }
    }

    /// <summary>
    /// On OK the edited guide bar collection replaces the tool manager's guide bars, then the
    /// active view is repainted and the editing tool is selected again.
    /// </summary>
    private void settingGuideToolStripMenuItem_Click(object sender, EventArgs e) {
      GuideDetailSettingForm dialog = new GuideDetailSettingForm();
      dialog.Manager = this._toolManager;

      dialog.GBarCollection = _toolManager.GuideBars;

      if (dialog.ShowDialog() == DialogResult.OK) {
        _toolManager.GuideBars = dialog.GBarCollection;
        this.ActiveViewHost.ViewControl.Refresh();
        SetTool(ToolEvent.Editing, null);
      }
    }

    private void barcodeAdjusterToolStripMenuItem_Click(object sender, EventArgs e) {
      // Stops before any printer lookup when no printer is installed, since the adjustment needs
      // the printer's resolution.
      if (PrintDialogAction.GetInstalledPrinter().Count == 0) {
        MessageBox.Show("プリンタードライバーがインストールされていませんので、\nバーコード設定は行えません。", "警告",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      double resulution = 0.0;
      string printerName = string.Empty;
      printerName = this._printManager.PrinterSettings.PrinterName;
      Resulution.GetResulution(ref resulution, printerName);

      // The check result decides the case: 1 means the current printer settings rule the
      // adjustment out, -1 and -2 let it go on, and any other value means the selected printer
      // does not support it.
      int checkpadj = Resulution.CheckSupportBarAdujstDll(printerName, resulution);
      if (checkpadj == 1) {
        MessageBox.Show(string.Format("現在のプリンターの設定ではバーコード設定を行うことはできません。"), "警告",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      else if (checkpadj != -1 && checkpadj != -2) {
        MessageBox.Show(string.Format("現在選択中のプリンター \"{0}\" はバーコード設定に対応していません。", printerName), "警告",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      if (this.commonSetting == null) {
        this.ReadWriteCommonFile();
      }
      BarcodeValueAdjustForm dialog = new BarcodeValueAdjustForm();
      // The dialog's printer is the custom print info's printer, or the default page settings'
      // printer when that name is empty or there is no custom print info.
      if (_printManager.PrintCustomInfo != null) {
        if (_printManager.PrintCustomInfo.PrinterName == string.Empty) {
          dialog.PrinterName = _printManager.PrinterSettings.DefaultPageSettings.PrinterSettings.PrinterName;
        } else {
          dialog.PrinterName = _printManager.PrintCustomInfo.PrinterName;
        }
        dialog.Dev = _printManager.PrintCustomInfo.Dev;
      }
      if (dialog.PrinterName == "") {
        dialog.PrinterName = _printManager.PrinterSettings.DefaultPageSettings.PrinterSettings.PrinterName;
      }

      // The adjustment value and paper flag are read before the dialog so that, after OK, barcodes
      // on the pages are recalculated only when one of them differs from the setting afterwards.
      int adjustNum = commonSetting.BarcodeAdjust;
      bool isUseHighQualityPaper = commonSetting.UseHighQualityPaper;

      if (dialog.ShowDialog() == DialogResult.OK) {
        if (adjustNum != this.commonSetting.BarcodeAdjust || isUseHighQualityPaper != commonSetting.UseHighQualityPaper) {
          // Both fields of this struct are assigned on every branch below before it is passed, and
          // a feature that is not enabled gets the neutral value (0 or false).
          BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam;
          if (BarcodePropertyAdjuster.GetBarAdjustEnable()) {
            autoBarAdjustParam.adjustValue = this.commonSetting.BarcodeAdjust;
          } else {
            autoBarAdjustParam.adjustValue = 0;
          }

          if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable()) {
            autoBarAdjustParam.useHighQualityPaper = this.commonSetting.UseHighQualityPaper;
          } else {
            autoBarAdjustParam.useHighQualityPaper = false;
          }

          // Marks the document modified only when the recalculation reports that some barcode
          // value changed; the property panel is refreshed either way.
          if (BarcodeValue.BarValueChange(Program.App_Resulution, autoBarAdjustParam, _document.Pages)) {
            this._document.IsModified = true;
          }
          this._propertyManager.UpdateProperties();
        }
        SaveCommonInfo();
      }
    }

    private void menuPageRegroup_Click(object sender, EventArgs e) {
      this.OnLayoutRegroup();
    }

    /// <summary>
    /// Shows the authority settings dialog for the document's current authority and returns its
    /// result. The document's columns and table are pushed into the authority before the dialog
    /// opens. On OK the dialog's authority object replaces the document's, its representative
    /// column is passed to the data window unless it is None, and in management mode
    /// representatives are read back from the database.
    /// </summary>
    DialogResult AuthoritySetting(bool cardToolImport) {
      Authority.AuthoritySettingForm authorityForm = new EvvoDex.Template.Authority.AuthoritySettingForm(this._document.Authority);
      authorityForm.DbColumns = this._dataWindow.ColmunsName;
      authorityForm.Table = this._dataWindow.MargeQueryTable(true);
      authorityForm.CardToolImport = cardToolImport;
      SetDBToAuthority();

      DialogResult result = authorityForm.ShowDialog();
      if (result == DialogResult.OK) {
        this._document.Authority = authorityForm.AManage;
        if (this._document.Authority.RColumn != Authority.RepColumn.None) {
          this._dataWindow.SetRepColumn(this._document.Authority.RColumn);
        }
        if (this._document.Authority.ManagementMode) {
          SetRepFromDB();
        }
        // Only sets the modified flag; a dialog that changed nothing leaves an earlier modified
        // state as it was.
        if (authorityForm.IsModified) {
          this._document.IsModified = true;
        }
      }
      return result;
    }

    private void SetDBToAuthority() {
      this._document.Authority.DbColmns = this._dataWindow.ColmunsName;
      this._document.Authority.SetDBTable(this._dataWindow.dataGridView1.Table);
    }

    /// <summary>
    /// With authority management on, the representation, check-representer and record-edit items
    /// are disabled and only the authority setting item is enabled. With it off, record edit stays
    /// enabled, the first two follow ManagementMode, and authority setting is disabled.
    /// </summary>
    private void AuthorityMenuEnable() {
      this.representationSettingToolStripMenuItem.Enabled = !this._document.Authority.IsAuthorityManagement;
      this.checkRepresenterToolStripMenuItem.Enabled = !this._document.Authority.IsAuthorityManagement;
      this.permitRecordEditToolStripMenuItem.Enabled = !this._document.Authority.IsAuthorityManagement;
      if (!this._document.Authority.IsAuthorityManagement) {
        this.representationSettingToolStripMenuItem.Enabled = this._document.Authority.ManagementMode;
        this.checkRepresenterToolStripMenuItem.Enabled = this._document.Authority.ManagementMode;
      }
      this.authoritySettingToolStripMenuItem.Enabled = this._document.Authority.IsAuthorityManagement;
      
    }
    private void representationSettingToolStripMenuItem_Click(object sender, EventArgs e) {
      // Representatives are written to the database only when the document's caretaker check
      // succeeds.
      if (this._document.FindCaretaker()) {
        this._dataWindow.SetRepModeToDB(this._document.RCollection);
      }
    }

    private void checkRepresenterToolStripMenuItem_Click(object sender, EventArgs e) {
      // Lists the clients the login user may print for; with none, an information message is shown
      // and nothing is printed.
      List<string> repList = this._document.RCollection.GetRepList(this._document.Authority.LoginUser);
      if (repList.Count == 0) {
        MessageBox.Show("代行者の設定はされていません。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      ClientListForm listForm = new ClientListForm(this._document.Authority.GetClientList(repList));       
      DialogResult result = listForm.ShowDialog();
      // The login user's index is read before the branch; adding 1 below turns it into the same
      // row numbering that selectIndex uses.
      int myIndex = this._document.Authority.GetLoginUserIndex();
      if (result == DialogResult.OK) {
        // 代行印刷の部数はこの印刷だけに使い、印刷の後で元の部数の設定に戻します。
        List<int> copiesTemp = this.basePrintSetting.CopiesTemp;
        bool copiesFromRecordNum = this.basePrintSetting.CopiesFromRecordNum;
        bool copyModePrintByDBorRecord = this.basePrintSetting.CopyModePrintByDBorRecord;
        // The clients are put into database row order first so the list positions line up with the
        // selections the dialog returned.
        repList = SortClients(repList);
        List<int> selectIndex = this._dataWindow.DBIndex(this._document.Authority.GetLoginIndex(), repList, listForm.SelectIndex);
        // A nonzero own print count adds the login user's row and that count at the end of both
        // lists, keeping row numbers and copy counts paired by position.
        if (listForm.MyPrintNum != 0) {
          selectIndex.Add(myIndex + 1);
          listForm.CopiesNum.Add(listForm.MyPrintNum);
        }
        // The copy counts are mapped onto rows before selectIndex is sorted, because sorting first
        // would break the pairing with CopiesNum.
        this.basePrintSetting.CopiesTemp = GetRepCopies(selectIndex, listForm.CopiesNum);
        selectIndex.Sort();
        this._printManager.SetClient(selectIndex);
        this.basePrintSetting.CopiesFromRecordNum = true;
        // The sorted row numbers become the record range text and the client list of the print
        // manager, and copies come from the per-record counts.
        this.basePrintSetting.RecordRangeWord = PrintCommonMethod.RemakeSentence(selectIndex);
        if (this.basePrintSetting.PrinterName == string.Empty) {
          this.basePrintSetting.PrinterName = this._document.DocEnv.PrinterName;
        }
        this.OnFilePrint(new PrintMaterial());
        this.basePrintSetting.CopiesTemp = copiesTemp;
        this.basePrintSetting.CopiesFromRecordNum = copiesFromRecordNum;
        this.basePrintSetting.CopyModePrintByDBorRecord = copyModePrintByDBorRecord;
      }
    }

    /// <summary>
    /// Returns the clients ordered by their database row index. Clients with no row (index -1) are
    /// removed from the passed list itself. For example, clients A, B, C with rows 7, -1, 3 give
    /// index_Client [7, 3], index_sort [3, 7] and the result [C, A].
    /// </summary>
    private List<string> SortClients(List<string> clients) {
      List<int> index_Client = new List<int>();
      List<int> index_sort = new List<int>();
      string[] sortStringResult;
      List<string> result = new List<string>();
      for (int i = 0; i < clients.Count; i++) {
        int magDBIndex = this._document.Authority.GetRowIndex(clients[i]);
        if (magDBIndex != -1) {
          index_Client.Add(magDBIndex);
          index_sort.Add(magDBIndex);
        } else {
          // Stepping i back after the removal makes the loop look at the element that moved into
          // this position.
          clients.RemoveAt(i);
          i--;
        }
      }
      index_sort.Sort();
      sortStringResult = new string[index_Client.Count];
      for (int i = 0; i < index_sort.Count; i++) {
        for (int j = 0; j < index_Client.Count; j++) {
          if (index_sort[i] == index_Client[j]) {
            sortStringResult[i] = clients[j];
          }
        }
      }
      for (int j = 0; j < sortStringResult.Length; j++) {
        result.Add(sortStringResult[j]);
      }
      return result;
    }

    /// <summary>
    /// Builds one copy count per data grid row, zero for rows not selected. Row numbers in
    /// selectIndex are 1-based. With 5 rows, selectIndex [2, 4] and counts [3, 1], the result is
    /// [0, 3, 0, 1, 0].
    /// </summary>
    private List<int> GetRepCopies(List<int> selectIndex, List<int> list) {
      List<int> result = new List<int>();
      for (int i = 0; i < this._dataWindow.dataGridView1.Table.Rows.Count; i++) {
        result.Add(0);
      }
      for (int i = 0; i < selectIndex.Count; i++) {
        result[selectIndex[i] - 1] = list[i];
        // Any selected row switches the print setting into copies-by-record mode; with no
        // selection the mode is left unchanged.
        this.basePrintSetting.CopyModePrintByDBorRecord = true;
      }
      return result;
    }

    private void permitRecordEditToolStripMenuItem_Click(object sender, EventArgs e) {
      PermitColumnEdit();
    }

    /// <summary>
    /// Opens the restricted editor for the login user's own record, limited to the columns the
    /// authority marks editable. The values read must match the columns one for one, and an empty
    /// column list is refused. On OK the edited values are written back into that record and
    /// representatives are reloaded from the database.
    /// </summary>
    private void PermitColumnEdit() {
      List<string> colms = this._document.Authority.GetEditableColumns();
      int now = this._document.Authority.GetLoginUserIndex();
      List<string> records = this._dataWindow.GetNowRecord(now, colms);
      if (colms.Count != records.Count) {
        MessageBox.Show("データベースの編集許可項目が不正です。\r\n管理者に問い合わせてください。", Resources.Message_Confirmation, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      if (colms.Count == 0) {
        MessageBox.Show("編集可の項目が設定されていません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      Option.LimitUserEditForm editForm = new EvvoDex.Template.Option.LimitUserEditForm(colms, records, this._document.Authority.LoginUser);
      if (editForm.ShowDialog() == DialogResult.OK) {
        this._dataWindow.SetNowRecord(now, colms, editForm.Records);
        SetRepFromDB();
        if (editForm.IsModified) {
          this._document.IsModified = true;
        }
      }
    }

    /// <summary>
    /// Loads the card tool's user table into the authority and returns whether the database could
    /// be opened. A failed open clears the pass table and returns false. An exception ends the
    /// progress display, leaves a closing message for MessageShow and also returns false.
    /// </summary>
    private bool CardPassImport(string path) {
      // Users.MDB は Jet OleDb で読みます。Mono には OleDb が無く、OleDbConnection を作ると例外になり、
      // 後でそのファイナライザがプロセスを落とすので、ここで止めます。
      if (Type.GetType("Mono.Runtime") != null) {
        this._document.Authority.SetPassTable(null);
        AppShareCommand.thEndMessage = "この環境では Users.MDB(Access)を読み込めません。";
        return false;
      }
      DBAccess.DBAccess accessDB = new DBAccess.DBAccess();
      accessDB.FilePath = path;
      bool bDbOpen = false;

      try {
        DataTable dt = accessDB.DbOpen(ref bDbOpen);
        if (bDbOpen) {
          this._document.Authority.SetPassTable(dt);
        } else {
          this._document.Authority.SetPassTable(null);
        }
      }
      catch (Exception ex) {
        this.CommonProgressEnd();
        AppShareCommand.thEndMessage = "Users.MDBファイルの読み込みに失敗しました。";
        CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "MainForm.PassImport() Error!!! {0}", ex.Message);
        return false;
      }
      return bDbOpen;
    }

    private void cardImportToolStripMenuItem_Click(object sender, EventArgs e) {
      // Card import needs database reference mode; if it is off the user is asked to turn it on,
      // and refusing cancels the import.
      if (!UserSettings.Current.ReferenceDBSetting) {
        if (!ChangeDBReference(cardToolDBChange)) {
          return;
        }
      }
      if (IsEdit(_document)) {
        GetDocumentName(_document);
      }
      ImportCardToolFile();
    }

    private void ImportCardToolFile() {
      EvvoDex.Template.Database.CardToolImportForm ctiForm = new CardToolImportForm();
      if (ctiForm.ShowDialog() == DialogResult.OK) {
        CartdToolFileOpen(ctiForm);
      }
    }

    /// <summary>
    /// Opens a card-tool form and its database as a new document. The current document is cloned
    /// into the binder first so it stays selectable. When the user table loads, it is combined into
    /// the data window, card-tool authority defaults are applied and the authority dialog is shown
    /// in card-tool mode. Finally the converted document is cloned into the binder and its combo
    /// entry is updated.
    /// </summary>
    private void CartdToolFileOpen(CardToolImportForm ctiForm) {
      if (this._document != null) {
        ChangeDocNeedBackUp();
        this.binder.AddDoc(this._document.Clone());
      }
      // If opening fails the progress dialog is closed here, since the rest of the method, which
      // would close it, is skipped.
      if (!OpenCardFile(ctiForm.FormPath, ctiForm.DbPath)) {
        this.CommonProgressEnd();
        return;
      }
      this.InitModified();
      this.ResetUndoRedo();
      bool passExist = this.CardPassImport(ctiForm.PassPath);
      // Progress is ended before the authority dialog so the modal progress window is gone when
      // the user has to answer it.
      this.CommonProgressEnd();
      if (passExist) {
        this._dataWindow.AManage = this._document.Authority;
        this._dataWindow.ComibineDB(this._document.Authority.GetPassDBTable());
        this._document.Authority.SetCardToolSetting();
        AppShareCommand.thEndMessage = AuthorityCombertSuccess;
        this.AuthoritySetting(true);
      }
      if (this._document != null) {
        this._document.ConvertDoc = true;
        ChangeDocNeedBackUp();
        binder.AddDoc(this._document.Clone());
        this.DocItemUpdate(this._document);
      }
    }

    void _dataWindow_DBProgressEnd(object sender, EventArgs e) {
      this.CommonProgressEnd();
    }


    /// <summary>
    /// Starts the card-tool or database-read progress display on a new BackgroundWorker. The end
    /// message is cleared and dbImportClose reset before the worker starts. The enum name is passed
    /// as the argument, and ctWorker_DoWork compares it with the names of the ProgressEnum values
    /// to choose the dialog. When the worker completes, MessageShow displays any message left in
    /// thEndMessage.
    /// </summary>
    private void CommonProgressStart(ProgressEnum prog) {
      AppShareCommand.thEndMessage = string.Empty;
      _dataWindow.DBProgressEnd += new EventHandler(_dataWindow_DBProgressEnd);
      AppShareCommand.dbImportClose = false;
      this.ctWorker = new System.ComponentModel.BackgroundWorker();
      this.ctWorker.WorkerSupportsCancellation = true;
      this.ctWorker.WorkerReportsProgress = true;
      ctWorker.DoWork += new DoWorkEventHandler(ctWorker_DoWork);
      ctWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ctWorker_RunWorkerCompleted);
      ctWorker.RunWorkerAsync(prog.ToString());
    }

    private void ctWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      this.MessageShow();
    }

    /// <summary>
    /// Picks the message by comparing thEndMessage with two known texts. The view-form text asks
    /// whether to open the data window and brings it up on Yes. The import-finished text informs
    /// the user and restores the main window. Any other non-empty text is shown as a warning. An
    /// empty message shows nothing.
    /// </summary>
    private void MessageShow() {
      try {
        if (!string.IsNullOrEmpty(EvvoDex.Template.Common.AppShareCommand.thEndMessage)) {
          if (dbImportFinishViewForm == EvvoDex.Template.Common.AppShareCommand.thEndMessage) {
            if (MessageBox.Show(dbImportFinishViewForm, Resources.Message_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
              this._dataWindow.Owner = this;
              if (!_dataWindow.Visible) {
                SwitchVisibleDataWindow();
              }
              else {
                _dataWindow.DataWindowOpen();
              }

              // The main form is set topmost so it stays in front while the data window is owned
              // by it; the finally block below undoes this.
              this.TopMost = true;
            }
          } else if (dbImportFinish == EvvoDex.Template.Common.AppShareCommand.thEndMessage) {
            MessageBox.Show(dbImportFinish, Resources.Message_Confirmation, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Main_WindowOpen();
            this._dataWindow.Owner = this;
            this.TopMost = true;
          } else {
            MessageBox.Show(EvvoDex.Template.Common.AppShareCommand.thEndMessage, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.TopMost = true;
          }
        }
      } finally {
        // Always undone here, so the main form and the data window do not stay topmost or owned
        // after a message; a message is shown once.
        EvvoDex.Template.Common.AppShareCommand.thEndMessage = string.Empty;
        this.TopMost = false;
        this._dataWindow.Owner = null;
        if (this._dataWindow.TopMost) {
          this._dataWindow.TopMost = false;
          this._dataWindow.Activate();
        }
      }
    }

    /// <summary>
    /// Runs on the worker thread, so the progress dialog shown from here runs on that thread, not
    /// the UI thread; an argument matching neither name shows nothing.
    /// </summary>
    private void ctWorker_DoWork(object sender, DoWorkEventArgs e) {
      string str = e.Argument as string;
      if (str == ProgressEnum.CardToolProgress.ToString()) {
        this.CardToolProgressView();
      } else if (str == ProgressEnum.DBReadProgress.ToString()) {
        this.ImportProgressView();
      }
    }

    private void CardToolProgressView() {
      ProgressDialog progess = new ProgressDialog(new CardToolConfig());
      progess.ShowDialog();
    }

    /// <summary>
    /// Sets the shared close flag and then cancels and disposes the worker; exceptions from
    /// cancelling or disposing are ignored, and with no worker only the flag is set.
    /// </summary>
    private void CommonProgressEnd() {
      AppShareCommand.dbImportClose = true;
      if (this.ctWorker != null) {
        try {
          this.ctWorker.CancelAsync();
          this.ctWorker.Dispose();
        }
        catch { }
      }
    }

    /// <summary>
    /// The toolbar counter is 1-based and the record index is 0-based, so a counter showing 3 gives
    /// index 2.
    /// </summary>
    internal int GetNowRecord() {
      return (int)this.toolStripNumeric.Value - 1;
    }

    /// <summary>
    /// The diff window's start and end events are wired before the database is opened, so the
    /// import progress dialog can be started and stopped from within OpenDatabase.
    /// </summary>
    private void diffImportMenu_Click(object sender, EventArgs e) {
      DiffDataWindow diffWindow = new DiffDataWindow();
      diffWindow.DiffDataImportStart += new EventHandler(_diffWindow_DiffDataImportStart);
      diffWindow.DiffDataImportEnd += new EventHandler(EndInProgress);
      this.SetDiffWindowParam(diffWindow);
      int columIndex = -1;
      // An active record query must be cleared before merging; reloading through the data window's
      // reload handler removes it, and answering No cancels the import.
      if (_dataWindow.QueryExecute) {
        if (MessageBox.Show("レコード抽出を解除して差分インポートを実行します。よろしいですか？", Resources.Message_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
          return;
        }
        _dataWindow.ReloadDB_Click(this, EventArgs.Empty);
      }
      // OpenDatabase also returns the key column that decides how diff rows are merged; -1 stays
      // only if it sets nothing.
      if (diffWindow.OpenDatabase(ref columIndex)) {
        this.diffMarge(diffWindow, columIndex);
      }
    }

    /// <summary>
    /// Merges the diff window's rows into a copy of the data window's table, so the shown table is
    /// replaced only after a successful merge. The data window's current owner is saved so
    /// AfterMargeDB can restore it. When the merge fails, the import progress worker is stopped in
    /// the same way as EndInProgress, but without waiting for it.
    /// </summary>
    private void diffMarge(DiffDataWindow _diffWindow, int TargetColumIndex) {
      DBEditor dbEditor = new DBEditor();
      DataTable dtOrg = dbEditor.GetTable(_diffWindow.dataGridView1);
      DataTable dstTemp = new DataTable();
      dstTemp = _dataWindow.GridView.Table.Copy();
      Form tempForm = _dataWindow.Owner;
      bool bMargeResult = dbEditor.MargeTable(ref dstTemp, dtOrg, TargetColumIndex);
      if (bMargeResult) {
        AfterMargeDB(dbEditor, dstTemp, tempForm);
      }
      else {
        if (this.bgWorker != null) {
          AppShareCommand.dbImportClose = true;
          try {
            this.bgWorker.CancelAsync();
            this.bgWorker.Dispose();
          }
          catch { }
        }
      }
    }

    /// <summary>
    /// Loads the merged table into the data window and ends the progress display before asking
    /// whether to show the merged records. On Yes, column 1 of the table is renumbered, the merged
    /// rows are marked as print targets and shown as a query, and the query flag is set. The
    /// counter maximum and page frame texts are updated in both cases, and the finally block always
    /// restores the saved owner.
    /// </summary>
    private void AfterMargeDB(DBEditor dbEditor, DataTable orgDt, Form tempForm) {
      try {
        this._dataWindow.DBReflesh(orgDt);
        this.EndInProgress(null, null);
        if (MessageBox.Show("差分インポートが完了しました。" + "\r\n" + "差分インポートされたレコードを表示しますか？", Resources.Message_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
          UpdatePrintIDIndex(orgDt);
          this._dataWindow.Owner = this;
          this._dataWindow.PrintTargetCheck(dbEditor.MargeIndexList, true);
          this._dataWindow.DiffDataQuery(dbEditor.MargeIndexList, orgDt.Copy());
          if (!this._dataWindow.Visible) {
            this.SwitchVisibleDataWindow();
          }
          else {
            this._dataWindow.DataWindowOpen();
          }
          this._dataWindow.QueryExecute = true;
          this.TopMost = true;
        }
        ChangeNumericMax();
        // ページの差し込みの文字も差分インポート後のレコードにします(抽出と同じく)。
        this.dataWindow_ResetFrameText(this, EventArgs.Empty);
      }
      finally {
        this.TopMost = false;
        this._dataWindow.Owner = tempForm;
        if (this._dataWindow.TopMost) {
          this._dataWindow.TopMost = false;
          this._dataWindow.Activate();
        }
      }
    }

    /// <summary>
    /// Rewrites column 1 of every row as an 8-digit, zero-padded sequence number, so the first row
    /// gets 00000001 and the twelfth 00000012. The item array is modified and assigned back as a
    /// whole, which is what stores the new value in the row.
    /// </summary>
    private void UpdatePrintIDIndex(DataTable dstTemp) {
      for (int i = 0; i < dstTemp.Rows.Count; i++) {
        object[] ar = dstTemp.Rows[i].ItemArray;
        ar[1] = String.Format("{0:D8}", (i + 1));
        dstTemp.Rows[i].ItemArray = ar;
      }
    }

    /// <summary>
    /// Used both as the diff window's end event handler and as a direct call with null arguments.
    /// After cancelling, it pumps window messages until the worker is no longer busy, so the
    /// progress dialog is gone when the method returns.
    /// </summary>
    private void EndInProgress(object sender, EventArgs e) {
      AppShareCommand.dbImportClose = true;
      if (this.bgWorker != null) {
        try {
          this.bgWorker.CancelAsync();
          this.bgWorker.Dispose();
        }
        catch { }
      }
      while (this.bgWorker != null && this.bgWorker.IsBusy) { Application.DoEvents(); }
    }

    /// <summary>
    /// Gives the diff window clones of the frame table and document so its work does not change the
    /// main window's objects. If any step throws, the remaining assignments are skipped, the diff
    /// window falls back to the live frame table and an error message is shown.
    /// </summary>
    private void SetDiffWindowParam(DiffDataWindow _diffWindow) {
      try {
        _diffWindow.TManager = this._toolManager;
        _diffWindow.Owner = this.ParentForm;
        _diffWindow.Table = this._frameTable.Clone();
        _diffWindow.ActiveDocument = this._document.Clone();
        _diffWindow.AManage = this._document.Authority;
        _diffWindow.ColmunsName = this._dataWindow.ColmunsName;
      }
      catch {
        _diffWindow.Table = this._frameTable;
        MessageBox.Show(Resources.Message_CloneError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Starts the import progress worker for a diff import. No argument is passed, so its DoWork
    /// always shows the import progress dialog.
    /// </summary>
    private void _diffWindow_DiffDataImportStart(object sender, EventArgs e) {
      AppShareCommand.dbImportClose = false;
      this.bgWorker = new System.ComponentModel.BackgroundWorker();
      this.bgWorker.WorkerSupportsCancellation = true;
      this.bgWorker.WorkerReportsProgress = true;
      bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
      bgWorker.RunWorkerAsync();
    }

    private void bgWorker_DoWork(object sender, DoWorkEventArgs e) {
      this.ImportProgressView();
    }

    /// <summary>
    /// Sets the importing flag before showing the dialog; ShowDialog blocks this worker thread
    /// until the dialog closes.
    /// </summary>
    private void ImportProgressView() {
      AppShareCommand.bIsInporting = true;
      ProgressDialog progess = new ProgressDialog(new ImportProgressConfig());
      progess.ShowDialog();
    }

    /// <summary>
    /// Returns true when database reference mode is already on or the user agrees to turn it on.
    /// Agreeing changes the user setting right away, and answering No returns false.
    /// </summary>
    private bool ChangeDBReference(string message) {
      if (!UserSettings.Current.ReferenceDBSetting) {
        if (MessageBox.Show(message, Resources.Message_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
          UserSettings.Current.ReferenceDBSetting = true;
          return true;
        } else {
          return false;
        }
      }
      return true;
    }

    private void toolStripMenuItem1_Click_1(object sender, EventArgs e) {
      // A paper with surface type 1 blocks management mode, and the check runs before the database
      // reference question is asked.
      if (this.ActiveViewHost.Page.Paper.SurfacesType == 1) {
        MessageBox.Show("多面割り付け用紙では管理モードの設定はできません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      if (!ChangeDBReference(MainForm.authorityDBChange)) {
        return;
      }

      this.AuthoritySetting(false);
      // The data window gets the document's authority after the dialog whatever its result, so it
      // matches the object the document now holds.
      if (this._document.Authority != null) {
        this._dataWindow.AManage = this._document.Authority;
      }
    }

    /// <summary>
    /// Toggles thumbnail quality between Default and Low, keeps the menu check mark in step with
    /// it, and repaints with the wait cursor, which the finally block restores.
    /// </summary>
    private void quicklyMenuToolStripMenuItem_Click(object sender, EventArgs e) {
      try {
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
        if (this.quicklyMenuToolStripMenuItem.Checked) {
          UserSettings.Current.ImageQuality = ThumbnailQuality.Default;
          this.quicklyMenuToolStripMenuItem.Checked = false;
        }
        else {
          UserSettings.Current.ImageQuality = ThumbnailQuality.Low;
          this.quicklyMenuToolStripMenuItem.Checked = true;
        }
        this.Refresh();
      }
      finally {
        System.Windows.Forms.Cursor.Current = Cursors.Default;
      }
    }

    private void ViewToolLayoutSpace() {
      this.toolLayoutMoveSpaceX.Visible = true;
      this.toolLayoutMoveSpaceY.Visible = true;
    }

    /// <summary>
    /// Counts labels on the first page's paper only, so the result is taken from page 0 whatever
    /// page is active.
    /// </summary>
    internal int GetLabelCount() {
      Page page = this._document.Pages[0];
      return page.Paper.GetLabelCount(false);
    }

    private void settingGridToolStripMenuItem_Click(object sender, EventArgs e) {
      GridDetailSettingForm detailSettingForm = new GridDetailSettingForm();
      if (detailSettingForm.ShowDialog() == DialogResult.OK) {
        this.ActiveViewHost.ViewControl.Refresh();
      }
    }

    /// <summary>
    /// Remembers whether the window was maximized just before being minimized. Maximizing sets
    /// beforMaxSize; a later minimize sets maxiSizeReturn, and beforMaxSize then becomes false
    /// because the state is no longer maximized.
    /// </summary>
    private void MainForm_Resize(object sender, EventArgs e) {
      if (this.WindowState == FormWindowState.Minimized && beforMaxSize) {
        maxiSizeReturn = true;
      }
      if (this.WindowState == FormWindowState.Maximized) {
        beforMaxSize = true;
      }
      else {
        beforMaxSize = false;
      }
    }

    /// <summary>
    /// A minimized window is restored to maximized when maxiSizeReturn says it was maximized
    /// before, otherwise to normal, and the flag is cleared. A window that is not minimized is only
    /// activated.
    /// </summary>
    public void Main_WindowOpen() {
      if (WindowState == FormWindowState.Minimized) {
        if (maxiSizeReturn) {
          WindowState = FormWindowState.Maximized;
        }
        else {
          WindowState = FormWindowState.Normal;
        }
        maxiSizeReturn = false;
      }
      else {
        this.Activate();
      }
    }

    private void docSelectToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e) {
      // Main rendering is paused during the switch and resumed in finally, together with the
      // cursor, even if the switch throws.
      AppShareCommand.mainRenderStop = true;
      Cursor oldCursor = System.Windows.Forms.Cursor.Current;
      System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      try {
        ChangeDocument();
      }
      finally {
        AppShareCommand.mainRenderStop = false;
        System.Windows.Forms.Cursor.Current = oldCursor;
      }
    }

    /// <summary>
    /// Switches to the document chosen in the combo box. Nothing happens without a current document
    /// or when the binder refuses the change. The current document is cloned into the binder before
    /// the new one is loaded. The new one is taken as a clone, so edits stay out of the binder's
    /// copy until the next switch.
    /// </summary>
    private void ChangeDocument() {
      if (this._document == null) return;
      if (!this.binder.CheckChangeDoc(this.docSelectToolStripComboBox.SelectedIndex)) return;

      ChangeDocNeedBackUp();
      this.binder.AddDoc(this._document.Clone()); //旧ドキュメントデータ保存
      BackGroundClear(this._document);
      Documents.Document chaDoc = this.binder.GetDoc(this.docSelectToolStripComboBox.SelectedIndex); //新ドキュメント取得

      if (chaDoc != null) {
        ResetDocument();
        // The working directory follows the document's file path, or the directory stored with the
        // document when it has no path; the directory in effect is then recorded on the stored
        // document.
        if (!string.IsNullOrEmpty(chaDoc.PathName)) {
          this.SetCurrentDirectoryByDocPath(chaDoc.PathName);
        }
        else if (!string.IsNullOrEmpty(chaDoc.SysCurrentPath)) {
          Directory.SetCurrentDirectory(chaDoc.SysCurrentPath);
        }
        chaDoc.SysCurrentPath = Environment.CurrentDirectory;
        this._document = chaDoc.Clone();
        this.SetDBReference();
        this.ResetDocSequence();
        // The per-part modified flags are restored after ResetDocSequence so the rebuild does not
        // decide them.
        this._dataWindow.DataIsModified = chaDoc.DbModified;
        this._toolManager.IsModified = chaDoc.TmModified;
        this.ActiveViewHost.IsModified = chaDoc.AvhModified;
      }
    }

    /// <summary>
    /// Takes the print settings from the document and hands the same setting to the data window and
    /// print manager, keeps a clone of the original settings, then reapplies the selected query and
    /// printer information.
    /// </summary>
    private void ResetPrintInfo() {
      basePrintSetting = _document.PrintInfoTemp;
      PrintSettingOrig = this._document.PrintInfoOrig.Clone();
      _dataWindow.PrintInfo = this.basePrintSetting;
      _printManager.PrintCustomInfo = this.basePrintSetting;
      _dataWindow.QueryRefresh(this.basePrintSetting.QueryCol.SelectQueryName);
      _printManager.RefrectPrintCustomInfo(_document);
      _dataWindow.SetPrinterInfo();
    }

    private void ResetDocSequence() {
      // The modified flag is saved here and restored after the rebuild below, so a document switch
      // does not change whether the document counts as modified.
      bool isModified = this._document.IsModified;
      ResetFrameTable();
      GuidBarReset(false);
      NameIntervalConnect(SetDBColmuns(), this.dbColmuns);
      ResetColorTable();
      ResetPrintInfo();
      SetTitle();
      ResetMenu();
      ResetTab();
      // In the LITE product the wrapper is refreshed before and after the database table is set,
      // and column limits follow the document's authority.
      if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
        _dataWindow.paramCount = _dataWindow.dataGridView1.Table.Rows.Count;
        _dataWindow.LITEWrapperRefresh();
        _dataWindow.SetLimitColmun(this._document.Authority);
      }
      SetDBTable(false);
      if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
        _dataWindow.LITEWrapperRefresh();
      }
      SetTab(true);      
      // The saved tab is selected only when it exists; a FormIndex of 2 needs at least 3 tabs.
      if (this.tabControl.TabCount >= this._document.DocState.FormIndex + 1) {
        this.tabControl.SelectedIndex = this._document.DocState.FormIndex;
      }
      ResetUndoRedo();
      _dataWindow.dataGridView1.ResetUndoRedoPg();
      _dataWindow.LITEWrapperResetUndoRedoPg();
      _document.IsModified = isModified;
      // Without a current cell the data grid is positioned at the shared real index.
      if (_dataWindow.dataGridView1.CurrentCell == null) {
        _dataWindow.SetCurrentCell(AppShareCommand.realIndex);
      }
      // Guide options are copied from the document into the user settings and tool manager, so the
      // guides follow the document being shown.
      UserSettings.Current.GuideVisible = this._document.GuideVisible;
      UserSettings.Current.GuideSnap = this._document.GuideSnap;
      UserSettings.Current.GuideStyle = this._document.GuideStyle;
      UserSettings.Current.GuideColor = this._document.GuideColor;
      this._toolManager.GuideBars.CloneCopy(this._document.GuideBars);
      AppShareCommand.activeDoc = _document;
      AppShareCommand.nowDoc = _document;
    }
  }
}
