/*
 * Adds three functions (NOW, FLD and DATEFORMAT) and one constant (BR) to the base expression
 * evaluator, and hands every other name to the base class. FLD reads values from two parallel
 * lists that SetFieldName and SetFieldData fill, and it matches them by position. NOW and
 * DATEFORMAT both end in FormatAnaly. It picks a Japanese or Gregorian calendar under the ja-JP
 * culture and either formats the whole pattern at once or turns the first date part it finds into
 * a number through MakeSentenceDateFormat. Failures are set on the result, with 201 for a wrong
 * argument count and 202 for an exception.
 */
using EvvoDex.Library.ExpressionParser;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// Nothing in this class creates FieldNames or FieldDatas, so a caller must assign both lists
    /// before registering fields or evaluating FLD.
    /// </summary>
    public class Expression : ExpressionParser
    {
        /// <summary>
        /// 計算対象フィールドのフィールド名リスト
        /// </summary>
        public ArrayList FieldNames;

        /// <summary>
        /// 計算対象フィールドのデータリスト
        /// </summary>
        public ArrayList FieldDatas;

        /// <summary>
        /// 計算対象フィールドのフィールド名登録
        /// </summary>
        public void SetFieldName(string fieldName)
        {
            // Names and data are paired only by position, so SetFieldName and SetFieldData must be
            // called in the same order: the n-th name reads the n-th data value.
            FieldNames.Add(fieldName);
        }

        /// <summary>
        /// 計算対象フィールドのデータ登録
        /// </summary>
        public void SetFieldData(string fieldData)
        {
            FieldDatas.Add(fieldData);
        }

        /// <summary>
        /// 保持フィールド名、フィールドデータをクリア
        /// </summary>
        public void ClearFields()
        {
            // Both lists are cleared together so that their indexes stay aligned.
            FieldNames.Clear();
            FieldDatas.Clear();
        }

        /// <summary>
        /// Reset override
        /// </summary>
        public override void Reset()
        {
            // Only the base state is reset, and the field lists keep their entries until
            // ClearFields is called.
            base.Reset();
        }

        /// <summary>
        /// Get field number by field name.
        /// フィールド名からフィールド番号を返す
        /// 見つからなかった場合は　－１
        /// 親クラスから継承された関数とは別の独自実装
        /// </summary>
        private int GetFieldNumber(string fieldName)
        {
            int iFieldNumber = -1;
            int cntMax = FieldNames.Count;
            for (int ccnt = 0; ccnt < cntMax; ccnt++)
            {
                // The match ignores case through ToUpper and stops at the first hit, so a
                // duplicate name always returns the earlier entry's data.
                if (((string)FieldNames[ccnt]).ToUpper() == fieldName.ToUpper())
                {
                    iFieldNumber = ccnt;
                    break;
                }
            }
            return (iFieldNumber);
        }

        //=====================================================
        // オーバーライド関数
        //=====================================================
        /// <summary>
        /// Calculate function override
        /// @による関数計算処理
        /// </summary>
        public override EasyVariant calcFunction(string functionName, ArrayList ArgumentList, int functionPos)
        {
            EasyVariant varRtn = new EasyVariant();
            // Names are upper-cased first, so "now" also reaches the NOW case, and any unlisted
            // name falls through to the base class.
            switch (functionName.ToUpper())
            {
                case "NOW":	// NOW(FormatString[,和暦]) 現在時刻取得
                    try
                    {
                        if (ArgumentList.Count != 1 && ArgumentList.Count != 2)
                        {
                            varRtn.SetError(201, functionPos);
                        }
                        else
                        {
                            string strFormat = ((EasyVariant)ArgumentList[0]).TextValue;
                            // Single-letter shortcuts expand to full patterns; "HH" in them is the
                            // 24-hour hour.
                            if (strFormat.CompareTo("n") == 0) strFormat = "yyyy/MM/dd HH:mm:ss";
                            if (strFormat.CompareTo("d") == 0) strFormat = "yyyy/MM/dd";
                            // "t" becomes "HH:mm:ss", which FormatAnaly handles in its hour
                            // branch: at 9:07:05 the hour is padded to "09" and ":mm:ss" is
                            // formatted, giving "09:07:05".
                            if (strFormat.CompareTo("t") == 0) strFormat = "HH:mm:ss";
                            bool bJp = false;
                            // Any non-zero second argument selects the Japanese calendar, and zero
                            // or no argument keeps the Gregorian one.
                            if (ArgumentList.Count == 2)
                            {
                                decimal dcTermByte = ((EasyVariant)ArgumentList[1]).NumericValue;
                                if (dcTermByte != 0m) bJp = true;
                            }

                            DateTime dt = DateTime.Now;
                            FormatAnaly(varRtn, bJp, strFormat, dt);
                        }
                    }
                    catch
                    {
                        varRtn.SetError(202, functionPos);
                    }
                    break;
                case "FLD":	// FLD(フィールド名)
                    try
                    {
                        if (ArgumentList.Count != 1)
                        {	//引数の数が違う
                            varRtn.SetError(201, functionPos);
                        }
                        else
                        {
                            string fieldName = ((EasyVariant)ArgumentList[0]).TextValue;
                            // An unknown field is not an error and yields an empty string.
                            int iFieldNumber = GetFieldNumber(fieldName);
                            if (iFieldNumber < 0)
                            {	//フィールドが見つからない
                                varRtn.TextValue = "";	//No error というわけでブランク
                                break;
                            }
                            else
                            {
                                try
                                {
                                    // If FieldDatas has fewer entries than FieldNames, the index
                                    // fails and the inner catch also yields an empty string rather
                                    // than error 202.
                                    varRtn.TextValue = (string)FieldDatas[iFieldNumber];
                                    break;
                                }
                                catch (System.Exception ex)
                                {
                                    varRtn.TextValue = "";
                                    break;
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        varRtn.SetError(202, functionPos);
                    }
                    break;
                case "DATEFORMAT":
                    try
                    {
                        if (ArgumentList.Count < 2 || ArgumentList.Count > 3)
                        {	//引数の数が違う
                            varRtn.SetError(201, functionPos);
                        }
                        else
                        {
                            // The text is parsed under the current culture, and unparseable text
                            // ends as error 202; the optional third argument is the same calendar
                            // flag that NOW uses.
                            DateTime dt = (DateTime.Parse(((EasyVariant)ArgumentList[0]).TextValue));
                            string strFormat = ((EasyVariant)ArgumentList[1]).TextValue;
                            bool bJp = false;
                            if (ArgumentList.Count == 3)
                            {
                                decimal dcTermByte = ((EasyVariant)ArgumentList[2]).NumericValue;
                                if (dcTermByte != 0m) bJp = true;
                            }
                            FormatAnaly(varRtn, bJp, strFormat, dt);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        varRtn.SetError(202, functionPos);
                    }
                    break;
                default:
                    varRtn = base.calcFunction(functionName, ArgumentList, functionPos);
                    break;
            }

            return (varRtn);
        }

        /// <summary>
        /// Calculate Constant override
        /// 定数の計算　
        /// </summary>
        public override EasyVariant calcConstant(string constantName, int constantPos)
        {
            string strConst = constantName.ToUpper();
            EasyVariant varRtn = new EasyVariant();
            // The name is compared after upper-casing, so "br" also gives a line break, and other
            // names reach the base already upper-cased.
            if (strConst == "BR")
            {
                varRtn.TextValue = Environment.NewLine;
            }
            else
            {
                varRtn = base.calcConstant(strConst, constantPos);
            }

            return (varRtn);
        }

		/// <summary>
		/// @NOW文の日時のチェック＆作成を行う。
		/// </summary>
		/// <param name="str2">@NOW文の年月日時分秒で囲ったの部分</param>
		/// <param name="dt">年月日時分秒が入ったデータ</param>
		/// <param name="serchstr">2桁表示を判定する書式文字</param>
		/// <param name="repstr">数値に置き換える書式文字</param>
		/// <param name="time">表示する数値</param>
		/// <param name="singlData">true:残りの文字をそのまま付加する</param>
		/// <returns>文字列を作ります。</returns>
		public string MakeSentenceDateFormat(string str2, DateTime dt, string serchstr, string repstr, int time,bool singlData)
		{
			IFormatProvider mycultureinfo = (IFormatProvider)new CultureInfo("ja-JP", true);

			string strnow;
			// The number is padded to two digits only when the pattern starts with the doubled
			// letter: for month 3, "MM月" gives "03" and "M月" gives "3".
			if (str2.IndexOf(serchstr, 0) == 0) { strnow = string.Format("{0:D2}", time); }
			else { strnow = string.Format("{0}", time); }
			// Every single letter is removed, which also strips the doubled form, so "MM月" leaves
			// only "月".
			str2 = str2.Replace(repstr, "");
			// When singlData is true the leftover is appended as literal text; otherwise it is
			// formatted against dt, so "H:mm" at 9:07 gives "9" followed by ":07".
			if (str2 != "") { if (singlData == true) { strnow = strnow + str2; } else { strnow = strnow + dt.ToString(str2,mycultureinfo); } }
			return strnow;
		}

		/// <summary>
		/// Format改行処理を行う。
		/// </summary>
		/// <param name="varRtn">変換結果格納用変数</param>
		/// <param name="bJp">true:和暦false:西暦</param>
		/// <param name="str2">@NOW文のFormat</param>
		/// <param name="dt">変換対象の日付オブジェクト</param>
		public void FormatAnaly(EasyVariant varRtn, bool bJp, string str2, DateTime dt)
		{
			// A new ja-JP culture is built on each call, so setting its calendar affects only this
			// formatting.
			CultureInfo provider2 = new CultureInfo("ja-JP",true);
			if (bJp == true)
			{
				var jp = new JapaneseCalendar();
				provider2.DateTimeFormat.Calendar = jp;
			}
			else
			{
				var gr = new GregorianCalendar();
				provider2.DateTimeFormat.Calendar = gr;
			}
			// Japanese-calendar patterns and any pattern that contains "yy" are formatted in one
			// ToString call, and NOW's "n" and "d" shortcuts take this path.
			if ((bJp==true)||(str2.IndexOf("yy",0))!=-1)
			{//和暦
				// In Japanese mode the 年, 月 and 日 markers are inserted where they are missing:
				// "yy/MM/dd" becomes "yy年/MM/dd", then "yy年MM月/dd", then "yy年MM月dd日".
				if (bJp == true)
				{
					//年に２個以上年がついているときは１個にする。
					if (str2.IndexOf("yy", 0) != -1 && str2.IndexOf("yy年", 0) == -1) { str2 = str2.Replace("yy", "yy年"); }
					else if (str2.IndexOf("y年", 0) == -1) { str2 = str2.Replace("y", "y年"); }
					if (str2.IndexOf("/MM", 0) != -1 && str2.IndexOf("MM月", 0) == -1) { str2 = str2.Replace("/MM", "MM月"); }
					else if (str2.IndexOf("M月", 0) == -1) { str2 = str2.Replace("/M", "M月"); }
					if (str2.IndexOf("/dd", 0) != -1 && str2.IndexOf("dd日", 0) == -1) { str2 = str2.Replace("/dd", "dd日"); }
					else if (str2.IndexOf("d日", 0) == -1) { str2 = str2.Replace("/d", "d日"); }
				}
				varRtn.TextValue = dt.ToString(str2, provider2);
			}
			else
			{
				// Without "yy", the first letter found in the order y, M, d, H, h, m, s picks the
				// branch. A single "y" is replaced by the year's digits, which ToString keeps as
				// literal text while it still formats the other letters.
				if (str2.CompareTo("y年") == 0)
				{
					string strYear = dt.Year.ToString();
					str2 = str2.Replace("y", strYear);
					varRtn.TextValue = dt.ToString(str2, provider2);
				}
				else if (str2.IndexOf("y", 0) != -1)
				{
					string strYear = dt.Year.ToString();
					str2 = str2.Replace("y", strYear);
					varRtn.TextValue = dt.ToString(str2, provider2);
				}
				else if (str2.CompareTo("M月") == 0 || str2.CompareTo("MM月") == 0)
				{
					// Exact "M月" or "MM月" patterns append 月 literally, while other month patterns
					// format their leftover, so "M/dd" gives the month, "/" and the two-digit day.
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "MM", "M", dt.Month,true);

				}
				else if (str2.IndexOf("M", 0) != -1)
				{
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "MM", "M", dt.Month,false);
				}
				else if (str2.CompareTo("d日") == 0 || str2.CompareTo("dd日") == 0)
				{
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "dd", "d", dt.Day,true);
				}
				else if (str2.IndexOf("d", 0) != -1)
				{
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "dd", "d", dt.Day, false);
				}
				else if (str2.CompareTo("H時") == 0 || str2.CompareTo("HH時") == 0)
				{
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "HH", "H", dt.Hour,true);
				}
				else if (str2.IndexOf("H", 0) != -1)
				{
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "HH", "H", dt.Hour, false);
				}
				else if (str2.CompareTo("h時") == 0 || str2.CompareTo("hh時") == 0)
				{
					// Hours 13 to 23 drop by 12, so 15 becomes 3, while hours 0 and 12 stay as
					// they are; the shifted dt also formats any leftover part.
					if (dt.Hour > 12) dt=dt.AddHours(-12);
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "hh", "h", dt.Hour,true);
				}
				else if (str2.IndexOf("h", 0) != -1)
				{
					if (dt.Hour > 12) dt = dt.AddHours(-12);
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "hh", "h", dt.Hour,false);
				}
				else if (str2.CompareTo("m分") == 0 || str2.CompareTo("mm分") == 0)
				{
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "mm", "m", dt.Minute,true);
				}
				else if (str2.IndexOf("m", 0) != -1)
				{
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "mm", "m", dt.Minute,false);
				}
				else if (str2.IndexOf("s", 0) != -1)
				{
					// Seconds always append the leftover literally, so "ss秒" at 5 seconds gives
					// "05秒", and letters after it are not formatted.
					varRtn.TextValue = MakeSentenceDateFormat(str2, dt, "ss", "s", dt.Second,true);
				}
				else
				{
					// A pattern with none of these letters goes straight to ToString.
					varRtn.TextValue = dt.ToString(str2, provider2);
				}
			}
		}

    }
}
