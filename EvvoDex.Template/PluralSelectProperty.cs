/*
 * Applies one font, text-color, stroke or background-fill change to every part of a multi-part
 * selection at once, using sub-panels placed on tab pages. In the full product the constructor
 * builds four editing panels and subscribes to their change events. In the lite product type only
 * a plain panel on the first tab remains, and nothing is wired. InitializeProperty must run with
 * the selection and a ToolManager before any change has an effect: it keeps the live collection
 * for editing, and it gives the panels flattened clones from which to read current values and
 * decide which tabs are enabled. Each change handler then walks the live selection, descending
 * into groups, and writes the panel's value into every part that can take it, with undo recording
 * off and updates held open on the first part.
 */
using EvvoDex.Template.Tools;
using EvvoDex.Template.Common;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// 複数選択用のプロパティパネルクラス。
    /// MultiFontPanelOtfMultiFillPanelSetting　等のパネルをタブページに貼り付けて設定。
    /// </summary>
    public class PluralSelectProperty : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// フォントパネル
        /// </summary>
        private MultiFontPanelOtf _MulfontPanel = null;
        /// <summary>
        /// 文字塗り潰しパネル
        /// </summary>
        private MultiFillPanel _MultextFillPanel = null;
        /// <summary>
        /// 文字線パネル
        /// </summary>
        private MultiStrokePanel _MulstrokePanel = null;
        /// <summary>
        /// 背景塗り潰し
        /// </summary>
        private MultiFillPanel _MulBackfillPanel = null;
        /// <summary>
        /// 編集対象部品の集合
        /// </summary>
        private EvvoDex.Core.Parts.PartsCollection _modiCollection = null;
        /// <summary>
        /// 切り替え時には以前の設定値を保持する
        /// </summary>
        private EvvoDex.Core.Common.Brush _Textfill = null;
        /// <summary>
        /// 切り替え時には以前の設定値を保持する
        /// </summary>
        private EvvoDex.Core.Common.Brush _Backfill = null;

        /// <summary>
        /// Set together with _modiCollection in InitializeProperty. The handlers reach it only
        /// after their null check on that collection, and they switch its DoUndo off and back on
        /// around each batch of edits.
        /// </summary>
        private ToolManager toolmanager = null;

        /// <summary>
        /// Created only for the lite product type, where it takes the place of the font panel on
        /// the single remaining tab.
        /// </summary>
        private PluralSelectPanel _pluralSelectPanel = null;

        #endregion

        /// <summary>
        /// コントローラが変化したときに識別するための列挙
        /// </summary>
        public enum ControllerChanged
        {
            FONF_CHANGE,        //フォントが変更された
            CONFIG_CHANGED,     //フォントConfig情報が変更された
            TEMP_STROK,         //文字線設定が変更された
            TEMP_FILL,          //背景塗りつぶし設定が変更された
        }

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PluralSelectProperty(OtfSup otfSup)
        {
            //プロパティパネルの初期化処理
            InitializeComponent();
            //2次元のみの場合
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                //文字色タブ、文字線タブ、背景・図形タブを削除する
                this.tabControl1.TabPages.Remove(this.fontColor);
                this.tabControl1.TabPages.Remove(this.strokePage);
                this.tabControl1.TabPages.Remove(this.fillpage);
                //フォントタブのタイトルを変更
                this.tabControl1.TabPages[0].Text = "複数選択";
                // After the other three pages are removed, fontPage is the only page left, so
                // index 0 renamed above is that page. None of the four editing panels exist in
                // this mode, and InitializeProperty does nothing for it.
                _pluralSelectPanel =  new PluralSelectPanel();
                this.fontPage.Controls.Add(_pluralSelectPanel);
                _pluralSelectPanel.Dock = DockStyle.Fill;
                _pluralSelectPanel.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                // One color array is handed to the text-color, stroke and background panels, so
                // all three are built from the same colors.
                System.Drawing.Color[] defSelColor = PropertyManager.System_Drawing_Color_Array;
                //フォントパネルの初期化処理
                _MulfontPanel = new MultiFontPanelOtf(otfSup);
                this.fontPage.Controls.Add(_MulfontPanel);
                // The font panel reports two groups of change: style toggles arrive through
                // ConfigChanged, and name or size changes through FontSizeChanged. Each handler
                // learns the exact change from the sender.
                _MulfontPanel.ConfigChanged += new EventHandler(FontConfig_Changed);
                _MulfontPanel.FontSizeChanged += new EventHandler(FontSize_Changed);
                _MulfontPanel.Dock = DockStyle.Fill;
                _MulfontPanel.BackColor = System.Drawing.Color.Transparent;

                //文字色パネルの初期化処理
                _MultextFillPanel = new MultiFillPanel(defSelColor,FILLPANELPARENT.PANEL_TEXT_FACE);
                _MultextFillPanel.Changed += new EventHandler(TextfillPanel_Changed);
                this.fontColor.Controls.Add(_MultextFillPanel);
                _MultextFillPanel.Dock = DockStyle.Fill;
                _MultextFillPanel.BackColor = PropertyManager.PanelBackColor;
                //２次元だけの場合は文字色は使用不可
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    _MultextFillPanel.Enabled = false;
                }

                //文字線パネルの初期化処理
                _MulstrokePanel = new MultiStrokePanel(defSelColor);
                // StrokePanel_Changed reads the new values from the panel's _stroke field rather
                // than from the event, so that field must already hold them when Changed is
                // raised.
                _MulstrokePanel.Changed += new EventHandler(StrokePanel_Changed);
                this.strokePage.Controls.Add(_MulstrokePanel);
                _MulstrokePanel.Dock = DockStyle.Fill;
                _MulstrokePanel.BackColor = PropertyManager.PanelBackColor;

                //背景パネルの初期化処理
                _MulBackfillPanel = new MultiFillPanel(defSelColor, FILLPANELPARENT.PANEL_TEXT_BACK);
                _MulBackfillPanel.Changed += new EventHandler(BackfillPanel_Changed);
                this.fillpage.Controls.Add(_MulBackfillPanel);
                _MulBackfillPanel.Dock = DockStyle.Fill;
                _MulBackfillPanel.BackColor = PropertyManager.PanelBackColor;
                //２次元だけの場合は背景は使用不可
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    _MulBackfillPanel.Enabled = false;
                }
            }

            //新しく選択できるようになったのでゆったり配置
            this.tabControl1.SizeMode = TabSizeMode.FillToRight;
        }
        #endregion

        #region パネルの初期化処理

        /// <summary>
        /// 編集対象部品の集合を渡し、更新する。
        /// </summary>
        /// <param name="partsCollection"></param>
        public void InitializeProperty(EvvoDex.Core.Parts.PartsCollection partsCollection, ToolManager manager)
        {
            //編集可能があるもののみを抜き出して、新たにコレクションを作る
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // The manager and the caller's collection are stored as given, not copied. Every
                // later change handler writes into these live parts.
                toolmanager = manager;

                PartsCollection modifyCollection = partsCollection;
                this._modiCollection = modifyCollection;

                // The panels only receive clones, in a flat list with group nesting removed, so
                // they see leaf parts only and reading their values touches copies.
                PartsCollection selectedHomePartsCollection = new PartsCollection();    //グループを飛ばしてデータ化したもの

                //部品ごとにprtsCollectionに振り分ける。グループ情報を展開する。
                BreakdownGroupParts(modifyCollection, selectedHomePartsCollection);
                //それぞれのパネルの初期化
                TabInitilizePartsCheck(selectedHomePartsCollection);
            }
        }

        /// <summary>
        /// Takes only top-level parts that are selected and editable. A group that passes is
        /// expanded recursively and every leaf inside it is cloned, without checking the inner
        /// parts' own Selected or Editables. Example: a selected group holding a line and a nested
        /// group with a rectangle yields two clones, the line and the rectangle.
        /// </summary>
        private void BreakdownGroupParts(PartsCollection OldCollection, PartsCollection NewCollection)
        {
            foreach (PartsBase parts in OldCollection)
            {
                if(parts.Selected == true && parts.Editables != Editables.None)
                {
                    if (parts is GroupBase)
                    {
                        GroupInnerPartsDisposed(parts, NewCollection);
                    }
                    else
                    {
                        PartsDisposed(parts, NewCollection);
                    }
                }
            }
        }

        private void PartsDisposed(PartsBase parts, PartsCollection NewCollection)
        {
            //オブジェクトをコピーしてから追加することで、設計ツールにおいて行われた「修正→戻る」が起こらなくなる
            PartsBase workParts = parts.Clone();
            // Forced to true so that leaves taken from inside a group carry the selected flag just
            // as top-level parts do.
            workParts.Selected = true;
            NewCollection.Add(workParts);
        }

        private void GroupInnerPartsDisposed(PartsBase parts, PartsCollection NewCollection)
        {
            // Recursion stops at non-group parts, so nesting of any depth is flattened in list
            // order.
            foreach (PartsBase insideparts in ((GroupBase)parts).PartsList)
            {
                if (insideparts is GroupBase)
                {
                    GroupInnerPartsDisposed(insideparts, NewCollection);
                }
                else
                {
                    PartsDisposed(insideparts, NewCollection);
                }
            }
        }

        private void TabInitilizePartsCheck(PartsCollection partsCollection)
        {
            // Four flags, all starting false, indexed 0 font, 1 text color, 2 stroke, 3 background
            // fill. InitializePartsCheck fills them and InitializeTabSetting then reads them, so
            // the two calls below must stay in this order.
            System.Collections.Generic.List<bool> check = new System.Collections.Generic.List<bool>();
            for (int i = 0; i < 4; i++)
            {
                check.Add(false);
            }

            InitializePartsCheck(partsCollection, check);
            InitializeTabSetting(partsCollection, check);
        }

        /// <summary>
        /// それぞれのタブの初期化処理
        /// </summary>
        /// <param name="partsCollection"></param>
        /// <param name="check"></param>
        private void InitializeTabSetting(PartsCollection partsCollection, System.Collections.Generic.List<bool> check)
        {
            // An enabled panel gets the clone list to show current values. A disabled one is first
            // reset with the parameterless Initialize and then greyed out.
            if (check[0])
            {
                this._MulfontPanel.Enabled = true;
                this._MulfontPanel.Initialize(partsCollection, this.toolmanager);
            }
            else
            {
                this._MulfontPanel.Initialize();
                this._MulfontPanel.Enabled = false;
            }

            if (check[1])
            {
                this._MultextFillPanel.Enabled = true;
                this._MultextFillPanel.Initialize(partsCollection, ImageTarget.FontColor);
            }
            else
            {
                this._MultextFillPanel.Initialize();
                this._MultextFillPanel.Enabled = false;
            }

            if (check[2])
            {
                this._MulstrokePanel.Enabled = true;
                this._MulstrokePanel.Initialize(partsCollection, false);
            }
            else
            {
                // The stroke panel is only disabled here; no reset call is made for it.
                this._MulstrokePanel.Enabled = false;
            }

            if (check[3])
            {
                this._MulBackfillPanel.Enabled = true;
                this._MulBackfillPanel.Initialize(partsCollection, ImageTarget.BackGround);
            }
            else
            {
                this._MulBackfillPanel.Initialize();
                this._MulBackfillPanel.Enabled = false;
            }

        }


        /// <summary>
        /// 選択された部品をそれぞれ精査し、編集可能な部品がどれかリストにする
        /// </summary>
        /// <param name="partsCollection">編集可能な部品のみのコレクション</param>
        /// <returns></returns>
        private void InitializePartsCheck(PartsCollection partsCollection, System.Collections.Generic.List<bool> check)
        {
            // A null collection leaves every flag false, so InitializeTabSetting resets and
            // disables all four panels.
            if (partsCollection == null)
            {
                return;
            }

            foreach (PartsBase parts in partsCollection)               
            {
                PartsCheck(check, parts);
            }
        }

        /// <summary>
        /// 部品のステータスをチェック。タブのステータスに合わせる
        /// </summary>
        /// <param name="check"></param>
        /// <param name="parts"></param>
        private void PartsCheck(System.Collections.Generic.List<bool> check, PartsBase parts)
        {
            // Flags are only ever set to true, never cleared, so the result is the union over all
            // parts: a tab is enabled if at least one part can use it. Example: a line plus a
            // closed arc gives false, false, true, true; adding a text data frame turns all four
            // on.
            if (parts != null && parts.Editables != Editables.None)
            {
                if (parts is DataFrame)     //データ部品ならば
                {
                    DataFrame testFrame = parts as DataFrame;
                    if (testFrame.InternalParts is FieldText)   //テキストならば
                    {
                        check[0] = true;
                        check[1] = true;
                        check[3] = true;
                        check[2] = true;
                    }
                    else if (testFrame.InternalParts is FieldImage) //文字線だけ有効
                    {
                        check[2] = true;
                    }
                }
                else if (parts is CftNumberFrame)       //CFTならば
                {
                    // Unlike a data frame, a CFT number frame holding text enables font, text
                    // color and background but not the stroke tab.
                    if (((CftNumberFrame)parts).InternalParts is FieldText)     //テキストならば
                    {
                        check[0] = true;
                        check[1] = true;
                        check[3] = true;
                    }
                }
                else if (parts is LineAtl)              //線ならば文字線だけ有効
                {
                    check[2] = true;
                }
                //その他のパーツの場合は塗りつぶしパネルも有効
                else if (parts is ArcAtl || parts is PolyBezierAtl || parts is PolygonAtl || parts is PolyLineAtl)
                {
                    //背景塗りはクローズフラグにセットされているものだけが有効
                    if(parts is ArcAtl)
                    {
                        if(((ArcAtl)parts).Closed == true)
                        {
                            //背景塗り有効
                            check[3] = true;
                        }
                    }
                    else if (parts is PolyBezierAtl)
                    {
                        if (((PolyBezierAtl)parts).Closed == true)
                        {
                            //背景塗り有効
                            check[3] = true;
                        }
                    }
                    else if (parts is PolyLineAtl)
                    {
                        if (((PolyLineAtl)parts).Closed == true)
                        {
                            //背景塗り有効
                            check[3] = true;
                        }
                    }
                    else if (parts is PolygonAtl)
                    {
                        if (((PolygonAtl)parts).Closed == true)
                        {
                            //背景塗り有効
                            check[3] = true;
                        }
                    }
                    // Set after the Closed checks, so an open arc, Bezier, polygon or polyline
                    // still enables the stroke tab while leaving background fill off.
                    check[2] = true;
                }
                else if (parts is EllipseAtl || parts is RectangleAtl)      //該当する部品ならば
                {
                    //全有効
                    check[2] = true;
                    // Ellipses and rectangles enable background fill without any Closed check.
                    check[3] = true;
                }
            }
        }

        #endregion

        #region サイズと配置が変更された場合

        /// <summary>
        /// サイズが変更された場合
        /// </summary>
        /// <param name="sender">clickArgs</param>
        /// <param name="e">結果</param>
        private void FontSize_Changed(object sender, EventArgs e)
        {
            // Nothing happens until InitializeProperty has stored a selection.
            if (this._modiCollection == null)
            {
                return;
            }

            //プロットを一時休止させる
            PartsBase parts = this._modiCollection[0];
            // BeginUpdate on the first live part and EndUpdate(true) on that same part bracket the
            // whole loop, so the collection must hold at least one part.
            parts.BeginUpdate();
            // Undo recording stays off while every part is changed and is switched back on just
            // before EndUpdate.
            toolmanager.DoUndo = false;

            // Uses the same top-level filter as BreakdownGroupParts. Groups are then descended
            // without rechecking Selected, and PartsFontChange checks each leaf's Editables
            // itself.
            foreach (PartsBase p in _modiCollection)
            {
                if(p.Selected == true && p.Editables != Editables.None)
                {
                    if (p is GroupBase)
                    {
                        GroupInnerPartsFontChange(sender, p);
                    }
                    else
                    {
                        PartsFontChange(sender, p);
                    }
                }
            }

            toolmanager.DoUndo = true;
            parts.EndUpdate(true);
        }

        private void GroupInnerPartsFontChange(object sender, PartsBase parts)
        {
            foreach (PartsBase p in ((GroupBase)parts).PartsList)
            {
                if (p is GroupBase)
                {
                    GroupInnerPartsFontChange(sender, p);
                }
                else
                {
                    PartsFontChange(sender, p);
                }
            }
        }

        /// <summary>
        /// サイズ変更のメサッジをもらった時の動作
        /// </summary>
        /// <param name="sender">clickArgs</param>
        /// <param name="parts">部品</param>
        private void PartsFontChange(object sender, PartsBase parts)
        {
            // The font panel passes a ChangeDataEvent value as the sender, and the cast uses it to
            // pick which setting to copy. A sender of any other type throws InvalidCastException.
            ChangeDataEvent changeEvent = (ChangeDataEvent)sender;

            if (parts != null && parts.Editables != Editables.None)
            {
                FieldText field = this.GetFieldText(parts);

                // Only text inside a data frame or CFT number frame yields a FieldText. Lines,
                // shapes and image frames stop here unchanged.
                if (field == null) { return; }

                if (changeEvent == ChangeDataEvent.FONT)
                {
                    field.Font.Name = this._MulfontPanel._font.Name;
                    // FontType becomes 1 when the panel reports the chosen name as OTF, otherwise
                    // 0.
                    field.Config.FontType = (_MulfontPanel.FontIsOtf(_MulfontPanel._font.Name) == true ? 1 : 0);
                }
                else
                {
                    TextConfig config;
                    // For every event other than FONT, the field's config is cloned and receives
                    // the panel's height, width and size mode. It is assigned back as one object
                    // at the end rather than edited in place.
                    config = field.Config.Clone();
                    config.FontHeight = this._MulfontPanel._config.FontHeight;
                    config.FontWidth = this._MulfontPanel._config.FontWidth;
                    config.FontSizeMode = this._MulfontPanel._config.FontSizeMode;

                    if (changeEvent == ChangeDataEvent.FONT_SIZE)
                    {
                        // Font size is set in millimetres from the panel, in addition to the three
                        // config values copied above.
                        field.Font.SetFontSize(EvvoDex.Core.Common.UnitType.Millimeter, this._MulfontPanel._font.Size);
                    }
                    //高幅比固定モードの場合だけ、幅を変更
                    else if (changeEvent == ChangeDataEvent.FONT_HEIGHTSIZE)
                    {
                        //フォントの幅は変化なし
                        config.SetFontWidth(EvvoDex.Core.Common.UnitType.Pixel, field.Config.FontWidth);
                        // Overrides the panel width copied above with the field's own width, so
                        // only the height comes from the panel and each part keeps its previous
                        // width.
                        config.SetFontHeight(EvvoDex.Core.Common.UnitType.Pixel, this._MulfontPanel._config.FontHeight);
                    }
                    //高幅比固定モードの場合だけ、高さを変更
                    else if (changeEvent == ChangeDataEvent.FONT_WIDTHSIZE)
                    {
                        //フォントの高さは変化なし
                        config.SetFontHeight(EvvoDex.Core.Common.UnitType.Pixel, field.Config.FontHeight);
                        // The mirror of the height case: each part keeps its own height and takes
                        // only the panel's width.
                        config.SetFontWidth(EvvoDex.Core.Common.UnitType.Pixel, this._MulfontPanel._config.FontWidth);
                    }

                    // Events other than the three size events still reach this line and apply only
                    // the three copied config values.
                    field.Config = config;
                }
            }
        }

        #endregion

        #region 書式設定で変更された処理

        /// <summary>
        /// 書式設定で変更された場合
        /// </summary>
        /// <param name="sender">clickArgs</param>
        /// <param name="e">結果</param>
        private void FontConfig_Changed(object sender,EventArgs e)
        {
            if (this._modiCollection == null)
            {
                return;
            }

            //プロットを一時休止させる
            PartsBase parts = this._modiCollection[0];
            // The same update bracketing and undo suspension as in FontSize_Changed.
            parts.BeginUpdate();
            toolmanager.DoUndo = false;

            foreach (PartsBase p in _modiCollection)
            {
                if(p.Selected == true && p.Editables != Editables.None)
                {
                    if (p is GroupBase)
                    {
                        // Descends into groups exactly as the size handler does; each leaf is
                        // checked for a FieldText in PartsFontConfigChange.
                        GroupInnerPartsFontConfigChange(sender, p);
                    }
                    else
                    {
                        PartsFontConfigChange(sender, p);
                    }
                }
            }

            toolmanager.DoUndo = true;
            parts.EndUpdate(true);
        }

        private void GroupInnerPartsFontConfigChange(object sender, PartsBase parts)
        {
            foreach (PartsBase p in ((GroupBase)parts).PartsList)
            {
                if (p is GroupBase)
                {
                    GroupInnerPartsFontConfigChange(sender, p);
                }
                else
                {
                    PartsFontConfigChange(sender, p);
                }
            }
        }

        private void PartsFontConfigChange (object sender, PartsBase parts)
        {
            // The sender carries the ChangeDataEvent naming which style flag was toggled.
            ChangeDataEvent changeEvent = (ChangeDataEvent)sender;

            if (parts != null && parts.Editables != Editables.None)
            {
                FieldText field = this.GetFieldText(parts);

                if (field == null) { return; }

                //太文字
                if (changeEvent == ChangeDataEvent.FONT_STYLE_BOLD)
                {
                    // Each style event sets or clears only its own flag bit and leaves the others.
                    // Example: a style of Bold|Italic with bold switched off becomes Italic alone.
                    // Events other than these four change nothing.
                    if (this._MulfontPanel.fontStyleBoldON == true)
                    {
                        field.Font.Style |= FontStyle.Bold;
                    }
                    else
                    {
                        field.Font.Style &= ~FontStyle.Bold;
                    }
                }
                //斜体
                else if (changeEvent == ChangeDataEvent.FONT_STYLE_ITALIC)
                {
                    if (this._MulfontPanel.fontStyleItalicON == true)
                    {
                        field.Font.Style |= FontStyle.Italic;
                    }
                    else
                    {
                        field.Font.Style &= ~FontStyle.Italic;
                    }
                }
                //下線
                else if (changeEvent == ChangeDataEvent.FONT_STYLE_UNDERLING)
                {
                    if (this._MulfontPanel.fontStyleUnderLineON == true)
                    {
                        field.Font.Style |= FontStyle.UnderLine;
                    }
                    else
                    {
                        field.Font.Style &= ~FontStyle.UnderLine;
                    }
                }
                //打ち消し線
                else if (changeEvent == ChangeDataEvent.FONT_STYLE_STRIKEOUT)
                {
                    if (this._MulfontPanel.fontStyleStrikeoutON == true)
                    {
                        field.Font.Style |= FontStyle.Strikeout;
                    }
                    else
                    {
                        field.Font.Style &= ~FontStyle.Strikeout;
                    }
                }
            }
        }
    #endregion

    #region 文字色の処理

        /// <summary>
        /// 文字色が変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextfillPanel_Changed(object sender, EventArgs e)
        {
            // Saved before the null check. PartsTextfillPanelChanged reads the brush from this
            // field, not from the event.
            this._Textfill = this._MultextFillPanel.Fill;
            PartsBase parts = null;
            if (this._modiCollection == null)
            {
                return;
            }

            //プロットを一時休止させる
            parts = this._modiCollection[0];
            // The same update bracketing and undo suspension as in the font handlers.
            parts.BeginUpdate();
            toolmanager.DoUndo = false;

            foreach (PartsBase p in _modiCollection)
            {
                if(p.Selected == true && p.Editables != Editables.None)
                {
                    if (p is GroupBase)
                    {
                        GroupInnerPartsTextfillPanelChanged(sender, p);
                    }
                    else
                    {
                        PartsTextfillPanelChanged(sender, p);
                    }
                }
            }

            toolmanager.DoUndo = true;
            parts.EndUpdate(true);
        }

        private void GroupInnerPartsTextfillPanelChanged(object sender, PartsBase parts)
        {
            foreach (PartsBase p in ((GroupBase)parts).PartsList)
            {
                if (p is GroupBase)
                {
                    GroupInnerPartsTextfillPanelChanged(sender, p);
                }
                else
                {
                    PartsTextfillPanelChanged(sender, p);
                }
            }
        }

        /// <summary>
        /// 色選択をした時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="parts"></param>
        private void PartsTextfillPanelChanged(object sender, PartsBase parts)
        {
            // Only data frames and CFT number frames whose inner part is a TextBaseAtl receive a
            // text color; all other parts are skipped.
            if (parts != null && parts.Editables != Editables.None)
            {
                //選択されている部品が、文字色を使用する部品(DataFrame or CftNumberFrame)であれば
                if (parts is DataFrame || parts is CftNumberFrame)
                {
                    //部品をFontをもっている部品に変換
                    if (parts is DataFrame)
                    {
                        DataFrame df = parts as DataFrame;
                        if (df.InternalParts is TextBaseAtl)
                        {
                            TextBaseAtl tba = (df.InternalParts as TextBaseAtl);
                            // ImageDataChange first tries to copy a single image setting between
                            // two image brushes. Only when it returns false is the whole font fill
                            // replaced with a clone of the saved brush.
                            if (!ImageDataChange(sender, tba.Font.Fill, this._Textfill))
                            {
                                tba.Font.Fill = this._Textfill.Clone();
                            }
                        }
                    }
                    else if (parts is CftNumberFrame)
                    {
                        CftNumberFrame cnf = parts as CftNumberFrame;
                        if (cnf.InternalParts is TextBaseAtl)
                        {
                            TextBaseAtl tba = (cnf.InternalParts as TextBaseAtl);
                            if (!ImageDataChange(sender, tba.Font.Fill, this._Textfill))
                            {
                                tba.Font.Fill = this._Textfill.Clone();
                            }
                        }
                    }
                }
            }
        }

        #endregion

    #region 文字線の処理

        /// <summary>
        /// 文字線が変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StrokePanel_Changed(object sender, EventArgs e)
        {
            if (this._modiCollection == null)
            {
                return;
            }

            //プロットを一時休止させる
            PartsBase parts = this._modiCollection[0];
            // The same update bracketing and undo suspension as in the other handlers.
            parts.BeginUpdate();
            toolmanager.DoUndo = false;

            foreach (PartsBase p in _modiCollection)
            {
                if(p.Selected == true && p.Editables != Editables.None)
                {
                    if (p is GroupBase)
                    {
                        GroupInnerPartsStrokePanelChanged(sender, p);
                    }
                    else
                    {
                        PartsStrokePanelChanged(sender, p);
                    }
                }
            }

            toolmanager.DoUndo = true;
            parts.EndUpdate(true);
        }

        private void GroupInnerPartsStrokePanelChanged(object sender, PartsBase parts)
        {
            foreach (PartsBase p in ((GroupBase)parts).PartsList)
            {
                if (p is GroupBase)
                {
                    GroupInnerPartsStrokePanelChanged(sender, p);
                }
                else
                {
                    PartsStrokePanelChanged(sender, p);
                }
            }
        }

        private void PartsStrokePanelChanged(object sender, PartsBase parts)
        {
            // There is no Editables check here. GetStrokeData performs it and returns null for
            // parts that must be skipped.
            ChangeDataEvent changeEvent = (ChangeDataEvent)sender;

            Pen pen = null;
            pen = this.GetStrokeData(parts, changeEvent);
            // Null also covers part kinds without a stroke, such as a CFT frame whose inner part
            // is not text.
            if (pen == null)
            {
                return;
            }

            //ダッシュ変更されたとき
            if (changeEvent == ChangeDataEvent.STROKE_DASHSTYLE)
            {
                // The pen obtained is changed in place and is never assigned back to the part.
                pen.DashStyle = this._MulstrokePanel._stroke.DashStyle;
            }
            //サイズが変更されたとき
            else if (changeEvent == ChangeDataEvent.STROKE_SIZE)
            {
                pen.Width = this._MulstrokePanel._stroke.Width;
            }
            //色が変更されたとき
            else
            {
                pen.Brush = this._MulstrokePanel._stroke.Brush.Clone();
            }
        }

    #endregion

    #region 背景の処理

        /// <summary>
        /// 背景が変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackfillPanel_Changed(object sender, EventArgs e)
        {
            //色を保存しておく
            this._Backfill = this._MulBackfillPanel.Fill;

            // The brush was stored just above, before this check, and PartsSetBackFillData reads
            // it from that field.
            if (this._modiCollection == null)
            {
                return;
            }

            //プロットを一時休止させる
            PartsBase parts = this._modiCollection[0];
            // The same update bracketing and undo suspension as in the other handlers.
            parts.BeginUpdate();
            toolmanager.DoUndo = false;

            foreach (PartsBase p in _modiCollection)
            {
                if(p.Selected == true && p.Editables != Editables.None)
                {
                    if (p is GroupBase)
                    {
                        GroupInnerPartsSetBackFillData(sender, p);
                    }
                    else
                    {
                        PartsSetBackFillData(sender, p);
                    }
                }
            }

            toolmanager.DoUndo = true;
            parts.EndUpdate(true);
        }

        private void GroupInnerPartsSetBackFillData(object sender, PartsBase parts)
        {
            foreach (PartsBase p in ((GroupBase)parts).PartsList)
            {
                if (p is GroupBase)
                {
                    GroupInnerPartsSetBackFillData(sender, p);
                }
                else
                {
                    PartsSetBackFillData(sender, p);
                }
            }
        }

        /// <summary>
        /// 背景変更のメッセージを受け取った時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="parts"></param>
        private void PartsSetBackFillData(object sender, PartsBase parts)
        {
            // Text frames take the fill on the frame around the text. Ellipses, rectangles and
            // polygons are filled unconditionally; arcs, Beziers and polylines only when Closed.
            // Lines and image frames are left untouched.
            if (parts != null && parts.Editables != Editables.None)
            {

                //選択されている部品がデータフレームまたはCFT外枠フレームであれば
                if (parts is DataFrame)
                {
                    DataFrame tempFrame = parts as DataFrame;

                    if (tempFrame.InternalParts is FieldText)
                    {
                        //Iterator Set Value
                        if (!this.ImageDataChange(sender,
                            (tempFrame.InternalParts as FieldText).Frame.Fill, this._Backfill))
                        {
                            (tempFrame.InternalParts as FieldText).Frame.Fill = this._Backfill.Clone();
                        }
                    }
                }
                else if (parts is CftNumberFrame)
                {
                    CftNumberFrame tempNumberFrame = parts as CftNumberFrame;

                    if (tempNumberFrame.InternalParts is FieldText)
                    {
                        FieldText tempField = tempNumberFrame.InternalParts as FieldText;
                        //Iterator Set Value
                        if (!this.ImageDataChange(sender, tempField.Frame.Fill, this._Backfill))
                        {
                            (tempField).Frame.Fill = this._Backfill.Clone();
                        }
                    }
                }
                else if (parts is EllipseAtl)
                {
                    EllipseAtl tempEllipse = parts as EllipseAtl;
                    //Iterator Set Value
                    if (!this.ImageDataChange(sender, tempEllipse.Fill, this._Backfill))
                    {
                        tempEllipse.Fill = this._Backfill.Clone();
                    }
                }
                else if (parts is ArcAtl)
                {
                    ArcAtl tempArc = parts as ArcAtl;
                    if (tempArc.Closed == true)
                    {
                        //Iterator Set Value
                        if (!this.ImageDataChange(sender, tempArc.Fill, this._Backfill))
                        {
                            tempArc.Fill = this._Backfill.Clone();
                        }
                    }
                }
                else if (parts is PolyBezierAtl)
                {
                    PolyBezierAtl tempPolyBezier = parts as PolyBezierAtl;
                    if (tempPolyBezier.Closed == true)
                    {
                        //Iterator Set Value
                        if (!this.ImageDataChange(sender, tempPolyBezier.Fill, this._Backfill))
                        {
                            tempPolyBezier.Fill = this._Backfill.Clone();
                        }
                    }
                }
                else if (parts is PolygonAtl)
                {
                    PolygonAtl tempPolyGon = parts as PolygonAtl;
                    //Iterator Set Value
                    if (!this.ImageDataChange(sender, tempPolyGon.Fill, this._Backfill))
                    {
                        tempPolyGon.Fill = this._Backfill.Clone();
                    }
                }
                else if (parts is PolyLineAtl)
                {
                    PolyLineAtl tempPolyLine = parts as PolyLineAtl;
                    if (tempPolyLine.Closed == true)
                    {
                        //Iterator Set Value
                        if (!this.ImageDataChange(sender, tempPolyLine.Fill, this._Backfill))
                        {
                            tempPolyLine.Fill = this._Backfill.Clone();
                        }
                    }
                }
                else if (parts is RectangleAtl)
                {
                    RectangleAtl tempRect = parts as RectangleAtl;
                    //Iterator Set Value
                    if (!this.ImageDataChange(sender, tempRect.Fill, this._Backfill))
                    {
                        tempRect.Fill = this._Backfill.Clone();
                    }
                }
            }
        }
        #endregion

    #region 画像の処理

        /// <summary>
        /// 画像に関わる数値をシフトする
        /// 文字の背景、文字色、図形の背景（文字の背景、文字色、図形の背景のパネルから来る）
        /// </summary>
        /// <param name="DestBrush"></param>
        /// <param name="SorceBrush"></param>
        /// <returns></returns>
        private bool ImageDataChange(object sender, Brush DestBrush, Brush SorceBrush)
        {
            // Returns true only when both brushes are ImageBrush and the event is one of the five
            // image settings. In that case exactly that setting is copied and the destination
            // keeps its own image and other settings. Otherwise false tells the caller to replace
            // the whole brush.
            bool ret = false;

            //Imageのとき
            ImageBrush destImage = DestBrush as ImageBrush;
            ImageBrush sorceImage = SorceBrush as ImageBrush;

            // Example: a part with a solid brush and a panel holding an image brush fails this
            // test, so the part's brush is replaced entirely. Two image brushes with
            // IMAGE_TILECOUNT copy only TileX and TileY.
            if (destImage != null && sorceImage != null)
            {
                //画像の拡大がチェックされたら
                if ((ChangeDataEvent)sender == ChangeDataEvent.IMAGE_STRETCH)
                {
                    destImage.Stretch = sorceImage.Stretch;
                    ret = true;
                }
                //タイル数が設定されたら
                else if ((ChangeDataEvent)sender == ChangeDataEvent.IMAGE_TILECOUNT)
                {
                    // The tile-count event copies both directions together.
                    destImage.TileX = sorceImage.TileX;
                    destImage.TileY = sorceImage.TileY;
                    ret = true;
                }
                //タイル方法が設定されたら
                else if ((ChangeDataEvent)sender == ChangeDataEvent.IMAGE_TILEMODE)
                {
                    destImage.TileMode = sorceImage.TileMode;
                    ret = true;
                }
                //水平方向の位置指定が選択されたら
                else if ((ChangeDataEvent)sender == ChangeDataEvent.IMAGE_X)
                {
                    destImage.AlignmentX = sorceImage.AlignmentX;
                    ret = true;
                }
                //垂直方向の位置指定が選択されたら
                else if ((ChangeDataEvent)sender == ChangeDataEvent.IMAGE_Y)
                {
                    destImage.AlignmentY = sorceImage.AlignmentY;
                    ret = true;
                }
            }
            return ret;
        }

        #endregion


        /// <summary>
        /// Fieldを持っている部品からFieldを取り出す
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        private FieldText GetFieldText(PartsBase parts)
        {
            // Stays null for any part other than a data frame or CFT number frame holding a
            // FieldText; the font handlers treat null as a reason to skip the part.
            FieldText field = null;

            if (parts is DataFrame)
            {
                DataFrame tempFrame = parts as DataFrame;

                if (tempFrame.InternalParts is FieldText)
                {
                    field = tempFrame.InternalParts as FieldText;
                }
            }
            else if (parts is CftNumberFrame)
            {
                CftNumberFrame tempFrame = parts as CftNumberFrame;

                if (tempFrame.InternalParts is FieldText)
                {
                    field = tempFrame.InternalParts as FieldText;
                }
            }
            return field;
        }

    /// <summary>
    /// 引数で得たステータスを調べ、ステータスによって設定するデータを分ける
    /// ペン（文字線）を得る
    /// </summary>
    /// <param name="parts"></param>
    /// <param name="changeEvent"></param>
    /// <returns></returns>
        private Pen GetStrokeData(PartsBase parts,ChangeDataEvent changeEvent)
        {
            // For text in a data frame or CFT frame, FILL_LINECOLORE, STROKE_SIZE and
            // STROKE_DASHSTYLE select the frame outline pen, and every other event selects the
            // font outline pen. Image frames use their attributes' pen, and lines and shapes their
            // own Stroke. The result is null for non-editable parts and for other kinds.
            Pen pen = null;
            if (parts != null && parts.Editables != Editables.None)
            {
                if (parts is DataFrame)     //データフレームなら
                {
                    DataFrame dataFrame = parts as DataFrame;
                    if (dataFrame.InternalParts is FieldText)   //テキストならば
                    {
                        //線色・線の太さ・線のダッシュスタイルの場合(Frame)
                        if (changeEvent == ChangeDataEvent.FILL_LINECOLORE || changeEvent == ChangeDataEvent.STROKE_SIZE
                            || changeEvent == ChangeDataEvent.STROKE_DASHSTYLE)
                        {
                            //Frame部分を表示する（外枠をなぞる線）
                            pen = (dataFrame.InternalParts as FieldText).Frame.Stroke;
                        }
                        else  //その他の場合（Font)
                        {
                            //文字線を設定する（文字をなぞる線）
                            pen = (dataFrame.InternalParts as FieldText).Font.Stroke;
                        }
                    }
                    else if (dataFrame.InternalParts is FieldImage) //画像ならば
                    {
                        //画像の外枠線を得る
                        pen = (dataFrame.InternalParts as FieldImage).Attributes.Stroke;
                    }
                }
                else if (parts is CftNumberFrame)    //CFTならば
                {
                    CftNumberFrame cnf = parts as CftNumberFrame;
                    if (cnf.InternalParts is FieldText)     //テキストならば
                    {
                        //線色・線の太さ・線のダッシュスタイルの場合(Frame)
                        if (changeEvent == ChangeDataEvent.FILL_LINECOLORE || changeEvent == ChangeDataEvent.STROKE_SIZE
                            || changeEvent == ChangeDataEvent.STROKE_DASHSTYLE)
                        {
                            //Frame部分を表示する（外枠をなぞる線）
                            pen = (cnf.InternalParts as FieldText).Frame.Stroke;
                        }
                        else  //その他の場合（Font)
                        {
                            //文字線を設定する（文字をなぞる線）
                            pen = (cnf.InternalParts as FieldText).Font.Stroke;
                        }
                    }
                }
                else if (parts is LineAtl)                  //線ならば
                {
                    // Lines have a pen but no fill, matching PartsCheck, which enables only the
                    // stroke tab for them.
                    pen = (parts as LineAtl).Stroke;
                }
                else if (parts is EllipseAtl)
                {
                    pen = (parts as EllipseAtl).Stroke;
                }
                else if (parts is PolyBezierAtl)
                {
                    pen = (parts as PolyBezierAtl).Stroke;
                }
                else if (parts is PolygonAtl)
                {
                    pen = (parts as PolygonAtl).Stroke;
                }
                else if (parts is PolyLineAtl)
                {
                    pen = (parts as PolyLineAtl).Stroke;
                }
                else if (parts is RectangleAtl)
                {
                    pen = (parts as RectangleAtl).Stroke;
                }
                else if (parts is ArcAtl)               //Ａｒｃならば
                {
                    pen = (parts as ArcAtl).Stroke;
                }
            }
            return pen;
        }


        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container if one was created before disposing the control
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// The pages are added in this order in InitializeComponent, so fontPage is index 0, which
        /// the lite path renames after removing the other three.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage fontPage;
        private System.Windows.Forms.TabPage fontColor;
        private System.Windows.Forms.TabPage strokePage;
        private System.Windows.Forms.TabPage fillpage;

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// Builds the tab control, docked to fill, with four pages in the order font, text color,
        /// stroke and fill. The constructor calls this first and only then places the editing
        /// panels on these pages.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.fontPage = new System.Windows.Forms.TabPage();
            this.fontColor = new System.Windows.Forms.TabPage();
            this.strokePage = new System.Windows.Forms.TabPage();
            this.fillpage = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.fontPage);
            this.tabControl1.Controls.Add(this.fontColor);
            this.tabControl1.Controls.Add(this.strokePage);
            this.tabControl1.Controls.Add(this.fillpage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(258, 476);
            this.tabControl1.TabIndex = 0;
            // 
            // fontPage
            // 
            this.fontPage.AutoScroll = true;
            this.fontPage.Location = new System.Drawing.Point(4, 21);
            this.fontPage.Name = "fontPage";
            this.fontPage.Padding = new System.Windows.Forms.Padding(3);
            this.fontPage.Size = new System.Drawing.Size(250, 451);
            this.fontPage.TabIndex = 0;
            this.fontPage.Text = "フォント";
            this.fontPage.UseVisualStyleBackColor = true;
            // 
            // fontColor
            // 
            this.fontColor.Location = new System.Drawing.Point(4, 21);
            this.fontColor.Name = "fontColor";
            this.fontColor.Padding = new System.Windows.Forms.Padding(3);
            this.fontColor.Size = new System.Drawing.Size(250, 451);
            this.fontColor.TabIndex = 1;
            this.fontColor.Text = "文字色";
            this.fontColor.UseVisualStyleBackColor = true;
            // 
            // strokePage
            // 
            this.strokePage.Location = new System.Drawing.Point(4, 21);
            this.strokePage.Name = "strokePage";
            this.strokePage.Padding = new System.Windows.Forms.Padding(3);
            this.strokePage.Size = new System.Drawing.Size(250, 451);
            this.strokePage.TabIndex = 2;
            this.strokePage.Text = "線";
            this.strokePage.UseVisualStyleBackColor = true;
            // 
            // fillpage
            // 
            this.fillpage.Location = new System.Drawing.Point(4, 21);
            this.fillpage.Name = "fillpage";
            this.fillpage.Padding = new System.Windows.Forms.Padding(3);
            this.fillpage.Size = new System.Drawing.Size(250, 451);
            this.fillpage.TabIndex = 3;
            this.fillpage.Text = "塗り潰し";
            this.fillpage.UseVisualStyleBackColor = true;
            // 
            // PluralSelectProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl1);
            this.Name = "PluralSelectProperty";
            this.Size = new System.Drawing.Size(258, 476);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion コンポーネント デザイナで生成されたコード
    }
}
