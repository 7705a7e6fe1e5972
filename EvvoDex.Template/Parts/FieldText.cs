using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Parts
{
    #region Class FieldText 文字フレームの中身 テンプレート用
    /// <summary>
    /// フレーム（DataFrame、CftNumberFrame）に入れる文字のパーツです。
    /// 表示する文字は DataType で決まります。
    /// Fix は固定の文字（FixText）、Variable はフレームから渡される列のデータ（Data）、
    /// Macro はマクロ式（MacroText）を差し込みデータ（FieldNames, FieldDatas）で計算した結果です。
    /// </summary>
    [Serializable]
    public class FieldText : TextBaseAtl, IFrameInternalParts
    {
        #region Properties

        #region FrameType
        /// <summary>
        /// このパーツが受け持つフレームの種類（文字）。
        /// </summary>
        public FrameTypes FrameType
        {
            get { return FrameTypes.Text; }
        }
        #endregion

        #region DataType
        /// <summary>
        /// By default the text comes from the column data the frame passes in.
        /// </summary>
        private DataTypes _dataType = DataTypes.Variable;

        /// <summary>
        /// 固定か、変動データか、マクロかを表す
        /// </summary>
        [Browsable(false)]
        public virtual DataTypes DataType
        {
            get { return this._dataType; }
            set
            {
                // Setting the same value does not start an update.
                if (value != this._dataType)
                {
                    BeginUpdate();
                    this._dataType = value;
                    EndUpdate(true);
                }
            }
        }
        #endregion

        #region FixText
        private string _fixText = string.Empty;

        /// <summary>
        /// 固定の文字（DataType が Fix のときに表示します）。空にすると FixEmptyMode は確認に戻ります。
        /// </summary>
        public string FixText
        {
            get { return this._fixText; }
            set
            {
                // Null is stored as empty, so FixText and Text in Fix mode never return null.
                string text = value ?? string.Empty;
                if (text != this._fixText)
                {
                    BeginUpdate();
                    this._fixText = text;
                    EndUpdate(true);
                }
                // This runs even when the text did not change, and outside BeginUpdate/EndUpdate,
                // so clearing an already empty FixText still resets FixEmptyMode.
                if (string.IsNullOrEmpty(this._fixText))
                {
                    this._fixEmptyMode = EmptyModes.Confirm;
                }
            }
        }
        #endregion

        #region MacroText
        private string _macroText = string.Empty;

        /// <summary>
        /// マクロ式（DataType が Macro のときに計算して表示します）。空にすると MacroEmptyMode は確認に戻ります。
        /// </summary>
        public string MacroText
        {
            get { return this._macroText; }
            set
            {
                // Null is stored as empty, so EvaluateMacro's empty check covers both null and
                // empty.
                string text = value ?? string.Empty;
                if (text != this._macroText)
                {
                    BeginUpdate();
                    this._macroText = text;
                    EndUpdate(true);
                }
                // As with FixText, the reset to Confirm runs whether or not the text changed.
                if (string.IsNullOrEmpty(this._macroText))
                {
                    this._macroEmptyMode = EmptyModes.Confirm;
                }
            }
        }
        #endregion

        #region EmptyMode
        /// <summary>
        /// Each DataType keeps its own empty mode, so switching DataType does not lose the setting
        /// of the others.
        /// </summary>
        private EmptyModes _emptyMode = EmptyModes.Confirm;
        private EmptyModes _fixEmptyMode = EmptyModes.Confirm;
        private EmptyModes _macroEmptyMode = EmptyModes.Confirm;

        /// <summary>
        /// 列のデータが空のときの扱い（DataType が Variable のとき）
        /// </summary>
        [Browsable(false)]
        public EmptyModes EmptyMode
        {
            get { return this._emptyMode; }
            set { this._emptyMode = value; }
        }

        /// <summary>
        /// 固定の文字が空のときの扱い（DataType が Fix のとき）
        /// </summary>
        [Browsable(false)]
        public EmptyModes FixEmptyMode
        {
            get { return this._fixEmptyMode; }
            set { this._fixEmptyMode = value; }
        }

        /// <summary>
        /// マクロ式が空のときの扱い（DataType が Macro のとき）
        /// </summary>
        [Browsable(false)]
        public EmptyModes MacroEmptyMode
        {
            get { return this._macroEmptyMode; }
            set { this._macroEmptyMode = value; }
        }
        #endregion

        #region BLiteEditable
        private bool _bLiteEditable = true;

        /// <summary>
        /// LITE の画面で固定の文字を編集できるかを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool BLiteEditable
        {
            get { return this._bLiteEditable; }
            set { this._bLiteEditable = value; }
        }
        #endregion

        #region Text
        /// <summary>
        /// 表示する文字。Fix は FixText、Macro は MacroText の計算結果、Variable は列のデータです。
        /// 設定は列のデータ（Variable の文字）を変えます。
        /// </summary>
        public override string Text
        {
            get
            {
                // The macro is evaluated again on every read, with the current merge data.
                switch (this._dataType)
                {
                    case DataTypes.Fix:
                        return this._fixText;
                    case DataTypes.Macro:
                        return EvaluateMacro();
                    default:
                        return base.Text;
                }
            }
            // The setter always writes the column data, so in Fix or Macro mode the new value is
            // kept but only shows once DataType is Variable.
            set { base.Text = value; }
        }
        #endregion

        #region IFrameInternalParts
        /// <summary>
        /// フレームの文字（データ）を取り込みます。Variable のときだけ表示する文字になります。
        /// </summary>
        public string Data
        {
            set
            {
                // In Fix and Macro mode the incoming data is dropped, and only the empty mode goes
                // back to Confirm when that mode's text is not empty.
                switch (this._dataType)
                {
                    case DataTypes.Fix:
                        if (!string.IsNullOrEmpty(this._fixText))
                        {
                            this._fixEmptyMode = EmptyModes.Confirm;
                        }
                        break;
                    case DataTypes.Macro:
                        if (!string.IsNullOrEmpty(this._macroText))
                        {
                            this._macroEmptyMode = EmptyModes.Confirm;
                        }
                        break;
                    default:
                        base.Text = value;
                        break;
                }
            }
        }

        /// <summary>
        /// 結び付いた列の見出し
        /// </summary>
        public string ColumnTitle
        {
            // Null is stored as empty.
            set { this.ColumnName = value ?? string.Empty; }
        }

        /// <summary>
        /// 変更を通知せずに列のデータだけを更新します。
        /// </summary>
        public void UpdateData(string data)
        {
            // In Fix or Macro mode the column data is left unchanged.
            if (this._dataType == DataTypes.Variable)
            {
                BeginUpdate();
                base.Text = data;
                EndUpdate(false);
            }
        }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public FieldText()
        {
        }

        /// <summary>
        /// sourceの値を、新しいオブジェクトにコピーします。
        /// </summary>
        protected FieldText(FieldText source)
            : base(source)
        {
            // The fields are copied directly, so the empty-mode reset in the FixText and MacroText
            // setters does not run and the source's modes are kept.
            this._dataType = source._dataType;
            this._fixText = source._fixText;
            this._macroText = source._macroText;
            this._emptyMode = source._emptyMode;
            this._fixEmptyMode = source._fixEmptyMode;
            this._macroEmptyMode = source._macroEmptyMode;
            this._bLiteEditable = source._bLiteEditable;
            this.ColumnName = source.ColumnName;
        }

        /// <summary>
        /// ディープなコピーを行います。
        /// </summary>
        public override PartsBase Clone()
        {
            return new FieldText(this);
        }

        /// <summary>
        /// sourceの値を現在のインスタンスにコピーします。
        /// </summary>
        public override void Copy(object sender)
        {
            FieldText source = sender as FieldText;
            if (source == null)
            {
                throw new InvalidCastException();
            }
            BeginUpdate();
            base.Copy(source);
            // These setters can reset the empty modes to Confirm when the text is empty, so the
            // empty modes must be copied after them to keep the source's values.
            this.DataType = source.DataType;
            this.FixText = source.FixText;
            this.MacroText = source.MacroText;
            this._emptyMode = source._emptyMode;
            this._fixEmptyMode = source._fixEmptyMode;
            this._macroEmptyMode = source._macroEmptyMode;
            this._bLiteEditable = source._bLiteEditable;
            EndUpdate(true);
        }
        #endregion

        #region シリアライズ/デシリアライズ
        /// <summary>
        /// デシリアライズ用のコンストラクタ
        /// </summary>
        protected FieldText(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version version = (Version)info.GetValue("FieldText_Version", typeof(Version));
            // Data older than 1.0 keeps the defaults: Variable, empty texts, Confirm for all empty
            // modes, and LITE editing allowed.
            if (version >= new Version(1, 0))
            {
                this._dataType = (DataTypes)info.GetValue("DataType", typeof(DataTypes));
                // A stored null reads back as empty, which keeps the field non-null as the setters
                // do.
                this._fixText = info.GetString("FixText") ?? string.Empty;
                this._macroText = info.GetString("MacroText") ?? string.Empty;
                this._emptyMode = (EmptyModes)info.GetValue("EmptyMode", typeof(EmptyModes));
                this._fixEmptyMode = (EmptyModes)info.GetValue("FixEmptyMode", typeof(EmptyModes));
                this._macroEmptyMode = (EmptyModes)info.GetValue("MacroEmptyMode", typeof(EmptyModes));
                // Every key here must match a key written in GetObjectData, or deserialization
                // throws.
                this._bLiteEditable = info.GetBoolean("BLiteEditable");
                this.ColumnName = info.GetString("ColumnName") ?? string.Empty;
            }
        }

        /// <summary>
        /// シリアル化に必要なデータを提供します。
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("FieldText_Version", new Version(1, 0));
            info.AddValue("DataType", this._dataType);
            info.AddValue("FixText", this._fixText);
            info.AddValue("MacroText", this._macroText);
            info.AddValue("EmptyMode", this._emptyMode);
            info.AddValue("FixEmptyMode", this._fixEmptyMode);
            info.AddValue("MacroEmptyMode", this._macroEmptyMode);
            info.AddValue("BLiteEditable", this._bLiteEditable);
            info.AddValue("ColumnName", this.ColumnName);
        }
        #endregion

        #region Macro
        /// <summary>
        /// マクロ式を差し込みデータで計算した文字を返します。式が空なら空、計算できなければ空です。
        /// </summary>
        private string EvaluateMacro()
        {
            // An empty MacroText gives an empty result without building an Expression.
            if (string.IsNullOrEmpty(this._macroText))
            {
                return string.Empty;
            }
            Expression exp = new Expression();
            // The merge data is passed only when both lists exist. The lists are copied into new
            // ArrayLists, so the expression does not hold this part's own lists.
            if (this.FieldNames != null && this.FieldDatas != null)
            {
                exp.FieldNames = new ArrayList(this.FieldNames);
                exp.FieldDatas = new ArrayList(this.FieldDatas);
            }
            // Any failure while setting or evaluating the expression gives empty text, so a bad
            // macro shows nothing instead of throwing out of Text.
            try
            {
                exp.Expression = this._macroText;
                EasyVariant answer = exp.Answer;
                return answer.TextValue;
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion
    }
    #endregion
}
