/*
 * Barcode part that is placed in a frame field and carries column-driven data on top of the base
 * barcode. The Data setter decides, by DataType, whether incoming text replaces Code (and
 * Code128Code when enabled) or is ignored for fixed data. DataType and EmptyMode are the only
 * state of this class that Clone, serialization and deserialization carry over; FieldNames,
 * FieldDatas and the column title are never copied or saved here. Serialization writes a version
 * entry, and the deserializing constructor uses it to choose what to read.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Parts = EvvoDex.Core.Parts;
using Common = EvvoDex.Core.Common;
using Parameter = EvvoDex.Template.Common;

namespace EvvoDex.Template.Parts
{
    /// <summary>
    /// フィールドに挿入して、テンプレート挿入した商品コードパーツの情報を表現するクラスです。
    /// </summary>
    [Serializable()]
    public class FieldBarcode : Core.Parts.Barcode.BarcodeBase, Core.Parts.Frames.IFrameInternalParts
    {
        #region

        /// <summary>
        /// Always reports Barcode, whatever the part's data or mode.
        /// </summary>
        public Core.Parts.Frames.FrameTypes FrameType
        {
            get
            {
                return Core.Parts.Frames.FrameTypes.Barcode;
            }
        }

        /// <summary>
        /// 商品コードデータを取りこむ
        /// </summary>
        public string Data
        {
            set
            {
                // Only variable data is taken in: Code is overwritten, and the Code128 form is
                // derived from the same text only when Code128CodeEnabled is on.
                if (DataType != Parameter.DataTypes.Fix)
                {
                    this.Code = value;
                    if (Code128CodeEnabled) { this.Code128Code = Parameter.BarcodeFunctions.TextToCode128Chara(value); }
                }
                else
                {
                    // With fixed data the incoming value is discarded; if a code is already
                    // present, the empty-value handling is switched to Confirm.
                    if (!string.IsNullOrEmpty(Code))
                    {
                        _emptyMode = Parameter.EmptyModes.Confirm;
                    }
                }
            }
        }
        #endregion

        #region IDataLink メンバ

        /// <summary>
        /// バ－コードが描画可能な正常なものか？という意味。
        /// </summary>
        public bool IsDraw
        {
            get
            {
                // Constant true; Code is not inspected here.
                return true;
            }
        }

        public string ColumnTitle
        {
            set
            {
                // Write-only: the value is kept only in _columnname.
                _columnname = value;
            }
        }
        #endregion

        /// <summary>
        /// フィールド挿入するときに入れて、後に各モードで使われる。フィールド挿入時のカラムの名前を入れる
        /// </summary>
        private string _columnname = string.Empty;

        /// <summary>
        /// フィールド挿入時のデータ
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
        /// <summary>
        /// Null until assigned; neither the copy constructor nor GetObjectData touches it.
        /// </summary>
        private ArrayList _fieldNames;
        /// <summary>
        /// フィールド挿入時のデータ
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
        /// <summary>
        /// Same rules as _fieldNames: null by default, not cloned and not serialized.
        /// </summary>
        private ArrayList _fieldDatas;

        #region DataType
        /// <summary>
        /// 固定か、変更データかを表す
        /// </summary>
        /// <summary>
        /// 固定データを等間隔で挿入すると大変なので、変動データで挿入してから切り替える。
        /// </summary>
        [Browsable(false)]
        public virtual Parameter.DataTypes DataType
        {
            get
            {
                return _dataType;
            }

            set
            {
                // An unchanged value returns without starting a BeginUpdate/EndUpdate(true) cycle,
                // so only a real change triggers the update.
                if (value != this._dataType)
                {
                    this.BeginUpdate();
                    this._dataType = value;
                    this.EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// Fixed by default, so a new part ignores values given through Data until it is switched
        /// to variable data.
        /// </summary>
        private Parameter.DataTypes _dataType = Parameter.DataTypes.Fix;
        #endregion

        #region EmptyMode
        /// <summary>
        /// カラムに空白がある時の反映方法
        /// </summary>
        [Browsable(false)]
        public Parameter.EmptyModes EmptyMode
        {
            get { return this._emptyMode; }
            set { this._emptyMode = value; }
        }
        /// <summary>
        /// Starts at the enum's default (zero) value unless copied, deserialized or set by the Data
        /// setter.
        /// </summary>
        private Parameter.EmptyModes _emptyMode;
        #endregion

        #region コンストラクタ
        public FieldBarcode()
            : base()
        {
        }
        /// <summary>
        /// Only DataType and EmptyMode are copied; the field lists and the column title keep their
        /// defaults in the copy.
        /// </summary>
        protected FieldBarcode(FieldBarcode source)
            : base(source)
        {
            this._dataType = source.DataType;
            this._emptyMode = source.EmptyMode;
        }
        #endregion

        #region Clone
        /// <summary>
        /// バーコードのClone
        /// </summary>
        /// <returns></returns>
        public override Core.Parts.PartsBase Clone()
        {
            return new FieldBarcode(this);
        }
        #endregion

        #region 保存
        public System.Version CurrentVersion
        {
            get
            {
                return new Version(1, 0);
            }
        }

        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first; the version entry written next is the key the
            // deserializing constructor reads before anything else of this class.
            base.GetObjectData(info, context);
            info.AddValue("FieldBarcode_Version", this.CurrentVersion);
            info.AddValue("DataType", this.DataType);
            info.AddValue("EmptyMode", this.EmptyMode);
        }
        #endregion

        #region 逆シリアル化
        /// <summary>
        /// テンプレートのシリアル化データを逆シリアル化するために必要なコンストラクタです。
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected FieldBarcode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            //
            //Versionを元にデシリアライズ方法を分岐する
            //
            Version version = (Version)info.GetValue("FieldBarcode_Version", typeof(Version));
            // Any stored version of 1.0 or later reads both DataType and EmptyMode; for a lower
            // version both keep their field defaults.
            if (version >= new System.Version(1, 0))
            {
                //
                // 1.0
                //
                this._dataType = (Parameter.DataTypes)info.GetValue("DataType", typeof(Parameter.DataTypes));
                this._emptyMode = (Parameter.EmptyModes)info.GetValue("EmptyMode", typeof(Parameter.EmptyModes));
            }
        }
        #endregion

        #region IDataLink メンバ
        /// <summary>
        /// Empty means the base Code is null or "", independent of DataType.
        /// </summary>
        public bool IsDataEmpty()
        {
            return string.IsNullOrEmpty(base.Code);
        }
        #endregion

        #region IDataLink メンバ

        public void UpdateData(string data)
        {
        }
        #endregion
    }
}
