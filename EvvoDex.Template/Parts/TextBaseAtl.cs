/*
 * Two template parts are defined here: a text part and an arc part, each extending its base part
 * with database binding data (a column name plus field name and field data lists), a thumbnail
 * quality and a list of image source parameters kept one per ImageTarget. The text part also owns
 * a TextConfig and a TextDataParameter. It routes their change events into its own handlers and
 * wraps every replacement in BeginUpdate/EndUpdate. Both parts render through the shared Drawing
 * instance in a BeginDraw, draw call, EndDraw sequence, and the text part can then resize its
 * bounds to the measured text. Both serialize their image parameters under the "ImgParam" key and
 * fall back to an empty list when that entry cannot be read. The text part also writes a version
 * entry, and on load it falls back to a default system font when the stored font name is not
 * installed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Resources;
using System.Collections.Generic;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Template.CftDrawing.Fx20;
using EvvoDex.Template.Common;
using Drawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;
using Brush = EvvoDex.Core.Common.Brush;
using FontStyle = EvvoDex.Core.Common.FontStyle;

namespace EvvoDex.Template.Parts {
    #region Class TextBaseAtl テキスト テンプレート用

    /// <summary>
    /// TextBase に、 テンプレート用のサポートを追加するビューティプロダクト用パーツです。
    /// </summary>
    [Serializable]
    public class TextBaseAtl : TextBase {

        #region Consts

        #region PartsTypeID 列挙体 パーツ種別
        /// <summary>
        /// 種別
        /// </summary>
        public enum PartsTypeID {
            /// <summary>
            /// テキスト
            /// </summary>
            Text,
            /// <summary>
            /// 数字テキスト
            /// </summary>
            NumberText
        }
        #endregion

        #endregion

        #region Property

        #region CenterPosition
        /// <summary>
        /// Reference rectangle for CenterAdjust: its center is the point the part is moved back
        /// onto when its size no longer matches. An X or Y of 0.0 is treated as "no position
        /// recorded".
        /// </summary>
        private RectD centerP;

        /// <summary>
        /// [属性] オートリサイズ機能を使用した場合の、オブジェクトの位置（移動させないための位置情報）を取得または設定します。
        /// </summary>
        /// <value>RectD型のオブジェクト。</value>
        public RectD CenterPosition {
            get {
                return this.centerP;
            }
            set {
                this.centerP = value;
            }
        }
        #endregion

        #region FrameSizeToCharaSize
        private bool frameSizeToCharaSize;

        /// <summary>
        /// [属性] 文字サイズを測定し、枠サイズと中央を合わせてぴったりにするかを取得または設定します。
        /// </summary>
        /// <value>
        /// true : 文字サイズにぴったり合わせます。
        /// false : 枠サイズを調節しません。
        /// </value>
        public virtual bool FrameSizeToCharaSize {
            get {
                return this.frameSizeToCharaSize;
            }
            set {
                // Only a real change does anything. Switching from false to true calls
                // AppShareCommand.SetCenterPosition(this) while the flag still reads false, and
                // only then stores the flag. Switching to false just clears it.
                if (this.frameSizeToCharaSize != value) {
                    if (value) {
                        AppShareCommand.SetCenterPosition(this);
                    }
                    this.frameSizeToCharaSize = value;
                }
            }
        }
        #endregion

        #region Config
        /// <summary>
        /// The field starts with an instance and the setter rejects null, so the rest of the class
        /// dereferences Config without checks.
        /// </summary>
        private TextConfig _config = new TextConfig();

        /// <summary>
        /// [属性] 文字列装飾動作を取得または設定します。
        /// </summary>
        /// <value>Effectプロパティのオブジェクト。</value>
        [Browsable(false)]
        public virtual TextConfig Config {
            get {
                return this._config;
            }
            set {

                // 同一オブジェクトが設定された場合は何もしない
                if (value == null) {
                    throw new ArgumentNullException();
                }

                // On replacement, the handlers are removed from the old object before the swap and
                // added to the new one, so a discarded config no longer raises change events on
                // this part. Assigning the current instance does nothing, which also keeps
                // handlers from being attached twice.
                if (value != this._config) {
                    BeginUpdate();
                    // イベントをリセット
                    this._config.Changing -= Changing_EventHandler;
                    this._config.ChangingCancel -= ChangingCancel_EventHandler;
                    this._config.Changed -= Changed_EventHandler;

                    this._config = value;

                    // イベントを設定
                    this._config.Changing += Changing_EventHandler;
                    this._config.ChangingCancel += ChangingCancel_EventHandler;
                    this._config.Changed += Changed_EventHandler;
                    EndUpdate(true);
                }
            }
        }
        #endregion

        #region DataKind
        /// <summary>
        /// データ種別。
        /// </summary>
        private DataKinds _dataKind;

        /// <summary>
        /// [属性] 表示文字データ装飾を取得または設定します。
        /// </summary>
        /// <value>DataKinds型の値。</value>
        [Browsable(false)]
        public virtual DataKinds DataKind {
            get {
                return this._dataKind;
            }
            set {
                // Setting the current value skips the BeginUpdate/EndUpdate(true) pair entirely,
                // so no update is reported.
                if (value != this._dataKind) {
                    BeginUpdate();
                    this._dataKind = value;
                    EndUpdate(true);
                }
            }
        }
        #endregion

        #region DataParameter
        private TextDataParameter _dataParameter = new TextDataParameter();

        /// <summary>
        /// [属性] 文字列情報を取得または設定します。
        /// </summary>
        /// <value>TextDataParameterプロパティのオブジェクト。</value>
        [Browsable(false)]
        public virtual TextDataParameter DataParameter {
            get {
                return this._dataParameter;
            }
            set {

                // 同一オブジェクトが設定された場合は何もしない
                if (value == null) {
                    throw new ArgumentNullException();
                }

                // Same detach, swap and attach sequence as Config, so only the current
                // DataParameter can raise events on this part.
                if (value != this._dataParameter) {
                    BeginUpdate();
                    // イベントをリセット
                    this._dataParameter.Changing -= Changing_EventHandler;
                    this._dataParameter.ChangingCancel -= ChangingCancel_EventHandler;
                    this._dataParameter.Changed -= Changed_EventHandler;

                    this._dataParameter = value;

                    // イベントを設定
                    this._dataParameter.Changing += Changing_EventHandler;
                    this._dataParameter.ChangingCancel += ChangingCancel_EventHandler;
                    this._dataParameter.Changed += Changed_EventHandler;
                    EndUpdate(true);
                }
            }
        }
        #endregion

        #region NameBalanceTable
        /// <summary>
        /// May be null. The parameterless constructor sets it to null, and copying assigns the
        /// source's reference rather than a clone.
        /// </summary>
        private NameBalanceTable _nameBalanceTable;

        /// <summary>
        /// [属性] 名前バランステーブルを取得または設定します。。
        /// </summary>
        /// <value>名前バランステーブル。</value>
        [Browsable(false)]
        public virtual NameBalanceTable NameBalanceTable {
            get {
                return this._nameBalanceTable;
            }
            set {
                this._nameBalanceTable = value;
            }
        }
        #endregion

        #region ColumnName
        private string _columnname = string.Empty;

        /// <summary>
        /// DBのコラム名を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public virtual string ColumnName {
            get { return this._columnname; }
            set { this._columnname = value; }
        }

        #endregion

        #region FieldNames
        /// <summary>
        /// FieldNames and FieldDatas are passed unchanged to Drawing.DrawText in Render. The copy
        /// constructor, Copy and GetObjectData of this class do not set or write them, so a cloned
        /// or deserialized part starts with null lists.
        /// </summary>
        private ArrayList _fieldNames;

        /// <summary>
        /// フィールド名
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames {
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
        public virtual ArrayList FieldDatas {
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }
        #endregion

        #region PartsType
        /// <summary>
        /// Backing field of PartsType. The copy constructor copies it, but Copy and GetObjectData
        /// do not.
        /// </summary>
        public TextBaseAtl.PartsTypeID _partsType;

        /// <summary>
        /// パーツの種別を取得設定する。
        /// WebSyncが使用
        /// </summary>
        public TextBaseAtl.PartsTypeID PartsType
        {
            get { return _partsType; }
            set { _partsType = value; }
        }
        #endregion

        #region ViewQuality
        /// <summary>
        /// Not copied by Copy or the copy constructor, and not written by GetObjectData.
        /// </summary>
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;
        public ThumbnailQuality ViewQuality{
            get
            {
                return this.viewQuality;
            }
            set
            {
                viewQuality = value;
            }
        }
        #endregion

        #region ImgParam
        /// <summary>
        /// GetThumbInfo and ReplaceThumbInfo keep one entry per ImageTarget: both search by Target
        /// and append only when nothing matches. The initializer makes the list non-null, but the
        /// setter accepts any value.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();

        /// <summary>
        /// パーツ画像の設定を取得設定する。
        /// WebSyncの画像パーツのソース保存で使用
        /// </summary>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam {
            get { return strThumbInfo; }
            set { strThumbInfo = value; }
        }
        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public TextBaseAtl() {
            // イベントを設定
            this._config.Changing += Changing_EventHandler;
            this._config.ChangingCancel += ChangingCancel_EventHandler;
            this._config.Changed += Changed_EventHandler;
            // The Config and DataParameter created by the field initializers never pass through
            // their property setters, so their Changing, ChangingCancel and Changed events are
            // routed to this part's handlers here.
            this._dataParameter.Changing += Changing_EventHandler;
            this._dataParameter.ChangingCancel += ChangingCancel_EventHandler;
            this._dataParameter.Changed += Changed_EventHandler;
            this._nameBalanceTable = null;
            // The default font size depends on the global product type: 8 for CARD_SE, 10 for
            // every other type. The base constructor has already run at this point.
            if (Program.pType == PRODUCT_TYPE.CARD_SE) {
                this.Font.Size = 8;
            }else{
                this.Font.Size = 10;
            }
        }
        /// <summary>
        /// sourceの値を、新しいオブジェクトにコピーします。
        /// </summary>
        /// <param name="source">コピーする TextAtl オブジェクト。</param>
        protected TextBaseAtl(TextBaseAtl source)
            : base(source) {
            // Config and DataParameter are cloned, and assigning them through the setters hooks
            // the clones' events to the new part. NameBalanceTable is assigned as is, not cloned.
            Config = source.Config.Clone();
            DataKind = source.DataKind;
            DataParameter = source.DataParameter.Clone();
            NameBalanceTable = source.NameBalanceTable;
            // The new part's flag starts false, so copying a true value calls
            // AppShareCommand.SetCenterPosition on the new part. CenterPosition is then
            // overwritten with the source's value on the next line.
            FrameSizeToCharaSize = source.FrameSizeToCharaSize;
            CenterPosition = source.CenterPosition;
            PartsType = source.PartsType;
            // The list here is the new part's own list from the field initializer. Each source
            // entry is passed through Cone() before it is added.
            if (ImgParam != null) {
                ImgParam.Clear();
                foreach (ImageSourceParam p in source.ImgParam){
                    ImgParam.Add(p.Cone());
                }
            }
        }

        /// <summary>
        /// ディープなコピーを行います。
        /// このインスタンスのメンバ変数がすべてコピーされた、 同じ値を持つ TextBaseAtl クラス の新しいインスタンスを返します。 
        /// </summary>
        /// <returns>コピーされた新しいインスタンス。</returns>
        public override PartsBase Clone() {
            // Goes through the protected copy constructor, so a clone gets its own Config,
            // DataParameter and image entries.
            return new TextBaseAtl(this);
        }
        #endregion

        #region Method

        #region Copy
        /// <summary>
        /// DeepCopyで使用されています
        /// sourceの値を現在のインスタンスにコピーします。
        /// </summary>
        /// <exception cref="System.InvalidCastException">
        /// sender が nullです。
        /// または
        /// sender が TextAtl ではありません。
        /// </exception>
        /// <param name="sender">コピー元の TextAtl オブジェクト。</param>
        public override void Copy(object sender) {
            // Copies into an existing instance. Any sender that is not a TextBaseAtl, including
            // null, raises InvalidCastException before any state is touched.
            TextBaseAtl source = sender as TextBaseAtl;

            if (source == null) {
                throw new InvalidCastException();
            }
            // The whole copy runs inside one BeginUpdate/EndUpdate(false) pair, and the property
            // setters open their own nested pairs inside it. CenterPosition and PartsType keep
            // this instance's values.
            this.BeginUpdate();

            base.Copy(source);
            Config = source.Config.Clone();
            DataKind = source.DataKind;
            DataParameter = source.DataParameter.Clone();
            NameBalanceTable = source.NameBalanceTable;
            // SetCenterPosition runs only if this instance's flag flips from false to true.
            FrameSizeToCharaSize = source.FrameSizeToCharaSize;
            // This instance's existing image entries are discarded and replaced by Cone() copies
            // of the source's entries.
            if (ImgParam != null){
                ImgParam.Clear();
                foreach (ImageSourceParam p in source.ImgParam){
                    ImgParam.Add(p.Cone());
                }
            }
            this.EndUpdate(false);
        }
        #endregion

        #region シリアライズ/デシリアライズ関連

        #region CurrentVersion
        /// <summary>
        /// TextAtl のバージョン情報です。
        /// </summary>
        public Version CurrentVersion {
            get {
                // Written as "TextBaseAtl_Version". The deserializing constructor reads this
                // class's fields only when the stored version is 1.0 or higher.
                return new Version(1, 0);
            }
        }
        #endregion

        #region TextBaseAtl
        /// <summary>
        /// デシリアライズ用のコンストラクタ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected TextBaseAtl(SerializationInfo info, StreamingContext context)
            : base(info, context) {
            // The version key is required. With a version below 1.0, every field of this class
            // keeps its constructor default.
            Version version = (Version)info.GetValue("TextBaseAtl_Version", typeof(Version));
            if (version >= new Version(1, 0)) {
                // These four entries are read without a guard, so a missing or mistyped one fails
                // the whole deserialization. Assigning through the setters hooks the restored
                // Config and DataParameter events and unhooks the default objects.
                Config = (TextConfig)info.GetValue("Config", typeof(TextConfig));
                DataKind = (DataKinds)info.GetValue("DataKind", typeof(DataKinds));
                DataParameter = (TextDataParameter)info.GetValue("DataParameter", typeof(TextDataParameter));
                NameBalanceTable = (NameBalanceTable)info.GetValue("NameBalanceTable", typeof(NameBalanceTable));

                // The flag is optional: a missing or unreadable entry is swallowed and the flag
                // stays false. When it is true, the setter calls SetCenterPosition, and Square
                // wrapping is changed to Balance.
                try {
                    FrameSizeToCharaSize = (bool)info.GetValue("FrameSizeToCharaSize", typeof(bool));
                    if (FrameSizeToCharaSize && this.Frame.Wrapping == TextWrapping.Square) {
                        this.Frame.Wrapping = TextWrapping.Balance;
                    }
                } catch { }

                // Any failure here, such as a missing key, a wrong type or a null array passed to
                // AddRange, is caught and leaves an empty list.
                try {
                    if (ImgParam != null) {
                        ImgParam.Clear();
                    } else {
                        ImgParam = new List<ImageSourceParam>();
                    }
                    ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam", typeof(ImageSourceParam[])));
                } catch {
                    // 画像パラメータは空で続行する
                    ImgParam = new List<ImageSourceParam>();
                }


                // The font name must exactly match an installed name from the list for its font
                // type. FT_SYSTEM names come from Core.Common.Drawing; any other type is checked
                // against OtfFontNames after OtfSup.UpdateFontInfo refreshes them.
                bool fnd = false;
                if (Config.FontType == FontConfig.FontType.FT_SYSTEM) {
                    foreach (string fontName in Core.Common.Drawing.Instance.GetFontNames()) {
                        if (Font.Name.Equals(fontName)) {
                            fnd = true;
                            break;
                        }
                    }
                }else{
                    OtfSup os = new OtfSup();
                    os.UpdateFontInfo();
                    // An empty OtfFontNames collection leaves fnd false, which forces the fallback
                    // below.
                    if (os.OtfFontNames.Count > 0) {
                        string[] list = new string[os.OtfFontNames.Count];
                        os.OtfFontNames.CopyTo(list);
                        foreach (string fontName in list) {
                            if (Font.Name.Equals(fontName)) {
                                fnd = true;
                                break;
                            }
                        }
                    }
                }
                // When the name is not found, the font name becomes the configured default and
                // Config switches to FT_SYSTEM, so Render takes the system-font DrawText path.
                if (!fnd) {
                    this.Font.Name = ConfigSettings.TextFont.DefaultName;
                    Config.FontType = FontConfig.FontType.FT_SYSTEM;
                }
            }
        }
        #endregion

        #region GetObjectData
        /// <summary>
        /// Atl.Text クラスのオブジェクット データを返します。
        /// </summary>
        /// <param name="info">直列化されたオブジェクト データを保持する SerializationInfo。</param>
        /// <param name="context">コンテキストに関する情報。</param>
        /// <exception cref="System.ArgumentNullException">info パラメータが null です。</exception>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Base data goes first, followed by this class's entries. The key names must match
            // those read by the deserializing constructor. PartsType, CenterPosition, ViewQuality
            // and the field lists are not written.
            base.GetObjectData(info, context);
            info.AddValue("TextBaseAtl_Version", CurrentVersion);
            info.AddValue("Config", Config);
            info.AddValue("DataKind", DataKind);
            info.AddValue("DataParameter", DataParameter);
            info.AddValue("NameBalanceTable", NameBalanceTable);
            info.AddValue("FrameSizeToCharaSize", FrameSizeToCharaSize);
            // Stored as an array, which the deserializing constructor reads back with AddRange.
            info.AddValue("ImgParam", ImgParam.ToArray());
        }
        #endregion

        #endregion

        #region Render
        /// <summary>
        /// [メソッド] オブジェクトを描画します。
        /// </summary>
        /// <param name="drawingObject">レンダリングに使用するデバイスコンテキストへの参照。</param>
        /// <exception cref="System.ArgumentNullException">drawingObject が null です。</exception>
        /// <exception cref="System.InvalidCastException">drawingObject が正しくありません。</exception>
        public override void Render(object drawingObject) {
            // Both render paths share the Drawing singleton between BeginDraw and EndDraw.
            Drawing drawing = (Drawing)Drawing.Instance;
            // zoom is m11 of the Graphics transform, the horizontal scale factor when the matrix
            // has no rotation or shear. Only the non-system-font DrawText overload uses it.
            // drawingObject is expected to be a Graphics.
            double zoom = (drawingObject as Graphics).Transform.Elements[0];
            //開始
            drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
            //описываем в блоке
            string text = this.Text;
            // Bare LF is converted to CRLF only when the text contains no CRLF at all. For
            // example, "A\nB" becomes "A\r\nB", while "A\r\nB\nC" is left unchanged.
            if (text.IndexOf("\r\n") < 0) {
                text = text.Replace("\n", "\r\n");
            }
            // System fonts use the shorter DrawText overload; other font types also pass zoom and
            // Transform. Both overloads return the drawn text rectangle. FitBounds is triggered by
            // Config.FrameSizeToCharaSize, not by this part's own FrameSizeToCharaSize property.
            if (Config.FontType == FontConfig.FontType.FT_SYSTEM) {
                RectD rect = drawing.DrawText(Bounds, text, DataKind, this.Frame,
                    this.Font, this.Shadow, Config, DataParameter, NameBalanceTable, true, FieldNames, FieldDatas);
                if (this.Config.FrameSizeToCharaSize) {
                    FitBounds(rect);
                }
            }else{
                RectD rect = drawing.DrawText(Bounds, text, DataKind, this.Frame,
                    this.Font, this.Shadow, Config, DataParameter, NameBalanceTable, true, FieldNames, FieldDatas,
                    zoom, this.Transform);
                if (this.Config.FrameSizeToCharaSize) {
                    FitBounds(rect);
                }
            }
            //заканчиваем
            drawing.EndDraw();
            return;
        }
        #endregion

        #region FitBounds
        /// <summary>
        /// サイズ枠に文字をピッタシにあわせる
        /// </summary>
        protected void FitBounds() {
            // Measures without an output device, then applies the same adjustments as
            // FitBounds(RectD). Unlike that overload, it assigns Bounds every time, even for a
            // zero or unchanged size.
            RectD bounds = this.GetTextBounds();

            // Only bold text aligned left or center that is narrower than DefaultSize gets
            // Config.FontWidth added to its width.
            if ( ( this.Font.Style & FontStyle.Bold) > 0){
                if (this.Frame.TextAlignment == TextAlignment.Left || this.Frame.TextAlignment == TextAlignment.Center){
                    if (bounds.Width < this.DefaultSize.Width){
                        bounds.Width += this.Config.FontWidth;
                    }
                }
            }

            // Margins are added on each side, and X and Y are taken from the current Bounds, so
            // the top-left corner stays put and only the size changes. For example, 40x12 with
            // left/right margins of 2 and top/bottom margins of 1 becomes 44x14.
            bounds.Width += this.Frame.Mergin.Left + this.Frame.Mergin.Right;
            bounds.Height += this.Frame.Mergin.Top + this.Frame.Mergin.Bottom;
            bounds.X = this.Bounds.X;
            bounds.Y = this.Bounds.Y;

            this.Bounds = bounds;
        }
        /// <summary>
        /// サイズ枠に文字をピッタシにあわせる
        /// </summary>
        protected void FitBounds(RectD bounds) {

            // Same bold widening rule as the parameterless overload, applied to the rectangle
            // returned by DrawText.
            if ((this.Font.Style & FontStyle.Bold) > 0){
                if (this.Frame.TextAlignment == TextAlignment.Left || this.Frame.TextAlignment == TextAlignment.Center){
                    if (bounds.Width < this.DefaultSize.Width){
                        bounds.Width += this.Config.FontWidth;
                    }
                }
            }

            bounds.Width += this.Frame.Mergin.Left + this.Frame.Mergin.Right;
            bounds.Height += this.Frame.Mergin.Top + this.Frame.Mergin.Bottom;
            bounds.X = this.Bounds.X;
            bounds.Y = this.Bounds.Y;

            // Bounds is assigned only when the result has nonzero width and height and differs
            // from the current size by at least 0.001 in either dimension. A render whose measured
            // size matches the current one therefore does not set Bounds again.
            if (bounds.Width != 0 && bounds.Height != 0){
                if (Math.Abs(this.Bounds.Width - bounds.Width) >= 0.001 ||
                    Math.Abs(this.Bounds.Height - bounds.Height) >= 0.001){
                    this.Bounds = bounds;
                }
            }
        }
        /// <summary>
        /// グラフィックデバイスを使用せずに文字列全体の幅と高さを計算する
        /// </summary>
        /// <returns>文字列の幅と高さ</returns>
        public virtual RectD GetTextBounds() {
            // A 1x1 bitmap supplies a Graphics for measuring. Its PageUnit follows the part's
            // Unit, so results come back in part units. Both objects are disposed after EndDraw.
            // Unlike Render, this method does not convert line feeds in the text.
            Bitmap bitmap = new Bitmap(1, 1);
            Graphics gPdfImage = Graphics.FromImage(bitmap);
            Drawing drawing = (Drawing)Drawing.Instance;
            gPdfImage.PageUnit = Drawing.ToGraphicsUnit(this.Unit);
            //開始
            drawing.BeginDraw(gPdfImage, this.Unit, this.RenderMatrix, this.Opacity);
            RectD rt =  drawing.GetTextBounds(this.Bounds, this.Text, DataKind, this.Frame,
                    this.Font, this.Shadow, Config, DataParameter, NameBalanceTable);
            drawing.EndDraw();

            gPdfImage.Dispose();
            bitmap.Dispose();

            // Vertical right-to-left text is shifted right by the part's width.
            if (this.Frame.Direction == TextDirection.Vertical_Right){
                rt.Offset(this.Bounds.Width, 0);
            }
            return rt;
        }
        #endregion

        #region IsNameString
        /// <summary>
        /// テキストが氏名表記されているかを確認する。
        /// </summary>
        /// <param name="text">テキスト</param>
        /// <returns>氏名の場合はtrue</returns>
        public static bool IsNameString(string text) {
            // Trim removes leading and trailing line breaks, so any Environment.NewLine found
            // afterwards has characters after it, and multi-line text returns false.
            bool ret = true;

            text = text.Trim();
            int x = text.IndexOf(Environment.NewLine);
            if (x != -1) {
                string sChr = Environment.NewLine;
                if (text.Length > x + sChr.Length){
                    ret = false;
                }
                else{
                    text = text.Substring(0, x);
                    text = text.Trim();
                }
            }
            if (ret) {
                // A single line counts as a name only if it contains a full-width or half-width
                // space. For example, "AB CD" returns true and "ABCD" returns false.
                x = text.IndexOfAny(new char[] { '　', ' ' });
                if (x == -1) {
                    ret = false;
                }
            }
            return ret;
        }
        #endregion

        #region CenterAdjust
        /// <summary>
        /// オートリサイズ機能使用時にコンパチブルを使用して生成したパーツに対し、元のCenterPositionから、
        /// 表示位置を調整する
        /// </summary>
        /// <returns>表示位置変更時にTrueを返す</returns>
        internal bool CenterAdjust() {
            // Does nothing and returns false unless CenterPosition has a nonzero X and Y. sabunX
            // and sabunY are the offsets of the current center from the stored center.
            if (this.CenterPosition.X != 0.0){
                if (this.CenterPosition.Y != 0.0){
                    double sabunX = this.Bounds.Center.X - this.CenterPosition.Center.X;
                    double sabunY = this.Bounds.Center.Y - this.CenterPosition.Center.Y;
                    if (sabunX != 0 || sabunY != 0){
                        RectD bounds = this.Bounds;
                        // When the size is unchanged and only the center has moved, the current
                        // bounds are stored as the new CenterPosition and false is returned. For
                        // example, stored (10,10,20,20) with current (12,10,20,20) stores
                        // (12,10,20,20). Only a size change moves the part and returns true.
                        if (this.Bounds.Width != this.CenterPosition.Width || this.Bounds.Height != this.CenterPosition.Height){
                            bounds.X -= sabunX;
                            bounds.Y -= sabunY;

                            bounds.Y += (this.Bounds.Width - this.CenterPosition.Width) / 2;
                            bounds.X += (this.Bounds.Height - this.CenterPosition.Height) / 2;
                            this.Bounds = bounds;
                            return true;
                        }
                        else{
                            this.CenterPosition = bounds;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region GetThumbInfo, ReplaceThumbInfo
        /// <summary>
        /// Get-or-create: returns the first entry whose Target matches, or appends a new entry for
        /// that target and returns it. The caller can then fill the returned object in place.
        /// ImgParam must not be null.
        /// </summary>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget){
            foreach (ImageSourceParam info in this.ImgParam){
                if (info.Target == imageTarget) {
                    return info;
                }
            }
            ImageSourceParam newInfo = new ImageSourceParam();
            newInfo.Target = imageTarget;
            this.ImgParam.Add(newInfo);
            return newInfo;
        }

        /// <summary>
        /// Replaces the first entry with the same Target, or appends strThumb when no entry
        /// matches, so each target keeps at most one entry.
        /// </summary>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            for (int i = 0; i < this.ImgParam.Count; i++){
                if (strThumb.Target == this.ImgParam[i].Target){
                    this.ImgParam[i] = strThumb;
                    return;
                }
            }
            this.ImgParam.Add(strThumb);
        }
        #endregion

        #endregion
    }
    #endregion

    #region Class ArcAtl 円弧 テンプレート用
    /// <summary>
    /// Arc に、テンプレート用のサポートを追加するビューティプロダクト用パーツです。
    /// </summary>
    [Serializable]
    public class ArcAtl : Arc {
        #region Properties

        #region ColumnName
        /// <summary>
        /// Same binding data as the text part. FieldNames and FieldDatas are passed to every
        /// Drawing call in Render.
        /// </summary>
        private string _columnname = string.Empty;

        /// <summary>
        /// DBのコラム名を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public virtual string ColumnName{
            get { return this._columnname; }
            set { this._columnname = value; }
        }
        #endregion

        #region FieldNames
        private ArrayList _fieldNames;

        /// <summary>
        /// フィールド名
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames{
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
        public virtual ArrayList FieldDatas{
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }
        #endregion
        #region ViewQuality
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;
        public ThumbnailQuality ViewQuality
        {
            get
            {
                return this.viewQuality;
            }
            set
            {
                viewQuality = value;
            }
        }
        #endregion

        #region ImgParam
        /// <summary>
        /// Kept one entry per ImageTarget by GetThumbInfo and ReplaceThumbInfo, as in the text
        /// part.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();

        /// <summary>
        /// パーツ画像の設定を取得設定する。
        /// WebSyncの画像パーツのソース保存で使用
        /// </summary>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam {
            get { return strThumbInfo; }
            set { strThumbInfo = value; }
        }
        #endregion

        #endregion
        #region Constructors
        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public ArcAtl() {
            // Closed を初期化
            base.Closed = ((Figure)this).Closed;
        }
        /// <summary>
        ///  sourceの値を、新しいオブジェクトにコピーします。
        /// </summary>
        /// <param name="source">コピーするオブジェクト</param>
        protected ArcAtl(ArcAtl source) : base(source) {
            // After the base copy, the arc's shape, angles and direction are assigned again, and
            // the image entries are copied through Cone() into the new part's own list.
            this.Shape = source.Shape;
            this.StartAngle = source.StartAngle;
            this.EndAngle = source.EndAngle;
            this.IsClockwise = source.IsClockwise;
            if (ImgParam != null) {
                ImgParam.Clear();
                foreach (ImageSourceParam p in source.ImgParam){
                    ImgParam.Add(p.Cone());
                }
            }
        }
        #endregion

        #region Clone
        /// <summary>
        /// ディープなコピーを行います。
        /// </summary>
        /// <returns>ArcAtl のディープ コピー</returns>
        public override PartsBase Clone() {
            // Goes through the protected copy constructor.
            return new ArcAtl(this);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// シリアライズされたデータから ArcAtl クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">オブジェクトのシリアル化に使用される SerializationInfo。</param>
        /// <param name="context">シリアライズのコンテキストに関する情報。</param>
        /// <exception cref="System.ArgumentNullException">info パラメータが null です。</exception>
        protected ArcAtl(SerializationInfo info, StreamingContext context) 
            : base(info, context) {
            // Only ImgParam is read here, with no version entry. Any failure leaves an empty list
            // instead of failing deserialization.
            try {
                if (ImgParam != null) {
                    ImgParam.Clear();
                } else {
                    ImgParam = new List<ImageSourceParam>();
                }
                ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam", typeof(ImageSourceParam[])));
            } catch {
                // 画像パラメータは空で続行する
                ImgParam = new List<ImageSourceParam>();
            }
        }
        #endregion

        #region GetObjectData
        /// <summary>
        /// シリアル化に必要なデータを提供します。
        /// </summary>
        /// <param name="info">データを保持するオブジェクト。</param>
        /// <param name="context">送信先。</param>
        /// <exception cref="System.ArgumentNullException">info パラメータが null です。</exception>
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            // SerializationInfo looks entries up by name, so adding ImgParam before the base data
            // does not affect reading.
            info.AddValue("ImgParam", ImgParam.ToArray());
            base.GetObjectData(info, context);
        }
        #endregion

        #region Render
        /// <summary>
        /// オブジェクトを描画します。
        /// </summary>
        /// <param name="drawingObject">レンダリングに使用するデバイスコンテキストへの参照。</param>
        /// <exception cref="System.ArgumentNullException">drawingObject が null です。</exception>
        /// <exception cref="System.InvalidCastException">drawingObject が正しくありません。</exception>
        /// <exception cref="System.ComponentModel.InvalidEnumArgumentException">Shapeに予期しない ArcShape が設定されています。</exception>
        public override void Render(object drawingObject) {
            // Temporary parts are drawn by RenderTemporary and never reach the Drawing pipeline.
            if (this.Temporary){
                this.RenderTemporary(drawingObject);
            }
            else{
                Drawing drawing = (Drawing)Drawing.Instance;

                // 描画を開始
                drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

                // 塗りつぶしブラシ
                Brush fillBrush = null;

                // A full ellipse is drawn when both angles are 0 or the bounds have zero width or
                // height. fillBrush is still null at that point, so the ellipse is not filled,
                // whatever Closed says.
                if ((this.StartAngle == 0 && this.EndAngle == 0) || (this.Bounds.Width == 0 || this.Bounds.Height == 0)) {
                    // 全角度
                    drawing.DrawEllipse(fillBrush, this.Stroke, this.Bounds, FieldNames, FieldDatas);
                } else {
                    // 部分角度

                    if (this.Closed) {
                        // 弧を閉じる
                        fillBrush = this.Fill;
                    }

                    // Fill is used only for a closed arc. Each shape passes its start and end
                    // points and IsClockwise to its Drawing call. Any other ArcShape value throws
                    // InvalidEnumArgumentException.
                    switch (this.Shape) {
                        case ArcShape.Arc: {
                                // 弧
                                drawing.DrawArc(fillBrush, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise, FieldNames, FieldDatas);
                                break;
                            }
                        case ArcShape.Pie: {
                                // 扇
                                drawing.DrawPie(fillBrush, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise, FieldNames, FieldDatas);
                                break;
                            }
                        case ArcShape.Chord: {
                                // コード
                                drawing.DrawChord(fillBrush, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise, FieldNames, FieldDatas);
                                break;
                            }
                        default:
                            throw new InvalidEnumArgumentException();
                    }
                }

                // 描画を終了
                drawing.EndDraw();
            }
        }
        #endregion

        #region GetThumbInfo, ReplaceThumbInfo
        /// <summary>
        /// Get-or-create by Target, as in the text part. A newly created entry is appended to
        /// ImgParam.
        /// </summary>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget) {
            foreach (ImageSourceParam info in this.ImgParam){
                if (info.Target == imageTarget){
                    return info;
                }
            }
            ImageSourceParam newInfo = new ImageSourceParam();
            newInfo.Target = imageTarget;
            this.ImgParam.Add(newInfo);
            return newInfo;
        }
        /// <summary>
        /// Replaces the first entry with the same Target, or appends strThumb when no entry
        /// matches.
        /// </summary>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb) {
            for (int i = 0; i < this.ImgParam.Count; i++){
                if (strThumb.Target == this.ImgParam[i].Target) {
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
