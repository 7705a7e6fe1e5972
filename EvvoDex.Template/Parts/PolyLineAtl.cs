using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using Drawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;

namespace EvvoDex.Template.Parts
{
    #region Class PolyLineAtl 折れ線 テンプレート用
    /// <summary>
    /// PolyLine に、テンプレート用のサポート（差し込みデータによるカラーテーブルの色、画像のサムネイル）を追加したパーツです。
    /// </summary>
    [Serializable]
    public class PolyLineAtl : PolyLine
    {
        #region Properties

        #region ColumnName
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string _columnname = string.Empty;

        /// <summary>
        /// DBのコラム名を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public virtual string ColumnName
        {
            get { return this._columnname; }
            set { this._columnname = value; }
        }
        #endregion

        #region FieldNames
        /// <summary>
        /// Stays null until it is set; Render passes it to the drawing unchanged, together with
        /// FieldDatas.
        /// </summary>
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
        /// <summary>
        /// Created by the field initializer, so every constructor, including the deserializing one,
        /// starts with a non-null list.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();

        /// <summary>
        /// パーツ画像の設定を取得設定する。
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
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public PolyLineAtl()
        {
        }

        /// <summary>
        /// sourceの値を、新しいオブジェクトにコピーします。
        /// </summary>
        /// <param name="source">コピーするオブジェクト</param>
        protected PolyLineAtl(PolyLineAtl source)
            : base(source)
        {
            // Copies the template settings that the base copy constructor does not know about.
            this.ColumnName = source.ColumnName;
            this.ViewQuality = source.ViewQuality;
            // The list belongs to this instance, so the source's list object is never shared. Each
            // entry is added as Cone returns it, not as the source's reference.
            if (ImgParam != null)
            {
                ImgParam.Clear();
                foreach (ImageSourceParam p in source.ImgParam)
                {
                    ImgParam.Add(p.Cone());
                }
            }
        }

        /// <summary>
        /// シリアライズされたデータから新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">オブジェクトのシリアル化に使用される SerializationInfo。</param>
        /// <param name="context">シリアライズのコンテキストに関する情報。</param>
        protected PolyLineAtl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // A missing or unreadable ImgParam leaves an empty list, never null.
            try
            {
                if (ImgParam != null)
                {
                    ImgParam.Clear();
                }
                else
                {
                    ImgParam = new List<ImageSourceParam>();
                }
                // GetValue throws when the key is absent, and a null array makes AddRange throw.
                // Both cases end in the catch below.
                ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam", typeof(ImageSourceParam[])));
            }
            catch
            {
                // 画像パラメータは空で続行する
                ImgParam = new List<ImageSourceParam>();
            }
        }
        #endregion

        #region Clone
        /// <summary>
        /// ディープなコピーを行います。
        /// </summary>
        /// <returns>PolyLineAtl のディープ コピー</returns>
        public override PartsBase Clone()
        {
            return new PolyLineAtl(this);
        }
        #endregion

        #region GetObjectData
        /// <summary>
        /// シリアル化に必要なデータを提供します。
        /// </summary>
        /// <param name="info">データを保持するオブジェクト。</param>
        /// <param name="context">送信先。</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one the deserializing constructor reads. The list is written
            // as an array copy, so later edits to the list do not change what was stored.
            info.AddValue("ImgParam", ImgParam.ToArray());
            base.GetObjectData(info, context);
        }
        #endregion

        #region Render
        /// <summary>
        /// オブジェクトを描画します。カラーテーブルの色は差し込みデータ（FieldNames, FieldDatas）から決めます。
        /// </summary>
        /// <param name="drawingObject">レンダリングに使用するデバイスコンテキストへの参照。</param>
        public override void Render(object drawingObject)
        {
            // Temporary parts are drawn by RenderTemporary instead, and the field data is not
            // used.
            if (this.Temporary)
            {
                this.RenderTemporary(drawingObject);
                return;
            }
            // At least two points are needed for one segment. With fewer, nothing is drawn and
            // BeginDraw is never called.
            if (this.Points.Count < 2)
            {
                return;
            }
            Drawing drawing = (Drawing)Drawing.Instance;
            // Each early return happens before BeginDraw, so BeginDraw is always followed by the
            // EndDraw below.
            drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
            // The points are drawn open, with no edge back to the first point. Field names and
            // data are passed as they are, even if null.
            drawing.DrawLines(this.RenderFill, this.Stroke, this.Bounds, this.Points.ToPointCollection(), FieldNames, FieldDatas);
            drawing.EndDraw();
        }
        #endregion

        #region GetThumbInfo, ReplaceThumbInfo
        /// <summary>
        /// 対象のサムネイル情報を返します。なければ作って加えます。
        /// </summary>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            // Returns the first entry with this target, so callers change the stored object
            // itself.
            foreach (ImageSourceParam info in this.ImgParam)
            {
                if (info.Target == imageTarget)
                {
                    return info;
                }
            }
            // The new entry is stored before it is returned, so the next call with the same target
            // finds it instead of adding another.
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
            // Only the first entry with the same target is replaced. The given object is stored as
            // it is, not copied.
            for (int i = 0; i < this.ImgParam.Count; i++)
            {
                if (strThumb.Target == this.ImgParam[i].Target)
                {
                    this.ImgParam[i] = strThumb;
                    return;
                }
            }
            // No entry had this target, so it is appended at the end.
            this.ImgParam.Add(strThumb);
        }
        #endregion
    }
    #endregion
}
