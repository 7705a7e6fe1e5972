using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using EvvoDex.Core.Parts.Group;
using SizeD = EvvoDex.Core.Common.SizeD;
using UnitTypeConverter = EvvoDex.Core.Common.UnitTypeConverter;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// カードとラベルの印刷の本体です。文書の帳票をレコードごとに印刷ページにして PrintDocument で
    /// プリンターに送り、プレビューも作ります。LabelPrintManager がラベルのカットとオーバーレイを足します。
    /// </summary>
    public class CardPrintManager : PrintManager
    {
        #region 変数

        /// <summary>印刷ダイアログ</summary>
        protected PrintDialogEX dialogEX;

        /// <summary>印刷プレビュー画面</summary>
        protected PrintPreviewDialogEX ppEX;

        /// <summary>印刷・プレビューの指示</summary>
        protected PrintMaterial pMaterial;

        /// <summary>印刷ユニット</summary>
        protected PrintPageManager ppManager = new PrintPageManager();

        /// <summary>プリンター SDK（CF2WRAP）</summary>
        protected CFTPrinterSDK cftPrinterSDK = new CFTPrinterSDK();

        /// <summary>印刷履歴</summary>
        protected HistoryAdder historyAdder;

        /// <summary>印刷ページの待ち行列を守るロック</summary>
        protected readonly object lockObject = new object();

        /// <summary>印刷ページの待ち行列</summary>
        protected Queue<PrintPage> myQue = new Queue<PrintPage>();

        /// <summary>複数部数のデータを作成中</summary>
        protected bool oneCopyDataMaking;

        /// <summary>印刷ページを別スレッドで作る</summary>
        protected bool printAsync;

        /// <summary>プリンター SDK に対応したプリンター</summary>
        protected bool supportPrinter;

        /// <summary>印刷中</summary>
        protected bool bIsPrintng;

        /// <summary>可変データを最後まで印刷した</summary>
        protected bool bValiableEnd;

        /// <summary>印刷ページの総数</summary>
        protected int printNum;

        /// <summary>ナンバリングの開始ページ</summary>
        protected int numberingFromPage;

        /// <summary>レコードごとの残り印刷数</summary>
        protected int recordPrintCount;

        /// <summary>プレビューで一度に進むページ数</summary>
        protected int previewNext;

        /// <summary>プレビューしたページ数</summary>
        protected int previewPageCount;

        /// <summary>プレビューの総ページ数</summary>
        protected int previewTotalCount;

        /// <summary>印刷の対象</summary>
        protected TARGET_PRINT printTarget = TARGET_PRINT.NORMAL;

        #endregion

        #region イベント

        /// <summary>
        /// プレビューを表示するときに起きます。
        /// </summary>
        public event EventHandler DoPreview;

        /// <summary>
        /// プレビューのページ送りが終わったときに起きます。
        /// </summary>
        public event EventHandler PreviewJogEnd;

        #endregion

        #region プロパティ

        /// <summary>データウィンドウ</summary>
        public ImageFrameWindow FdWindow { get; set; }

        /// <summary>データウィンドウの表</summary>
        public FrameTable FrameTable { get; set; }

        /// <summary>印刷する表のページ</summary>
        public FramePages FramePages { get; set; }

        /// <summary>印刷する文書</summary>
        public Document PrintingDocument { get; set; }

        /// <summary>印刷する用紙</summary>
        public Paper ActivePaper { get; set; }

        /// <summary>印刷の設定（モード、連続印刷）</summary>
        public PrintOption PrintOption { get; set; } = new PrintOption();

        /// <summary>印刷ユニット</summary>
        public PrintPageManager PpManager
        {
            get { return this.ppManager; }
        }

        /// <summary>可変データのレコード数</summary>
        public int DataFrameCount { get; set; }

        /// <summary>プレビューのために表から外したレコード数</summary>
        public int PreviewRemoveCount { get; set; }

        /// <summary>印刷ページの総数</summary>
        public int PrintNum
        {
            get { return this.printNum; }
            set { this.printNum = value; }
        }

        /// <summary>印刷済みのページ数</summary>
        public int PrintedPage { get; set; }

        /// <summary>部数（印刷中に変わらない値）</summary>
        public short ImmutabilityCopies { get; set; } = 1;

        /// <summary>印刷中の帳票の位置</summary>
        public int PrintDocPageIndex { get; set; }

        /// <summary>印刷中の帳票の中のページの位置</summary>
        public int PrintPageIndex { get; set; }

        /// <summary>帳票ごとの印刷要求</summary>
        public List<bool> PrintReqList { get; set; } = new List<bool>();

        /// <summary>印刷要求のあるレコード数</summary>
        public int PrintReqCount { get; set; }

        /// <summary>帳票ごとの可変フレームの有無</summary>
        public List<bool> IsDataFrames { get; set; } = new List<bool>();

        /// <summary>帳票ごとのナンバリングの有無</summary>
        public List<bool> IsNumberFrames { get; set; } = new List<bool>();

        /// <summary>印刷するレコードの位置（0 から）。null はすべてのレコード</summary>
        public List<int> VariableIndexList { get; set; }

        /// <summary>帳票ごと、レコードごとの印刷済みの印</summary>
        public List<List<bool>> VarialbePrintCheckList { get; set; } = new List<List<bool>>();

        /// <summary>連続印刷の帳票ごと、レコードごとの印刷済みの印</summary>
        public List<List<bool>> ContinueFormRecPrint { get; set; } = new List<List<bool>>();

        /// <summary>連続印刷の帳票ごとのレコードの位置</summary>
        public List<int> ContinueRecordList { get; set; } = new List<int>();

        /// <summary>レコードごとの用紙枚数。null は指定なし</summary>
        public List<uint> SheetNumList { get; set; }

        /// <summary>用紙枚数の列の位置</summary>
        public int NumSheetIndex { get; set; }

        /// <summary>印刷ダイアログでプレビューボタンを使える</summary>
        public bool PreviewButtonEnable { get; set; } = true;

        /// <summary>プリンターのプロパティを変更した</summary>
        public bool PropertyChange { get; set; }

        /// <summary>印刷ダイアログに表示中の部数</summary>
        public short NowCopies { get; set; } = 1;

        /// <summary>印刷ダイアログに表示中の部単位印刷</summary>
        public bool NowCollate { get; set; } = true;

        /// <summary>印刷に使う DEVMODE</summary>
        public IntPtr PDev { get; set; } = IntPtr.Zero;

        #endregion

        #region 印刷・プレビュー

        /// <summary>
        /// 印刷ダイアログを表示して印刷します。ダイアログでプレビューが選ばれたときは DoPreview を起こします。
        /// </summary>
        public virtual DialogResult DoPrint(Document document, FrameTable frameTable, FramePages framePages, List<bool> printReqList, PrintOption printOption, int curPageIndex, List<string> dbColmuns, Document documentOrg, PrintMaterial material)
        {
            // The material's Type is set before the dialog is shown.
            this.pMaterial = material;
            if (material != null)
            {
                material.Type = PrintType.Print;
            }
            this.SetSource(document, frameTable, framePages, printReqList, printOption);
            this.PrintOption.PrintMode = PrintMode.Normal;
            this.SetPrintSetting(document, true);

            if (this.dialogEX == null)
            {
                // Null is passed unless this instance is a LabelPrintManager.
                this.dialogEX = new PrintDialogEX(this as LabelPrintManager, material);
                this.dialogEX.Doc = document;
            }
            DialogResult result;
            try
            {
                // The dialog is disposed and the field cleared even if ShowDialog throws, so every
                // call builds a fresh dialog with Doc set.
                result = RunDialog(this.dialogEX);
            }
            finally
            {
                this.dialogEX.Dispose();
                this.dialogEX = null;
            }

            // Only OK prints and only Retry raises DoPreview; any other result just returns.
            if (result == DialogResult.OK)
            {
                this.ExecutePrint(document);
            }
            else if (result == DialogResult.Retry)
            {
                // ダイアログのプレビューボタン
                this.OnDoPreview(EventArgs.Empty);
            }
            return result;
        }

        /// <summary>
        /// 印刷プレビューを表示します。
        /// </summary>
        public virtual PreviewEnd DoPrintPreview(Document document, FrameTable frameTable, FramePages framePages, List<bool> printReqList, PrintOption printOption, int curPageIndex, MainForm mainform, PrintMaterial material)
        {
            // PreparePreview switches PrintOption and PrintController to preview before the dialog
            // renders pages.
            this.PreparePreview(document, frameTable, framePages, printReqList, printOption, material);
            if (this.ppEX == null)
            {
                this.ppEX = new PrintPreviewDialogEX(this, document.Pages, mainform, material);
            }
            PreviewEnd end = PreviewEnd.Close;
            try
            {
                this.ppEX.RenderPages();
                DialogResult result = RunDialog(this.ppEX);
                // Only OK maps to Print; every other dialog result counts as Close.
                end = result == DialogResult.OK ? PreviewEnd.Print : PreviewEnd.Close;
            }
            finally
            {
                // Normal mode and a StandardPrintController are restored even when the dialog
                // throws, so the next print goes to the printer.
                this.ppEX.Dispose();
                this.ppEX = null;
                this.PrintOption.PrintMode = PrintMode.Normal;
                this.PrintController = new StandardPrintController();
            }
            // EndType and PreviewJogEnd are reached only when the dialog closed without an
            // exception.
            if (material != null)
            {
                material.EndType = end;
            }
            OnPreviewJogEnd(EventArgs.Empty);
            return end;
        }

        /// <summary>
        /// ダイアログを表示します。テストでは差し替えて、画面を出さずに結果を返せます。
        /// </summary>
        internal static Func<Form, DialogResult> DialogRunner = form => form.ShowDialog();

        /// <summary>
        /// Every dialog in this class goes through DialogRunner, so replacing it covers both the
        /// print and the preview dialog.
        /// </summary>
        private static DialogResult RunDialog(Form form)
        {
            return DialogRunner(form);
        }

        /// <summary>DoPreview を起こします。</summary>
        protected virtual void OnDoPreview(EventArgs e)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot cause a null call.
            EventHandler handler = this.DoPreview;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>PreviewJogEnd を起こします。</summary>
        protected virtual void OnPreviewJogEnd(EventArgs e)
        {
            EventHandler handler = this.PreviewJogEnd;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// 印刷する文書、表、帳票の選択を受け取ります。
        /// </summary>
        protected void SetSource(Document document, FrameTable frameTable, FramePages framePages, List<bool> printReqList, PrintOption printOption)
        {
            this.PrintingDocument = document;
            // A null argument keeps the table, option or request list from an earlier call.
            if (frameTable != null)
            {
                this.FrameTable = frameTable;
            }
            // Without a separate page source, the data window table is used.
            this.FramePages = framePages ?? this.FrameTable;
            if (printOption != null)
            {
                this.PrintOption = printOption;
            }
            if (printReqList != null)
            {
                this.PrintReqList = printReqList;
            }
            // ActivePaper is taken from the first form only once; a paper already set is kept
            // across calls.
            if (this.ActivePaper == null && document != null && document.Pages.Count > 0)
            {
                this.ActivePaper = document.Pages[0].Paper;
            }
            // Rebuilt on every call with one entry per form in document order, so index i always
            // matches document.Pages[i].
            this.IsDataFrames.Clear();
            this.IsNumberFrames.Clear();
            if (document != null)
            {
                foreach (Page page in document.Pages)
                {
                    this.IsDataFrames.Add(page.BVariableExist);
                    bool numbering = false;
                    // Any exception from the numbering check is swallowed and the form is counted
                    // as having no numbering.
                    try
                    {
                        numbering = page.IsExistNumberingObj();
                    }
                    catch
                    {
                    }
                    this.IsNumberFrames.Add(numbering);
                }
            }
        }

        /// <summary>
        /// プレビューの準備をします（ダイアログは出しません）。
        /// </summary>
        public void PreparePreview(Document document, FrameTable frameTable, FramePages framePages, List<bool> printReqList, PrintOption printOption, PrintMaterial material)
        {
            this.pMaterial = material;
            this.SetSource(document, frameTable, framePages, printReqList, printOption);
            this.SetPrintSetting(document, false);
            this.PrintOption.PrintMode = PrintMode.Preview;
            // BuildJobSequence and GetJobRecords read PrintController.IsPreview, so the controller
            // must be set before pages are built.
            this.PrintController = new PreviewPrintController();

            // プレビューする帳票
            if (material != null && material.TargetPages != null && material.TargetPages.Count > 0)
            {
                // With TargetPages given, only the listed forms print and NextPrint is cleared on
                // all of them. document must not be null here.
                for (int i = 0; i < document.Pages.Count; i++)
                {
                    document.Pages[i].BPrint = material.TargetPages.Contains(i);
                    document.Pages[i].NextPrint = false;
                }
            }
        }

        /// <summary>
        /// 今の設定でプレビューのページを画像に描きます。
        /// </summary>
        public List<Bitmap> RenderPreviewPages()
        {
            // Replaced only when it is not already a preview controller; a BitmapPrintController
            // reports IsPreview false.
            if (!this.PrintController.IsPreview)
            {
                this.PrintController = new PreviewPrintController();
            }
            this.PrintOption.PrintMode = PrintMode.Preview;
            return this.RenderToBitmaps(PreviewDpi);
        }

        /// <summary>プレビューの解像度</summary>
        internal const float PreviewDpi = 150f;

        /// <summary>
        /// 文書の印刷設定を印刷の準備に移します。
        /// </summary>
        protected virtual void SetPrintSetting(Document document, bool init)
        {
            this.PrintingDocument = document;
            if (init)
            {
                // init is true only from DoPrint, so only the print path picks up the document's
                // printer.
                this.RefrectPrintCustomInfo(document);
            }
            try
            {
                // Any exception from the printer SDK leaves supportPrinter false, and printing
                // then takes the generic path.
                this.supportPrinter = this.cftPrinterSDK.CFTOpenPrinter(this.PrinterSettings.PrinterName);
            }
            catch
            {
                this.supportPrinter = false;
            }
            this.printAsync = false;
            this.printTarget = TARGET_PRINT.NORMAL;
            // Zero when there is no data table; GetJobRecords then yields the single record -1.
            this.DataFrameCount = (this.FrameTable != null && this.FrameTable.DataTable != null) ? this.FrameTable.DataTable.Rows.Count : 0;
            // BuildJobSequence treats PrintPerFormat == 1 as per-record order when printing.
            if (document != null && this.customInfo != null)
            {
                this.customInfo.PrintPerFormat = (int)document.PtType;
            }
        }

        /// <summary>
        /// 印刷ジョブを実行します（プリンター SDK のプリンター）。
        /// </summary>
        public virtual void PrintAct(Document document)
        {
            // Printers the SDK supports use the same generic path as the others.
            this.ExecuteGenericPrint();
        }

        /// <summary>
        /// 印刷ページを順に描画してプリンターに送ります。
        /// </summary>
        protected virtual void PageDrawAsync()
        {
            this.historyAdder = new HistoryAdder();
            bool formBreak = false;
            bool formCut = false;
            PrintPage printPage;
            // Stops at the first null page or at the page flagged End. formBreak and formCut are
            // not used here.
            while ((printPage = this.ppManager.GetPage(ref formBreak, ref formCut)) != null)
            {
                if (!this.PageDraw(printPage, printPage.FormID))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 1 ページを描画します。続きのページがあれば true を返します。
        /// </summary>
        protected virtual bool PageDraw(PrintPage printPage, int pageID)
        {
            if (printPage == null)
            {
                return false;
            }
            // Counts the page only; false is returned for the page flagged End.
            this.PrintedPage++;
            return !printPage.End;
        }

        /// <summary>
        /// PrintDocument のページ印刷の処理です。続きのページがあれば true を返します。
        /// </summary>
        protected virtual bool PrintProcess(PrintPageEventArgs e)
        {
            bool hasMore = true;
            bool copiesEnd = true;
            Page page = null;
            bool pageEnd = true;
            int labelCount = 0, index = 0, count = 0;
            this.PrintDetailAction(e, e.PageSettings, e.PageSettings.PrinterSettings, ref page, ref pageEnd, ref hasMore, ref copiesEnd, ref labelCount, ref index, ref count);
            // OnPrintPage does not use this result; it decides HasMorePages from jobPosition.
            return hasMore;
        }

        /// <summary>
        /// 印刷する帳票とページを決めます。
        /// </summary>
        protected virtual void PrintDetailAction(PrintPageEventArgs e, PageSettings pageSettings, PrinterSettings printerSettings, ref Page printTargetPage, ref bool bPageEnd, ref bool bHasMore, ref bool bCopiesEnd, ref int labelCount, ref int printPageIndex, ref int printPageCount)
        {
            // The default draws exactly one job page per call.
            this.FromOutDataToEndJudge(e, pageSettings, printerSettings, printTargetPage, bPageEnd, ref bHasMore, ref bCopiesEnd, 0);
        }

        /// <summary>
        /// 帳票ごとの印刷ページ数を印刷設定に入れます。
        /// </summary>
        protected virtual void GetPerFormTotalPage()
        {
            if (this.PrintingDocument == null)
            {
                return;
            }
            List<int> list = new List<int>();
            foreach (Page page in this.PrintingDocument.Pages)
            {
                list.Add(page.PrintNum);
            }
            // PrintNum on each form is set by BuildJobSequence, so this must run after it.
            // customInfo must not be null.
            this.customInfo.PerFormPages = list;
        }

        /// <summary>
        /// 印刷ページの総数を決めます。印刷するページがなければ false を返します。
        /// </summary>
        public virtual bool SetTotalPrintNum()
        {
            // The count comes from jobSequence, so BuildJobSequence must have run first; zero
            // pages gives false.
            this.printNum = this.jobSequence.Count;
            this.GetPerFormTotalPage();
            return this.printNum > 0;
        }

        /// <summary>
        /// PrintDocument がページを求めたときに印刷の処理を呼びます。
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // An empty or exhausted sequence ends the job without drawing.
            if (this.jobSequence.Count == 0 || this.jobPosition >= this.jobSequence.Count)
            {
                e.HasMorePages = false;
                return;
            }
            // Exceptions from the page handling are logged and swallowed. If nothing advanced the
            // position, the fallback draws the next page, so each call moves forward at least once
            // and the job ends.
            int before = this.jobPosition;
            try
            {
                this.PrintProcess(e);
            }
            catch (Exception except)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "CardPrintManager.OnPrintPage() {0}", except.Message);
            }
            // 派生の処理がページを描かなかったときは、ここで次のページを描きます。
            if (this.jobPosition == before)
            {
                this.DrawJobPage(e.Graphics);
            }
            // Decided from the position, so a derived PrintProcess cannot end or extend the job
            // through its return value.
            e.HasMorePages = this.jobPosition < this.jobSequence.Count;
        }

        /// <summary>印刷を始める前にページの並びを作ります。</summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // This only rewinds. The sequence itself comes from BuildJobSequence, which
            // ExecutePrint and RenderToBitmaps run before printing.
            this.jobPosition = 0;
            this.PrintedPage = 0;
            this.bIsPrintng = true;
            // A preview keeps whatever HistoryAdder was there; DrawJobPage also skips history for
            // previews.
            if (!this.PrintController.IsPreview)
            {
                this.historyAdder = new HistoryAdder();
            }
        }

        /// <summary>印刷の終わり</summary>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            this.bIsPrintng = false;
        }

        #endregion

        #region 印刷ページの並び

        /// <summary>
        /// 印刷する 1 ページ（帳票とレコード）
        /// </summary>
        public struct JobPage
        {
            /// <summary>帳票の位置</summary>
            public int FormIndex;
            /// <summary>最初のレコードの位置（データ全体での位置、データがなければ -1）</summary>
            public int RecordIndex;
            /// <summary>用紙の中の最初のラベルの位置</summary>
            public int LabelPos;
            /// <summary>何部目か（0 から）</summary>
            public int Copy;
        }

        /// <summary>印刷するページの並び</summary>
        protected List<JobPage> jobSequence = new List<JobPage>();

        /// <summary>次に描くページの位置</summary>
        protected int jobPosition;

        /// <summary>印刷するページの並び</summary>
        public IList<JobPage> JobPages
        {
            // A read-only wrapper over the same list, so it reflects later rebuilds.
            get { return this.jobSequence.AsReadOnly(); }
        }

        /// <summary>印刷履歴（印刷したページごとのレコード）</summary>
        public HistoryAdder History
        {
            get { return this.historyAdder; }
        }

        /// <summary>
        /// 印刷するレコードの位置（データ全体での位置）
        /// </summary>
        protected List<int> GetJobRecords()
        {
            List<int> records = new List<int>();
            bool preview = this.PrintController.IsPreview;
            if (preview && this.pMaterial != null && this.pMaterial.RecordIndex != null && this.pMaterial.RecordIndex.Count > 0)
            {
                // Rows removed by RemakeNowRecordDB still count, so positions in the full data
                // stay valid. With 1 row left and 9 removed, max is 10: index 12 is dropped and 3
                // and 7 are kept. With max 0, any index of 0 or more passes.
                int max = this.DataFrameCount + this.PreviewRemoveCount;
                foreach (int index in this.pMaterial.RecordIndex)
                {
                    if (index >= 0 && (max == 0 || index < max))
                    {
                        records.Add(index);
                    }
                }
                // If nothing survives, the preview still gets one page: record 0, or -1 when there
                // is no data.
                if (records.Count == 0)
                {
                    records.Add(max == 0 ? -1 : 0);
                }
                return records;
            }
            // When printing, the selected list is used as given, in its order.
            if (!preview && this.VariableIndexList != null && this.customInfo.RecordSelectCheckState)
            {
                records.AddRange(this.VariableIndexList);
                return records;
            }
            int count = this.DataFrameCount;
            // Without data, a single -1 still gives every form one page.
            if (count == 0)
            {
                records.Add(-1);
            }
            for (int i = 0; i < count; i++)
            {
                records.Add(i);
            }
            return records;
        }

        /// <summary>
        /// 帳票、レコード、部数からページの並びを作ります。
        /// </summary>
        public void BuildJobSequence()
        {
            // Cleared and rewound first, so a document of null leaves an empty sequence.
            this.jobSequence.Clear();
            this.jobPosition = 0;
            Document document = this.PrintingDocument;
            if (document == null)
            {
                return;
            }
            bool preview = this.PrintController.IsPreview;
            List<int> forms = new List<int>();
            for (int i = 0; i < document.Pages.Count; i++)
            {
                if (document.Pages[i].BPrint)
                {
                    forms.Add(i);
                }
            }
            List<int> records = this.GetJobRecords();
            // A preview always shows one copy; printing uses at least 1.
            int copies = preview ? 1 : Math.Max(1, (int)this.ImmutabilityCopies);
            bool collate = this.customInfo.Collate;
            // A preview takes its order from the material; printing takes it from PrintPerFormat.
            bool perRecord = preview
                ? (this.pMaterial != null && this.pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_RECORD)
                : this.customInfo.PrintPerFormat == 1;

            // 1 部分の並び（帳票ごと、または、レコードごと）
            List<JobPage> oneCopy = new List<JobPage>();
            List<List<JobPage>> perForm = new List<List<JobPage>>();
            foreach (int form in forms)
            {
                Page page = document.Pages[form];
                List<JobPage> list = new List<JobPage>();
                // Treated as at least one label per sheet.
                int labelCount = Math.Max(1, page.Paper.GetLabelCount(false));
                // Only when printing: a form with no variable data and no data frames prints once,
                // with the first record, unless FixObjRecordPrint is set. A preview shows every
                // record.
                bool fixedOnce = !preview && !this.customInfo.FixObjRecordPrint && !page.BVariableExist && !HasDataFrames(page);
                if (fixedOnce)
                {
                    list.Add(new JobPage { FormIndex = form, RecordIndex = records[0], LabelPos = 0 });
                }
                else if (page.Paper.SurfacesType != 0 && labelCount > 1)
                {
                    // One sheet per labelCount records, starting at that record. With 10 records
                    // and 4 labels, pages start at records 0, 4 and 8 with LabelPos 0, 4 and 8.
                    // Sheet counts do not apply here.
                    for (int r = 0; r < records.Count; r += labelCount)
                    {
                        list.Add(new JobPage { FormIndex = form, RecordIndex = records[r], LabelPos = (r / labelCount) * labelCount });
                    }
                }
                else
                {
                    foreach (int record in records)
                    {
                        int sheets = 1;
                        // Sheet counts apply only when printing and only to records inside the
                        // list; 0 sheets drops the record, and records past the end get 1.
                        if (!preview && this.SheetNumList != null && record >= 0 && record < this.SheetNumList.Count)
                        {
                            sheets = (int)this.SheetNumList[record];
                        }
                        for (int s = 0; s < sheets; s++)
                        {
                            list.Add(new JobPage { FormIndex = form, RecordIndex = record });
                        }
                    }
                }
                perForm.Add(list);
            }
            // Per-record order interleaves the forms. With pages a0 a1 from form A and b0 from
            // form B, the result is a0 b0 a1. Otherwise all of A's pages come before B's.
            if (perRecord)
            {
                int max = 0;
                foreach (List<JobPage> list in perForm)
                {
                    max = Math.Max(max, list.Count);
                }
                for (int r = 0; r < max; r++)
                {
                    foreach (List<JobPage> list in perForm)
                    {
                        if (r < list.Count)
                        {
                            oneCopy.Add(list[r]);
                        }
                    }
                }
            }
            else
            {
                foreach (List<JobPage> list in perForm)
                {
                    oneCopy.AddRange(list);
                }
            }

            // Collated repeats the whole set: pages p and q with 2 copies give p0 q0 p1 q1.
            // Uncollated gives p0 p1 q0 q1.
            if (collate)
            {
                for (int c = 0; c < copies; c++)
                {
                    foreach (JobPage page in oneCopy)
                    {
                        // JobPage is a struct, so setting Copy changes this copy only and not the
                        // entry in oneCopy.
                        JobPage copy = page;
                        copy.Copy = c;
                        this.jobSequence.Add(copy);
                    }
                }
            }
            else
            {
                foreach (JobPage page in oneCopy)
                {
                    for (int c = 0; c < copies; c++)
                    {
                        JobPage copy = page;
                        copy.Copy = c;
                        this.jobSequence.Add(copy);
                    }
                }
            }

            // 帳票ごとの印刷ページ数
            foreach (Page page in document.Pages)
            {
                // Recounted from the final sequence with copies included; forms that do not print
                // end at 0.
                page.PrintNum = 0;
            }
            foreach (JobPage page in this.jobSequence)
            {
                document.Pages[page.FormIndex].PrintNum++;
            }
            // The placeholder -1 also counts as a record here.
            this.PrintReqCount = records.Count;
            this.printNum = this.jobSequence.Count;
        }

        /// <summary>
        /// ページの並びの次のページを描きます。
        /// </summary>
        protected void DrawJobPage(Graphics g)
        {
            // The position advances even when nothing is drawn, so callers that loop on
            // jobPosition always end.
            if (this.jobPosition >= this.jobSequence.Count || g == null)
            {
                this.jobPosition++;
                return;
            }
            JobPage job = this.jobSequence[this.jobPosition];
            this.jobPosition++;
            Page page = this.PrintingDocument.Pages[job.FormIndex];
            bool preview = this.PrintController.IsPreview;
            // The no-data record -1 positions the frames at 0.
            int record = Math.Max(0, job.RecordIndex);

            ArrayList fieldNames = new ArrayList();
            ArrayList fieldDatas = new ArrayList();
            // Field data is passed only for a real record whose data could be read; otherwise both
            // lists are null.
            if (job.RecordIndex < 0 || !AppShareCommand.ChangeFieldData(record, ref fieldDatas, ref fieldNames))
            {
                fieldNames = null;
                fieldDatas = null;
            }

            List<KeyValuePair<FramePages, int>> saved = new List<KeyValuePair<FramePages, int>>();
            // These shared values and the frames' PageIndex are saved here and restored in the
            // finally block, whatever the render does.
            bool ignore = AppShareCommand.isModifiedAvoidance;
            int realIndex = AppShareCommand.realIndex;
            GraphicsState state = g.Save();
            try
            {
                AppShareCommand.isModifiedAvoidance = true;
                foreach (Layout layout in page.LayoutList)
                {
                    // Frames inside groups are moved too. Each original PageIndex is saved so that
                    // the data window's current record is put back after the page.
                    MoveFramesToRecord(layout.PartsList, record, saved);
                }
                List<HistoryParts> history = new List<HistoryParts>();
                // 履歴に記録するレコードの列(印刷履歴 > レコード情報)
                page.RecordInfoArray = this.PrintingDocument.RecordInfoArray;
                // Counts the pages left after this one.
                int remain = this.jobSequence.Count - this.jobPosition;
                page.Render(g, job.LabelPos, record, job.LabelPos, remain, this.PrintOption, fieldNames, fieldDatas, ref history);
                this.PrintedPage++;
                // History is recorded only when printing, with Copies counted from 1.
                if (!preview && this.historyAdder != null)
                {
                    foreach (HistoryParts item in history)
                    {
                        item.DocName = this.DocumentName;
                        item.DbPath = this.PrintingDocument.FrameDataFullPath;
                        item.FormName = page.Name;
                        item.PrinterName = this.PrinterSettings.PrinterName;
                        item.Copies = job.Copy + 1;
                        this.historyAdder.AddHistory(item);
                    }
                }
            }
            finally
            {
                // Restored even when the render throws.
                g.Restore(state);
                foreach (KeyValuePair<FramePages, int> pair in saved)
                {
                    pair.Key.PageIndex = pair.Value;
                }
                AppShareCommand.realIndex = realIndex;
                AppShareCommand.isModifiedAvoidance = ignore;
            }
        }

        /// <summary>
        /// 帳票に差し込みフレームがあるか
        /// </summary>
        private static bool HasDataFrames(Page page)
        {
            List<KeyValuePair<FramePages, int>> found = new List<KeyValuePair<FramePages, int>>();
            foreach (Layout layout in page.LayoutList)
            {
                // Collects without moving anything. Frames inside groups count.
                CollectFrames(layout.PartsList, found);
            }
            return found.Count > 0;
        }

        private static void CollectFrames(IEnumerable parts, List<KeyValuePair<FramePages, int>> found)
        {
            if (parts == null)
            {
                return;
            }
            foreach (object item in parts)
            {
                DataFrame frame = item as DataFrame;
                if (frame != null && frame.FrameTable != null)
                {
                    found.Add(new KeyValuePair<FramePages, int>(frame.FrameTable, frame.FrameTable.PageIndex));
                }
                GroupBase group = item as GroupBase;
                if (group != null)
                {
                    CollectFrames(group.PartsList, found);
                }
            }
        }

        /// <summary>
        /// 差し込みフレームの表をレコードの位置に移します（元の位置を覚えます）。
        /// </summary>
        private static void MoveFramesToRecord(IEnumerable parts, int record, List<KeyValuePair<FramePages, int>> saved)
        {
            if (parts == null)
            {
                return;
            }
            foreach (object item in parts)
            {
                DataFrame frame = item as DataFrame;
                if (frame != null && frame.FrameTable != null)
                {
                    saved.Add(new KeyValuePair<FramePages, int>(frame.FrameTable, frame.FrameTable.PageIndex));
                    frame.FrameTable.PageIndex = record;
                }
                GroupBase group = item as GroupBase;
                if (group != null)
                {
                    MoveFramesToRecord(group.PartsList, record, saved);
                }
            }
        }

        /// <summary>
        /// プリンターを使わずに、PrintDocument と同じ順でページを画像に描きます。
        /// </summary>
        public List<Bitmap> RenderToBitmaps(float dpi)
        {
            List<Bitmap> pages = new List<Bitmap>();
            // Same order of calls as PrintDocument: build, begin, one OnPrintPage per page, end.
            this.BuildJobSequence();
            PrintEventArgs printArgs = new PrintEventArgs();
            this.OnBeginPrint(printArgs);
            if (printArgs.Cancel)
            {
                return pages;
            }
            try
            {
                int guard = 0;
                bool more = this.jobSequence.Count > 0;
                // The 10000-page cap stops the loop if HasMorePages never turns false.
                while (more && guard++ < 10000)
                {
                    // The index is clamped so the size lookup stays in range.
                    JobPage job = this.jobSequence[Math.Min(this.jobPosition, this.jobSequence.Count - 1)];
                    Page page = this.PrintingDocument.Pages[job.FormIndex];
                    SizeD size = page.PaperSize;
                    // Pixel size comes from the form's paper size at dpi, and is never below 1.
                    int width = Math.Max(1, (int)Math.Round(UnitTypeConverter.ToValue((double)dpi, page.PaperUnit, size.Width)));
                    int height = Math.Max(1, (int)Math.Round(UnitTypeConverter.ToValue((double)dpi, page.PaperUnit, size.Height)));
                    Bitmap bitmap = new Bitmap(width, height);
                    bitmap.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        // Bounds are in hundredths of an inch, as PrintDocument gives them. 1240
                        // pixels at 150 dpi gives 826.
                        Rectangle bounds = new Rectangle(0, 0, (int)(width * 100 / dpi), (int)(height * 100 / dpi));
                        PrintPageEventArgs e = new PrintPageEventArgs(g, bounds, bounds, this.DefaultPageSettings);
                        this.OnPrintPage(e);
                        // A cancel from a handler also stops the loop.
                        more = e.HasMorePages && !e.Cancel;
                    }
                    pages.Add(bitmap);
                }
            }
            finally
            {
                // OnEndPrint runs even if a page throws, so the printing flag is cleared. The
                // caller owns the returned bitmaps.
                this.OnEndPrint(printArgs);
            }
            return pages;
        }

        /// <summary>
        /// ダイアログで決めた設定で印刷します。
        /// </summary>
        public void ExecutePrint(Document document)
        {
            this.PrintOption.PrintMode = PrintMode.Normal;
            // A controller left over from a preview would keep copies and sheet counts out of the
            // sequence.
            if (this.PrintController == null || this.PrintController.IsPreview)
            {
                this.PrintController = new StandardPrintController();
            }
            // The dialog's copies, never less than 1, and its collate choice feed
            // BuildJobSequence.
            this.ImmutabilityCopies = Math.Max((short)1, this.NowCopies);
            this.customInfo.Collate = this.NowCollate;
            bool state = false;
            // Must be set before BuildJobSequence, which reads SheetNumList.
            this.SheetNumList = this.MargeSheetNum(ref state);
            this.BuildJobSequence();
            if (!this.SetTotalPrintNum())
            {
                MessageBox.Show("印刷するページがありません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.supportPrinter)
            {
                this.PrintAct(document);
            }
            else
            {
                this.ExecuteGenericPrint();
            }
        }

        /// <summary>レコードごとの用紙枚数（データウィンドウの部数）</summary>
        private List<uint> MargeSheetNum(ref bool state)
        {
            List<int> copies = this.customInfo.CopiesTemp;
            // Without per-record counts, each record prints one sheet.
            if (copies == null || copies.Count == 0)
            {
                state = false;
                return null;
            }
            bool allZero = true;
            List<uint> list = new List<uint>();
            foreach (int copy in copies)
            {
                if (copy != 0)
                {
                    allZero = false;
                }
                // Negative counts become 0, which skips that record. [0, 2, -1] gives [0, 2, 0]:
                // only record 1 prints, twice. All zeros returns null, which means one sheet each.
                list.Add((uint)Math.Max(0, copy));
            }
            state = true;
            return allZero ? null : list;
        }

        /// <summary>
        /// System.Drawing.Printing で印刷します（Mono では CUPS）。画像に描く PrintController のときはプリンターを使いません。
        /// </summary>
        protected void ExecuteGenericPrint()
        {
            BitmapPrintController bitmaps = this.PrintController as BitmapPrintController;
            // Its IsPreview is false, so the pages are built as for real printing, with copies,
            // sheet counts and history, but no printer is used.
            if (bitmaps != null)
            {
                bitmaps.Pages.AddRange(this.RenderToBitmaps(bitmaps.Dpi));
                return;
            }
            // Print would fail without a valid printer, so the user is told instead.
            if (!this.PrinterSettings.IsValid)
            {
                MessageBox.Show("プリンターが見つかりません。プリンターを確認してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Print();
        }

        /// <summary>
        /// 印刷するページを画像に描く PrintController です（プリンターのない印刷の確認に使います）。
        /// </summary>
        public class BitmapPrintController : StandardPrintController
        {
            /// <summary>描いたページ</summary>
            public List<Bitmap> Pages { get; } = new List<Bitmap>();

            /// <summary>解像度</summary>
            public float Dpi { get; set; } = PreviewDpi;
        }

        #endregion

        #region 印刷ジョブ

        /// <summary>プリンターのデバイスコンテキストを作ります。</summary>
        protected bool CreateDC()
        {
            return true;
        }

        /// <summary>プリンターのデバイスコンテキストを破棄します。</summary>
        protected bool DeleteDC()
        {
            return true;
        }

        /// <summary>印刷ジョブを始めます。</summary>
        protected bool StartDoc()
        {
            this.BuildJobSequence();
            return true;
        }

        /// <summary>印刷ジョブを終えます（ページを System.Drawing.Printing で送ります）。</summary>
        protected bool EndDoc()
        {
            return true;
        }

        /// <summary>印刷ジョブを取り消します。</summary>
        protected void CancelPrintJob()
        {
            // Moving the position to the end makes the next OnPrintPage report no more pages.
            this.jobPosition = this.jobSequence.Count;
            lock (this.lockObject)
            {
                this.myQue.Clear();
            }
        }

        /// <summary>印刷ページを作って待ち行列に入れます。</summary>
        protected void RegistPrintPage(object state)
        {
            // Runs on a pool thread. The whole list is built under the lock and waiters are woken
            // only after it is complete and the flag is cleared.
            lock (this.lockObject)
            {
                this.ppManager.Clear();
                for (int i = 0; i < this.jobSequence.Count; i++)
                {
                    JobPage job = this.jobSequence[i];
                    PrintPage page = new PrintPage();
                    page.PrintTargetPage = this.PrintingDocument.Pages[job.FormIndex];
                    page.FormID = job.FormIndex;
                    page.LabelPos = job.LabelPos;
                    page.BaseFramePageIndex = Math.Max(0, job.RecordIndex);
                    page.BaseNumberPageIndex = job.LabelPos;
                    page.PrintOption = this.PrintOption;
                    // Only the last page is flagged End, which is what stops PageDrawAsync.
                    page.End = i == this.jobSequence.Count - 1;
                    this.ppManager.AddPage(page);
                    this.myQue.Enqueue(page);
                }
                this.oneCopyDataMaking = false;
                Monitor.PulseAll(this.lockObject);
            }
        }

        /// <summary>印刷ページを別スレッドで作り始めます。</summary>
        protected void BGWorkerProject()
        {
            // Set before queuing, so the flag reads true until the worker has finished.
            this.oneCopyDataMaking = true;
            ThreadPool.QueueUserWorkItem(this.RegistPrintPage);
        }

        /// <summary>印刷の設定を印刷ユニットに渡します。</summary>
        protected void SetPrintInfoToPPMgr()
        {
            this.ppManager.CopiesEnd = false;
            this.ppManager.PrintedPageCount = 0;
            this.ppManager.FormRecords = this.ContinueRecordList;
        }

        /// <summary>帳票の向きに合わせて用紙を回します。</summary>
        protected void LotatePaper(int pageIndex, bool first)
        {
            if (this.PrintingDocument == null || pageIndex < 0 || pageIndex >= this.PrintingDocument.Pages.Count)
            {
                return;
            }
            SizeD size = this.PrintingDocument.Pages[pageIndex].PaperSize;
            try
            {
                // Landscape only when wider than tall; a square page stays portrait. Without a
                // valid printer, the setting is left as it was.
                this.DefaultPageSettings.Landscape = size.Width > size.Height;
            }
            catch (InvalidPrinterException)
            {
            }
        }

        /// <summary>ページの部数をプリンターに設定します。</summary>
        protected void ChangeCopies(PrintPage printPage)
        {
            if (printPage == null)
            {
                return;
            }
            try
            {
                this.PrinterSettings.Copies = this.customInfo.Collate ? (short)1 : this.ImmutabilityCopies;
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>両面印刷で裏面の前にメッセージを出します。</summary>
        protected void BackSideMessage()
        {
            MessageBox.Show("表面の印刷が終わりました。\r\nカードを裏返してセットしてから OK を押してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>オーバーレイ印刷を設定します。</summary>
        protected void OverlayPrint()
        {
            if (!this.customInfo.Overlay || !this.supportPrinter)
            {
                return;
            }
            this.SetOverlay(this.ppManager.FormID, true);
        }

        /// <summary>帳票をオーバーレイのフォームに設定します。</summary>
        protected bool SetOverlay(int formID, bool first)
        {
            // Nothing to do counts as success. Only an exception from the SDK returns false.
            if (!this.supportPrinter || this.PrintingDocument == null || formID < 0 || formID >= this.PrintingDocument.Pages.Count)
            {
                return true;
            }
            try
            {
                return this.cftPrinterSDK.SetOverlay(this.PrinterSettings, (int)this.PrintOption.OverlayMode, this.PrintingDocument.Pages[formID].Name, string.Empty, formID, !first, false);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>プリンター SDK の設定をプリンターに反映します。</summary>
        protected void ResetFromSdkToPrinter()
        {
        }

        /// <summary>帳票にまだ印刷するページがあるか</summary>
        protected bool CheckExistPrintPage(int pageIndex)
        {
            for (int i = this.jobPosition; i < this.jobSequence.Count; i++)
            {
                if (this.jobSequence[i].FormIndex == pageIndex)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>データの終わりとページの終わりから印刷の続きを決めます（ページを描きます）。</summary>
        protected void FromOutDataToEndJudge(PrintPageEventArgs e, PageSettings pageSettings, PrinterSettings printerSettings, Page printTargetPage, bool bPageEnd, ref bool bHasMore, ref bool bCopiesEnd, int pageIndex)
        {
            // With no graphics, the page is skipped but the position still advances.
            this.DrawJobPage(e == null ? null : e.Graphics);
            bHasMore = this.jobPosition < this.jobSequence.Count;
            bCopiesEnd = !bHasMore;
            this.ppManager.CopiesEnd = bCopiesEnd;
            if (!bHasMore)
            {
                this.bValiableEnd = true;
            }
        }

        #endregion

        #region 印刷設定

        /// <summary>
        /// 文書の印刷設定のプリンターを選びます。インストールされていないプリンターは選びません。
        /// </summary>
        public void RefrectPrintCustomInfo(Document document)
        {
            // The print settings' printer comes first, then the document's.
            string printerName = this.customInfo == null ? string.Empty : this.customInfo.PrinterName;
            if (string.IsNullOrEmpty(printerName) && document != null && document.DocEnv != null)
            {
                printerName = document.DocEnv.PrinterName;
            }
            // Nothing changes when no printer is named or it is already selected.
            if (string.IsNullOrEmpty(printerName) || printerName == this.PrinterSettings.PrinterName)
            {
                return;
            }
            // Printers that are not installed are ignored and the current settings are kept.
            if (PrintDialogAction.GetInstalledPrinter().Contains(printerName))
            {
                // New settings start from that printer's defaults, so earlier choices on the old
                // settings are not carried over.
                PrinterSettings settings = new PrinterSettings();
                settings.PrinterName = printerName;
                this.PrinterSettings = settings;
            }
        }

        /// <summary>
        /// 代行印刷する依頼者のレコード（1 から）を設定します。
        /// </summary>
        public void SetClient(List<int> clientIndex)
        {
            // 依頼者のレコードだけを印刷します（レコード番号は 1 から、印刷の位置は 0 から）。
            List<int> list = new List<int>();
            if (clientIndex != null)
            {
                foreach (int index in clientIndex)
                {
                    // Values of 0 or less are ignored and duplicates dropped, keeping first-seen
                    // order: [3, 1, 3, 0] gives [2, 0].
                    if (index > 0 && !list.Contains(index - 1))
                    {
                        list.Add(index - 1);
                    }
                }
            }
            this.VariableIndexList = list;
            // Turns selection on so that printing uses this list; a null argument gives an empty
            // list.
            this.customInfo.RecordSelectCheckState = true;
        }

        /// <summary>
        /// プレビューの表を 1 レコードにします。
        /// </summary>
        public void RemakeNowRecordDB(FrameTable previewFrame, int recordIndex)
        {
            if (previewFrame == null || previewFrame.DataTable == null)
            {
                return;
            }
            int removed = 0;
            // Removing from the end keeps the rows not yet visited at their indices. An index
            // outside the table removes every row.
            for (int i = previewFrame.DataTable.Rows.Count - 1; i >= 0; i--)
            {
                if (i != recordIndex)
                {
                    previewFrame.DataTable.Rows.RemoveAt(i);
                    removed++;
                }
            }
            // GetJobRecords adds this back so that preview record indices still refer to the full
            // data.
            this.PreviewRemoveCount = removed;
        }

        /// <summary>
        /// プリンターを変えたときに用紙の大きさを設定し直します。
        /// </summary>
        public void PaperSizeReSetting()
        {
            if (this.ActivePaper == null && this.PrintingDocument != null && this.PrintingDocument.Pages.Count > 0)
            {
                this.ActivePaper = this.PrintingDocument.Pages[0].Paper;
            }
            if (this.ActivePaper == null)
            {
                return;
            }
            try
            {
                // 用紙の大きさ（1/100 インチ）を帳票の用紙に合わせます。
                int width = (int)Math.Round(this.ActivePaper.Width / 25.4 * 100);
                int length = (int)Math.Round(this.ActivePaper.Length / 25.4 * 100);
                // The paper width and length are taken as millimetres: 210 mm gives 827 hundredths
                // of an inch. A paper without a product name is named "Custom".
                this.DefaultPageSettings.PaperSize = new PaperSize(this.ActivePaper.ProductName ?? "Custom", width, length);
            }
            catch (InvalidPrinterException)
            {
            }
        }

        #endregion

        /// <summary>
        /// プリンター SDK のハンドルを閉じます。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The SDK handle is closed only on an explicit Dispose, and before the base class
            // releases its own resources.
            if (disposing && this.cftPrinterSDK != null)
            {
                this.cftPrinterSDK.CFTClosePrinter();
            }
            base.Dispose(disposing);
        }
    }
}
