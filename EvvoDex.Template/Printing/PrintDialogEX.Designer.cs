#pragma warning disable 1591

namespace EvvoDex.Template.Printing
{
    partial class PrintDialogEX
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
            this.printerGroupBox = new System.Windows.Forms.GroupBox();
            this.printerLabel = new System.Windows.Forms.Label();
            this.printerComboBox = new System.Windows.Forms.ComboBox();
            this.propertyButton = new System.Windows.Forms.Button();
            this.copiesGroupBox = new System.Windows.Forms.GroupBox();
            this.copiesLabel = new System.Windows.Forms.Label();
            this.copiesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.collateCheckBox = new System.Windows.Forms.CheckBox();
            this.recordGroupBox = new System.Windows.Forms.GroupBox();
            this.recordRangeLabel = new System.Windows.Forms.Label();
            this.recordRangeTextBox = new System.Windows.Forms.TextBox();
            this.recordRangeHintLabel = new System.Windows.Forms.Label();
            this.printButton = new System.Windows.Forms.Button();
            this.previewButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.printerGroupBox.SuspendLayout();
            this.copiesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copiesNumericUpDown)).BeginInit();
            this.recordGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // printerGroupBox
            // 
            this.printerGroupBox.Controls.Add(this.printerLabel);
            this.printerGroupBox.Controls.Add(this.printerComboBox);
            this.printerGroupBox.Controls.Add(this.propertyButton);
            this.printerGroupBox.Location = new System.Drawing.Point(12, 12);
            this.printerGroupBox.Name = "printerGroupBox";
            this.printerGroupBox.Size = new System.Drawing.Size(420, 60);
            this.printerGroupBox.TabIndex = 0;
            this.printerGroupBox.TabStop = false;
            this.printerGroupBox.Text = "プリンター";
            // 
            // printerLabel
            // 
            this.printerLabel.AutoSize = true;
            this.printerLabel.Location = new System.Drawing.Point(10, 26);
            this.printerLabel.Name = "printerLabel";
            this.printerLabel.Size = new System.Drawing.Size(41, 12);
            this.printerLabel.TabIndex = 0;
            this.printerLabel.Text = "名前：";
            // 
            // printerComboBox
            // 
            this.printerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printerComboBox.FormattingEnabled = true;
            this.printerComboBox.Location = new System.Drawing.Point(60, 22);
            this.printerComboBox.Name = "printerComboBox";
            this.printerComboBox.Size = new System.Drawing.Size(250, 20);
            this.printerComboBox.TabIndex = 1;
            // 
            // propertyButton
            // 
            this.propertyButton.Location = new System.Drawing.Point(320, 20);
            this.propertyButton.Name = "propertyButton";
            this.propertyButton.Size = new System.Drawing.Size(90, 23);
            this.propertyButton.TabIndex = 2;
            this.propertyButton.Text = "プロパティ(&P)";
            this.propertyButton.UseVisualStyleBackColor = true;
            this.propertyButton.Click += new System.EventHandler(this.propertyButton_Click);
            // 
            // copiesGroupBox
            // 
            this.copiesGroupBox.Controls.Add(this.copiesLabel);
            this.copiesGroupBox.Controls.Add(this.copiesNumericUpDown);
            this.copiesGroupBox.Controls.Add(this.collateCheckBox);
            this.copiesGroupBox.Location = new System.Drawing.Point(12, 80);
            this.copiesGroupBox.Name = "copiesGroupBox";
            this.copiesGroupBox.Size = new System.Drawing.Size(420, 60);
            this.copiesGroupBox.TabIndex = 1;
            this.copiesGroupBox.TabStop = false;
            this.copiesGroupBox.Text = "部数";
            // 
            // copiesLabel
            // 
            this.copiesLabel.AutoSize = true;
            this.copiesLabel.Location = new System.Drawing.Point(10, 26);
            this.copiesLabel.Name = "copiesLabel";
            this.copiesLabel.Size = new System.Drawing.Size(41, 12);
            this.copiesLabel.TabIndex = 0;
            this.copiesLabel.Text = "部数：";
            // 
            // copiesNumericUpDown
            // 
            this.copiesNumericUpDown.Location = new System.Drawing.Point(60, 22);
            this.copiesNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.copiesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.copiesNumericUpDown.Name = "copiesNumericUpDown";
            this.copiesNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.copiesNumericUpDown.TabIndex = 1;
            this.copiesNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // collateCheckBox
            // 
            this.collateCheckBox.AutoSize = true;
            this.collateCheckBox.Checked = true;
            this.collateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.collateCheckBox.Location = new System.Drawing.Point(160, 24);
            this.collateCheckBox.Name = "collateCheckBox";
            this.collateCheckBox.Size = new System.Drawing.Size(96, 16);
            this.collateCheckBox.TabIndex = 2;
            this.collateCheckBox.Text = "部単位で印刷";
            this.collateCheckBox.UseVisualStyleBackColor = true;
            // 
            // recordGroupBox
            // 
            this.recordGroupBox.Controls.Add(this.recordRangeLabel);
            this.recordGroupBox.Controls.Add(this.recordRangeTextBox);
            this.recordGroupBox.Controls.Add(this.recordRangeHintLabel);
            this.recordGroupBox.Location = new System.Drawing.Point(12, 148);
            this.recordGroupBox.Name = "recordGroupBox";
            this.recordGroupBox.Size = new System.Drawing.Size(420, 76);
            this.recordGroupBox.TabIndex = 2;
            this.recordGroupBox.TabStop = false;
            this.recordGroupBox.Text = "印刷するレコード";
            // 
            // recordRangeLabel
            // 
            this.recordRangeLabel.AutoSize = true;
            this.recordRangeLabel.Location = new System.Drawing.Point(10, 26);
            this.recordRangeLabel.Name = "recordRangeLabel";
            this.recordRangeLabel.Size = new System.Drawing.Size(41, 12);
            this.recordRangeLabel.TabIndex = 0;
            this.recordRangeLabel.Text = "指定：";
            // 
            // recordRangeTextBox
            // 
            this.recordRangeTextBox.Location = new System.Drawing.Point(60, 22);
            this.recordRangeTextBox.Name = "recordRangeTextBox";
            this.recordRangeTextBox.Size = new System.Drawing.Size(350, 19);
            this.recordRangeTextBox.TabIndex = 1;
            // 
            // recordRangeHintLabel
            // 
            this.recordRangeHintLabel.AutoSize = true;
            this.recordRangeHintLabel.Location = new System.Drawing.Point(58, 50);
            this.recordRangeHintLabel.Name = "recordRangeHintLabel";
            this.recordRangeHintLabel.Size = new System.Drawing.Size(250, 12);
            this.recordRangeHintLabel.TabIndex = 2;
            this.recordRangeHintLabel.Text = "例：1,3-5（空欄のときはすべてのレコード）";
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(168, 236);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(84, 23);
            this.printButton.TabIndex = 3;
            this.printButton.Text = "印刷(&O)";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // previewButton
            // 
            this.previewButton.Location = new System.Drawing.Point(258, 236);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(84, 23);
            this.previewButton.TabIndex = 4;
            this.previewButton.Text = "プレビュー(&V)";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(348, 236);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(84, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PrintDialogEX
            // 
            this.AcceptButton = this.printButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(444, 271);
            this.Controls.Add(this.printerGroupBox);
            this.Controls.Add(this.copiesGroupBox);
            this.Controls.Add(this.recordGroupBox);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintDialogEX";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "印刷";
            this.Load += new System.EventHandler(this.PrintDialogEX_Load);
            this.printerGroupBox.ResumeLayout(false);
            this.printerGroupBox.PerformLayout();
            this.copiesGroupBox.ResumeLayout(false);
            this.copiesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copiesNumericUpDown)).EndInit();
            this.recordGroupBox.ResumeLayout(false);
            this.recordGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox printerGroupBox;
        private System.Windows.Forms.Label printerLabel;
        private System.Windows.Forms.ComboBox printerComboBox;
        private System.Windows.Forms.Button propertyButton;
        private System.Windows.Forms.GroupBox copiesGroupBox;
        private System.Windows.Forms.Label copiesLabel;
        private System.Windows.Forms.NumericUpDown copiesNumericUpDown;
        private System.Windows.Forms.CheckBox collateCheckBox;
        private System.Windows.Forms.GroupBox recordGroupBox;
        private System.Windows.Forms.Label recordRangeLabel;
        private System.Windows.Forms.TextBox recordRangeTextBox;
        private System.Windows.Forms.Label recordRangeHintLabel;
        private System.Windows.Forms.Button printButton;
        private System.Windows.Forms.Button previewButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
