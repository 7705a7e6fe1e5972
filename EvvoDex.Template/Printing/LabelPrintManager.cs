/*
 * Drives label and card printing on top of CardPrintManager. It sets up the print and preview
 * dialogs, works out how many pages each form prints, and programs the printer's label cutter.
 * PrintAct runs a printer job in order: cutter setup, overlay, CreateDC, LotatePaper on the first
 * printable page, StartDoc, page registration, PageDrawAsync, EndDoc and DeleteDC. PageDrawAsync
 * consumes pages from PpManager while holding lockObject, and coordinates with the page producer
 * through myQue and Monitor Wait/PulseAll. The preview path runs through PrintProcess,
 * PrintDetailAction, SetNumbering, SetContinueFrame and PreviewIndexSet, which map each preview
 * page to a data row and set bValiableEnd. Shared state lives in customInfo, cutState and the
 * BPrint, NextPrint and PrintNum flags of PrintingDocument.Pages.
 */
namespace EvvoDex.Template.Printing
{
    using EvvoDex.Core.Common;
    using EvvoDex.Core.Drawing;
    using EvvoDex.Core.Parts;
    using EvvoDex.Core.Parts.Barcode;
    using EvvoDex.Core.Parts.CFTBarcode;
    using EvvoDex.Core.Parts.Frames;
    using EvvoDex.Core.Parts.Tables;
    using EvvoDex.Library.Barcode;
    using EvvoDex.Library.CFTBarcode;
    using EvvoDex.Library.Controls;
    using EvvoDex.Template.Common;
    using EvvoDex.Template.Documents;
    using EvvoDex.Template.Properties;
    using EvvoDex.Template.Tools;
    using Microsoft.VisualBasic;
    using System;
    using System.Diagnostics;
    using System.Drawing.Printing;
    using System.Threading;
    using System.Windows.Forms;

    public class LabelPrintManager : CardPrintManager
    {
        /// <summary>
        /// Position within pMaterial.TargetPages during per-record back preview. RecordPreviewBack
        /// seeds it from BackPreviewFormIndex, increments it on each call, and resets it to 0 once
        /// it equals the last target page.
        /// </summary>
        private int recBackActiveFormIndex;
        /// <summary>
        /// Records whether a one-off form cut has temporarily replaced the normal cutter setting.
        /// DoPrint resets it to Normal. PageDrawAsync sets SetBack after FormCut, then restores the
        /// normal setting and returns to Normal once the next page has been drawn.
        /// </summary>
        private CutState cutState;

        public LabelPrintManager()
        {
            // Each construction overwrites Resulution.PManager, so the instance stored there is
            // the most recently created manager.
            Resulution.PManager = this;
        }

        public override DialogResult DoPrint(Document document, FrameTable frameTable, FramePages framePages, System.Collections.Generic.List<bool> printReqList, PrintOption printOption, int curPageIndex, System.Collections.Generic.List<string> dbColmuns, Document documentOrg, PrintMaterial material)
        {
            // Resetting per job keeps a SetBack state left from an earlier run from suppressing
            // the cutter setup for the first page of this job.
            this.cutState = CutState.Normal;
            // A new dialog is built for every call, bound to this manager and the given material,
            // and its preview button state is applied straight away.
            dialogEX = new PrintDialogEX(this, material);
            dialogEX.PreviewButtonEnable(PreviewButtonEnable);

            // Documents without authority management get the limited user interface of the dialog.
            if (!document.Authority.IsAuthorityManagement)
            {
                dialogEX.LimitUserUI = true;
            }

            dialogEX.Doc = document;
            // The dialog is fully configured before control passes to the base class, which
            // receives every argument unchanged.
            return base.DoPrint(document, frameTable, framePages, printReqList, printOption, curPageIndex, dbColmuns, documentOrg, material);
        }

        /// <summary>
        /// Print.csよりCustomInfo生成の処理を移動
        /// </summary>
        /// <param name="document">Documentクラス</param>
        private void GetPrintSetting(Document document)
        {
            // The chained assignment gives both the group-unit flag and the group-enable flag the
            // document's BGroupUnit value.
            this.customInfo.BGroupUnit = this.customInfo.BGroupEnable = document.BGroupUnit;
            this.customInfo.BJobEnd = document.BJobEnd;
            this.customInfo.BJobMiddle = document.BJobMiddle;
            this.customInfo.BJobStart = document.BJobStart;
            this.customInfo.BPageUnit = document.BPageUnit;
            // The record-select setting of the document becomes CopiesFromRecordNum, so copy
            // counts can come from record data.
            this.customInfo.CopiesFromRecordNum = document.BRecordSelectPrint;
            this.customInfo.BRecordUnitCut = document.BRecordUnitCut;
            this.customInfo.CutNumPage = document.CutNumPage;
            this.customInfo.LabelCut = document.LabelCut;
            this.customInfo.CutNumRecord = document.CutNumRecord;
            this.customInfo.BGroupInnerCut = document.BGroupInnerCut;
            this.customInfo.BRecordInnerCut = document.BRecordInnerCut;
            this.customInfo.DbPrintTargetColmun = document.RecordPrintColmun;
            // This must run after the cut flags above are copied, because ReSetCuttingMode reads
            // them into BCutPositionList. Calling it earlier would store the previous job's flags.
            this.ReSetCuttingMode();
            try
            {
                // Any parse failure (null, empty, non-numeric or out-of-range text) falls back to
                // -1. For example, "3" gives 3 and "abc" gives -1.
                this.customInfo.DBPrintCIndex = int.Parse(document.SheetNumIndex);
            }
            catch
            {
                this.customInfo.DBPrintCIndex = -1;
            }
        }

        protected override void SetPrintSetting(Document document, bool init)
        {
            // Adds nothing to the base behaviour; the override only forwards both arguments.
            base.SetPrintSetting(document, init);
        }

        public override void PrintAct(Document document)
        {
            try
            {
                // Pushes the print information to the page-producing manager before any device
                // context or job exists.
                SetPrintInfoToPPMgr();

                //印刷モードの設定
                PrintOption.PrintMode = PrintMode.Normal;   //<---ここでは、必ずPrintMode.Normalを設定する

                //ラベルカットの設定
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    // The cutter is only programmed for the two label product types, and only when
                    // supportPrinter is set; other printers get no cut commands.
                    if (supportPrinter)
                    {
                        LabelCutSetting();
                    }
                }

                //オーバーレイ印刷設定
                OverlayPrint();

                //プリンタドライバのデバイスコンテキストを作成する
                if (!CreateDC())
                    throw new Exception();

                //１ページ目を探す
                int firstPage = 0;
                // Finds the first page flagged BPrint. If no page is flagged, firstPage stays 0.
                for (int i = 0; i < PrintingDocument.Pages.Count; i++)
                {
                    if (PrintingDocument.Pages[i].BPrint)
                    {
                        firstPage = i;
                        break;
                    }
                }

                // Orients the paper for the first printable page before the job starts, so the
                // first sheet uses that page's layout.
                LotatePaper(firstPage, true);
                // For CARD_SE with a back-side message, StartDoc is skipped here. EndDoc below
                // uses the identical condition, so declaring and ending the job stay paired.
                if (Program.pType != PRODUCT_TYPE.CARD_SE || !customInfo.BackPrintMsg)
                {
                    //印刷ジョブを宣言する
                    if (!StartDoc())
                        throw new Exception();
                }
                try
                {
                    // In the asynchronous case pages are produced in the background while
                    // PageDrawAsync consumes them, waiting on myQue and oneCopyDataMaking. The
                    // synchronous case registers every page before drawing starts.
                    if (printAsync)
                    {
                        BGWorkerProject();
                    }
                    else
                    {
                        RegistPrintPage(null);
                    }
                }
                catch (Exception e)
                {
                    // The warning is shown and the exception rethrown; the outer handler then
                    // shows the same warning again before rethrowing.
                    MessageBox.Show(Resources.PrintError, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    throw e;
                }

                //印刷ページを作成してプリンタに送る
                PageDrawAsync();

                // Clearing the queue after drawing ends keeps entries left over from this job out
                // of the next one.
                myQue.Clear();

                //印刷ジョブを終了する
                if (Program.pType != PRODUCT_TYPE.CARD_SE || !customInfo.BackPrintMsg)
                {
                    if (!EndDoc())
                        throw new Exception();
                }
                // Releases the device context. A false result from any step becomes an exception
                // that the outer catch reports to the user and rethrows.
                if (!DeleteDC())
                    throw new Exception();
            }
            catch (Exception e)
            {
                MessageBox.Show(Resources.PrintError, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                throw e;
            }
        }

        protected override void PageDrawAsync()
        {
            // A fresh history recorder is created for every drawing run.
            this.historyAdder = new HistoryAdder();

            // isMoreData ends the loop once PageDraw reports no more data.
            // additionalPrintAfterMoreData marks a pending back-side message for CARD_SE.
            // firstTime keeps form-break handling from running before the first page is drawn.
            bool isMoreData = true;
            bool additionalPrintAfterMoreData = false;
            bool firstTime = true;
            // The lock is held for the whole loop. Monitor.Wait releases it while waiting so the
            // producer can enqueue, and the finally block always releases it.
            Monitor.Enter(lockObject);
            try
            {
                while (isMoreData)
                {
                    // データ複数コピー作成中は、次の用紙データが作成されるまで待つ
                    while (myQue.Count == 0 && this.oneCopyDataMaking == true)
                    {
                        // Woken by PulseAll; the condition is checked again because the queue may
                        // still be empty when copy data is still being made.
                        Monitor.Wait(lockObject);
                    }

                    /*
                     * ユニットから来る用紙印刷データ
                     */
                    bool formBreak = false;
                    // GetPage reports a form change and a form cut through the ref flags. A null
                    // page means no page is ready on this pass.
                    bool formCut = false;
                    PrintPage printPage = PpManager.GetPage(ref formBreak, ref formCut);     //EndFormをformChangedで設定すると最後の用紙にカットが掛からない時がある。
                    if (printPage != null)
                    {
                        //ラベルカットの設定
                        if (Program.pType == PRODUCT_TYPE.LABEL_CREATE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                        {
                            // Cutter handling only happens when label cut is enabled in the
                            // settings.
                            if (customInfo.LabelCut)  // ラベルカットが設定されている場合
                            {
                                // While in SetBack, the temporary form-cut setting has to stay in
                                // place until its page is drawn, so nothing is reprogrammed here.
                                if (cutState != CutState.SetBack)
                                {
                                    //This is necessary when FormCut option is selected. In no other cases  it will do nothing.
                                    if (printPage != null && printPage.CutSetting && this.customInfo.BFormCut && this.customInfo.BPageUnit)
                                    {
                                        // FormCut programs a cut after a computed page count, and
                                        // ResetFromSdkToPrinter applies it. SetBack then makes the
                                        // drawing branch below restore the normal cutter setting
                                        // after this page.
                                        FormCut();
                                        this.ResetFromSdkToPrinter();
                                        //This statement will call function to again set back the Actual cutter setting.
                                        cutState = CutState.SetBack;
                                    }
                                    else
                                    {
                                        // In every other case the normal cutter setting is
                                        // reapplied before each page.
                                        LabelCutSetting();
                                    }
                                }
                            }
                        }

                        //印刷形式が印刷するページで終了するかどうか。簡易の場合、アウトプットで設定される
                        ChangeCopies(printPage);
                    }

                    // On a form change after the first page, the overlay is switched to the new
                    // form: RecPrnFormID when PrintPerFormat is 1, FormID when it is 0. A failure
                    // cancels the job, and the finally block still releases the lock.
                    if (formBreak && !firstTime)
                    {
                        if (customInfo.Overlay)
                        {
                            if (customInfo.PrintPerFormat == 1)
                            {
                                if (!SetOverlay(ppManager.RecPrnFormID, false))
                                {
                                    CancelPrintJob();
                                    return;
                                }
                            }
                            else if (customInfo.PrintPerFormat == 0)
                            {
                                if (!SetOverlay(ppManager.FormID, false))
                                {
                                    CancelPrintJob();   // 必ずreturn前にExitする
                                    return;
                                }
                            }
                            // Applies the overlay change to the printer; this runs only when
                            // overlay printing is on.
                            ResetFromSdkToPrinter();
                        }

                        // Copies are re-evaluated for the new form, even when printPage is null on
                        // this pass.
                        ChangeCopies(printPage);

                        // For CARD_SE with a back-side message, the message is queued to print
                        // after the form change.
                        if (Program.pType == PRODUCT_TYPE.CARD_SE && customInfo.BackPrintMsg)
                        {
                            additionalPrintAfterMoreData = true;
                        }
                    }

                    //残印刷ページ数が、印刷ページ数と同じだったら終了
                    int totalPrintPageCount = this.printNum / (int)this.ImmutabilityCopies;
                    // The branches are tested in order. Here no page is ready, copies are not
                    // finished and the printed count has reached the total, so one queue entry is
                    // released and the loop continues.
                    if (!PpManager.CopiesEnd && printPage == null && this.PrintedPage == totalPrintPageCount)
                    {
                        this.Dequeu();
                    }
                    else if (this.VariableIndexList != null && this.VariableIndexList.Count > 0 && printPage == null && this.VariableIndexList[0] < this.DataFrameCount && ppManager.GetNowPrintedCount() <= 1)
                    {
                        // Selected records remain and at most one page of the current form has
                        // printed, so the producer is woken. A pending CARD_SE back-side message
                        // is printed at this point.
                        this.Dequeu();
                        if (Program.pType == PRODUCT_TYPE.CARD_SE && customInfo.BackPrintMsg)
                        {
                            if (isMoreData && additionalPrintAfterMoreData)
                            {
                                BackSideMessage();
                                additionalPrintAfterMoreData = false;
                            }
                        }
                    }
                    else if (printPage == null && PpManager.CopiesEnd)
                    {
                        // Once copies have ended and every page has been printed, the loop stops;
                        // otherwise the producer is woken and polling continues.
                        if (PpManager.CheckTotalPagePrinted())
                        {
                            this.Dequeu();
                            break;
                        }
                        this.Dequeu();
                    }
                    else if (printPage == null)
                    {
                        // No page yet and copies not ended, so the producer is woken. For CARD_SE
                        // per-form printing, a form change on this pass becomes the pending
                        // back-side message.
                        this.Dequeu();

                        if (Program.pType == PRODUCT_TYPE.CARD_SE && customInfo.BackPrintMsg)
                        {
                            if (PrintCustomInfo.BackPrintMsg && PrintCustomInfo.PrintPerFormat == 0)
                            {
                                additionalPrintAfterMoreData = formBreak;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // In per-form mode the pending back-side message is printed before the
                            // next page.
                            if (Program.pType == PRODUCT_TYPE.CARD_SE && customInfo.BackPrintMsg)
                            {
                                if (PrintCustomInfo.PrintPerFormat == 0 && isMoreData && additionalPrintAfterMoreData)
                                {
                                    BackSideMessage();
                                    additionalPrintAfterMoreData = false;
                                }
                            }

                            int pageID;
                            // The page ID follows the same per-format rule as the overlay
                            // selection above.
                            if (customInfo.PrintPerFormat == 1)
                            {
                                pageID = ppManager.RecPrnFormID;
                            }
                            else
                            {
                                pageID = ppManager.FormID;
                            }
                            // Orients the paper for this form before drawing it.
                            LotatePaper(pageID, false);

                            // PageDraw returns false when no data is left, and the check at the
                            // bottom of the loop then exits.
                            isMoreData = PageDraw(printPage, pageID);
                            firstTime = false;

                            // In per-record mode the pending back-side message is printed after
                            // the page.
                            if (Program.pType == PRODUCT_TYPE.CARD_SE && customInfo.BackPrintMsg)
                            {
                                if (PrintCustomInfo.PrintPerFormat == 1 && isMoreData && additionalPrintAfterMoreData)
                                {
                                    BackSideMessage();
                                    additionalPrintAfterMoreData = false;
                                }
                            }

                            if ((Program.pType == PRODUCT_TYPE.LABEL_CREATE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE))
                            {
                                // After the page that used a form cut, the normal cutter setting
                                // is reapplied so later pages are not cut at the form-cut count.
                                if (cutState == CutState.SetBack)
                                {
                                    LabelCutSetting();
                                    cutState = CutState.Normal;
                                }
                            }
                        }
                        catch (ObjectDisposedException e)
                        {
                            // Both handlers pass the exception on to the outer catch, which logs
                            // it.
                            throw e;
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }

                    if (isMoreData == false)
                    {
                        break;
                    }
                }

                // A final release after the loop wakes any producer still waiting on the lock.
                this.Dequeu();
            }
            catch (Exception e)
            {
                // Errors are only logged and not rethrown, so PrintAct still goes on to end the
                // job and delete the device context.
                CreateDebug.WriteLine(TraceLevel.Error, "LabelPrintManger.PageDrawAsync() Error!!! {0}", e.Message);
            }
            finally
            {
                Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Returns the first index after formId whose page is flagged BPrint or whose form is
        /// reported finished. In per-format mode, a formId at the last page restarts the search at
        /// 0; for example, with 3 pages and formId 2 it checks pages 0 to 2. If nothing matches,
        /// the result is 0.
        /// </summary>
        private int GetNextFormID(int formId)
        {
            if (this.customInfo.PrintPerFormat == 1 && formId >= this.PrintingDocument.Pages.Count - 1)
            {
                formId = -1;
            }
            for (int index = formId + 1; index < this.PrintingDocument.Pages.Count; ++index)
            {
                if (this.PrintingDocument.Pages[index].BPrint)
                    return index;
                else if (this.ppManager.IsPrintFinishedForm(index))
                    return index;
            }
            return 0;
        }

        private void ContinuePrintFlagInitialize()
        {
            // Clears every flag in every inner list of ContinueFormRecPrint. Empty lists are left
            // as they are.
            for (int i = 0; i < ContinueFormRecPrint.Count; i++)
                for (int j = 0; j < ContinueFormRecPrint[i].Count; j++)
                    ContinueFormRecPrint[i][j] = false;
        }

        /// <summary>
        /// Removes at most one entry but always pulses, so waiting threads re-check their
        /// conditions. PulseAll requires the caller to hold lockObject, which PageDrawAsync does.
        /// </summary>
        private void Dequeu()
        {
            if (myQue.Count > 0) myQue.Dequeue();
            Monitor.PulseAll(lockObject);
        }

        /// <summary>
        /// Returns the index of the first page with the given name. Duplicate names resolve to the
        /// earliest page, and no match gives -1.
        /// </summary>
        private int GetTContinueTargetIndex(string checkName)
        {
            for (int i = 0; i < PrintingDocument.Pages.Count; i++)
                if (PrintingDocument.Pages[i].Name == checkName)
                    return i;
            return -1;
        }

        /// <summary>
        /// If print per record is TRUE then from the total value of number of pages per record subtract number of pages that were printed already
        /// and take the modulus with the number of form which forms the card. In card print if modulus is 0 then formCut will not occur else cutting will occur
        /// </summary>
        private int GetFormCutPage()
        {
            // With page-unit and job-middle cutting, the result is the pages printed so far, less
            // NowForm.Id times that form's printed count, modulo CutNumPage. For example, 7
            // printed, Id 1, 2 printed for the form and CutNumPage 2 give (7-2)%2 = 1. A
            // CutNumPage of 0 makes the modulo throw. In all other modes the result is the current
            // form's printed count.
            int cardForms = 1;  //１レコードの用紙枚数
            int result = 0;
            int pageNumber = this.ppManager.PrintedPageCount;   //すでに印刷された枚数

            if (this.PrintCustomInfo.BPageUnit && this.PrintCustomInfo.BJobMiddle)
            {
                cardForms = this.PrintCustomInfo.CutNumPage;

                int recDiff = 0;
                if (this.ppManager.NowForm.Id > 0)
                {
                    recDiff = this.ppManager.NowForm.Id * this.ppManager.GetNowFormPrinted();
                }
                pageNumber = pageNumber - recDiff;
                result = pageNumber % cardForms;
            }
            else
            {
                result = this.ppManager.GetNowFormPrinted();
            }

            return result;
        }

        private bool FormCut()
        {
            // The print target is switched to the cutter before any cutter command is sent.
            this.SetPrintTarget(ref printTarget, PrintManager.PRINTTARGET.CUT);

            int cutPageNo = this.GetFormCutPage();
            // A result of 0 means the cut already falls on a boundary, so no cutter command is
            // sent and the method reports success.
            if (cutPageNo == 0)
                return true;
            return this.cftPrinterSDK.SetLabelCutter(this.customInfo, (uint)cutPageNo, true);
        }

        private bool SetLabelCutter(uint cutNum)
        {
            this.SetPrintTarget(ref printTarget, PrintManager.PRINTTARGET.CUT);
            // Sends a normal cutter count (false flag), as opposed to the form-cut request that
            // FormCut sends with true.
            return this.cftPrinterSDK.SetLabelCutter(this.customInfo, cutNum, false);
        }

        protected override bool PageDraw(PrintPage printPage, int pageID)
        {
            // A null page is treated as end of data, which stops the drawing loop.
            if (null == printPage)
                return false;
            return base.PageDraw(printPage, pageID);
        }

        /// <summary>
        /// Chooses one cut count in priority order: record unit, group inner, form-wise, and
        /// finally per page.
        /// </summary>
        private void LabelCutSetting()
        {
            //レコード単位でカット
            if (this.customInfo.BRecordUnitCut)
            {
                this.SetLabelCutter((uint)this.customInfo.CutNumRecord);
            }
            //グループ単位でカット
            else if (this.customInfo.BGroupInnerCut == true)						//<<<<SPの「グループ」になっているか
            {
                this.SetLabelCutter((uint)this.customInfo.CutNumGroup);
            }
            else if ((this.customInfo.BFormCut && !this.customInfo.BJobMiddle) || (this.customInfo.BFormCut && this.customInfo.BJobMiddle && !this.customInfo.BPageUnit))
            {
                // If Formwise is Selected
                uint cutCount = 0;
                // The form-wise count is the number of selected records, otherwise the number of
                // print requests, otherwise 1. For example, five selected rows give a count of 5.
                if (this.VariableIndexList != null && this.VariableIndexList.Count != 0)
                {
                    cutCount = (uint)this.VariableIndexList.Count;
                }
                else if (this.PrintReqList != null && this.PrintReqList.Count > 0)
                {
                    cutCount = (uint)this.PrintReqList.Count;
                }
                else
                {
                    cutCount = 1; //Atleast whole Job to be cut when no PrintReqList
                }
                this.SetLabelCutter(cutCount);
            }
            else   // ページ単位にカットされる場合
            {
                this.SetLabelCutter((uint)this.customInfo.CutNumPage);

                // Per-page cutting with job-middle cuts turns copy-mode printing off for the rest
                // of the job.
                if (this.customInfo.BPageUnit && this.customInfo.LabelCut == true && this.customInfo.BJobMiddle == true)
                {
                    this.customInfo.CopyModePrint = false;
                }
            }

            // Whichever branch ran, the new setting is pushed to the printer here.
            this.ResetFromSdkToPrinter();
        }

        private void ReSetCuttingMode()
        {
            // Copies the cut flags into fixed slots 0, 1 and 3 to 8; slot 7 is always cleared and
            // slot 2 is left untouched. The list must hold at least nine entries.
            this.customInfo.BCutPositionList[6] = this.customInfo.BGroupInnerCut;
            this.customInfo.BCutPositionList[8] = this.customInfo.BRecordInnerCut;
            this.customInfo.BCutPositionList[4] = this.customInfo.BJobMiddle;
            this.customInfo.BCutPositionList[5] = this.customInfo.BGroupUnit;
            this.customInfo.BCutPositionList[7] = false;
            this.customInfo.BCutPositionList[3] = this.customInfo.BRecordUnitCut;
            this.customInfo.BCutPositionList[1] = this.customInfo.BJobEnd;
            this.customInfo.BCutPositionList[0] = this.customInfo.BJobStart;
        }

        protected override bool PrintProcess(PrintPageEventArgs e)
        {
            PageSettings pageSettings;
            // Without event arguments (a call outside a PrintDocument event) the default page
            // settings are used instead.
            if (e != null)
            {
                pageSettings = e.PageSettings;
            }
            else
            {
                pageSettings = this.DefaultPageSettings;
            }
            PrinterSettings printerSettings = pageSettings.PrinterSettings;
            Page printTargetPage = null;
            bool pageEnd = true;
            bool hasMore = true;
            bool copiesEnd = true;
            int labelCount = 0;
            int labelCount2 = numberingFromPage;
            int printPageIndex = 0;
            // Only All and Some page ranges do any work. Selection and CurrentPage return true
            // without drawing anything.
            switch (printerSettings.PrintRange)
            {
                case PrintRange.AllPages:
                case PrintRange.SomePages:
                    // The record counter counts down but never goes below 1.
                    if (recordPrintCount > 1)
                        recordPrintCount--;
                    PrintDetailAction(e, pageSettings, printerSettings, ref printTargetPage, ref pageEnd, ref hasMore, ref copiesEnd, ref labelCount, ref labelCount2, ref printPageIndex);
                    // The event's HasMorePages is given the same value this method returns.
                    if (e != null)
                    {
                        e.HasMorePages = hasMore;
                    }
                    break;
                case PrintRange.Selection:
                    break;
                case PrintRange.CurrentPage:
                    break;
            }
            return hasMore;
        }

        protected override void PrintDetailAction(PrintPageEventArgs e, PageSettings pageSettings, PrinterSettings printerSettings, ref Page printTargetPage, ref bool bPageEnd, ref bool bHasMore, ref bool bCopiesEnd, ref int labelCount, ref int printPageIndex, ref int printPageCount)
        {
            int variableMaxCount = 0;

            // A preview with no page total yet falls back to one page per data row.
            if (this.PrintNum == 0 && this.PrintController.IsPreview)
            {
                this.PrintNum = this.DataFrameCount;
            }
            // Previews always show a single copy.
            if (this.PrintOption.PrintMode == PrintMode.Preview)
            {
                this.ImmutabilityCopies = 1;
            }

            // 印刷対象ページを探す・ページ数を求める
            for (int i = 0; i < PrintingDocument.Pages.Count; i++)
            {
                bool isNumFrames = this.IsDataFrames[i];
                isNumFrames = this.IsNumberFrames[i];
                // Without a frame table or frame pages, every page is simply counted.
                if (this.FrameTable == null && this.FramePages == null)
                    printPageCount++;
                else
                {
                    // プレビュー時はReqListを設定しないのでプレビュー作成前にユニットへ登録する
                    if (!this.PrintController.IsPreview && this.printTarget != TARGET_PRINT.FORM)
                    {
                        // Outside preview, each form is registered with the page manager (with
                        // record 0) before it is drawn, using ContinueRecordList as the form
                        // records.
                        int formRecordNo = 0;
                        ppManager.FormRecords = ContinueRecordList;
                        this.PpManager.RegistFormPPMgr(i, this.PrintingDocument.Pages[i].Name, formRecordNo);
                    }

                    if (this.PrintOption.PrintMode == PrintMode.Preview)
                    {
                        if (pMaterial != null)
                        {
                            // A form end requested from the print dialog preview unflags its end
                            // page once. Both fields are then cleared so the change happens only a
                            // single time.
                            if (pMaterial.FormEnd && pMaterial.Type == PrintType.Preview && pMaterial.From == PreviewFrom.PrintDlg)
                            {
                                if (pMaterial.EndFormPosition >= 0 && pMaterial.EndFormPosition < this.PrintingDocument.Pages.Count)
                                {
                                    this.PrintingDocument.Pages[pMaterial.EndFormPosition].BPrint = false;
                                }
                                pMaterial.FormEnd = false;
                                pMaterial.EndFormPosition = -1;
                            }
                        }
                        else
                        {
                            CreateDebug.WriteLine(TraceLevel.Error, "#Error# PrintDetailAction() pMaterial is Null!!!");
                        }
                    }

                    printTargetPage = this.PrintingDocument.Pages[i];
                    // Pages not flagged BPrint are skipped here and never reach numbering.
                    if (!printTargetPage.BPrint)
                        continue;   // This is needed to select page

                    // In per-record preview, NextPrint marks a page already shown in this round.
                    // Pages below the highest selected printable page are skipped. At that page,
                    // every NextPrint is cleared and i = -1 restarts the scan at page 0. For
                    // example, with targets {0,2}, page 0 is skipped until page 2 resets the
                    // round.
                    if (pMaterial != null && PrintController.IsPreview && pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_RECORD)
                    {
                        if (printTargetPage.NextPrint)
                        {
                            int maxPageIndex = 0;
                            for (int bufIndex = 0; bufIndex < this.PrintingDocument.Pages.Count; bufIndex++)
                            {
                                if (pMaterial.TargetPages.Contains(bufIndex) && this.PrintingDocument.Pages[bufIndex].BPrint)
                                {
                                    maxPageIndex = bufIndex;
                                }
                            }
                            if (i < maxPageIndex)
                            {
                                continue;
                            }
                            for (int bufIndex = 0; bufIndex < this.PrintingDocument.Pages.Count; bufIndex++)
                            {
                                this.PrintingDocument.Pages[bufIndex].NextPrint = false;
                            }
                            i = -1;
                            continue;
                        }
                    }
                    else if (printTargetPage.NextPrint && PrintCustomInfo.PrintPerFormat == 1)
                    {
                        // The same round handling applies when printing per format, but the
                        // highest index is taken over all printable pages.
                        int maxPageIndex = 0;
                        for (int bufIndex = 0; bufIndex < this.PrintingDocument.Pages.Count; bufIndex++)
                        {
                            if (this.PrintingDocument.Pages[bufIndex].BPrint)
                            {
                                maxPageIndex = bufIndex;
                            }
                        }
                        if (i < maxPageIndex)
                        {
                            continue;
                        }
                        for (int bufIndex = 0; bufIndex < this.PrintingDocument.Pages.Count; bufIndex++)
                        {
                            this.PrintingDocument.Pages[bufIndex].NextPrint = false;
                        }
                        i = -1;
                        continue;
                    }

                    // Adds the number of pages already printed for the current form.
                    printPageIndex = printPageIndex + ppManager.GetNowFormPrinted();

                    // NextPrint is set in per-record preview and in per-format printing, so the
                    // page is skipped until its round finishes.
                    bool setNextPrint = false;
                    if (this.pMaterial == null)
                    {
                        if (this.PrintCustomInfo.PrintPerFormat == 1)
                        {
                            setNextPrint = true;
                        }
                    }
                    else
                    {
                        if (this.pMaterial.Type == PrintType.Preview && this.pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_RECORD
                            || this.pMaterial.Type == PrintType.Print && this.PrintCustomInfo.PrintPerFormat == 1)
                        {
                            setNextPrint = true;
                        }
                    }
                    printTargetPage.NextPrint = setNextPrint;
                    variableMaxCount = printTargetPage.PrintNum;

                    // A page with no page total gets one from the data. With SurfacesType 0 it is
                    // rows minus removed preview rows. Otherwise it is rows divided by labels per
                    // sheet, rounded up: 23 rows and 10 labels give 3.
                    if (variableMaxCount == 0)
                    {
                        //ラベルの場合、レコードを単にラベル枚数で割ると割り切れない時があるので、端数を計算する
                        if (ActivePaper.SurfacesType == 0)
                        {
                            variableMaxCount = this.DataFrameCount - this.PreviewRemoveCount;
                        }
                        else
                        {
                            if (labelCount == 0)
                            {
                                labelCount = this.ActivePaper.GetLabelCount(false);
                            }
                            int remainder = this.DataFrameCount % labelCount;
                            int pageCount = this.DataFrameCount / labelCount;
                            if (remainder != 0)
                            {
                                pageCount++;
                            }
                            variableMaxCount = pageCount;
                        }
                    }

                    if (this.PrintOption.ContinueFrame)
                    {
                        if (pMaterial != null && pMaterial.Type == PrintType.Preview)
                        {
                            if (pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_RECORD)
                            {
                                // Per-record preview ends on the last combined index; for example,
                                // 3 records times 2 forms end at index 5.
                                if (this.previewPageCount == pMaterial.RecordIndex.Count * pMaterial.TargetPages.Count - 1)
                                {
                                    bPageEnd = true;
                                    bValiableEnd = true;
                                }
                            }
                        }
                        else
                        {
                            bPageEnd = CheckExistPrintPage(i);
                        }
                        // With no data rows or no print requests a single page is counted.
                        // Otherwise requests are divided by labels per sheet, rounded up: 25
                        // requests and 10 labels give (25+9)/10 = 3.
                        if (this.DataFrameCount == 0 || (this.DataFrameCount > 0 && this.PrintReqCount == 0))
                        {
                            printPageCount++;   // 非印刷可変が存在する場合
                        }
                        else
                        {
                            labelCount = printTargetPage.Paper.GetLabelCount(false);
                            printPageCount += (this.PrintReqCount + (labelCount - 1)) / labelCount;
                        }
                    }
                }

                //---------------------------------------------
                // ページ番号取得(ラベル)
                //---------------------------------------------
                if (printPageIndex <= printPageCount)
                {
                    // Only the first page that qualifies is numbered and handed on, and the method
                    // returns after it. Each call therefore handles one page.
                    this.SetNumbering(labelCount, i, isNumFrames);

                    // 連続読取続き
                    labelCount = this.SetContinueFrame(printTargetPage, labelCount, variableMaxCount);

                    // 可変がない フレーム以外を印刷させる
                    if (this.DataFrameCount == 0)
                        bValiableEnd = true;

                    // FromOutDataToEndJudge sets the hasMore and copiesEnd results for the caller.
                    FromOutDataToEndJudge(e, pageSettings, printerSettings, printTargetPage, bPageEnd, ref bHasMore, ref bCopiesEnd, i);
                    return;
                }
            }
        }

        private void SetNumbering(int labelCount, int index, bool isNumberFrames)
        {
            // A change of page index outside printing resets the page counter. Otherwise the
            // counter advances, capped at the last index of VariableIndexList when that list is
            // present.
            if (this.PrintDocPageIndex != index && !this.bIsPrintng)
            {
                this.PrintDocPageIndex = index;
                this.PrintPageIndex = 0;
            }
            else
            {
                if (this.VariableIndexList != null && this.VariableIndexList.Count != 0)
                {
                    if (this.VariableIndexList.Count - 1 > this.PrintPageIndex)
                    {
                        this.PrintPageIndex++;
                    }
                }
                else
                {
                    this.PrintPageIndex++;
                }
            }
            if (this.PrintOption.PrintMode == PrintMode.Preview)
            {
                // In preview, the frame page index is the page counter times labels per sheet; for
                // example, counter 2 with 10 labels gives 20. A label count of 0 uses the counter
                // alone.
                if (isNumberFrames)
                {
                    // for conituneframe uses previewindex to generate sript 
                    if (labelCount == 0)
                        FramePages.PageIndex = this.PrintPageIndex;
                    else
                        FramePages.PageIndex = this.PrintPageIndex * labelCount;
                }
            }
        }

        private int SetContinueFrame(Page printTargetPage, int labelCount, int variableMaxCount)    
        {
            // print perRecord continuframe
            if (this.PrintOption.ContinueFrame && variableMaxCount > 0 && this.PrintReqCount > 1)
            {
                int pageIndex = this.PrintPageIndex;
                labelCount = printTargetPage.Paper.GetLabelCount(false);
                // The loop returns pageIndex itself whenever it is below variableMaxCount.
                // Otherwise the product is kept; for example, counter 1 and 4 labels give 4 even
                // when variableMaxCount is 3.
                pageIndex = this.PrintPageIndex * labelCount;
                int total = 0;
                for (int i = 0; i < variableMaxCount; i++)
                {
                    if (total == pageIndex)
                    {
                        pageIndex = i;
                        break;
                    }
                    total = total + 1;
                }
                PreviewIndexSet(variableMaxCount, pageIndex);
            }

            // Returns the paper's label count when the branch ran, otherwise the label count
            // passed in.
            return labelCount;
        }

        private void PreviewIndexSet(int variableMaxCount, int pageIndex)
        {
            if (this.PrintOption.PrintMode == PrintMode.Preview)
            {
                int tableIndex = 0;
                // Without selected records, per-record preview divides by the number of target
                // forms (page 5 with 2 forms gives row 2), per-form preview uses pageIndex
                // directly, and other preview material keeps the current frame index. With
                // selected records, the row is looked up in the list.
                if (this.VariableIndexList == null)
                {
                    if (pMaterial != null && pMaterial.Type == PrintType.Preview)
                    {
                        tableIndex = ((FramePages)this.FrameTable).PageIndex;
                        if (pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_RECORD)
                        {
                            tableIndex = pageIndex / pMaterial.TargetPages.Count;
                        }
                        else if (pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_FORM)
                        {
                            tableIndex = pageIndex;
                        }
                    }
                    else
                    {
                        tableIndex = pageIndex;
                    }
                }
                else
                {
                    tableIndex = this.VariableIndexList[pageIndex];
                }

                // Back-side previews shift the row according to the print order before it is
                // applied.
                if (this.pMaterial.BackPreview)
                {
                    if (this.pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_FORM)
                    {
                        FormPreviewBack(ref tableIndex);
                    }
                    else if (this.pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_RECORD)
                    {
                        RecordPreviewBack(ref tableIndex);
                    }
                }

                ((FramePages)this.FrameTable).PageIndex = tableIndex;

                int targetIndex = tableIndex;
                // On label papers the row is converted to a sheet index by dividing by labels per
                // sheet.
                if (ActivePaper.SurfacesType != 0)
                {
                    int temp_labelCount = this.ActivePaper.GetLabelCount(false);
                    targetIndex = targetIndex / temp_labelCount;
                }

                PreviewEnd(variableMaxCount, pageIndex, targetIndex);
            }
        }

        private void RecordPreviewBack(ref int tableIndex)
        {
            // The first call captures the back-preview offset, form position and page counter. The
            // stored record is replaced with a new instance rather than changed in place.
            if (!this.pMaterial.BackPreviewStr.set)
            {
                this.pMaterial.BackPreviewStr = new StrBackPreview()
                {
                    diffIndex = this.pMaterial.BackPreviewIndex,
                    set = true
                };

                this.recBackActiveFormIndex = this.pMaterial.BackPreviewFormIndex;
                this.PrintPageIndex = this.previewTotalCount;
            }

            // After the last target form, the offset moves to the next record and the position
            // resets to 0. BPrint is then set only on target pages and NextPrint only on the
            // others. In this branch tableIndex keeps its value.
            if (this.recBackActiveFormIndex == this.pMaterial.TargetPages[this.pMaterial.TargetPages.Count - 1])
            {
                this.pMaterial.BackPreviewStr = new StrBackPreview()
                {
                    diffIndex = this.pMaterial.BackPreviewStr.diffIndex + 1,
                    set = this.pMaterial.BackPreviewStr.set
                };

                this.recBackActiveFormIndex = 0;
                for (int i = 0; i < this.PrintingDocument.Pages.Count; i++)
                {
                    this.PrintingDocument.Pages[i].BPrint = this.pMaterial.TargetPages.Contains(i);
                    this.PrintingDocument.Pages[i].NextPrint = this.pMaterial.TargetPages.Contains(i) ? false : true;
                }
            }
            else
            {
                this.recBackActiveFormIndex++;
                tableIndex = this.pMaterial.BackPreviewStr.diffIndex;
            }
        }

        private void FormPreviewBack(ref int tableIndex)
        {
            // The first call stores an offset that maps the current row onto BackPreviewIndex. For
            // example, BackPreviewIndex 7 and row 2 store 5, so row 2 becomes 7 and row 3 becomes
            // 8.
            if (!this.pMaterial.BackPreviewStr.set)
            {
                this.pMaterial.BackPreviewStr = new StrBackPreview
                {
                    diffIndex = this.pMaterial.BackPreviewIndex - tableIndex,
                    set = true
                };
            }
            tableIndex = tableIndex += this.pMaterial.BackPreviewStr.diffIndex;
        }

        private void PreviewEnd(int variableMaxCount, int pageIndex, int targetIndex)
        {
            // Per-record preview ends at records times target forms minus 1. Other modes end once
            // targetIndex reaches variableMaxCount minus 1; for example, a maximum of 3 ends at
            // index 2.
            if (this.pMaterial != null && this.pMaterial.PrintTurn == Document.PRINT_TURN_TYPE.PER_RECORD)
            {
                if (pageIndex == this.pMaterial.RecordIndex.Count * this.pMaterial.TargetPages.Count - 1)
                {
                    bValiableEnd = true;
                }
                else
                {
                    bValiableEnd = false;
                }
            }
            else
            {
                if (targetIndex < variableMaxCount - 1)
                {
                    bValiableEnd = false;
                }
                else
                {
                    bValiableEnd = true;
                } 
            }
        }

        public void PrintTargetSelect(PrintMaterial material)
        {
            if (null == this.PrintingDocument)
            {
                return;
            }
            // Only sets flags to true; pages not in the list keep their current BPrint state.
            // Every listed index must be a valid page index.
            for (int i = 0; i < material.TargetPages.Count; i++)
            {
                this.PrintingDocument.Pages[material.TargetPages[i]].BPrint = true;
            }
        }

        public override PreviewEnd DoPrintPreview(Document document, FrameTable frameTable, FramePages framePages, System.Collections.Generic.List<bool> printReqList, PrintOption printOption, int curPageIndex, MainForm mainform, PrintMaterial material)
        {
            ppEX = new PrintPreviewDialogEX(this, document.Pages, mainform, material);
            ppEX.FirstView = true;
            ppEX.NowStartIndex = AppShareCommand.currentPreviewIndex;

            // This call also sets previewNext, so it has to come before the comparison below.
            int pageCount = this.SetPageCount(material);

            if (pageCount > previewNext)
            {
                ppEX.ArrowButtonAdd = true;
                ppEX.PageSpinVisible = true;
            }
            else
            {
                ppEX.ArrowButtonAdd = false;
                // The page spinner is hidden for one page or less, or when the first label layout
                // already has room for every page.
                if (pageCount <= 1 || (ActivePaper.SurfacesType != 0 && ActivePaper.LabelList[0].Locations.Count >= pageCount))
                {
                    ppEX.PageSpinVisible = false;
                }
            }
            return base.DoPrintPreview(document, frameTable, framePages, printReqList, printOption, curPageIndex, mainform, material);
        }

        private int SetPageCount(PrintMaterial material)
        {
            // Without data frames the row count comes from the data window instead.
            int pageCount = DataFrameCount;
            if (pageCount == 0)
            {
                pageCount = FdWindow.GetRowCount();
            }

            // previewNext is 1 for simple non-duplex previews, 2 for simple duplex and 100 from
            // the print dialog. Any other source leaves it unchanged.
            if (material != null && material.From == PreviewFrom.Simple && material.CardSelect != CARD_FORM_SELECT.DUPLEX)
            {
                previewNext = 1;
            }
            else if (material != null && material.From == PreviewFrom.Simple && material.CardSelect == CARD_FORM_SELECT.DUPLEX)
            {
                previewNext = 2;
            }
            else if (material != null && material.From == PreviewFrom.PrintDlg)
            {
                previewNext = 100;

                // レコードの出力選択確認
                if (material.RecordIndex.Count != 0)
                {
                    pageCount = material.RecordIndex.Count;
                }

                // 出力用紙の出力選択確認 リストで複数保持しているが実際に出力するのは基本的に１つのみ
                if (material.TargetPages.Count != 0)
                {
                    pageCount *= material.TargetPages.Count;
                }
            }

            return pageCount;
        }

        private System.Collections.Generic.List<bool> GetFixedForm()
        {
            // Marks with true each page that contains no variable data, in page order.
            System.Collections.Generic.List<bool> result = new System.Collections.Generic.List<bool>();
            bool[] arr = new bool[this.PrintingDocument.Pages.Count];
            for (int i = 0; i < this.PrintingDocument.Pages.Count; ++i)
            {
                if (!this.PrintingDocument.Pages[i].BVariableExist)
                    arr[i] = true;
            }
            foreach (bool val in arr)
                result.Add(val);
            return result;
        }

        protected override void GetPerFormTotalPage()
        {
            // Nothing is done in preview, in form target mode or without a document. Any exception
            // while copying is ignored, leaving PerFormPages as it was.
            if (this.PrintController.IsPreview || printTarget == TARGET_PRINT.FORM || this.PrintingDocument == null) return;
            try
            {
                System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                for (int i = 0; i < this.PrintingDocument.Pages.Count; ++i)
                    list.Add(this.PrintingDocument.Pages[i].PrintNum);
                this.PrintCustomInfo.PerFormPages = list;
            }
            catch
            {
            }
        }

        private int GetTargetPageCount()
        {
            int pageCount = 0;

            // Counts pages flagged BPrint. If reading a page fails, the total page count is
            // returned instead.
            if (this.PrintingDocument == null) return 0;
            try
            {
                for (int Indexi = 0; Indexi < this.PrintingDocument.Pages.Count; Indexi++)
                {
                    if (this.PrintingDocument.Pages[Indexi].BPrint) pageCount++;
                }
            }
            catch
            {
                return this.PrintingDocument.Pages.Count;
            }

            return pageCount;


        }

        /// <summary>
        /// 印刷対象フレームごとの印刷ページ総数を設定する
        /// </summary>
        public override bool SetTotalPrintNum()
        {
            // SetValPrintNum splits printNum across the pages, and GetTotalPrintNum then sums it
            // back. A zero total returns false before the per-form totals are updated.
            this.SetValPrintNum();
            this.GetTotalPrintNum();
            if (printNum == 0)
                return false;
            this.GetPerFormTotalPage();
            return true;
        }

        /// <summary>
        /// 連続印刷の設定
        /// </summary>
        private void SetValPrintNumForContinue()
        {
            // Nothing is changed in preview. For each printing page, the loop keeps overwriting
            // PrintNum, so the last matching sheet count times copies wins. Without a sheet list
            // but with selected records, PrintNum becomes 0.
            if (this.PrintController.IsPreview) return;
            try
            {
                for (int index = 0; index < this.PrintingDocument.Pages.Count; ++index)
                {
                    if (this.PrintingDocument.Pages[index].BPrint)
                    {
                        if (this.SheetNumList != null)
                        {
                            for (int indexn = 0; indexn < this.SheetNumList.Count; ++indexn)
                            {
                                if (this.VariableIndexList != null)
                                {
                                    for (int indexv = 0; indexv < this.VariableIndexList.Count; ++indexv)
                                    {
                                        if (indexn == this.VariableIndexList[indexv])
                                        {
                                            int temp = (int)this.SheetNumList[indexn];
                                            this.PrintingDocument.Pages[index].PrintNum = temp * (int)this.ImmutabilityCopies;
                                        }
                                    }
                                }
                                else
                                {
                                    int temp = (int)this.SheetNumList[indexn];
                                    this.PrintingDocument.Pages[index].PrintNum = temp * (int)this.ImmutabilityCopies;
                                }
                            }
                        }
                        else
                        {
                            if (this.VariableIndexList != null)
                            {
                                int temp = 0;
                                this.PrintingDocument.Pages[index].PrintNum = temp * (int)this.ImmutabilityCopies;
                            }
                        }
                    }
                }
            }
            catch
            {
                // On an exception the method returns before the total is recalculated.
                return;
            }

            int printCount2 = 0;
            for (int indexi = 0; indexi < this.PrintingDocument.Pages.Count; ++indexi)
            {
                printCount2 += this.PrintingDocument.Pages[indexi].PrintNum;
            }
            this.PrintNum = printCount2;
        }

        private void GetTotalPrintNum()
        {
            // Sums PrintNum across all pages. With collation on, the sum is multiplied by the copy
            // count; for example, 4 + 4 pages with 2 copies give 16.
            int pageCountTotal = 0;
            for (int indexi = 0; indexi < this.PrintingDocument.Pages.Count; ++indexi)
            {
                pageCountTotal += this.PrintingDocument.Pages[indexi].PrintNum;
            }
            this.printNum = pageCountTotal;

            //collation ON(Default)
            if (this.customInfo.Collate)
            {
                this.printNum *= (int)this.ImmutabilityCopies;
            }
        }

        /// <summary>
        /// 印刷対象フレームごとの印刷ページ数を設定する
        /// </summary>
        private void SetValPrintNum()
        {
            // Preview totals are left untouched.
            if (this.PrintController.IsPreview)
                return;

            try
            {
                // Copies are divided out first. For example, printNum 12 with 3 copies gives 4,
                // and with 2 target pages each page gets 2.
                this.printNum /= (int)this.ImmutabilityCopies;

                //固定印刷フレームを出力数を1にする
                bool fixedAdjust = false;
                fixedAdjust = SetFixedFormPrintNum(fixedAdjust);    // 未使用

                int targetPageCount = this.GetTargetPageCount();
                int printNum = 0;
                if (targetPageCount != 0)
                {
                    printNum = this.printNum / targetPageCount;
                }

                // Unprinted pages get 0. Copies taken from records use the record sum, and all
                // other pages get the even share. Any exception, including a copy count of 0, is
                // ignored, which can leave only some pages updated.
                for (int i = 0; i < this.PrintingDocument.Pages.Count; ++i)
                {
                    if (!this.PrintingDocument.Pages[i].BPrint)
                    {
                        this.PrintingDocument.Pages[i].PrintNum = 0;
                    }
                    else if (customInfo.CopiesFromDBNum == true && this.SheetNumList != null && this.SheetNumList.Count > 0)
                    {
                        this.PrintingDocument.Pages[i].PrintNum = GetRecPrnTotal();
                    }
                    else if (this.SheetNumList != null && this.SheetNumList.Count > 0 && PrintCustomInfo.CopiesTemp.Count > 0)
                    {
                        this.PrintingDocument.Pages[i].PrintNum = GetRecPrnTotal();
                    }
                    else
                    {
                        this.PrintingDocument.Pages[i].PrintNum = printNum;
                    }
                }
            }
            catch
            {
            }
        }

        private bool SetFixedFormPrintNum(bool fixedAdjust)
        {
            // When fixed objects are not printed per record, unprinted pages get 0 and printed
            // pages without variables get 1. The result is true if any page was set to 1;
            // otherwise the flag passed in is returned.
            if (this.PrintCustomInfo.FixObjRecordPrint == false && this.PrintingDocument != null)
            {
                foreach (Page curPage in this.PrintingDocument.Pages)
                {
                    if (curPage.BPrint == false)
                    {
                        curPage.PrintNum = 0;
                        continue;
                    }

                    if (curPage.BVariableExist == false)
                    {
                        curPage.PrintNum = 1;
                        fixedAdjust = true;
                    }
                }
            }
            return fixedAdjust;
        }

        private int GetRecPrnTotal()
        {
            int sum = 0;
            // Sums the per-row sheet counts. With record selection on, only rows listed in
            // VariableIndexList count; for example, [2,3,1] with rows {0,2} gives 3.
            for (int i = 0; i < SheetNumList.Count; i++)
            {
                if (customInfo.RecordSelectCheckState == true)
                {
                    if (VariableIndexList != null && VariableIndexList.Contains(i))
                    {
                        sum = sum + (int)SheetNumList[i];
                    }
                }
                else
                {
                    sum = sum + (int)SheetNumList[i];
                }
            }

            return sum;
        }

        internal bool IsExistPrinter()
        {
            // Missing settings or an empty printer name count as an existing printer.
            if (this.PrintCustomInfo == null)
                return true;

            if (this.PrintCustomInfo.PrinterName == string.Empty)
                return true;

            // Compares against the names of the installed printers.
            return PrintDialogAction.GetInstalledPrinter().Contains(this.PrintCustomInfo.PrinterName);
        }
        internal bool IsExistPrinter(string printerName)
        {
            return PrintDialogAction.GetInstalledPrinter().Contains(printerName);
        }

        /// <summary>
        /// 枚数指定状態と、１行ごとの印刷枚数と、SP枚数揃え状態で、どの値で印刷するかを決定する
        /// </summary>
        /// <param name="sheetNumList">１行ごとの印刷枚数の配列</param>
        /// <param name="state">メソッドの結果</param>
        internal System.Collections.Generic.List<uint> MargeCopies(System.Collections.Generic.List<uint> sheetNumList, ref bool state, System.Collections.Generic.List<int> TempCopiesTemp)
        {
            // A null list with no temporary counts returns null with state false. A list that was
            // passed in is cleared and refilled in place, so the caller's list changes too.
            if (sheetNumList == null)
            {
                if (TempCopiesTemp.Count == 0)
                {
                    state = false;
                    return null;
                }
                else
                {
                    sheetNumList = new System.Collections.Generic.List<uint>();
                }
            }
            else
            {
                sheetNumList.Clear();
            }

            bool condition = true;

            // If every count is 0, or there are no counts at all, null is returned with state
            // true. For example, [0,0] gives null and [0,2] gives [0,2].
            for (int i = 0; i < TempCopiesTemp.Count; i++)
            {
                if (TempCopiesTemp[i] != 0)
                    condition = false;
                sheetNumList.Add((uint)TempCopiesTemp[i]);
            }
            if (condition == true)
            {
                sheetNumList = null;
            }
            state = true;
            return sheetNumList;
        }

        internal void SetPrintSide(CARD_FORM_SELECT printSide, bool virtualDuplicate)
        {
            // Virtual duplex prints one side at a time: page 0 for the front, page 1 for the back.
            // This needs at least two pages, and any other side value leaves BPrint unchanged.
            if (virtualDuplicate)
            {
                this.customInfo.BackPrintMsg = false;
                this.customInfo.CardFormSelectEnum = printSide;
                if (printSide == CARD_FORM_SELECT.FRONT)
                {
                    this.PrintingDocument.Pages[0].BPrint = true;
                    this.PrintingDocument.Pages[1].BPrint = false;
                }
                else if (printSide == CARD_FORM_SELECT.BACK)
                {
                    this.PrintingDocument.Pages[0].BPrint = false;
                    this.PrintingDocument.Pages[1].BPrint = true;
                }
            }
            else
            {
                // True duplex selects both sides and turns on the back-side message used by the
                // CARD_SE paths above.
                this.customInfo.BackPrintMsg = true;
                this.customInfo.CardFormSelectEnum = CARD_FORM_SELECT.DUPLEX;
            }
            this.customInfo.VirtualDuplicate = virtualDuplicate;
        }

        /// <summary>
        /// Normal means the regular cutter setting is active. SetBack means a form cut replaced it
        /// and it must be restored after the next drawn page.
        /// </summary>
        private enum CutState
        {
            Normal = 0,
            FormCut = 1,
            SetBack = 2
        }
    }
}
