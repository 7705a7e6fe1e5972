/*
 * Keeps the bar data of a barcode part in a template, taken from fixed text, a macro expression or
 * variable text, and passes it to the base barcode for drawing. Text reaches SetInputData through
 * the property setters, MacroPreach or UpdateInputData. With the CT_CODE128_Ex code type and
 * ContainBinary set, bracketed hex pairs are decoded into Shift_JIS bytes by
 * Convert_UnicodeToSJIS_ContainBinaly, GetBinaryInBracket and GetHex; otherwise the text is passed
 * on unchanged. Cell size is held twice: cellPitchBase is the chosen size, and UpdateDrawParam
 * copies it, or a value from BarcodePropertyAdjuster, into the base CellPitch and CellAdjust.
 * Changes run between BeginUpdate and EndUpdate, and the state survives Clone and binary
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;

using EvvoDex.Library.Barcode;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Common;


namespace EvvoDex.Template.Parts
{
    /// <summary>
    /// Serialization is custom: every name written by GetObjectData is read back by the
    /// deserialization constructor, with the later-added names read inside try blocks that fall
    /// back to defaults.
    /// </summary>
    [Serializable()]
    public class FieldBarcodeAd : BarcodeAd, IFrameInternalParts
    {
        //---------------------------------------
        #region SJIS_TAGS
        static byte SJIS_LEFT_BRACKET = 0x5B;   // '['
        static byte SJIS_RIGHT_BRACKET = 0x5D;  // ']'
        static byte SJIS_NUMBER_0 = 0x30;   // '0'
        static byte SJIS_NUMBER_9 = 0x39;   // '9'
        static byte SJIS_SMALL_A = 0x61;    // 'a'
        static byte SJIS_SMALL_F = 0x66;    // 'f'
        static byte SJIS_LARGE_A = 0x41;    // 'A'
        static byte SJIS_LARGE_F = 0x46;    // 'F'
        /// <summary>
        /// Both error codes are -1, so the caller's single comparison with searchError also catches
        /// a bad hex digit that GetBinaryInBracket reports as getHexError.
        /// </summary>
        private const int searchError = -1;
        private const int getHexError = -1;
        #endregion
        //---------------------------------------

        #region 固有パラメタ
        #region 定数
        /// <summary> バーコードのデフォルトの実質的なセルサイズ = 0.5mm </summary>
        public const double defaultCellSize_mm = 0.5;
        /// <summary> 実行上の最大実質的なセルサイズ = 2mm </summary>
        public const decimal maxCellPitch_mm = 2.00m;
        /// <summary> RSSのデフォルトの高さ </summary>
        private const short defaultRssHeight = 33;
        /// <summary> RSS拡張型のデフォルトの列数 </summary>
        private const short defaultRssExpColmun = 4;
        #endregion
        #endregion

        /// <summary>
        /// Compared against Bounds by CenterAdjust; a zero X or a zero Y here makes CenterAdjust do
        /// nothing.
        /// </summary>
        private RectD centerPosition;
        public RectD CenterPosition
        {
            get
            {
                return centerPosition;
            }
            set
            {
                centerPosition = value;
            }
        }

        /// <summary>
        /// When false, MacroPreach still recomputes macroAns but does not push the result into the
        /// bar data.
        /// </summary>
        private bool codeRefresh = true;
        public bool CodeRefresh
        {
            get
            {
                return codeRefresh;
            }
            set
            {
                codeRefresh =value;
            }
        }


        private string fixedText = "";
        public string FixedText
        {
            get
            {
                return fixedText;
            }
            set
            {
                if ((fixedText != null) && (!fixedText.Equals("")))
                {
                    _emptyMode = EmptyModes.Confirm;
                }
                // SetInputData writes value into fixedText through the ref argument and re-encodes
                // only if the result differs from the current bar data.
                SetInputData(ref fixedText, value, false);
            }
        }
        private string macroAns = "";
        public string MacroAns
        {
            get
            {
                return macroAns;
            }
            set
            {
                macroAns = value;
            }
        }
        private string macroExpression = "";
        public string MacroExpression
        {
            get
            {
                return macroExpression;
            }
            set
            {
                macroExpression = value;
                // Evaluated at once, so macroAns, and the bar data when CodeRefresh is true,
                // follow the new expression before the empty check below runs.
                MacroPreach();
                if ((macroExpression == null) || (macroExpression.Equals("")))
                {
                    _macroEmptyMode = EmptyModes.Confirm;
                }
            }
        }
        private string variableText = "";
        public string VariableText
        {
            get
            {
                return variableText;
            }
            set
            {
                // Same path as FixedText: the text is stored through the ref argument and pushed
                // to the bar data only when it changed.
                SetInputData(ref variableText, value, false);
            }
        }

        private string _columnname = "";

        public FrameTypes FrameType
        {
            get
            {
                return FrameTypes.BarcodeAd;
            }
        }

        /// <summary>
        /// 代入
        /// そのデータで更新する
        /// </summary>
        public string Data
        {
            set
            {
                // Only the Variable case stores value. The Fix and Macro cases leave their text as
                // it is and only update the empty-mode flags, with Macro also evaluating the
                // expression again.
                switch (this.DataType)
                {
                    case EvvoDex.Template.Common.DataTypes.Fix:
                        if (!IsDataEmpty())
                        {
                            _emptyMode = EvvoDex.Template.Common.EmptyModes.Confirm;
                        }
                        break;
                    case EvvoDex.Template.Common.DataTypes.Macro:
                        MacroPreach();
                        if (!IsDataEmpty())
                        {
                            _macroEmptyMode = EvvoDex.Template.Common.EmptyModes.Confirm;
                        }
                        break;
                    case EvvoDex.Template.Common.DataTypes.Variable:
                        SetInputData(ref variableText, value, false);
                        break;
                }
            }
        }
        /// <summary>
        /// 印刷するかどうか
        /// </summary>
        public bool IsDraw
        {
            get
            {
                return base.CanDraw;
            }
        }
        /// <summary>
        /// カラム名
        /// </summary>
        public string ColumnTitle
        {
            set
            {
                _columnname = value;
            }
        }

        /// <summary>
        /// Read by MacroPreach, which hands copies of both lists to the expression evaluator, and
        /// only when both lists are non-null.
        /// </summary>
        private ArrayList _fieldNames;
        /// <summary>
        /// フィールド名ArrayList
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get
            {
                return _fieldNames;
            }
            set
            {
                _fieldNames = value;
            }
        }
        private ArrayList _fieldDatas;
        /// <summary>
        /// フィールドデータArrayList
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get
            {
                return _fieldDatas;
            }
            set
            {
                _fieldDatas = value;
            }
        }

        private DataTypes _dataType = DataTypes.Fix;
        /// <summary>
        /// データ区分
        /// </summary>
        [Browsable(false)]
        public virtual EvvoDex.Template.Common.DataTypes DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                // Setting the same type again does nothing; a real change clears the error flag
                // and ends the update with a redraw request.
                if (value != _dataType)
                {
                    this.BeginUpdate();
                    _dataType = value;
                    isInputDataError = false;	// データの値は変更したので、エラーフラグは初期化する
                    this.EndUpdate(true);
                }
            }
        }

        private EmptyModes _emptyMode = EmptyModes.Confirm;
        /// <summary>
        /// 空モード
        /// </summary>
        [Browsable(false)]
        public EvvoDex.Template.Common.EmptyModes EmptyMode
        {
            get
            {
                return _emptyMode;
            }
            set
            {
                _emptyMode = value;
            }
        }

        private EmptyModes _macroEmptyMode = EmptyModes.Confirm;
        /// <summary>
        /// マクロ空モード
        /// </summary>
        [Browsable(false)]
        public EvvoDex.Template.Common.EmptyModes MacroEmptyMode
        {
            get
            {
                return _macroEmptyMode;
            }
            set
            {
                _macroEmptyMode = value;
            }
        }

        /// <summary>
        /// Only stored here; nothing in this class reads it apart from the getter.
        /// </summary>
        private string input = "";
        /// <summary>
        /// 内部コード利用時に、コードを受けわたすための変数
        /// </summary>
        public string Input
        {
            get
            {
                return input;
            }
            set
            {
                input = value;
            }
        }

        /// <summary>
        /// バイナリ入力かどうか
        /// </summary>
        private bool containBinary = false;
        /// <summary>
        /// Has an effect only when CodeType is CT_CODE128_Ex; SetInputData and the clone
        /// constructor read it to choose between the byte array and the text.
        /// </summary>
        public bool ContainBinary
        {
            get
            {
                return containBinary;
            }
            set
            {
                containBinary = value;
            }
        }

        /// <summary>
        /// バーコードセルサイズ（自動調整用）
        /// 印刷時はこのセルサイズが使われないわけではない。その点は注意が必要。
        /// </summary>
        private uint cellPitchBase = 1;
        /// <summary>
        /// バーコードセルサイズ（自動調整用）
        /// 印刷時はこのセルサイズが使われないわけではない。その点は注意が必要。
        /// </summary>
        public uint CellPitchBase
        {
            get
            {
                return cellPitchBase;
            }
            set
            {
                // 最大セルサイズを超える値を入力された場合には内部値を1減らす
                if ((((decimal)value) * (decimal)25.4 / (decimal)this.CellPitchRes) > maxCellPitch_mm)
                {
                    cellPitchBase = value - 1;
                }
                else
                {
                    cellPitchBase = value;
                }

            }
        }
        private short cellAdjustAuto;
        /// <summary>
        /// バーコードセル調整（自動）
        /// </summary>
        public short CellAdjustAuto
        {
            get
            {
                return cellAdjustAuto;
            }
            set
            {
                // The allowed range is symmetric around zero and one less than the pitch, for
                // example CellPitch 5 gives −4 to 4, and a value of 9 is stored as 4.
                System.Int16 min = Convert.ToInt16(-(CellPitch - 1));
                System.Int16 max = Convert.ToInt16(CellPitch - 1);
                if (value < min)
                {
                    cellAdjustAuto = min;
                }
                else if (value > max)
                {
                    cellAdjustAuto = max;
                }
                else
                {
                    cellAdjustAuto = value;
                }
            }
        }
        private short cellAdjustManual;
        /// <summary>
        /// バーコードセルの調整（手動）
        /// </summary>
        public short CellAdjustManual
        {
            get
            {
                return cellAdjustManual;
            }
            set
            {
                // Same clamp as CellAdjustAuto, based on the current CellPitch, so a value stored
                // while the pitch was larger is not narrowed again when the pitch later shrinks.
                System.Int16 min = Convert.ToInt16(-(CellPitch - 1));
                System.Int16 max = Convert.ToInt16(CellPitch - 1);
                if (value < min)
                {
                    cellAdjustManual = min;
                }
                else if (value > max)
                {
                    cellAdjustManual = max;
                }
                else
                {
                    cellAdjustManual = value;
                }
            }
        }

        public override short CellAdjust
        {
            get
            {
                return base.CellAdjust;
            }
            set
            {
                // Clamps before handing the value to the base class, so whatever the base receives
                // always lies within ±(CellPitch − 1).
                System.Int16 min = Convert.ToInt16(-(CellPitch - 1));
                System.Int16 max = Convert.ToInt16(CellPitch - 1);
                if (value < min)
                {
                    base.CellAdjust = min;
                }
                else if (value > max)
                {
                    base.CellAdjust = max;
                }
                else
                {
                    base.CellAdjust = value;
                }

            }
        }
        /// <summary>
        /// 配置直後Falseになる
        /// Trueの間は配置直後で何もしていないことを意味する
        /// </summary>
        private bool firstArrange = true;
        /// <summary>
        /// 配置直後Falseになる
        /// Trueの間は配置直後で何もしていないことを意味する
        /// </summary>
        public bool FirstArrange
        {
            get
            {
                return firstArrange;
            }
            set
            {
                firstArrange = value;
            }
        }
        /// <summary>
        /// バーコードを自動設定か
        /// true：自動
        /// </summary>
        private bool autoSetting = true;
        /// <summary>
        /// バーコードを自動設定か
        /// true：自動
        /// </summary>
        public bool AutoSetting
        {
            get
            {
                return autoSetting;
            }
            set
            {
                autoSetting = value;
            }
        }

        /// <summary>
        /// 入力データ不正のフラグ
        /// trueで不正
        /// </summary>
        private bool isInputDataError = false;
        /// <summary>
        /// 入力データ不正のフラグ
        /// trueで不正
        /// </summary>
        public bool IsInputDataError
        {
            get
            {
                return isInputDataError;
            }
            set
            {
                isInputDataError = value;
            }
        }

        /// <summary>
        /// サイズをバーコードの文字サイズにするかどうか
        /// true:する false：しない 初期値はFalse
        /// </summary>
        private bool frameSizeToCharaSize = false;
        /// <summary>
        /// サイズをバーコードの文字サイズにするかどうか
        /// true:する false：しない 初期値はFalse
        /// </summary>
        public bool FrameSizeToCharaSize
        {
            get
            {
                return frameSizeToCharaSize;
            }
            set
            {
                // Setting the same value again does nothing; a change ends with a redraw request,
                // and Render reads this flag to decide whether to resize Bounds to the symbol.
                if (value != frameSizeToCharaSize)
                {
                    this.BeginUpdate();
                    frameSizeToCharaSize = value;
                    this.EndUpdate(true);
                }
            }
        }

        public FieldBarcodeAd()
        {

            this.InputDataA = new byte[0];      // 空集合を予め設定しておく
            this.InputData = string.Empty;      // 文字列ではない。

            //プログラム用ドット解像度の設定
            this.CellPitchRes = (int)Program.App_Resulution;

            //バーコードセルのデフォルトの大きさ計算。最小値は1ピッチ。
            int iCell = (int)(defaultCellSize_mm * (double)Convert.ToInt32(this.CellPitchRes) / 25.4);
            // Default size is 0.5 mm in dots, truncated. At 600 dpi that is 0.5 × 600 / 25.4 =
            // 11.8, giving 11; below about 51 dpi the result is 0 and is raised to 1.
            if (iCell < 1)
            {
                iCell = 1;
            }
            this.CellPitch = iCell;
            // cellPitchBase starts equal to CellPitch, so the manual and fallback paths of
            // UpdateDrawParam find nothing to change until a new size is chosen.
            this.cellPitchBase = (uint)(this.CellPitch);
            //入力データ不正フラグはFalse
            this.isInputDataError = false;
        }

        internal void CenterAdjust()
        {
            // Both X and Y of CenterPosition must be non-zero; otherwise Bounds is left as it is.
            if (this.CenterPosition.X != 0)
            {
                if (this.CenterPosition.Y != 0)
                {
                    double dX = this.Bounds.Center.X - this.CenterPosition.Center.X;
                    double dY = this.Bounds.Center.Y - this.CenterPosition.Center.Y;

                    // dX and dY are the offsets between the centre of Bounds and the centre of
                    // CenterPosition; equal centres end the method with no change.
                    if ((dX != 0) || (dY != 0))
                    {
                        RectD rdPartsSize = this.Bounds;

                        // 印刷するときにサイズが大きくても縮小されて印刷されるため、
                        // 見た目に変化がなかったら座標を書き換えないようにする
                        if ((this.Bounds.Width != this.CenterPosition.Width) || (this.Bounds.Height != this.CenterPosition.Height))
                        {
                            rdPartsSize.X -= dX;
                            rdPartsSize.Y -= dY;

                            rdPartsSize.Y = rdPartsSize.Y + (this.Bounds.Width - this.CenterPosition.Width) / 2;
                            rdPartsSize.X = rdPartsSize.X + (this.Bounds.Height - this.CenterPosition.Height) / 2;

                            this.Bounds = rdPartsSize;
                        }
                        else
                        {
                            // 見た目に変化がないときも中心座標は書き換えないとだめ
                            this.CenterPosition = rdPartsSize;
                        }
                    }
                }
            }
        }
        #region 複製関数
        /// <summary>
        /// 複製用コンストラクタ。
        /// </summary>
        protected FieldBarcodeAd(FieldBarcodeAd source)
            : base(source)
        {
            // Most values go straight to the backing fields, so the setters' side effects
            // (re-encoding, empty-mode updates, clamping, the 2 mm cap) do not run while cloning.
            this._dataType = source.DataType;
            this._emptyMode = source.EmptyMode;
            this._macroEmptyMode = source.MacroEmptyMode;
            this.fixedText = source.FixedText;
            this.macroAns = source.MacroAns;
            this.variableText = source.VariableText;
            this.macroExpression = source.MacroExpression;
            this.containBinary = source.ContainBinary;
            // In binary mode only the decoded byte array is taken from the source; in text mode
            // the byte array and the text string are both taken.
            if (this.containBinary)
            {
                this.InputDataA = source.InputDataA;
            }
            else
            {
                this.InputDataA = source.InputDataA;
                this.InputData = source.InputData;
            }
            this.cellPitchBase = source.CellPitchBase;
            this.firstArrange = source.FirstArrange;
            this.autoSetting = source.AutoSetting;
            this.cellAdjustManual = source.CellAdjustManual;
            this.isInputDataError = source.IsInputDataError;
            // Set through the property, so a value different from the current one opens and closes
            // an update with a redraw request.
            this.FrameSizeToCharaSize = source.FrameSizeToCharaSize;
            this.CenterPosition = source.CenterPosition;
        }
        /// <summary>
        /// 複製関数
        /// フィールドではデータ区分、コード、文字列を複製
        /// </summary>
        public override PartsBase Clone()
        {
            return new FieldBarcodeAd(this);
        }
        #endregion


        #region シリアル化

        public Version CurrentVersion
        {
            // Written as FieldBarcodeAd_Version; the deserialization constructor reads the fields
            // only for 1.0 or later.
            get { return new Version(1, 0); }
        }
        /// <summary>
        /// シリアル化のためのデシリアライズコンストラクタ
        /// </summary>
        protected FieldBarcodeAd(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            Version infoVersion = (System.Version)info.GetValue("FieldBarcodeAd_Version", typeof(System.Version));
            // Data with an older version keeps the field initializer values and skips
            // UpdateInputData as well.
            if (infoVersion >= new Version(1, 0))
            {
                this._dataType = (DataTypes)info.GetValue("DataType", typeof(DataTypes));
                this._emptyMode = (EvvoDex.Template.Common.EmptyModes)info.GetValue("EmptyMode", typeof(EvvoDex.Template.Common.EmptyModes));
                // SerializationInfo.GetValue throws when a name is missing, so each value that may
                // be absent from older data is read in its own try and given a default in the
                // catch.
                try
                {
                    this._macroEmptyMode = (EvvoDex.Template.Common.EmptyModes)info.GetValue("MacroEmptyMode", typeof(EvvoDex.Template.Common.EmptyModes));
                }
                catch
                {
                    this._macroEmptyMode = EvvoDex.Template.Common.EmptyModes.Confirm;
                }
                // These four texts have no try, so data of version 1.0 or later that lacks any of
                // them makes deserialization fail.
                this.macroExpression = (string)info.GetValue("MacroExpression", typeof(string));
                this.variableText = (string)info.GetValue("VariableText", typeof(string));
                this.macroAns = (string)info.GetValue("MacroAns", typeof(string));
                this.fixedText = (string)info.GetValue("FixedText", typeof(string));

                try
                {
                    this.containBinary = (bool)info.GetValue("ContainBinary", typeof(bool));
                }
                catch
                {
                    this.containBinary = false;
                }
                try
                {
                    this.autoSetting = (bool)info.GetValue("AutoSetting", typeof(bool));
                }
                catch
                {
                    this.autoSetting = true;
                }
                try
                {
                    this.cellPitchBase = (uint)info.GetValue("CellPitchBase", typeof(uint));
                }
                catch
                {
                    // Falls back to the CellPitch already restored by the base constructor.
                    this.cellPitchBase = (uint)this.CellPitch;
                }
                // A restored part always counts as already arranged, whatever was saved.
                this.firstArrange = false;

                try
                {
                    this.cellAdjustAuto = (short)info.GetValue("CellAdjustAuto", typeof(short));
                }
                catch
                {
                    // Without saved adjustment values, both the automatic and the manual
                    // adjustment take the CellAdjust restored by the base class.
                    this.cellAdjustAuto = this.CellAdjust;
                }
                try
                {
                    this.cellAdjustManual = (short)info.GetValue("CellAdjustManual", typeof(short));
                }
                catch
                {
                    this.cellAdjustManual = this.CellAdjust;
                }
                //入力データエラーフラグ
                try
                {
                    isInputDataError = (bool)info.GetValue("IsInputDataError", typeof(bool));
                }
                catch
                {
                    isInputDataError = false;
                }
                try
                {
                    this.FrameSizeToCharaSize = (bool)info.GetValue("FrameSizeToCharaSize", typeof(bool));
                }
                catch
                {
                    // The default for a missing entry is true, unlike the false field initializer,
                    // so older data has Render fit the frame to the symbol size.
                    this.FrameSizeToCharaSize = true;
                }

                // Rebuilds the bar data from the restored text of the current DataType with
                // forceUpdate set, so the encoding is done again even if the text matches
                // InputData.
                UpdateInputData();
            }
        }

        /// <summary>
        /// シリアル化メソッド。
        /// SerializationInfoオブジェクトには、シリアライズのときに取り出して保存する値を記録する。
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base values are written first; the version entry lets the deserialization
            // constructor decide which names to read.
            base.GetObjectData(info, context);
            info.AddValue("FieldBarcodeAd_Version", this.CurrentVersion);
            info.AddValue("DataType", this.DataType);
            info.AddValue("EmptyMode", this.EmptyMode);
            info.AddValue("MacroEmptyMode", this.MacroEmptyMode);
            info.AddValue("MacroExpression", this.MacroExpression);
            info.AddValue("VariableText", this.VariableText);
            info.AddValue("MacroAns", this.MacroAns);
            info.AddValue("FixedText", this.FixedText);
            info.AddValue("ContainBinary", this.ContainBinary);
            info.AddValue("CellPitchBase", this.CellPitchBase);
            info.AddValue("AutoSetting", this.AutoSetting);
            info.AddValue("CellAdjustAuto", this.CellAdjustAuto);
            info.AddValue("CellAdjustManual", this.CellAdjustManual);
            info.AddValue("IsInputDataError", this.isInputDataError);
            info.AddValue("FrameSizeToCharaSize", this.FrameSizeToCharaSize);
        }
        #endregion

        /// <summary>
        /// データ部がからか調べる
        /// 固定：固定データ
        /// マクロ：計算式
        /// 可変：None
        /// </summary>
        public bool IsDataEmpty()
        {
            // Starts true, so a DataType other than the three handled values reports empty.
            bool isEmpty = true;

            if (this.DataType == DataTypes.Fix)
            {
                isEmpty = string.IsNullOrEmpty(this.fixedText);
            }
            else if (this.DataType == DataTypes.Macro)
            {
                isEmpty = string.IsNullOrEmpty(this.MacroExpression);
            }
            else if (this.DataType == DataTypes.Variable)
            {
                // Variable data is supplied from outside the template, so an empty VariableText is
                // never reported as empty.
                isEmpty = false;
            }

            return isEmpty;

        }

        /// <summary>
        /// マクロ計算式解析
        /// </summary>
        public void MacroPreach()
        {
            //計算式解析時、計算結果が*になるときがある。*表記の印刷抑止は文字用である。
            if (!string.IsNullOrEmpty(macroExpression))
            {
                // A new evaluator each call; field lists are given as copies, so evaluation cannot
                // change FieldNames or FieldDatas.
                Expression exTemp = new Expression();
                if ((this.FieldNames != null) && (this.FieldDatas != null))
                {
                    exTemp.FieldNames = new ArrayList(this.FieldNames);
                    exTemp.FieldDatas = new ArrayList(this.FieldDatas);
                }
                try
                {
                    exTemp.Expression = this.MacroExpression;
                    // Reading Answer evaluates the expression; TextValue is the result as text,
                    // which may be an asterisk form for values that do not fit.
                    EvvoDex.Library.ExpressionParser.EasyVariant expAnswer = exTemp.Answer;
                    macroAns = expAnswer.TextValue;
                }
                catch
                {
                    // Any failure in parsing or evaluating gives "0" instead of an exception, so a
                    // broken expression still yields printable data.
                    macroAns = "0";
                }
            }
            else
            {
                // An empty or null expression clears the answer.
                macroAns = "";
            }

            if (this.CodeRefresh == true)
            {
                //マクロ
                SetInputData(ref macroAns, null, false);
            }
        }

        /// <summary>
        /// 印刷データを更新する
        /// </summary>
        public void UpdateInputData()
        {
            // forceUpdate is true, so the bytes are encoded again and a redraw is requested even
            // when the text has not changed; a DataType outside the three cases does nothing.
            switch (this.DataType)
            {
                case DataTypes.Variable:
                    SetInputData(ref variableText, null, true);
                    break;
                case EvvoDex.Template.Common.DataTypes.Fix:
                    SetInputData(ref fixedText, null, true);
                    break;
                case DataTypes.Macro:
                    SetInputData(ref macroAns, null, true);
                    break;
            }
        }

        /// <summary>
        /// 入力処理を共通化する
        /// srcInputDataにvalueを返す場合、ref指定をしているため、基に書き込まれる
        /// containBinary がtrueの場合は、putには、SJIS化したbyte[]を入れ、putHexArrayには入れない
        /// containBinary がfalseの場合は、putにはUniSJIS化したstringを入れる。
        /// </summary>
        private void SetInputData(ref string srcInputData, string value, bool forceUpdate)
        {
            bool isNeedDrawUpdate = false;
            // BeginUpdate here pairs with the EndUpdate at the end; isNeedDrawUpdate decides
            // whether that EndUpdate asks for a redraw.
            this.BeginUpdate();
            // null means keep the stored text and only re-encode it, which is how UpdateInputData
            // and MacroPreach call this.
            if (value != null)
            {
                srcInputData = value;
            }
            // Cleared on every call; only the binary path below can set it again.
            isInputDataError = false;
            // Binary decoding applies only to CT_CODE128_Ex with ContainBinary set; every other
            // combination passes the text through unchanged.
            if (this.CodeType == QRMAKERADLib.enumCodeType.CT_CODE128_Ex && containBinary)
            {
                byte[] srcsjis = null;
                // On failure srcsjis is an empty array, never null, because the converter assigns
                // an empty array before doing anything else.
                isInputDataError = !Convert_UnicodeToSJIS_ContainBinaly(srcInputData, out srcsjis);
                if (isInputDataError)
                {
                    // A decode error forces the assignment, so InputDataA becomes empty instead of
                    // keeping the bytes of the last valid input.
                    forceUpdate = true;
                }
                if (!(IsSameByteArray(InputDataA, srcsjis)) || forceUpdate)
                {
                    // The two forms are kept exclusive: binary mode clears the text, and the text
                    // path below clears the byte array.
                    this.InputData = string.Empty;
                    this.InputDataA = srcsjis;
                    isNeedDrawUpdate = true;
                }
            }
            else
            {
                // Plain string comparison; an unchanged text without forceUpdate leaves both
                // InputData and InputDataA untouched and requests no redraw.
                if ((this.InputData != srcInputData) || forceUpdate)
                {
                    this.InputDataA = new byte[0];
                    this.InputData = srcInputData;
                    isNeedDrawUpdate = true;
                }
            }

            this.EndUpdate(isNeedDrawUpdate);
        }
        /// <summary>
        /// 2つのバイト列が同じならTure
        /// </summary>
        private bool IsSameByteArray(byte[] array1, byte[] array2)
        {
            // A null array on either side counts as different, so a null InputDataA always leads
            // to an update.
            if ((array1 == null) || (array2 == null))
            {
                return false;
            }
            if (array1.Length != array2.Length)
            {
                return false;
            }
            for (int i = 0; i < array1.Length; i++)
            {
                if (array1[i] != array2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ユニコードのデータにHex文字列が含まれていた場合に、Hexでのデータ列であると判断し、SJISに変換する
        /// </summary>
        private bool Convert_UnicodeToSJIS_ContainBinaly(string unicodeStr, out byte[] shiftJisBytes)
        {

            // Assigned before the empty check and before the try, so every exit, including the
            // error returns, leaves a non-null array.
            shiftJisBytes = new byte[0];
            if (string.IsNullOrEmpty(unicodeStr))
            {
                // Empty or null input is valid and gives zero bytes, while an empty bracket pair
                // "[]" is an error.
                return true;
            }
            try
            {
                // 先にShiftJisに変換
                System.Text.Encoding sjis = System.Text.Encoding.GetEncoding("shift_jis");
                System.Text.Encoding utf16 = System.Text.Encoding.GetEncoding("utf-16");
                byte[] unicodeBytes = utf16.GetBytes(unicodeStr);
                byte[] sjisBytes = System.Text.Encoding.Convert(utf16, sjis, unicodeBytes);

                List<byte> sjisBytesList = new List<byte>();
                // Example: "AB[0D0A]C" gives 41 42 0D 0A 43, "[[x" gives 5B 78, and "a[0]" fails
                // because the bracket holds an odd number of characters.
                for (int i = 0; i < sjisBytes.Length; i++)
                {
                    byte _byte = sjisBytes[i];
                    // A Shift_JIS lead byte and its trail byte are copied together, so a trail
                    // byte is never read as a bracket.
                    if (((_byte >= 0x81 && _byte <= 0x9F) || (_byte >= 0xE0 && _byte <= 0xFC)) && (i + 1 < sjisBytes.Length))
                    {
                        sjisBytesList.Add(_byte);
                        sjisBytesList.Add(sjisBytes[i + 1]);
                        i++;
                    }
                    else if (_byte == SJIS_LEFT_BRACKET)
                    {
                        // A '[' as the last byte has nothing to escape or decode, so input such as
                        // "abc[" fails.
                        if (i + 1 >= sjisBytes.Length)
                        {
                            return false;
                        }
                        //[の次の文字が[ならエスケープで[をCodeBytesに追加
                        if (sjisBytes[i + 1] == SJIS_LEFT_BRACKET)
                        {
                            sjisBytesList.Add(_byte);
                            // Skips the second '['; a single bracket is written for the pair.
                            i++;// 二重にしない。
                        }
                        //[の次の文字が]なら空データ([])。エラー
                        else if (sjisBytes[i + 1] == SJIS_RIGHT_BRACKET)
                        {
                            return false;
                        }
                        else
                        {
                            int rightIndex = GetBinaryInBracket(sjisBytes, i, ref sjisBytesList);
                            //検索エラー
                            if (rightIndex == searchError)
                            {
                                return false;
                            }
                            // i now points at the closing ']', and the loop's increment moves past
                            // it, so the bracket is never copied.
                            i = rightIndex;
                        }
                    }
                    else
                    {
                        // Every other byte is copied as is, including a ']' that has no '[' before
                        // it.
                        sjisBytesList.Add(_byte);
                    }
                }

                // Reached only when every bracket decoded; an error return leaves shiftJisBytes as
                // the empty array.
                shiftJisBytes = sjisBytesList.ToArray();
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "FieldBarcodeAd::Convert_UnicodeToSJIS_ContainBinaly() : catch Exception : \"{0}\" ", ex.Message);
                return false;
            }
            return true;

        }
        /// <summary>
        /// 左括弧[の右側の1文字はすでに存在することを確認してから呼び出して下さい
        /// </summary>
        private int GetBinaryInBracket(byte[] shiftJisArray, int leftBracketindex, ref List<byte> shiftJisBytesList)
        {

            // Returns the index of the first ']' after the '[', or −1 when there is none or its
            // content is not valid hex. Decoded bytes are appended as they are read, so an error
            // can leave part of a bracket in the list; the caller then returns false and does not
            // use the list.
            int rightBracketIndex = searchError;

            // The search stops at the first ']', so brackets do not nest: in "[4]1]" the first
            // bracket holds one character and fails.
            for (int i = leftBracketindex + 1; i < shiftJisArray.Length; i++)
            {
                if (shiftJisArray[i] == SJIS_RIGHT_BRACKET)
                {
                    //開き括弧と閉じ括弧の間が空、または奇数の文字の場合はエラー。
                    if (((i - leftBracketindex - 1) == 0)
                    || (((i - leftBracketindex - 1) % 2) != 0)
                    )
                    {
                        return searchError;
                    }
                    else
                    {
                        // Each step reads two ASCII hex digits as the high and low nibble, so
                        // "[fF]" gives 15 × 16 + 15 = 0xFF.
                        for (int j = leftBracketindex + 1; j < i; j += 2)
                        {
                            int sjisByte = 0;
                            //16進数以外の文字の場合はエラーを返す。
                            int num1Hex = GetHex(shiftJisArray[j]);
                            int num2Hex = GetHex(shiftJisArray[j + 1]);
                            if ((num1Hex != getHexError) && (num2Hex != getHexError))
                            {
                                sjisByte = (num1Hex * 16 + num2Hex);
                                if (sjisByte > 0xFF)
                                {
                                    return getHexError;
                                }
                                shiftJisBytesList.Add((byte)sjisByte);
                            }
                            else
                            {
                                return getHexError;
                            }
                        }
                    }
                    rightBracketIndex = i;
                    break;
                }
            }

            return rightBracketIndex;
        }

        /// <summary>
        /// Maps ASCII '0'–'9', 'a'–'f' and 'A'–'F' to 0–15 and any other byte to −1, so a
        /// double-byte character inside a bracket fails on its lead byte.
        /// </summary>
        private int GetHex(byte code)
        {

            if ((SJIS_NUMBER_0 <= code) && (code <= SJIS_NUMBER_9))
            {
                return (code - SJIS_NUMBER_0);
            }
            else if ((SJIS_SMALL_A <= code) && (code <= SJIS_SMALL_F))
            {
                return (code - SJIS_SMALL_A + 10);
            }
            else if ((SJIS_LARGE_A <= code) && (code <= SJIS_LARGE_F))
            {
                return (code - SJIS_LARGE_A + 10);
            }

            return getHexError;

        }

        /// <summary>
        /// Builds the adjust parameter from the global settings, each reset to zero or false when
        /// its feature is disabled, and ignores whether the overload changed anything.
        /// </summary>
        internal void UpdateDrawParam()
        {
            BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam;
            if (BarcodePropertyAdjuster.GetBarAdjustEnable())
            {
                autoBarAdjustParam.adjustValue = Program.ComSetting.BarcodeAdjust;
            }
            else
            {
                autoBarAdjustParam.adjustValue = 0;
            }
            if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
            {
                autoBarAdjustParam.useHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
            }
            else
            {
                autoBarAdjustParam.useHighQualityPaper = false;
            }
            UpdateDrawParam(autoBarAdjustParam);
        }

        internal bool UpdateDrawParam(BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam)
        {
            bool ret = false;
            // In automatic mode the pitch and adjustment come from the adjuster or from the
            // fallback branch; in manual mode cellPitchBase and cellAdjustManual are copied
            // across.
            if (this.autoSetting)
            {
                // Only the values −1 and −2 use BarcodePropertyAdjuster; any other value takes the
                // fallback branch below, which sets the pitch to cellPitchBase and both
                // adjustments to zero.
                if ((BarcodePropertyAdjuster.ISupportBarAdujstValue == -1)     //ﾄﾞﾗｲﾊﾞｰﾊﾞｰｼﾞｮﾝﾁｪｯｸ
                    || (BarcodePropertyAdjuster.ISupportBarAdujstValue == -2))
                {
                    //ﾄﾞﾗｲﾊﾞｰ負荷対策
                    int[] outResArray;
                    int[] widthArray;
                    BarcodePropertyAdjuster adjuster = new BarcodePropertyAdjuster();  // UpdateDrawParamを複数回使うため、staticにすると不具合が生じるためインスタンスを生成

                    // 深く考慮はしていないので、BarTypeIDを固定値にしている
                    //  将来的には、フィールド生成時点でバーコードサイズによって分離させる。
                    adjuster.BarTypeID = (uint)9;
                    adjuster.Resulution = (uint)Program.App_Resulution;
                    // The chosen base pitch is the input from which the adjuster computes its
                    // pitch and adjustment.
                    adjuster.Black1 = this.cellPitchBase;

                    //印刷先のプリンタによる調整をする
                    if (BarcodePropertyAdjuster.GetBarAdjustEnable())
                    {
                        adjuster.AdjustValue = Program.ComSetting.BarcodeAdjust;
                    }
                    else
                    {
                        adjuster.AdjustValue = 0;
                    }
                    //高画質用紙
                    if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
                    {
                        adjuster.UseHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
                    }
                    else
                    {
                        adjuster.UseHighQualityPaper = false;
                    }

                    //ただし、QR-, DataMatrixは非対応
                    if (adjuster.GetBarcodeWidth(out outResArray, out widthArray))
                    {
                        // UndoFontFlag is false only while the adjuster's values are assigned and
                        // is set back to true afterwards.
                        PropertyManager.UndoFontFlag = false;
                        this.CellPitch = outResArray[0];        //ここでEndUpdate（true)
                        this.CellAdjust = (short)(outResArray[1]);        //ここでEndUpdate（true)
                        if (this.cellAdjustAuto != this.CellAdjust)
                        {
                            this.CellAdjustAuto = this.CellAdjust;
                            ret = true;
                        }
                        PropertyManager.UndoFontFlag = true;
                    }
                    else
                    {
                        // If the adjuster gives no widths, the base pitch is used with no
                        // automatic adjustment, and a change is always reported.
                        this.CellPitch = (int)(this.cellPitchBase);
                        this.CellAdjustAuto = (short)(0);
                        ret = true;
                    }
                }
                else //旧式
                {
                    // Each value is written only when it differs, so ret is true only when
                    // something actually changed.
                    if (this.CellPitch != cellPitchBase)
                    {
                        this.CellPitch = (int)(this.cellPitchBase);
                         ret = true;
                    }
                    if (this.CellAdjustAuto != 0)
                    {
                        this.CellAdjustAuto = (short)(0);
                         ret = true;
                    }
                    if (this.CellAdjust != 0)
                    {
                        this.CellAdjust = (short)(0);
                         ret = true;
                    }
                }
            }
            else
            {
                //手動設定の場合はセルピッチを手動
                if (this.CellPitch != cellPitchBase)
                {
                    // Manual mode copies the base pitch first, so the manual adjustment that
                    // follows is clamped against the new pitch.
                    this.CellPitch = (int)(this.cellPitchBase);
                    ret = true;
                }
                if (this.CellAdjust != this.cellAdjustManual)
                {
                    this.CellAdjust = this.cellAdjustManual;
                    ret = true;
                }
            }
            // True when any drawing value was changed by this call.
            return ret;
        }

        /// <summary>
        /// 解像度が異なる場合にバーコードセルピッチを変更する
        /// </summary>
        internal bool ChangeResulution(double newResulution)
        {
            bool ret = false;
            // Example: a base pitch of 11 at 600 dpi moved to 300 dpi gives a ratio of 0.5 and
            // 5.5, rounded away from zero to 6; a result below 1 is raised to 1.
            double resulutionRatio = newResulution / (double)this.CellPitchRes;
            // CellPitchRes is updated before CellPitchBase is set, so the setter's 2 mm cap is
            // checked at the new resolution.
            this.CellPitchRes = (int)newResulution;

            //new CellPitch
            double newPitch = Math.Round((double)(this.CellPitchBase) * resulutionRatio, 0, MidpointRounding.AwayFromZero);
            if (newPitch < 1)
            {
                newPitch = 1;
            }
            // Only the base pitch changes here; CellPitch itself follows on the next
            // UpdateDrawParam.
            if (this.CellPitchBase != (uint)newPitch)
            {
                this.CellPitchBase = (uint)newPitch;
                ret = true;
           }
           return ret;
        }

        internal void SetTypeChecngeDefaultCellPicth()
        {
            //応急処置（エンジンとPropertyManagerの解像度がおOンジならないため）
            CellPitchRes = (int)Program.App_Resulution;
            //バーコードセルのデフォルトの大きさ計算。最小値は1ピッチ。
            uint uCell = (uint)( FieldBarcodeAd.defaultCellSize_mm * (double)Convert.ToInt32(this.CellPitchRes) / 25.4);
            // The double is truncated by the uint cast, the same rounding as in the constructor,
            // and a result of 0 becomes 1.
            if (uCell < 1)
            {
                uCell = 1;
            }
            // Only the base pitch is written here; UpdateDrawParam at the end moves it into
            // CellPitch and CellAdjust.
            this.cellPitchBase = uCell;

            //RSS対応
            RssHeight = defaultRssHeight;
            RssExpColumn = defaultRssExpColmun;

            //バー調整、高画質用紙
            BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam;
            if (BarcodePropertyAdjuster.GetBarAdjustEnable())
            {
                autoBarAdjustParam.adjustValue = Program.ComSetting.BarcodeAdjust;
            }
            else
            {
                autoBarAdjustParam.adjustValue = 0;
            }
            if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
            {
                autoBarAdjustParam.useHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
            }
            else
            {
                autoBarAdjustParam.useHighQualityPaper = false;
            }
            // Same parameter building as the parameterless UpdateDrawParam, so the new default
            // pitch takes effect at once.
            UpdateDrawParam(autoBarAdjustParam);
        }

        public void UpdateData(string data)
        {
        }

        public override void Render(object drawingObject)
        {
            // DefaultSize makes the symbol, so it is read once. A symbol that cannot be made has an
            // empty DefaultSize: the frame keeps its size then.
            SizeD defaultSize = this.FrameSizeToCharaSize ? this.DefaultSize : SizeD.Empty;
            if (!defaultSize.IsEmpty)
            {
                PropertyManager.UndoFontFlag = false;
                RectD rdPartsSize = this.Bounds;
                rdPartsSize.Width = defaultSize.Width;
                rdPartsSize.Height = defaultSize.Height;

                // BarOutRの値を含むDefaultSizeはsetで誤差が出ることがあるため
                // 毎回setは行わない
                const double checkValue = 0.001;    // double型の四捨五入用判定幅
                // Bounds is written only when width or height is off by 0.001 or more, which
                // avoids rewriting it with values that differ only by rounding.
                if ((Math.Abs(this.Bounds.Width - rdPartsSize.Width) >= checkValue)
                    || (Math.Abs(this.Bounds.Height - rdPartsSize.Height) >= checkValue))
                {
                    this.Bounds = rdPartsSize;
                }
                PropertyManager.UndoFontFlag = true;
            }
            // The base barcode is drawn after any resize, so it always draws into the updated
            // Bounds.
            base.Render(drawingObject);
        }

    }



}
