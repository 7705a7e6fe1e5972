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

        /// <summary>
        /// 次に印刷するページを取り出します。帳票の切り替わりとカットの要否を返します。
        /// </summary>
        public PrintPage GetPage(ref bool formBreak, ref bool formCut)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 印刷中のページを何部印刷したか
        /// </summary>
        public int GetNowPrintedCount()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 印刷中の帳票を何ページ印刷したか
        /// </summary>
        public int GetNowFormPrinted()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// すべてのページを印刷したか
        /// </summary>
        public bool CheckTotalPagePrinted()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 帳票の印刷が終わったか
        /// </summary>
        public bool IsPrintFinishedForm(int formIndex)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 帳票を印刷ユニットに登録します。
        /// </summary>
        public void RegistFormPPMgr(int formIndex, string formName, int formRecordNo)
        {
            throw new NotImplementedException();
        }
    }
}
