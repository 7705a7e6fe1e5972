/*
 * Converts in both directions between a list of date and time calculation steps, held in a shared
 * MacroWizardDaytimeCalcInfo, and nested macro text such as ADDDAYS( ADDMONTHS( FLD( "X" ), 1 ), 2
 * ). CalculateListToMacro builds the text from the list, starting from a base date that is either
 * a DB field or a direct literal. It nests each step's ADD call around the previous result, then
 * optionally wraps the whole in DATEFORMAT. MacroToDaytimeCalcInfo goes the other way: it parses
 * the selected part of MacroText for the base date, the DATEFORMAT wrapper and each ADD step, and
 * writes them back into the same info object. Failures are reported as false; the parsing paths
 * catch exceptions rather than letting them escape.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace EvvoDex.Template.MacroWizard
{
    /// <summary>
    /// 文字列化マクロウィザードマクロ文字列変換クラス
    /// </summary>
    public class MacroWizardConvertMacroString
    {
        /// <summary>
        /// ADDYEARSマクロ文字列
        /// </summary>
        private readonly string ADDYEARS_MACRO_STRING = "ADDYEARS";

        /// <summary>
        /// ADDMONTHSマクロ文字列
        /// </summary>
        private readonly string ADDMONTHS_MACRO_STRING = "ADDMONTHS";

        /// <summary>
        /// ADDDAYSマクロ文字列
        /// </summary>
        private readonly string ADDDAYS_MACRO_STRING = "ADDDAYS";

        /// <summary>
        /// ADDHOURSマクロ文字列
        /// </summary>
        private readonly string ADDHOURS_MACRO_STRING = "ADDHOURS";

        /// <summary>
        /// ADDMINUTESマクロ文字列
        /// </summary>
        private readonly string ADDMINUTES_MACRO_STRING = "ADDMINUTES";

        /// <summary>
        /// ADDSECONDSマクロ文字列
        /// </summary>
        private readonly string ADDSECONDS_MACRO_STRING = "ADDSECONDS";

        /// <summary>
        /// DATEFORMATマクロ文字列
        /// </summary>
        private readonly string DATEFORMAT_MACRO_STRING = "DATEFORMAT";

        /// <summary>
        /// FLDマクロ文字列
        /// </summary>
        private readonly string FLD_MACRO_STRING = "FLD";

        /// <summary>
        /// 文字列化マクロウィザード計算情報
        /// </summary>
        private MacroWizardDaytimeCalcInfo fDaytimeCalcInfo;

        /// <summary>
        /// 1行データコレクション
        /// </summary>
        private List<string> oneLineData;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="daytimeCalcInfo">文字列化マクロウィザード計算情報</param>
        public MacroWizardConvertMacroString(MacroWizardDaytimeCalcInfo daytimeCalcInfo)
        {
            // The info object is kept in a field; every conversion reads its inputs from it and
            // the parse methods write their results back into it, so callers read the outcome from
            // this same instance.
            this.fDaytimeCalcInfo = daytimeCalcInfo;
        }

        /// <summary>
        /// 1行データコレクション
        /// </summary>
        public List<string> OneLineData
        {
            get
            {
                // Read only by MacroToCheckStr, where an empty versus non-empty collection decides
                // the default base kind.
                return this.oneLineData;
            }
            set
            {
                // Must be assigned before MacroToCheckStr reaches its empty-selection branch,
                // because Count is read there without a null check.
                this.oneLineData = value;
            }
        }

        /// <summary>
        /// リスト化された文字列をマクロ形式に変換
        /// </summary>
        /// <param name="macroString">変換結果格納文字列</param>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        public bool CalculateListToMacro( ref string macroString )
        {
            // Any exception thrown while building, for example by Substring on a malformed list
            // entry, becomes a false result instead of propagating.
            try
            {
                // Only the first step receives the base date as its first argument; each later
                // step receives the whole macro built so far, which produces the nesting. Example:
                // with DB field "X" and the list ["直接 +1 月", "直接 +2 日"], the first pass gives
                // ADDMONTHS( FLD( "X" ), 1 ) and the second gives ADDDAYS( ADDMONTHS( FLD( "X" ),
                // 1 ), 2 ).
                bool fFirstFlg = true;
                // Starts as null; in C#, += on a null string concatenates as if it were empty.
                string firstArg = null;
                // With an empty DaytimeCalcList the loop never runs, so macroString keeps whatever
                // the caller passed in, and DATEFORMAT may still wrap that value.
                foreach ( string calcString in this.fDaytimeCalcInfo.DaytimeCalcList )
                {
                    if ( fFirstFlg == true )
                    {
                        // A DB base becomes FLD( "field" ); a direct base becomes one quoted
                        // literal with day and time joined by a single space, which
                        // AnalyzeBaseDaytime later splits on that space.
                        if ( this.fDaytimeCalcInfo.BaseDaytimeInputKind == DESIGNATED_METHOD.DB_INPUT )
                        {
                            firstArg += "FLD( \"";
                            firstArg += this.fDaytimeCalcInfo.InputDbField;
                            firstArg += "\" )";
                        }
                        else
                        {
                            firstArg += "\"";
                            firstArg += this.fDaytimeCalcInfo.InputDirectDay;
                            firstArg += " ";
                            firstArg += this.fDaytimeCalcInfo.InputDirectTime;
                            firstArg += "\"";
                        }
                        fFirstFlg = false;
                    }
                    else
                    {
                        // At this point macroString holds the previous step's complete output.
                        firstArg = macroString;
                    }
                    if ( !CalculateStringToMacro( calcString, firstArg, ref macroString ) )
                    {
                        return false;
                    }
                }
                // When the flag is set, the entire nested ADD expression becomes the first
                // argument of DATEFORMAT.
                if ( this.fDaytimeCalcInfo.OutputFormatFlag == true )
                {
                    if ( !FormingMacroString( ref macroString ) )
                    {
                        return false;
                    }
                }
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 計算式文字列をマクロ文字列に変換
        /// </summary>
        /// <param name="calculateString">変換対象文字列</param>
        /// <param name="firstArg">第1引数文字列</param>
        /// <param name="macroString">変換結果格納文字列</param>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        private bool CalculateStringToMacro( string calculateString,
                                            string firstArg,
                                            ref string macroString )
        {
            try
            {
                string unit = null;

                // The unit is the last character of the list entry; an empty entry makes Substring
                // throw, which the catch turns into false.
                unit = calculateString.Substring( calculateString.Length - 1, 1 );

                if ( unit == "年" )
                {
                    macroString = ADDYEARS_MACRO_STRING + "( ";
                }
                else if ( unit == "月" )
                {
                    macroString = ADDMONTHS_MACRO_STRING + "( ";
                }
                else if ( unit == "日" )
                {
                    macroString = ADDDAYS_MACRO_STRING + "( ";
                }
                else if ( unit == "時" )
                {
                    macroString = ADDHOURS_MACRO_STRING + "( ";
                }
                else if ( unit == "分" )
                {
                    macroString = ADDMINUTES_MACRO_STRING + "( ";
                }
                else if ( unit == "秒" )
                {
                    macroString = ADDSECONDS_MACRO_STRING + "( ";
                }
                else
                {
                    return false;
                }

                macroString += firstArg;
                macroString += ", ";

                // Entries must follow the fixed layouts built by AnalyzeDaytimeMacroString. A
                // direct entry is "直接 +N U": a two-character marker, a space, a sign, the value, a
                // space and the unit. A DB entry is "ＤＢ  field U": a two-character marker, two
                // spaces, the field, a space and the unit. Reading from index 4 for Length-6
                // characters skips the four leading characters and drops the trailing space and
                // unit. For example, "ＤＢ  F 日" yields F.
                if ( calculateString.Substring( 0, 2 ) == "直接" )
                {
                    // Index 3 holds the sign. A half- or full-width minus is emitted as "-", while
                    // a plus is simply dropped because the value is read from index 4. For
                    // example, "直接 -3 日" produces ", -3 )".
                    unit = calculateString.Substring( 3, 1 );

                    if ( unit == "-" || unit == "－" )
                    {
                        macroString += "-";
                    }

                    macroString += calculateString.Substring( 4, calculateString.Length - 6 );
                }
                else
                {
                    macroString += "FLD( \"";

                    unit = calculateString.Substring( 4, calculateString.Length - 6 );

                    macroString += unit;
                    macroString += "\" )";
                }

                // Closes the ADD call opened at the start of this method.
                macroString += " )";
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// DATEFORMAT書式マクロ文字列構築関数
        /// </summary>
        /// <param name="macroString">変換結果格納文字列</param>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        private bool FormingMacroString( ref string macroString )
        {
            try
            {
                // The existing expression becomes DATEFORMAT's first argument and the format
                // string its second. The third argument is 1 when Japanese era display is on and 0
                // otherwise. Example: ADDDAYS( FLD( "X" ), 1 ) with format yyyy/MM/dd becomes
                // DATEFORMAT( ADDDAYS( FLD( "X" ), 1 ), "yyyy/MM/dd", 0 ).
                string clacMacroString = macroString; // 計算式マクロ格納
                macroString = DATEFORMAT_MACRO_STRING + "( ";
                macroString += clacMacroString;
                macroString += ", \"";

                if ( this.fDaytimeCalcInfo.JapaneseCalendarDisplay )
                {
                    // "和暦" in the format is replaced by "g"; on the reverse path,
                    // AnalyzeDataFormatString turns JapaneseCalendarDisplay back on whenever the
                    // format contains "g".
                    macroString += this.fDaytimeCalcInfo.OutputFormat.Replace( "和暦", "g" );
                    macroString += "\", 1 )";
                }
                else
                {
                    macroString += this.fDaytimeCalcInfo.OutputFormat;
                    macroString += "\", 0 )";
                }
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// マクロ内容存在チェック処理
        /// </summary>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        public bool MacroToCheckStr()
        {
            // A zero-length selection means there is no macro to analyze. The fluctuation kind is
            // then reset to direct, the base kind becomes DB if OneLineData has entries and direct
            // otherwise, and false is returned. Nothing here is wrapped in try, so
            // MacroTextSelStartIndex must lie within MacroText or Substring throws to the caller.
            if ( this.fDaytimeCalcInfo.MacroText.Substring( this.fDaytimeCalcInfo.MacroTextSelStartIndex, this.fDaytimeCalcInfo.MacroTextSelLength ) == ""
                && this.fDaytimeCalcInfo.MacroTextSelLength == 0 )
            {
                this.fDaytimeCalcInfo.DaytimeFluctuationInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                if ( this.OneLineData.Count == 0 )
                {
                    this.fDaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                }
                else
                {
                    this.fDaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DB_INPUT;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 時間計算マクロを計算情報に変換
        /// </summary>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        public bool MacroToDaytimeCalcInfo()
        {
            try
            {
                // With no selection and the caret at 0, the whole MacroText is used and SelLength
                // is set to its length. This matters because each analyzer below returns early,
                // parsing nothing, when start and length are both 0. An empty MacroText keeps the
                // length at 0, so all three skip.
                string macroString = this.fDaytimeCalcInfo.MacroText.Substring( this.fDaytimeCalcInfo.MacroTextSelStartIndex,
                                                                                    this.fDaytimeCalcInfo.MacroTextSelLength );
                if ( macroString == ""
                    && this.fDaytimeCalcInfo.MacroTextSelStartIndex == 0
                    && this.fDaytimeCalcInfo.MacroTextSelLength == 0 )
                {
                    macroString = this.fDaytimeCalcInfo.MacroText;
                    this.fDaytimeCalcInfo.MacroTextSelLength = fDaytimeCalcInfo.MacroText.Length;
                }
                // Converts full-width characters to half-width, so that full-width letters,
                // digits, parentheses, commas and quotes match the ASCII searches that follow.
                macroString = Strings.StrConv( macroString, VbStrConv.Narrow, 0 );

                // Order matters. AnalyzeBaseDaytime works on its own copy of the text.
                // AnalyzeDateFormatMacro, through ref, strips the DATEFORMAT wrapper and its
                // format arguments, so AnalyzeDaytimeMacroString sees only the nested ADD
                // expression.
                if ( !AnalyzeBaseDaytime( macroString ) )
                {
                    return false;
                }

                if ( !AnalyzeDateFormatMacro( ref macroString ) )
                {
                    return false;
                }

                if ( !AnalyzeDaytimeMacroString( macroString ) )
                {
                    return false;
                }
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 基準日時分析処理
        /// </summary>
        /// <param name="macroString">変換対象文字列</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool AnalyzeBaseDaytime( string macroString )
        {
            // Empty text, or a zero selection, leaves the base settings unchanged and counts as
            // success.
            if ( macroString == "" )
            {
                return true;
            }
            if ( this.fDaytimeCalcInfo.MacroTextSelStartIndex == 0
                && this.fDaytimeCalcInfo.MacroTextSelLength == 0 )
            {
                return true;
            }
            // Only the counts of "(" and ")" must match; their order is not checked.
            int targetCount = GetTatgetCharCount( macroString, "(" );
            int tCount = GetTatgetCharCount( macroString, ")" );

            if ( targetCount != tCount )
            {
                return false;
            }

            // The count of "ADD" occurrences picks the last one, which is the innermost call
            // holding the base date. GetTatgetStringIndex returns that start plus one, so the text
            // is cut from its second letter. Example: ADDDAYS( ADDMONTHS( FLD( "X" ), 1 ), 2 )
            // becomes DDMONTHS( FLD( "X" ), 1 ), 2 ). That is cut at the first comma to DDMONTHS(
            // FLD( "X" ) and the part between the first and last quote, X, is kept.
            int findIndex = GetTatgetCharCount( macroString, "ADD" );
            findIndex = GetTatgetStringIndex( macroString, "ADD", findIndex );
            macroString = macroString.Substring( findIndex, macroString.Length - findIndex );

            findIndex = macroString.IndexOf( "," );
            macroString = macroString.Substring( 0, findIndex );

            findIndex = macroString.IndexOf( "\"" );
            string tergetString = macroString.Substring( findIndex + 1, macroString.Length - ( findIndex + 1 ) );


            findIndex = tergetString.LastIndexOf( "\"" );
            tergetString = tergetString.Substring( 0, findIndex );

            // The check is case-insensitive and runs only on the innermost call's first argument.
            if ( macroString.IndexOf( FLD_MACRO_STRING, 0, StringComparison.OrdinalIgnoreCase ) != -1 )
            {
                this.fDaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DB_INPUT;
                this.fDaytimeCalcInfo.InputDbField = tergetString;
            }
            else
            {
                this.fDaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                // The literal must hold day and time separated by a space. Without a second part,
                // index 1 throws, and MacroToDaytimeCalcInfo's catch reports false.
                string[] dayTimeStrings = tergetString.Split( ' ' );
                string day = dayTimeStrings[0];
                day = Strings.StrConv( day, VbStrConv.Narrow, 0 );
                this.fDaytimeCalcInfo.InputDirectDay = day;
                string time = dayTimeStrings[1];
                time = Strings.StrConv( time, VbStrConv.Narrow, 0 );
                this.fDaytimeCalcInfo.InputDirectTime = time;
            }
            return true;
        }

        /// <summary>
        /// 指定文字数取得
        /// </summary>
        /// <param name="sourceString">対象文字列</param>
        /// <param name="findString">検索文字列</param>
        /// <returns>指定文字列数</returns>
        private int GetTatgetCharCount( string sourceString, string findString )
        {
            // Counts occurrences by advancing one character past each hit, so overlapping matches
            // count too; "((" gives 2.
            int targetCount = 0;
            int startIndex = 0;
            while ( true )
            {
                startIndex = sourceString.IndexOf( findString, startIndex );
                if ( startIndex == -1 )
                {
                    break;
                }
                startIndex++;
                targetCount++;
            }
            return targetCount;
        }

        /// <summary>
        /// 指定検索数の検索文字取得
        /// </summary>
        /// <param name="sourceString">対象文字列</param>
        /// <param name="findString">検索文字列</param>
        /// <param name="targetCount">検索数</param>
        /// <returns>指定検索数の検索文字位置</returns>
        private int GetTatgetStringIndex( string sourceString, string findString, int targetCount )
        {
            // Returns the index just past the start of the targetCount-th occurrence (its position
            // plus one). It returns 0 when targetCount is 0 and -1 when there are fewer
            // occurrences than requested.
            int startIndex = 0;
            for ( int i = 0; i < targetCount; i++ )
            {
                startIndex = sourceString.IndexOf( findString, startIndex );
                if ( startIndex == -1 )
                {
                    return -1;
                }
                startIndex++;
            }
            return startIndex;
        }

        /// <summary>
        /// 書式設定マクロ分析処理
        /// </summary>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        private bool AnalyzeDateFormatMacro( ref string macroString )
        {
            try
            {
                // A zero selection leaves OutputFormatFlag and the format settings unchanged.
                if ( this.fDaytimeCalcInfo.MacroTextSelStartIndex == 0
                && this.fDaytimeCalcInfo.MacroTextSelLength == 0 )
                {
                    return true;
                }
                // After trimming, DATEFORMAT must start the text and appear only once. If it
                // appears anywhere else, or twice, the method returns false. If it is absent, the
                // format flag is cleared and the ADD expression is left as it is.
                macroString = macroString.Trim();
                int dIndex = macroString.IndexOf( DATEFORMAT_MACRO_STRING, StringComparison.OrdinalIgnoreCase );

                if ( dIndex == -1 )
                {
                    this.fDaytimeCalcInfo.OutputFormatFlag = false;
                    return true;
                }

                if ( dIndex == 0 )
                {
                    int d2Index = macroString.IndexOf( DATEFORMAT_MACRO_STRING, dIndex + 1, StringComparison.OrdinalIgnoreCase );

                    if ( d2Index != -1 )
                    {
                        return false;
                    }

                    // Removes the opening "DATEFORMAT(" so that the remaining text begins with the
                    // wrapped ADD expression.
                    macroString = macroString.Replace( DATEFORMAT_MACRO_STRING + "(", "" );
                    // The last two commas bound the format arguments. Example: the remainder '
                    // ADDDAYS( FLD( "X" ), 1 ), "yyyy/MM/dd", 0 )' splits into the formatString '
                    // "yyyy/MM/dd", 0 )' and the kept ' ADDDAYS( FLD( "X" ), 1 )'. The format
                    // itself must therefore contain no comma.
                    dIndex = macroString.LastIndexOf( "," );
                    if ( dIndex == -1 )
                    {
                        return false;
                    }

                    dIndex = macroString.LastIndexOf( ",", dIndex - 1 );
                    if ( dIndex == -1 )
                    {
                        return false;
                    }

                    string formatString = macroString.Substring( dIndex + 1 );
                    // Through ref, the caller's string now holds only the ADD expression that
                    // AnalyzeDaytimeMacroString will parse.
                    macroString = macroString.Remove( dIndex );

                    if ( !AnalyzeDataFormatString( formatString ) )
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch ( Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// 出力フォーマット分析処理
        /// </summary>
        /// <param name="formatString">変換対象文字列</param>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        private bool AnalyzeDataFormatString( string formatString )
        {
            this.fDaytimeCalcInfo.OutputFormatFlag = true;
            formatString = formatString.Replace( "\"", "" );
            // After quotes are removed, the first comma-separated piece is the format. The
            // trailing 0 or 1 argument is not read; Japanese era display is inferred from "g"
            // below instead.
            string[] formatStrings = formatString.Split( ',' );
            //表示書式
            this.fDaytimeCalcInfo.OutputFormat = formatStrings[0].Trim();
            //表示書式解析

            //漢字表示
            if ( this.fDaytimeCalcInfo.OutputFormat.Contains( "年" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "月" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "日" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "時" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "分" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "秒" ) )
            {
                // Set when the format contains any of the six unit kanji, for example yyyy年M月d日.
                this.fDaytimeCalcInfo.KanjiDisplay = true;
            }
            else
            {
                this.fDaytimeCalcInfo.KanjiDisplay = false;
            }
            //和暦
            if ( this.fDaytimeCalcInfo.OutputFormat.Contains( "g" ) )
            {
                // Any lowercase g anywhere in the format turns era display on.
                this.fDaytimeCalcInfo.JapaneseCalendarDisplay = true;
            }
            else
            {
                this.fDaytimeCalcInfo.JapaneseCalendarDisplay = false;
            }

            //ゼロサプレス
            if ( (this.fDaytimeCalcInfo.OutputFormat.Contains( "yy" ) &&
                !this.fDaytimeCalcInfo.OutputFormat.Contains( "yy." )) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "MM" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "dd" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "HH" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "hh" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "mm" ) ||
                this.fDaytimeCalcInfo.OutputFormat.Contains( "ss" ) )
            {
                // Set when any doubled pattern such as MM, dd, HH, hh, mm or ss is present. yy
                // counts only when not directly followed by ".", so yyyy.M.d does not set it
                // through its year.
                this.fDaytimeCalcInfo.ZeroAddDisplay = true;
            }
            else
            {
                this.fDaytimeCalcInfo.ZeroAddDisplay = false;
            }
            //時間表記
            if ( this.fDaytimeCalcInfo.OutputFormat.Contains( "H" ) )
            {
                // Set by any uppercase H, single or doubled; a lowercase hh alone leaves it false.
                this.fDaytimeCalcInfo.TimeNotationDisplay = true;
            }
            else
            {
                this.fDaytimeCalcInfo.TimeNotationDisplay = false;
            }
            return true;
        }

        /// <summary>
        /// マクロ分析処理
        /// </summary>
        /// <param name="macroString">変換対象文字</param>
        private bool AnalyzeDaytimeMacroString( string macroString )
        {
            try
            {
                // A zero selection leaves DaytimeCalcList unchanged.
                if ( this.fDaytimeCalcInfo.MacroTextSelStartIndex == 0
                    && this.fDaytimeCalcInfo.MacroTextSelLength == 0 )
                {
                    return true;
                }
                // unitList receives the units innermost first, and calcList receives the matching
                // values in the same order.
                List<string> unitList = new List<string>();
                List<string> calcList = new List<string>();
                if ( !MakeDaytimeList( macroString, ref unitList, ref calcList ) )
                {
                    return false;
                }

                // The two lists pair by index. Extra commas, for example inside a direct base
                // literal, produce more values than units and are rejected here.
                if ( unitList.Count != calcList.Count )
                {
                    return false;
                }

                int loopCount = 0;
                foreach ( string calcString in calcList )
                {
                    string listString = null;
                    string fieldString = null;

                    // Example: FLD( "F" ) with unit 日 becomes "ＤＢ  F 日", the layout
                    // CalculateStringToMacro expects.
                    if ( calcString.IndexOf( FLD_MACRO_STRING, 0, StringComparison.OrdinalIgnoreCase ) != -1 )
                    {
                        int findIndex = calcString.IndexOf( "\"" );
                        listString = calcString.Substring( findIndex + 1, calcString.Length - ( findIndex + 1 ) );

                        findIndex = listString.LastIndexOf( "\"" );
                        fieldString = listString.Substring( 0, findIndex );
                        listString = "ＤＢ  " + fieldString + " " + unitList[loopCount];
                        if ( loopCount == 0 )
                        {
                            // Only the first step sets the fluctuation kind. Every DB step's field
                            // is appended to DbFluctuationField.
                            this.fDaytimeCalcInfo.DaytimeFluctuationInputKind = DESIGNATED_METHOD.DB_INPUT;
                        }
                        this.fDaytimeCalcInfo.DbFluctuationField.Add( fieldString );
                    }
                    else
                    {
                        listString = "直接 ";

                        try
                        {
                            // A direct value must parse as an int.
                            int.Parse( calcString );
                        }
                        catch
                        {
                            return false;
                        }

                        // An explicit plus sign is rejected here even though int.Parse accepts it.
                        if ( calcString.Contains( "+" ) )
                        {
                            return false;
                        }

                        // A plus sign is added to non-negative values so that index 3 always holds
                        // a sign. Example: "5" with unit 月 becomes "直接 +5 月".
                        if ( calcString.Substring( 0, 1 ) != "-" )
                        {
                            listString += "+";
                        }

                        listString += calcString + " " + unitList[loopCount];
                        if ( loopCount == 0 )
                        {
                            this.fDaytimeCalcInfo.DaytimeFluctuationInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                        }
                    }
                    loopCount++;
                    // Entries are appended to whatever DaytimeCalcList already holds; this method
                    // does not clear it.
                    this.fDaytimeCalcInfo.DaytimeCalcList.Add( listString );
                }
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 時間計算リスト作成処理
        /// </summary>
        /// <param name="macroString">対象文字列</param>
        /// <param name="unitStringList">計算単位文字格納場所</param>
        /// <param name="calcStringList">計算値格納場所</param>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        private bool MakeDaytimeList( string macroString, ref List<string> unitStringList, ref List<string> calcStringList )
        {
            try
            {
                // Example: ADDDAYS( ADDMONTHS( FLD( "X" ), 1 ), 2 ) splits into 'ADDDAYS(
                // ADDMONTHS( FLD( "X" )', ' 1 )' and ' 2 )'.
                string[] calcStrings = macroString.Split( ',' );
                bool fFirstFlg = true;
                foreach ( string calcString in calcStrings )
                {
                    string tCalcString = calcString;
                    if ( fFirstFlg )
                    {
                        // Every ADD name of the nested expression appears before its first comma,
                        // so units are gathered from the first piece only. Their textual order,
                        // outermost first, is reversed to innermost first to match the value
                        // order. In the example, [日, 月] becomes [月, 日], which pairs with 1 and 2.
                        GetUnitList( tCalcString, ref unitStringList );
                        unitStringList.Reverse();
                        fFirstFlg = false;
                    }
                    else
                    {
                        // For a FLD value, only the last ")" is cut, which keeps FLD's own
                        // parentheses and drops the enclosing ADD's closer. A plain number has all
                        // its ")" removed, so ' 2 )' becomes "2" after the trim.
                        if ( calcString.IndexOf( FLD_MACRO_STRING, 0, StringComparison.OrdinalIgnoreCase ) != -1 )
                        {
                            int findIndex = tCalcString.LastIndexOf( ")" );
                            tCalcString = tCalcString.Substring( 0, findIndex );
                        }
                        else
                        {
                            tCalcString = tCalcString.Replace( ")", "" );
                        }

                        tCalcString = tCalcString.Trim();
                        calcStringList.Add( tCalcString );
                    }
                }
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 計算単位文字コレクション取得処理
        /// </summary>
        /// <param name="stringData">検索対象文字列</param>
        /// <param name="unitStringList">計算単位文字コレクション</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool GetUnitList( string stringData, ref List<string> unitStringList )
        {
            try
            {
                // indexList is shared by the six calls below, so each found position stays at the
                // same list index as its unit.
                stringData = stringData.Trim();
                List<int> indexList = new List<int>();
                //年数
                if ( !GetUnitList( stringData, ADDYEARS_MACRO_STRING, indexList, unitStringList ) )
                {
                    return false;
                }

                //月数
                if ( !GetUnitList( stringData, ADDMONTHS_MACRO_STRING, indexList, unitStringList ) )
                {
                    return false;
                }

                //日数
                if ( !GetUnitList( stringData, ADDDAYS_MACRO_STRING, indexList, unitStringList ) )
                {
                    return false;
                }

                //時間
                if ( !GetUnitList( stringData, ADDHOURS_MACRO_STRING, indexList, unitStringList ) )
                {
                    return false;
                }

                //分数
                if ( !GetUnitList( stringData, ADDMINUTES_MACRO_STRING, indexList, unitStringList ) )
                {
                    return false;
                }

                //秒数
                if ( !GetUnitList( stringData, ADDSECONDS_MACRO_STRING, indexList, unitStringList ) )
                {
                    return false;
                }

                // The units are gathered grouped by kind; this reorders them by their position in
                // the text.
                if ( !SortStringList( indexList, ref unitStringList ) )
                {
                    return false;
                }
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字列ソート処理
        /// </summary>
        /// <param name="findIndexList">ソートキー</param>
        /// <param name="unitStringList">ソート対象文字コレクション</param>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        private bool SortStringList( List<int> findIndexList, ref List<string> unitStringList )
        {
            try
            {
                // Repeatedly takes the smallest remaining position and moves its unit into the new
                // list, removing both entries from the inputs. Both of the caller's lists end up
                // emptied before the reference is swapped.
                List<string> tUnitStringList = new List<string>();
                while ( true )
                {
                    if ( findIndexList.Count <= 0 )
                    {
                        break;
                    }
                    int findIndexValue = findIndexList[0];
                    foreach ( int indexData in findIndexList )
                    {
                        findIndexValue = Math.Min( findIndexValue, indexData );
                    }
                    int findIndex = findIndexList.IndexOf( findIndexValue );
                    tUnitStringList.Add( unitStringList[findIndex] );
                    findIndexList.RemoveAt( findIndex );
                    unitStringList.RemoveAt( findIndex );
                }
                // Through the ref parameters, the sorted list replaces the list seen by
                // GetUnitList and, in turn, by MakeDaytimeList and AnalyzeDaytimeMacroString.
                unitStringList = tUnitStringList;
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字列抽出処理
        /// </summary>
        /// <param name="stringData">検索対象文字列</param>
        /// <param name="findString">検索キー文字列</param>
        /// <param name="indexList">検索Index</param>
        /// <param name="unitStringList">抽出対象文字列</param>
        /// <returns>変換結果(true:成功 false:失敗)</returns>
        private bool GetUnitList( string stringData, string findString, List<int> indexList, List<string> unitStringList )
        {
            try
            {
                int findIndex = 0;
                while ( true )
                {
                    // Matching ignores case; each hit records its position and appends the unit
                    // matching the name.
                    findIndex = stringData.IndexOf( findString, findIndex, StringComparison.OrdinalIgnoreCase );
                    if ( findIndex == -1 )
                    {
                        break;
                    }
                    indexList.Add( findIndex );
                    if ( findString == ADDYEARS_MACRO_STRING )
                    {
                        unitStringList.Add( "年" );
                    }
                    else if ( findString == ADDMONTHS_MACRO_STRING )
                    {
                        unitStringList.Add( "月" );
                    }
                    else if ( findString == ADDDAYS_MACRO_STRING )
                    {
                        unitStringList.Add( "日" );
                    }
                    else if ( findString == ADDHOURS_MACRO_STRING )
                    {
                        unitStringList.Add( "時" );
                    }
                    else if ( findString == ADDMINUTES_MACRO_STRING )
                    {
                        unitStringList.Add( "分" );
                    }
                    else if ( findString == ADDSECONDS_MACRO_STRING )
                    {
                        unitStringList.Add( "秒" );
                    }
                    else
                    {
                        // Only names other than the six ADD constants reach this branch, and they
                        // end the search with false.
                        return false;
                    }
                    // Jumping past the whole name keeps one occurrence from being matched twice.
                    findIndex += findString.Length;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
