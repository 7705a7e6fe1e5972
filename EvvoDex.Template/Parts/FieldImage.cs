/*
 * Represents an image placed in a template field, either fixed at design time or loaded from
 * variable data, and draws it. Assigning Data or calling UpdateData on a non-fixed image turns the
 * text value into a picture. A value starting with '\0' is resolved to a file in the temporary
 * image folder. A .LDT file has its 17-byte header stripped (in Data, only for the CARD_SE product
 * type). Any other path is read, and its bytes are recorded in ImgParam entries, which are looked
 * up by ImageTarget with the first match winning. Render draws a red cross when Error is set;
 * otherwise it draws the adjusted picture, capping how far a metafile expands while printing.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Common = EvvoDex.Core.Common;
using Parameter = EvvoDex.Template.Common;
using Properties = EvvoDex.Template.Properties;
using Parts = EvvoDex.Core.Parts;
using normal = EvvoDex.Library.Image;
namespace EvvoDex.Template.Parts
{
    /// <summary>『フィールドに挿入した画像の情報』を表現するクラスです。
    /// </summary>
    [Serializable()]
    public class FieldImage : Core.Parts.Images.ImageBase, Core.Parts.Frames.IFrameInternalParts
    {
        /// <summary>
        /// The special file format carries a fixed 17-byte header; the image bytes start right
        /// after it.
        /// </summary>
        private const int ldtHeader = 17;   //LDTのヘッダ部は17バイト固定
        #region 
        /// <summary>
        /// Only read by Render, which switches to ErrorDrawing when it is true; this class never
        /// sets it itself, and the copy constructor carries it over.
        /// </summary>
        bool error = false;
        /// 描画できなかったか？(バイナリ画像で描画に失敗した時などにtrueになる)
        public bool Error
        {
            get { return this.error; }
            set { this.error = value; }
        }
        #region 詳細
        ThumbnailQuality viewQuality = ThumbnailQuality.Default;
        public ThumbnailQuality ViewQuality
        {
            get
            {
                return this.viewQuality;
            }
            set
            {
                this.viewQuality = value;
            }
        }
        /// <summary>
        /// Per-target image parameters. GetThumbInfo and ReplaceThumbInfo both act on the first
        /// entry whose Target matches, and add a new entry only when none matches. The setter can
        /// replace the whole list, so callers must not assume it stays the same object.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            get { return this.strThumbInfo; }
            set { this.strThumbInfo = value; }
        }
        /// <summary>
        /// 固定データ読み取り用の変数
        /// </summary>
        string fixImagePath = string.Empty;
        /// <summary>
        /// Besides holding the fixed-data path, this value alone decides what SpecialImage returns.
        /// </summary>
        public string FixImagePath
        {
            get
            {
                return this.fixImagePath;
            }
            set
            {
                this.fixImagePath = value;
            }
        }
        /// <summary>
        /// Constant for this part, whatever data it holds.
        /// </summary>
        public Core.Parts.Frames.FrameTypes FrameType
        {
            get
            {
                return Core.Parts.Frames.FrameTypes.Image;
            }
        }
        /// <summary>
        /// 変数データが特殊形式（LDT）なら trueが返る
        /// </summary>
        public bool SpecialImage
        {
            get
            {
                // Computed only from the path extension, case-insensitively; the value written by
                // the setter is never read here.
                if (this.FixImagePath != string.Empty && Path.GetExtension(this.FixImagePath).ToUpper() == ".LDT")
                {
                    // For example, "pic.ldt" gives ".ldt", which upper-cases to ".LDT" and returns
                    // true. A path with no extension gives "" and returns false.
                    return true;
                }
                return false;
            }
            set { this.specialImage = value; }
        }
        private bool specialImage = false;
        /// <summary>
        /// DB項目を検索する用の一時変数で先にデータが入力される。
        /// </summary>
        private string imageColumns = string.Empty;
        /// <summary>
        /// When non-empty, IsNeedImageReading uses this column name in preference to the one set
        /// through ColumnTitle.
        /// </summary>
        public string ImageColumns
        {
            get { return this.imageColumns; }
            set { this.imageColumns = value; }
        }
        private Parameter.FitFrameMode fitFram = Parameter.FitFrameMode.off;
        public Parameter.FitFrameMode FitFrame
        {
            get { return fitFram; }
            set { fitFram = value; }
        }
        private Core.Common.RectD groupOldBound = Core.Common.RectD.Empty;
        public Core.Common.RectD GroupOldBound
        {
            get { return groupOldBound; }
            set { groupOldBound = value; }
        }
        #endregion
        /// <summary>
        /// The public constructor and the serialization constructor both leave TransparentColors
        /// holding a single white entry at 100.0.
        /// </summary>
        public FieldImage()
            : base()
        {
            // White at 100.0 is the default transparent color; rotation expects at least one
            // entry.
            Core.Common.TransparentColor c = new Core.Common.TransparentColor(Core.Common.Color.FromArgb(System.Drawing.Color.White.A, System.Drawing.Color.White.R, System.Drawing.Color.White.G, System.Drawing.Color.White.B), 100.0);
            base.Adjustment.TransparentColors = new Core.Common.TransparentColor[] { c };
        }
        /// <summary>
        /// Copy used by Clone. fixImagePath is copied before SpecialImage, so the copy's computed
        /// SpecialImage matches the source's, and IsUndo is copied before it is tested below.
        /// </summary>
        protected FieldImage(FieldImage source)
            : base(source)
        {
            this._dataType = source.DataType;
            this._emptyMode = source.EmptyMode;
            this.fixImagePath = source.FixImagePath;
            this.SpecialImage = source.SpecialImage;
            //
            if (this.ImgParam != null)
            {
                // The field initializer has already created a fresh list for the copy, so clearing
                // it and adding each source entry passed through Cone leaves the copy with its own
                // list object rather than the source's.
                this.ImgParam.Clear();
                foreach (ImageSourceParam param in source.ImgParam)
                {
                    this.ImgParam.Add(param.Cone());
                }
            }
            // IsUndo must be in place before the check below, which drops the picture data only
            // for non-fixed parts that were inserted by hand.
            this._isUndo = source.IsUndo;
            // This runs after SpecialImage and the image parameters are copied, because Data reads
            // SpecialImage; the undo flag is set here so variable data inserted by hand is dropped
            // and shown again.
            if (this.DataType != Parameter.DataTypes.Fix
                && this.IsUndo)
            {
                //変動かつ手動で元に挿入したデータであるため、画像の登録データ（source）は削除する
                //フラグ(isUndo)を折って再表示
                //FieldImage.Dataプロパティで、メンバ変数SpecialImageを見るので、フラグ(isUndo)を戻すのは最後にしなければならない。
                base.Source.ClearData();
            }
            // ImageColumns, FitFrame, GroupOldBound and Error are copied as plain values;
            // ViewQuality and the column name from ColumnTitle keep their defaults in the copy.
            this.imageColumns = source.ImageColumns;
            this.FitFrame = source.FitFrame;
            this.GroupOldBound = source.GroupOldBound;
            this.Error = source.Error;
        }
        public override Core.Parts.PartsBase Clone()
        {
            // Goes through the protected copy constructor, so each rule described there also
            // applies to clones.
            return new FieldImage(this);
        }
        public System.Version CurrentVersion
        {
            get
            {
                // Written as FieldImage_Version by GetObjectData and compared against 1.0 by the
                // serialization constructor.
                return new Version(1, 0);
            }
        }
        /// <summary>
        /// The stream must contain FieldImage_Version. Only versions of 1.0 or higher are read; any
        /// lower version leaves every field at its initializer default.
        /// </summary>
        protected FieldImage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            //
            //Versionを元にデシリアライズ方法を分岐する
            //
            Version version = (Version)info.GetValue("FieldImage_Version", typeof(Version));
            if (version >= new System.Version(1, 0))
            {
                //
                // 1.0
                //
                this._dataType = (Parameter.DataTypes)info.GetValue("DataType", typeof(Parameter.DataTypes));
                // DataType, EmptyMode and FixImagePath are required keys: a missing one throws and
                // the object is not built.
                this._emptyMode = (Parameter.EmptyModes)info.GetValue("EmptyMode", typeof(Parameter.EmptyModes));
                this.fixImagePath = (string)info.GetValue("FixImagePath", typeof(string));
                // Keys added after 1.0 are read inside try blocks; a file without a key falls back
                // to a default instead of failing to load.
                try
                {
                    // The setter only stores the private flag; SpecialImage keeps being computed
                    // from the FixImagePath read just above.
                    this.SpecialImage = (bool)info.GetValue("SpecialImage", typeof(bool));
                }
                catch
                {
                    this.SpecialImage = false;
                }
                //
                // 2.0 以上
                //
                try
                {
                    // The field initializer has normally already created the list, so this path
                    // only empties it; a null list is replaced instead.
                    if (this.ImgParam != null)
                    {
                        this.ImgParam.Clear();
                    }
                    else
                    {
                        this.ImgParam = new List<ImageSourceParam>();
                    }
                    // If the key is missing or holds null, the exception lands in the catch below,
                    // which leaves an empty list.
                    this.ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam", typeof(ImageSourceParam[])));

                }
                catch
                {
                    this.ImgParam = new List<ImageSourceParam>();
                }
                // A variable-data image must not keep the picture stored at design time; it is
                // cleared and reloaded from the data.
                if (this.DataType != Parameter.DataTypes.Fix)
                {
                    //デザイン時に変動で挿入したものは イメージが挿入されてしまう。
                    base.Source.Clear();
                }
                //
                // 2.1 以上
                //
                try
                {
                    // Files without this key get off, which matches the field default.
                    this.FitFrame = (Parameter.FitFrameMode)info.GetValue("FitFrame", typeof(Parameter.FitFrameMode));
                }
                catch
                {
                    this.FitFrame = Parameter.FitFrameMode.off;
                }
                //
                // 4.1 以上
                //
                try
                {
                    // Files without this key get RectD.Empty, which matches the field default.
                    this.GroupOldBound = (Core.Common.RectD)info.GetValue("GroupOldBound", typeof(Core.Common.RectD));
                }
                catch
                {
                    this.GroupOldBound = Core.Common.RectD.Empty;
                }
                #region
                //
                // 画像transparentColorがnullで回転するとエラー発生が発生するため
                //
                if (base.Adjustment.TransparentColors == null ||
                    base.Adjustment.TransparentColors.Length == 0)
                {
                    // The serialization constructor does not run the public constructor, so the
                    // single white 100.0 entry is restored here whenever the stored adjustment has
                    // none.
                    Core.Common.TransparentColor tranCol = new Core.Common.TransparentColor(
                                                             Core.Common.Color.FromArgb(System.Drawing.Color.White.A, System.Drawing.Color.White.R, System.Drawing.Color.White.G, System.Drawing.Color.White.B), 100.0);
                    base.Adjustment.TransparentColors = new Core.Common.TransparentColor[] { tranCol };
                }
                #endregion 
            }
        }
        /// <summary>
        /// Writes every key the serialization constructor reads, with ImgParam stored as an array.
        /// Error, ImageColumns, ViewQuality, IsUndo and the field name and value lists are not
        /// written, so a deserialized part starts with their defaults.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("FieldImage_Version", this.CurrentVersion);
            info.AddValue("DataType", this.DataType);
            info.AddValue("EmptyMode", this.EmptyMode);
            info.AddValue("FixImagePath", this.FixImagePath);
            info.AddValue("SpecialImage", this.SpecialImage);
            info.AddValue("ImgParam", this.ImgParam.ToArray());
            info.AddValue("FitFrame", this.FitFrame);
            info.AddValue("GroupOldBound", this.GroupOldBound);
        }
        #endregion
        #region IDataLink メンバ
        /// <summary>
        /// 図形の描画
        /// </summary>
		/// <param name="drawingObject">描画先クラスへの参照</param>
        public override void Render(object drawingObject)
        {
            // An image that failed to draw skips all picture drawing and shows only the cross from
            // ErrorDrawing.
            if (this.Error)
            {
                Core.Common.Drawing drawing = Core.Common.Drawing.Instance;
                // On the editor screen, a failed image draws nothing while printing; the red cross
                // is only for the screen.
                if (Parameter.AppShareCommand.scene == RenderScene.EditorScreen && drawing.IsPrinting) //編集画面で印刷中なら描画しない
                {
                    return;
                }
                this.ErrorDrawing(drawingObject);
            }
            else
            {
                // The size is empty unless a metafile is being printed with an adjusted source;
                // see GetSizeInPrintResolution for how it is worked out.
                Core.Common.SizeD sizeInPrintResolution = this.GetSizeInPrintResolution(Properties.Settings.Default.ImageExpandSize_Maximum);
                // A non-empty size means a metafile being printed with a capped expansion size, so
                // the adjusted image is rebuilt at that size rather than at full resolution.
                if (sizeInPrintResolution.IsEmpty)
                {
                    Core.Common.Drawing drawing = Core.Common.Drawing.Instance;

                    // Fixed-data images refresh the template's field names and values before every
                    // draw.
                    if (_dataType == Parameter.DataTypes.Fix)
                    {
                        ArrayList fieldDataList = new ArrayList();
                        ArrayList fieldNameList = new ArrayList();
                        Parameter.AppShareCommand.ChangeFieldData(ref fieldDataList, ref fieldNameList);        //現在のテンプレート上のフィールド名と値を取得
                        this.FieldNames = fieldNameList;
                        this.FieldDatas = fieldDataList;
                    }

                    // BeginDraw and EndDraw bracket each draw with the part's unit, matrix and
                    // opacity. Every drawing branch here calls both.
                    drawing.BeginDraw(drawingObject, base.Unit, base.RenderMatrix, base.Opacity);
                    Core.Common.ImageSource imageSource = base.Source;
                    // With no adjusted source, the raw Source is drawn unchanged.
                    if (base.AdjustmentSource != null)
                    {
                        // When printing with a non-zero adjustment size, the adjusted image is
                        // rebuilt at size 0 instead of reusing the screen copy.
                        if (drawing.IsPrinting
                            && base.AdjustmentSize != 0)
                        {
                            imageSource = Core.Common.Drawing.Instance.GetAdjustmentSource(base.Source, base.Adjustment, 0);
                        }
                        else
                        {
                            imageSource = base.AdjustmentSource;
                        }
                    }

                    // The attributes are cloned so the field-aware draw receives its own copy; the
                    // pen is cloned only to inspect its brush type.
                    Core.Common.ImageAttributes imageAttribute = base.Attributes.Clone();

                    Core.Common.Pen pen = imageAttribute.Stroke.Clone();
                    // Only a pen with no brush or a solid brush goes through the field-aware draw,
                    // which also receives the field names and values; other brushes use the plain
                    // draw.
                    if (pen.Brush.Type == Core.Common.BrushType.None
                         || pen.Brush.Type == Core.Common.BrushType.Solid)
                    {
                        ((CftDrawing.Fx20.Drawing)drawing).DrawImage(imageAttribute.Stroke, base.Bounds, imageSource, imageAttribute, this.FieldNames, this.FieldDatas);
                    }
                    else
                    {
                        // This path uses base.Attributes directly and passes no field names or
                        // values.
                        drawing.DrawImage(base.Bounds, imageSource, base.Attributes);
                    }
                    // Ends the bracket opened by BeginDraw above, after whichever draw branch ran.
                    drawing.EndDraw();
                }
                else
                {
                    Core.Common.Drawing drawing = Core.Common.Drawing.Instance;
                    // The adjusted picture is rebuilt at the capped pixel size before drawing.
                    // This branch does not refresh field data and always uses the plain draw.
                    Core.Common.ImageSource imageSource = ((CftDrawing.Fx20.Drawing)drawing).GetAdjustmentSourceSized(base.Source, base.Adjustment, sizeInPrintResolution);
                    drawing.BeginDraw(drawingObject, base.Unit, base.RenderMatrix, base.Opacity);
                    drawing.DrawImage(base.Bounds, imageSource, base.Attributes);
                    drawing.EndDraw();
                }
            }
        }

        /// <summary>
        /// 描画エラーの場合、中にクロスを描く
        /// </summary>
        /// <param name="drawingObject"></param>
        private void ErrorDrawing(object drawingObject)
        {
            // Uses a 0.1 mm red pen and the part's own unit, matrix and opacity, so the cross
            // follows the frame's position and rotation.
            Core.Common.Drawing drawing = Core.Common.Drawing.Instance;
            Core.Common.Pen pen = Core.Common.Pens.Red;
            pen.SetPenWidth(Core.Common.UnitType.Millimeter, 0.1);
            drawing.BeginDraw(drawingObject, base.Unit, base.RenderMatrix, base.Opacity);
            // These four lines trace the outline of Bounds in order: top, right, bottom, left.
            drawing.DrawLine(pen, Core.Common.RectD.Empty, this.Bounds.TopLeft, this.Bounds.TopRight);
            drawing.DrawLine(pen, Core.Common.RectD.Empty, this.Bounds.TopRight, this.Bounds.BottomRight);
            drawing.DrawLine(pen, Core.Common.RectD.Empty, this.Bounds.BottomRight, this.Bounds.BottomLeft);
            drawing.DrawLine(pen, Core.Common.RectD.Empty, this.Bounds.BottomLeft, this.Bounds.TopLeft);
            // The two diagonals, top-left to bottom-right and top-right to bottom-left, complete
            // the cross.
            drawing.DrawLine(pen, Core.Common.RectD.Empty, this.Bounds.TopLeft, this.Bounds.BottomRight);
            drawing.DrawLine(pen, Core.Common.RectD.Empty, this.Bounds.TopRight, this.Bounds.BottomLeft);
            drawing.EndDraw();
        }

        /// <summary>
        /// Each time the source changes, the adjusted copy is rebuilt at the current
        /// AdjustmentSize, so the screen branch of Render always draws from up-to-date data. The
        /// Changed event fires only after that rebuild.
        /// </summary>
        protected override void ImageSource_Changed(object sender, EventArgs e)
        {
            //adjust済みのImageSourceを作り直す
            base.AdjustmentSource = Core.Common.Drawing.Instance.GetAdjustmentSource(base.Source, base.Adjustment, base.AdjustmentSize);
            //Changedイベントを送出する
            this.OnChanged(e);
        }

        #endregion

        #region IDataLink メンバ
        /// <summary>
        ///図形にデータが存在かをチェック
        /// </summary>
        public bool IsDataEmpty()
        {
            // Tests only the stored bytes; a picture that has bytes but cannot be drawn still
            // counts as not empty, unlike IsDraw.
            return (base.Source.Data == null);
        }
        #endregion
        /// <summary>
        /// 大きすぎる画像に対して、メモリ不足の回避の為に展開サイズを制限する。
        /// </summary>
        /// <param name="limitSize"></param>
        /// <returns></returns>
        private Core.Common.SizeD GetSizeInPrintResolution( int limitSize ) 
        {
            // Starts empty, and Render treats an empty result as "draw normally"; every path that
            // does not reach the metafile calculation returns this value unchanged.
            Core.Common.SizeD size = Core.Common.SizeD.Empty;
            Core.Common.Drawing drawing = Core.Common.Drawing.Instance;

            // All three conditions must hold: an adjusted source exists, printing is in progress,
            // and the source is usable. On screen the result is always empty.
            if ((base.AdjustmentSource != null) && (drawing.IsPrinting) && (Source.CanUse))
            {
                //画像展開前の倍率確認
                System.Drawing.ImageConverter ic = new System.Drawing.ImageConverter();
                // Decoded only to read the format; it is disposed straight away and never drawn.
                System.Drawing.Image sourceImage = (System.Drawing.Image)ic.ConvertFrom(Source.Data);
                if (sourceImage != null)
                {
                    // The format is read before Dispose, so the image object is no longer needed
                    // afterwards.
                    System.Drawing.Imaging.ImageFormat imageformat = sourceImage.RawFormat;
                    sourceImage.Dispose();
                    // Only metafiles are capped: they are expanded to printer resolution, which
                    // can produce very large bitmaps.
                    if (imageformat.Equals(ImageFormat.Emf) || imageformat.Equals(ImageFormat.Wmf))
                    {
                        //大きなデータに対して、メモリ不足の回避の為に高解像度に展開させない制約を加える
                        Core.Common.SizeD resolution = new Core.Common.SizeD(drawing.DpiX, drawing.DpiY);

                        // （描画オブジェクトのサイズ）
                        Core.Common.SizeD objSizeD = base.Bounds.Size;
                        // （入力画像データの大きさ）
                        Core.Common.SizeD imgSizeD = new Core.Common.SizeD((double)this.Source.Width, (double)this.Source.Height);

                        // Zero-sized frames or pictures would divide by zero below, so they fall
                        // through and return an empty size.
                        if (objSizeD.Width > 0 && objSizeD.Height > 0 && imgSizeD.Width > 0 && imgSizeD.Height > 0)
                        {

                            //保存しているEmf/Wmfの拡大倍率を算出する
                            //幅に合わせてキャプチャされてるか、もしくは高さに合わせてキャプチャされているかを判定する
                            double wsize = objSizeD.Width / objSizeD.Height;
                            // Both ratios are width over height: wsize for the frame and hsize for
                            // the picture.
                            double hsize = imgSizeD.Width / imgSizeD.Height;
                            Core.Common.SizeD disImgSizeD = objSizeD;


                            // Fits the picture inside the frame while keeping its ratio. For
                            // example, a 100×50 frame with a 400×100 picture gives wsize 2 and
                            // hsize 4; since 2 < 4 the width stays 100 and the height becomes 100
                            // / 4 = 25, so the picture fills 100×25.
                            if (wsize >= hsize)
                            {
                                //高さに合わせてキャプチャされている場合（高さはオブジェクトの大きさのまま、幅を計算する） 
                                disImgSizeD.Width = objSizeD.Height * hsize;
                            }
                            else
                            {
                                //幅に合わせてキャプチャされている場合（幅はオブジェクトの大きさのまま、高さを計算する）
                                disImgSizeD.Height = objSizeD.Width / hsize;
                            }

                            // Converts the fitted size from the part's unit to pixels at the
                            // printer's X and Y resolution.
                            size = Core.Common.UnitTypeConverter.ToSize(resolution.Width, resolution.Height, base.Unit, disImgSizeD);

                            // Budget is width × height × 4 bytes per pixel. With a limit of
                            // 4,000,000 and an aspect of 0.5 (height/width), width becomes
                            // √(4,000,000 / 2) ≈ 1414 and height ≈ 707, so 1414 × 707 × 4 stays
                            // near the limit.
                            if (((size.Width * 4) * size.Height) > limitSize)
                            {
                                //ドットの最大値が制限値を超えているならば、制限値となるようにデータを作成する。
                                double multiply = disImgSizeD.Height / disImgSizeD.Width;
                                // multiply is height/width, so width² × multiply × 4 = limitSize
                                // solves to this width. The height then follows from the same
                                // ratio.
                                size.Width = System.Math.Sqrt(limitSize / (4 * multiply));
                                size.Height = multiply * size.Width;

                                return size;
                            }
                            else
                            {
                                return size;
                            }
                        }
                    }
                }
            }
            return size;
        }
        /// <summary>
        /// 画像データを再度更新する。検証画面で画像を更新したいときのみ使用される。
        /// </summary>
        /// <param name="data">更新する画像データ</param>
        public void UpdateData(string data)
        {
            // Fixed-data images ignore this call entirely. Unlike the Data setter, this method
            // does not change the stored value or run the reload checks, and its .LDT check does
            // not depend on the product type. A null argument throws on value.Length.
            if (this.DataType != Parameter.DataTypes.Fix)
            {

                string value = data;

                // Empty data clears the image. A leading '\0' marks binary image data that is
                // resolved to a temporary file; any other value is a path.
                if (value.Length > 0)
                {
                    if (value[0] == '\0')
                    {
                        //バイナリイメージ描画のための処置

                        //バイナリイメージストリーム処理

                        value = AccessImageReading(value);
                    }
                    else
                    {
                        //図形名
                        try
                        {
                            //特別形式＝LDTなら
                            if (Path.GetFileName(value).ToUpper().EndsWith(".LDT"))
                            {
                                // Errors from reading the .LDT file or from LoadUpdate are
                                // swallowed by the catch below, leaving the current picture in
                                // place.
                                this.ReadSpecialFile(value);
                            }
                            else
                            {
                                //通常は画像を再度ロードする。
                                base.Source.LoadUpdate(value);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // An empty string removes the picture but leaves the stored Data value
                    // untouched.
                    base.Source.Clear();
                }


            }
        }
        /// <summary>
        /// Used only by UpdateData for values that start with '\0'. MakeImageDataPath rewrites the
        /// value in place before it is joined to the temporary folder, and the full path is
        /// returned.
        /// </summary>
        private string AccessImageReading(string strVal)
        {
            // Turns the value into a file name under the temporary image folder before loading it.
            Parameter.AppShareCommand.MakeImageDataPath(ref strVal);

            strVal = Path.Combine(Folder.TemporaryImageFolderPath, strVal);

            //URV用画像読み取り処理
            base.Source.LoadUpdate(strVal);

            return strVal;
        }
        /// <summary>
        /// LDTファイルの読み取り
        /// </summary>
        /// <param name="pathName">ファイルパス</param>
        /// <returns>成否</returns>
        internal bool ReadSpecialFile(string pathName)
        {
            //Read File.

            byte[] ldtFile = File.ReadAllBytes(pathName);
            // A file shorter than 17 bytes gives a negative array length and throws here.
            byte[] ldtByteImageData = new byte[ldtFile.Length - FieldImage.ldtHeader];

            //特殊ファイルは先頭１７バイトまでがヘッダであり、
            //それ以降は同一ディレクトリにあるTQB名.TXTと判別される場合が判明しているため、その処理
            for (int i = FieldImage.ldtHeader; i < ldtFile.Length; i++)
            {
                // Shifts each byte down by the header length. For example, a 117-byte file yields
                // 100 image bytes, with ldtFile[17] landing at index 0.
                ldtByteImageData[i - FieldImage.ldtHeader] = ldtFile[i];
            }

            // The result reflects only Source.Load. Read errors throw out of this method, and both
            // callers catch and ignore them.
            bool result = false;
            if (ldtByteImageData != null)
            {
                //Create Stream.
                Stream stream = new MemoryStream(ldtByteImageData);
                //Load image
                result = base.Source.Load(stream);

                //立ち上げ時の初期化用（Clone対府）
                ImageSourceParam imageParam = this.GetThumbInfo(ImageTarget.Image);
                // The Image entry is reset with DataClear and then filled with the stripped bytes
                // and the file path. ReplaceThumbInfo then writes it back in place of any entry
                // with the same Target.
                imageParam.DataClear();
                imageParam.AppBaseImage = ldtByteImageData;
                imageParam.ImagePath = pathName;
                imageParam.FixedImageData = ldtByteImageData;
                this.ReplaceThumbInfo(imageParam);
            }

            return result;
        }
        /// <summary>
        /// イメージパラメータをターゲットから取得する。
        /// </summary>
        /// <param name="imageTarget">ターゲット</param>
        /// <returns></returns>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            // The first entry with a matching Target wins. When none matches, a new entry with
            // that Target is added to the list and returned, so the result is never null.
            foreach (ImageSourceParam param in this.ImgParam)
            {
                if (param.Target == imageTarget)
                {
                    return param;
                }
            }
            ImageSourceParam newData = new ImageSourceParam();
            newData.Target = imageTarget;
            this.ImgParam.Add(newData);
            return newData;
        }
        /// <summary>
        /// イメージパラメータをターゲットに挿入する。
        /// </summary>
        /// <param name="strThumb">イメージパラメータ</param>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            // Replaces the first entry with the same Target in place, keeping list order; any
            // later duplicates are left alone. With no match, the entry is appended.
            for (int i = 0; i < this.ImgParam.Count; i++)
            {
                if (this.ImgParam[i].Target == strThumb.Target)
                {
                    this.ImgParam[i] = strThumb;
                    return;
                }
            }
            this.ImgParam.Add(strThumb);
        }

        /// <summary>
        /// イメージパラメータクリア
        /// </summary>
        /// <param name="strShumb">イメージパラメータ</param>
        internal void ClearThumbInfo(ref ImageSourceParam strShumb)
        {
            // Resets the path, file type, the three cached image arrays and the change flag.
            // Target, OrgBaseImage and FixedImageData are not touched.
            strShumb.ImagePath = string.Empty;
            strShumb.FileType = string.Empty;
            strShumb.AppBaseImage = null;
            strShumb.PrintImage = null;
            strShumb.ThumbImage = null;
            strShumb.ImageChange = false;
        }
        #region IDataLink メンバ

        /// <summary>
        /// 画像が描画可能な正常なものか？という意味。（Dataにデータが書いてあってもImageSourceが描画できない時は false。）
        /// </summary>
        public bool IsDraw
        {
            get
            {
                // Unlike IsDataEmpty, this reflects whether the loaded source can be used, not
                // just whether bytes exist.
                return base.Source.CanUse;
            }
        }

        /// <summary>
        /// Write-only. IsNeedImageReading falls back to this column name when ImageColumns is
        /// empty.
        /// </summary>
        public string ColumnTitle
        {
            set
            {
                this._columnname = value;
            }
        }

        /// <summary>
        /// データ
        /// </summary>
        private string strVal = string.Empty;
        /// <summary>
        /// フィールド挿入するときに使われる。フィールド挿入時のカラムの名前を入れて、後に各モードで使われる。
        /// </summary>
        private string _columnname = string.Empty;
        /// <summary>
        /// フィールド挿入時のデータ
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            // Null until assigned. Render refills it for fixed-data images before each draw and
            // passes it to the field-aware DrawImage.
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
        /// Paired with _fieldDatas; Render fills both from the same ChangeFieldData call.
        /// </summary>
        private ArrayList _fieldNames;
        /// <summary>
        /// フィールド挿入時のデータ
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            // Null until assigned. Render refills it together with FieldNames for fixed-data
            // images.
            get
            {
                return _fieldDatas;
            }
            set
            {
                _fieldDatas = value;
            }
        }
        private ArrayList _fieldDatas;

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
                // Assigning the current value does nothing. A real change is wrapped in
                // BeginUpdate and EndUpdate(true).
                if (value != this._dataType)
                {
                    this.BeginUpdate();
                    this._dataType = value;
                    this.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Fix by default, so a new part ignores Data until its DataType is switched to a variable
        /// type.
        /// </summary>
        private Parameter.DataTypes _dataType = Parameter.DataTypes.Fix;
        /// <summary>
        /// カラムに空白がある時の反映方法
        /// </summary>
        [Browsable(false)]
        public Parameter.EmptyModes EmptyMode
        {
            // Beyond storage, this class's only change to it is in the Data setter, which resets
            // it to Confirm for a fixed-data image that already holds picture bytes.
            get { return this._emptyMode; }
            set { this._emptyMode = value; }
        }
        private Parameter.EmptyModes _emptyMode = Parameter.EmptyModes.Confirm;

        /// <summary>
        /// 画像データを取り込む
        /// </summary>
        public string Data
        {
            get
            {
                // Returns the last value accepted for a non-fixed image, including a value whose
                // loading failed.
                return strVal;
            }
            set
            {
                // Fixed-data images ignore the value; if a picture is already loaded they only
                // reset the empty mode to Confirm.
                if (DataType != Parameter.DataTypes.Fix)
                {
                    // The same value again is ignored, so repeated assignment does not reload the
                    // file.
                    if (this.strVal == value)
                    {
                        // Comparing first also means an equal value never clears or reloads the
                        // picture, even if the file behind it has changed.
                        return;
                    }
                    this.strVal = value;


                    // The value is stored before this test, so an empty string is remembered and
                    // clears the picture. A null value throws here, outside the try block.
                    if (strVal.Length > 0)
                    {
                        if (strVal[0] == '\0')
                        {
                            //バイナリイメージ描画のための処置

                            this.BinaryImageDraw(this.strVal);
                        }
                        else
                        {
                            //図形名
                            try
                            {
                                string fileName = Path.GetFileName(strVal);
                                //特別形式＝LDTなら
                                if (Program.pType == PRODUCT_TYPE.CARD_SE && fileName.ToUpper().EndsWith(".LDT"))
                                {
                                    this.ReadSpecialFile(strVal);
                                }
                                else
                                {
                                    String nowData = string.Empty;
                                    // IsNeedImageReading can set this to false to stop here,
                                    // leaving the image parameters as they are.
                                    bool imageReading = true;
                                    //可変データでの読み込みは印刷系で必要となる情報であるため、最後まで読み込む必要性はないため、この位置で再読み込みできない画像かを判定する
                                    ImageSourceParam param = IsNeedImageReading(ref nowData, ref imageReading);
                                    //可変で再読み込みが必要ない画像はこの位置で抜ける
                                    if (imageReading == false)
                                        return;

                                    // Reached only when IsNeedImageReading allows it. Any
                                    // exception in this branch is swallowed by the empty catch.
                                    param = VariableImageReading(nowData, param);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // An empty value clears the picture and returns at once.
                        base.Source.Clear();
                        return;
                    }
                }
                else
                {
                    // For fixed-data images the value is not stored and the picture is unchanged.
                    if (base.Source.Data != null)
                    {
                        this._emptyMode = Parameter.EmptyModes.Confirm;
                    }
                }
            }
        }

        private void BinaryImageDraw(string value)
        {
            try
            {
                // Removes the binary marker and asterisks, then builds "header_footer.TMP" from
                // the text before and after the ']'; the file is looked up in the temporary image
                // folder.
                value = value.Replace("\0*ImageData", "");
                // For example, "\0*ImageData[AB]xCDy" becomes "[AB]xCDy". Here ']' is at index 3,
                // the header is "AB", and the footer skips the one character after ']' and drops
                // the last character, giving "CD". The result is "AB_CD.TMP".
                value = value.Replace("*", "");
                int start = value.IndexOf("]");
                int end = value.Length;
                // A value without ']' makes IndexOf return -1 and Substring throw; the outer catch
                // then ignores the value.
                string header = value.Substring(1, start - 1);
                string footer = value.Substring(start + 2, end - start - 3);

                value = header + "_" + footer + ".TMP";


                string temp = value;
                value = Path.Combine(Folder.TemporaryImageFolderPath, value);

                // Under undo, only the path is worked out; nothing is loaded and the image
                // parameters are left as they were.
                if (!IsUndo)
                {
                    // The picture is loaded before the parameters are checked, so a name change
                    // clears the cached data of the previous file only.
                    base.Source.Load(value);

                    ImageSourceParam imgParam = this.GetThumbInfo(ImageTarget.Image);
                    // A different temporary file resets the cached image data before the new name
                    // is recorded.
                    if (imgParam.ImagePath != temp)
                    {
                        this.ClearThumbInfo(ref imgParam);
                        imgParam.ImagePath = temp;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the Image parameter entry and sets check to false when the picture should not be
        /// reloaded. nowData receives the cell value of the chosen column, or stays empty when no
        /// column is known or the picture has no bytes.
        /// </summary>
        private ImageSourceParam IsNeedImageReading(ref string nowData, ref bool check)
        {
            // On the full-sheet label view the image is always reloaded from the current value
            // before any checks.
            if (Parameter.AppShareCommand.scene == RenderScene.RenderLabel
                && Parameter.AppShareCommand.vType == ViewType.Sheet)
            {
                // This reload happens before the checks below, so on that view Source always
                // reflects strVal even when the function then sets check to false.
                this.Source.Clear();
                this.Source.Load(strVal);
            }
            ImageSourceParam imgParam = null;
            //イメージパラメータ取得
            imgParam = this.GetThumbInfo(ImageTarget.Image);
            // GetThumbInfo creates an entry when none exists, so this branch is not taken with the
            // lookup as shown.
            if (imgParam == null)
            {
                //情報がロストしている
                check = false;
                return imgParam;
            }
            if (this.Source.Data != null)
            {
                //画像情報残っている場合
                //ストリームを再度作る様にするか確認するための判定
                string strResult = string.Empty;
                // ImageColumns takes priority; the column name from ColumnTitle is used only when
                // it is empty.
                if (ImageColumns != string.Empty)
                {
                    strResult = ImageColumns;
                }
                else
                {
                    strResult = _columnname;
                }

                // Uses ImageColumns when set, otherwise the column name from field insertion; with
                // neither, no cell value is compared.
                if (strResult != string.Empty)
                {
                    //カラム設定され、かつ値も設定されている場合
                    nowData = Parameter.AppShareCommand.GetCellData(strResult);
                    //ラベルでの再読み込み確認
                    //置き型テンプレートのため一緒の挙動となる
                    //両方のデータが存在する場合、比較を行う
                    if (Parameter.AppShareCommand.scene == RenderScene.RenderLabel
                        && Parameter.AppShareCommand.vType == ViewType.Sheet
                        && nowData != string.Empty
                        && nowData != strVal)
                    {
                        //値が違う＝全面シートで再読み込みしない
                        check = false;
                        return imgParam;
                    }
                }

            }
            // On the label scene, a stored path equal to the current cell value means the same
            // picture is already recorded, so nothing is reloaded and the change flag is cleared.
            if (Parameter.AppShareCommand.scene == RenderScene.RenderLabel)
            {
                //ラベルシーンの場合かつ、先に読み込んだ画像と同じならば、処理を終了する
                if (imgParam.ImagePath == nowData
                    && imgParam.ImagePath != string.Empty)
                {
                    //値が同じ＝再読み込みしない
                    imgParam.ImageChange = false;
                    check = false;
                    return imgParam;
                }
            }
            // Reaching here leaves check at its incoming value, which the Data setter sets to
            // true.
            return imgParam;
        }

        private ImageSourceParam VariableImageReading(string nowData, ImageSourceParam strThumb)
        {
            // Cached arrays and the path are reset before anything is read, so a missing file
            // leaves the entry with no stored image data.
            this.ClearThumbInfo(ref strThumb);

            string strPath = string.Empty;
            // On the label scene the cell value wins over the stored value; elsewhere the stored
            // value is always used.
            if (Parameter.AppShareCommand.scene == RenderScene.RenderLabel)
            {
                // For example, on the label scene with cell value "b.png" and stored value
                // "a.png", the path is "b.png"; with an empty cell value it is "a.png".
                if (nowData != string.Empty)
                {
                    strPath = nowData;
                }
                else
                {
                    strPath = strVal;
                }
            }
            else
            {
                strPath = strVal;
            }
            //各データを取り込む

            if (File.Exists(strPath))
            {
                // The whole file is read into memory. The extension is upper-cased for the lookup,
                // so ".png" is looked up as ".PNG".
                byte[] loadData = File.ReadAllBytes(strPath);
                string type = Path.GetExtension(strPath);
                string imageType = string.Empty;
                // An extension missing from the type table, or a missing file, clears the image,
                // yet ImageChange is still set below.
                if (Parameter.AppShareCommand.fileTypeDic.TryGetValue(type.ToUpper(), out imageType))
                {
                    strThumb.FileType = imageType;

                    //変動データでも位置調整ウインドウと挿入フレーム名称の一致チェックを行うため、
                    //画像データ設定の場合は、オリジナルデータを参照するようにする
                    if (ImageSourceOperator.BmpConvertPossible(imageType))
                    {
                        strThumb.OrgBaseImage = loadData;
                    }
                    else
                    {
                        strThumb.OrgBaseImage = null;
                        strThumb.AppBaseImage = loadData;
                    }
                    strThumb.ImagePath = strPath;
                }
                else
                {
                    base.Source.Clear();
                }
            }
            else
            {
                base.Source.Clear();
            }

            //各データの再取得できたので、再読み込みさせる情報を追加
            strThumb.ImageChange = true;
            this.ReplaceThumbInfo(strThumb);
            return strThumb;
        }

        /// <summary>
        /// strValに保持されている文字列から画像データのパスを作り、画像を読み込む。
        /// </summary>
        private void AccessImageReading()
        {
            // Rewrites strVal itself in place, so Data then returns the rewritten path.
            Parameter.AppShareCommand.MakeImageDataPath(ref strVal);
            if (!IsUndo)
            {
                base.Source.Load(strVal);
            }
        }

        /// <summary>
        /// イメージパラメータの画像データと比較し、必要なら差し替える。
        /// </summary>
        /// <param name="info">イメージパラメータ</param>
        /// <param name="orgData">比較する画像データ</param>
        /// <param name="quality">画質</param>
        private bool DataChanged(ref ImageSourceParam info, byte[] orgData, ThumbnailQuality quality)
        {
            //strThumbInfoで設定されたデータと比較する。
            if (info.AppBaseImage != null
                && info.AppBaseImage.Length != orgData.Length
                && info.PrintImage != null
                    && info.PrintImage.Length != orgData.Length
                && info.ThumbImage != null
                    && info.ThumbImage.Length != orgData.Length)
            {
                info.AppBaseImage = orgData;
                //新規追加
                return true;
            }
            return false;
        }

        private void SetImageStream(byte[] imageData)
        {
            // Declared outside the try block so the finally clause can close the stream on both
            // the normal path and the error path.
            MemoryStream ms = null;
            try
            {

                // Under undo, nothing is loaded; load errors are swallowed and the stream is
                // always closed.
                if (!IsUndo)
                {
                    ms = new MemoryStream(imageData);
                    this.Source.Load(ms);
                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// When true, BinaryImageDraw, AccessImageReading and SetImageStream skip loading, and the
        /// copy constructor drops the picture data of non-fixed parts. The serialization
        /// constructor does not restore it.
        /// </summary>
        [Browsable(false)]
        public bool IsUndo
        {
            get { return _isUndo; }
            set { _isUndo = value; }
        }
        private bool _isUndo;
    }
}
