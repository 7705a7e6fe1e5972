#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class BarcodeAdCommonPanel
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.typeGroupBox = new System.Windows.Forms.GroupBox();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.dataKindGroupBox = new System.Windows.Forms.GroupBox();
            this.insertRadioButton = new System.Windows.Forms.RadioButton();
            this.macroRadioButton = new System.Windows.Forms.RadioButton();
            this.fixRadioButton = new System.Windows.Forms.RadioButton();
            this.dataGroupBox = new System.Windows.Forms.GroupBox();
            this.wizardButton = new System.Windows.Forms.Button();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.insertionGroupBox = new System.Windows.Forms.GroupBox();
            this.insertionListBox = new System.Windows.Forms.ListBox();
            this.typeGroupBox.SuspendLayout();
            this.dataKindGroupBox.SuspendLayout();
            this.dataGroupBox.SuspendLayout();
            this.insertionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // typeGroupBox
            // 
            this.typeGroupBox.Controls.Add(this.typeComboBox);
            this.typeGroupBox.Location = new System.Drawing.Point(3, 3);
            this.typeGroupBox.Name = "typeGroupBox";
            this.typeGroupBox.Size = new System.Drawing.Size(237, 48);
            this.typeGroupBox.TabIndex = 0;
            this.typeGroupBox.TabStop = false;
            this.typeGroupBox.Text = "コードの種類";
            // 
            // typeComboBox
            // 
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Location = new System.Drawing.Point(10, 18);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new System.Drawing.Size(215, 20);
            this.typeComboBox.TabIndex = 0;
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // dataKindGroupBox
            // 
            this.dataKindGroupBox.Controls.Add(this.insertRadioButton);
            this.dataKindGroupBox.Controls.Add(this.macroRadioButton);
            this.dataKindGroupBox.Controls.Add(this.fixRadioButton);
            this.dataKindGroupBox.Location = new System.Drawing.Point(3, 54);
            this.dataKindGroupBox.Name = "dataKindGroupBox";
            this.dataKindGroupBox.Size = new System.Drawing.Size(237, 44);
            this.dataKindGroupBox.TabIndex = 1;
            this.dataKindGroupBox.TabStop = false;
            this.dataKindGroupBox.Text = "データの種類";
            // 
            // fixRadioButton
            // 
            this.fixRadioButton.AutoSize = true;
            this.fixRadioButton.Location = new System.Drawing.Point(10, 18);
            this.fixRadioButton.Name = "fixRadioButton";
            this.fixRadioButton.Size = new System.Drawing.Size(47, 16);
            this.fixRadioButton.TabIndex = 0;
            this.fixRadioButton.TabStop = true;
            this.fixRadioButton.Text = "固定";
            this.fixRadioButton.UseVisualStyleBackColor = true;
            this.fixRadioButton.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // macroRadioButton
            // 
            this.macroRadioButton.AutoSize = true;
            this.macroRadioButton.Location = new System.Drawing.Point(80, 18);
            this.macroRadioButton.Name = "macroRadioButton";
            this.macroRadioButton.Size = new System.Drawing.Size(51, 16);
            this.macroRadioButton.TabIndex = 1;
            this.macroRadioButton.TabStop = true;
            this.macroRadioButton.Text = "マクロ";
            this.macroRadioButton.UseVisualStyleBackColor = true;
            this.macroRadioButton.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // insertRadioButton
            // 
            this.insertRadioButton.AutoSize = true;
            this.insertRadioButton.Location = new System.Drawing.Point(150, 18);
            this.insertRadioButton.Name = "insertRadioButton";
            this.insertRadioButton.Size = new System.Drawing.Size(71, 16);
            this.insertRadioButton.TabIndex = 2;
            this.insertRadioButton.TabStop = true;
            this.insertRadioButton.Text = "差し込み";
            this.insertRadioButton.UseVisualStyleBackColor = true;
            this.insertRadioButton.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // dataGroupBox
            // 
            this.dataGroupBox.Controls.Add(this.wizardButton);
            this.dataGroupBox.Controls.Add(this.codeTextBox);
            this.dataGroupBox.Location = new System.Drawing.Point(3, 101);
            this.dataGroupBox.Name = "dataGroupBox";
            this.dataGroupBox.Size = new System.Drawing.Size(237, 110);
            this.dataGroupBox.TabIndex = 2;
            this.dataGroupBox.TabStop = false;
            this.dataGroupBox.Text = "データ";
            // 
            // codeTextBox
            // 
            this.codeTextBox.Location = new System.Drawing.Point(10, 18);
            this.codeTextBox.Multiline = true;
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.codeTextBox.Size = new System.Drawing.Size(215, 56);
            this.codeTextBox.TabIndex = 0;
            this.codeTextBox.TextChanged += new System.EventHandler(this.codeTextBox_TextChanged);
            // 
            // wizardButton
            // 
            this.wizardButton.Location = new System.Drawing.Point(139, 80);
            this.wizardButton.Name = "wizardButton";
            this.wizardButton.Size = new System.Drawing.Size(86, 23);
            this.wizardButton.TabIndex = 1;
            this.wizardButton.Text = "マクロの編集";
            this.wizardButton.UseVisualStyleBackColor = true;
            this.wizardButton.Click += new System.EventHandler(this.wizardButton_Click);
            // 
            // insertionGroupBox
            // 
            this.insertionGroupBox.Controls.Add(this.insertionListBox);
            this.insertionGroupBox.Location = new System.Drawing.Point(3, 101);
            this.insertionGroupBox.Name = "insertionGroupBox";
            this.insertionGroupBox.Size = new System.Drawing.Size(237, 200);
            this.insertionGroupBox.TabIndex = 3;
            this.insertionGroupBox.TabStop = false;
            this.insertionGroupBox.Text = "差し込み項目";
            this.insertionGroupBox.Visible = false;
            // 
            // insertionListBox
            // 
            this.insertionListBox.FormattingEnabled = true;
            this.insertionListBox.ItemHeight = 12;
            this.insertionListBox.Location = new System.Drawing.Point(10, 18);
            this.insertionListBox.Name = "insertionListBox";
            this.insertionListBox.Size = new System.Drawing.Size(215, 172);
            this.insertionListBox.TabIndex = 0;
            this.insertionListBox.SelectedIndexChanged += new System.EventHandler(this.insertionListBox_SelectedIndexChanged);
            // 
            // BarcodeAdCommonPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.insertionGroupBox);
            this.Controls.Add(this.dataGroupBox);
            this.Controls.Add(this.dataKindGroupBox);
            this.Controls.Add(this.typeGroupBox);
            this.Name = "BarcodeAdCommonPanel";
            this.Size = new System.Drawing.Size(245, 450);
            this.typeGroupBox.ResumeLayout(false);
            this.dataKindGroupBox.ResumeLayout(false);
            this.dataKindGroupBox.PerformLayout();
            this.dataGroupBox.ResumeLayout(false);
            this.dataGroupBox.PerformLayout();
            this.insertionGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox typeGroupBox;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.GroupBox dataKindGroupBox;
        private System.Windows.Forms.RadioButton fixRadioButton;
        private System.Windows.Forms.RadioButton macroRadioButton;
        private System.Windows.Forms.RadioButton insertRadioButton;
        private System.Windows.Forms.GroupBox dataGroupBox;
        private System.Windows.Forms.TextBox codeTextBox;
        private System.Windows.Forms.Button wizardButton;
        private System.Windows.Forms.GroupBox insertionGroupBox;
        private System.Windows.Forms.ListBox insertionListBox;
    }
}
