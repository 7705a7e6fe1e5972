/*
 * Two data holders for printing pages. PrintPage carries one page's print state: the Page to draw,
 * frame and number indexes, field names and data, cut flags, and counters for record-order
 * printing. PrintPageInfo carries a similar set of per-page values plus lists of record indexes
 * and copy counts. Only PrintPage holds logic beyond storage: its DoPrint and PrintNeedCount
 * setters update related flags, and CopiesChangeInitialize resets the counters for another copy
 * run from the values saved in OneCopyDo and OneCopyPrintedCount.
 */
using System.Collections;
using System.Collections.Generic;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;

using EvvoDex.Template.Printing;

namespace EvvoDex.Template
{
    /// <summary>
    /// 指定されたページを印刷するための設定を保持するクラス
    /// </summary>
    public class PrintPage
    {
        #region メンバ変数

        /// <summary>
        /// 印刷対象ページのフォームのパス
        /// </summary>
        private Page printTargetPage;

        /// <summary>
        /// 貼り付け対象の90度回転しての位置を保持しているフラグ
        /// </summary>
        private int labelPos;

        /// <summary>
        /// 帳票部紙のフレームのIndex(枠有り用紙の場合)
        /// </summary>
        private int baseFramePageIndex;

        /// <summary>
        /// 印刷位置数字のIndex(枠有り用紙の場合)
        /// </summary>
        private int baseNumberPageIndex;

        /// <summary>
        /// ディテールの行数(次のページの出力行開始位置を算出用)
        /// </summary>
        private int dataCount;

        /// <summary>
        /// フレームに記入する情報　列名
        /// </summary>
        private ArrayList fieldNames;

        /// <summary>
        /// フレームに記入する情報　データ
        /// </summary>
        private ArrayList fieldDatas;

        /// <summary>
        /// 印刷オプション
        /// </summary>
        private PrintOption printOption;

        /// <summary>
        /// ページ毎の印刷制御フラグ
        /// </summary>
        private bool doPrint = true;

        /// <summary>
        /// フォームのID
        /// </summary>
        private int formID;

        /// <summary>
        /// 00/00/00 レコード順序かどうかのフラグ
        /// </summary>
        private bool recordIndexPrint;

        /// <summary>
        /// 印刷枚数
        /// </summary>
        private int printNeedCount;

        /// <summary>
        /// 00/00/00 現在レコード順序番号
        /// </summary>
        private int listIndex;

        /// <summary>
        /// 00/00/00 印刷済み数
        /// </summary>
        private int printedCount;

        /// <summary>
        /// 00/00/00 一回分の印刷枚数
        /// </summary>
        private int oneCopyPrintedCount;

        /// <summary>
        /// 00/09/00 部数変更時の次の印刷枚数
        /// </summary>
        private bool oneCopyDo;

        /// <summary>
        /// カット条件と矢印が矛盾するフレームの設定フラグ
        /// </summary>
        private bool cutSetting;

        /// <summary>
        /// カット条件と矢印が一致しているかのカットの候補フラグ
        /// </summary>
        private bool cutCandidate;

        /// <summary>
        /// ディテールの最終行かどうかのエンドフラグ
        /// </summary>        
        private bool end;

        /// <summary>
        /// 切り替えタイル指定時に使用するカットタイプ
        /// </summary>
        private CUT_TYPE cutType;

        #endregion

        #region v2.2 カット対応追加(プロパティ等)

        /// <summary>
        /// 00/00/00 カット条件と矢印が矛盾するフレームの設定フラグ
        /// </summary>
        public bool CutSetting
        {
            // Plain storage; nothing in this class reads or changes the flag.
            get { return this.cutSetting; }
            set { this.cutSetting = value; }
        }

        /// <summary>
        /// 00/00/00 カットの候補フラグ
        /// </summary>
        public bool CutCandidate
        {
            get { return this.cutCandidate; }
            set { this.cutCandidate = value; }
        }
        #endregion Property
        #region v2.2.1

        /// <summary>
        /// ディテールの最終行かどうかのエンドフラグ
        /// </summary>        
        public bool End
        {
            // Starts false and is cleared again by CopiesChangeInitialize.
            get { return this.end; }
            set { this.end = value; }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 印刷対象ページのフォームのパス
        /// </summary>
        public Page PrintTargetPage
        {
            // Starts null until a caller assigns the page.
            get { return this.printTargetPage; }
            set { this.printTargetPage = value; }
        }

        /// <summary>
        /// ページ毎の印刷制御フラグ
        /// </summary>
        public bool DoPrint
        {
            get { return this.doPrint; }
            set
            {
                // Setting true also sets OneCopyDo, so a page turned on stays marked for the next
                // copy run; setting false leaves OneCopyDo unchanged.
                this.doPrint = value;
                if (doPrint)
                {
                    this.OneCopyDo = doPrint;
                }
            }
        }

        /// <summary>
        /// 貼り付け対象の90度回転しての位置を保持する
        /// </summary>
        public int LabelPos
        {
            // Starts at 0, whereas PrintPageInfo.LabelPosition starts at -1.
            get { return this.labelPos; }
            set { this.labelPos = value; }
        }

        /// <summary>
        /// 帳票部紙のフレームのIndex(枠有り用紙の場合)
        /// </summary>
        public int BaseFramePageIndex
        {
            get { return this.baseFramePageIndex; }
            set { this.baseFramePageIndex = value; }
        }

        /// <summary>
        /// 印刷位置数字のIndex(枠有り用紙の場合)
        /// </summary>
        public int BaseNumberPageIndex
        {
            get { return this.baseNumberPageIndex; }
            set { this.baseNumberPageIndex = value; }
        }

        /// <summary>
        /// ディテールの行数(次のページの出力行開始位置を算出用)
        /// </summary>
        public int DataCount
        {
            get { return this.dataCount; }
            set { this.dataCount = value; }
        }

        /// <summary>
        /// フレームに記入する情報　列名
        /// </summary>
        public ArrayList FieldNames
        {
            // Starts null; the getter hands out the stored ArrayList itself, so changes by a
            // caller are seen by every holder of this object.
            get { return this.fieldNames; }
            set { fieldNames = value; }
        }

        /// <summary>
        /// フレームに記入する情報　データ
        /// </summary>
        public ArrayList FieldDatas
        {
            // Starts null and is shared by reference in the same way as FieldNames.
            get { return this.fieldDatas; }
            set { this.fieldDatas = value; }
        }

        /// <summary>
        /// 印刷オプション
        /// </summary>
        public PrintOption PrintOption
        {
            get { return this.printOption; }
            set { this.printOption = value; }
        }

        /// <summary>
        /// フォームのID
        /// </summary>
        public int FormID
        {
            get { return this.formID; }
            set { this.formID = value; }
        }

        /// <summary>
        /// 印刷枚数
        /// </summary>
        public int PrintNeedCount
        {
            get { return this.printNeedCount; }
            set
            {
                // A count of zero turns DoPrint off through its setter; any other value leaves
                // DoPrint as it is, so assigning a positive count does not turn a page back on.
                this.printNeedCount = value;
                if (this.printNeedCount == 0)
                {
                    this.DoPrint = false;
                }
            }
        }

        /// <summary>
        /// 00/00/00 現在レコード順序かどうかのフラグ
        /// </summary>
        public bool RecordIndexPrint
        {
            get { return this.recordIndexPrint; }
            set { this.recordIndexPrint = value; }
        }

        /// <summary>
        /// 00/00/00 現在レコード順序番号
        /// </summary>
        public int ListIndex
        {
            // Plain storage; no member of this class changes it.
            get { return this.listIndex; }
            set { this.listIndex = value; }
        }

        /// <summary>
        /// 00/00/00 印刷済みの数
        /// </summary>
        public int PrintedCount
        {
            // Not reset by CopiesChangeInitialize, so it keeps counting across copy runs unless a
            // caller clears it.
            get { return this.printedCount; }
            set { this.printedCount = value; }
        }

        /// <summary>
        /// 00/00/00 一回分の印刷する枚数
        /// </summary>
        public int OneCopyPrintedCount
        {
            // CopiesChangeInitialize copies this value into the need count and then sets it to 0.
            get { return this.oneCopyPrintedCount; }
            set { this.oneCopyPrintedCount = value; }
        }

        /// <summary>
        /// 00/00/00 部数変更のとき次の印刷枚数に使うフラグ
        /// </summary>
        public bool OneCopyDo
        {
            // Set true whenever DoPrint is set true, and read by CopiesChangeInitialize to restore
            // DoPrint.
            get { return this.oneCopyDo; }
            set { this.oneCopyDo = value; }
        }

        /// <summary>
        /// 切り替えタイル指定時に使用するカットタイプ
        /// </summary>
        public CUT_TYPE CutType
        {
            // Plain storage with the enum's default value until assigned.
            get { return this.cutType; }
            set { this.cutType = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Prepares the page for the next copy run: DoPrint comes from OneCopyDo, End is cleared,
        /// and the need count comes from OneCopyPrintedCount, which is then zeroed. Example:
        /// OneCopyDo true and OneCopyPrintedCount 4 give DoPrint true, PrintNeedCount 4 and
        /// OneCopyPrintedCount 0.
        /// </summary>
        internal void CopiesChangeInitialize()
        {
            // Goes through the DoPrint setter; when OneCopyDo is true the setter writes that same
            // value back to OneCopyDo.
            this.DoPrint = this.OneCopyDo;
            this.End = false;
            // Writes the field directly, skipping the PrintNeedCount setter, so a zero count does
            // not turn DoPrint off here.
            this.printNeedCount = this.OneCopyPrintedCount;
            this.OneCopyPrintedCount = 0;
        }

        #endregion
    }


    /// <summary>
    /// Stores per-page print values with no logic in any accessor; LabelPosition starts at -1,
    /// DoPrint at true, and the option, field and record lists start null.
    /// </summary>
    public class PrintPageInfo
    {
        #region メンバ

        /// <summary>
        /// 印刷対象ページのフォームのパス
        /// </summary>
        private Page formPage;

        /// <summary>
        /// 貼り付け対象の90度回転しての位置を保持しているフラグ
        /// </summary>
        private int labelPosition = -1;

        /// <summary>
        /// ディテールの行数(次のページの出力行開始位置を算出用)
        /// </summary>
        private int dfCount;

        /// <summary>
        /// ページ毎の印刷制御フラグ
        /// </summary>
        private bool doPrint = true;

        /// <summary>
        /// 帳票部紙のフレームのIndex(枠有り用紙の場合)
        /// </summary>
        private int frameIndex;

        /// <summary>
        /// 印刷位置数字のIndex(枠有り用紙の場合)
        /// </summary>
        private int numberIndex;

        /// <summary>
        /// 印刷オプション
        /// </summary>
        private PrintOption option;

        /// <summary>
        /// フレームに記入する情報　列名
        /// </summary>
        private ArrayList fieldNames;

        /// <summary>
        /// フレームに記入する情報　データ
        /// </summary>
        private ArrayList fieldDatas;

        /// <summary>
        /// 00/00/00 印刷対象の部数リスト
        /// </summary>
        private List<uint> recordCopiesList;

        /// <summary>
        /// 00/00/00 印刷対象のみのindex
        /// </summary>
        private List<int> recordIndexList;

        /// <summary>
        /// 00/00/00 連番フラグ
        /// </summary>
        private bool recordNumPrint;

        /// <summary>
        /// レコード順序かどうかのフラグ
        /// </summary>
        private bool recordIndexPrint;

        /// <summary>
        /// 印刷済み数
        /// </summary>
        private int printedCount;

        #endregion Memper

        #region プロパティ

        /// <summary>
        /// 印刷済みの数
        /// </summary>
        public int PrintedCount
        {
            get
            {
                return printedCount;
            }
            set
            {
                // Plain storage; this class never changes the value itself.
                printedCount = value;
            }
        }

        /// <summary>
        /// ページ毎の印刷制御フラグ
        /// </summary>
        public bool DoPrint
        {
            // Defaults to true; unlike PrintPage.DoPrint, setting it changes no other flag.
            get { return this.doPrint; }
            set { this.doPrint = value; }
        }

        /// <summary>
        /// ディテールの行数(次のページの出力行開始位置を算出用)
        /// </summary>
        public int DfCount
        {
            // Plain storage of the detail row count, starting at 0.
            get { return this.dfCount; }
            set { this.dfCount = value; }
        }

        #region 印刷項目追加

        /// <summary>
        /// 00/02/29 レコード順序かどうかのフラグ
        /// </summary>
        public bool RecordIndexPrint
        {
            // Starts false until a caller sets it.
            get { return this.recordIndexPrint; }
            set { this.recordIndexPrint = value; }
        }

        #endregion

        #region v2.2 連番印刷オプション有効化

        /// <summary>
        /// 00/00/00 連番フラグ取得
        /// </summary>
        public bool RecordNumPrint
        {
            // Starts false until a caller sets it.
            get { return this.recordNumPrint; }
            set { this.recordNumPrint = value; }
        }

        /// <summary>
        /// 00/00/00 印刷対象indexリスト
        /// </summary>
        public List<int> RecordIndexList
        {
            // Starts null; the getter returns the stored list itself, so callers that change it
            // change this object's list.
            get { return this.recordIndexList; }
            set { this.recordIndexList = value; }
        }

        /// <summary>
        /// 00/00/00 印刷対象の部数リスト
        /// </summary>
        public List<uint> RecordCopiesList
        {
            // Starts null and is shared by reference in the same way as RecordIndexList.
            get { return this.recordCopiesList; }
            set { this.recordCopiesList = value; }
        }

        #endregion Property

        /// <summary>
        /// フレームに記入する情報　データ
        /// </summary>
        public ArrayList FieldDatas
        {
            get { return this.fieldDatas; }
            set { this.fieldDatas = value; }
        }

        /// <summary>
        /// フレームに記入する情報　列名
        /// </summary>
        public ArrayList FieldNames
        {
            get { return this.fieldNames; }
            set { fieldNames = value; }
        }


        /// <summary>
        /// 印刷オプション
        /// </summary>
        public PrintOption Option
        {
            // Starts null until a caller assigns an option.
            get { return this.option; }
            set { this.option = value; }
        }

        /// <summary>
        /// 印刷位置数字のIndex(枠有り用紙の場合)
        /// </summary>
        public int NumberIndex
        {
            get { return this.numberIndex; }
            set { this.numberIndex = value; }
        }

        /// <summary>
        /// 帳票部紙のフレームのIndex(枠有り用紙の場合)
        /// </summary>
        public int FrameIndex
        {
            get { return this.frameIndex; }
            set { this.frameIndex = value; }
        }

        /// <summary>
        /// 貼り付け対象の90度回転しての位置を保持する
        /// </summary>
        public int LabelPosition
        {
            // Starts at -1, whereas PrintPage.LabelPos starts at 0.
            get { return labelPosition; }
            set { this.labelPosition = value; }
        }

        /// <summary>
        /// 印刷対象ページのフォームのパス
        /// </summary>
        public Page FormPage
        {
            // Starts null until a caller assigns the page.
            get { return this.formPage; }
            set { this.formPage = value; }
        }

        #endregion
    }
}
