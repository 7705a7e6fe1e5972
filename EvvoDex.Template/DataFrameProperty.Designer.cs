namespace EvvoDex.Template
{
    partial class DataFrameProperty
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.textBackStrokePage = new System.Windows.Forms.TabPage();
            this.textPage = new System.Windows.Forms.TabPage();
            this.textPageMainPanel = new System.Windows.Forms.Panel();
            this.dataKindGroupBox = new System.Windows.Forms.GroupBox();
            this.inserteRadioButton = new System.Windows.Forms.RadioButton();
            this.macroRadioButton = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.btnWizard = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.insertionGroupBox = new System.Windows.Forms.GroupBox();
            this.insertionListBox = new System.Windows.Forms.ListBox();
            this.barcodeJavisCodeSettingsPage = new System.Windows.Forms.TabPage();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.barcodeSettingsPage = new System.Windows.Forms.TabPage();
            this.imageStrokePage = new System.Windows.Forms.TabPage();
            this.imageAttributesPage = new System.Windows.Forms.TabPage();
            this.textShadowPage = new System.Windows.Forms.TabPage();
            this.textStrokePage = new System.Windows.Forms.TabPage();
            this.textBackPage = new System.Windows.Forms.TabPage();
            this.textFillPage = new System.Windows.Forms.TabPage();
            this.textFontPage = new System.Windows.Forms.TabPage();
            this.barcodePage = new System.Windows.Forms.TabPage();
            this.imagePage = new System.Windows.Forms.TabPage();
            this.imagePageMainPanel = new System.Windows.Forms.Panel();
            this.outputFileButton = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.imageInsertionListBox = new System.Windows.Forms.ListBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.specialFileOpenButton = new System.Windows.Forms.Button();
            this.browseButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.imageInsertionRadioButton = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.textPage.SuspendLayout();
            this.textPageMainPanel.SuspendLayout();
            this.dataKindGroupBox.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.insertionGroupBox.SuspendLayout();
            this.imagePage.SuspendLayout();
            this.imagePageMainPanel.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(136, 20);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(67, 16);
            this.radioButton6.TabIndex = 2;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "差し込み";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(73, 19);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(49, 16);
            this.radioButton7.TabIndex = 1;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "マクロ";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(10, 20);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(47, 16);
            this.radioButton8.TabIndex = 0;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "固定";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // textBackStrokePage
            // 
            this.textBackStrokePage.Location = new System.Drawing.Point(4, 55);
            this.textBackStrokePage.Name = "textBackStrokePage";
            this.textBackStrokePage.Padding = new System.Windows.Forms.Padding(3);
            this.textBackStrokePage.Size = new System.Drawing.Size(272, 416);
            this.textBackStrokePage.TabIndex = 21;
            this.textBackStrokePage.Text = "枠線";
            // 
            // textPage
            // 
            this.textPage.AutoScroll = true;
            this.textPage.BackColor = System.Drawing.SystemColors.Window;
            this.textPage.Controls.Add(this.textPageMainPanel);
            this.textPage.Location = new System.Drawing.Point(4, 55);
            this.textPage.Name = "textPage";
            this.textPage.Padding = new System.Windows.Forms.Padding(3);
            this.textPage.Size = new System.Drawing.Size(272, 416);
            this.textPage.TabIndex = 3;
            this.textPage.Text = "文字";
            // 
            // textPageMainPanel
            // 
            this.textPageMainPanel.AutoScroll = true;
            this.textPageMainPanel.BackColor = System.Drawing.Color.Transparent;
            this.textPageMainPanel.Controls.Add(this.dataKindGroupBox);
            this.textPageMainPanel.Controls.Add(this.btnWizard);
            this.textPageMainPanel.Controls.Add(this.groupBox3);
            this.textPageMainPanel.Controls.Add(this.insertionGroupBox);
            this.textPageMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPageMainPanel.Location = new System.Drawing.Point(3, 3);
            this.textPageMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.textPageMainPanel.Name = "textPageMainPanel";
            this.textPageMainPanel.Size = new System.Drawing.Size(266, 410);
            this.textPageMainPanel.TabIndex = 5;
            // 
            // dataKindGroupBox
            // 
            this.dataKindGroupBox.Controls.Add(this.inserteRadioButton);
            this.dataKindGroupBox.Controls.Add(this.macroRadioButton);
            this.dataKindGroupBox.Controls.Add(this.radioButton1);
            this.dataKindGroupBox.Location = new System.Drawing.Point(3, 3);
            this.dataKindGroupBox.Name = "dataKindGroupBox";
            this.dataKindGroupBox.Size = new System.Drawing.Size(256, 51);
            this.dataKindGroupBox.TabIndex = 0;
            this.dataKindGroupBox.TabStop = false;
            this.dataKindGroupBox.Text = "データ種類";
            // 
            // inserteRadioButton
            // 
            this.inserteRadioButton.AutoSize = true;
            this.inserteRadioButton.Location = new System.Drawing.Point(147, 20);
            this.inserteRadioButton.Name = "inserteRadioButton";
            this.inserteRadioButton.Size = new System.Drawing.Size(67, 16);
            this.inserteRadioButton.TabIndex = 2;
            this.inserteRadioButton.TabStop = true;
            this.inserteRadioButton.Text = "差し込み";
            this.inserteRadioButton.UseVisualStyleBackColor = true;
            this.inserteRadioButton.CheckedChanged += new System.EventHandler(this.radioButtonText_CheckedChanged);
            // 
            // macroRadioButton
            // 
            this.macroRadioButton.AutoSize = true;
            this.macroRadioButton.Location = new System.Drawing.Point(82, 20);
            this.macroRadioButton.Name = "macroRadioButton";
            this.macroRadioButton.Size = new System.Drawing.Size(49, 16);
            this.macroRadioButton.TabIndex = 1;
            this.macroRadioButton.TabStop = true;
            this.macroRadioButton.Text = "マクロ";
            this.macroRadioButton.UseVisualStyleBackColor = true;
            this.macroRadioButton.CheckedChanged += new System.EventHandler(this.radioButtonText_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(14, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "固定";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButtonText_CheckedChanged);
            // 
            // btnWizard
            // 
            this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnWizard.Location = new System.Drawing.Point(79, 253);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(86, 23);
            this.btnWizard.TabIndex = 4;
            this.btnWizard.Text = "マクロの編集";
            this.btnWizard.UseVisualStyleBackColor = true;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Location = new System.Drawing.Point(3, 60);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(256, 179);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "入力データ";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(9, 19);
            this.textBox1.Margin = new System.Windows.Forms.Padding(0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(236, 148);
            this.textBox1.TabIndex = 1;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // insertionGroupBox
            // 
            this.insertionGroupBox.Controls.Add(this.insertionListBox);
            this.insertionGroupBox.Location = new System.Drawing.Point(3, 245);
            this.insertionGroupBox.Name = "insertionGroupBox";
            this.insertionGroupBox.Size = new System.Drawing.Size(256, 179);
            this.insertionGroupBox.TabIndex = 2;
            this.insertionGroupBox.TabStop = false;
            this.insertionGroupBox.Text = "差し込み列";
            // 
            // insertionListBox
            // 
            this.insertionListBox.FormattingEnabled = true;
            this.insertionListBox.ItemHeight = 12;
            this.insertionListBox.Location = new System.Drawing.Point(9, 19);
            this.insertionListBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.insertionListBox.Name = "insertionListBox";
            this.insertionListBox.Size = new System.Drawing.Size(236, 148);
            this.insertionListBox.TabIndex = 2;
            this.insertionListBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // barcodeJavisCodeSettingsPage
            // 
            this.barcodeJavisCodeSettingsPage.AutoScroll = true;
            this.barcodeJavisCodeSettingsPage.BackColor = System.Drawing.Color.Transparent;
            this.barcodeJavisCodeSettingsPage.Location = new System.Drawing.Point(4, 55);
            this.barcodeJavisCodeSettingsPage.Margin = new System.Windows.Forms.Padding(0);
            this.barcodeJavisCodeSettingsPage.Name = "barcodeJavisCodeSettingsPage";
            this.barcodeJavisCodeSettingsPage.Padding = new System.Windows.Forms.Padding(3);
            this.barcodeJavisCodeSettingsPage.Size = new System.Drawing.Size(272, 416);
            this.barcodeJavisCodeSettingsPage.TabIndex = 18;
            // 
            // blockPage
            // 
            this.blockPage.AutoScroll = true;
            this.blockPage.BackColor = System.Drawing.Color.Transparent;
            this.blockPage.Location = new System.Drawing.Point(4, 55);
            this.blockPage.Margin = new System.Windows.Forms.Padding(0);
            this.blockPage.Name = "blockPage";
            this.blockPage.Padding = new System.Windows.Forms.Padding(3);
            this.blockPage.Size = new System.Drawing.Size(272, 416);
            this.blockPage.TabIndex = 10;
            this.blockPage.Text = "ブロック";
            // 
            // barcodeSettingsPage
            // 
            this.barcodeSettingsPage.AutoScroll = true;
            this.barcodeSettingsPage.BackColor = System.Drawing.Color.Transparent;
            this.barcodeSettingsPage.Location = new System.Drawing.Point(4, 55);
            this.barcodeSettingsPage.Margin = new System.Windows.Forms.Padding(0);
            this.barcodeSettingsPage.Name = "barcodeSettingsPage";
            this.barcodeSettingsPage.Padding = new System.Windows.Forms.Padding(3);
            this.barcodeSettingsPage.Size = new System.Drawing.Size(272, 416);
            this.barcodeSettingsPage.TabIndex = 13;
            this.barcodeSettingsPage.Text = "設定";
            // 
            // imageStrokePage
            // 
            this.imageStrokePage.AutoScroll = true;
            this.imageStrokePage.BackColor = System.Drawing.Color.Transparent;
            this.imageStrokePage.Location = new System.Drawing.Point(4, 55);
            this.imageStrokePage.Margin = new System.Windows.Forms.Padding(0);
            this.imageStrokePage.Name = "imageStrokePage";
            this.imageStrokePage.Padding = new System.Windows.Forms.Padding(3);
            this.imageStrokePage.Size = new System.Drawing.Size(272, 416);
            this.imageStrokePage.TabIndex = 12;
            this.imageStrokePage.Text = "輪郭";
            // 
            // imageAttributesPage
            // 
            this.imageAttributesPage.BackColor = System.Drawing.Color.Transparent;
            this.imageAttributesPage.Location = new System.Drawing.Point(4, 55);
            this.imageAttributesPage.Margin = new System.Windows.Forms.Padding(0);
            this.imageAttributesPage.Name = "imageAttributesPage";
            this.imageAttributesPage.Padding = new System.Windows.Forms.Padding(3);
            this.imageAttributesPage.Size = new System.Drawing.Size(272, 416);
            this.imageAttributesPage.TabIndex = 11;
            this.imageAttributesPage.Text = "修飾";
            // 
            // textShadowPage
            // 
            this.textShadowPage.AutoScroll = true;
            this.textShadowPage.BackColor = System.Drawing.Color.Transparent;
            this.textShadowPage.Location = new System.Drawing.Point(4, 55);
            this.textShadowPage.Margin = new System.Windows.Forms.Padding(0);
            this.textShadowPage.Name = "textShadowPage";
            this.textShadowPage.Padding = new System.Windows.Forms.Padding(3);
            this.textShadowPage.Size = new System.Drawing.Size(272, 416);
            this.textShadowPage.TabIndex = 17;
            this.textShadowPage.Text = "影";
            // 
            // textStrokePage
            // 
            this.textStrokePage.AutoScroll = true;
            this.textStrokePage.BackColor = System.Drawing.Color.Transparent;
            this.textStrokePage.Location = new System.Drawing.Point(4, 55);
            this.textStrokePage.Margin = new System.Windows.Forms.Padding(0);
            this.textStrokePage.Name = "textStrokePage";
            this.textStrokePage.Padding = new System.Windows.Forms.Padding(3);
            this.textStrokePage.Size = new System.Drawing.Size(272, 416);
            this.textStrokePage.TabIndex = 9;
            this.textStrokePage.Text = "輪郭";
            // 
            // textBackPage
            // 
            this.textBackPage.AutoScroll = true;
            this.textBackPage.BackColor = System.Drawing.Color.Transparent;
            this.textBackPage.Location = new System.Drawing.Point(4, 55);
            this.textBackPage.Margin = new System.Windows.Forms.Padding(0);
            this.textBackPage.Name = "textBackPage";
            this.textBackPage.Padding = new System.Windows.Forms.Padding(3);
            this.textBackPage.Size = new System.Drawing.Size(272, 416);
            this.textBackPage.TabIndex = 20;
            this.textBackPage.Text = "背景";
            // 
            // textFillPage
            // 
            this.textFillPage.AutoScroll = true;
            this.textFillPage.BackColor = System.Drawing.Color.Transparent;
            this.textFillPage.Location = new System.Drawing.Point(4, 55);
            this.textFillPage.Margin = new System.Windows.Forms.Padding(0);
            this.textFillPage.Name = "textFillPage";
            this.textFillPage.Padding = new System.Windows.Forms.Padding(3);
            this.textFillPage.Size = new System.Drawing.Size(272, 416);
            this.textFillPage.TabIndex = 8;
            this.textFillPage.Text = "塗潰し";
            // 
            // textFontPage
            // 
            this.textFontPage.AutoScroll = true;
            this.textFontPage.BackColor = System.Drawing.Color.Transparent;
            this.textFontPage.Location = new System.Drawing.Point(4, 55);
            this.textFontPage.Margin = new System.Windows.Forms.Padding(0);
            this.textFontPage.Name = "textFontPage";
            this.textFontPage.Padding = new System.Windows.Forms.Padding(3);
            this.textFontPage.Size = new System.Drawing.Size(272, 416);
            this.textFontPage.TabIndex = 6;
            this.textFontPage.Text = "フォント";
            // 
            // barcodePage
            // 
            this.barcodePage.AutoScroll = true;
            this.barcodePage.BackColor = System.Drawing.Color.Transparent;
            this.barcodePage.Location = new System.Drawing.Point(4, 55);
            this.barcodePage.Margin = new System.Windows.Forms.Padding(0);
            this.barcodePage.Name = "barcodePage";
            this.barcodePage.Padding = new System.Windows.Forms.Padding(3);
            this.barcodePage.Size = new System.Drawing.Size(272, 416);
            this.barcodePage.TabIndex = 19;
            this.barcodePage.Text = "バーコード";
            // 
            // imagePage
            // 
            this.imagePage.AutoScroll = true;
            this.imagePage.BackColor = System.Drawing.Color.Transparent;
            this.imagePage.Controls.Add(this.imagePageMainPanel);
            this.imagePage.Location = new System.Drawing.Point(4, 55);
            this.imagePage.Margin = new System.Windows.Forms.Padding(0);
            this.imagePage.Name = "imagePage";
            this.imagePage.Padding = new System.Windows.Forms.Padding(3);
            this.imagePage.Size = new System.Drawing.Size(272, 416);
            this.imagePage.TabIndex = 16;
            this.imagePage.Text = "イメージ";
            // 
            // imagePageMainPanel
            // 
            this.imagePageMainPanel.AutoScroll = true;
            this.imagePageMainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.imagePageMainPanel.BackColor = System.Drawing.Color.Transparent;
            this.imagePageMainPanel.Controls.Add(this.outputFileButton);
            this.imagePageMainPanel.Controls.Add(this.groupBox6);
            this.imagePageMainPanel.Controls.Add(this.groupBox5);
            this.imagePageMainPanel.Controls.Add(this.groupBox2);
            this.imagePageMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePageMainPanel.Location = new System.Drawing.Point(3, 3);
            this.imagePageMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.imagePageMainPanel.Name = "imagePageMainPanel";
            this.imagePageMainPanel.Size = new System.Drawing.Size(266, 410);
            this.imagePageMainPanel.TabIndex = 6;
            // 
            // outputFileButton
            // 
            this.outputFileButton.Location = new System.Drawing.Point(155, 113);
            this.outputFileButton.Name = "outputFileButton";
            this.outputFileButton.Size = new System.Drawing.Size(94, 23);
            this.outputFileButton.TabIndex = 3;
            this.outputFileButton.Text = "ファイルに保存";
            this.outputFileButton.UseVisualStyleBackColor = true;
            this.outputFileButton.Click += new System.EventHandler(this.outputFileButton_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.imageInsertionListBox);
            this.groupBox6.Location = new System.Drawing.Point(3, 114);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(256, 179);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "差し込み列";
            // 
            // imageInsertionListBox
            // 
            this.imageInsertionListBox.FormattingEnabled = true;
            this.imageInsertionListBox.ItemHeight = 12;
            this.imageInsertionListBox.Location = new System.Drawing.Point(9, 18);
            this.imageInsertionListBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.imageInsertionListBox.Name = "imageInsertionListBox";
            this.imageInsertionListBox.Size = new System.Drawing.Size(237, 148);
            this.imageInsertionListBox.TabIndex = 2;
            this.imageInsertionListBox.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.specialFileOpenButton);
            this.groupBox5.Controls.Add(this.browseButton);
            this.groupBox5.Location = new System.Drawing.Point(3, 60);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(256, 47);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "ファイル指定";
            // 
            // specialFileOpenButton
            // 
            this.specialFileOpenButton.Location = new System.Drawing.Point(152, 18);
            this.specialFileOpenButton.Name = "specialFileOpenButton";
            this.specialFileOpenButton.Size = new System.Drawing.Size(94, 23);
            this.specialFileOpenButton.TabIndex = 2;
            this.specialFileOpenButton.Text = "専用ファイル";
            this.specialFileOpenButton.UseVisualStyleBackColor = true;
            this.specialFileOpenButton.Click += new System.EventHandler(this.specialFileOpenButton_Click);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(8, 18);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(138, 23);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = "画像ファイル";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.Controls.Add(this.imageInsertionRadioButton);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(256, 51);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "データ種類";
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(14, 20);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(47, 16);
            this.radioButton4.TabIndex = 0;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "固定";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButtonImage_CheckedChanged);
            // 
            // imageInsertionRadioButton
            // 
            this.imageInsertionRadioButton.AutoSize = true;
            this.imageInsertionRadioButton.Location = new System.Drawing.Point(138, 20);
            this.imageInsertionRadioButton.Name = "imageInsertionRadioButton";
            this.imageInsertionRadioButton.Size = new System.Drawing.Size(67, 16);
            this.imageInsertionRadioButton.TabIndex = 1;
            this.imageInsertionRadioButton.TabStop = true;
            this.imageInsertionRadioButton.Text = "差し込み";
            this.imageInsertionRadioButton.UseVisualStyleBackColor = true;
            this.imageInsertionRadioButton.CheckedChanged += new System.EventHandler(this.radioButtonImage_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.imagePage);
            this.tabControl1.Controls.Add(this.barcodePage);
            this.tabControl1.Controls.Add(this.textFontPage);
            this.tabControl1.Controls.Add(this.textFillPage);
            this.tabControl1.Controls.Add(this.textBackPage);
            this.tabControl1.Controls.Add(this.textStrokePage);
            this.tabControl1.Controls.Add(this.textShadowPage);
            this.tabControl1.Controls.Add(this.imageAttributesPage);
            this.tabControl1.Controls.Add(this.imageStrokePage);
            this.tabControl1.Controls.Add(this.barcodeSettingsPage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Controls.Add(this.barcodeJavisCodeSettingsPage);
            this.tabControl1.Controls.Add(this.textPage);
            this.tabControl1.Controls.Add(this.textBackStrokePage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(280, 475);
            this.tabControl1.TabIndex = 1;
            // 
            // DataFrameProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tabControl1);
            this.Name = "DataFrameProperty";
            this.Size = new System.Drawing.Size(280, 475);
            this.textPage.ResumeLayout(false);
            this.textPageMainPanel.ResumeLayout(false);
            this.dataKindGroupBox.ResumeLayout(false);
            this.dataKindGroupBox.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.insertionGroupBox.ResumeLayout(false);
            this.imagePage.ResumeLayout(false);
            this.imagePageMainPanel.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.TabPage textBackStrokePage;
        private System.Windows.Forms.TabPage textPage;
        private System.Windows.Forms.Panel textPageMainPanel;
        public System.Windows.Forms.GroupBox dataKindGroupBox;
        private System.Windows.Forms.RadioButton inserteRadioButton;
        private System.Windows.Forms.RadioButton macroRadioButton;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button btnWizard;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox insertionGroupBox;
        private System.Windows.Forms.ListBox insertionListBox;
        private System.Windows.Forms.TabPage barcodeJavisCodeSettingsPage;
        private System.Windows.Forms.TabPage blockPage;
        private System.Windows.Forms.TabPage barcodeSettingsPage;
        private System.Windows.Forms.TabPage imageStrokePage;
        private System.Windows.Forms.TabPage imageAttributesPage;
        private System.Windows.Forms.TabPage textShadowPage;
        private System.Windows.Forms.TabPage textStrokePage;
        private System.Windows.Forms.TabPage textBackPage;
        private System.Windows.Forms.TabPage textFillPage;
        private System.Windows.Forms.TabPage textFontPage;
        private System.Windows.Forms.TabPage barcodePage;
        private System.Windows.Forms.TabPage imagePage;
        private System.Windows.Forms.Panel imagePageMainPanel;
        private System.Windows.Forms.Button outputFileButton;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ListBox imageInsertionListBox;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button specialFileOpenButton;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton imageInsertionRadioButton;
        private System.Windows.Forms.TabControl tabControl1;
    }
}
