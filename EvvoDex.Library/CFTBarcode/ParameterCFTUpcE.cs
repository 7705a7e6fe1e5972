using System;
using System.IO;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// CFT UPC-E(ナンバーシステム0)バーコード情報
    /// </summary>
    /// <description>
    /// コードは6桁、チェックデジット付きなら7桁。チェックデジットはUPC-Aに展開した11桁から求める。
    /// </description>
    public class ParameterCFTUpcE : ParameterCFT1D
    {
        public override int MaxCodeLength
        {
            get { return 7; }
        }

        public override int MinCodeLength
        {
            get { return 6; }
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

        private String _DispCode = String.Empty;

        /// <summary>
        /// 6桁とチェックデジットの7桁
        /// </summary>
        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// Same rules as UPC-A: with IsCheckDigit set the check digit is computed (a supplied 7th digit
        /// is replaced), without it the 7th digit must be present and correct. The display text adds
        /// the number system '0' in front, e.g. "123456" becomes "01234565".
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            String strCheckDigit = String.Empty;
            String digits = code.Substring(0, MinCodeLength);

            // チェックデジットを算出或いは取得
            if (IsCheckDigit)
            {
                strCheckDigit = CalcUpcECheckDigit(digits);
            }
            else
            {
                if (code.Length >= MaxCodeLength)
                {
                    strCheckDigit = code.Substring(MaxCodeLength - 1, 1);

                    String strCDgit = CalcUpcECheckDigit(digits);
                    if (strCheckDigit != strCDgit)
                    {
                        //チェックデジット不一致
                        throw new InvalidDataException();
                    }
                }
                else
                {
                    //チェックデジット不正
                    throw new InvalidDataException();
                }
            }

            _DispCode = digits + strCheckDigit;
            DispDisplayText = "0" + _DispCode;
            return true;
        }

        /// <summary>
        /// UPC-Eの6桁をUPC-Aの11桁(チェックデジットなし)に展開してチェックデジットを求める
        /// </summary>
        /// <description>
        /// 6桁目が0～2：0 d1 d2 d6 0000 d3 d4 d5、3：0 d1 d2 d3 00000 d4 d5、
        /// 4：0 d1 d2 d3 d4 00000 d5、5～9：0 d1 d2 d3 d4 d5 0000 d6。
        /// </description>
        private static String CalcUpcECheckDigit(String digits)
        {
            foreach (char c in digits)
            {
                if (c < '0' || c > '9')
                {
                    //数字以外
                    throw new InvalidDataException();
                }
            }

            String upcA;
            switch (digits[5])
            {
                case '0':
                case '1':
                case '2':
                    upcA = "0" + digits.Substring(0, 2) + digits[5] + "0000" + digits.Substring(2, 3);
                    break;
                case '3':
                    upcA = "0" + digits.Substring(0, 3) + "00000" + digits.Substring(3, 2);
                    break;
                case '4':
                    upcA = "0" + digits.Substring(0, 4) + "00000" + digits[4];
                    break;
                default:
                    upcA = "0" + digits.Substring(0, 5) + "0000" + digits[5];
                    break;
            }
            return CheckDigit.CalcCheckDigit(upcA, CheckDigit.CheckDigitType.Modulus10Wait3);
        }
    }
}
