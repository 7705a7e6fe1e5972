/*
 * Converts between bracketed barcode text and Code128Charcters arrays, and draws an error mark for
 * barcode frames. TextToCode128Chara turns each plain character or recognised bracket token into
 * one enum value. It then adds a -1 end marker and pads the array with NUL to at least 128
 * entries. Code128CharaToText reads such an array back up to that marker, writing named codes
 * through Code128Conv and other values as characters. DrawBarcodeErrorBox checks the error flags
 * of a DataFrame's barcode part and, on error, draws a red outline with a cross through the shared
 * Drawing instance between BeginDraw and EndDraw.
 */
using System;
using System.Collections.Generic;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Library.Barcode;
using Drawing = EvvoDex.Core.Common.Drawing;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// Static helpers only; the class holds no state, so calls do not depend on each other.
    /// </summary>
    internal class BarcodeFunctions
    {
        #region メソッド

        /// <summary>
        /// バーコードのコード配列を文字列に変換する
        /// </summary>
        /// <param name="Code128Code"></param>
        /// <returns></returns>
        public static string Code128CharaToText(Code128Charcters[] Code128Code)
        {
            int intT = 0;
            string strRtn = string.Empty;

            for (intT = 0; intT < Code128Code.Length; intT++)
            {
                Code128Charcters code128Code = Code128Code[intT];

                // -1 marks the end of the data written by TextToCode128Chara. Anything after it,
                // such as the NUL padding, is ignored.
                if ((Code128Charcters)(-1) == code128Code)
                {
                    break;
                }

                // Values 260 and above, and SP, are dropped from the text.
                if ((Code128Charcters)(260) > code128Code &&
                    (Code128Charcters.SP != code128Code))
                {
                    // Code128Conv supplies the text for a named code; the empty-string check below
                    // chooses between that text and the raw character.
                    string strCode = Code128Conv.GetCodeStringWithBracket(code128Code);

                    if (string.Empty == strCode)
                    {
                        // Codes with no name are written as the character with the same numeric
                        // value, which is the reverse of the plain-character case in
                        // TextToCode128Chara.
                        strRtn += ((char)(int)code128Code).ToString();
                    }
                    else
                    {
                        strRtn += strCode;
                    }
                }
            }

            // An empty array, or one that starts with -1, gives an empty string.
            return strRtn;
        }

        /// <summary>
        /// バーコードの文字列のコードをバーコードの文字に変換する
        /// </summary>
        /// <param name="Txt"></param>
        /// <returns></returns>
        public static Code128Charcters[] TextToCode128Chara(string Txt)
        {
            // Each pass of the loop adds exactly one entry, whether it read a plain character,
            // "[[", a token or a rejected "[". So intCnt equals the list length. For example,
            // "A[ESC]B" gives 3 entries, then the marker makes 4, and 124 NUL entries follow.
            int intCnt = 0;
            // intLen - intT is the number of characters left from the current position, and every
            // lookahead below is checked against it before calling Substring.
            int intLen = Txt.Length;
            List<Code128Charcters> lstCodeChara = new List<Code128Charcters>();

            for (int intT = 0; intT < Txt.Length; intT++)
            {
                // A "[" needs at least one following character to be a code. A lone final "[" is
                // stored as its plain character value.
                if (intLen - intT >= 2)
                {
                    if (Txt.Substring(intT, 1) == "[")
                    {
                        string strChara = Txt.Substring(intT + 1, 1);

                        // "[[" is an escaped bracket, stored as OpenBracket with both characters
                        // consumed.
                        if (strChara == "[")
                        {
                            lstCodeChara.Add(Code128Charcters.OpenBracket);
                            intT++;
                        }
                        else
                        {
                            // Starts at the end-marker value, but it is only added after a
                            // successful name lookup overwrites it.
                            Code128Charcters codeCharcter = (Code128Charcters)(-1);
                            // Starts true. Each branch that fails to read a token sets it to
                            // false, and that decides both the skip and the fallback OpenBracket
                            // below.
                            bool isCodeBased = true;

                            // The tokens recognised are "[d]" with one digit, "[xx]" and "[xxx]"
                            // as a name or a number, and "[xxxx]" as a name only. For example,
                            // "[ESC]" gives ESC and "[65]" gives code 65.
                            if (intLen - intT > 2 && Txt.Substring(intT + 2, 1) == "]")
                            {
                                // A one-character token is only tried as a number. For example,
                                // "[7]" gives code 7, while "[A]" makes int.Parse throw and is
                                // rejected.
                                string codeLow = Txt.Substring(intT + 1, 1).ToUpper();

                                // A parse exception is used as the signal that the token is not
                                // numeric. Nothing is added in that case.
                                try
                                {
                                    int codeVal = int.Parse(codeLow);
                                    lstCodeChara.Add((Code128Charcters)codeVal);
                                    isCodeBased = true;
                                }
                                catch
                                {
                                    isCodeBased = false;
                                }

                                if (isCodeBased)
                                {
                                    // Together with the loop's own increment, this moves past all
                                    // three characters "[", digit and "]".
                                    intT += 2;
                                }
                            }
                            else if (intLen - intT > 3 && Txt.Substring(intT + 3, 1) == "]")
                            {
                                // The name lookup is tried first, and int.Parse is used only when
                                // it returns false, so a two-character name takes priority over a
                                // number.
                                if (Code128Conv.GetCode128FromString(Txt.Substring(intT + 1, 2).ToUpper(), out codeCharcter))
                                {
                                    lstCodeChara.Add(codeCharcter);
                                }
                                else
                                {
                                    string codeLow = Txt.Substring(intT + 1, 2).ToUpper();

                                    try
                                    {
                                        int codeVal = int.Parse(codeLow);
                                        lstCodeChara.Add((Code128Charcters)codeVal);
                                        isCodeBased = true;
                                    }
                                    catch
                                    {
                                        isCodeBased = false;
                                    }
                                }

                                if (isCodeBased)
                                {
                                    // With the loop increment, this skips the four characters of
                                    // "[xx]".
                                    intT += 3;
                                }
                            }
                            else if (intLen - intT > 4 && Txt.Substring(intT + 4, 1) == "]")
                            {
                                // A three-character token follows the same order: name first, then
                                // number. For example, "[300]" stores 300, which
                                // Code128CharaToText later drops because it is 260 or above.
                                if (Code128Conv.GetCode128FromString(Txt.Substring(intT + 1, 3).ToUpper(), out codeCharcter))
                                {
                                    lstCodeChara.Add(codeCharcter);
                                }
                                else
                                {
                                    string codeLow = Txt.Substring(intT + 1, 3).ToUpper();

                                    try
                                    {
                                        int codeVal = int.Parse(codeLow);
                                        lstCodeChara.Add((Code128Charcters)codeVal);
                                        isCodeBased = true;
                                    }
                                    catch
                                    {
                                        isCodeBased = false;
                                    }
                                }

                                if (isCodeBased)
                                {
                                    intT += 4;
                                }
                            }
                            else if (intLen - intT > 5 && Txt.Substring(intT + 5, 1) == "]")
                            {
                                // A four-character token is accepted only as a name. There is no
                                // numeric fallback, so "[1234]" is rejected.
                                if (Code128Conv.GetCode128FromString(Txt.Substring(intT + 1, 4).ToUpper(), out codeCharcter))
                                {
                                    lstCodeChara.Add(codeCharcter);
                                }
                                else
                                {
                                    isCodeBased = false;
                                }

                                if (isCodeBased)
                                {
                                    intT += 5;
                                }
                            }
                            else
                            {
                                // Reached when no "]" appears within the next four characters, for
                                // example "[ABCDE]" or a "[" followed by ordinary text.
                                isCodeBased = false;
                            }

                            // An unrecognised token adds only OpenBracket, and scanning resumes at
                            // the next character, so the rest of the token is kept as plain text.
                            if (!isCodeBased)
                            {
                                // Only the "[" is consumed here. The characters inside the
                                // rejected token are read as plain text on the following passes.
                                lstCodeChara.Add(Code128Charcters.OpenBracket);
                            }
                        }
                    }
                    else
                    {
                        // A plain character is stored as its own numeric value.
                        lstCodeChara.Add((Code128Charcters)Txt[intT]);
                    }
                }
                else
                {
                    // The last character of the text always takes this branch, because there is
                    // nothing after it to form a token.
                    lstCodeChara.Add((Code128Charcters)Txt[intT]);
                }

                // 文字数のカウントを加算
                intCnt++;
            }

            // The -1 end marker tells Code128CharaToText where the data stops.
            lstCodeChara.Add((Code128Charcters)(-1));

            //128バイト満たしていなかったら0を追加
            intCnt++;
            // The array is padded with NUL up to 128 entries, including the marker. Longer input
            // is not cut, so the result can exceed 128.
            for (int intT = intCnt; intT < 128; intT++)
            {
                // NUL fills the rest of the array. It comes after the -1 marker, so
                // Code128CharaToText never reads it.
                lstCodeChara.Add(Code128Charcters.NUL);
            }

            return lstCodeChara.ToArray();
        }

        /// <summary>
        /// バーコードにエラーが生じている場合は外枠だけのボーダーにする
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="parts"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static bool DrawBarcodeErrorBox(object obj, PartsBase parts, UnitType unit)
        {
            // Stays false for any part that is not a DataFrame, and in that case nothing is drawn.
            bool isBarcodeError = false;

            //データフレームの場合のみ判定する
            if (parts is DataFrame)
            {
                DataFrame df = parts as DataFrame;
                // Only three internal part types are checked. Any other barcode part inside a
                // DataFrame is never treated as an error.
                if (df.InternalParts is FieldBarcode)
                {
                    // For FieldBarcode, a code error counts only when the data type is Fix, so the
                    // same error with other data types draws no box here.
                    FieldBarcode fb = df.InternalParts as FieldBarcode;

                    //固定データでコードエラーがあるならエラー
                    if (fb.IsCodeError == true && fb.DataType == DataTypes.Fix)
                    {
                        isBarcodeError = true;
                    }
                }
                else if (df.InternalParts is FieldBarcodeCft)
                {
                    // For FieldBarcodeCft, a code error counts for any data type. A Fix type with
                    // empty FixedText also counts as an error even when no code error is set.
                    FieldBarcodeCft fbcft = df.InternalParts as FieldBarcodeCft;
                    if (fbcft.IsCodeError == true)
                    {
                        isBarcodeError = true;
                    }
                    else if (DataTypes.Fix == fbcft.DataType &&
                             string.Empty == fbcft.FixedText)
                    {
                        isBarcodeError = true;
                    }
                }
                else if (df.InternalParts is FieldBarcodeAd)
                {
                    // For FieldBarcodeAd, the input-data error flag decides alone, whatever the
                    // data type.
                    FieldBarcodeAd fbad = df.InternalParts as FieldBarcodeAd;
                    if (fbad.IsInputDataError == true)
                    {
                        isBarcodeError = true;
                    }
                }

                if (isBarcodeError)
                {
                    Drawing graphic = Drawing.Instance;
                    // Pens.Red is a shared instance, so setting its width here affects every other
                    // user of Pens.Red.
                    Pen errorPen = Pens.Red;
                    // The width is given in millimetres, so it does not depend on the unit passed
                    // to this method.
                    errorPen.SetPenWidth(UnitType.Millimeter, 0.1);

                    // Every DrawLine call must come between BeginDraw and EndDraw on the same
                    // Drawing instance. obj and unit are passed on unchanged.
                    graphic.BeginDraw(obj, unit);

                    //外枠のライン
                    graphic.DrawLine(errorPen, RectD.Empty, parts.RenderBounds.TopLeft, parts.RenderBounds.TopRight);
                    // The four edges go clockwise around RenderBounds, starting at the top-left
                    // corner, to form the outline.
                    graphic.DrawLine(errorPen, RectD.Empty, parts.RenderBounds.TopRight, parts.RenderBounds.BottomRight);
                    graphic.DrawLine(errorPen, RectD.Empty, parts.RenderBounds.BottomRight, parts.RenderBounds.BottomLeft);
                    graphic.DrawLine(errorPen, RectD.Empty, parts.RenderBounds.BottomLeft, parts.RenderBounds.TopLeft);

                    //バッテンのライン
                    graphic.DrawLine(errorPen, RectD.Empty, parts.RenderBounds.TopLeft, parts.RenderBounds.BottomRight);
                    // Together with the line above, the two diagonals draw a cross from corner to
                    // corner inside the outline.
                    graphic.DrawLine(errorPen, RectD.Empty, parts.RenderBounds.TopRight, parts.RenderBounds.BottomLeft);

                    graphic.EndDraw();
                }
            }

            // True only when the error box was drawn.
            return isBarcodeError;
        }

        #endregion
    }
}
