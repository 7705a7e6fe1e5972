#pragma warning disable 1591

namespace EvvoDex.Template.Dialogs
{
    partial class MacroWizardDialog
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.macroTextBox = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.insertPage = new System.Windows.Forms.TabPage();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.fieldListBox = new System.Windows.Forms.ListBox();
            this.insertFieldButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            this.functionListBox = new System.Windows.Forms.ListBox();
            this.functionDescLabel = new System.Windows.Forms.Label();
            this.insertFunctionButton = new System.Windows.Forms.Button();
            this.datePage = new System.Windows.Forms.TabPage();
            this.baseGroupBox = new System.Windows.Forms.GroupBox();
            this.baseDirectRadio = new System.Windows.Forms.RadioButton();
            this.baseDateTextBox = new System.Windows.Forms.TextBox();
            this.baseTimeTextBox = new System.Windows.Forms.TextBox();
            this.nowButton = new System.Windows.Forms.Button();
            this.baseDbRadio = new System.Windows.Forms.RadioButton();
            this.baseFieldComboBox = new System.Windows.Forms.ComboBox();
            this.calcGroupBox = new System.Windows.Forms.GroupBox();
            this.calcDirectRadio = new System.Windows.Forms.RadioButton();
            this.calcValue = new System.Windows.Forms.NumericUpDown();
            this.calcDbRadio = new System.Windows.Forms.RadioButton();
            this.calcFieldComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this.unitComboBox = new System.Windows.Forms.ComboBox();
            this.addCalcButton = new System.Windows.Forms.Button();
            this.removeCalcButton = new System.Windows.Forms.Button();
            this.calcListBox = new System.Windows.Forms.ListBox();
            this.formatGroupBox = new System.Windows.Forms.GroupBox();
            this.formatCheckBox = new System.Windows.Forms.CheckBox();
            this.formatComboBox = new System.Windows.Forms.ComboBox();
            this.japaneseCalendarCheckBox = new System.Windows.Forms.CheckBox();
            this.readMacroButton = new System.Windows.Forms.Button();
            this.makeMacroButton = new System.Windows.Forms.Button();
            this.checkButton = new System.Windows.Forms.Button();
            this.resultTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.insertPage.SuspendLayout();
            this.datePage.SuspendLayout();
            this.baseGroupBox.SuspendLayout();
            this.calcGroupBox.SuspendLayout();
            this.formatGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcValue)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(47, 12);
            label1.TabIndex = 0;
            label1.Text = "マクロ式";
            // 
            // macroTextBox
            // 
            this.macroTextBox.Location = new System.Drawing.Point(12, 28);
            this.macroTextBox.Multiline = true;
            this.macroTextBox.Name = "macroTextBox";
            this.macroTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.macroTextBox.Size = new System.Drawing.Size(496, 60);
            this.macroTextBox.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.insertPage);
            this.tabControl1.Controls.Add(this.datePage);
            this.tabControl1.Location = new System.Drawing.Point(12, 96);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(496, 330);
            this.tabControl1.TabIndex = 2;
            // 
            // insertPage
            // 
            this.insertPage.Controls.Add(label2);
            this.insertPage.Controls.Add(this.fieldListBox);
            this.insertPage.Controls.Add(this.insertFieldButton);
            this.insertPage.Controls.Add(label3);
            this.insertPage.Controls.Add(this.functionListBox);
            this.insertPage.Controls.Add(this.functionDescLabel);
            this.insertPage.Controls.Add(this.insertFunctionButton);
            this.insertPage.Location = new System.Drawing.Point(4, 22);
            this.insertPage.Name = "insertPage";
            this.insertPage.Padding = new System.Windows.Forms.Padding(3);
            this.insertPage.Size = new System.Drawing.Size(488, 304);
            this.insertPage.TabIndex = 0;
            this.insertPage.Text = "項目と関数";
            this.insertPage.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 8);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(71, 12);
            label2.TabIndex = 0;
            label2.Text = "差し込み項目";
            // 
            // fieldListBox
            // 
            this.fieldListBox.FormattingEnabled = true;
            this.fieldListBox.IntegralHeight = false;
            this.fieldListBox.ItemHeight = 12;
            this.fieldListBox.Location = new System.Drawing.Point(6, 24);
            this.fieldListBox.Name = "fieldListBox";
            this.fieldListBox.Size = new System.Drawing.Size(230, 242);
            this.fieldListBox.TabIndex = 1;
            this.fieldListBox.DoubleClick += new System.EventHandler(this.insertFieldButton_Click);
            // 
            // insertFieldButton
            // 
            this.insertFieldButton.Location = new System.Drawing.Point(6, 272);
            this.insertFieldButton.Name = "insertFieldButton";
            this.insertFieldButton.Size = new System.Drawing.Size(100, 23);
            this.insertFieldButton.TabIndex = 2;
            this.insertFieldButton.Text = "項目を挿入";
            this.insertFieldButton.UseVisualStyleBackColor = true;
            this.insertFieldButton.Click += new System.EventHandler(this.insertFieldButton_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(250, 8);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(29, 12);
            label3.TabIndex = 3;
            label3.Text = "関数";
            // 
            // functionListBox
            // 
            this.functionListBox.FormattingEnabled = true;
            this.functionListBox.IntegralHeight = false;
            this.functionListBox.ItemHeight = 12;
            this.functionListBox.Location = new System.Drawing.Point(250, 24);
            this.functionListBox.Name = "functionListBox";
            this.functionListBox.Size = new System.Drawing.Size(230, 210);
            this.functionListBox.TabIndex = 4;
            this.functionListBox.DoubleClick += new System.EventHandler(this.insertFunctionButton_Click);
            this.functionListBox.SelectedIndexChanged += new System.EventHandler(this.functionListBox_SelectedIndexChanged);
            // 
            // functionDescLabel
            // 
            this.functionDescLabel.Location = new System.Drawing.Point(250, 238);
            this.functionDescLabel.Name = "functionDescLabel";
            this.functionDescLabel.Size = new System.Drawing.Size(230, 30);
            this.functionDescLabel.TabIndex = 5;
            // 
            // insertFunctionButton
            // 
            this.insertFunctionButton.Location = new System.Drawing.Point(250, 272);
            this.insertFunctionButton.Name = "insertFunctionButton";
            this.insertFunctionButton.Size = new System.Drawing.Size(100, 23);
            this.insertFunctionButton.TabIndex = 6;
            this.insertFunctionButton.Text = "関数を挿入";
            this.insertFunctionButton.UseVisualStyleBackColor = true;
            this.insertFunctionButton.Click += new System.EventHandler(this.insertFunctionButton_Click);
            // 
            // datePage
            // 
            this.datePage.Controls.Add(this.baseGroupBox);
            this.datePage.Controls.Add(this.calcGroupBox);
            this.datePage.Controls.Add(this.formatGroupBox);
            this.datePage.Controls.Add(this.readMacroButton);
            this.datePage.Controls.Add(this.makeMacroButton);
            this.datePage.Location = new System.Drawing.Point(4, 22);
            this.datePage.Name = "datePage";
            this.datePage.Padding = new System.Windows.Forms.Padding(3);
            this.datePage.Size = new System.Drawing.Size(488, 304);
            this.datePage.TabIndex = 1;
            this.datePage.Text = "日時の計算";
            this.datePage.UseVisualStyleBackColor = true;
            // 
            // baseGroupBox
            // 
            this.baseGroupBox.Controls.Add(this.baseDirectRadio);
            this.baseGroupBox.Controls.Add(this.baseDateTextBox);
            this.baseGroupBox.Controls.Add(this.baseTimeTextBox);
            this.baseGroupBox.Controls.Add(this.nowButton);
            this.baseGroupBox.Controls.Add(this.baseDbRadio);
            this.baseGroupBox.Controls.Add(this.baseFieldComboBox);
            this.baseGroupBox.Location = new System.Drawing.Point(6, 6);
            this.baseGroupBox.Name = "baseGroupBox";
            this.baseGroupBox.Size = new System.Drawing.Size(476, 70);
            this.baseGroupBox.TabIndex = 0;
            this.baseGroupBox.TabStop = false;
            this.baseGroupBox.Text = "基準日時";
            // 
            // baseDirectRadio
            // 
            this.baseDirectRadio.AutoSize = true;
            this.baseDirectRadio.Location = new System.Drawing.Point(10, 18);
            this.baseDirectRadio.Name = "baseDirectRadio";
            this.baseDirectRadio.Size = new System.Drawing.Size(71, 16);
            this.baseDirectRadio.TabIndex = 0;
            this.baseDirectRadio.TabStop = true;
            this.baseDirectRadio.Text = "直接入力";
            this.baseDirectRadio.UseVisualStyleBackColor = true;
            this.baseDirectRadio.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // baseDateTextBox
            // 
            this.baseDateTextBox.Location = new System.Drawing.Point(110, 16);
            this.baseDateTextBox.Name = "baseDateTextBox";
            this.baseDateTextBox.Size = new System.Drawing.Size(90, 19);
            this.baseDateTextBox.TabIndex = 1;
            // 
            // baseTimeTextBox
            // 
            this.baseTimeTextBox.Location = new System.Drawing.Point(206, 16);
            this.baseTimeTextBox.Name = "baseTimeTextBox";
            this.baseTimeTextBox.Size = new System.Drawing.Size(70, 19);
            this.baseTimeTextBox.TabIndex = 2;
            // 
            // nowButton
            // 
            this.nowButton.Location = new System.Drawing.Point(282, 14);
            this.nowButton.Name = "nowButton";
            this.nowButton.Size = new System.Drawing.Size(75, 23);
            this.nowButton.TabIndex = 3;
            this.nowButton.Text = "現在日時";
            this.nowButton.UseVisualStyleBackColor = true;
            this.nowButton.Click += new System.EventHandler(this.nowButton_Click);
            // 
            // baseDbRadio
            // 
            this.baseDbRadio.AutoSize = true;
            this.baseDbRadio.Location = new System.Drawing.Point(10, 44);
            this.baseDbRadio.Name = "baseDbRadio";
            this.baseDbRadio.Size = new System.Drawing.Size(89, 16);
            this.baseDbRadio.TabIndex = 4;
            this.baseDbRadio.TabStop = true;
            this.baseDbRadio.Text = "差し込み項目";
            this.baseDbRadio.UseVisualStyleBackColor = true;
            this.baseDbRadio.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // baseFieldComboBox
            // 
            this.baseFieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baseFieldComboBox.FormattingEnabled = true;
            this.baseFieldComboBox.Location = new System.Drawing.Point(110, 42);
            this.baseFieldComboBox.Name = "baseFieldComboBox";
            this.baseFieldComboBox.Size = new System.Drawing.Size(247, 20);
            this.baseFieldComboBox.TabIndex = 5;
            // 
            // calcGroupBox
            // 
            this.calcGroupBox.Controls.Add(this.calcDirectRadio);
            this.calcGroupBox.Controls.Add(this.calcValue);
            this.calcGroupBox.Controls.Add(this.calcDbRadio);
            this.calcGroupBox.Controls.Add(this.calcFieldComboBox);
            this.calcGroupBox.Controls.Add(label4);
            this.calcGroupBox.Controls.Add(this.unitComboBox);
            this.calcGroupBox.Controls.Add(this.addCalcButton);
            this.calcGroupBox.Controls.Add(this.removeCalcButton);
            this.calcGroupBox.Controls.Add(this.calcListBox);
            this.calcGroupBox.Location = new System.Drawing.Point(6, 80);
            this.calcGroupBox.Name = "calcGroupBox";
            this.calcGroupBox.Size = new System.Drawing.Size(476, 116);
            this.calcGroupBox.TabIndex = 1;
            this.calcGroupBox.TabStop = false;
            this.calcGroupBox.Text = "加算・減算";
            // 
            // calcDirectRadio
            // 
            this.calcDirectRadio.AutoSize = true;
            this.calcDirectRadio.Location = new System.Drawing.Point(10, 18);
            this.calcDirectRadio.Name = "calcDirectRadio";
            this.calcDirectRadio.Size = new System.Drawing.Size(71, 16);
            this.calcDirectRadio.TabIndex = 0;
            this.calcDirectRadio.TabStop = true;
            this.calcDirectRadio.Text = "直接入力";
            this.calcDirectRadio.UseVisualStyleBackColor = true;
            this.calcDirectRadio.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // calcValue
            // 
            this.calcValue.Location = new System.Drawing.Point(110, 16);
            this.calcValue.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.calcValue.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.calcValue.Name = "calcValue";
            this.calcValue.Size = new System.Drawing.Size(70, 19);
            this.calcValue.TabIndex = 1;
            this.calcValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.calcValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // calcDbRadio
            // 
            this.calcDbRadio.AutoSize = true;
            this.calcDbRadio.Location = new System.Drawing.Point(10, 44);
            this.calcDbRadio.Name = "calcDbRadio";
            this.calcDbRadio.Size = new System.Drawing.Size(89, 16);
            this.calcDbRadio.TabIndex = 2;
            this.calcDbRadio.TabStop = true;
            this.calcDbRadio.Text = "差し込み項目";
            this.calcDbRadio.UseVisualStyleBackColor = true;
            this.calcDbRadio.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // calcFieldComboBox
            // 
            this.calcFieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.calcFieldComboBox.FormattingEnabled = true;
            this.calcFieldComboBox.Location = new System.Drawing.Point(110, 42);
            this.calcFieldComboBox.Name = "calcFieldComboBox";
            this.calcFieldComboBox.Size = new System.Drawing.Size(160, 20);
            this.calcFieldComboBox.TabIndex = 3;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(282, 20);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(29, 12);
            label4.TabIndex = 4;
            label4.Text = "単位";
            // 
            // unitComboBox
            // 
            this.unitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitComboBox.FormattingEnabled = true;
            this.unitComboBox.Location = new System.Drawing.Point(316, 16);
            this.unitComboBox.Name = "unitComboBox";
            this.unitComboBox.Size = new System.Drawing.Size(60, 20);
            this.unitComboBox.TabIndex = 5;
            // 
            // addCalcButton
            // 
            this.addCalcButton.Location = new System.Drawing.Point(390, 14);
            this.addCalcButton.Name = "addCalcButton";
            this.addCalcButton.Size = new System.Drawing.Size(75, 23);
            this.addCalcButton.TabIndex = 6;
            this.addCalcButton.Text = "追加";
            this.addCalcButton.UseVisualStyleBackColor = true;
            this.addCalcButton.Click += new System.EventHandler(this.addCalcButton_Click);
            // 
            // removeCalcButton
            // 
            this.removeCalcButton.Location = new System.Drawing.Point(390, 40);
            this.removeCalcButton.Name = "removeCalcButton";
            this.removeCalcButton.Size = new System.Drawing.Size(75, 23);
            this.removeCalcButton.TabIndex = 7;
            this.removeCalcButton.Text = "削除";
            this.removeCalcButton.UseVisualStyleBackColor = true;
            this.removeCalcButton.Click += new System.EventHandler(this.removeCalcButton_Click);
            // 
            // calcListBox
            // 
            this.calcListBox.FormattingEnabled = true;
            this.calcListBox.IntegralHeight = false;
            this.calcListBox.ItemHeight = 12;
            this.calcListBox.Location = new System.Drawing.Point(10, 68);
            this.calcListBox.Name = "calcListBox";
            this.calcListBox.Size = new System.Drawing.Size(455, 40);
            this.calcListBox.TabIndex = 8;
            // 
            // formatGroupBox
            // 
            this.formatGroupBox.Controls.Add(this.formatCheckBox);
            this.formatGroupBox.Controls.Add(this.formatComboBox);
            this.formatGroupBox.Controls.Add(this.japaneseCalendarCheckBox);
            this.formatGroupBox.Location = new System.Drawing.Point(6, 200);
            this.formatGroupBox.Name = "formatGroupBox";
            this.formatGroupBox.Size = new System.Drawing.Size(476, 50);
            this.formatGroupBox.TabIndex = 2;
            this.formatGroupBox.TabStop = false;
            this.formatGroupBox.Text = "表示書式";
            // 
            // formatCheckBox
            // 
            this.formatCheckBox.AutoSize = true;
            this.formatCheckBox.Location = new System.Drawing.Point(10, 20);
            this.formatCheckBox.Name = "formatCheckBox";
            this.formatCheckBox.Size = new System.Drawing.Size(104, 16);
            this.formatCheckBox.TabIndex = 0;
            this.formatCheckBox.Text = "書式を指定する";
            this.formatCheckBox.UseVisualStyleBackColor = true;
            this.formatCheckBox.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // formatComboBox
            // 
            this.formatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.formatComboBox.FormattingEnabled = true;
            this.formatComboBox.Location = new System.Drawing.Point(130, 18);
            this.formatComboBox.Name = "formatComboBox";
            this.formatComboBox.Size = new System.Drawing.Size(220, 20);
            this.formatComboBox.TabIndex = 1;
            // 
            // japaneseCalendarCheckBox
            // 
            this.japaneseCalendarCheckBox.AutoSize = true;
            this.japaneseCalendarCheckBox.Location = new System.Drawing.Point(370, 20);
            this.japaneseCalendarCheckBox.Name = "japaneseCalendarCheckBox";
            this.japaneseCalendarCheckBox.Size = new System.Drawing.Size(48, 16);
            this.japaneseCalendarCheckBox.TabIndex = 2;
            this.japaneseCalendarCheckBox.Text = "和暦";
            this.japaneseCalendarCheckBox.UseVisualStyleBackColor = true;
            // 
            // readMacroButton
            // 
            this.readMacroButton.Location = new System.Drawing.Point(6, 262);
            this.readMacroButton.Name = "readMacroButton";
            this.readMacroButton.Size = new System.Drawing.Size(150, 23);
            this.readMacroButton.TabIndex = 3;
            this.readMacroButton.Text = "選択部分を読み込む";
            this.readMacroButton.UseVisualStyleBackColor = true;
            this.readMacroButton.Click += new System.EventHandler(this.readMacroButton_Click);
            // 
            // makeMacroButton
            // 
            this.makeMacroButton.Location = new System.Drawing.Point(332, 262);
            this.makeMacroButton.Name = "makeMacroButton";
            this.makeMacroButton.Size = new System.Drawing.Size(150, 23);
            this.makeMacroButton.TabIndex = 4;
            this.makeMacroButton.Text = "マクロを作成して挿入";
            this.makeMacroButton.UseVisualStyleBackColor = true;
            this.makeMacroButton.Click += new System.EventHandler(this.makeMacroButton_Click);
            // 
            // checkButton
            // 
            this.checkButton.Location = new System.Drawing.Point(12, 436);
            this.checkButton.Name = "checkButton";
            this.checkButton.Size = new System.Drawing.Size(90, 23);
            this.checkButton.TabIndex = 3;
            this.checkButton.Text = "結果の確認";
            this.checkButton.UseVisualStyleBackColor = true;
            this.checkButton.Click += new System.EventHandler(this.checkButton_Click);
            // 
            // resultTextBox
            // 
            this.resultTextBox.Location = new System.Drawing.Point(108, 438);
            this.resultTextBox.Name = "resultTextBox";
            this.resultTextBox.ReadOnly = true;
            this.resultTextBox.Size = new System.Drawing.Size(230, 19);
            this.resultTextBox.TabIndex = 4;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(352, 436);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(433, 436);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // MacroWizardDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(520, 470);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.resultTextBox);
            this.Controls.Add(this.checkButton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.macroTextBox);
            this.Controls.Add(label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MacroWizardDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "マクロ ウィザード";
            this.Load += new System.EventHandler(this.MacroWizardDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.insertPage.ResumeLayout(false);
            this.insertPage.PerformLayout();
            this.datePage.ResumeLayout(false);
            this.baseGroupBox.ResumeLayout(false);
            this.baseGroupBox.PerformLayout();
            this.calcGroupBox.ResumeLayout(false);
            this.calcGroupBox.PerformLayout();
            this.formatGroupBox.ResumeLayout(false);
            this.formatGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox macroTextBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage insertPage;
        private System.Windows.Forms.ListBox fieldListBox;
        private System.Windows.Forms.Button insertFieldButton;
        private System.Windows.Forms.ListBox functionListBox;
        private System.Windows.Forms.Label functionDescLabel;
        private System.Windows.Forms.Button insertFunctionButton;
        private System.Windows.Forms.TabPage datePage;
        private System.Windows.Forms.GroupBox baseGroupBox;
        private System.Windows.Forms.RadioButton baseDirectRadio;
        private System.Windows.Forms.TextBox baseDateTextBox;
        private System.Windows.Forms.TextBox baseTimeTextBox;
        private System.Windows.Forms.Button nowButton;
        private System.Windows.Forms.RadioButton baseDbRadio;
        private System.Windows.Forms.ComboBox baseFieldComboBox;
        private System.Windows.Forms.GroupBox calcGroupBox;
        private System.Windows.Forms.RadioButton calcDirectRadio;
        private System.Windows.Forms.NumericUpDown calcValue;
        private System.Windows.Forms.RadioButton calcDbRadio;
        private System.Windows.Forms.ComboBox calcFieldComboBox;
        private System.Windows.Forms.ComboBox unitComboBox;
        private System.Windows.Forms.Button addCalcButton;
        private System.Windows.Forms.Button removeCalcButton;
        private System.Windows.Forms.ListBox calcListBox;
        private System.Windows.Forms.GroupBox formatGroupBox;
        private System.Windows.Forms.CheckBox formatCheckBox;
        private System.Windows.Forms.ComboBox formatComboBox;
        private System.Windows.Forms.CheckBox japaneseCalendarCheckBox;
        private System.Windows.Forms.Button readMacroButton;
        private System.Windows.Forms.Button makeMacroButton;
        private System.Windows.Forms.Button checkButton;
        private System.Windows.Forms.TextBox resultTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
