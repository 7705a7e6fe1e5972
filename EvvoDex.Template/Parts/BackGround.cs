using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using Drawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;

namespace EvvoDex.Template.Parts
{
    #region Class BackGround 背景 テンプレート用
    /// <summary>
    /// レイアウトの背景を表すパーツです。Bounds（描画時に用紙またはラベルの大きさが設定されます）を Fill で塗ります。
    /// 新しい背景は塗りなし（透明）です。
    /// </summary>
    [Serializable]
    public class BackGround : PartsBase
    {
        #region Properties

        #region Fill
        private Brush _fill;

        /// <summary>
        /// 背景の塗り
        /// </summary>
        public virtual Brush Fill
        {
            get { return this._fill; }
            set { SetChild(ref this._fill, value); }
        }
        #endregion

        #region FieldNames
        private ArrayList _fieldNames;

        /// <summary>
        /// フィールド名
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get { return _fieldNames; }
            set { _fieldNames = value; }
        }
        #endregion

        #region FieldDatas
        private ArrayList _fieldDatas;

        /// <summary>
        /// フィールドのデータ
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }
        #endregion

        #region ViewQuality
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;

        /// <summary>
        /// 画像のサムネイルを作った画質
        /// </summary>
        public ThumbnailQuality ViewQuality
        {
            get { return this.viewQuality; }
            set { this.viewQuality = value; }
        }
        #endregion

        #region ImgParam
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();

        /// <summary>
        /// 背景画像の設定を取得設定する。
        /// </summary>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            get { return strThumbInfo; }
            set { strThumbInfo = value; }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// 画像のない画像の塗りの背景を作ります（背景の設定パネルがこの塗りに画像を読み込みます）。
        /// </summary>
        public BackGround()
        {
            // The brush is attached as a child here, and the copy and deserialization constructors
            // attach their fill the same way.
            this._fill = new ImageBrush();
            AttachChild(this._fill);
        }

        /// <summary>
        /// sourceの値を、新しいオブジェクトにコピーします。
        /// </summary>
        /// <param name="source">コピーするオブジェクト</param>
        protected BackGround(BackGround source)
            : base(source)
        {
            // The fill is cloned so the copy gets its own brush, while FieldNames and FieldDatas
            // below are assigned by reference and both parts hold the same lists.
            this._fill = source.Fill.Clone();
            AttachChild(this._fill);
            this.ViewQuality = source.ViewQuality;
            this.FieldNames = source.FieldNames;
            this.FieldDatas = source.FieldDatas;
            // Entries go into this part's own list, so later adds or removals here do not change
            // the source's list.
            foreach (ImageSourceParam p in source.ImgParam)
            {
                ImgParam.Add(p.Cone());
            }
        }

        /// <summary>
        /// シリアライズされたデータから新しいインスタンスを初期化します。
        /// </summary>
        protected BackGround(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version version = (Version)info.GetValue("BackGround_Version", typeof(Version));
            // Data written before version 1.0 has no Fill entry, so such a background is read as
            // transparent.
            if (version >= new Version(1, 0))
            {
                this._fill = (Brush)info.GetValue("Fill", typeof(Brush));
            }
            else
            {
                this._fill = Brushes.Transparent;
            }
            // Runs for both branches, so the fill is attached whether it was read or defaulted.
            AttachChild(this._fill);

            // A missing or unreadable ImgParam leaves an empty list, never null.
            try
            {
                // ImgParam already holds the list from the field initializer here, so AddRange
                // only appends the stored entries.
                ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam", typeof(ImageSourceParam[])));
            }
            catch
            {
                // 画像パラメータは空で続行する
                ImgParam = new List<ImageSourceParam>();
            }
        }
        #endregion

        #region Clone, Copy
        /// <summary>
        /// ディープなコピーを行います。
        /// </summary>
        public override PartsBase Clone()
        {
            return new BackGround(this);
        }

        /// <summary>
        /// sourceの値を現在のインスタンスにコピーします。
        /// </summary>
        public override void Copy(object sender)
        {
            BackGround source = sender as BackGround;
            if (source == null)
            {
                throw new InvalidCastException();
            }
            // Fill is assigned through the property, so SetChild handles it as it would any other
            // change, and everything sits inside one BeginUpdate/EndUpdate.
            BeginUpdate();
            base.Copy(source);
            this.Fill = source.Fill.Clone();
            this.ViewQuality = source.ViewQuality;
            // Cleared first so entries from this part's earlier state do not stay next to the
            // copied ones.
            ImgParam.Clear();
            foreach (ImageSourceParam p in source.ImgParam)
            {
                ImgParam.Add(p.Cone());
            }
            EndUpdate(true);
        }
        #endregion

        #region GetObjectData
        /// <summary>
        /// 現状のバージョン
        /// </summary>
        public Version CurrentVersion
        {
            // The deserialization constructor reads Fill only when the stored version is at least
            // 1.0, so that branch must keep matching what is written here.
            get { return new Version(1, 0); }
        }

        /// <summary>
        /// シリアル化に必要なデータを提供します。
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("BackGround_Version", CurrentVersion);
            // The keys "BackGround_Version", "Fill" and "ImgParam" must match the names the
            // deserialization constructor reads.
            info.AddValue("Fill", this._fill);
            // Stored as an array because the constructor reads ImageSourceParam[] and then adds it
            // to the list.
            info.AddValue("ImgParam", ImgParam.ToArray());
        }
        #endregion

        #region Render
        /// <summary>
        /// 背景を描画します。カラーテーブルの色は差し込みデータ（FieldNames, FieldDatas）から決めます。
        /// </summary>
        /// <param name="drawingObject">レンダリングに使用するデバイスコンテキストへの参照。</param>
        public override void Render(object drawingObject)
        {
            // When hidden, with no fill, or with BrushType.None, BeginDraw and EndDraw are not
            // called at all.
            if (!this.Visible || this._fill == null || this._fill.Type == BrushType.None)
            {
                return;
            }
            Drawing drawing = (Drawing)Drawing.Instance;
            drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
            // The background has no outline, so the stroke is null, and the merge data goes in to
            // pick the color-table colors.
            drawing.DrawRectangle(this._fill, null, this.Bounds, FieldNames, FieldDatas);
            drawing.EndDraw();
        }
        #endregion

        #region GetThumbInfo, ReplaceThumbInfo
        /// <summary>
        /// 対象のサムネイル情報を返します。なければ作って加えます。
        /// </summary>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            // An entry made here is added to the list, so a later call with the same target
            // returns that same object.
            foreach (ImageSourceParam info in this.ImgParam)
            {
                if (info.Target == imageTarget)
                {
                    return info;
                }
            }
            ImageSourceParam newInfo = new ImageSourceParam();
            newInfo.Target = imageTarget;
            this.ImgParam.Add(newInfo);
            return newInfo;
        }

        /// <summary>
        /// 同じ対象のサムネイル情報を置き換えます。なければ加えます。
        /// </summary>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            // Only the first entry with the same target is replaced, which keeps one entry per
            // target when entries are added only through these two methods.
            for (int i = 0; i < this.ImgParam.Count; i++)
            {
                if (strThumb.Target == this.ImgParam[i].Target)
                {
                    this.ImgParam[i] = strThumb;
                    return;
                }
            }
            this.ImgParam.Add(strThumb);
        }
        #endregion
    }
    #endregion
}
