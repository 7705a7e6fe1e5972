using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;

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
        /// 印刷ダイアログを表示して印刷します。
        /// </summary>
        public virtual DialogResult DoPrint(Document document, FrameTable frameTable, FramePages framePages, List<bool> printReqList, PrintOption printOption, int curPageIndex, List<string> dbColmuns, Document documentOrg, PrintMaterial material)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 印刷プレビューを表示します。
        /// </summary>
        public virtual PreviewEnd DoPrintPreview(Document document, FrameTable frameTable, FramePages framePages, List<bool> printReqList, PrintOption printOption, int curPageIndex, MainForm mainform, PrintMaterial material)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 文書の印刷設定を印刷の準備に移します。
        /// </summary>
        protected virtual void SetPrintSetting(Document document, bool init)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 印刷ジョブを実行します。
        /// </summary>
        public virtual void PrintAct(Document document)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 印刷ページを順に描画してプリンターに送ります。
        /// </summary>
        protected virtual void PageDrawAsync()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 1 ページを描画します。続きのページがあれば true を返します。
        /// </summary>
        protected virtual bool PageDraw(PrintPage printPage, int pageID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PrintDocument のページ印刷の処理です。続きのページがあれば true を返します。
        /// </summary>
        protected virtual bool PrintProcess(PrintPageEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 印刷する帳票とページを決めます。
        /// </summary>
        protected virtual void PrintDetailAction(PrintPageEventArgs e, PageSettings pageSettings, PrinterSettings printerSettings, ref Page printTargetPage, ref bool bPageEnd, ref bool bHasMore, ref bool bCopiesEnd, ref int labelCount, ref int printPageIndex, ref int printPageCount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 帳票ごとの印刷ページ数を印刷設定に入れます。
        /// </summary>
        protected virtual void GetPerFormTotalPage()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 印刷ページの総数を決めます。印刷するページがなければ false を返します。
        /// </summary>
        public virtual bool SetTotalPrintNum()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PrintDocument がページを求めたときに印刷の処理を呼びます。
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            this.PrintProcess(e);
        }

        #endregion

        #region 印刷ジョブ

        /// <summary>プリンターのデバイスコンテキストを作ります。</summary>
        protected bool CreateDC()
        {
            throw new NotImplementedException();
        }

        /// <summary>プリンターのデバイスコンテキストを破棄します。</summary>
        protected bool DeleteDC()
        {
            throw new NotImplementedException();
        }

        /// <summary>印刷ジョブを始めます。</summary>
        protected bool StartDoc()
        {
            throw new NotImplementedException();
        }

        /// <summary>印刷ジョブを終えます。</summary>
        protected bool EndDoc()
        {
            throw new NotImplementedException();
        }

        /// <summary>印刷ジョブを取り消します。</summary>
        protected void CancelPrintJob()
        {
            throw new NotImplementedException();
        }

        /// <summary>印刷ページを作って待ち行列に入れます。</summary>
        protected void RegistPrintPage(object state)
        {
            throw new NotImplementedException();
        }

        /// <summary>印刷ページを別スレッドで作り始めます。</summary>
        protected void BGWorkerProject()
        {
            throw new NotImplementedException();
        }

        /// <summary>印刷の設定を印刷ユニットに渡します。</summary>
        protected void SetPrintInfoToPPMgr()
        {
            throw new NotImplementedException();
        }

        /// <summary>帳票の向きに合わせて用紙を回します。</summary>
        protected void LotatePaper(int pageIndex, bool first)
        {
            throw new NotImplementedException();
        }

        /// <summary>ページの部数をプリンターに設定します。</summary>
        protected void ChangeCopies(PrintPage printPage)
        {
            throw new NotImplementedException();
        }

        /// <summary>両面印刷で裏面の前にメッセージを出します。</summary>
        protected void BackSideMessage()
        {
            throw new NotImplementedException();
        }

        /// <summary>オーバーレイ印刷を設定します。</summary>
        protected void OverlayPrint()
        {
            throw new NotImplementedException();
        }

        /// <summary>帳票をオーバーレイのフォームに設定します。</summary>
        protected bool SetOverlay(int formID, bool first)
        {
            throw new NotImplementedException();
        }

        /// <summary>プリンター SDK の設定をプリンターに反映します。</summary>
        protected void ResetFromSdkToPrinter()
        {
            throw new NotImplementedException();
        }

        /// <summary>帳票にまだ印刷するページがあるか</summary>
        protected bool CheckExistPrintPage(int pageIndex)
        {
            throw new NotImplementedException();
        }

        /// <summary>データの終わりとページの終わりから印刷の続きを決めます。</summary>
        protected void FromOutDataToEndJudge(PrintPageEventArgs e, PageSettings pageSettings, PrinterSettings printerSettings, Page printTargetPage, bool bPageEnd, ref bool bHasMore, ref bool bCopiesEnd, int pageIndex)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region 印刷設定

        /// <summary>
        /// 文書の印刷設定のプリンターを選びます。インストールされていないプリンターは選びません。
        /// </summary>
        public void RefrectPrintCustomInfo(Document document)
        {
            string printerName = this.customInfo == null ? string.Empty : this.customInfo.PrinterName;
            if (string.IsNullOrEmpty(printerName) && document != null && document.DocEnv != null)
            {
                printerName = document.DocEnv.PrinterName;
            }
            if (string.IsNullOrEmpty(printerName) || printerName == this.PrinterSettings.PrinterName)
            {
                return;
            }
            if (PrintDialogAction.GetInstalledPrinter().Contains(printerName))
            {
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
            throw new NotImplementedException();
        }

        /// <summary>
        /// プレビューの表を 1 レコードにします。
        /// </summary>
        public void RemakeNowRecordDB(FrameTable previewFrame, int recordIndex)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// プリンターを変えたときに用紙の大きさを設定し直します。
        /// </summary>
        public void PaperSizeReSetting()
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// プリンター SDK のハンドルを閉じます。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.cftPrinterSDK != null)
            {
                this.cftPrinterSDK.CFTClosePrinter();
            }
            base.Dispose(disposing);
        }
    }
}
