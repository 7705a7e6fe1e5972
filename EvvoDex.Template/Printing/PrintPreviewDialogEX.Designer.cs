#pragma warning disable 1591

namespace EvvoDex.Template.Printing
{
    partial class PrintPreviewDialogEX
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
            this.toolPanel = new System.Windows.Forms.Panel();
            this.printButton = new System.Windows.Forms.Button();
            this.previousButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.pageLabel = new System.Windows.Forms.Label();
            this.pageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.closeButton = new System.Windows.Forms.Button();
            this.previewControl = new System.Windows.Forms.Panel();
            this.toolPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // toolPanel
            // 
            this.toolPanel.Controls.Add(this.printButton);
            this.toolPanel.Controls.Add(this.previousButton);
            this.toolPanel.Controls.Add(this.nextButton);
            this.toolPanel.Controls.Add(this.pageLabel);
            this.toolPanel.Controls.Add(this.pageNumericUpDown);
            this.toolPanel.Controls.Add(this.closeButton);
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolPanel.Location = new System.Drawing.Point(0, 0);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Size = new System.Drawing.Size(784, 36);
            this.toolPanel.TabIndex = 0;
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(8, 6);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(75, 23);
            this.printButton.TabIndex = 0;
            this.printButton.Text = "印刷(&P)";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // previousButton
            // 
            this.previousButton.Location = new System.Drawing.Point(96, 6);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(60, 23);
            this.previousButton.TabIndex = 1;
            this.previousButton.Text = "◀ 前へ";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(160, 6);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(60, 23);
            this.nextButton.TabIndex = 2;
            this.nextButton.Text = "次へ ▶";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // pageLabel
            // 
            this.pageLabel.AutoSize = true;
            this.pageLabel.Location = new System.Drawing.Point(236, 11);
            this.pageLabel.Name = "pageLabel";
            this.pageLabel.Size = new System.Drawing.Size(41, 12);
            this.pageLabel.TabIndex = 3;
            this.pageLabel.Text = "ページ：";
            // 
            // pageNumericUpDown
            // 
            this.pageNumericUpDown.Location = new System.Drawing.Point(284, 8);
            this.pageNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.pageNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.pageNumericUpDown.Name = "pageNumericUpDown";
            this.pageNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.pageNumericUpDown.TabIndex = 4;
            this.pageNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.pageNumericUpDown.ValueChanged += new System.EventHandler(this.pageNumericUpDown_ValueChanged);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(700, 6);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "閉じる(&C)";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // previewControl
            // 
            this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewControl.Location = new System.Drawing.Point(0, 36);
            this.previewControl.Name = "previewControl";
            this.previewControl.Size = new System.Drawing.Size(784, 525);
            this.previewControl.TabIndex = 1;
            this.previewControl.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.previewControl.Paint += new System.Windows.Forms.PaintEventHandler(this.previewControl_Paint);
            this.previewControl.Resize += new System.EventHandler(this.previewControl_Resize);
            // 
            // PrintPreviewDialogEX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.previewControl);
            this.Controls.Add(this.toolPanel);
            this.MinimizeBox = false;
            this.Name = "PrintPreviewDialogEX";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "印刷プレビュー";
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel toolPanel;
        private System.Windows.Forms.Button printButton;
        private System.Windows.Forms.Button previousButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Label pageLabel;
        private System.Windows.Forms.NumericUpDown pageNumericUpDown;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel previewControl;
    }
}
