#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class ManagementSettingForm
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
            this.managementCheckBox = new System.Windows.Forms.CheckBox();
            this.columnsLabel = new System.Windows.Forms.Label();
            this.columnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.fixTextCheckBox = new System.Windows.Forms.CheckBox();
            this.fixTextCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // managementCheckBox
            // 
            this.managementCheckBox.AutoSize = true;
            this.managementCheckBox.Location = new System.Drawing.Point(14, 12);
            this.managementCheckBox.Name = "managementCheckBox";
            this.managementCheckBox.Size = new System.Drawing.Size(150, 16);
            this.managementCheckBox.TabIndex = 0;
            this.managementCheckBox.Text = "管理モードを使う(&M)";
            this.managementCheckBox.UseVisualStyleBackColor = true;
            this.managementCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // columnsLabel
            // 
            this.columnsLabel.AutoSize = true;
            this.columnsLabel.Location = new System.Drawing.Point(12, 38);
            this.columnsLabel.Name = "columnsLabel";
            this.columnsLabel.Size = new System.Drawing.Size(200, 12);
            this.columnsLabel.TabIndex = 1;
            this.columnsLabel.Text = "編集を許可する項目(&C)";
            // 
            // columnsCheckedListBox
            // 
            this.columnsCheckedListBox.CheckOnClick = true;
            this.columnsCheckedListBox.FormattingEnabled = true;
            this.columnsCheckedListBox.Location = new System.Drawing.Point(14, 56);
            this.columnsCheckedListBox.Name = "columnsCheckedListBox";
            this.columnsCheckedListBox.Size = new System.Drawing.Size(200, 200);
            this.columnsCheckedListBox.TabIndex = 2;
            // 
            // fixTextCheckBox
            // 
            this.fixTextCheckBox.AutoSize = true;
            this.fixTextCheckBox.Location = new System.Drawing.Point(232, 37);
            this.fixTextCheckBox.Name = "fixTextCheckBox";
            this.fixTextCheckBox.Size = new System.Drawing.Size(190, 16);
            this.fixTextCheckBox.TabIndex = 3;
            this.fixTextCheckBox.Text = "固定テキストの編集を許可する(&T)";
            this.fixTextCheckBox.UseVisualStyleBackColor = true;
            this.fixTextCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // fixTextCheckedListBox
            // 
            this.fixTextCheckedListBox.CheckOnClick = true;
            this.fixTextCheckedListBox.FormattingEnabled = true;
            this.fixTextCheckedListBox.Location = new System.Drawing.Point(232, 56);
            this.fixTextCheckedListBox.Name = "fixTextCheckedListBox";
            this.fixTextCheckedListBox.Size = new System.Drawing.Size(200, 200);
            this.fixTextCheckedListBox.TabIndex = 4;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(250, 270);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(344, 270);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ManagementSettingForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(446, 305);
            this.Controls.Add(this.managementCheckBox);
            this.Controls.Add(this.columnsLabel);
            this.Controls.Add(this.columnsCheckedListBox);
            this.Controls.Add(this.fixTextCheckBox);
            this.Controls.Add(this.fixTextCheckedListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManagementSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "管理モードの設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox managementCheckBox;
        private System.Windows.Forms.Label columnsLabel;
        private System.Windows.Forms.CheckedListBox columnsCheckedListBox;
        private System.Windows.Forms.CheckBox fixTextCheckBox;
        private System.Windows.Forms.CheckedListBox fixTextCheckedListBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
