using System.Collections.Generic;

namespace EvvoDex.Template.MacroWizard
{
    /// <summary>
    /// 文字列化マクロウィザード計算情報
    /// 日時計算マクロ（ADDYEARS ～ ADDSECONDS、DATEFORMAT）の内容を保持します。
    /// </summary>
    public class MacroWizardDaytimeCalcInfo
    {
        /// <summary>
        /// The text and the selection start and length describe which part of MacroText is being
        /// edited. Nothing in this class keeps them consistent with each other.
        /// </summary>
        private string macroText = string.Empty;
        private int macroTextSelStartIndex;
        private int macroTextSelLength;

        /// <summary>
        /// Both the base date-time and the amount to add default to direct input, with empty day,
        /// time and field strings.
        /// </summary>
        private DESIGNATED_METHOD baseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
        private string inputDirectDay = string.Empty;
        private string inputDirectTime = string.Empty;
        private string inputDbField = string.Empty;

        private DESIGNATED_METHOD daytimeFluctuationInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
        /// <summary>
        /// Both lists start empty rather than null. Their setters store whatever reference they are
        /// given without copying it or checking for null.
        /// </summary>
        private List<string> daytimeCalcList = new List<string>();
        private List<string> dbFluctuationField = new List<string>();

        /// <summary>
        /// All display options start off and the format starts empty, so no DATEFORMAT part is
        /// implied until OutputFormatFlag is set.
        /// </summary>
        private bool outputFormatFlag;
        private string outputFormat = string.Empty;
        private bool kanjiDisplay;
        private bool japaneseCalendarDisplay;
        private bool zeroAddDisplay;
        private bool timeNotationDisplay;

        /// <summary>
        /// 解析対象のマクロ文字列全体
        /// </summary>
        public string MacroText
        {
            get { return this.macroText; }
            set { this.macroText = value; }
        }

        /// <summary>
        /// マクロ文字列の選択開始位置
        /// </summary>
        public int MacroTextSelStartIndex
        {
            get { return this.macroTextSelStartIndex; }
            set { this.macroTextSelStartIndex = value; }
        }

        /// <summary>
        /// マクロ文字列の選択文字数
        /// </summary>
        public int MacroTextSelLength
        {
            get { return this.macroTextSelLength; }
            set { this.macroTextSelLength = value; }
        }

        /// <summary>
        /// 基準日時の指定方法
        /// </summary>
        public DESIGNATED_METHOD BaseDaytimeInputKind
        {
            get { return this.baseDaytimeInputKind; }
            set { this.baseDaytimeInputKind = value; }
        }

        /// <summary>
        /// 基準日時（直接入力）の日付
        /// </summary>
        public string InputDirectDay
        {
            get { return this.inputDirectDay; }
            set { this.inputDirectDay = value; }
        }

        /// <summary>
        /// 基準日時（直接入力）の時刻
        /// </summary>
        public string InputDirectTime
        {
            get { return this.inputDirectTime; }
            set { this.inputDirectTime = value; }
        }

        /// <summary>
        /// 基準日時（データベース入力）のフィールド名
        /// </summary>
        public string InputDbField
        {
            get { return this.inputDbField; }
            set { this.inputDbField = value; }
        }

        /// <summary>
        /// 加減算値の指定方法
        /// </summary>
        public DESIGNATED_METHOD DaytimeFluctuationInputKind
        {
            get { return this.daytimeFluctuationInputKind; }
            set { this.daytimeFluctuationInputKind = value; }
        }

        /// <summary>
        /// 計算リスト（"直接 +12 月"、"ＤＢ  フィールド 年" の形の文字列）
        /// </summary>
        public List<string> DaytimeCalcList
        {
            get { return this.daytimeCalcList; }
            // The caller's list is kept as is, so later changes to it are seen here too.
            set { this.daytimeCalcList = value; }
        }

        /// <summary>
        /// 加減算値に使われたフィールド名
        /// </summary>
        public List<string> DbFluctuationField
        {
            get { return this.dbFluctuationField; }
            // Stores the given list itself, like DaytimeCalcList.
            set { this.dbFluctuationField = value; }
        }

        /// <summary>
        /// 表示書式（DATEFORMAT）を付けるか
        /// </summary>
        public bool OutputFormatFlag
        {
            get { return this.outputFormatFlag; }
            set { this.outputFormatFlag = value; }
        }

        /// <summary>
        /// 表示書式
        /// </summary>
        public string OutputFormat
        {
            get { return this.outputFormat; }
            set { this.outputFormat = value; }
        }

        /// <summary>
        /// 漢字表示
        /// </summary>
        public bool KanjiDisplay
        {
            get { return this.kanjiDisplay; }
            set { this.kanjiDisplay = value; }
        }

        /// <summary>
        /// 和暦表示
        /// </summary>
        public bool JapaneseCalendarDisplay
        {
            get { return this.japaneseCalendarDisplay; }
            set { this.japaneseCalendarDisplay = value; }
        }

        /// <summary>
        /// ゼロ付加表示
        /// </summary>
        public bool ZeroAddDisplay
        {
            get { return this.zeroAddDisplay; }
            set { this.zeroAddDisplay = value; }
        }

        /// <summary>
        /// 24時間表記
        /// </summary>
        public bool TimeNotationDisplay
        {
            get { return this.timeNotationDisplay; }
            set { this.timeNotationDisplay = value; }
        }
    }
}
