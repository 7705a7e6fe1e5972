using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;

namespace EvvoDex.Template.Parts
{
    #region Class CftNumberFrame 連番フレーム テンプレート用
    /// <summary>
    /// 連番（ナンバリング）のフレームです。中身は FieldText で、番号はページ（FramePages.PageIndex）ごとに変わります。
    /// UpType で、番号をラベルごとに進めるか用紙ごとに進めるかを決めます。
    /// </summary>
    [Serializable]
    public class CftNumberFrame : NumberFrame
    {
        #region NumberingType 列挙体
        /// <summary>
        /// 番号を進める単位
        /// </summary>
        public enum NumberingType
        {
            /// <summary>ラベル（ページ）ごと</summary>
            Per_Page,
            /// <summary>用紙ごと</summary>
            Per_Sheet,
        }
        #endregion

        #region Properties

        #region UpType
        /// <summary>
        /// By default the number advances with every label.
        /// </summary>
        private NumberingType _upType = NumberingType.Per_Page;

        /// <summary>
        /// 番号を進める単位を取得または設定します。
        /// </summary>
        public NumberingType UpType
        {
            get { return this._upType; }
            set { SetProperty(ref this._upType, value); }
        }
        #endregion

        #region CenterPosition
        private RectD centerPosition;

        /// <summary>
        /// 回転した枠を文字に合わせて大きさを変えるときの、元の位置（中心を保つための位置情報）を取得または設定します。
        /// </summary>
        public RectD CenterPosition
        {
            get { return this.centerPosition; }
            set { this.centerPosition = value; }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// 新しいインスタンスを初期化します。中身の種類は挿入ツールが登録します。
        /// </summary>
        public CftNumberFrame()
        {
        }

        /// <summary>
        /// sourceの値を、新しいオブジェクトにコピーします。
        /// </summary>
        protected CftNumberFrame(CftNumberFrame source)
            : base(source)
        {
            // The fields are set directly because the object is still being built, so SetProperty
            // does not run.
            this._upType = source.UpType;
            this.centerPosition = source.CenterPosition;
        }

        /// <summary>
        /// シリアライズされたデータから新しいインスタンスを初期化します。
        /// </summary>
        protected CftNumberFrame(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version version = (Version)info.GetValue("CftNumberFrame_Version", typeof(Version));
            // Data older than 1.0 keeps the defaults: Per_Page and the default CenterPosition.
            if (version >= new Version(1, 0))
            {
                this._upType = (NumberingType)info.GetValue("UpType", typeof(NumberingType));
                this.centerPosition = (RectD)info.GetValue("CenterPosition", typeof(RectD));
            }
        }
        #endregion

        #region Clone, Copy
        /// <summary>
        /// ディープなコピーを行います。
        /// </summary>
        public override PartsBase Clone()
        {
            return new CftNumberFrame(this);
        }

        /// <summary>
        /// sourceの値を現在のインスタンスにコピーします。
        /// </summary>
        public override void Copy(object sender)
        {
            CftNumberFrame source = sender as CftNumberFrame;
            if (source == null)
            {
                throw new InvalidCastException();
            }
            BeginUpdate();
            base.Copy(source);
            // Goes through SetProperty, but inside BeginUpdate, so the update closes only at
            // EndUpdate.
            this.UpType = source.UpType;
            this.CenterPosition = source.CenterPosition;
            EndUpdate(false);
        }
        #endregion

        #region GetObjectData
        /// <summary>
        /// シリアル化に必要なデータを提供します。
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key and version here must match what the deserialization constructor reads, or
            // UpType and CenterPosition fall back to their defaults.
            info.AddValue("CftNumberFrame_Version", new Version(1, 0));
            info.AddValue("UpType", this._upType);
            info.AddValue("CenterPosition", this.centerPosition);
        }
        #endregion
    }
    #endregion
}
