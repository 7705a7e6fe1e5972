using System;
using System.Collections.Generic;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷ページを帳票ごと、レコードごとに並べて渡す印刷ユニットです。
    /// </summary>
    public class PrintPageManager
    {
        /// <summary>
        /// 印刷中の帳票
        /// </summary>
        public class FormInfo
        {
            /// <summary>帳票の位置</summary>
            public int Id { get; set; }

            /// <summary>帳票の名前</summary>
            public string Name { get; set; } = string.Empty;
        }

        /// <summary>
        /// すべての部数を印刷し終えた
        /// </summary>
        public bool CopiesEnd { get; set; }

        /// <summary>
        /// 帳票ごとの順番で印刷中の帳票の位置
        /// </summary>
        public int FormID { get; set; }

        /// <summary>
        /// レコードごとの順番で印刷中の帳票の位置
        /// </summary>
        public int RecPrnFormID { get; set; }

        /// <summary>
        /// 印刷済みのページ数
        /// </summary>
        public int PrintedPageCount { get; set; }

        /// <summary>
        /// 印刷中の帳票
        /// </summary>
        public FormInfo NowForm { get; set; } = new FormInfo();

        /// <summary>
        /// 帳票ごとのレコードの位置（連続印刷）
        /// </summary>
        public List<int> FormRecords { get; set; } = new List<int>();

        /// <summary>印刷を待つページ</summary>
        private readonly List<PrintPage> pages = new List<PrintPage>();

        /// <summary>次に渡すページの位置</summary>
        private int position;

        /// <summary>帳票ごとの印刷済みページ数</summary>
        private readonly Dictionary<int, int> formPrinted = new Dictionary<int, int>();

        /// <summary>帳票ごとの全ページ数</summary>
        private readonly Dictionary<int, int> formTotal = new Dictionary<int, int>();

        /// <summary>
        /// 待っているページと数をすべて消します。
        /// </summary>
        public void Clear()
        {
            // Clear leaves FormRecords, NowForm, FormID and RecPrnFormID unchanged.
            this.pages.Clear();
            this.position = 0;
            this.formPrinted.Clear();
            this.formTotal.Clear();
            this.PrintedPageCount = 0;
            this.CopiesEnd = false;
        }

        /// <summary>
        /// 印刷するページを最後に足します。
        /// </summary>
        public void AddPage(PrintPage page)
        {
            // Null pages are ignored and are not counted toward any form.
            if (page == null)
            {
                return;
            }
            this.pages.Add(page);
            int total;
            // TryGetValue leaves total at 0 for a new form, so that form's first page stores 1.
            this.formTotal.TryGetValue(page.FormID, out total);
            this.formTotal[page.FormID] = total + 1;
        }

        /// <summary>
        /// 次に印刷するページを取り出します。帳票の切り替わりとカットの要否を返します。
        /// </summary>
        public PrintPage GetPage(ref bool formBreak, ref bool formCut)
        {
            // Past the end, CopiesEnd is set, both flags are cleared and null is returned.
            if (this.position >= this.pages.Count)
            {
                this.CopiesEnd = true;
                formBreak = false;
                formCut = false;
                return null;
            }
            PrintPage page = this.pages[this.position];
            // A break is reported for the first page and whenever the form changes. Example: form
            // IDs 0,0,1 give breaks on the first and third pages.
            formBreak = this.position == 0 || this.pages[this.position - 1].FormID != page.FormID;
            formCut = page.CutSetting;
            this.position++;
            this.FormID = page.FormID;
            this.RecPrnFormID = page.FormID;
            // NowForm is also replaced when RegistFormPPMgr has pointed it at a different form.
            if (formBreak || this.NowForm.Id != page.FormID)
            {
                this.NowForm = new FormInfo { Id = page.FormID, Name = page.PrintTargetPage == null ? string.Empty : page.PrintTargetPage.Name };
            }
            int printed;
            this.formPrinted.TryGetValue(page.FormID, out printed);
            this.formPrinted[page.FormID] = printed + 1;
            this.PrintedPageCount++;
            page.PrintedCount++;
            // CopiesEnd turns true as soon as the last page is handed out, not on the call after
            // it.
            this.CopiesEnd = this.position >= this.pages.Count;
            return page;
        }

        /// <summary>
        /// 印刷中のページを何部印刷したか
        /// </summary>
        public int GetNowPrintedCount()
        {
            // Position 0 means no page has been handed out yet.
            if (this.position == 0 || this.position > this.pages.Count)
            {
                return 0;
            }
            return this.pages[this.position - 1].PrintedCount;
        }

        /// <summary>
        /// 印刷中の帳票を何ページ印刷したか
        /// </summary>
        public int GetNowFormPrinted()
        {
            int printed;
            this.formPrinted.TryGetValue(this.NowForm.Id, out printed);
            return printed;
        }

        /// <summary>
        /// すべてのページを印刷したか
        /// </summary>
        public bool CheckTotalPagePrinted()
        {
            return this.position >= this.pages.Count;
        }

        /// <summary>
        /// 帳票の印刷が終わったか
        /// </summary>
        public bool IsPrintFinishedForm(int formIndex)
        {
            int total, printed;
            this.formTotal.TryGetValue(formIndex, out total);
            this.formPrinted.TryGetValue(formIndex, out printed);
            // A form with no added pages has total 0, so it counts as finished.
            return printed >= total;
        }

        /// <summary>
        /// 帳票を印刷ユニットに登録します。
        /// </summary>
        public void RegistFormPPMgr(int formIndex, string formName, int formRecordNo)
        {
            if (this.NowForm.Id != formIndex || this.NowForm.Name != formName)
            {
                this.NowForm = new FormInfo { Id = formIndex, Name = formName ?? string.Empty };
            }
            // An existing total from AddPage is never reset here.
            if (!this.formTotal.ContainsKey(formIndex))
            {
                this.formTotal[formIndex] = 0;
            }
            // FormRecords is padded with zeros up to formIndex. Example: with Count 2 and
            // formIndex 4, three zeros are added. A negative formIndex makes the indexing below
            // throw.
            while (this.FormRecords.Count <= formIndex)
            {
                this.FormRecords.Add(0);
            }
            // Only the highest record number seen for each form is kept.
            if (formRecordNo > this.FormRecords[formIndex])
            {
                this.FormRecords[formIndex] = formRecordNo;
            }
        }
    }
}
