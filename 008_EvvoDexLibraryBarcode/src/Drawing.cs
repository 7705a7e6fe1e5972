using System;
using System.Collections.Generic;

namespace EvvoDex.Library.Barcode
{
    /// <summary>
    /// 1次元バーコード描画クラス
    /// </summary>
    /// <description>
    /// 文字表とCODE128の符号化を持つ。画面・印刷への描画は派生クラスが行う。
    /// </description>
    public abstract class Drawing {
        #region 文字表
        /// <summary>CODE39の文字表(位置がチェックデジット計算の値)</summary>
        private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        /// <summary>
        /// カスタマバーコードの文字表(位置がチェックデジット計算の値)
        /// </summary>
        /// <description>
        /// 数字0～9が0～9、'-'が10、制御コードCC1～CC8が11～18。CC1～CC8は小文字'a'～'h'で表す。
        /// 英字A～J、K～T、U～ZはそれぞれCC1、CC2、CC3と数字1桁の2文字に、埋め文字はCC4('d')になる。
        /// </description>
        public const string CustomerChars = "0123456789-abcdefgh";
        #endregion 文字表

        #region CODE128のシンボル値
        /// <summary>FNC1(全コードセット共通)</summary>
        private const int Code128ValueFnc1 = 102;
        /// <summary>FNC2(コードA,B)</summary>
        private const int Code128ValueFnc2 = 97;
        /// <summary>FNC3(コードA,B)</summary>
        private const int Code128ValueFnc3 = 96;
        /// <summary>FNC4(コードA)</summary>
        private const int Code128ValueFnc4A = 101;
        /// <summary>FNC4(コードB)</summary>
        private const int Code128ValueFnc4B = 100;
        /// <summary>シフト(コードA,B)</summary>
        private const int Code128ValueShift = 98;
        /// <summary>コードAへ切替(コードB,C)</summary>
        private const int Code128ValueCodeA = 101;
        /// <summary>コードBへ切替(コードA,C)</summary>
        private const int Code128ValueCodeB = 100;
        /// <summary>コードCへ切替(コードA,B)</summary>
        private const int Code128ValueCodeC = 99;
        /// <summary>スタートコードA</summary>
        private const int Code128ValueStartA = 103;
        /// <summary>スタートコードB</summary>
        private const int Code128ValueStartB = 104;
        /// <summary>スタートコードC</summary>
        private const int Code128ValueStartC = 105;
        /// <summary>ストップコード</summary>
        private const int Code128ValueStop = 106;
        #endregion CODE128のシンボル値

        #region CODE39
        /// <summary>
        /// CODE39の文字の値(文字表の位置)を取得する
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>0～42の値。CODE39で表せない文字は-1</returns>
        public static int getDataPositionCode39(char c) {
            return Code39Chars.IndexOf(c);
        }

        /// <summary>
        /// CODE39の値(文字表の位置)から文字を取得する
        /// </summary>
        /// <param name="position">0～42の値</param>
        /// <returns>文字</returns>
        public static char getDataCharCode39(int position) {
            if (position < 0 || position >= Code39Chars.Length) {
                throw new ArgumentOutOfRangeException("position");
            }
            return Code39Chars[position];
        }
        #endregion CODE39

        #region CODE128
        /// <summary>
        /// CODE128の記号列をシンボル値の列に符号化する
        /// </summary>
        /// <description>
        /// 結果はスタートコード、データ、チェックデジット(モジュラス103)、ストップコードの順。
        /// チェックデジットはCODE128の規格で必須のため、IsCheckDigitに関わらず常に付ける。
        /// コードセットはStartCodeが指定されていればそれで始め、Autoなら次の規則で選ぶ。
        /// ・数字が4桁以上続く先頭(データが数字2桁だけの場合を含む)はコードC
        /// ・途中の数字は6桁以上(末尾なら4桁以上)続けばコードCに切り替える。奇数桁なら1桁目は今のコードで表す
        /// ・制御文字(0～31)はコードA、英小文字など(96～127)はコードB。先に現れる方を選び、どちらもなければB
        /// ・今のコードで表せない文字が1文字だけならシフト、続くならコード切替
        /// 128～255の文字はFNC4の後にその値-128の文字で表す。
        /// </description>
        /// <param name="param">CODE128のパラメータ(StartCodeを使う)</param>
        /// <param name="data">記号列。EndOfCode128Data(-1)で終わること</param>
        /// <param name="encodeData">シンボル値の格納先。足りなければ作り直す</param>
        /// <returns>シンボル値の数。記号列が空、終端がない、符号化できない記号を含む場合は-1</returns>
        internal static int EncodeCode128Data(ParameterCode128 param, ref Code128Charcters[] data, ref int[] encodeData) {
            if (data == null) {
                return -1;
            }
            // 終端までの記号を取り出す
            int n = Array.IndexOf(data, Code128Charcters.EndOfCode128Data);
            if (n <= 0) {
                // 終端がない(-1)、あるいは記号が1つもない(0)
                return -1;
            }
            int[] values = new int[n];
            for (int i = 0; i < n; ++i) {
                int v = (int)data[i];
                bool isChar = (v >= 0 && v <= 255);
                bool isFnc = (v >= (int)Code128Charcters.FNC1 && v <= (int)Code128Charcters.FNC4);
                if (!isChar && !isFnc) {
                    return -1;
                }
                values[i] = v;
            }

            List<int> symbols = new List<int>();
            Code128CodeSet cur;
            switch (param.StartCode) {
                case StartCode.CodeA:
                    cur = Code128CodeSet.CodeA;
                    break;
                case StartCode.CodeB:
                    cur = Code128CodeSet.CodeB;
                    break;
                case StartCode.CodeC:
                    cur = Code128CodeSet.CodeC;
                    break;
                default:
                    cur = ChooseStartCode128CodeSet(values);
                    break;
            }
            switch (cur) {
                case Code128CodeSet.CodeA:
                    symbols.Add(Code128ValueStartA);
                    break;
                case Code128CodeSet.CodeB:
                    symbols.Add(Code128ValueStartB);
                    break;
                default:
                    symbols.Add(Code128ValueStartC);
                    break;
            }

            int pos = 0;
            while (pos < n) {
                int v = values[pos];
                if (cur == Code128CodeSet.CodeC) {
                    if (v == (int)Code128Charcters.FNC1) {
                        symbols.Add(Code128ValueFnc1);
                        ++pos;
                    } else if (CountCode128Digits(values, pos) >= 2) {
                        symbols.Add((v - '0') * 10 + (values[pos + 1] - '0'));
                        pos += 2;
                    } else {
                        // 数字の組が終わったのでコードA/Bへ戻る
                        cur = ChooseCode128CodeSetAB(values, pos);
                        symbols.Add(cur == Code128CodeSet.CodeA ? Code128ValueCodeA : Code128ValueCodeB);
                    }
                    continue;
                }

                // コードA/B
                int digits = CountCode128Digits(values, pos);
                if (digits >= 6 || (digits >= 4 && pos + digits == n)) {
                    if (digits % 2 == 1) {
                        symbols.Add(v - 32);
                        ++pos;
                    }
                    symbols.Add(Code128ValueCodeC);
                    cur = Code128CodeSet.CodeC;
                    continue;
                }

                if (v > 255) {
                    // FNC1～FNC4
                    if (v == (int)Code128Charcters.FNC1) {
                        symbols.Add(Code128ValueFnc1);
                    } else if (v == (int)Code128Charcters.FNC2) {
                        symbols.Add(Code128ValueFnc2);
                    } else if (v == (int)Code128Charcters.FNC3) {
                        symbols.Add(Code128ValueFnc3);
                    } else {
                        symbols.Add(cur == Code128CodeSet.CodeA ? Code128ValueFnc4A : Code128ValueFnc4B);
                    }
                    ++pos;
                    continue;
                }

                bool isExtended = (v >= 128);
                int c = v & 0x7f;
                if (!CanEncodeCode128(cur, c)) {
                    Code128CodeSet other = (cur == Code128CodeSet.CodeA) ? Code128CodeSet.CodeB : Code128CodeSet.CodeA;
                    // 1文字だけ別のコードの文字ならシフトで済ませる
                    bool nextFits = (pos + 1 >= n) || values[pos + 1] > 255 || CanEncodeCode128(cur, values[pos + 1] & 0x7f);
                    if (!isExtended && nextFits) {
                        symbols.Add(Code128ValueShift);
                        symbols.Add(GetCode128CharValue(other, c));
                        ++pos;
                        continue;
                    }
                    symbols.Add(other == Code128CodeSet.CodeA ? Code128ValueCodeA : Code128ValueCodeB);
                    cur = other;
                }
                if (isExtended) {
                    symbols.Add(cur == Code128CodeSet.CodeA ? Code128ValueFnc4A : Code128ValueFnc4B);
                }
                symbols.Add(GetCode128CharValue(cur, c));
                ++pos;
            }

            // チェックデジット(モジュラス103)：スタートコードと、各シンボル値に位置を掛けた値の和
            int sum = symbols[0];
            for (int i = 1; i < symbols.Count; ++i) {
                sum += symbols[i] * i;
            }
            symbols.Add(sum % 103);
            symbols.Add(Code128ValueStop);

            if (encodeData == null || encodeData.Length < symbols.Count) {
                encodeData = new int[symbols.Count];
            }
            symbols.CopyTo(encodeData);
            return symbols.Count;
        }

        /// <summary>
        /// 自動選択時のスタートコードのコードセットを決める
        /// </summary>
        private static Code128CodeSet ChooseStartCode128CodeSet(int[] values) {
            // 先頭のFNC1(EAN128)は数字の判定では飛ばす
            int first = 0;
            while (first < values.Length && values[first] == (int)Code128Charcters.FNC1) {
                ++first;
            }
            int digits = CountCode128Digits(values, first);
            if (digits >= 4 || (digits == 2 && first + digits == values.Length)) {
                return Code128CodeSet.CodeC;
            }
            return ChooseCode128CodeSetAB(values, 0);
        }

        /// <summary>
        /// 指定位置から先に、コードAだけの文字とコードBだけの文字のどちらが先に現れるかでコードセットを決める
        /// </summary>
        private static Code128CodeSet ChooseCode128CodeSetAB(int[] values, int start) {
            for (int i = start; i < values.Length; ++i) {
                if (values[i] > 255) {
                    continue;
                }
                int c = values[i] & 0x7f;
                if (c < 32) {
                    return Code128CodeSet.CodeA;
                }
                if (c >= 96) {
                    return Code128CodeSet.CodeB;
                }
            }
            return Code128CodeSet.CodeB;
        }

        /// <summary>
        /// 指定位置から続く数字('0'～'9')の数を数える
        /// </summary>
        private static int CountCode128Digits(int[] values, int start) {
            int count = 0;
            while (start + count < values.Length && values[start + count] >= '0' && values[start + count] <= '9') {
                ++count;
            }
            return count;
        }

        /// <summary>
        /// 文字(0～127)がコードA/Bで表せるか
        /// </summary>
        private static bool CanEncodeCode128(Code128CodeSet codeSet, int c) {
            if (codeSet == Code128CodeSet.CodeA) {
                return c < 96;
            }
            return c >= 32;
        }

        /// <summary>
        /// 文字(0～127)のコードA/Bでのシンボル値
        /// </summary>
        private static int GetCode128CharValue(Code128CodeSet codeSet, int c) {
            if (codeSet == Code128CodeSet.CodeA && c < 32) {
                return c + 64;
            }
            return c - 32;
        }
        #endregion CODE128
    }
}
