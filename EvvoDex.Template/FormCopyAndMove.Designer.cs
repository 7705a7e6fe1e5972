#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class FormCopyAndMove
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
            this.docLabel = new System.Windows.Forms.Label();
            this.docComboBox = new System.Windows.Forms.ComboBox();
            this.formLabel = new System.Windows.Forms.Label();
            this.formListBox = new System.Windows.Forms.ListBox();
            this.copyCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // docLabel
            // 
            this.docLabel.AutoSize = true;
            this.docLabel.Location = new System.Drawing.Point(12, 12);
            this.docLabel.Name = "docLabel";
            this.docLabel.Size = new System.Drawing.Size(131, 12);
            this.docLabel.TabIndex = 0;
            this.docLabel.Text = "移動先ドキュメント(&T):";
            // 
            // docComboBox
            // 
            this.docComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.docComboBox.FormattingEnabled = true;
            this.docComboBox.Location = new System.Drawing.Point(14, 30);
            this.docComboBox.Name = "docComboBox";
            this.docComboBox.Size = new System.Drawing.Size(266, 20);
            this.docComboBox.TabIndex = 1;
            this.docComboBox.SelectedIndexChanged += new System.EventHandler(this.docComboBox_SelectedIndexChanged);
            // 
            // formLabel
            // 
            this.formLabel.AutoSize = true;
            this.formLabel.Location = new System.Drawing.Point(12, 62);
            this.formLabel.Name = "formLabel";
            this.formLabel.Size = new System.Drawing.Size(61, 12);
            this.formLabel.TabIndex = 2;
            this.formLabel.Text = "挿入先(&B):";
            // 
            // formListBox
            // 
            this.formListBox.FormattingEnabled = true;
            this.formListBox.ItemHeight = 12;
            this.formListBox.Location = new System.Drawing.Point(14, 80);
            this.formListBox.Name = "formListBox";
            this.formListBox.Size = new System.Drawing.Size(266, 136);
            this.formListBox.TabIndex = 3;
            // 
            // copyCheckBox
            // 
            this.copyCheckBox.AutoSize = true;
            this.copyCheckBox.Location = new System.Drawing.Point(14, 228);
            this.copyCheckBox.Name = "copyCheckBox";
            this.copyCheckBox.Size = new System.Drawing.Size(124, 16);
            this.copyCheckBox.TabIndex = 4;
            this.copyCheckBox.Text = "コピーを作成する(&C)";
            this.copyCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(124, 258);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(205, 258);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // FormCopyAndMove
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(294, 293);
            this.Controls.Add(this.docLabel);
            this.Controls.Add(this.docComboBox);
            this.Controls.Add(this.formLabel);
            this.Controls.Add(this.formListBox);
            this.Controls.Add(this.copyCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCopyAndMove";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "フォームの移動またはコピー";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label docLabel;
        private System.Windows.Forms.ComboBox docComboBox;
        private System.Windows.Forms.Label formLabel;
        private System.Windows.Forms.ListBox formListBox;
        private System.Windows.Forms.CheckBox copyCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
