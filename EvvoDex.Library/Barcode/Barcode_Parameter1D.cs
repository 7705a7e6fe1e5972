/*
 * Holds the settings for drawing one-dimensional barcodes and works out, for each symbology, the
 * string to encode and the caption printed under the bars. An abstract base stores size,
 * resolution, margin, font, colour and caption settings. Each subclass fixes the allowed code
 * lengths and, when Code or a check option changes, rebuilds a private DispCode and pushes a
 * human-readable caption through DispDisplayText. Check characters come from the static CheckDigit
 * class or from Drawing helpers. DispDisplayText ignores writes while DisplayText is non-empty, so
 * caption text a caller sets on DisplayText takes priority over generated text.
 */
using System;
using EvvoDex.Core.Common;

namespace EvvoDex.Library.Barcode
{
    /// <summary>
    /// 1次元バーコード作成情報抽象クラス
    /// </summary>
    public abstract class Parameter1D {
        #region 1次元バーコード作成用パラメータ変数
        /// <summary>バーコードパラメータ</summary>
        private string _code = string.Empty;
        /// <summary>数値の単位</summary>
        private UnitType _unit;
        /// <summary>モニタ表示のdpi X値</summary>
        private double _DeviceDpiX = 96;
        /// <summary>モニタ表示のdpi Y値</summary>
        private double _DeviceDpiY = 96;
        /// <summary>印字部のdpi X値</summary>
        private double _TargetdpiX = 300;
        /// <summary>印字部のdpi Y値</summary>
        private double _TargetdpiY = 300;
        /// <summary>バーコードの長さ</summary>
        private double _barHeight;
        /// <summary>バーの最小幅</summary>
        private double _barNarrowWidth;
        /// <summary>スキャン方式対応の黒幅を広げる幅</summary>
        private double _AdjustDotBlack;
        /// <summary>スキャン方式対応の白幅を広げる幅</summary>
        private double _AdjustDotWhite;
        /// <summary>チェックデジットの有無</summary>
        private bool _isCheckDigit = true;
        /// <summary>マージンの有無</summary>
        private bool _isMargin = true;
        /// <summary>マージン</summary>
        private double _margin;
        /// <summary>テキスト表示の有無</summary>
        private bool _isDisplayText = true;
        /// <summary>バーコードに表示する文字因子</summary>
        private string _displayText = string.Empty;
        /// <summary>バーコードに表示する文字因子</summary>
        private string _DispDisplayText = "";
        /// <summary>バーコード下部に表示する文字列の行間</summary>
        private double _textLineSpace;
        /// <summary>フォント名</summary>
        private string _fontName = "MS UI Gothic";
        /// <summary>フォントサイズ</summary>
        private double _fontSize = 20;
        /// <summary>バーコードの色</summary>
        private Color _barColor = Colors.Black;
        /// <summary>テキストの色</summary>
        private Color _textColor = Colors.Black;
        /// <summary>背景の色</summary>
        private Color _backGroundColor = Colors.White;
        /// <summary> 
        /// 最大コード長
        /// </summary>
        public virtual int MaxCodeLength {
            // Each concrete subclass overrides both limits, and their Code setters compare the
            // input length against them.
            get {
                return 0xffff;
            }
        }

        /// <summary> 
        /// 最小コード長
        /// </summary>
        public virtual int MinCodeLength {
            get {
                return 0xffff;
            }
        }
        /// <summary> 
        /// バーコードのコード数値
        /// </summary>
        public virtual string Code {
            get {
                return _code;
            }
            set {
                string.IsNullOrEmpty(value);	// 入力データがnullか否か
                // Assignment happens only on change, and nothing else is recalculated here;
                // subclasses that derive a display code do so in their own overrides after calling
                // base.Code.
                if (value != _code)	//値の更新がなされた場合のみ
                {
                    _code = value;
                }
            }
        }
        /// <summary> 
        /// バーコードの単位
        /// </summary>
        public virtual UnitType Unit {
            get {
                return _unit;
            }
            set {
                if (value != _unit) {
                    _unit = value;
                }
            }
        }
        /// <summary>モニタ表示のdpi X値</summary>
        public virtual double DeviceDpiX {
            get {
                return _DeviceDpiX;
            }
            set {
                if (value != _DeviceDpiX) {
                    _DeviceDpiX = value;
                }
            }
        }
        /// <summary>モニタ表示のdpi Y値</summary>
        public virtual double DeviceDpiY {
            get {
                return _DeviceDpiY;
            }
            set {
                if (value != _DeviceDpiY) {
                    _DeviceDpiY = value;
                }
            }
        }
        /// <summary>印字部のdpi X値</summary>
        public virtual double TargetDpiX {
            get {
                return _TargetdpiX;
            }
            set {
                if (value != _TargetdpiX) {
                    _TargetdpiX = value;
                }
            }
        }
        /// <summary>印字部のdpi Y値</summary>
        public virtual double TargetDpiY {
            get {
                return _TargetdpiY;
            }
            set {
                if (value != _TargetdpiY) {
                    _TargetdpiY = value;
                }
            }
        }
        /// <summary>バーコードの高さ</summary>
        public virtual double BarHeight {
            get {
                return _barHeight;
            }
            set {
                if (value != _barHeight) {
                    _barHeight = value;
                }
            }
        }
        /// <summary>１次元バーコードで使用する幅指定</summary>
        public virtual double BarNarrowWidth {
            get {
                return _barNarrowWidth;
            }
            set {
                if (value != _barNarrowWidth) {
                    _barNarrowWidth = value;
                }
            }
        }
        /// <summary>スキャン方式対応の黒幅を広げる幅</summary>
        public virtual double AdjustDotBlack {
            get {
                return _AdjustDotBlack;
            }
            set {
                if (value != _AdjustDotBlack) {
                    _AdjustDotBlack = value;
                }
            }
        }
        /// <summary>スキャン方式対応の白幅を広げる幅</summary>
        public virtual double AdjustDotWhite {
            get {
                return _AdjustDotWhite;
            }
            set {
                if (value != _AdjustDotWhite) {
                    _AdjustDotWhite = value;
                }
            }
        }
        /// <summary>チェックデジットの有無</summary>
        public virtual bool IsCheckDigit {
            get {
                return _isCheckDigit;
            }
            set {
                if (value != _isCheckDigit) {
                    _isCheckDigit = value;
                }
            }
        }
        /// <summary>マージンの有無</summary>
        public virtual bool IsMargin {
            get {
                return _isMargin;
            }
            set {
                if (value != _isMargin) {
                    _isMargin = value;
                }
            }
        }
        /// <summary>マージン</summary>
        public virtual double Margin {
            get {
                return _margin;
            }
            set {
            }
        }

        /// <summary>テキスト表示の有無</summary>
        public virtual bool IsDisplayText {
            get {
                return _isDisplayText;
            }
            set {
                if (value != _isDisplayText) {
                    _isDisplayText = value;
                }
            }
        }

        /// <summary>バーコード下部に表示する文字列の行間</summary>
        public virtual double TextLineSpace {
            get {
                return _textLineSpace;
            }
            set {
                if (value != _textLineSpace) {
                    _textLineSpace = value;
                }
            }
        }

        /// <summary>バーコードに表示する文字因子</summary>
        public virtual string DisplayText {
            get {
                return _displayText;
            }
            // Setting DisplayText also overwrites the generated caption. While DisplayText stays
            // non-empty, later DispDisplayText writes from the subclasses are dropped, so a custom
            // caption survives Code changes; clearing it to an empty string lets the next rebuild
            // write again.
            set {
                if (value != _displayText) {
                    _displayText = value;
                    _DispDisplayText = value;
                }
            }
        }

        /// <summary>バーコードに表示する文字因子</summary>
        public virtual string DispDisplayText {
            get {
                return _DispDisplayText;
            }
            // Writes are accepted only while DisplayText is empty. Every subclass routes its
            // generated caption through here, so a caller-supplied DisplayText is never replaced.
            set {
                if (DisplayText.Length <= 0) {
                    _DispDisplayText = value;
                }
            }
        }

        /// <summary>バーコードのフォント名</summary>
        public virtual string FontName {
            get {
                return _fontName;
            }
            set {
                // Null and empty names are rejected with ArgumentNullException; together with the
                // non-empty default, FontName always holds a non-empty string.
                if (string.IsNullOrEmpty(value)) {
                    throw new ArgumentNullException();
                }
                if (value != _fontName) {
                    _fontName = value;
                }
            }
        }

        /// <summary>バーコードのフォントサイズ</summary>
        public virtual double FontSize {
            get {
                return _fontSize;
            }
            set {
                if (value != _fontSize) {
                    _fontSize = value;
                }
            }
        }

        /// <summary>バーコードの色</summary>
        public virtual Color BarColor {
            get {
                return _barColor;
            }
            set {
                if (value != _barColor) {
                    _barColor = value;
                }
            }
        }
        /// <summary>テキストの色</summary>
        public virtual Color TextColor {
            get {
                return _textColor;
            }
            set {
                if (value != _textColor) {
                    _textColor = value;
                }
            }
        }

        /// <summary>背景の色</summary>
        public virtual Color BackGroundColor {
            get {
                return _backGroundColor;
            }
            set {
                if (value != _backGroundColor) {
                    _backGroundColor = value;
                }
            }
        }
        #endregion 1次元バーコード作成用パラメータメソッド
    }

    #region JAN8コード
    /// <summary>
    /// JAN8コードバーコード情報
    /// </summary>
    /// <description>リテールコード・EAN-8
    /// 1次元バーコードの一種。小売用バーコードの一種としてGS1 ジャパンが規格化したもの。
    /// 7桁のコードと1桁のチェックデジットからなる8桁の商品コードの他、モジュール幅、色、文字列などを表示するためのプロパティを持つ。
    /// </description>
    public class ParameterJan8 : Parameter1D {
        /// <summary>
        /// Seven data digits; the eighth character is the check digit that SetDispCode appends.
        /// </summary>
        public override int MaxCodeLength {
            get {
                return 7;
            }
        }

        public override int MinCodeLength {
            get {
                return 7;
            }
        }

        private string _DispCode = string.Empty;
        /// <summary> 
        /// バーコードのコード数値
        /// </summary>
        public override string Code {
            get {
                return base.Code;
            }
            set {
                // base.Code is assigned before the length check. A rejected value therefore stays
                // in Code, while DispCode and the generated caption are cleared and
                // ArgumentOutOfRangeException is thrown. Only exactly seven characters pass.
                base.Code = value;
                if (value.Length != this.MaxCodeLength) {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentOutOfRangeException();
                }
                SetDispCode(base.Code);
            }
        }
        public string DispCode {
            get {
                return _DispCode;
            }
        }
        /// <summary>
        /// Appends a Modulus10Wait3 check digit. For 4901234 the weights from the left are
        /// 3,1,3,1,3,1,3, giving a sum of 43. The digit is (10 - 3) % 10 = 7, so DispCode and the
        /// caption become 49012347.
        /// </summary>
        private bool SetDispCode(string code) {
            string ccode = String.Empty;		// チェックデジット
            // 除算方式modulus10 チェックデジット取得
            ccode = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
            _DispCode = code + ccode;
            DispDisplayText = _DispCode;
            return true;
        }
    }
    #endregion JAN8コード

    #region JAN13コード
    /// <summary>
    /// JAN13コードバーコード情報
    /// </summary>
    /// <descrption>13桁世界共通商品コードバーコードEAN-13
    /// 12桁の商品コードとチェックデジットから成っている。
    /// </descrption>
    public class ParameterJan13 : Parameter1D {
        public override int MaxCodeLength {
            get {
                return 12;
            }
        }

        public override int MinCodeLength {
            get {
                return 12;
            }
        }

        private string _DispCode = string.Empty;
        /// <summary> 
        /// バーコードのコード数値
        /// </summary>
        public override string Code {
            get {
                return base.Code;
            }
            set {
                base.Code = value;
                // Same rule as the eight-digit type: the value is stored first, and any length
                // other than twelve clears the derived strings and throws.
                if (value.Length != this.MaxCodeLength) {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentOutOfRangeException();
                }
                SetDispCode(base.Code);
            }
        }
        public string DispCode {
            get {
                return _DispCode;
            }
        }
        /// <summary>
        /// With twelve digits the weights run 1,3,1,3… from the left, so the rightmost digit gets
        /// 3. For 490123456789 the sum is 126 and the check digit is 4, giving 4901234567894.
        /// </summary>
        private bool SetDispCode(string code) {
            string ccode = String.Empty;		// チェックデジット
            // 除算方式modulus10 チェックデジット取得
            ccode = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
            _DispCode = code + ccode;
            DispDisplayText = _DispCode;
            return true;
        }
        public override double Margin {
            get {
                // Margin is derived rather than stored: eleven narrow-bar widths. For example, a
                // BarNarrowWidth of 0.33 gives 3.63 in the current Unit.
                return 11.0 * base.BarNarrowWidth;
            }
        }
    }
    #endregion JAN13コード

    #region UPC-Aコード
    /// <summary>
    /// UPC-Aコードバーコード情報
    /// </summary>
    public class ParameterUpcA : Parameter1D {
        public override int MaxCodeLength {
            get {
                return 11;
            }
        }

        public override int MinCodeLength {
            get {
                return 11;
            }
        }

        private string _DispCode = string.Empty;
        /// <summary> 
        /// バーコードのコード数値
        /// </summary>
        public override string Code {
            get {
                return base.Code;
            }
            set {
                base.Code = value;
                // Eleven digits are required. The value is stored before the check, and a wrong
                // length clears DispCode and the caption before throwing.
                if (value.Length != this.MaxCodeLength) {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentOutOfRangeException();
                }
                SetDispCode(base.Code);
            }
        }
        public string DispCode {
            get {
                return _DispCode;
            }
        }

        /// <summary>
        /// Eleven digits give weights 3,1,3… from the left. 03600029145 sums to 58, so the check
        /// digit is 2 and DispCode becomes 036000291452.
        /// </summary>
        private bool SetDispCode(string code) {
            string ccode = String.Empty;		// チェックデジット
            // 除算方式modulus10 チェックデジット取得
            ccode = CheckDigit.CalcCheckDigit(code, CheckDigit.CheckDigitType.Modulus10Wait3);
            _DispCode = code + ccode;
            DispDisplayText = _DispCode;
            return true;
        }
    }

    /// <summary>
    /// UPC-Eコードバーコード情報
    /// </summary>
    public class ParameterUpcE : Parameter1D {
        public override int MaxCodeLength {
            get {
                return 6;
            }
        }

        public override int MinCodeLength {
            get {
                return 6;
            }
        }

        private string _DispCode = string.Empty;
        /// <summary> 
        /// バーコードのコード数値
        /// </summary>
        public override string Code {
            get {
                return base.Code;
            }
            set {
                base.Code = value;
                // Exactly six digits are required. This check also guarantees that
                // GetUpcECheckDigit can read six characters.
                if (value.Length != this.MaxCodeLength) {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentOutOfRangeException();
                }
                SetDispCode(base.Code);
            }
        }
        public string DispCode {
            get {
                return _DispCode;
            }
        }

        /// <summary>
        /// Unlike the other types, DispCode keeps only the six input digits. The caption adds a
        /// leading 0 and the check digit, so 123456 is shown as 01234565.
        /// </summary>
        private bool SetDispCode(string code) {
            string ccode = String.Empty;		// チェックデジット
            // UPC-E チェックデジット取得
            ccode = GetUpcECheckDigit(code);
            _DispCode = code;
            DispDisplayText = "0" + code + ccode;
            return true;
        }

        /// <summary>チェックデジット</summary>
        private int _checkDigitValue;
        public int CheckDigitValue {
            get {
                return _checkDigitValue;
            }
        }

        /// <summary>
        /// UPC-Eのチェックデジットを求める関数
        /// </summary>
        /// <param name="code">チェックデジットを求めるコード</param>
        /// <returns>求めたチェックデジットのASCIIコードを返します</returns>
        private string GetUpcECheckDigit(string code) {
            int[] dd = new int[6];		//コード
            //チェックデジットを求める。
            int i;
            //コードの一文字一文字を数値化して配列に代入する。
            for (i = 0; i <= dd.GetUpperBound(0); i++) {
                // Each character must be a decimal digit; otherwise Convert.ToInt32 throws
                // FormatException out of the Code setter after the value has been stored.
                dd[i] = Convert.ToInt32(code.Substring(i, 1));
            }

            int ss = 0;					//計算した値
            // The weighting depends on the last digit. For 0–2 that digit is added at weight 1 and
            // the third digit gets weight 3. For 3 and 4 the last digit is left out, and the
            // fourth digit's weight is 1 or 3 respectively. For 5–9 the weights simply alternate
            // 1,3 with the last digit at 3.
            switch (dd[5]) {
                case 0:
                case 1:
                case 2:
                    //文字列の6桁目が0,1,2の場合

                    ss = dd[0] + dd[1] * 3 + dd[5] + dd[2] * 3 + dd[3] + dd[4] * 3;
                    break;

                case 3:
                    //文字列の6桁目が3の場合

                    ss = dd[0] + dd[1] * 3 + dd[2] + dd[3] + dd[4] * 3;
                    break;

                case 4:
                    //文字列の6桁目が4の場合

                    ss = dd[0] + dd[1] * 3 + dd[2] + dd[3] * 3 + dd[4] * 3;
                    break;

                default:
                    //文字列の6桁目が0,1,2以外(残りは５～９)

                    ss = dd[0] + dd[1] * 3 + dd[2] + dd[3] * 3 + dd[4] + dd[5] * 3;
                    // Example 123456: 1 + 2×3 + 3 + 4×3 + 5 + 6×3 = 45.
                    break;
            }

            // 1000-sを計算して、下一桁がチェックデジットの値になる。
            ss = 1000 - ss;
            // The largest possible sum is far below 1000, so 1000 - ss stays positive and its last
            // digit is the complement of the sum's last digit. A sum of 45 gives 955 and a check
            // digit of 5.
            int m = ss % 10;

            // チェックデジットのASCIIコードを求める
            _checkDigitValue = m;
            // Keeps the numeric value for CheckDigitValue and returns it as a character by adding
            // it to '0'.
            return ((char)(0x30 + m)).ToString();
        }

    }

    #endregion UPC-Eコード

    #region CODE39コード
    /// <summary>
    /// CODE39コードバーコード情報
    /// </summary>
    public class ParameterCode39 : Parameter1D {
        /// <summary>バーレシオ最小値</summary>
        private double _barRatioMin = 2.0;
        /// <summary>バーレシオ最大値</summary>
        private double _barRatioMax = 3.0;
        /// <summary>バーレシオに使う値</summary>
        private double _barRatio = 2.5;

        public override int MaxCodeLength {
            get {
                return 128;
            }
        }

        public override int MinCodeLength {
            get {
                return 1;
            }
        }

        /// <summary>最小値</summary>
        public virtual double BarRatioMin {
            get {
                return _barRatioMin;
            }
        }

        /// <summary>最大値</summary>
        public virtual double BarRatioMax {
            get {
                return _barRatioMax;
            }
        }

        /// <summary>バーレシオに使う数値</summary>
        public virtual double BarRatio {
            get {
                return _barRatio;
            }
            set {
                if (value != _barRatio) {
                    _barRatio = value;
                }
            }
        }

        private string _DispCode = "";
        /// <summary> 
        /// バーコードのコード数値
        /// </summary>
        public override string Code {
            get {
                return base.Code;
            }
            set {
                // The value is stored before validation. With MinCodeLength at 1, only an empty
                // string fails here; it clears the derived strings and throws
                // ArgumentNullException.
                base.Code = value;
                if (value.Length < this.MinCodeLength) {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentNullException();
                }
                SetDispCode(base.Code);
            }
        }

        /// <summary>チェックデジットの有無</summary>
        public override bool IsCheckDigit {
            get {
                return base.IsCheckDigit;
            }
            set {
                // When a code is already present, the display code is rebuilt at once, so toggling
                // the check character updates DispCode without reassigning Code.
                base.IsCheckDigit = value;
                if (Code.Length >= this.MinCodeLength) {
                    SetDispCode(base.Code);
                }
            }
        }
        public string DispCode {
            get {
                return _DispCode;
            }
        }
        private bool SetDispCode(string code) {
            int length = code.Length;
            string checkChar = "";
            // The check character is the sum of each character's value from
            // Drawing.getDataPositionCode39, taken mod 43 and turned back into a character by
            // Drawing.getDataCharCode39.
            if (IsCheckDigit) {
                int sum = 0, tmp = 0;
                for (int i = 0; i < length; ++i) {
                    tmp = Drawing.getDataPositionCode39(code[i]);
                    sum += tmp;
                }
                tmp = sum % 43;
                checkChar = Drawing.getDataCharCode39(tmp).ToString();
                length++;
            }
            // The result is wrapped in '*' on both sides. For example, ABC with check character x
            // gives *ABCx*, and that same string becomes the caption.
            _DispCode = "*" + code + checkChar + "*";
            DispDisplayText = _DispCode;
            return true;
        }
    }

    #endregion CODE39コード

    #region CODE128コード
    /// <summary>
    /// CODE128コードバーコード情報
    /// </summary>
    public class ParameterCode128 : Parameter1D {
        /// <summary>符号化データ</summary>
        private int[] _Code128EncodeData = new int[387];
        /// <summary>スタートコード</summary>
        private StartCode _startCode;

        /// <summary>
        /// Input symbols are read up to an EndOfCode128Data entry; the array must contain that
        /// terminator for the loop in SetDispCode to stop.
        /// </summary>
        private Code128Charcters[] _Code128DataArray;
        /// <summary>コードデータ長</summary>
        private int _code128EncodeDataLength;

        public override int MaxCodeLength {
            get {
                return 128;
            }
        }

        public override int MinCodeLength {
            get {
                return 1;
            }
        }

        private string _DispCode = "";
        /// <summary>スタートコードの有無</summary>
        public virtual StartCode StartCode {
            get {
                return _startCode;
            }
            set {
                // Changing StartCode does not call SetDispCode; encoding is rerun only by
                // Code128DataArray or IsCheckDigit.
                if (value != _startCode) {
                    _startCode = value;
                }
            }
        }

        /// <summary>コードデータ配列</summary>
        public virtual Code128Charcters[] Code128DataArray {
            // This type does not override Code, so setting Code encodes nothing; encoding starts
            // from the symbol array assigned here.
            get {
                return _Code128DataArray;
            }
            set {
                // Null and zero-length arrays are ignored and leave the previous data in place.
                // Any other array replaces it and is encoded immediately.
                if (value != null) {
                    if (value.Length <= 0)
                        return;
                    _Code128DataArray = value;
                    SetDispCode();
                }
            }
        }
        /// <summary>コードデータ長</summary>
        public virtual int Code128EncodeDataLength {
            get {
                return _code128EncodeDataLength;
            }
        }

        /// <summary>符号化データ</summary>
        public virtual int[] Code128EncodeData {
            get {
                return _Code128EncodeData;
            }
        }

        /// <summary>チェックデジットの有無</summary>
        public override bool IsCheckDigit {
            get {
                return base.IsCheckDigit;
            }
            set {
                // Re-encodes on every assignment, even when the value is unchanged, because
                // SetDispCode runs unconditionally after the base setter.
                base.IsCheckDigit = value;
                SetDispCode();
            }
        }
        public string DispCode {
            get {
                return _DispCode;
            }
        }
        private bool SetDispCode() {
            // Drawing.EncodeCode128Data receives this object and both arrays by reference. It
            // returns a count that becomes Code128EncodeDataLength; a negative count marks
            // failure.
            int num = Drawing.EncodeCode128Data(this, ref _Code128DataArray, ref _Code128EncodeData);
            if(num<0){
                // On failure, the first encoded entry is set to -1, the length to 0, and a single
                // space becomes the caption.
                _Code128EncodeData[0] = -1;
                _code128EncodeDataLength = 0;
                DispDisplayText = " ";
                return false;
            }
            
            _code128EncodeDataLength = num;

            int i = 0;
            string disp = string.Empty;
            // Only entries from 32 to 126, the printable ASCII range, are copied into the caption;
            // other symbol values in the array are skipped.
            while (_Code128DataArray[i] != Code128Charcters.EndOfCode128Data) {
                int c = (int)_Code128DataArray[i];
                if (c >= 32 && c <= 126) {
                    disp += (char)c;
                }
                ++i;
            }
            if (disp.Length > 0) {
                DispDisplayText = disp;
            } else {
                DispDisplayText = " ";
            }
            return true;
        }
    }

    #endregion CODE128コード

    #region NW7(CODEBARコード)
    /// <summary>
    /// NW7(CODEBARコード)バーコード情報
    /// </summary>
    public class ParameterNw7 : Parameter1D {
        /// <summary>チェックデジットの種類</summary>
        CheckDigit.CheckDigitType _cdType;
        /// <summary>バーレシオ最小値</summary>
        private double _barRatioMin = 2.0;
        /// <summary>バーレシオ最大値</summary>
        private double _barRatioMax = 3.0;
        /// <summary>バーレシオに使う値</summary>
        private double _barRatio = 2.5;

        public override int MaxCodeLength {
            get {
                return 128;
            }
        }

        public override int MinCodeLength {
            get {
                return 3;
            }
        }

        /// <summary>チェックデジットの種類</summary>
        public virtual CheckDigit.CheckDigitType CheckDigitType {
            get {
                return _cdType;
            }
            set {
                if (value != _cdType) {
                    _cdType = value;
                    // Rebuilds only on a real change, and only when a code of at least
                    // MinCodeLength characters is already stored.
                    if (Code.Length >= MinCodeLength) {
                        SetDispCode(base.Code);
                    }
                }
            }
        }

        /// <summary>最小値</summary>
        public virtual double BarRatioMin {
            get {
                return _barRatioMin;
            }
        }

        /// <summary>最大値</summary>
        public virtual double BarRatioMax {
            get {
                return _barRatioMax;
            }
        }

        /// <summary>バーレシオに使う数値</summary>
        public virtual double BarRatio {
            get {
                return _barRatio;
            }
            set {
                if (value != _barRatio) {
                    _barRatio = value;
                }
            }
        }

        private string _DispCode = "";
        /// <summary>バーコードのコード数値</summary>
        public override string Code {
            get {
                return base.Code;
            }
            set {
                // Validation runs before storing, so a code shorter than three characters throws
                // ArgumentNullException and leaves the previous Code untouched.
                if (value.Length < MinCodeLength)
                    throw new ArgumentNullException();
                base.Code = value;
                SetDispCode(base.Code);
            }
        }

        /// <summary>チェックデジットの有無</summary>
        public override bool IsCheckDigit {
            get {
                return base.IsCheckDigit;
            }
            set {
                base.IsCheckDigit = value;
                if (Code.Length >= MinCodeLength) {
                    SetDispCode(base.Code);
                }
            }
        }

        public string DispCode {
            get {
                return _DispCode;
            }
        }
        private bool SetDispCode(string code) {
            // Codes shorter than three characters produce no display code, and the method returns
            // false.
            if (code.Length >= MinCodeLength) {
                string dc = code;
                // After upper-casing, T, N, * and E are replaced by A, B, C and D so the lookup
                // table below can find them. DispCode receives this mapped form, while the caption
                // keeps the caller's characters.
                dc = dc.ToUpper();
                dc = dc.Replace("T", "A");
                dc = dc.Replace("N", "B");
                dc = dc.Replace("*", "C");
                dc = dc.Replace("E", "D");
                string cdChar = "";
                if (IsCheckDigit) {
                    if (_cdType == CheckDigit.CheckDigitType.Standard) {
                        // Characters outside this table add nothing to the sum. Example: A12B
                        // gives 16 + 1 + 2 + 17 = 36, 36 % 16 = 4, and (16 - 4) % 16 = 12, so the
                        // check character is ':'.
                        string str = "0123456789-$:/.+ABCD";
                        int sum = 0, tmp = 0;
                        for (int i = 0; i < code.Length; ++i) {
                            tmp = str.IndexOf(dc[i]);
                            if (tmp >= 0) {
                                sum += tmp;
                            }
                        }
                        sum %= 16;
                        sum = (16 - sum) % 16;
                        cdChar = str[sum].ToString();
                        // The check character goes before the last character, so A12B becomes
                        // A12:B and the final character stays last.
                        dc = dc.Insert(dc.Length - 1, cdChar);
                        DispDisplayText = code.Insert(code.Length - 1, cdChar);
                    } else {
                        // Other check types see only the characters between the first and last;
                        // for A12345B the input is 12345.
                        string tcode = dc.Substring(1, dc.Length - 2);
                        cdChar = CheckDigit.CalcCheckDigit(tcode, _cdType);
                        dc = dc.Insert(dc.Length - 1, cdChar);
                        DispDisplayText = code.Insert(code.Length - 1, cdChar);
                    }
                } else {
                    DispDisplayText = code;
                }
                _DispCode = dc;
                return true;
            }
            return false;
        }
    }
    #endregion NW7(CODEBARコード)

    #region ITFコード
    /// <summary>
    /// ITFコードバーコード情報
    /// </summary>
    public class ParameterItf : Parameter1D {
        /// <summary>バーレシオ最小値</summary>
        private double _barRatioMin = 2.0;
        /// <summary>バーレシオ最大値</summary>
        private double _barRatioMax = 3.0;
        /// <summary>バーレシオに使う値</summary>
        private double _barRatio = 2.5;

        public override int MaxCodeLength {
            get {
                return 128;
            }
        }

        public override int MinCodeLength {
            get {
                return 1;
            }
        }
        private string _DispCode = "";
        /// <summary> 
        /// ITFコードの文字列
        /// </summary>
        public override string Code {
            get {
                return base.Code;
            }
            set {
                // Length is checked before storing, so a code outside 1–128 characters throws and
                // leaves Code unchanged.
                if (value.Length < MinCodeLength || value.Length > MaxCodeLength)
                    throw new ArgumentOutOfRangeException();
                base.Code = value;
                SetDispCode(base.Code);
            }
        }

        /// <summary>チェックデジットの有無</summary>
        public override bool IsCheckDigit {
            get {
                return base.IsCheckDigit;
            }
            set {
                base.IsCheckDigit = value;
                if (Code.Length >= MinCodeLength) {
                    SetDispCode(base.Code);
                }
            }
        }

        /// <summary>ベアラバーの有無(ベアラバー=外接線)</summary>
        private bool _isBearerbar;
        /// <summary> 
        /// ベアラバーの有無(ベアラバー=外接線) 
        /// </summary>
        public virtual bool IsBearerbar {
            get {
                return _isBearerbar;
            }
            set {
                if (value != _isBearerbar) {
                    _isBearerbar = value;
                    // Toggling bearer bars rebuilds immediately. With no code stored, SetDispCode
                    // returns false and leaves the derived strings as they were.
                    SetDispCode(base.Code);
                }
            }
        }

        /// <summary>最小値</summary>
        public virtual double BarRatioMin {
            get {
                return _barRatioMin;
            }
        }

        /// <summary>最大値</summary>
        public virtual double BarRatioMax {
            get {
                return _barRatioMax;
            }
        }

        /// <summary>バーレシオに使う数値</summary>
        public virtual double BarRatio {
            get {
                return _barRatio;
            }
            set {
                if (value != _barRatio) {
                    _barRatio = value;
                }
            }
        }
        public string DispCode {
            get {
                return _DispCode;
            }
        }
        private bool SetDispCode(string code) {
            // Example with the check digit on: 1234 gets weights 1,3,1,3, giving a sum of 22 and a
            // check digit of 8. That makes 12348, which is padded to an even length as 012348.
            if (code.Length >= MinCodeLength && code.Length <= MaxCodeLength) {
                string dc = code;
                if (IsCheckDigit) {
                    // 除算方式modulus10 チェックデジット取得
                    string cdChar = CheckDigit.CalcCheckDigit(dc, CheckDigit.CheckDigitType.Modulus10Wait3);
                    dc += cdChar;
                }
                // ITF encodes digits in pairs, so an odd-length string is padded with a leading
                // zero.
                if (dc.Length % 2 == 1) {
                    dc = "0" + dc;	//奇数桁の場合は先頭に０追加
                }
                // DispCode is captured before the spacing below, so the spaces appear only in the
                // caption.
                _DispCode = dc;
                if (_isBearerbar) {
                    // A space is inserted before the last character and then every five positions
                    // further back. 012348 becomes 01234 8, and a twelve-character string gets
                    // spaces after its sixth and eleventh characters.
                    for (int i = dc.Length - 1; i > 0; i -= 5) {
                        dc = dc.Insert(i, " ");
                    }
                }
                DispDisplayText = dc;
                return true;
            }
            return false;
        }
    }
    #endregion　ITFコード

    #region 客番バーコード

    /// <summary>
    /// Builds a customer-number display code from digits, hyphens and capital letters. Point only
    /// stores a value in the code shown.
    /// </summary>
    public class ParameterCustomer : Parameter1D {
        public override int MaxCodeLength {
            get {
                return 128;
            }
        }

        public override int MinCodeLength {
            get {
                return 1;
            }
        }

        private double _point = 10;
        public double Point {
            get {
                return _point;
            }
            set {
                _point = value;
            }
        }

        private string _DispCode = "";
        public override string Code {
            get {
                return base.Code;
            }
            set {
                // Empty codes throw ArgumentNullException. Codes containing anything other than
                // digits, '-' or A–Z throw ArgumentException after clearing DispCode, but by then
                // the value is already stored in Code.
                if (value.Length < MinCodeLength)
                    throw new ArgumentNullException();
                base.Code = value;
                if (!SetDispCode(base.Code)) {
                    _DispCode = "";
                    throw new ArgumentException();
                }
            }
        }

        public string DispCode {
            get {
                return _DispCode;
            }
        }

        private bool SetDispCode(string code) {
            // Builds a fixed 20-character body plus one check character. The index i counts output
            // positions and j counts input characters, which differ once letters take two
            // positions.
            int j = 0, totalWait = 0;
            _DispCode = "";
            for (int i = 0; i < 20; ++i) {
                if (j < code.Length) {
                    char cc = code[j];
                    if (cc >= '0' && cc <= '9') {
                        _DispCode += cc;
                    } else if (cc == '-') {
                        _DispCode += cc;
                    } else if (cc >= 'A' && cc <= 'Z') {
                        // Each capital letter takes two positions: a, b or c for the tens of its
                        // alphabet index, then a digit for the units. K (index 10) becomes b0 and
                        // Z (25) becomes c5; the extra ++i accounts for the second position.
                        int letterIndex = cc - 'A';
                        int quo = letterIndex / 10;
                        int rem = letterIndex % 10;
                        _DispCode += (char)(quo + 'a');
                        _DispCode += (char)(rem + '0');
                        ++i;
                    } else {
                        return false;
                    }
                } else {
                    // Positions beyond the end of the input are padded with d.
                    _DispCode += "d";
                }
                ++j;
            }
            // A letter that starts at the twentieth position yields 21 characters, so the body is
            // cut back to 20 and the letter's digit half is dropped. Input beyond twenty positions
            // is ignored.
            _DispCode = _DispCode.Substring(0, 20);
            for (int i = 0; i < 20; ++i) {
                // Each body character's index in Drawing.CustomerChars is summed. The sum is
                // complemented mod 19 and used to index that same string: a sum of 38 gives index
                // 0, and a sum of 40 gives (19 - 2) % 19 = 17.
                totalWait += Drawing.CustomerChars.IndexOf(_DispCode[i]);
            }
            totalWait %= 19;
            totalWait = (19 - totalWait) % 19;
            _DispCode += Drawing.CustomerChars[totalWait];
            return true;
        }
    }

    #endregion 客番バーコード

    #region チェックデジット

    /// <summary>
    /// Static check-digit helpers. Each digit result is returned as a character built from '0' plus
    /// the computed value, and the enum below selects the algorithm in CalcCheckDigit.
    /// </summary>
    public static class CheckDigit {

        /// <summary>
        /// チェックデジットの種類
        /// </summary>
        public enum CheckDigitType {
            /// <summary>
            /// CalcCheckDigit has no case for Standard; ParameterNw7 computes that type itself.
            /// </summary>
            Standard = 0,
            Modulus7DR = 7, // 7で割った余り
            Modulus7DSR = 8, // 7から余りを引いた値
            Modulus9DR = 9, // 9で割った余り
            Modulus9DSR = 10, // 9から余りを引いた値
            Modulus10Wait3 = 11, // 除算方式 modulus10(乗数:3)チェックデジット算出
            Modulus10Wait2 = 12, // 除算方式 modulus10(乗数:2)チェックデジット算出
            Modulus10Luhns = 13, // 除算方式 modulus10(Luhns)チェックデジット算出
            Modulus11 = 21, // 除算方式 modulus11(ウェイトなし)
            Modulus11Wait = 22, // 除算方式 modulus11(ウェイト付き)
        }

        #region メソッド

        /// <summary>
        /// チェックデジットの計算
        /// </summary>
        /// <param name="Code">計算する文字列</param>
        /// <param name="CDType">チェックデジットの種類</param>
        /// <returns></returns>
        internal static String CalcCheckDigit(String Code, CheckDigitType CDType) {
            string tc = "";
            // Any type without a case here, including Standard, leaves tc empty, so an empty
            // string is returned.
            switch (CDType) {
                case CheckDigitType.Modulus10Wait3://除算方式modulus10(乗数:3)チェックデジット算出
                    // All three modulus-10 variants complement the remainder (bDsr true) and put
                    // the higher weight on the rightmost digit. Luhn differs only in summing the
                    // digits of each product.
                    tc = CalcModulus10(Code, 3, 1, true, false);
                    break;

                case CheckDigitType.Modulus10Wait2://除算方式modulus10(乗数:2)チェックデジット算出
                    tc = CalcModulus10(Code, 2, 1, true, false);
                    break;

                case CheckDigitType.Modulus10Luhns://除算方式modulus10(luhnsアルゴリズム)チェックデジット
                    tc = CalcModulus10(Code, 2, 1, true, true);
                    break;

                case CheckDigitType.Modulus11://除算方式modulus11(ウェイトなし)
                    tc = CalcModulus11(Code);
                    break;
                case CheckDigitType.Modulus11Wait://除算方式modulus11(ウェイト付き)
                    tc = CalcModulus11Wait(Code);
                    break;
                case CheckDigitType.Modulus7DR://7で割った余りをチェックデジットとする。
                    {
                        // ExMod gives the remainder of the whole digit string read as one number,
                        // so the check digit here is 0–6.
                        int dataSum = ExMod(Code, 7);
                        char c = (char)(dataSum + '0');
                        tc = c.ToString();
                    }
                    break;
                case CheckDigitType.Modulus7DSR://7で引いた余りをチェックデジットとする。
                    {
                        int dataSum = ExMod(Code, 7);
                        // Seven minus the remainder gives 1–7, so a remainder of 0 produces 7
                        // rather than 0.
                        dataSum = 7 - dataSum;
                        char c = (char)(dataSum + '0');
                        tc = c.ToString();
                    }
                    break;
                case CheckDigitType.Modulus9DR://9で割った余りをチェックデジットとする
                    {
                        int dataSum = ExMod(Code, 9);
                        char c = (char)(dataSum + '0');
                        tc = c.ToString();
                    }
                    break;
                case CheckDigitType.Modulus9DSR://9で引いた余りをチェックデジットとする
                    {
                        // Nine minus the remainder gives 1–9, so a remainder of 0 produces 9.
                        int dataSum = ExMod(Code, 9);
                        dataSum = 9 - dataSum;
                        char c = (char)(dataSum + '0');
                        tc = c.ToString();
                    }
                    break;
            }
            return tc;
        }

        /// <summary>
        /// 除算方式modulus10チェックデジット算出
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Wait1"></param>
        /// <param name="Wait2"></param>
        /// <param name="bDsr"></param>
        /// <param name="bDiv"></param>
        /// <returns></returns>
        internal static String CalcModulus10(String Code, int Wait1, int Wait2, bool bDsr, bool bDiv) {
            int Total = 0;			// 合計値
            bool isBit;

            // Only characters found in this string take part; anything else is skipped.
            String compStr = "0123456789";

            // 文字列の桁数が２の倍数か否か（偶数or奇数）
            if (Code.Length % 2 == 0)	//偶数の場合
            {
                isBit = false;
            } else	//奇数の場合
            {
                isBit = true;
            }
            int alt;
            for (int index = 0; index < Code.Length; index++) {
                alt = compStr.IndexOf(Code[index]);

                // Non-digits are skipped without flipping isBit, so they do not shift the
                // alternation of weights.
                if (alt >= 0) {
                    if (isBit)		//isBit=trueの時係数Wait1
                    {
                        alt = alt * Wait1;
                    } else			//isBit=falseのとき係数Wait2
                    {
                        alt = alt * Wait2;
                    }
                    isBit = !isBit;		//isBit反転

                    if (bDiv)			// luhnsアルゴリズムの場合は各桁の値を足す
                    {
                        // For Luhn, a two-digit product such as 7 × 2 = 14 contributes 1 + 4 = 5.
                        Total = Total + alt / 10 + (alt % 10);
                    } else				//luhnsアルゴリズム以外は値を足す
                    {
                        Total += alt;
                    }
                }
            }
            /*
             1	mod		total / 10
             2	if		bDsr == true
             TRUE	ret = (10 - Total) % 10
             FALSE	ret = Total % 10
             */
            Total = Total % 10;
            // With bDsr the result is (10 - r) % 10, so a remainder of 0 stays 0 instead of
            // becoming 10. Without it the remainder itself is returned.
            if (bDsr == true) {
                Total = 10 - Total;
                Total = Total % 10;
            } else {
                Total = Total % 10;
            }
            char ch = (char)(0x30 + Total);
            return ch.ToString();

        }


        /// <summary>
        /// 除算方式modulus11(ウェイトなし)チェックデジットを算出
        /// </summary>
        /// <param name="Code">チェックデジットを算出するコード</param>
        /// <returns>チェックデジット</returns>
        internal static String CalcModulus11(String Code) {
            string tc = "";					//チェックデジットの値
            int[] nWaits = new int[] { 2, 3, 4, 5, 6, 7 };
            // Weights 2 to 7 are applied starting from the rightmost digit and repeat. For 1234:
            // 4×2 + 3×3 + 2×4 + 1×5 = 30, 30 % 11 = 8, so the check digit is 3.
            int total = AddWaitArray(Code, nWaits);
            if (total < 0)	//引数に数字以外の値が入っていたら空白を返す
                return tc;
            total %= 11;
            int checkDigit;
            // Remainders 0 and 1 both map to 0, so the result is always a single digit from 0 to
            // 9.
            if (total == 0 || total == 1) {
                checkDigit = 0;
            } else {
                checkDigit = 11 - total;
            }
            tc = ((char)(0x30 + checkDigit)).ToString();
            return tc;
        }

        /// <summary>
        /// 除算方式modulus11(ウェイトあり)チェックデジットを算出
        /// </summary>
        /// <param name="Code">チェックデジットを算出するコード</param>
        /// <returns>チェックデジット</returns>
        internal static String CalcModulus11Wait(String Code) {
            string tc = "";					//チェックデジットの値
            int[] nWaits1 = new int[] { 2, 6, 3, 5, 4, 8, 7, 10, 9, 5, 3, 6 };
            int[] nWaits2 = new int[] { 9, 5, 8, 6, 7, 3, 4, 10, 2, 6, 8, 5 };
            // The first weight set is tried first. Only a remainder of 1, which would give 10,
            // triggers a second pass with nWaits2, where remainders 0 and 1 both map to 0.
            int total = AddWaitArray(Code, nWaits1);
            if (total < 0)	//引数に数字以外の値が入っていたら空白を返す
                return tc;
            total %= 11;
            int checkDigit;
            if (total == 0) {
                checkDigit = 0;
            } else if (total == 1) {
                total = AddWaitArray(Code, nWaits2);
                if (total < 0)	//引数に数字以外の値が入っていたら空白を返す
                    return tc;
                total %= 11;
                if (total == 0 || total == 1) {
                    checkDigit = 0;
                } else {
                    checkDigit = 11 - total;
                }
                tc = ((char)(0x30 + checkDigit)).ToString();
                return tc;
            } else {
                checkDigit = 11 - total;
            }
            tc = ((char)(0x30 + checkDigit)).ToString();
            return tc;
        }
        /// <summary>
        /// 各要素に対して,ウェイトを掛けた値を加算した値を算出する
        /// </summary>
        /// <param name="Code">値を加算するコード</param>
        /// <param name="nWaits">各要素のウェイト</param>
        /// <returns>加算した値 -1:数字以外を含む</returns>
        internal static int AddWaitArray(string Code, params int[] nWaits) {
            int nbase = nWaits.Length;
            int nWait = 0;
            int total = 0;
            // Walks from the rightmost character so that nWaits[0] applies to the last digit, and
            // the weights repeat once the array is used up. A character outside 0–9 returns -1,
            // and an empty code sums to 0.
            for (int index = Code.Length - 1; index >= 0; index--) {
                int n = Code[index] - '0';
                if (n < 0 || n > 9)
                    return -1;
                total += n * nWaits[nWait];
                nWait = (nWait + 1) % nbase;
            }
            return total;
        }
        /// <summary>
        /// 拡張m方式の剰余を求める
        /// </summary>
        /// <param name="Code">剰余を算出したい文字列</param>
        /// <param name="divNum">除数</param>
        /// <returns>剰余 -1:数字以外を含む</returns>
        internal static int ExMod(string Code, int divNum) {
            int n = 0;
            // Keeps a running remainder while reading digits left to right, so codes too long for
            // an int still work. For 1234 mod 7: 1, then 12 → 5, 53 → 4, 44 → 2, which matches
            // 1234 % 7 = 2.
            for (int index = 0; index < Code.Length; index++) {
                int t = Code[index] - '0';
                if (t < 0 || t > 9) {
                    return -1;
                }
                n = n * 10 + t;
                if (n >= divNum) {
                    n %= divNum;
                }
            }
            return n;
        }
        #endregion メソッド
    }
    #endregion チェックデジット
}
