using System;
using System.IO;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// CFT ITF(インターリーブド2オブ5)バーコード情報
    /// </summary>
    /// <description>
    /// 数字だけのコード。2桁ずつ組にするので、桁数が奇数なら先頭に0を足す。
    /// </description>
    public class ParameterCFTItf : ParameterCFT1D
    {
        public override int MaxCodeLength
        {
            get { return 128; }
        }

        public override int MinCodeLength
        {
            get { return 1; }
        }

        public override bool IsCheckDigit
        {
            set
            {
                base.IsCheckDigit = value;

                // Recomputed only when the code is long enough to encode.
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
                // base.Code is set before the length check, so a value of the wrong length is
                // still stored. DispCode and the display text are cleared before the throw.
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

        /// <summary>ベアラバー(外接線)の有無</summary>
        private bool _isBearerbar;

        /// <summary>
        /// ベアラバー(外接線)の有無
        /// </summary>
        public virtual bool IsBearerbar
        {
            get { return _isBearerbar; }
            set { _isBearerbar = value; }
        }

        private String _DispCode = "";

        /// <summary>
        /// 符号化するコード(チェックデジットを含む偶数桁)
        /// </summary>
        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// Like Code39, the flag only decides whether a check digit (modulus 10, weight 3) is appended;
        /// nothing is verified. A non-digit throws InvalidDataException. Example: "12" plus check
        /// digit 3 is "123", shown and encoded as "0123".
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            // All digits are checked before anything is assigned, so a non-digit leaves the
            // previous DispCode.
            foreach (char c in code)
            {
                if (c < '0' || c > '9')
                {
                    //数字以外
                    throw new InvalidDataException();
                }
            }

            String dc = code;
            // チェックデジットを算出
            if (IsCheckDigit)
            {
                // Computed on the unpadded code. A leading 0 would add nothing to the sum and
                // would not shift the other weights.
                dc += CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
            }
            //奇数桁の場合は先頭に０追加
            if (dc.Length % 2 == 1)
            {
                dc = "0" + dc;
            }

            _DispCode = dc;
            DispDisplayText = _DispCode;
            return true;
        }
    }
}
