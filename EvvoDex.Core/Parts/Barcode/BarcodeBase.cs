/*
 * Models a barcode part: it holds the symbology, the data text or Code128 symbol array, bar sizes,
 * units and font, and copies them into a per-symbology parameter object that the barcode library
 * measures in DefaultSize and draws in Render. Setters check text against SupportCode and record
 * problems in IsCodeError. Render re-checks that flag and sets it when drawing fails, so drawing
 * stays off until new data is assigned. Changing BarcodeType runs SetDefault, which swaps in
 * sample data only to compute Size and then restores the caller's data. Copying and
 * deserialization set BarcodeType before the values whose checks depend on it.
 */
using System;
using System.Diagnostics;
using EvvoDex.Core.Common;
using EvvoDex.Library.Barcode;

namespace EvvoDex.Core.Parts.Barcode
{
    /// <summary>
    /// バーコードの基本クラス
    /// </summary>
    [Serializable]
    public class BarcodeBase : PartsBase
    {
        #region void checkProtectState()
        /// <summary>
        /// 保護状態のチェック
        /// </summary>
        private void checkProtectState()
        {
            // All three constructors call this before doing anything else. Construction, copying
            // and deserialization therefore all fail with NotSupportedException while
            // ProtectKeys.License.BarcodeBase is false.
            if (ProtectKeys.License.BarcodeBase == false) {
                throw new NotSupportedException(
                    "This feature has not been released for protection.");
            }
        }
        #endregion
        #region SizeD DefaultSize
        /// <summary>
        /// { get; }
        /// デフォルトのバーコードサイズを取得する
        /// </summary>
        public override SizeD DefaultSize
        {
            // Builds the parameter object for the current BarcodeType and asks the library for the
            // drawn size in BarUnit. It then converts that size to the part's Unit. Any exception
            // is traced as a warning and SizeD.Empty is returned, as it is for a type with no
            // case. SetDefault assigns this result to Size, so a failed measurement leaves the
            // part with an empty size.
            get
            {
                var size = SizeD.Empty;
                try {
                    // Each case fills the same fields in the same order as the matching case in
                    // Render, apart from the device DPI. A field added to a parameter type must be
                    // set in both places, or the measured size and the drawn barcode will
                    // disagree.
                    switch (BarcodeType) {
                        case BarcodeTypes.Jan8: {
                            var parameter = new ParameterJan8();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            // Jan8, Jan13, UpcA, UpcE and Nw7 put one narrow bar width between the
                            // bars and the text. Itf, Code39, Code128 and Ean128 use two. Render
                            // uses the same spacing for each type.
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            // Only the target DPI is known when measuring, because there is no
                            // drawing target at this point. Render also passes the device DPI of
                            // the current drawing.
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            // Font.Size is passed as stored, without conversion. AreaHeight, by
                            // contrast, asks the font for its height in millimetres.
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            // The library's result is in BarUnit, and ToSize takes the target unit
                            // first and the source unit second. The size therefore ends up in the
                            // part's Unit, which is the unit Size is kept in.
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.Jan13: {
                            var parameter = new ParameterJan13();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.UpcA: {
                            var parameter = new ParameterUpcA();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.UpcE: {
                            var parameter = new ParameterUpcE();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.Nw7: {
                            var parameter = new ParameterNw7();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            // Ratio is passed only for Nw7, Itf and Code39, the same types for
                            // which RatioEnabled returns true. The other cases leave BarRatio at
                            // the parameter's own value.
                            parameter.BarRatio = Ratio;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.Itf: {
                            var parameter = new ParameterItf();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth * 2;
                            parameter.BarRatio = Ratio;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            // Only Itf passes the bearer bar flag, matching BearerbarEnabled. For
                            // every other type the Bearerbar value is stored and serialized but
                            // plays no part in measuring or drawing.
                            parameter.IsBearerbar = Bearerbar;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.Code39: {
                            var parameter = new ParameterCode39();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth * 2;
                            parameter.BarRatio = Ratio;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.Code128: {
                            var parameter = new ParameterCode128();
                            // Code128 measures from the symbol array in Code128Code. Code is also
                            // passed, although for this type the Code setter stores text without
                            // checking it.
                            parameter.Code128DataArray = Code128Code;
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth * 2;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.Ean128: {
                            var parameter = new ParameterCode128();
                            // Ean128 measures the converted array, which has FNC1 in front and no
                            // parentheses or underscores. DisplayText keeps the printable
                            // characters, so the bars and the printed line come from the same
                            // source array but differ.
                            parameter.Code128DataArray = Code128toEan128Code(Code128Code);
                            parameter.DisplayText = Code128toEan128Text(Code128Code);
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth * 2;
                            parameter.Unit = BarUnit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            var value = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                            size = UnitTypeConverter.ToSize(Unit, BarUnit, value);
                        }
                            break;
                        case BarcodeTypes.Customer: {
                            var parameter = new ParameterCustomer();
                            parameter.Code = Code;
                            // Customer is sized by PointSize rather than by bar height and narrow
                            // width. It is given the part's Unit instead of BarUnit, so its result
                            // is used directly without the ToSize conversion the other cases need.
                            parameter.Point = PointSize;
                            parameter.Unit = Unit;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            size = EvvoDex.Library.Barcode.Drawing.Instance.GetBarcodeDrawSize(parameter);
                        }
                            break;
                    }
                }
                catch (Exception err) {
                    // The warning is traced and then swallowed, so a library failure during
                    // measuring returns an empty size instead of throwing from a property getter.
                    EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, err);
                }
                return size;
            }
        }
        #endregion
        #region BarcodeTypes BarcodeType
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private BarcodeTypes _barcodeType = BarcodeTypes.Jan13;
        /// <summary>
        /// { get; set; }
        /// バーコードの種類を取得または設定する
        /// </summary>
        public BarcodeTypes BarcodeType
        {
            set
            {
                // Only a real change runs SetDefault. SetDefault resets AdjustmentDot and Size
                // and, for most types, BarHeight and BarNarrowWidth. Assigning the type already
                // held keeps the user's values.
                if (value != _barcodeType) {
                    
                    BeginUpdate();
                    // The field must hold the new type before SetDefault runs, because SetDefault
                    // switches on BarcodeType and measures DefaultSize for that type.
                    _barcodeType = value;
                    SetDefault();
                    EndUpdate();
                }
            }
            get
            {
                return _barcodeType;
            }
        }
        #endregion
        #region string SupportCode
        /// <summary>
        /// { get; }
        /// 対応している文字列を取得する
        /// </summary>
        public virtual string SupportCode
        {
            get
            {
                // Every type accepts the ten digits, and the switch appends each symbology's extra
                // characters. Jan8, Jan13, UpcA and UpcE stay digits only. The Code setter and
                // CodeCheck test each character with IndexOf against this string, so "A1" passes
                // for Code39 but fails for Jan13.
                var baseCode = "0123456789";
                switch (BarcodeType) {
                    case BarcodeTypes.Nw7: {
                            baseCode += "-$:/.+ABCDTN*Eabcdtne";
                        }
                        break;
                    
                    case BarcodeTypes.Code39: {
                            baseCode += "ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
                        }
                        break;
                    
                    case BarcodeTypes.Code128:
                    case BarcodeTypes.Ean128: {
                            // Code128 and Ean128 accept every character from space to tilde, the
                            // printable ASCII range 32 to 126. The Code setter skips validation
                            // for these two types, so this set is used only by CodeCheck in
                            // Render.
                            baseCode += " !\"#$%&'()*+,-./:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~";
                        }
                        break;
                    
                    case BarcodeTypes.Customer: {
                            baseCode += "-ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                        }
                        break;
                    
                    case BarcodeTypes.Jan8:
                    case BarcodeTypes.Jan13:
                    case BarcodeTypes.UpcA:
                    case BarcodeTypes.UpcE:
                    default: {
                        }
                        break;
                    
                }
                return baseCode;
            }
        }
        #endregion
        #region bool IsCodeError
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private bool _isCodeError = false;
        /// <summary>
        /// { get; }
        /// バーコード文字にエラーがあるかどうか取得する
        /// </summary>
        public virtual bool IsCodeError
        {
            // The setter is public and does no checking. The Code and Code128Code setters and
            // Render write this flag, and Render draws nothing while it is true.
            set
            {
                _isCodeError = value;
            }
            get
            {
                return _isCodeError;
            }
        }
        #endregion
        #region string Code
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private string _code = string.Empty;
        /// <summary>
        /// { get; set; }
        /// バーコード文字列を取得または設定する
        /// </summary>
        public virtual string Code
        {
            set
            {
                // The flag is cleared first, and for Code128 and Ean128 it stays cleared because
                // the early return below skips all checks. On the other path it is set again for
                // empty text or for an unsupported character.
                IsCodeError=false;
                string code = value;
                // A null value sets the error flag and then throws, leaving the previous _code in
                // place.
                if (value == null) {
                    IsCodeError = true;
                    throw new ArgumentNullException();
                }
               
                // Code128 and Ean128 draw from Code128Code, so Code is stored as given. This path
                // has no character check and no BeginUpdate/EndUpdate bracket around the write.
                if (Code128CodeEnabled == true) {
                    _code = value;
                    return;
                }
                string newCode = code;
                string baseCode = SupportCode;
                // Empty text counts as an error here: Code = "" on Jan13 sets IsCodeError.
                // CodeCheck, by contrast, treats an empty string as valid.
                if (code.Length > 0) {
                    bool isError = false;
                    int len = newCode.Length;
                    // The scan stops at the first character not found in SupportCode. For Jan13,
                    // "12A4" fails at index 2 and sets the flag.
                    for (int cnt = 0; cnt < len; cnt++) {
                        if (baseCode.IndexOf(newCode[cnt]) < 0) {
                            isError = true;
                            break;
                            
                        }
                    }
                    if (isError == true) 
                    {
                        IsCodeError = true;
                    }
                }
                else
                {
                    IsCodeError = true;
                }
                // Invalid text is still stored; only IsCodeError records the problem, and Render
                // draws nothing while it is set.
                BeginUpdate();
                _code = newCode;
                EndUpdate();
            }
            get
            {
                return _code;
            }
        }
        /// <summary>
        /// Returns true when any character of code is missing from SupportCode, and false
        /// otherwise, including for an empty string. Render calls it only while IsCodeError is
        /// false. It rechecks text stored without validation, such as text copied by the copy
        /// constructor or assigned while a Code128 type was selected.
        /// </summary>
        private bool CodeCheck(string code)
        {
            bool bError = false;
            var baseCode = SupportCode;
            int len = code.Length;
            if (len > 0) {
                for (int cnt = 0; cnt < len; cnt++) {
                    if (baseCode.IndexOf(code[cnt]) < 0) {
                        bError = true;
                        break;

                    }
                }
            }
            return bError;
        }
        #endregion 
        #region double PointSize
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private double _pointSize = 10;
        /// <summary>
        /// { get; set; }
        /// カスタマ径を取得または設定する
        /// </summary>
        /// <remarks>
        /// 指定できるのは 10, 12, 14 の何れか
        /// </remarks>
        public virtual double PointSize
        {
            // The setter stores any value that differs from the current one. PointSize is read
            // only by the Customer cases of DefaultSize and Render.
            set
            {
                if (value != _pointSize) {
                    BeginUpdate();
                    _pointSize = value;
                    EndUpdate();
                }
            }
            get
            {
                return _pointSize;
            }
        }
        #endregion
        #region UnitType BarUnit
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private UnitType _barUnit = UnitType.Millimeter;
        /// <summary>
        /// { get; set; }
        /// 使用単位を取得または設定する
        /// </summary>
        /// <remarks>
        /// バーコードの標準は mm ですが、任意に設定できるようにしてあります
        /// </remarks>
        public virtual UnitType BarUnit
        {
            // BarHeight and BarNarrowWidth are read in BarUnit, and the library reports sizes in
            // it. Changing BarUnit does not convert the stored values, so a height of 12.7 entered
            // as millimetres is afterwards read as 12.7 of the new unit.
            set
            {
                if (value != _barUnit) {
                    BeginUpdate();
                    _barUnit = value;
                    EndUpdate();
                }
            }
            get
            {
                return _barUnit;
            }
        }
        #endregion
        #region int TargetDpi
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private int _targetDpi = 300;
        /// <summary>
        /// { get; set; }
        /// 出力対象の解像度を取得または設定する
        /// </summary>
        public virtual int TargetDpi
        {
            // Unlike the other setters, this one writes the field without a change test and
            // without BeginUpdate/EndUpdate. DefaultSize and Render both still pass the value to
            // the library.
            set
            {
                _targetDpi = value;
            }
            get
            {
                return _targetDpi;
            }
        }
        #endregion
        #region double BarHeight
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private double _barHeight = 0;
        /// <summary>
        /// { get; set; }
        /// バー(白黒縞部分)の高さを取得または設定する
        /// </summary>
        public virtual double BarHeight
        {
            set
            {
                // The height is in BarUnit. AreaHeight converts it to millimetres before adding
                // the font height.
                if (value != _barHeight) {
                    
                    BeginUpdate();
                    _barHeight = value;
                    EndUpdate();
                }
            }
            get
            {
                return _barHeight;
            }
        }
        #endregion
        #region double BarNarrowWidth
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private double _barNarrowWidth = 0;
        /// <summary>
        /// { get; set; }
        /// 細いバーの幅を取得または設定する
        /// </summary>
        public virtual double BarNarrowWidth
        {
            set
            {
                // The narrow bar width, in BarUnit, drives MarginWidth, BarWidth and the text gap
                // in DefaultSize and Render. SetDefault assigns a per-type value, such as 0.53 for
                // the JAN and UPC types.
                if (value != _barNarrowWidth) {
                    
                    BeginUpdate();
                    _barNarrowWidth = value;
                    EndUpdate();
                }
            }
            get
            {
                return _barNarrowWidth;
            }
        }
        #endregion
        #region double AdjustmentDot
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private double _adjustmentDot = 0;
        /// <summary>
        /// { get; set; }
        /// ドット補正値を取得または設定する
        /// </summary>
        public virtual double AdjustmentDot
        {
            set
            {
                // This setter brackets every assignment in BeginUpdate/EndUpdate, even an
                // unchanged value. SetDefault sets it to 0 on every type change and does not
                // restore the earlier value.
                BeginUpdate();
                _adjustmentDot = value;
                EndUpdate();
            }
            get
            {
                return _adjustmentDot;
            }
        }
        #endregion
        #region bool RequiredCheckDigit
        /// <summary>
        /// { get; }
        /// 誤り検出数字を出力要求があるかどうか取得する
        /// </summary>
        public virtual bool RequiredCheckDigit
        {
            get
            {
                // Every named type returns false, so only a BarcodeTypes value outside this list
                // returns true. While this is true, IsCheckDigit cannot be cleared.
                switch (BarcodeType) {
                    case BarcodeTypes.Jan8:
                    case BarcodeTypes.Jan13:
                    case BarcodeTypes.UpcA:
                    case BarcodeTypes.UpcE:
                    case BarcodeTypes.Nw7:
                    case BarcodeTypes.Itf:
                    case BarcodeTypes.Code39:
                    case BarcodeTypes.Code128:
                    case BarcodeTypes.Ean128:
                    case BarcodeTypes.Customer: {
                        return false;
                    }
                    default: {
                        return true;
                    }
                }
            }
        }
        #endregion
        #region bool IsCheckDigit
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private bool _isCheckDigit = true;
        /// <summary>
        /// { get; set; }
        /// 誤り検出数字を出力するかどうか取得または設定する
        /// </summary>
        public virtual bool IsCheckDigit
        {
            set
            {
                // A false is dropped without notice when the type requires a check digit, so a
                // caller has to read the property back to see whether the assignment took effect.
                if (RequiredCheckDigit == true && value == false) {
                    return;
                }
                if (value != _isCheckDigit) {
                    
                    BeginUpdate();
                    _isCheckDigit = value;
                    EndUpdate();
                }
            }
            get
            {
                return _isCheckDigit;
            }
        }
        #endregion
        #region bool IsMargin
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private bool _isMargin = true;
        /// <summary>
        /// { get; set; }
        /// マージンを出力するかどうか取得または設定する
        /// </summary>
        public virtual bool IsMargin
        {
            set
            {
                // When false, MarginWidth returns 0 and the library receives IsMargin false.
                // AreaWidth then shrinks to BarWidth alone.
                if (value != _isMargin) {
                    
                    BeginUpdate();
                    _isMargin = value;
                    EndUpdate();
                }
            }
            get
            {
                return _isMargin;
            }
        }
        #endregion
        #region bool IsText
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private bool _isText = true;
        /// <summary>
        /// { get; set; }
        /// 文字盤を出力するかどうか取得または設定する
        /// </summary>
        public virtual bool IsText
        {
            set
            {
                // Controls whether AreaHeight adds the font height and whether the library is
                // asked to show the text.
                if (value != _isText) {
                    
                    BeginUpdate();
                    _isText = value;
                    EndUpdate();
                }
            }
            get
            {
                return _isText;
            }
        }
        #endregion
        #region TextFont Font
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private EvvoDex.Core.Common.TextFont _font = new EvvoDex.Core.Common.TextFont("MS UI Gothic", UnitType.Point, 16.0);
        /// <summary>
        /// { get; set; }
        /// 文字盤の使用フォントを取得または設定する
        /// </summary>
        public TextFont Font
        {
            set
            {
                // A null font throws before anything changes, and assigning the instance already
                // held does nothing.
                if (ReferenceEquals(value, null)) {
                    throw new ArgumentNullException();
                }
                if (!ReferenceEquals(value, _font)) {
                    
                    BeginUpdate();
                    // The three handlers move from the old font to the new one, so only the
                    // current font's Changing, ChangingCancel and Changed events reach this part.
                    // Without the removal, the replaced font would keep invoking this part's
                    // handlers.
                    _font.Changing -= Changing_EventHandler;
                    _font.ChangingCancel -= ChangingCancel_EventHandler;
                    _font.Changed -= Changed_EventHandler;
                    _font = value;
                    _font.Changing += Changing_EventHandler;
                    _font.ChangingCancel += ChangingCancel_EventHandler;
                    _font.Changed += Changed_EventHandler;
                    EndUpdate();
                }
            }
            get
            {
                return _font;
            }
        }
        #endregion
        #region double MarginWidth
        /// <summary>
        /// { get; }
        /// マージンの幅を取得する
        /// </summary>
        protected const double MarginRatio = 10;
        /// <summary>
        /// MarginMinimum is a floor in millimetres for MarginWidth and the whole margin for types
        /// without a bar-based rule. MarginRatio is the number of wide bars that make up the margin
        /// for the ratio-based types.
        /// </summary>
        protected const double MarginMinimum = 6.5;
        public virtual double MarginWidth
        {
            get
            {
                // Computes one side's margin in BarUnit. The narrow width is first converted to
                // millimetres, the rule for the type is applied, and the result is converted back,
                // so the 6.5 floor applies in millimetres whatever BarUnit is.
                double mw = 0;
                if (IsMargin == true) {
                    switch (BarcodeType) {
                        case BarcodeTypes.Jan8:
                        case BarcodeTypes.Jan13:
                        case BarcodeTypes.UpcA:
                        case BarcodeTypes.UpcE: {
                                // JAN and UPC margins are seven narrow widths. With BarNarrowWidth
                                // 0.53 mm this gives 3.71 mm per side.
                                mw = UnitTypeConverter.ToValue(UnitType.Millimeter, BarUnit, BarNarrowWidth) * 7;
                                mw = UnitTypeConverter.ToValue(BarUnit, UnitType.Millimeter, mw);
                            }
                            break;
                        
                        case BarcodeTypes.Nw7:
                        case BarcodeTypes.Itf:
                        case BarcodeTypes.Code39:
                        case BarcodeTypes.Code128:
                        case BarcodeTypes.Ean128: {
                                // The margin here is ten wide bars (narrow times Ratio), with a
                                // floor of 6.5 mm. Code39 at 0.2 mm and ratio 2.5 gives 5 mm,
                                // which is raised to 6.5. Itf at 0.508 mm gives 12.7 mm.
                                mw = Math.Max(UnitTypeConverter.ToValue(UnitType.Millimeter, BarUnit, BarNarrowWidth) * Ratio * MarginRatio, MarginMinimum);
                                mw = UnitTypeConverter.ToValue(BarUnit, UnitType.Millimeter, mw);
                            }
                            break;
                        default: {
                                // ○.○mmにする
                                mw = MarginMinimum;
                                mw = UnitTypeConverter.ToValue(BarUnit, UnitType.Millimeter, mw);
                            }
                            break;
                    }
                }
                // With IsMargin false the result is 0 for every type.
                return mw;
            }
        }
        #endregion
        #region double BarWidth
        /// <summary>
        /// { get; }
        /// バー(白黒縞)の幅を取得する
        /// </summary>
        public virtual double BarWidth
        {
            get
            {
                var type = BarcodeType;
                switch (type) {
                    case BarcodeTypes.Nw7:
                    case BarcodeTypes.Itf:
                    case BarcodeTypes.Code39:
                    case BarcodeTypes.Code128:
                    case BarcodeTypes.Ean128: {
                            // 線幅サイズ×（太さ+３細　＋　ガード)　×　文字列数
                            // 文字列数　＝　頭文字　＋　文字数（　＋　誤り検出桁数　）　＋　終了文字
                            double baseWidth = UnitTypeConverter.ToValue(UnitType.Millimeter, BarUnit, BarNarrowWidth);
                            // Each character is taken as three wide bars (narrow times Ratio) plus
                            // six narrow elements. At 0.2 mm and ratio 2.5 that is 0.2 × 2.5 × 3 +
                            // 0.2 × 6 = 2.7 mm per character.
                            double width = baseWidth * Ratio * 3 + baseWidth * 6;
                            // The count starts at 2 for the start and stop characters, adds one
                            // for a check digit, then adds the text length. Code39 "1234567890"
                            // with a check digit gives 13. For Code128 and Ean128 the length comes
                            // from Code, not from the Code128Code array that is drawn.
                            int count = 2;
                            if (IsCheckDigit == true) {
                                count++;
                            }
                            count += Code.Length;
                            width *= count;
                            // One narrow gap is added between each pair of characters: 13 × 2.7 +
                            // 12 × 0.2 = 37.5 mm, which is then converted to BarUnit.
                            width += baseWidth * (count - 1);
                            return UnitTypeConverter.ToValue(BarUnit, UnitType.Millimeter, width);
                        }
                    
                    default: {
                            // 縞数　＝　文字数　（　＋　誤り検出数字数　）
                            double baseWidth = UnitTypeConverter.ToValue(UnitType.Millimeter, BarUnit, BarNarrowWidth);
                            // Other types use one narrow width per character, plus one for a check
                            // digit. Jan13 "012345678901" with a check digit gives 13 × 0.53 =
                            // 6.89 mm. This formula feeds AreaWidth only; DefaultSize takes its
                            // size from the library instead.
                            int count = Code.Length;
                            if (IsCheckDigit == true) {
                                count++;
                            }
                            var width = baseWidth * count;
                            return UnitTypeConverter.ToValue(BarUnit, UnitType.Millimeter, width);
                        }
                }
            }
        }
        #endregion
        #region double AreaWidth
        /// <summary>
        /// { get; }
        /// 部品領域の幅を取得する
        /// </summary>
        public virtual double AreaWidth
        {
            get
            {
                // The result is the bars plus one margin on each side, in BarUnit. The Code39
                // example above gives 37.5 + 2 × 6.5 = 50.5 mm, or just 37.5 with IsMargin false.
                double width = 0;
                width += BarWidth;
                width += MarginWidth * 2;
                return width;
            }
        }
        #endregion
        #region double AreaHeight
        /// <summary>
        /// { get; }
        /// 部品領域の高さを取得する
        /// </summary>
        public virtual double AreaHeight
        {
            get
            {
                // Sums the bar height and, when text is shown, the font height, both in
                // millimetres, then converts the total to BarUnit. For example, 12.7 mm of bars
                // plus a 5 mm font height gives 17.7 mm.
                double height = 0;
                height += UnitTypeConverter.ToValue(UnitType.Millimeter, BarUnit, BarHeight);
                if (IsText == true) {
                    height += Font.GetFontSize(UnitType.Millimeter);
                }
                return UnitTypeConverter.ToValue(BarUnit, UnitType.Millimeter, height);
            }
        }
        #endregion
        #region double Ratio
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private double _ratio = 2.5;
        /// <summary>
        /// { get; set; }
        /// バー幅の比を取得または設定する
        /// </summary>
        public const double MaximumRatio = 3.0;
        /// <summary>
        /// MinimumRatio and MaximumRatio describe a range of 2.5 to 3.0, and _ratio starts at the
        /// minimum. The setter below stores any differing value and does not apply these bounds
        /// itself.
        /// </summary>
        public const double MinimumRatio = 2.5;
        public virtual double Ratio
        {
            set
            {
                // Ratio multiplies the narrow width into the wide bar width. MarginWidth and
                // BarWidth use it for Nw7, Itf, Code39, Code128 and Ean128, but it is passed to
                // the library only for Nw7, Itf and Code39.
                if (value != _ratio) {
                    BeginUpdate();
                    _ratio = value;
                    EndUpdate();
                }
            }
            get
            {
                return _ratio;
            }
        }
        #endregion
        #region bool RatioEnabled
        /// <summary>
        /// { get; }
        /// バー幅の比が使用可能かどうか取得する
        /// </summary>
        public virtual bool RatioEnabled
        {
            get
            {
                // Returns true exactly for the types whose parameters receive BarRatio in
                // DefaultSize and Render.
                var type = BarcodeType;
                switch (type) {
                    case BarcodeTypes.Nw7:
                    case BarcodeTypes.Itf:
                    case BarcodeTypes.Code39: {
                            return true;
                        }
                        
                    default: {
                            return false;
                        }
                }
            }
        }
        #endregion
        #region bool Bearerbar
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private bool _bearerbar = false;
        /// <summary>
        /// { get; set; }
        /// ITFの頭に幅の広いバー(Bearerbar)を出力するかどうか取得または設定する
        /// </summary>
        public virtual bool Bearerbar
        {
            set
            {
                if (value != _bearerbar) {
                    BeginUpdate();
                    _bearerbar = value;
                    EndUpdate();
                }
            }
            get
            {
                return _bearerbar;
            }
        }
        #endregion
        #region bool BearerbarEnabled
        /// <summary>
        /// { get; }
        /// Bearerbarが使用可能かどうか取得する
        /// </summary>
        public virtual bool BearerbarEnabled
        {
            get
            {
                // Only Itf reads Bearerbar, through ParameterItf.IsBearerbar.
                switch (BarcodeType) {
                    case BarcodeTypes.Itf: {
                            return true;
                        }
                        
                    default: {
                            return false;
                        }
                }
            }
        }
        #endregion
        #region Code128Charcters[] Code128Code
        /// <summary>
        /// プロパティの内部変数
        /// </summary>
        private Code128Charcters[] _code128Code = new Code128Charcters[128];
        /// <summary>
        /// { get; set; }
        /// Code128の個別記号列を取得または設定する
        /// </summary>
        public Code128Charcters[] Code128Code
        {
            set
            {
                // Walks the symbols until the -1 terminator and flags any value outside 0 to 258;
                // a 300 before the terminator, for example, sets IsCodeError. Values after the
                // terminator are not examined.
                bool bError = false;
                for (int i = 0; i < value.GetUpperBound(0); i++) {
                    if (((int)value[i]) == -1) {
                        break;
                    }
                    if (((int)value[i]) < 0 || ((int)value[i]) > 258) {
                        bError = true;
                    }
                }
                // The array reference is kept, not copied, so later changes the caller makes to
                // its elements change what this part measures and draws. The error flag is
                // replaced outright, which clears any error set earlier by the Code setter.
                BeginUpdate();
                _code128Code = value;
                IsCodeError = bError;
                EndUpdate();
            }
            get
            {
                return _code128Code;
            }
        }
        #endregion
        #region bool Code128CodeEnabled
        /// <summary>
        /// { get; }
        /// Code128コードの個別記号列が使用可能かどうか取得する
        /// </summary>
        public virtual bool Code128CodeEnabled
        {
            get
            {
                // Selects Code128 and Ean128, the types for which the Code setter skips validation
                // and the symbol array is what gets drawn.
                var type = BarcodeType;
                switch (type) {
                    case BarcodeTypes.Code128:
                    case BarcodeTypes.Ean128: {
                            return true;
                        }
                        
                    default: {
                            return false;
                        }
                }
            }
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarcodeBase() : base()
        {
            // SetDefault sizes the part for the initial Jan13 type. The font handlers are attached
            // last because the field initializer created the font without them. Because SetDefault
            // is virtual, a derived override runs here before the derived constructor body.
            checkProtectState();
            SetDefault();
            _font.Changing += Changing_EventHandler;
            _font.ChangingCancel += ChangingCancel_EventHandler;
            _font.Changed += Changed_EventHandler;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">コピー元</param>
        protected BarcodeBase(BarcodeBase source)
            : base(source)
        {
            checkProtectState();
            // BarcodeType is copied first because a change runs SetDefault, which would overwrite
            // the bar sizes and AdjustmentDot copied after it. IsCheckDigit also depends on the
            // type through RequiredCheckDigit.
            BarcodeType = source.BarcodeType;
            // Code and its error flag go straight into the fields, skipping the setter's
            // validation, so the copy keeps the source's text and error state unchanged.
            _code = source._code;
            _isCodeError = source._isCodeError;
            PointSize = source.PointSize;
            BarUnit = source.BarUnit;
            TargetDpi = source.TargetDpi;
            BarHeight = source.BarHeight;
            BarNarrowWidth = source.BarNarrowWidth;
            AdjustmentDot = source.AdjustmentDot;
            IsCheckDigit = source.IsCheckDigit;
            IsMargin = source.IsMargin;
            IsText = source.IsText;
            // The font is cloned so the copy has its own instance, and the Font setter attaches
            // this part's handlers to the clone.
            Font = source.Font.Clone();
            Ratio = source.Ratio;
            Bearerbar = source.Bearerbar;
            // The Code128 array is shared, not cloned, so element changes made through either part
            // show in both. The setter also recomputes IsCodeError from the array, replacing the
            // flag copied from the source.
            Code128Code = source.Code128Code;
        }
        #endregion
        #region PartsBase Clone()
        /// <summary>
        /// 現在のインスタンス複製する
        /// </summary>
        /// <returns>複製したインスタンス</returns>
        public override PartsBase Clone()
        {
            // Delegates to the copy constructor, so the result has the same state that constructor
            // produces, including the shared Code128Code array.
            return new BarcodeBase(this);
        }
        #endregion
        #region コンストラクタ (ISerializableの実装) 
        /// <summary>
        /// 現在の逆シリアライズで参照しているバージョン
        /// </summary>
        public Version CurrentVersion { get { return new Version(2, 0); } }
        /// <summary>
        /// 復元するためのコンストラクタ
        /// </summary>
        /// <param name="info">シリアライズされたオブジェクト データを保持しているオブジェクト</param>
        /// <param name="context">転送元または転送先のコンテキスト情報</param>
        protected BarcodeBase(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            checkProtectState();
            // The stored version decides which keys are read. Data from 2.0 on includes TargetDpi
            // and AdjustmentDot. Version 1.0 data lacks them, so they keep 300 and 0. Older data
            // reads nothing here, leaving this class's fields at their initial values. A key
            // missing for its version makes GetValue throw SerializationException.
            var barcodeBaseVersion = (Version)info.GetValue("BarcodeBase_Version", typeof(Version));
            if (barcodeBaseVersion >= new Version(2,0)) {
                // BarcodeType is read first so that its SetDefault runs before the stored sizes
                // are applied. Code is then checked by its setter against the stored type's
                // SupportCode, which can set IsCodeError.
                BarcodeType = (BarcodeTypes)info.GetValue("BarcodeType", typeof(BarcodeTypes));
                Code = (string)info.GetValue("Code", typeof(string));
                PointSize = (double)info.GetValue("PointSize", typeof(double));
                BarUnit = (UnitType)info.GetValue("BarUnit", typeof(UnitType));
                TargetDpi = (int)info.GetValue("TargetDpi", typeof(int));
                BarHeight = (double)info.GetValue("BarHeight", typeof(double));
                BarNarrowWidth = (double)info.GetValue("BarNarrowWidth", typeof(double));
                AdjustmentDot = (double)info.GetValue("AdjustmentDot", typeof(double));
                IsCheckDigit = (bool)info.GetValue("IsCheckDigit", typeof(bool));
                IsMargin = (bool)info.GetValue("IsMargin", typeof(bool));
                IsText = (bool)info.GetValue("IsText", typeof(bool));
                Font = (TextFont)info.GetValue("Font", typeof(TextFont));
                Ratio = (double)info.GetValue("Ratio", typeof(double));
                Bearerbar = (bool)info.GetValue("IsBearerbar", typeof(bool));
                // This is read last, and its setter replaces IsCodeError with the result of the
                // array check. Whatever the Code check above found is overwritten, and only
                // Render's CodeCheck catches unsupported Code text afterwards.
                Code128Code = (Code128Charcters[])info.GetValue("Code128Code", typeof(Code128Charcters[]));

            }
            else if (barcodeBaseVersion >= new Version(1, 0)) {
                BarcodeType = (BarcodeTypes)info.GetValue("BarcodeType", typeof(BarcodeTypes));
                Code = (string)info.GetValue("Code", typeof(string));
                PointSize = (double)info.GetValue("PointSize", typeof(double));
                BarUnit = (UnitType)info.GetValue("BarUnit", typeof(UnitType));
                BarHeight = (double)info.GetValue("BarHeight", typeof(double));
                BarNarrowWidth = (double)info.GetValue("BarNarrowWidth", typeof(double));
                IsCheckDigit = (bool)info.GetValue("IsCheckDigit", typeof(bool));
                IsMargin = (bool)info.GetValue("IsMargin", typeof(bool));
                IsText = (bool)info.GetValue("IsText", typeof(bool));
                Font = (TextFont)info.GetValue("Font", typeof(TextFont));
                Ratio = (double)info.GetValue("Ratio", typeof(double));
                Bearerbar = (bool)info.GetValue("IsBearerbar", typeof(bool));
                Code128Code = (Code128Charcters[])info.GetValue("Code128Code", typeof(Code128Charcters[]));
            }           
        }
        /// <summary>
        /// シリアル化するためにオブジェクトデータの格納
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // The base part's data is written first, matching the base(info, context) call in the
            // deserialization constructor.
            base.GetObjectData(info, context);
            // Key names and the version must match the deserialization constructor. A new value
            // has to be written here, CurrentVersion raised, and a new version branch added there
            // so that older data still loads.
            info.AddValue("BarcodeBase_Version", CurrentVersion);
            info.AddValue("BarcodeType", BarcodeType);
            info.AddValue("Code", Code);
            info.AddValue("PointSize", PointSize);
            info.AddValue("BarUnit", BarUnit);
            info.AddValue("TargetDpi", TargetDpi);
            info.AddValue("BarHeight", BarHeight);
            info.AddValue("BarNarrowWidth", BarNarrowWidth);
            info.AddValue("AdjustmentDot", AdjustmentDot);
            info.AddValue("IsCheckDigit", IsCheckDigit);
            info.AddValue("IsMargin", IsMargin);
            info.AddValue("IsText", IsText);
            info.AddValue("Font", Font);
            info.AddValue("Ratio", Ratio);
            // The key is IsBearerbar although the property is Bearerbar, and the deserialization
            // constructor reads the same key.
            info.AddValue("IsBearerbar", Bearerbar);
            info.AddValue("Code128Code", Code128Code);
        }
        #endregion
        #region void Render(Drawing)
        /// <summary>
        /// 実体を描画する
        /// </summary>
        /// <param name="drawingObject">Drawingで生成したインスタンス</param>
        public override void Render(object drawingObject)
        {
            // BeginDraw sets up the drawing with the part's Unit, RenderMatrix and Opacity.
            // EndDraw runs whether the code is invalid or the library throws, because the
            // try/catch covers only the drawing switch.
            var drawing = EvvoDex.Core.Common.Drawing.Instance;
            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
            // Only a part not already in error is rechecked. A true result from CodeCheck skips
            // drawing entirely, and the flag then stays set.
            if (IsCodeError == false) {
                IsCodeError = CodeCheck(Code);
            }
            if (IsCodeError == false) {
                try {
                    switch (BarcodeType) {
                        case BarcodeTypes.Jan8: {
                            var parameter = new ParameterJan8();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.Unit = BarUnit;
                            // Unlike DefaultSize, drawing passes the device DPI of the current
                            // drawing target alongside TargetDpi.
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            // The library draws into Bounds, given in the part's Unit, for the
                            // drawing's OutputUnit. The bar sizes in the parameter stay in
                            // BarUnit.
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject, 
                                drawing.OutputUnit, Unit, Bounds, parameter);
                        }
                        break;
                        
                        case BarcodeTypes.Jan13: {
                            var parameter = new ParameterJan13();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.Unit = BarUnit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);

                        }
                        break;
                        
                        case BarcodeTypes.UpcA: {
                            var parameter = new ParameterUpcA();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.Unit = BarUnit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);

                        }
                        break;
                        
                        case BarcodeTypes.UpcE: {
                            var parameter = new ParameterUpcE();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.Unit = BarUnit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);
                        }
                        break;
                        
                        // Nw7 passes Ratio but keeps a single narrow width between bars and text,
                        // matching its DefaultSize case.
                        case BarcodeTypes.Nw7: {
                            var parameter = new ParameterNw7();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth;
                            parameter.BarRatio = Ratio;
                            parameter.Unit = BarUnit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);

                        }
                        break;
                        
                        case BarcodeTypes.Itf: {
                            var parameter = new ParameterItf();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            // Text spacing, ratio and the bearer flag match the Itf case in
                            // DefaultSize, so the drawn layout agrees with the measured Size.
                            parameter.TextLineSpace = BarNarrowWidth * 2;
                            parameter.BarRatio = Ratio;
                            parameter.Unit = BarUnit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            parameter.IsBearerbar = Bearerbar;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);
                        }
                        break;
                        
                        case BarcodeTypes.Code39: {
                            var parameter = new ParameterCode39();
                            parameter.Code = Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth * 2;
                            parameter.BarRatio = Ratio;
                            parameter.Unit = BarUnit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);

                        }
                        break;
                        case BarcodeTypes.Code128: {
                            var parameter = new ParameterCode128();
                            // Only the symbol array is passed for Code128, so the bars come from
                            // Code128Code even though CodeCheck above tested the Code text.
                            parameter.Code128DataArray = Code128Code;
                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth * 2;
                            parameter.Unit = BarUnit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);
                        }
                        break;
                        case BarcodeTypes.Ean128: {
                            var parameter = new ParameterCode128();
                            // The bars use the converted array, with FNC1 in front and parentheses
                            // and underscores removed. DisplayText keeps the printable characters,
                            // so the symbols "(01)12" draw as FNC1 0 1 1 2 but are printed as
                            // "(01)12".
                            parameter.Code128DataArray = Code128toEan128Code(Code128Code);
                            parameter.DisplayText = Code128toEan128Text(Code128Code);

                            parameter.BarHeight = BarHeight;
                            parameter.BarNarrowWidth = BarNarrowWidth;
                            parameter.TextLineSpace = BarNarrowWidth * 2;
                            parameter.Unit = BarUnit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            parameter.FontName = Font.Name;
                            parameter.FontSize = Font.Size;
                            parameter.IsCheckDigit = IsCheckDigit;
                            parameter.IsDisplayText = IsText;
                            parameter.IsMargin = IsMargin;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);

                        }
                        break;
                        case BarcodeTypes.Customer: {
                            var parameter = new ParameterCustomer();

                            parameter.Code = Code;
                            parameter.Point = PointSize;
                            // Customer takes PointSize and the part's own Unit, and no font, text,
                            // margin or check digit settings.
                            parameter.Unit = Unit;
                            parameter.DeviceDpiX = drawing.DpiX;
                            parameter.DeviceDpiY = drawing.DpiY;
                            parameter.TargetDpiX = TargetDpi;
                            parameter.TargetDpiY = TargetDpi;
                            parameter.AdjustDotBlack = AdjustmentDot;
                            EvvoDex.Library.Barcode.Drawing.Instance.DrawBarcode(drawingObject,
                                drawing.OutputUnit, Unit, Bounds, parameter);
                        }
                        break;
                    }
                }
                catch (Exception err) {
                    EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, err);
                    // After a library failure the flag stays set, so later Render calls skip
                    // drawing until Code or Code128Code is assigned again and resets it.
                    IsCodeError = true;
                }
            }
            drawing.EndDraw();
        }
        #endregion
        #region static BarcodeBase Create
        /// <summary>
        /// BarcodeBaseを生成して返す
        /// </summary>
        /// <returns></returns>
        public static BarcodeBase Create()
        {
            // The constructor already runs SetDefault, so this second call repeats it for Jan13.
            var obj = new BarcodeBase();
            obj.SetDefault();
            return obj;
        }
        /// <summary>
        /// 指定したタイプのBarcodeBaseクラスを生成して返す
        /// </summary>
        /// <returns></returns>
        public static BarcodeBase Create(BarcodeTypes type)
        {
            var obj = new BarcodeBase();
            // Setting the type runs SetDefault only when it differs from Jan13. The explicit call
            // after it then runs SetDefault again whatever the type.
            obj.BarcodeType = type;
            obj.SetDefault();
            return obj;
        }
        #endregion
        #region void SetDefault()
        /// <summary>
        /// バーコードの種類ごとに既定の値を設定する
        /// </summary>
        protected virtual void SetDefault()
        {
            // Saves Code and a copy of the Code128Code elements, then loads a sample code for the
            // current type so DefaultSize can measure a full barcode. It assigns that result to
            // Size and restores the saved data. Only AdjustmentDot (reset to 0), BarHeight,
            // BarNarrowWidth and Size keep new values.
            BeginUpdate();
            string defCode = Code;
            AdjustmentDot = 0;
            int len = 0 ;
            // The snapshot copies elements, not just the reference, because the Code128 cases
            // below write sample symbols into the same array in place.
            len = Code128Code.GetLength(0);
            Code128Charcters[] defCode128Code = new Code128Charcters[len];
            for(len=0;len<defCode128Code.GetLength(0);len++)
            {
                defCode128Code[len]=Code128Code[len];
            }
            switch (BarcodeType) {
                case BarcodeTypes.Jan8: {
                        // Sample texts let DefaultSize measure even when the user's Code is empty
                        // or invalid for the new type. They are replaced by the saved text before
                        // the method returns.
                        Code = "0123456";
                        // JAN and UPC types get a bar height of 12.7 and a narrow width of 0.53,
                        // both in BarUnit.
                        BarHeight = 12.7;
                        BarNarrowWidth = 0.53;
                    }
                    break;
                    
                case BarcodeTypes.Jan13: {
                        Code = "012345678901";
                        BarHeight = 12.7;
                        BarNarrowWidth = 0.53;
                    }
                    break;
                    
                case BarcodeTypes.UpcA: {
                        Code = "01234567890";
                        BarHeight = 12.7;
                        BarNarrowWidth = 0.53;
                    }
                    break;
                    
                case BarcodeTypes.UpcE: {
                        Code = "123456";
                        BarHeight = 12.7;
                        BarNarrowWidth = 0.53;
                    }
                    break;
                    
                case BarcodeTypes.Nw7: {
                        Code = "A01234A";
                        BarHeight = 12.7;
                        BarNarrowWidth = 0.2;
                    }
                    break;
                    
                case BarcodeTypes.Itf: {
                        Code = "012345678901";
                        // Itf uses a taller 15.9 bar and a 0.508 narrow width, which with ratio
                        // 2.5 also makes its MarginWidth 12.7 mm.
                        BarHeight = 15.9;
                        BarNarrowWidth = 0.508;
                    }
                    break;
                    
                case BarcodeTypes.Code39: {
                        Code = "1234567890";
                        BarHeight = 12.7;
                        BarNarrowWidth = 0.2;
                    }
                    break;
                    
                case BarcodeTypes.Code128: {
                        // The sample's 16 characters go into indexes 0 to 15 and -1 marks the end
                        // at index 16. Code128Code must therefore hold at least 17 elements; the
                        // default array has 128.
                        string testCode = "CODE128CODE128AB";
                        int i = 0;
                        for (i = 0; i < testCode.Length; i++) {
                            Code128Code[i] = (Code128Charcters)testCode[i];
                        }
                        Code128Code[i] = (Code128Charcters)(-1);
                        BarHeight = 12.7;
                        BarNarrowWidth = 0.2;
                    }
                    break;
                    
                case BarcodeTypes.Ean128: {
                        string testCode = "EAN128EAN128ABCD";
                        int i = 0;
                        for (i = 0; i < testCode.Length; i++) {
                            Code128Code[i] = (Code128Charcters)testCode[i];
                        }
                        Code128Code[i] = (Code128Charcters)(-1);
                        BarHeight = 12.7;
                        BarNarrowWidth = 0.2;
                    }
                    break;

                // Customer sets only a sample code. BarHeight and BarNarrowWidth keep their
                // current values because its size depends on PointSize.
                case BarcodeTypes.Customer: {
                    Code = "10000131-3-2-503";
                }
                    break;

                default: {
                    }
                    break;
                    
            }
            // Size is measured from the sample before the data is restored, and it is SizeD.Empty
            // if DefaultSize failed.
            Size = DefaultSize;
            // Restoring through the Code setter checks the saved text against the new type.
            // Keeping "ABC" while switching from Code39 to Jan13 sets IsCodeError, since Jan13
            // accepts digits only.
            Code = defCode;
            for(len=0;len<defCode128Code.GetLength(0);len++)
            {
                Code128Code[len]=defCode128Code[len];
            }
            // The closing call passes false, unlike the plain EndUpdate() used by the property
            // setters.
            EndUpdate(false);
        }
        #endregion
        #region Code128toEan128Code()
        /// <summary>
        /// Code128コードの個別記号列から括弧と下線の記号を除き、
        /// 先頭にFNC1記号を付けたEan128コードの個別記号列に変換する
        /// </summary>
        public Code128Charcters[] Code128toEan128Code(Code128Charcters[] Code128Code)
        {
            // The output is one element longer than the input: FNC1 at index 0, at most Length - 1
            // copied symbols, then the -1 terminator. Every write therefore stays in range even
            // when no symbol is removed.
            Code128Charcters[] EanCodeArry = new Code128Charcters[Code128Code.Length + 1];
            int j = 1;
            EanCodeArry[0] = Code128Charcters.FNC1;		//定型記号列の先頭文字は必ず、Ean128表記のFNC1記号値を代入しておく
            // Copying stops at the first -1. For example, ( 0 1 ) 1 2 -1 becomes FNC1 0 1 1 2 -1,
            // with the parentheses dropped, as any underscore would be.
            for (int i = 0; i < Code128Code.GetUpperBound(0) && Code128Code[i] != (Code128Charcters)(-1); i++) {
                if (Code128Code[i] != (Code128Charcters)')' && Code128Code[i] != (Code128Charcters)'(' && Code128Code[i] != (Code128Charcters)'_') {
                    EanCodeArry[j] = Code128Code[i];
                    j++;
                }
            }
            // The result ends with the same -1 marker that the other Code128 loops in this class
            // stop at.
            EanCodeArry[j] = (Code128Charcters)(-1);			//最後に終了値を代入して、EanCodeArryの配列を返す
            return EanCodeArry;
        }
        #endregion
        #region Code128toEan128Text()
        /// <summary>
        /// Code128コードの個別記号列から表示用Ean128文字列を取得する
        /// </summary>
        public string Code128toEan128Text(Code128Charcters[] Code128Code)
        {
            // Adds symbols whose values lie in the printable range 32 to 126 as characters, skips
            // other values, and stops at the -1 terminator. Unlike Code128toEan128Code, it keeps
            // parentheses and underscores, so "(01)12" is displayed as written.
            string Text = string.Empty;
            for (int i = 0; i < Code128Code.GetUpperBound(0); i++) {
                if (((int)Code128Code[i]) >= 32 && ((int)Code128Code[i]) <= 126) {
                    Text += ((char)Code128Code[i]).ToString();
                }
                if (((int)Code128Code[i]) == -1) {
                    break;	//終了コードが取得されたので、ループを抜ける
                }
            }
            return Text;
        }
        #endregion
    }
}
