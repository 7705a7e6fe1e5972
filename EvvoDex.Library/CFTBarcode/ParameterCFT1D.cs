/*
 * Holds the settings for drawing one-dimensional barcodes. A shared abstract base keeps sizes,
 * resolutions, bar widths and text options, and four derived classes for JAN8, JAN13, UPC-A and
 * Code39 check the code and build its display string. Setting Code checks its length against the
 * type's limits, then calls that class's private SetDispCode, which fills DispCode and
 * DispDisplayText. Setting IsCheckDigit reruns SetDispCode once a long-enough code is held.
 * Because both setters rebuild the display string, the order in which IsCheckDigit and Code are
 * set decides whether a check digit is computed or a supplied one is verified, and either setter
 * may throw.
 */
using System;
using System.IO;
using EvvoDex.Core.Common;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// CFT 1次元バーコード作成情報抽象クラス
    /// </summary>
    /// <description>
    /// バーの太さは黒・白それぞれ4段階(BarWidthBlack[0]～[3]、BarWidthWhite[0]～[3])で持ち、
    /// 細いバーが[0]、太いバーが[1]以降になる。
    /// </description>
    public abstract class ParameterCFT1D
    {
        #region フィールド
        /// <summary>バーコードのコード</summary>
        private String _code = String.Empty;
        /// <summary>数値の単位</summary>
        private UnitType _unit;
        /// <summary>モニタ表示のdpi X値</summary>
        private double _deviceDpiX = 96;
        /// <summary>モニタ表示のdpi Y値</summary>
        private double _deviceDpiY = 96;
        /// <summary>印字部のdpi X値</summary>
        private double _targetDpiX = 300;
        /// <summary>印字部のdpi Y値</summary>
        private double _targetDpiY = 300;
        /// <summary>バーコードの高さ</summary>
        private double _barHeight;
        /// <summary>黒バーの太さ(4段階)</summary>
        private readonly double[] _barWidthBlack = new double[4];
        /// <summary>白バーの太さ(4段階)</summary>
        private readonly double[] _barWidthWhite = new double[4];
        /// <summary>スキャン方式対応の黒幅を広げる幅</summary>
        private double _adjustDotBlack;
        /// <summary>チェックデジットの有無</summary>
        private bool _isCheckDigit = true;
        /// <summary>マージンの有無</summary>
        private bool _isMargin = true;
        /// <summary>テキスト表示の有無</summary>
        private bool _isDisplayText = true;
        /// <summary>バーコードに表示する文字列</summary>
        private String _dispDisplayText = String.Empty;
        /// <summary>バーコード下部に表示する文字列の行間</summary>
        private double _textLineSpace;
        /// <summary>フォント名</summary>
        private String _fontName = "MS UI Gothic";
        /// <summary>フォントサイズ</summary>
        private double _fontSize = 20;
        #endregion フィールド

        #region プロパティ
        /// <summary>最大コード長</summary>
        public abstract int MaxCodeLength { get; }

        /// <summary>最小コード長</summary>
        public abstract int MinCodeLength { get; }

        /// <summary>
        /// バーコードのコード
        /// </summary>
        /// <description>派生クラスが長さとチェックデジットを確かめ、表示文字列を作る。</description>
        public virtual String Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>チェックデジットの有無</summary>
        public virtual bool IsCheckDigit
        {
            get { return _isCheckDigit; }
            set { _isCheckDigit = value; }
        }

        /// <summary>
        /// マージン(クワイエットゾーン)
        /// </summary>
        /// <description>
        /// 既定は0で、マージンの幅は部品側が求める。独自の幅を持つ種類(JAN13)だけが上書きする。
        /// </description>
        public virtual double Margin
        {
            // Returns 0 here, so this class itself supplies no quiet zone width; only JAN13
            // overrides it. IsMargin is a separate flag and does not change this value.
            get { return 0.0; }
        }

        /// <summary>マージンの有無</summary>
        public virtual bool IsMargin
        {
            get { return _isMargin; }
            set { _isMargin = value; }
        }

        /// <summary>バーコードの単位</summary>
        public virtual UnitType Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        /// <summary>モニタ表示のdpi X値</summary>
        public virtual double DeviceDpiX
        {
            get { return _deviceDpiX; }
            set { _deviceDpiX = value; }
        }

        /// <summary>モニタ表示のdpi Y値</summary>
        public virtual double DeviceDpiY
        {
            get { return _deviceDpiY; }
            set { _deviceDpiY = value; }
        }

        /// <summary>印字部のdpi X値</summary>
        public virtual double TargetDpiX
        {
            get { return _targetDpiX; }
            set { _targetDpiX = value; }
        }

        /// <summary>印字部のdpi Y値</summary>
        public virtual double TargetDpiY
        {
            get { return _targetDpiY; }
            set { _targetDpiY = value; }
        }

        /// <summary>バーコードの高さ</summary>
        public virtual double BarHeight
        {
            get { return _barHeight; }
            set { _barHeight = value; }
        }

        /// <summary>黒バーの太さ(要素0～3)。要素に値を設定して使う</summary>
        public double[] BarWidthBlack
        {
            // Returns the same fixed array on every call, so callers set widths by writing into
            // its four elements. The array reference itself can never be replaced, and elements
            // that are never written stay 0.
            get { return _barWidthBlack; }
        }

        /// <summary>白バーの太さ(要素0～3)。要素に値を設定して使う</summary>
        public double[] BarWidthWhite
        {
            get { return _barWidthWhite; }
        }

        /// <summary>スキャン方式対応の黒幅を広げる幅</summary>
        public virtual double AdjustDotBlack
        {
            get { return _adjustDotBlack; }
            set { _adjustDotBlack = value; }
        }

        /// <summary>テキスト表示の有無</summary>
        public virtual bool IsDisplayText
        {
            get { return _isDisplayText; }
            set { _isDisplayText = value; }
        }

        /// <summary>
        /// バーコードに表示する文字列
        /// </summary>
        /// <description>派生クラスがコードから作る(チェックデジットやスタート・ストップ文字を含む)。</description>
        public virtual String DispDisplayText
        {
            get { return _dispDisplayText; }
            set { _dispDisplayText = value; }
        }

        /// <summary>バーコード下部に表示する文字列の行間</summary>
        public virtual double TextLineSpace
        {
            get { return _textLineSpace; }
            set { _textLineSpace = value; }
        }

        /// <summary>バーコードのフォント名</summary>
        public virtual String FontName
        {
            get { return _fontName; }
            set
            {
                // Both null and the empty string are rejected with ArgumentNullException and the
                // previous name is kept, so FontName is never empty.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException();
                }
                _fontName = value;
            }
        }

        /// <summary>バーコードのフォントサイズ</summary>
        public virtual double FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }
        #endregion プロパティ
    }

    /// <summary>
    /// JAN8 takes 7 or 8 digits: 7 data digits plus a check digit. The check digit is computed when
    /// IsCheckDigit is true, or supplied as the eighth character and verified when it is false.
    /// </summary>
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

        /// <summary>
        /// Stores the flag first and then rebuilds the display code from the current Code. While
        /// Code is shorter than MinCodeLength, as with the initial empty string, nothing is
        /// rebuilt. Switching to false while a 7-digit code is held makes SetDispCode throw
        /// InvalidDataException, and the new flag value is already stored by then.
        /// </summary>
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
                // Code is stored before the length check. After an out-of-range value, Code keeps
                // that value while DispCode and DispDisplayText are cleared before
                // ArgumentOutOfRangeException is thrown.
                base.Code = value;

                if ((value.Length < MinCodeLength) || (value.Length > MaxCodeLength))
                {
                    _DispCode     = "";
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
        /// Builds the 8-character display code from the first seven characters and a check digit
        /// and returns true whenever it returns. Failures come out as exceptions.
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            String strCheckDigit = String.Empty;

            // チェックデジットを算出或いは取得
            if (IsCheckDigit)
            {
                // 値がNullだとチェックができないのでNullが入らないこと
                code = code.Substring(0, MaxCodeLength - 1);
                // Any eighth character is dropped here and replaced by the computed digit. Both
                // "4901234" and "49012340" become "4901234" followed by the digit CalcCheckDigit
                // returns.
                strCheckDigit = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
            }
            else
            {
                // Without automatic calculation the caller must supply the check digit. A
                // 7-character code therefore has none to verify and is rejected below.
                if (code.Length >= MaxCodeLength)
                {
                    strCheckDigit = code.Substring(MaxCodeLength - 1, 1);
                    code = code.Substring(0, MaxCodeLength - 1);

                    String strCDgit = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
                    // A supplied digit is kept only if it equals the one computed from the first
                    // seven characters. Any mismatch throws InvalidDataException and leaves
                    // DispCode and DispDisplayText as they were.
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
            
            // DispCode and DispDisplayText end up identical, so the text under the bars is exactly
            // the eight digits.
            _DispCode = code + strCheckDigit;
            DispDisplayText = _DispCode;

            return true;
        }
    }

    /// <summary>
    /// Follows the same scheme as JAN8, with 12 data digits and a thirteenth check digit, and adds
    /// its own quiet zone width.
    /// </summary>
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

                // Valid lengths are 12 or 13 characters. Anything else clears both display strings
                // and throws, while Code still holds the rejected value.
                if ((value.Length < MinCodeLength) || (value.Length > MaxCodeLength))
                {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentOutOfRangeException();
                }

                SetDispCode(Code);
            }
        }

        public override double Margin
        {
            // The quiet zone is eleven narrow black bar widths. With BarWidthBlack[0] = 0.33 it is
            // 3.63, and it stays 0 until element 0 is set.
            get { return 11 * BarWidthBlack[0]; }
        }

        private String _DispCode = String.Empty;

        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// Mirrors the JAN8 routine with MaxCodeLength 13. When computing, characters past the
        /// twelfth are dropped; when verifying, the thirteenth character must match the computed
        /// digit.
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
                // With IsCheckDigit false, a 12-digit code has no check digit to compare, so
                // InvalidDataException is thrown.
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

    /// <summary>
    /// UPC-A uses 11 data digits and a twelfth check digit. The digit is computed or verified
    /// exactly as for JAN8 and JAN13, with the same CalcCheckDigit type, and Margin keeps the base
    /// value 0.
    /// </summary>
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
        /// For example, with IsCheckDigit true, "12345678901" yields those eleven digits followed
        /// by the computed digit. A 12-character input loses its last character first.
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

    /// <summary>
    /// Code39 has no fixed length. The display code is the input wrapped in asterisks, with an
    /// optional check character before the closing asterisk.
    /// </summary>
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

                // Only an empty string is rejected here, with ArgumentNullException, after it has
                // already been stored in Code.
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
                // Unlike the fixed-length types, turning the flag off never throws here, because
                // SetDispCode then simply omits the check character.
                base.IsCheckDigit = value;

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
        /// Never verifies a supplied check character. With IsCheckDigit false, the code is shown as
        /// given between the asterisks.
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

                // Each character is turned into its position value by
                // Drawing.getDataPositionCode39, and the values are summed. The check character is
                // the one Drawing.getDataCharCode39 returns for the sum modulo 43.
                for (int i = 0; i < iLength; i++)
                {
                    iPos = Drawing.getDataPositionCode39(code[i]);
                    iSum += iPos;
                }
                // Modulo 43 keeps the index between 0 and 42; a sum of 50, for example, gives 7.
                iPos = iSum % 43;
                strCheckDigit = Drawing.getDataCharCode39(iPos).ToString();
                iLength++;
            }

            // For example, code "AB" becomes "*AB", then the check character, then "*" when
            // IsCheckDigit is true, and "*AB*" when it is false. DispDisplayText includes the
            // asterisks too.
            _DispCode = "*" + code + strCheckDigit + "*";
            DispDisplayText = _DispCode;
            return true;
        }
    }
}
