#pragma warning disable 1591

namespace EvvoDex.Template.Representation
{
    partial class RepresentationForm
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
            this.clientLabel = new System.Windows.Forms.Label();
            this.clientTextBox = new System.Windows.Forms.TextBox();
            this.representer1Label = new System.Windows.Forms.Label();
            this.representer1ComboBox = new System.Windows.Forms.ComboBox();
            this.representer2Label = new System.Windows.Forms.Label();
            this.representer2ComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clientLabel
            // 
            this.clientLabel.AutoSize = true;
            this.clientLabel.Location = new System.Drawing.Point(12, 16);
            this.clientLabel.Name = "clientLabel";
            this.clientLabel.Size = new System.Drawing.Size(60, 12);
            this.clientLabel.TabIndex = 0;
            this.clientLabel.Text = "ユーザー";
            // 
            // clientTextBox
            // 
            this.clientTextBox.Location = new System.Drawing.Point(110, 13);
            this.clientTextBox.Name = "clientTextBox";
            this.clientTextBox.ReadOnly = true;
            this.clientTextBox.Size = new System.Drawing.Size(200, 19);
            this.clientTextBox.TabIndex = 1;
            // 
            // representer1Label
            // 
            this.representer1Label.AutoSize = true;
            this.representer1Label.Location = new System.Drawing.Point(12, 46);
            this.representer1Label.Name = "representer1Label";
            this.representer1Label.Size = new System.Drawing.Size(80, 12);
            this.representer1Label.TabIndex = 2;
            this.representer1Label.Text = "代行者 1(&1)";
            // 
            // representer1ComboBox
            // 
            this.representer1ComboBox.FormattingEnabled = true;
            this.representer1ComboBox.Location = new System.Drawing.Point(110, 43);
            this.representer1ComboBox.Name = "representer1ComboBox";
            this.representer1ComboBox.Size = new System.Drawing.Size(200, 20);
            this.representer1ComboBox.TabIndex = 3;
            // 
            // representer2Label
            // 
            this.representer2Label.AutoSize = true;
            this.representer2Label.Location = new System.Drawing.Point(12, 76);
            this.representer2Label.Name = "representer2Label";
            this.representer2Label.Size = new System.Drawing.Size(80, 12);
            this.representer2Label.TabIndex = 4;
            this.representer2Label.Text = "代行者 2(&2)";
            // 
            // representer2ComboBox
            // 
            this.representer2ComboBox.FormattingEnabled = true;
            this.representer2ComboBox.Location = new System.Drawing.Point(110, 73);
            this.representer2ComboBox.Name = "representer2ComboBox";
            this.representer2ComboBox.Size = new System.Drawing.Size(200, 20);
            this.representer2ComboBox.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(128, 110);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(222, 110);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // RepresentationForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(324, 145);
            this.Controls.Add(this.clientLabel);
            this.Controls.Add(this.clientTextBox);
            this.Controls.Add(this.representer1Label);
            this.Controls.Add(this.representer1ComboBox);
            this.Controls.Add(this.representer2Label);
            this.Controls.Add(this.representer2ComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RepresentationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "代行者の設定";
            this.Load += new System.EventHandler(this.RepresentationForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label clientLabel;
        private System.Windows.Forms.TextBox clientTextBox;
        private System.Windows.Forms.Label representer1Label;
        private System.Windows.Forms.ComboBox representer1ComboBox;
        private System.Windows.Forms.Label representer2Label;
        private System.Windows.Forms.ComboBox representer2ComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
