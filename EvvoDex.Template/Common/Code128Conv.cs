/*
 * Gives each Code128Charcters control or function value a short text name such as "NUL", "SP" or
 * "FNC1", and turns such a name back into the value. The static constructor fills the forward
 * table once and then builds the reverse table from it, so the two tables always agree. Lookups
 * never throw for an unmapped value; they return an empty string or false instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Barcode;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// The two tables are static and filled by the static constructor before any member is first
    /// used, so callers need no setup call.
    /// </summary>
    internal class Code128Conv
    {
        #region フィールド

        //Code128 Charcters to String 変換用Dictionary
        private static Dictionary<Code128Charcters, string> code128Dic;

        //Code128 String to Charcters 変換用Dictionary
        private static Dictionary<string, Code128Charcters> code128RevDic;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static Code128Conv()
        {
            #region テーブル定義

            // The forward table is the single source of entries; the reverse table is derived from
            // it below.
            code128Dic = new Dictionary<Code128Charcters, string>();
            code128RevDic = new Dictionary<string, Code128Charcters>();
            // Only the values added here have names; any other Code128Charcters value, such as a
            // printable character, is treated as unmapped by the getters.
            code128Dic.Add(Code128Charcters.NUL, "NUL");
            code128Dic.Add(Code128Charcters.SOH, "SOH");
            code128Dic.Add(Code128Charcters.STX, "STX");
            code128Dic.Add(Code128Charcters.ETX, "ETX");
            code128Dic.Add(Code128Charcters.EOT, "EOT");
            code128Dic.Add(Code128Charcters.ENQ, "ENQ");
            code128Dic.Add(Code128Charcters.ACK, "ACK");
            code128Dic.Add(Code128Charcters.BEL, "BEL");
            code128Dic.Add(Code128Charcters.BS, "BS");
            code128Dic.Add(Code128Charcters.HT, "HT");
            code128Dic.Add(Code128Charcters.LF, "LF");
            code128Dic.Add(Code128Charcters.VT, "VT");
            code128Dic.Add(Code128Charcters.FF, "FF");
            code128Dic.Add(Code128Charcters.CR, "CR");
            code128Dic.Add(Code128Charcters.SO, "SO");
            code128Dic.Add(Code128Charcters.SI, "SI");
            code128Dic.Add(Code128Charcters.DLE, "DLE");
            code128Dic.Add(Code128Charcters.DC1, "DC1");
            code128Dic.Add(Code128Charcters.DC2, "DC2");
            code128Dic.Add(Code128Charcters.DC3, "DC3");
            code128Dic.Add(Code128Charcters.DC4, "DC4");
            code128Dic.Add(Code128Charcters.NAK, "NAK");
            code128Dic.Add(Code128Charcters.SYN, "SYN");
            code128Dic.Add(Code128Charcters.ETB, "ETB");
            code128Dic.Add(Code128Charcters.CAN, "CAN");
            code128Dic.Add(Code128Charcters.EM, "EM");
            code128Dic.Add(Code128Charcters.SUB, "SUB");
            code128Dic.Add(Code128Charcters.ESC, "ESC");
            code128Dic.Add(Code128Charcters.FS, "FS");
            code128Dic.Add(Code128Charcters.GS, "GS");
            code128Dic.Add(Code128Charcters.RS, "RS");
            code128Dic.Add(Code128Charcters.US, "US");
            code128Dic.Add(Code128Charcters.SP, "SP");
            code128Dic.Add(Code128Charcters.DEL, "DEL");
            code128Dic.Add(Code128Charcters.FNC1, "FNC1");
            code128Dic.Add(Code128Charcters.FNC2, "FNC2");
            code128Dic.Add(Code128Charcters.FNC3, "FNC3");

            // Inverting with Add requires every name to be unique: a repeated name would make Add
            // throw, the static constructor would fail, and every later use of the class would
            // raise TypeInitializationException.
            foreach (KeyValuePair<Code128Charcters, string> kvp in code128Dic)
            {
                code128RevDic.Add(kvp.Value, kvp.Key);
            }
            #endregion
        }

        #endregion

        #region 内部メソッド


        /// <summary>
        /// Code128Charcters to 文字列変換
        /// </summary>
        /// <param name="code128">Code128Charcters</param>
        /// <returns>文字列</returns>
        public static string GetCodeString(Code128Charcters code128)
        {
            string rtn;
            // TryGetValue avoids a KeyNotFoundException for values that have no entry in the
            // table.
            if (code128Dic.TryGetValue(code128, out rtn))
            {
                return rtn;
            }

            // For an unmapped value the result is the empty string, so callers cannot tell an
            // unmapped value from a missing name.
            return string.Empty;
        }

        /// <summary>
        /// Code128Charctersを[xx]形式の文字列に変換
        /// </summary>
        /// <param name="code128">Code128Charcters</param>
        /// <returns>文字列</returns>
        public static string GetCodeStringWithBracket(Code128Charcters code128)
        {
            string rtn;
            if (code128Dic.TryGetValue(code128, out rtn))
            {
                // For example, Code128Charcters.FNC1 gives "[FNC1]"; an unmapped value gives an
                // empty string, not "[]".
                return "[" + rtn + "]";
            }

            return string.Empty;
        }

        /// <summary>
        /// 文字列 to Code128Charcters変換
        /// </summary>
        /// <param name="codeString"></param>
        /// <param name="code128"></param>
        /// <returns></returns>
        public static bool GetCode128FromString(string codeString, out Code128Charcters code128)
        {
            // The match uses the dictionary's default ordinal, case-sensitive comparer on the bare
            // name, so "fnc1" or "[FNC1]" return false and leave code128 at its default value; a
            // null codeString makes the dictionary throw ArgumentNullException.
            return code128RevDic.TryGetValue(codeString, out code128);
        }

        #endregion
    }
}
