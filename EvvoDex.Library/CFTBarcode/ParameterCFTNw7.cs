using System;
using System.IO;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// CFT NW7(CODABAR)バーコード情報
    /// </summary>
    /// <description>
    /// コードの最初と最後の文字がスタート・ストップ(A～D、またはT・N・*・E)。
    /// </description>
    public class ParameterCFTNw7 : ParameterCFT1D
    {
        /// <summary>NW7のキャラクタの並び(位置がチェックデジット計算の値)</summary>
        private const String Nw7Chars = "0123456789-$:/.+ABCD";

        public override int MaxCodeLength
        {
            get { return 128; }
        }

        public override int MinCodeLength
        {
            get { return 3; }
        }

        public override bool IsCheckDigit
        {
            set
            {
                base.IsCheckDigit = value;

                if (Code.Length >= MinCodeLength)
                {
                    SetDispCode(Code);
                }
            }
            get { return base.IsCheckDigit; }
        }

        public override string Code
        {
            get
            {
                return base.Code;
            }
            set
            {
                base.Code = value;

                if ((value.Length < MinCodeLength) || (value.Length > MaxCodeLength))
                {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentOutOfRangeException();
                }

                SetDispCode(Code);
            }
        }

        private String _DispCode = "";

        /// <summary>
        /// 符号化するコード(大文字で、スタート・ストップはA～D、チェックデジットを含む)
        /// </summary>
        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// The start and stop characters T, N, * and E (either case) stand for A, B, C and D. The check
        /// character (modulus 16 over all characters including start and stop) goes just before the
        /// stop character; the display text keeps the characters as entered. A start or stop that is
        /// not A-D, or a data character outside 0-9 - $ : / . +, throws InvalidDataException.
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            String dc = code.ToUpper();
            dc = dc.Replace("T", "A");
            dc = dc.Replace("N", "B");
            dc = dc.Replace("*", "C");
            dc = dc.Replace("E", "D");

            int sum = 0;
            for (int i = 0; i < dc.Length; i++)
            {
                int value = Nw7Chars.IndexOf(dc[i]);
                bool isStartStop = (i == 0 || i == dc.Length - 1);
                // スタート・ストップはA～D、データは0～9と記号
                if (value < 0 || (value >= 16) != isStartStop)
                {
                    throw new InvalidDataException();
                }
                sum += value;
            }

            String display = code;
            if (IsCheckDigit)
            {
                String cdChar = Nw7Chars[(16 - sum % 16) % 16].ToString();
                dc = dc.Insert(dc.Length - 1, cdChar);
                display = code.Insert(code.Length - 1, cdChar);
            }

            _DispCode = dc;
            DispDisplayText = display;
            return true;
        }
    }
}
