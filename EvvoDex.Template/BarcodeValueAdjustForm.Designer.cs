#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class BarcodeValueAdjustForm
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
            this.printerLabel = new System.Windows.Forms.Label();
            this.printerNameLabel = new System.Windows.Forms.Label();
            this.adjustLabel = new System.Windows.Forms.Label();
            this.adjustNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.adjustUnitLabel = new System.Windows.Forms.Label();
            this.highQualityCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.adjustNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // printerLabel
            // 
            this.printerLabel.AutoSize = true;
            this.printerLabel.Location = new System.Drawing.Point(12, 15);
            this.printerLabel.Name = "printerLabel";
            this.printerLabel.Size = new System.Drawing.Size(65, 12);
            this.printerLabel.TabIndex = 0;
            this.printerLabel.Text = "プリンター：";
            // 
            // printerNameLabel
            // 
            this.printerNameLabel.AutoEllipsis = true;
            this.printerNameLabel.Location = new System.Drawing.Point(100, 15);
            this.printerNameLabel.Name = "printerNameLabel";
            this.printerNameLabel.Size = new System.Drawing.Size(230, 12);
            this.printerNameLabel.TabIndex = 1;
            // 
            // adjustLabel
            // 
            this.adjustLabel.AutoSize = true;
            this.adjustLabel.Location = new System.Drawing.Point(12, 45);
            this.adjustLabel.Name = "adjustLabel";
            this.adjustLabel.Size = new System.Drawing.Size(77, 12);
            this.adjustLabel.TabIndex = 2;
            this.adjustLabel.Text = "バー幅の補正：";
            // 
            // adjustNumericUpDown
            // 
            this.adjustNumericUpDown.Location = new System.Drawing.Point(100, 41);
            this.adjustNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.adjustNumericUpDown.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648 });
            this.adjustNumericUpDown.Name = "adjustNumericUpDown";
            this.adjustNumericUpDown.Size = new System.Drawing.Size(70, 19);
            this.adjustNumericUpDown.TabIndex = 3;
            // 
            // adjustUnitLabel
            // 
            this.adjustUnitLabel.AutoSize = true;
            this.adjustUnitLabel.Location = new System.Drawing.Point(176, 45);
            this.adjustUnitLabel.Name = "adjustUnitLabel";
            this.adjustUnitLabel.Size = new System.Drawing.Size(41, 12);
            this.adjustUnitLabel.TabIndex = 4;
            this.adjustUnitLabel.Text = "ドット";
            // 
            // highQualityCheckBox
            // 
            this.highQualityCheckBox.AutoSize = true;
            this.highQualityCheckBox.Location = new System.Drawing.Point(14, 74);
            this.highQualityCheckBox.Name = "highQualityCheckBox";
            this.highQualityCheckBox.Size = new System.Drawing.Size(132, 16);
            this.highQualityCheckBox.TabIndex = 5;
            this.highQualityCheckBox.Text = "上質紙を使用する";
            this.highQualityCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(174, 106);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(255, 106);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // BarcodeValueAdjustForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(342, 141);
            this.Controls.Add(this.printerLabel);
            this.Controls.Add(this.printerNameLabel);
            this.Controls.Add(this.adjustLabel);
            this.Controls.Add(this.adjustNumericUpDown);
            this.Controls.Add(this.adjustUnitLabel);
            this.Controls.Add(this.highQualityCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BarcodeValueAdjustForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バーコード設定";
            this.Load += new System.EventHandler(this.BarcodeValueAdjustForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.adjustNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label printerLabel;
        private System.Windows.Forms.Label printerNameLabel;
        private System.Windows.Forms.Label adjustLabel;
        private System.Windows.Forms.NumericUpDown adjustNumericUpDown;
        private System.Windows.Forms.Label adjustUnitLabel;
        private System.Windows.Forms.CheckBox highQualityCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
