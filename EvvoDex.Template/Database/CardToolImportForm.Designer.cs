#pragma warning disable 1591

namespace EvvoDex.Template.Database
{
    partial class CardToolImportForm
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
            this.formPathLabel = new System.Windows.Forms.Label();
            this.formPathTextBox = new System.Windows.Forms.TextBox();
            this.formBrowseButton = new System.Windows.Forms.Button();
            this.dbPathLabel = new System.Windows.Forms.Label();
            this.dbPathTextBox = new System.Windows.Forms.TextBox();
            this.dbBrowseButton = new System.Windows.Forms.Button();
            this.passPathLabel = new System.Windows.Forms.Label();
            this.passPathTextBox = new System.Windows.Forms.TextBox();
            this.passBrowseButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // formPathLabel
            // 
            this.formPathLabel.AutoSize = true;
            this.formPathLabel.Location = new System.Drawing.Point(12, 15);
            this.formPathLabel.Name = "formPathLabel";
            this.formPathLabel.Size = new System.Drawing.Size(90, 12);
            this.formPathLabel.TabIndex = 0;
            this.formPathLabel.Text = "フォーム(&F)";
            // 
            // formPathTextBox
            // 
            this.formPathTextBox.Location = new System.Drawing.Point(14, 32);
            this.formPathTextBox.Name = "formPathTextBox";
            this.formPathTextBox.Size = new System.Drawing.Size(340, 19);
            this.formPathTextBox.TabIndex = 1;
            // 
            // formBrowseButton
            // 
            this.formBrowseButton.Location = new System.Drawing.Point(362, 30);
            this.formBrowseButton.Name = "formBrowseButton";
            this.formBrowseButton.Size = new System.Drawing.Size(80, 23);
            this.formBrowseButton.TabIndex = 2;
            this.formBrowseButton.Text = "参照...";
            this.formBrowseButton.UseVisualStyleBackColor = true;
            this.formBrowseButton.Click += new System.EventHandler(this.formBrowseButton_Click);
            // 
            // dbPathLabel
            // 
            this.dbPathLabel.AutoSize = true;
            this.dbPathLabel.Location = new System.Drawing.Point(12, 65);
            this.dbPathLabel.Name = "dbPathLabel";
            this.dbPathLabel.Size = new System.Drawing.Size(90, 12);
            this.dbPathLabel.TabIndex = 3;
            this.dbPathLabel.Text = "データベース(&D)";
            // 
            // dbPathTextBox
            // 
            this.dbPathTextBox.Location = new System.Drawing.Point(14, 82);
            this.dbPathTextBox.Name = "dbPathTextBox";
            this.dbPathTextBox.Size = new System.Drawing.Size(340, 19);
            this.dbPathTextBox.TabIndex = 4;
            // 
            // dbBrowseButton
            // 
            this.dbBrowseButton.Location = new System.Drawing.Point(362, 80);
            this.dbBrowseButton.Name = "dbBrowseButton";
            this.dbBrowseButton.Size = new System.Drawing.Size(80, 23);
            this.dbBrowseButton.TabIndex = 5;
            this.dbBrowseButton.Text = "参照...";
            this.dbBrowseButton.UseVisualStyleBackColor = true;
            this.dbBrowseButton.Click += new System.EventHandler(this.dbBrowseButton_Click);
            // 
            // passPathLabel
            // 
            this.passPathLabel.AutoSize = true;
            this.passPathLabel.Location = new System.Drawing.Point(12, 115);
            this.passPathLabel.Name = "passPathLabel";
            this.passPathLabel.Size = new System.Drawing.Size(200, 12);
            this.passPathLabel.TabIndex = 6;
            this.passPathLabel.Text = "パスワード(Users.MDB)(&P)";
            // 
            // passPathTextBox
            // 
            this.passPathTextBox.Location = new System.Drawing.Point(14, 132);
            this.passPathTextBox.Name = "passPathTextBox";
            this.passPathTextBox.Size = new System.Drawing.Size(340, 19);
            this.passPathTextBox.TabIndex = 7;
            // 
            // passBrowseButton
            // 
            this.passBrowseButton.Location = new System.Drawing.Point(362, 130);
            this.passBrowseButton.Name = "passBrowseButton";
            this.passBrowseButton.Size = new System.Drawing.Size(80, 23);
            this.passBrowseButton.TabIndex = 8;
            this.passBrowseButton.Text = "参照...";
            this.passBrowseButton.UseVisualStyleBackColor = true;
            this.passBrowseButton.Click += new System.EventHandler(this.passBrowseButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(260, 172);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(354, 172);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // CardToolImportForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(456, 209);
            this.Controls.Add(this.formPathLabel);
            this.Controls.Add(this.formPathTextBox);
            this.Controls.Add(this.formBrowseButton);
            this.Controls.Add(this.dbPathLabel);
            this.Controls.Add(this.dbPathTextBox);
            this.Controls.Add(this.dbBrowseButton);
            this.Controls.Add(this.passPathLabel);
            this.Controls.Add(this.passPathTextBox);
            this.Controls.Add(this.passBrowseButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CardToolImportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "名刺作成支援ツールの取り込み";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label formPathLabel;
        private System.Windows.Forms.TextBox formPathTextBox;
        private System.Windows.Forms.Button formBrowseButton;
        private System.Windows.Forms.Label dbPathLabel;
        private System.Windows.Forms.TextBox dbPathTextBox;
        private System.Windows.Forms.Button dbBrowseButton;
        private System.Windows.Forms.Label passPathLabel;
        private System.Windows.Forms.TextBox passPathTextBox;
        private System.Windows.Forms.Button passBrowseButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
