/*
 * Edits a DataFrame part through one tabbed user control. Assigning Parts runs InitializeProperty,
 * which picks a tab layout for the frame's FrameType (text, image, or one of three barcode kinds),
 * swaps the matching panels into the shared tab pages and initializes each panel from the part's
 * InternalParts. The data pages then write user choices straight back into the part: radio buttons
 * change DataType and stroke inside BeginUpdate/EndUpdate, list boxes set the column name, and
 * typed text is committed on a timer tick. The _initializing flag stays true while
 * InitializeProperty sets control values, so the handlers those assignments trigger return without
 * touching the part. ColumnNames, OneLineData, TManager and DeskBounds are read during
 * InitializeProperty, so callers set them before assigning Parts.
 */
namespace EvvoDex.Template
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using EvvoDex.Core.Common;
    using EvvoDex.Core.Parts;
    using EvvoDex.Core.Parts.Frames;
    using EvvoDex.Template.Common;
    using EvvoDex.Template.Documents;
    using EvvoDex.Template.Parts;
    using EvvoDex.Template.Properties;
    using EvvoDex.Template.Tools;
    using ConfigSettings = EvvoDex.Core.Parts.Frames.ConfigSettings;

    public partial class DataFrameProperty : UserControl
    {
        #region （1）属性変数

        #region （1-1）見取員

        /// <summary>
        /// True only while InitializeProperty runs. The text, image and list handlers check it
        /// first, because InitializeProperty itself sets radio buttons, list selections and
        /// textBox1.Text, and those assignments raise the same events a user action would.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Column captions shown in both insertion list boxes and handed to the barcode common
        /// panels and the macro wizard. The list handlers keep only the text after the first ": "
        /// of the selected item, so items are expected as "prefix: name". When this is null,
        /// IsColumnsNameChanged reports a change and both lists are emptied.
        /// </summary>
        public string[] ColumnNames;
        /// <summary>
        /// One row of data, passed to the CFT and Ad barcode common panels during
        /// InitializeProperty and to the macro wizard.
        /// </summary>
        private List<string> oneLineData;
        /// <summary>
        /// Taken from the FieldText in InitializeTextPage, together with _fieldDatas, and passed on
        /// to the macro wizard.
        /// </summary>
        private ArrayList _fieldNames;
        private ArrayList _fieldDatas;

        /// <summary>
        /// A8.30.2010 追加
        /// 一行データを送受信するためのプロパティ
        /// </summary>
        public List<string> OneLineData
        {
            get
            {
                return this.oneLineData;
            }
            set
            {
                this.oneLineData = value;
            }
        }

        /// <summary>
        /// コントロールがサポートしているフィールド名を取得又は設定します。
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get { return this._fieldNames;}
            set { this._fieldNames = value; }
        }

        /// <summary>
        ///  コントロールがサポートしているフィールドデータを取得又は設定します。
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get { return this._fieldDatas;}
            set { this._fieldDatas = value; }
        }

        #endregion 見取員

        #region （1-2）プロパティ
        /// <summary>
        /// Only DataFrame parts are accepted. A null argument throws ArgumentNullException instead
        /// of returning false, so assigning null to Parts throws as well.
        /// </summary>
        public bool IsSupportedParts(PartsBase parts)
        {
            if (parts == null)
            {
                throw new ArgumentNullException();
            }
            return (parts is DataFrame);
        }

        /// <summary>
        /// コントロールが編集中のパーツオブジェクトを取得又は設定します。
        /// </summary>
        public PartsBase Parts
        {
            get
            {
                return this._parts;
            }
            // A part that is not a DataFrame is ignored and leaves the previous part and pages on
            // screen. An accepted part is stored and the whole editor is rebuilt at once through
            // InitializeProperty.
            set
            {
                if (this.IsSupportedParts(value))
                {
                    this._parts = value as DataFrame;
                    this.InitializeProperty();
                }
            }
        }

        /// <summary>
        /// Backed by the public _paperSize field, which starts as a 0 x 0 size.
        /// </summary>
        public SizeD PaperSize
        {
            get
            {
                return this._paperSize;
            }
            set
            {
                this._paperSize = value;
            }
        }
        /// <summary>
        /// Desk rectangle handed to the block panel on every InitializeProperty call. Until a
        /// caller replaces it, it is a 100 x 100 area at the origin.
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);
        public SizeD _paperSize = new SizeD(0, 0);

        #endregion プロパティ

        #region （1-3） フィールド
        /// <summary>
        /// The part being edited. Every handler casts its InternalParts to the field type that
        /// matches the layout currently shown (FieldText, FieldImage, or a barcode field).
        /// </summary>
        private DataFrame _parts;
        FontPanel _textFontPanel;
        FillPanel _textFillPanel;
        FillPanel _textBackPanel;
        StrokePanel _textBackStrokePanel;
        /// <summary>
        /// Font page content used when the text's Config.FontType is 1. The constructor does not
        /// place it on any page. InitializeProperty swaps it into textFontPage in place of
        /// _textFontPanel, and swaps it back out when FontType is any other value.
        /// </summary>
        FontPanelOtf _textFontPanelOtf = null;

        StrokePanel _textStrokePanel;
        ShadowPanel _textShadowPanel;

        ImagePanel _imagePanel;
        StrokePanel _imageStrokePanel;

        /// <summary>
        /// The three barcode families share barcodePage and barcodeSettingsPage. InitializeProperty
        /// clears both pages and inserts the common and settings panel of the current family, so
        /// only one pair is parented at a time.
        /// </summary>
        BarcodeCommonPanel _barcodeCommonPanel;
        BarcodeCommonPanelCFT _barcodeCommonPanelCFT;
        BarcodeSettingsPanel _barcodeSettingsPanel;
        BarcodeSettingsPanelCFT _barcodeSettingsPanelCFT;

        BarcodeAdCommonPanel _barcodeAdCommonPanel;
        BarcodeAdSettingsPanel _barcodeAdSettingsPanel;

        /// <summary>
        /// Placement panel that ends every layout built in InitializeProperty. It receives the
        /// part, DeskBounds and TManager on each call.
        /// </summary>
        BlockPanel _blockPanel;

        /// <summary>
        /// Defers textBox1 edits. TextChanged restarts this timer, and its tick copies the text
        /// into FixText or MacroText, so the part is written from a later timer message rather than
        /// inside the change event.
        /// </summary>
        private Timer _inputDelayTimer;

        /// <summary>
        /// Tool manager handed to the block panel on each InitializeProperty call. Set it before
        /// assigning Parts.
        /// </summary>
        public ToolManager TManager;
        #endregion （1-4） フィールド

        #endregion （1）属性変数

        #region （2） 処理手順

        #region （2-1）コンストラクタ

        /// <summary>
        /// Builds every panel once and reuses it for all parts. The designer pages are emptied,
        /// each panel is created with the shared colour array, docked into its page and, for the
        /// lite product type, mostly disabled. The barcode and OTF panels are kept unparented until
        /// a layout needs them. otfSup is used only to create the OTF font panel.
        /// </summary>
        public DataFrameProperty(Common.OtfSup otfSup)
        {
            this.InitializeComponent();

            System.Drawing.Color[] colorArray = PropertyManager.System_Drawing_Color_Array;

            {
                // The designer pages start detached, so nothing shows until InitializeProperty
                // adds the pages for the first part.
                this.tabControl1.TabPages.Clear();

                // All fourteen designer pages get the shared page colour. The two designer main
                // panels and every panel created below get the panel colour.
                this.imagePage.BackColor = PropertyManager.PageBackColor;
                this.barcodePage.BackColor = PropertyManager.PageBackColor;
                this.textFontPage.BackColor = PropertyManager.PageBackColor;
                this.textFillPage.BackColor = PropertyManager.PageBackColor;
                this.textBackPage.BackColor = PropertyManager.PageBackColor;
                this.textBackStrokePage.BackColor = PropertyManager.PageBackColor;
                this.textStrokePage.BackColor = PropertyManager.PageBackColor;
                this.textShadowPage.BackColor = PropertyManager.PageBackColor;
                this.imageAttributesPage.BackColor = PropertyManager.PageBackColor;
                this.imageStrokePage.BackColor = PropertyManager.PageBackColor;
                this.barcodeSettingsPage.BackColor = PropertyManager.PageBackColor;
                this.blockPage.BackColor = PropertyManager.PageBackColor;
                this.barcodeJavisCodeSettingsPage.BackColor = PropertyManager.PageBackColor;
                this.textPage.BackColor = PropertyManager.PageBackColor;

                this.imagePageMainPanel.BackColor = PropertyManager.PanelBackColor;
                this.textPageMainPanel.BackColor = PropertyManager.PanelBackColor;
            }

            // For the lite product type, the font, OTF font, fill, shadow, image, barcode and
            // block panels are created disabled. The background, background stroke, text stroke
            // and image stroke panels are left enabled here.
            this._textFontPanel = new FontPanel();
            this.textFontPage.Controls.Add(this._textFontPanel);
            this._textFontPanel.Dock = DockStyle.Fill;
            this._textFontPanel.BackColor = PropertyManager.PanelBackColor;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this._textFontPanel.Enabled = false;
            }

            this._textFontPanelOtf = new FontPanelOtf(otfSup);
            this._textFontPanelOtf.Dock = DockStyle.Fill;
            this._textFontPanelOtf.BackColor = PropertyManager.PanelBackColor;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this._textFontPanelOtf.Enabled = false;
            }

            this._textFillPanel = new FillPanel(colorArray);
            // Changed copies the panel's Fill into the text's Font.Fill through
            // _fillPanel_Changed. SetDefault must subscribe again whenever it recreates this
            // panel.
            this._textFillPanel.Changed += new EventHandler(this._fillPanel_Changed);
            this.textFillPage.Controls.Add(this._textFillPanel);
            this._textFillPanel.Dock = DockStyle.Fill;
            this._textFillPanel.BackColor = PropertyManager.PanelBackColor;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this._textFillPanel.Enabled = false;
            }

            // Same FillPanel type, built with the PANEL_TEXT_BACK parent value. Its Changed
            // handler writes to Frame.Fill instead of Font.Fill.
            this._textBackPanel = new FillPanel(colorArray, FILLPANELPARENT.PANEL_TEXT_BACK);
            this._textBackPanel.Changed += new EventHandler(this._backPanel_Changed);
            this.textBackPage.Controls.Add(this._textBackPanel);
            this._textBackPanel.Dock = DockStyle.Fill;
            this._textBackPanel.BackColor = PropertyManager.PanelBackColor;

            this._textBackStrokePanel = new StrokePanel(colorArray);
            this.textBackStrokePage.Controls.Add(this._textBackStrokePanel);
            this._textBackStrokePanel.Dock = DockStyle.Fill;
            this._textBackStrokePanel.BackColor = PropertyManager.PanelBackColor;

            this._textStrokePanel = new StrokePanel(colorArray);
            this.textStrokePage.Controls.Add(this._textStrokePanel);
            this._textStrokePanel.Dock = DockStyle.Fill;
            this._textStrokePanel.BackColor = PropertyManager.PanelBackColor;

            this._textShadowPanel = new ShadowPanel(colorArray);
            this.textShadowPage.Controls.Add(this._textShadowPanel);
            this._textShadowPanel.Dock = DockStyle.Fill;
            this._textShadowPanel.BackColor = PropertyManager.PanelBackColor;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this._textShadowPanel.Enabled = false;
            }

            this._imagePanel = new ImagePanel(true, colorArray);
            this.imageAttributesPage.Controls.Add(this._imagePanel);
            this._imagePanel.Dock = DockStyle.Fill;
            this._imagePanel.BackColor = PropertyManager.PanelBackColor;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this._imagePanel.Enabled = false;
                // In the lite product the image data page is disabled as well, on top of the later
                // rule in InitializeProperty that disables every tab after the first.
                this.imagePage.Enabled = false;
            }

            this._imageStrokePanel = new StrokePanel(colorArray);
            this.imageStrokePage.Controls.Add(this._imageStrokePanel);
            this._imageStrokePanel.Dock = DockStyle.Fill;
            this._imageStrokePanel.BackColor = PropertyManager.PanelBackColor;

            {
                // These common panels are not added to any page here. InitializeProperty puts one
                // of them on barcodePage according to FrameType.
                this._barcodeCommonPanel = new BarcodeCommonPanel();
                this._barcodeCommonPanel.Dock = DockStyle.Fill;
                this._barcodeCommonPanel.BackColor = PropertyManager.PanelBackColor;

                this._barcodeCommonPanelCFT = new BarcodeCommonPanelCFT();
                this._barcodeCommonPanelCFT.Dock = DockStyle.Fill;
                this._barcodeCommonPanelCFT.BackColor = PropertyManager.PanelBackColor;

                this._barcodeAdCommonPanel = new BarcodeAdCommonPanel();
                this._barcodeAdCommonPanel.Dock = DockStyle.Fill;
                this._barcodeAdCommonPanel.BackColor = PropertyManager.PanelBackColor;

                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    this._barcodeCommonPanel.Enabled = false;
                    this._barcodeCommonPanelCFT.Enabled = false;
                    this._barcodeAdCommonPanel.Enabled = false;
                }
            }

            {
                // The settings panels likewise stay unparented until InitializeProperty places one
                // on barcodeSettingsPage.
                this._barcodeSettingsPanel = new BarcodeSettingsPanel(true);
                this._barcodeSettingsPanel.Dock = DockStyle.Fill;
                this._barcodeSettingsPanel.BackColor = PropertyManager.PanelBackColor;

                this._barcodeSettingsPanelCFT = new BarcodeSettingsPanelCFT(true);
                this._barcodeSettingsPanelCFT.Dock = DockStyle.Fill;
                this._barcodeSettingsPanelCFT.BackColor = PropertyManager.PanelBackColor;

                this._barcodeAdSettingsPanel = new BarcodeAdSettingsPanel();
                this._barcodeAdSettingsPanel.Dock = DockStyle.Fill;
                this._barcodeAdSettingsPanel.BackColor = PropertyManager.PanelBackColor;

                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    this._barcodeSettingsPanel.Enabled = false;
                    this._barcodeSettingsPanelCFT.Enabled = false;
                    this._barcodeAdSettingsPanel.Enabled = false;
                }
            }

            this._blockPanel = new BlockPanel();
            this.blockPage.Controls.Add(this._blockPanel);
            this._blockPanel.Dock = DockStyle.Fill;
            this._blockPanel.BackColor = PropertyManager.PanelBackColor;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this._blockPanel.Enabled = false;
            }

            // The text-mode and list-mode group boxes are stacked at one position.
            // MaskCtrlTextPage and MaskCtrlImagePage show only one of each pair at a time, so the
            // two never appear together.
            this.insertionGroupBox.Location = this.groupBox3.Location;
            this.groupBox6.Location = this.groupBox5.Location;

            this._inputDelayTimer = new Timer();
            this._inputDelayTimer.Tick += new EventHandler(this.inputDelay_TimerTick);
            // With a 1 ms interval, the commit follows on the first tick after the latest
            // keystroke. Restarting the timer in textBox1_TextChanged keeps only one commit
            // pending.
            this._inputDelayTimer.Interval = 1;
            this._inputDelayTimer.Enabled = false;

            // The timer is created outside the components container, so it is stopped and disposed
            // in this_Disposed.
            this.Disposed += new EventHandler(this.this_Disposed);
            // While the text box holds focus, the shared AppShareCommand.timer flag is false. It
            // becomes true again when focus leaves.
            this.textBox1.GotFocus += new EventHandler(this.textBox1_GotFocus);
            this.textBox1.LostFocus += new EventHandler(this.textBox1_LostFocus);

            // Tab headers stretch to fill each row of the multiline tab strip.
            this.tabControl1.SizeMode = TabSizeMode.FillToRight;
        }

        #endregion （2-1）コンストラクタ

        #region（2-2）イベント処理

        /// <summary>
        /// Disables the macro and insertion choices and both column lists, leaving only the fixed
        /// choices usable. No code in this class sets these controls enabled again.
        /// </summary>
        private void ChangeControlEnableForBundle()
        {
            this.macroRadioButton.Enabled = false;
            this.imageInsertionListBox.Enabled = false;
            this.insertionListBox.Enabled = false;
            this.imageInsertionRadioButton.Enabled = false;
            this.inserteRadioButton.Enabled = false;
        }

        private void textBox1_LostFocus(object sender, System.EventArgs e)
        {
            AppShareCommand.timer = true;
        }

        private void textBox1_GotFocus(object sender, System.EventArgs e)
        {
            AppShareCommand.timer = false;
        }

        #endregion （2-3）イベント処理

        #region（2-3）プロパティ画面初期化処理

        /// <summary>
        /// Rebuilds the editor for _parts in four steps. It notes which layout is on screen,
        /// initializes the block panel, rebuilds the tab set only when the frame type or font kind
        /// needs a different layout, and initializes that layout's panels. Finally it applies the
        /// product-type and editability rules to the tabs. With _parts null it only toggles
        /// _initializing. An unknown FrameType throws NotSupportedException.
        /// </summary>
        public void InitializeProperty()
        {
            this._initializing = true;

            if (this._parts != null)
            {
                // The current layout is recognised by page membership: textFontPage only appears
                // in the text layout and imageAttributesPage only in the image layout. The barcode
                // families share pages, so they are told apart by which common panel sits first on
                // barcodePage.
                bool textTabsShown = this.tabControl1.TabPages.Contains(this.textFontPage);
                bool imageTabsShown = this.tabControl1.TabPages.Contains(this.imageAttributesPage);
                bool barcodeTabsShown = false;
                bool barcodeCftTabsShown = false;
                bool barcodeAdTabsShown = false;

                // Lite fixed view is switched off first and switched on again only for a
                // fixed-data text frame, so it never carries over from the previous part.
                this._blockPanel.LiteFixedView(false);
                if (this.tabControl1.TabPages.Contains(this.barcodePage))
                {
                    barcodeTabsShown = (this.barcodePage.Controls[0] == this._barcodeCommonPanel);
                    barcodeCftTabsShown = (this.barcodePage.Controls[0] == this._barcodeCommonPanelCFT);
                    barcodeAdTabsShown = (this.barcodePage.Controls[0] == this._barcodeAdCommonPanel);
                }

                // The block panel is initialized before the switch for every frame type, so it
                // always reflects the new part even when the tabs are kept.
                this._blockPanel.TManager = this.TManager;
                this._blockPanel.Initialize(this._parts, DeskBounds);

                // Each case rebuilds its tabs only when its own flag says the layout is not on
                // screen. It then initializes its panels unconditionally, so reselecting a part of
                // the same kind still refreshes every value.
                switch (this._parts.FrameType)
                {
                    case FrameTypes.Text:
                        this.InitializeTextPage();

                        FieldText tmpText = this._parts.InternalParts as FieldText;
                        // A fixed-data text frame turns on the block panel's lite fixed view
                        // further down.
                        bool isLiteView = (tmpText.DataType == DataTypes.Fix);
                        bool pageReconstruct = false;
                        // The text layout may already be shown with the wrong font panel. FontType
                        // 1 needs the OTF panel and any other value needs the standard one, so a
                        // mismatch forces a rebuild.
                        if (textTabsShown == true)
                        {
                            // raxis font page check
                            if (tmpText.Config.FontType != 1 && this.textFontPage.Controls[0] == this._textFontPanelOtf)
                            {
                                pageReconstruct = true;
                            }

                            // otf font page check
                            if (tmpText.Config.FontType == 1 && this.textFontPage.Controls[0] == this._textFontPanel)
                            {
                                pageReconstruct = true;
                            }

                        }
                        if (!textTabsShown || pageReconstruct)
                        {

                            // A rebuild clears all tabs and adds them in this order: data, font,
                            // fill, text stroke, background, background stroke, shadow, and block
                            // last. The font page is reloaded with the panel that matches
                            // FontType.
                            this.tabControl1.TabPages.Clear();


                            this.tabControl1.TabPages.Add(this.textPage);
                            this.textFontPage.Controls.Clear();

                            if (tmpText.Config.FontType != 1)
                            {
                                this.textFontPage.Controls.Add(this._textFontPanel); //raxis font
                            }
                            else
                            {
                                this.textFontPage.Controls.Add(this._textFontPanelOtf);  //OAD font
                            }
                            this.tabControl1.TabPages.Add(this.textFontPage);

                            // Each time the text layout is built, the fill page caption is
                            // replaced with the resource text for character colour.
                            this.textFillPage.Text = Resources.TabName_CharColorString;
                            this.tabControl1.TabPages.Add(this.textFillPage);
                            this.tabControl1.TabPages.Add(this.textStrokePage);
                            this.tabControl1.TabPages.Add(this.textBackPage);
                            this.tabControl1.TabPages.Add(this.textBackStrokePage);
                            this.tabControl1.TabPages.Add(this.textShadowPage);

                            this.tabControl1.TabPages.Add(this.blockPage);
                        }

                        // All text panels are initialized from the same TextBaseAtl view of
                        // InternalParts.
                        TextBaseAtl atlContent = this._parts.InternalParts as TextBaseAtl;

                        if (tmpText.Config.FontType != 1)
                        {
                            // Only the standard font panel receives the part's Editables value.
                            // The OTF panel gets just the content and the frame.
                            this._textFontPanel.partsEditables = _parts.Editables;
                            this._textFontPanel.Initialize(atlContent);
                            this._textFontPanel.SetDataFrame(_parts);
                        }
                        else
                        {
                            this._textFontPanelOtf.Initialize(atlContent);
                            this._textFontPanelOtf.SetDataFrame(_parts);
                        }

                        // The fill panel is told the font kind and is always initialized from
                        // Font.Fill, whatever the font kind.
                        this._textFillPanel.TextFontIsOTF = (tmpText.Config.FontType == 1);
                        this._textFillPanel.Initialize(atlContent.Font.Fill, atlContent, ImageTarget.FontColor);

                        // For FontType 1, the background, stroke and shadow panels get neutral
                        // values instead of the part's own: a transparent brush, a stroke pen with
                        // a transparent brush, and a new TextShadow. They are then disabled and
                        // their tabs removed below.
                        if (tmpText.Config.FontType != 1)
                        {
                            this._textBackPanel.Initialize(atlContent.Frame.Fill, atlContent, ImageTarget.BackGround); ;
                        }
                        else
                        {
                            this._textBackPanel.Initialize(Brushes.Transparent, atlContent, ImageTarget.BackGround);

                        }

                        // The background stroke panel is always initialized from the text's
                        // Frame.Stroke, for both font kinds.
                        this._textBackStrokePanel.Initialize(atlContent, atlContent.Frame.Stroke, true, false, ImageTarget.Grid);

                        if (tmpText.Config.FontType != 1)
                        {
                            this._textStrokePanel.Initialize(atlContent, atlContent.Font.Stroke, true, false, ImageTarget.OutLine);
                            this._textShadowPanel.Initialize(atlContent.Shadow, atlContent);
                        }
                        else
                        {
                            // Any exception while preparing the neutral stroke and shadow values
                            // is caught and reported as a memory warning. The method then carries
                            // on with the remaining steps.
                            try
                            {

                                Pen pen = atlContent.Font.Stroke.Clone();
                                pen.Brush = Brushes.Transparent;
                                this._textStrokePanel.Initialize(atlContent, pen, true, false, ImageTarget.OutLine);

                                TextShadow shadow = new TextShadow();
                                this._textShadowPanel.Initialize(shadow, atlContent);
                            }
                            catch
                            {
                                MessageBox.Show("メモリ不足のため、正常動作ができません。",
                                            Application.ProductName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);

                            }
                        }

                        if (isLiteView)
                        {
                            this._blockPanel.LiteFixedView(true);
                        }

                        // setting is false exactly for FontType 1. In that case the three panels
                        // are disabled and their tabs removed, so an OTF text shows data, font,
                        // fill, background stroke and block tabs only.
                        bool setting;
                        setting = (tmpText.Config.FontType == 1) ? false : true;
                        this._textStrokePanel.Enabled = setting;
                        this._textBackPanel.Enabled = setting;
                        this._textShadowPanel.Enabled = setting;
                        if (setting == false)
                        {
                            this.tabControl1.TabPages.Remove(this.textShadowPage);
                            this.tabControl1.TabPages.Remove(this.textBackPage);
                            this.tabControl1.TabPages.Remove(this.textStrokePage);
                        }
                        break;

                    case FrameTypes.Image:
                        this.InitializeImagePage();
                        // The image layout is data, attributes, stroke and block pages. As in the
                        // text case, the panels below are initialized even when the tabs are kept.
                        if (!imageTabsShown)
                        {
                            this.tabControl1.TabPages.Clear();

                            this.tabControl1.TabPages.Add(this.imagePage);
                            this.tabControl1.TabPages.Add(this.imageAttributesPage);
                            this.tabControl1.TabPages.Add(this.imageStrokePage);
                            this.tabControl1.TabPages.Add(this.blockPage);
                        }
                        // Only the attributes panel receives Editables. The stroke panel is
                        // initialized from the image's Attributes.Stroke.
                        FieldImage atlImage = this._parts.InternalParts as FieldImage;

                        this._imagePanel.partsEditables = _parts.Editables;
                        this._imagePanel.Initialize(atlImage);
                        this._imageStrokePanel.Initialize(atlImage, atlImage.Attributes.Stroke, true, false);
                        break;

                    case FrameTypes.Barcode:
                        {
                            // The standard barcode panels go onto the shared pages, and the first
                            // tab's caption comes from application settings.
                            if (!barcodeTabsShown)
                            {
                                this.barcodePage.Controls.Clear();
                                this.barcodePage.Controls.Add(this._barcodeCommonPanel);
                                this.barcodeSettingsPage.Controls.Clear();
                                this.barcodeSettingsPage.Controls.Add(this._barcodeSettingsPanel);
                                this.tabControl1.TabPages.Clear();
                                this.tabControl1.TabPages.Add(this.barcodePage);
                                this.tabControl1.TabPages.Add(this.barcodeSettingsPage);
                                this.tabControl1.TabPages.Add(this.blockPage);
                                this.tabControl1.TabPages[0].Text = Settings.Default.Barcode1_PageTitle;
                            }
                            FieldBarcode atlBarcode = this._parts.InternalParts as FieldBarcode;

                            // ColumnNames is handed over here. The standard common panel does not
                            // receive OneLineData, unlike the CFT and Ad common panels.
                            this._barcodeCommonPanel.Initialize(this._parts, this.ColumnNames);
                            this._barcodeSettingsPanel.Initialize(atlBarcode);
                        }
                        break;

                    case FrameTypes.BarcodeCft:
                        {
                            if (!barcodeCftTabsShown)
                            {
                                this.tabControl1.TabPages.Clear();
                                this.barcodePage.Controls.Clear();
                                this.barcodePage.Controls.Add(this._barcodeCommonPanelCFT);
                                this.barcodeSettingsPage.Controls.Clear();
                                this.barcodeSettingsPage.Controls.Add(this._barcodeSettingsPanelCFT);

                                this.tabControl1.TabPages.Add(this.barcodePage);
                                this.tabControl1.TabPages.Add(this.barcodeSettingsPage);
                                this.tabControl1.TabPages.Add(this.blockPage);
                                this.tabControl1.TabPages[0].Text = Settings.Default.BarcodeCFT_PageTitle;
                            }
                            FieldBarcodeCft atlBarcodeCft = this._parts.InternalParts as FieldBarcodeCft;

                            // Editables goes to the CFT settings panel. OneLineData is set on the
                            // CFT common panel after its Initialize call.
                            this._barcodeSettingsPanelCFT.partsEditables = _parts.Editables;
                            this._barcodeCommonPanelCFT.Initialize(this._parts, this.ColumnNames);
                            this._barcodeSettingsPanelCFT.Initialize(atlBarcodeCft);
                            this._barcodeCommonPanelCFT.OneLineData = oneLineData;

                        }
                        break;

                    case FrameTypes.BarcodeAd:
                        {
                            if (!barcodeAdTabsShown)
                            {
                                this.tabControl1.TabPages.Clear();

                                this.barcodePage.Controls.Clear();
                                this.barcodePage.Controls.Add(this._barcodeAdCommonPanel);
                                this.barcodeSettingsPage.Controls.Clear();
                                this.barcodeSettingsPage.Controls.Add(this._barcodeAdSettingsPanel);

                                this.tabControl1.TabPages.Add(this.barcodePage);
                                this.tabControl1.TabPages.Add(this.barcodeSettingsPage);
                                this.tabControl1.TabPages.Add(this.blockPage);

                                this.tabControl1.TabPages[0].Text = Settings.Default.BarcodeQR_PageTitle;
                            }
                            FieldBarcodeAd atlBarcodeAd = this._parts.InternalParts as FieldBarcodeAd;

                            // The data page caption depends on the code type. The two RSS code
                            // types get one caption, and other types get one chosen by product
                            // type. This runs on every call, so it overrides the settings caption
                            // set during a rebuild.
                            if (atlBarcodeAd.CodeType == QRMAKERADLib.enumCodeType.enumRSS14 ||
                                atlBarcodeAd.CodeType == QRMAKERADLib.enumCodeType.enumRSSSTACKED)
                            {
                                this.barcodePage.Text = "GS1データバー";
                            }
                            else
                            {
                                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                                {
                                    this.barcodePage.Text = "QRコード";
                                }
                                else
                                {
                                    this.barcodePage.Text = "二次元コード";
                                }
                            }

                            // For the Ad family, both Editables and OneLineData go to the common
                            // panel. The settings panel is initialized from the FieldBarcodeAd
                            // alone.
                            this._barcodeAdCommonPanel.partsEditables = _parts.Editables;
                            this._barcodeAdCommonPanel.Initialize(this._parts, this.ColumnNames);
                            this._barcodeAdCommonPanel.OneLineData = oneLineData;
                            this._barcodeAdSettingsPanel.Initialize(atlBarcodeAd);
                        }
                        break;
                    default:
                        // Any FrameType not handled above ends here.
                        throw new NotSupportedException();
                }
                // Lite product: every tab after the first is disabled, both insertion lists are
                // disabled, and for text frames the text box follows the field's BLiteEditable
                // flag.
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    for (int i = 0; i < this.tabControl1.TabPages.Count; i++)
                    {
                        if (i != 0)
                        {
                            this.tabControl1.TabPages[i].Enabled = false;
                        }
                    }

                    this.imageInsertionListBox.Enabled = false;
                    this.insertionListBox.Enabled = false;
                    if (this._parts != null)
                    {
                        DataFrame dataFrames = _parts;
                        if (dataFrames.FrameType == FrameTypes.Text)
                        {
                            FieldText fieldText = dataFrames.InternalParts as FieldText;
                            // In the lite product, only this flag decides whether the text box
                            // accepts input. Its Enabled state is not touched for non-text frames.
                            this.textBox1.Enabled = fieldText.BLiteEditable;
                        }
                    }
                }
                else
                {
                    // Full product: every tab except the last is disabled when Editables is
                    // FormFix and enabled otherwise. In each layout built above the last tab is
                    // blockPage, so the block page keeps its state. For example, the image layout
                    // has four tabs, so indexes 0 to 2 are set and blockPage at index 3 is
                    // untouched.
                    for (int i = 0; i < this.tabControl1.TabPages.Count - 1; i++)
                    {
                        this.tabControl1.TabPages[i].Enabled = (this._parts.Editables != PartsEditable.FormFix);
                    }

                    // For text with the standard font, the font panel refreshes its own control
                    // state after the tab enablement has been applied.
                    if (this._parts.FrameType == FrameTypes.Text &&
                        (this._parts.InternalParts as FieldText).Config.FontType != 1)
                    {
                        this._textFontPanel.UpdateControlState();
                    }
                }
            }

            this._initializing = false;
        }

        /// <summary>
        /// Replaces the six colour-based text and image panels with new ones, subscribing their
        /// Changed events again and docking each into its old page. Control.Dispose removes the old
        /// panel from its page, so each page again holds a single panel. The font, OTF, image
        /// attribute, barcode and block panels are kept. The new panels are bound to the part only
        /// when InitializeProperty next calls their Initialize methods.
        /// </summary>
        public void SetDefault()
        {
            System.Drawing.Color[] colorArray = PropertyManager.System_Drawing_Color_Array;

            this._textFillPanel.Dispose();
            this._textFillPanel = new FillPanel(colorArray);
            this._textFillPanel.Changed += new EventHandler(this._fillPanel_Changed);
            this.textFillPage.Controls.Add(this._textFillPanel);
            this._textFillPanel.Dock = DockStyle.Fill;
            this._textFillPanel.BackColor = PropertyManager.PanelBackColor;


            this._textBackPanel.Dispose();
            this._textBackPanel = new FillPanel(colorArray, FILLPANELPARENT.PANEL_TEXT_BACK);
            this._textBackPanel.Changed += new EventHandler(this._backPanel_Changed);
            this.textBackPage.Controls.Add(this._textBackPanel);
            this._textBackPanel.Dock = DockStyle.Fill;
            this._textBackPanel.BackColor = PropertyManager.PanelBackColor;

            this._textBackStrokePanel.Dispose();
            this._textBackStrokePanel = new StrokePanel(colorArray);
            this.textBackStrokePage.Controls.Add(this._textBackStrokePanel);
            this._textBackStrokePanel.Dock = DockStyle.Fill;
            this._textBackStrokePanel.BackColor = PropertyManager.PanelBackColor;

            this._textStrokePanel.Dispose();
            this._textStrokePanel = new StrokePanel(colorArray);
            this.textStrokePage.Controls.Add(this._textStrokePanel);
            this._textStrokePanel.Dock = DockStyle.Fill;
            this._textStrokePanel.BackColor = PropertyManager.PanelBackColor;

            this._textShadowPanel.Dispose();
            this._textShadowPanel = new ShadowPanel(colorArray);
            this.textShadowPage.Controls.Add(this._textShadowPanel);
            this._textShadowPanel.Dock = DockStyle.Fill;
            this._textShadowPanel.BackColor = PropertyManager.PanelBackColor;


            this._imageStrokePanel.Dispose();
            this._imageStrokePanel = new StrokePanel(colorArray);
            this.imageStrokePage.Controls.Add(this._imageStrokePanel);
            this._imageStrokePanel.Dock = DockStyle.Fill;
            this._imageStrokePanel.BackColor = PropertyManager.PanelBackColor;
        }

        /// <summary>
        /// Asks the panels of the current frame type to reset their brushes. Barcode frames need
        /// nothing, and text resets its fill and background panels. Image resets only its stroke
        /// panel. A null part does nothing, and any other frame type throws NotSupportedException.
        /// </summary>
        public void ResetBrush()
        {
            if (this._parts != null)
            {
                switch (this._parts.FrameType)
                {

                    case FrameTypes.Barcode:
                    case FrameTypes.BarcodeCft:
                    case FrameTypes.BarcodeAd:
                        break;
                    case FrameTypes.Text:

                        this._textFillPanel.ResetBrush();
                        this._textBackPanel.ResetBrush();
                        break;

                    case FrameTypes.Image:

                        this._imageStrokePanel.ResetBrush();
                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
        }
        #endregion （2-4）プロパティ画面初期化処理

        #region （2-4）テキストページプロパティ設定

        /// <summary>
        /// Loads the text data page from the FieldText. It copies the field names and data for the
        /// wizard, refreshes the column list, checks the radio button for DataType, and fills the
        /// text box with FixText or MacroText or selects the inserted column. It finishes by
        /// showing the matching group through MaskCtrlTextPage.
        /// </summary>
        private void InitializeTextPage()//プロパティ。テキストページに、表示
        {
            // When the shared bDoPropInit flag is off, nothing on the data page is refreshed,
            // MaskCtrlTextPage included, so the page keeps the previous part's state.
            if (!AppShareCommand.bDoPropInit)                  //2007.4.13 追加 Ver3.2.1.9
                return;

            FieldText fldText = this._parts.InternalParts as FieldText;
            this.FieldDatas = fldText.FieldDatas;
            this.FieldNames = fldText.FieldNames;

            // All three choices are cleared before one is checked. Because _initializing is set,
            // the resulting CheckedChanged events return without changing the part.
            this.radioButton1.Checked = false;
            this.macroRadioButton.Checked = false;
            this.inserteRadioButton.Checked = false;


            // The list is rebuilt only when its items differ from ColumnNames. The selection is
            // reset in either case, so a stale column is never shown selected.
            if (this.IsColumnsNameChanged(this.insertionListBox))
            {
                this.insertionListBox.Items.Clear();
                if (this.ColumnNames != null)
                {
                    this.insertionListBox.Items.AddRange(this.ColumnNames);
                }
            }
            this.insertionListBox.SelectedIndex = -1;

            // Fixed and macro texts load their own stored string into the shared text box. While
            // initializing, the TextChanged this raises does not start the commit timer.
            if (fldText.DataType == DataTypes.Fix)
            {
                this.radioButton1.Checked = true;
                this.textBox1.Text = fldText.FixText;
            }
            else if (fldText.DataType == DataTypes.Macro)
            {
                this.macroRadioButton.Checked = true;
                this.textBox1.Text = fldText.MacroText;
            }
            else
            {
                // Insertion mode also switches off FrameSizeToCharaSize on the field.
                this.inserteRadioButton.Checked = true;
                fldText.FrameSizeToCharaSize = false;
                if (this.ColumnNames != null)
                {
                    // List index = part ColumnIndex minus the table's first data column index. For
                    // example, ColumnIndex 5 with a first index of 3 selects item 2. An exception
                    // while computing is only written to the console and leaves columnIndex at 0.
                    int columnIndex = 0;
                    try
                    {
                        columnIndex = this._parts.ColumnIndex
                                - ConfigSettings.FrameTable.DataColumnFirstIndex;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("dataFrameProperty.Initialize() Error {0} ", ex.Message);

                    }
                    // Any column before the first data column maps to -1, which clears the list
                    // selection.
                    if (columnIndex < 0)
                    {
                        columnIndex = -1;
                    }
                    this.insertionListBox.SelectedIndex = columnIndex;
                }
            }

            this.MaskCtrlTextPage();
        }

        /// <summary>
        /// Fix and Macro both edit free text, so they share the text box group. Variable
        /// (insertion) shows the column list instead, and only Macro shows the wizard button.
        /// </summary>
        private void MaskCtrlTextPage()//Text制御
        {
            FieldText fText = this._parts.InternalParts as FieldText;
            bool fixMode = (fText.DataType == DataTypes.Fix || fText.DataType == DataTypes.Macro);

            this.groupBox3.Visible = fixMode;
            this.groupBox3.Enabled = fixMode;

            this.insertionGroupBox.Visible = !fixMode;
            this.insertionGroupBox.Enabled = !fixMode;

            if (fText.DataType == DataTypes.Macro)
            {
                this.btnWizard.Visible = true;
            }
            else
            {
                this.btnWizard.Visible = false;
            }
        }

        /// <summary>
        /// Compares the list items with ColumnNames position by position. A length difference or a
        /// null ColumnNames counts as changed. For example, items {'1: A', '2: B'} against {'1: A',
        /// '2: C'} stop at index 1 and return true, while identical arrays return false.
        /// </summary>
        private bool IsColumnsNameChanged(ListBox listBox)
        {
            bool isChanged = false;

            if (this.ColumnNames != null)
            {
                if (listBox.Items.Count == this.ColumnNames.Length)
                {
                    for (int i = 0; i < listBox.Items.Count; i++)
                    {
                        if ((string)listBox.Items[i] != this.ColumnNames[i])
                        {
                            isChanged = true;
                            break;
                        }
                    }
                }
                else
                {
                    isChanged = true;
                }
            }
            else
            {
                isChanged = true;
            }

            return isChanged;
        }

        /// <summary>
        /// Stores the chosen text column on the part. It acts only for insertionListBox with a
        /// selected item. The name is the text after the first ": ": '3: Price' gives index 1,
        /// length 8 - 3 = 5, and Substring(3, 5) = 'Price'.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing)
                return;

            if (sender == this.insertionListBox && this.insertionListBox.SelectedItem != null)
            {
                string insert = this.insertionListBox.SelectedItem.ToString();

                int index = insert.IndexOf(": ");
                int len = insert.Length - (index + 2);
                this._parts.ColumnName = insert.Substring(index + 2, len);
            }
        }

        #endregion （2-5）テキストページプロパティ設定

        #region （2-5）イベント発生処理

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the old and the new button, so
        /// each branch also requires Checked and only the newly chosen one acts. Each branch
        /// brackets its changes with BeginUpdate/EndUpdate(true), sets DataType, sets the part's
        /// Stroke (transparent for fixed text, the frame default pen otherwise) and re-initializes
        /// the shadow panel from the text's shadow.
        /// </summary>
        private void radioButtonText_CheckedChanged(object sender, EventArgs e)
        {
            if (this._initializing)
                return;

            FieldText tmpText = this._parts.InternalParts as FieldText;
            if (sender == this.radioButton1 && this.radioButton1.Checked)
            {
                this._parts.BeginUpdate();

                tmpText.DataType = DataTypes.Fix;
                // Loading FixText raises TextChanged, which restarts the commit timer. Its tick
                // writes the same text back into FixText, because DataType is already Fix by then.
                this.textBox1.Text = tmpText.FixText;

                ///2007.10.26 暫定ロジック 
                this._parts.Stroke = Pens.Transparent;
                TextBaseAtl text = this._parts.InternalParts as TextBaseAtl;
                this._textShadowPanel.Initialize(text.Shadow, text);

                this._parts.EndUpdate(true);
                //2007.10.26 暫定

            }
            else if (sender == this.macroRadioButton && this.macroRadioButton.Checked)
            {
                this._parts.BeginUpdate();

                tmpText.DataType = DataTypes.Macro;
                // Same sequence as the fixed branch: the macro text is loaded into the box and
                // later committed back into MacroText by the timer tick.
                this.textBox1.Text = tmpText.MacroText;

                //2007.10.26 暫定ロジック 枠線、影を
                this._parts.Stroke = ConfigSettings.FrameBase.DefaultPen;
                TextBaseAtl text = this._parts.InternalParts as TextBaseAtl;
                this._textShadowPanel.Initialize(text.Shadow, text);

                this._parts.EndUpdate(true);
                //2007.10.26 暫定
            }
            else if (sender == this.inserteRadioButton && this.inserteRadioButton.Checked)
            {
                this._parts.BeginUpdate();
                // Insertion mode leaves textBox1 as it is. MaskCtrlTextPage below hides it in
                // favour of the column list.
                tmpText.DataType = DataTypes.Variable;

                //2007.10.26 暫定ロジック 枠線、影を
                this._parts.Stroke = ConfigSettings.FrameBase.DefaultPen;
                TextBaseAtl text = this._parts.InternalParts as TextBaseAtl;
                this._textShadowPanel.Initialize(text.Shadow, text);

                this._parts.EndUpdate(true);
                //2007.10.26 暫定

            }

            // Runs for every call past the guard, including the unchecking half of a switch, so
            // the visible group always matches the current DataType.
            this.MaskCtrlTextPage();
        }

        /// <summary>
        /// Each edit only (re)starts the commit timer. The actual write to the field happens in
        /// inputDelay_TimerTick.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (this._initializing)
                return;

            // Stopping and then starting restarts the interval, so rapid typing keeps postponing
            // the commit until the timer gets to tick.
            if (!this._inputDelayTimer.Enabled)
            {
                this._inputDelayTimer.Start();
            }
            else
            {
                this._inputDelayTimer.Stop();
                this._inputDelayTimer.Start();
            }
        }
        /// <summary>
        /// Commits the text box into whichever text field matches DataType. In insertion mode
        /// nothing is written. The timer is stopped first, so each restart produces a single
        /// commit.
        /// </summary>
        private void inputDelay_TimerTick(object sender, EventArgs e)
        {
            this._inputDelayTimer.Stop();
            FieldText fText = this._parts.InternalParts as FieldText;
            if (fText.DataType == DataTypes.Fix)
            {
                fText.FixText = this.textBox1.Text;
            }
            else if (fText.DataType == DataTypes.Macro)
            {
                fText.MacroText = this.textBox1.Text;
            }
        }

        /// <summary>
        /// Releases the commit timer together with the control. A commit still pending at that
        /// moment is dropped.
        /// </summary>
        private void this_Disposed(object sender, EventArgs e)
        {
            this._inputDelayTimer.Stop();
            this._inputDelayTimer.Dispose();
        }

        /// <summary>
        /// Copies the fill panel's current Fill into the text's Font.Fill on every change the panel
        /// raises.
        /// </summary>
        private void _fillPanel_Changed(object sender, EventArgs e)
        {
            TextBaseAtl textBase = this._parts.InternalParts as TextBaseAtl;
            textBase.Font.Fill = this._textFillPanel.Fill;
        }

        /// <summary>
        /// Copies the background panel's Fill into the text frame's Fill, the counterpart of
        /// _fillPanel_Changed.
        /// </summary>
        private void _backPanel_Changed(object sender, EventArgs e)
        {
            TextBaseAtl textBase = this._parts.InternalParts as TextBaseAtl;
            textBase.Frame.Fill = this._textBackPanel.Fill;
        }

        /// <summary>
        ///  外部からテキストボックスにフォーカスを当てたい時に使用する。 2006.06.14
        /// </summary>
        public void SetTextCaret()
        {
            // The data tab is selected before focusing, so the text box is on a visible page. The
            // caret is then placed after the last character.
            this.tabControl1.SelectTab(this.textPage);
            this.textBox1.Focus();
            this.textBox1.SelectionStart = this.textBox1.Text.Length;
        }

        #endregion （2-7）イベント発生処理

        #region （2-6）イメージページプロパティ設定

        /// <summary>
        /// Image counterpart of InitializeTextPage. It checks the fixed or insertion radio button,
        /// refreshes and selects the column list, and shows the matching group through
        /// MaskCtrlImagePage. Unlike the text page, there is no bDoPropInit check.
        /// </summary>
        private void InitializeImagePage()
        {
            FieldImage fImage = this._parts.InternalParts as FieldImage;

            this.radioButton4.Checked = false;
            this.imageInsertionRadioButton.Checked = false;

            // Uses the same rebuild-if-changed rule as the text list, and the selection is reset
            // in either case.
            if (this.IsColumnsNameChanged(this.imageInsertionListBox))
            {
                this.imageInsertionListBox.Items.Clear();
                if (this.ColumnNames != null)
                {
                    this.imageInsertionListBox.Items.AddRange(this.ColumnNames);
                }
            }
            this.imageInsertionListBox.SelectedIndex = -1;

            if (fImage.DataType == DataTypes.Fix)
            {
                this.radioButton4.Checked = true;
            }
            else
            {
                this.imageInsertionRadioButton.Checked = true;
                if (this.ColumnNames != null)
                {
                    // Same ColumnIndex-to-list-index mapping as the text page, but without the
                    // try/catch. A negative result becomes -1 (no selection).
                    int columnIndex = this._parts.ColumnIndex
                            - ConfigSettings.FrameTable.DataColumnFirstIndex;
                    if (columnIndex < 0)
                    {
                        columnIndex = -1;
                    }

                    this.imageInsertionListBox.SelectedIndex = columnIndex;
                }
            }

            this.MaskCtrlImagePage();
        }

        /// <summary>
        /// Fixed images show the file group and the save button. The save button is disabled
        /// whenever the field holds a special image, even in fixed mode. Insertion mode shows only
        /// the column list.
        /// </summary>
        private void MaskCtrlImagePage()
        {
            FieldImage fImage = this._parts.InternalParts as FieldImage;

            bool fixMode = (fImage.DataType == DataTypes.Fix);

            this.groupBox5.Visible = fixMode;
            this.groupBox5.Enabled = fixMode;
            this.outputFileButton.Visible = fixMode;
            this.outputFileButton.Enabled = (fImage.SpecialImage == true) ? false : true;

            this.groupBox6.Visible = !fixMode;
            this.groupBox6.Enabled = !fixMode;
        }

        #endregion （2-9）イメージページプロパティ設定


        #region 2-10 イメージ処理共通

        /// <summary>
        /// Applies the image data kind chosen by the user, with the same both-buttons-fire rule as
        /// the text radio buttons. Each branch brackets its changes with
        /// BeginUpdate/EndUpdate(true) on the part and sets the part's Stroke to match the text
        /// behaviour (transparent for fixed, default pen for insertion).
        /// </summary>
        private void radioButtonImage_CheckedChanged(object sender, EventArgs e)
        {
            if (this._initializing)
                return;

            FieldImage fImage = this._parts.InternalParts as FieldImage;

            if (sender == this.radioButton4 && this.radioButton4.Checked)
            {
                this._parts.BeginUpdate();
                fImage.DataType = DataTypes.Fix;

                // For fixed mode, the image is restored in order of preference. First come the
                // cached fixed bytes in the thumbnail info, filled by the path overload of
                // SetImageData. Next comes the file at FixImagePath, and otherwise the source and
                // thumbnail data are cleared.
                ImageSourceParam iInfo = fImage.GetThumbInfo(ImageTarget.Image);

                if (iInfo.FixedImageData != null)
                {
                    DataFrameProperty.SetImageData(iInfo.FixedImageData, fImage);
                }
                else if (File.Exists(fImage.FixImagePath))
                {

                    // A file that Files.CheckSpecialFile recognises is read as a special file. Any
                    // other file is loaded into the image source directly.
                    if (Files.CheckSpecialFile(fImage.FixImagePath))
                    {
                        fImage.ReadSpecialFile(fImage.FixImagePath);
                    }
                    else
                    {
                        fImage.Source.Load(fImage.FixImagePath);
                    }
                }
                else
                {
                    // With neither cached bytes nor an existing file, both the source and the
                    // stored thumbnail info are emptied, so no stale image remains.
                    fImage.Source.Clear();

                    iInfo.DataClear();
                    fImage.ReplaceThumbInfo(iInfo);
                }

                ///2007.10.26 暫定ロジック 
                this._parts.Stroke = Pens.Transparent;
                this._parts.EndUpdate(true);
                //2007.10.26 暫定

            }
            else if (sender == this.imageInsertionRadioButton && this.imageInsertionRadioButton.Checked)
            {
                // The error flag is cleared first. The image data is then replaced by the part's
                // Text, and frame fitting is turned off.
                fImage.Error = false;                 //2007.11.5 add Ver3.2.2.17
                this._parts.BeginUpdate();
                fImage.DataType = DataTypes.Variable;

                fImage.Data = String.Empty;
                fImage.Data = this._parts.Text;
                fImage.FitFrame = FitFrameMode.off;

                ///2007.10.26 暫定ロジック 
                this._parts.Stroke = ConfigSettings.FrameBase.DefaultPen;


                // The list selection uses the same ColumnIndex mapping as InitializeImagePage,
                // with -1 for columns before the first data column.
                int columnIndex = this._parts.ColumnIndex
                        - ConfigSettings.FrameTable.DataColumnFirstIndex;
                if (columnIndex < 0)
                {
                    columnIndex = -1;
                }

                this.imageInsertionListBox.SelectedIndex = columnIndex;
                this.listBox_SelectedIndexChanged(this.imageInsertionListBox, null);

                this._parts.EndUpdate(true);
                //2007.10.26 暫定
            }

            // Runs after either branch, and after the unchecking half of a switch, so the visible
            // groups follow the current DataType.
            this.MaskCtrlImagePage();
        }

        /// <summary>
        /// Ver3.0 参照ボタン追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseButton_Click(object sender, EventArgs e)
        {
            // Lets the user pick an image file for a fixed image. It rejects unsupported file
            // types, loads the file through the path overload of SetImageData, stores the returned
            // path, and sets the field's error flag from whether the source holds data.
            if (this._initializing)
                return;

            try
            {
                string pathName = PropertyManager.OpenImageFileDialog(string.Empty);

                if (!String.IsNullOrEmpty(pathName))
                {
                    // A rejected file type returns before the wait cursor is set. The finally
                    // block still resets the cursor.
                    if (!AppShareCommand.Checkfiletype(pathName))
                    {
                        return;
                    }

                    FieldImage fImage = this._parts.InternalParts as FieldImage;

                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    // The path overload returns the path on success and an empty string when
                    // loading failed, so FixImagePath is cleared on failure.
                    pathName = DataFrameProperty
                            .SetImageData(pathName, fImage);

                    fImage.FixImagePath = pathName; //待ち受けイベント

                    // Error reflects whether the image source ended up with any bytes, independent
                    // of the returned path.
                    if (fImage.Source.Data != null && fImage.Source.Data.Length > 0)
                    {
                        fImage.Error = false;     //2007.11.5 add
                    }
                    else
                    {
                        fImage.Error = true;      //2007.11.5 add
                    }

                    this.MaskCtrlImagePage();
                }


            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

        }
        /// <summary>
        /// Loads image bytes into the field's current thumbnail info. The bytes are stored into it,
        /// a thumbnail is built, and the info is replaced only when that succeeds. The image stream
        /// is then set. If the source still has no data, the bytes are loaded directly from a
        /// memory stream, and a failure there shows a memory warning. The return value is always an
        /// empty string.
        /// </summary>
        private static string SetImageData(byte[] imageData, FieldImage fieldImage)
        {
            ImageSourceParam paramInfo = fieldImage.GetThumbInfo(ImageTarget.Image);
            AppShareCommand.SetImageData(paramInfo, imageData);
            if (ImageSourceOperator.CreateThumbnail(ref paramInfo))
            {
                fieldImage.ReplaceThumbInfo(paramInfo);
            }

            // SetImageStream runs whether or not the thumbnail was created, so it may work from
            // the info as it was before the call.
            AppShareCommand.SetImageStream(paramInfo, fieldImage);

            bool done = true;
            if (fieldImage.Source.Data == null || fieldImage.Source.Data.Length == 0)
            {
                done = fieldImage.Source.Load(new MemoryStream(imageData));
            }

            if (!done)
            {
                MessageBox.Show("メモリ不足のため、画像の読み込みに失敗しました。",
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

            }
            return string.Empty;
        }

        /// <summary>
        /// 参照ファイル対応
        /// ファイルから指定された位置へ画像の登録を行う。 2006-05-16
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="fieldImage"></param>
        private static string SetImageData(string pathName, FieldImage fieldImage)
        {
            // Path overload. It starts from a fresh ImageSourceParam aimed at the image target
            // rather than from the field's current info.
            ImageSourceParam paramInfo = new ImageSourceParam();
            paramInfo.Target = ImageTarget.Image;

            AppShareCommand.SetImageData(paramInfo, pathName);

            // After a successful thumbnail, the fixed image bytes are chosen in order: original
            // base image, application base image, then the raw file read again from disk. These
            // are the bytes the fixed radio button later reuses through FixedImageData.
            if (ImageSourceOperator.CreateThumbnail(ref paramInfo))
            {
                if (paramInfo.OrgBaseImage != null)
                {
                    paramInfo.FixedImageData = paramInfo.OrgBaseImage;
                }
                else if (paramInfo.AppBaseImage != null)
                {
                    paramInfo.FixedImageData = paramInfo.AppBaseImage;
                }
                else
                {
                    paramInfo.FixedImageData = File.ReadAllBytes(pathName);
                }
            }

            AppShareCommand.SetImageStream(paramInfo, fieldImage);

            // Unlike the byte overload, the new info replaces the field's thumbnail info even when
            // thumbnail creation failed.
            fieldImage.ReplaceThumbInfo(paramInfo);

            bool done = true;
            // Loading from the path is only a fallback for when SetImageStream left the source
            // empty. Its result decides whether the path is kept.
            if (fieldImage.Source.Data == null || fieldImage.Source.Data.Length == 0)
            {
                done = fieldImage.Source.Load(pathName);
            }

            if (!done)
            {
                MessageBox.Show("メモリ不足のため、画像の読み込みに失敗しました。",
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                // An empty return tells browseButton_Click to store no path.
                pathName = string.Empty;
            }

            return pathName;
        }




        /// <summary>
        /// Ver3.0E 参照ファイル対応
        ///  ファイルから指定された位置へ画像の登録を行う。
        ///  ただし、ファイル読み込みは、pathNameで行われ、DPから送られた画像は、
        ///  Bitmapで提供され、時間短縮が図られている。但し、ファイル未到達も存在する。
        /// </summary>
        /// <param name="pathName">ファイルパスとして即時利用している</param>
        /// <param name="bmpData">Bitmap画像を表現、nullがあるので注意</param>
        /// <param name="fieldImage">インスタンス</param>
        private bool SetImageData(string pathName, ref byte[] bmpData, FieldImage fieldImage)
        {
            // Overload that accepts a bitmap the caller may already have. It fills the field's
            // current thumbnail info with a format name taken from the extension table and with
            // the base images, then builds a thumbnail. The image source is loaded from thumbnail,
            // print or base bytes according to ImageSourceOperator.imageQuality, falling back to
            // the file path when the source stays empty. It returns the result of the last load
            // attempt.
            bool loaded = false;
            ImageSourceParam myInfo = fieldImage.GetThumbInfo(ImageTarget.Image);

            string codecFormatName = string.Empty;
            string pathExt = Path.GetExtension(pathName);
            // The table is keyed by the upper-cased extension including its dot. When the
            // extension is not found, TryGetValue sets codecFormatName to null rather than leaving
            // the empty string, and that null is what BmpConvertPossible receives below.
            if (AppShareCommand.fileTypeDic.TryGetValue(pathExt.ToUpper(), out codecFormatName))
            {
                myInfo.FileType = codecFormatName;
            }

            /// 参照ファイル取得
            Byte[] refImageData = null;
            // A read failure is swallowed. Only for WMF files does WMFImageOperation try to
            // produce the bytes and the bitmap; otherwise refImageData stays null.
            try
            {
                refImageData = File.ReadAllBytes(pathName);
            }
            catch
            {
                /// 画像読み込みエラー
                if (codecFormatName == "WMF")
                {
                    /// 3.3.3.8 32bitBMPにロード
                    /// ロードできない場合、CreateThumbnailでエラーが発生
                    /// 注意：強制終了へ回避不可能
                    ImageSourceOperator.WMFImageOperation(pathName, ref bmpData, ref myInfo, ref refImageData);
                }
            }

            bool cnv = ImageSourceOperator.BmpConvertPossible(codecFormatName);

            // With no bitmap from the caller, convertible formats keep the file bytes as the
            // original and the converted bitmap as the application image; a failed conversion
            // leaves bmpData null. Other formats use the file bytes as the application image and
            // drop the original. With a caller bitmap, only non-convertible formats drop the
            // original, and bmpData itself is not stored into myInfo.
            if (bmpData == null)
            {
                //WMF：==>32BitBMP
                //GIF：==>32BitBMP
                if (cnv)
                {
                    /// 参照イメージ数に配置
                    try
                    {
                        bmpData = ImageSourceOperator.BmpConverter(refImageData);
                    }
                    catch (ImageOperationException)
                    {
                    }

                    myInfo.OrgBaseImage = refImageData;
                    myInfo.AppBaseImage = bmpData;
                }
                else
                {
                    myInfo.AppBaseImage = refImageData;
                    myInfo.OrgBaseImage = null;
                }
            }
            else
            {
                /// ロード済み情報を優先
                if (!cnv)
                {
                    /// 入力ファイルURLにより、更新する
                    myInfo.OrgBaseImage = null;
                }
            }

            // The info replaces the field's thumbnail info only when thumbnail creation succeeds.
            // Otherwise the field keeps its previous info.
            if (ImageSourceOperator.CreateThumbnail(ref myInfo))
            {
                fieldImage.ReplaceThumbInfo(myInfo);
            }

            // ms is closed in the finally whether or not loading succeeded. Errors while choosing
            // or loading the stream are swallowed, which leaves the path fallback below.
            Stream ms = null;
            try
            {
                try
                {
                    /// サムネイルは、非表示（保存済み）
                    /// 
                    /// JIS S 0061は、ここをダミーへ差し替えることで実現
                    /// ここではもう、イメージが必要
                    /// 印刷イメージがあればそれを読む
                    /// なければ参照元を読む
                    if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
                    {
                        if (myInfo.ThumbImage != null && myInfo.ThumbImage.Length > 0)
                        {
                            // Low quality loads from the thumbnail, Default from the print image,
                            // and any other quality from the application base image. A missing or
                            // empty array leaves ms null, so nothing is loaded from a stream.
                            ms = new MemoryStream(myInfo.ThumbImage);
                        }
                    }
                    else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
                    {
                        if (myInfo.PrintImage != null && myInfo.PrintImage.Length > 0)
                        {
                            ms = new MemoryStream(myInfo.PrintImage);
                        }
                    }
                    else
                    {
                        if (myInfo.AppBaseImage != null && myInfo.AppBaseImage.Length > 0)
                        {
                            ms = new MemoryStream(myInfo.AppBaseImage);
                        }
                    }
                }
                catch
                {
                    /// Thumbnail失敗時
                    /// また、印刷イメージからの描画に失敗
                    /// 結局、画像を描画することができないから空欄に
                }
                if (ms != null)
                {
                    try
                    {
                        loaded = fieldImage.Source.Load(ms);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                }
            }

            // The file path is loaded whenever the stream step left the source empty, and loaded
            // then reflects this last attempt.
            if (fieldImage.Source.Data == null || fieldImage.Source.Data.Length == 0)
            {
                loaded = fieldImage.Source.Load(pathName);
            }

            return loaded; /// 読み込み最終
        }

        /// <summary>
        /// Image counterpart of listBox_SelectedIndexChanged. The column name after ": " is stored
        /// both in the FieldImage's ImageColumns and in the part's ColumnName. For example, '2:
        /// Photo' gives index 1, length 8 - 3 = 5, and 'Photo'.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing)
                return;

            if (sender == this.imageInsertionListBox)
            {
                string insert = this.imageInsertionListBox.SelectedItem.ToString();

                int index = insert.IndexOf(": ");
                int len = insert.Length - (index + 2);
                string columnsName = insert.Substring(index + 2, len);

                DataFrame atlFrame = this._parts;
                if (atlFrame != null)
                {
                    if (atlFrame.InternalParts is FieldImage)
                    {
                        (atlFrame.InternalParts as FieldImage).ImageColumns = columnsName;
                    }
                }
                // ColumnName is set on the part even when InternalParts is not a FieldImage. Only
                // ImageColumns depends on the type check above.
                this._parts.ColumnName = columnsName;
            }
        }
        #endregion 2-10 イメージ処理共通

        #region 2-11 バーコードページプロパティ設定
        private void InitializeBarcodePage()
        {

        }



        /// <summary>
        /// 外部からテキストボックスにフォーカスを当てたい時に使用する。
        /// </summary>
        public void SetBarCodeCftCaret()
        {
            // Selects the shared barcode page first so the panel on it is visible, then lets the
            // CFT common panel place its own caret. That panel sits on barcodePage only while
            // InitializeProperty has built the CFT layout.
            this.tabControl1.SelectTab(this.barcodePage);
            this._barcodeCommonPanelCFT.SetCaret();
        }

        /// <summary>
        /// 外部からテキストボックスにフォーカスを当てたい時に使用する。
        /// </summary>
        public void SetBarCodeAdCaret()
        {
            // Ad counterpart of SetBarCodeCftCaret. The Ad common panel is on barcodePage only in
            // the Ad layout.
            this.tabControl1.SelectTab(this.barcodePage);
            this._barcodeAdCommonPanel.SetCaret();
        }

        #endregion 2-11 バーコードページプロパティ設定

        /// <summary>
        /// Opens the macro wizard seeded with the column names, the one-line data, the current text
        /// box content, and the field names and data from InitializeTextPage.
        /// </summary>
        private void btnWizard_Click(object sender, EventArgs e)
        {
            Dialogs.MacroWizardDialog wizardDlg = new Dialogs.MacroWizardDialog();
            wizardDlg.ColumnNames = this.ColumnNames;
            wizardDlg.OneLineData = this.OneLineData;
            wizardDlg.MacroExpression = this.textBox1.Text;
            wizardDlg.FieldNames = this.FieldNames;
            wizardDlg.FieldDatas = this.FieldDatas;

            if (wizardDlg.ShowDialog() == DialogResult.OK)
            {
                // Writing the result into textBox1 raises TextChanged, so the new expression
                // reaches MacroText through the commit timer rather than directly.
                this.textBox1.Text = wizardDlg.MacroExpression;
            }
        }

        /// <param name="state"></param>
        internal void SetLiteView(bool state)
        {
            // Enables or disables the data kind choice on the text page together with the block
            // panel's target group, using the single state for both.
            this.dataKindGroupBox.Enabled = state;

            this._blockPanel.TagretGroupEnable(state);
        }
        /// <summary>
        /// Loads a special (LDT) file into a fixed image. Names that do not end in LDT are refused
        /// before anything is read. A failed read shows a memory warning and clears the stored
        /// path. The error flag follows whether the source holds data, as in browseButton_Click.
        /// </summary>
        private void specialFileOpenButton_Click(object sender, EventArgs e)
        {
            if (this._initializing)
                return;

            try
            {

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                string pathName = PropertyManager.OpenSpecialImageFileDialog();
                if (!String.IsNullOrEmpty(pathName))
                {
                    //指定されたファイルがLDT((Label Documents Template)を含まないファイルかをチェック
                    if (!CheckLDTfile(pathName))
                    {
                        // The return inside try still passes through the finally, so the cursor is
                        // reset to the default.
                        MessageBox.Show("指定されたファイルは専用ファイルとして開くことができません。", Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    FieldImage fImage = this._parts.InternalParts as FieldImage;
                    // The cursor saved here is the wait cursor already set above, so restoring it
                    // keeps the wait cursor until the finally block sets the default.
                    Cursor saveCursor = Cursor.Current;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    bool loaded = fImage.ReadSpecialFile(pathName);
                    System.Windows.Forms.Cursor.Current = saveCursor;

                    if (!loaded)
                    {
                        MessageBox.Show("メモリ不足のため、画像の読み込みに失敗しました。",
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        // Clearing pathName makes the next line store an empty FixImagePath, the
                        // same convention the path overload of SetImageData uses on failure.
                        pathName = string.Empty;
                    }

                    fImage.FixImagePath = pathName; //待ち受けイベント

                    if (fImage.Source.Data != null && fImage.Source.Data.Length > 0)
                    {
                        fImage.Error = false;
                    }
                    else
                    {
                        fImage.Error = true;
                    }
                    this.MaskCtrlImagePage();

                }


            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Accepts a path whose file name, upper-cased, ends in the three characters LDT. An empty
        /// file name returns false, for example a null or empty path or one ending in a directory
        /// separator. For example, 'label.ldt' becomes 'LABEL.LDT', whose last three characters
        /// match.
        /// </summary>
        public bool CheckLDTfile(string filePath)
        {
            string strExt = "LDT";
            string extName;
            extName = System.IO.Path.GetFileName(filePath);
            if (string.IsNullOrEmpty(extName))
            {
                return false;
            }
            extName = extName.ToUpper();
            if (strExt == extName.Substring(extName.Length - strExt.Length, strExt.Length))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves the fixed image's application base bytes to a file the user chooses. Cancelling
        /// the dialog returns before the wait cursor is set. A conversion failure or a missing base
        /// image shows a warning and returns. Otherwise the encoder settings come from
        /// ImageSourceOperator and the bitmap is saved. Every exit after the dialog passes through
        /// the outer finally, which disposes the converted image and resets the cursor.
        /// </summary>
        private void outputFileButton_Click(object sender, EventArgs e)
        {
            string saveFileName = String.Empty;
            SaveFileDialog saveDialog = new SaveFileDialog();
            FieldImage cImage = null;
            System.Drawing.Image image = null;
            System.Drawing.ImageConverter ic = null;

            // The dialog offers only BMP, but GetImageCodecInfo below picks the codec from the
            // chosen file name.
            saveDialog.Filter = "ビットマップ形式(*.BMP)|*.BMP";

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                saveFileName = saveDialog.FileName;
            }
            else
            {
                return;
            }

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                cImage = this._parts.InternalParts as FieldImage;
                ic = new System.Drawing.ImageConverter();

                try
                {
                    // Only AppBaseImage is converted. The thumbnail, print and original images are
                    // not used for saving.
                    ImageSourceParam myInfo = cImage.GetThumbInfo(ImageTarget.Image);
                    if (myInfo.AppBaseImage != null && myInfo.AppBaseImage.Length > 0)
                    {
                        image = (System.Drawing.Image)ic.ConvertFrom(myInfo.AppBaseImage);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("イメージ変換に失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CreateDebug.WriteLine(TraceLevel.Error
                    , "DataFrameProperty::image.Convert() Error!!! {0}", ex.Message);
                    return;
                }

                // image stays null when AppBaseImage is missing or empty, which is reported as a
                // generation failure.
                if (image == null)
                {
                    MessageBox.Show("画像の生成に失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CreateDebug.WriteLine(TraceLevel.Error
                    , "DataFrameProperty::bmp.Save() Error!!! {0}", "image is null!!!");
                    return;
                }

                System.Drawing.Bitmap bitmap; ImageCodecInfo imageCodecInfo; EncoderParameters ep;
                // GetImageEncParam supplies the bitmap and encoder parameters used for the save.
                // Both are disposed in the inner finally after the save attempt, whether it
                // succeeded or not.
                ImageSourceOperator.GetImageEncParam(image, out bitmap, out imageCodecInfo, out ep);
                imageCodecInfo = ImageSourceOperator.GetImageCodecInfo(saveFileName, imageCodecInfo);
                try
                {
                    // A save failure is reported and logged here. The method then returns normally
                    // through the outer finally, which disposes image.
                    bitmap.Save(saveFileName, imageCodecInfo, ep);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("画像の保存に失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CreateDebug.WriteLine(TraceLevel.Error
                    , "DataFrameProperty::bmp.Save() Error!!! {0}", ex.Message);
                }
                finally
                {
                    bitmap.Dispose();
                    ep.Dispose();
                }

                return;
            }
            catch (Exception ex)
            {
                // Any other exception in the steps above is reported as an unexpected error and
                // logged, and the outer finally still disposes the image and resets the cursor.
                MessageBox.Show("予期せぬエラーが発生しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CreateDebug.WriteLine(TraceLevel.Error
                    , "DataFrameProperty::outputFileButton_Click() Error!!! {0}", ex.Message);
                return;
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                }

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

        }

        #endregion （2） 処理手順
    }
}
