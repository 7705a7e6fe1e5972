using System;
using System.IO;

namespace EvvoDex.Library.CFTBarcode
{
    public class ParameterCFTJan8 : ParameterCFT1D
    {
        public override int MaxCodeLength
        {
            get { return 8; }
        }

        public override int MinCodeLength
        {
            get { return 7; }
        }

        public override bool IsCheckDigit
        {
            set
            {
                base.IsCheckDigit = value;
                // Toggling the flag re-derives the display text from the current code, so this
                // setter can throw InvalidDataException when the flag is turned off and the stored
                // code lacks a valid check digit. Below MinCodeLength nothing is recomputed.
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

                // The value is already stored in base.Code before this check, so a rejected code
                // stays in Code while both display strings are cleared to empty.
                if ((value.Length < MinCodeLength) || (value.Length > MaxCodeLength))
                {
                    _DispCode     = "";
                    DispDisplayText = "";
                    throw new ArgumentOutOfRangeException();
                }

                // Any InvalidDataException from SetDispCode also leaves base.Code holding the new
                // value, while DispCode keeps its previous text.
                SetDispCode(Code);
            }
        }

        private String _DispCode = String.Empty;

        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// Builds the printed text as the data digits plus one check digit. With IsCheckDigit set,
        /// the check digit is always computed and any supplied final digit is replaced. Without it,
        /// the code must already carry a matching check digit.
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            String strCheckDigit = String.Empty;

            // チェックデジットを算出或いは取得
            if (IsCheckDigit)
            {
                // 値がNullだとチェックができないのでNullが入らないこと
                code = code.Substring(0, MaxCodeLength - 1);
                // Only the first MaxCodeLength - 1 characters are used, so both a 7-digit and an
                // 8-digit EAN-8 input give the same result.
                strCheckDigit = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
            }
            else
            {
                // With the flag off, a code one digit short has nothing to verify and is rejected.
                if (code.Length >= MaxCodeLength)
                {
                    strCheckDigit = code.Substring(MaxCodeLength - 1, 1);
                    code = code.Substring(0, MaxCodeLength - 1);

                    // The supplied last digit must equal the Modulus10Wait3 result for the
                    // preceding digits, or InvalidDataException is thrown.
                    String strCDgit = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
                    if (strCheckDigit != strCDgit)
                    {
                        //チェックデジット不一致
                        throw new InvalidDataException();
                    }
                }
                else
                {
                    strCheckDigit = "0";
                    //チェックデジット不正
                    throw new InvalidDataException();
                }

                code = code.Substring(0, MaxCodeLength - 1);
            }
            
            // The result always has exactly MaxCodeLength characters, which is 8 here.
            _DispCode = code + strCheckDigit;
            DispDisplayText = _DispCode;

            return true;
        }
    }

    public class ParameterCFTJan13 : ParameterCFT1D
    {
        public override int MaxCodeLength
        {
            get { return 13; }
        }

        public override int MinCodeLength
        {
            get { return 12; }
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

        /// <summary>
        /// The quiet margin is eleven times the first black bar width. A width of 0.33 gives a
        /// margin of 3.63.
        /// </summary>
        public override double Margin
        {
            get { return 11 * BarWidthBlack[0]; }
        }

        private String _DispCode = String.Empty;

        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// Same rules as EAN-8, using 12 data digits plus one check digit, so DispCode is always 13
        /// characters long.
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            String strCheckDigit = String.Empty;

            // チェックデジットを算出或いは取得
            if (IsCheckDigit)
            {
                // 値がNullだとチェックができないのでNullが入らないこと
                code = code.Substring(0, MaxCodeLength - 1);
                strCheckDigit = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
            }
            else
            {
                if (code.Length >= MaxCodeLength)
                {
                    strCheckDigit = code.Substring(MaxCodeLength - 1, 1);
                    code = code.Substring(0, MaxCodeLength - 1);

                    String strCDgit = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
                    if (strCheckDigit != strCDgit)
                    {
                        //チェックデジット不一致
                        throw new InvalidDataException();
                    }
                }
                else
                {
                    strCheckDigit = "0";
                    //チェックデジット不正
                    throw new InvalidDataException();
                }

                code = code.Substring(0, MaxCodeLength - 1);
            }

            _DispCode = code + strCheckDigit;
            DispDisplayText = _DispCode;

            return true;
        }  
    }

    public class ParameterCFTUpcA : ParameterCFT1D
    {
        public override int MaxCodeLength
        {
            get { return 12; }
        }

        public override int MinCodeLength
        {
            get { return 11; }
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

        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// Same rules as EAN-8, using 11 data digits plus one check digit, so DispCode is always 12
        /// characters long.
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            String strCheckDigit = String.Empty;

            // チェックデジットを算出或いは取得
            if (IsCheckDigit)
            {
                // 値がNullだとチェックができないのでNullが入らないこと
                code = code.Substring(0, MaxCodeLength - 1);
                strCheckDigit = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
            }
            else
            {
                if (code.Length >= MaxCodeLength)
                {
                    strCheckDigit = code.Substring(MaxCodeLength - 1, 1);
                    code = code.Substring(0, MaxCodeLength - 1);

                    String strCDgit = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
                    if (strCheckDigit != strCDgit)
                    {
                        //チェックデジット不一致
                        throw new InvalidDataException();
                    }
                }
                else
                {
                    strCheckDigit = "0";
                    //チェックデジット不正
                    throw new InvalidDataException();
                }

                code = code.Substring(0, MaxCodeLength - 1);
            }
            
            _DispCode = code + strCheckDigit;
            DispDisplayText = _DispCode;
            return true;
        }
    }

    public class ParameterCFTCode39 : ParameterCFT1D
    {
        public override int MaxCodeLength
        {
            get { return 128; }
        }

        public override int MinCodeLength
        {
            get { return 1; }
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

                // Only an empty code is rejected here, and it raises ArgumentNullException rather
                // than an out-of-range error. MaxCodeLength is not enforced in this setter.
                if ((value.Length < MinCodeLength))
                {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentNullException();
                }

                SetDispCode(Code);
            }
        }

        public override bool IsCheckDigit
        {
            set
            {
                base.IsCheckDigit = value;

                // The display text is recomputed for any non-empty code so that the check
                // character is added or removed as soon as the flag changes.
                if (Code.Length >= MinCodeLength)
                {
                    SetDispCode(Code);
                }
            }
            get { return base.IsCheckDigit; }
        }

        private String _DispCode = "";

        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// Any length is accepted here, and no check digit is ever verified. The flag only decides
        /// whether one is appended.
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            int iLength = code.Length;
            String strCheckDigit = "";

            // チェックデジットを算出
            if (IsCheckDigit)
            {
                int iSum = 0;
                int iPos = 0;

                for (int i = 0; i < iLength; i++)
                {
                    iPos = Drawing.getDataPositionCode39(code[i]);
                    iSum += iPos;
                }
                // The check character is the sum of the characters' table positions modulo 43. A
                // sum of 50 gives position 7, and that position is mapped back to a character.
                iPos = iSum % 43;
                strCheckDigit = Drawing.getDataCharCode39(iPos).ToString();
                iLength++;
            }

            // Asterisks are added on both sides as start and stop characters, with the check
            // character placed inside them. For example, "AB" with the flag off becomes "*AB*".
            _DispCode = "*" + code + strCheckDigit + "*";
            DispDisplayText = _DispCode;
            return true;
        }
    }
}
