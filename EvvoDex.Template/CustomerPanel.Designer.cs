#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class CustomerPanel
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
            this.customerGroupBox = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.pointSize = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.adjustmentDot = new System.Windows.Forms.NumericUpDown();
            this.frameFit = new System.Windows.Forms.CheckBox();
            this.customerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentDot)).BeginInit();
            this.SuspendLayout();
            // 
            // customerGroupBox
            // 
            this.customerGroupBox.Controls.Add(label1);
            this.customerGroupBox.Controls.Add(this.pointSize);
            this.customerGroupBox.Controls.Add(label2);
            this.customerGroupBox.Controls.Add(this.adjustmentDot);
            this.customerGroupBox.Controls.Add(this.frameFit);
            this.customerGroupBox.Location = new System.Drawing.Point(3, 3);
            this.customerGroupBox.Name = "customerGroupBox";
            this.customerGroupBox.Size = new System.Drawing.Size(237, 96);
            this.customerGroupBox.TabIndex = 0;
            this.customerGroupBox.TabStop = false;
            this.customerGroupBox.Text = "カスタマ バーコード";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 12);
            label1.TabIndex = 0;
            label1.Text = "ポイント サイズ";
            // 
            // pointSize
            // 
            this.pointSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pointSize.FormattingEnabled = true;
            this.pointSize.Location = new System.Drawing.Point(100, 17);
            this.pointSize.Name = "pointSize";
            this.pointSize.Size = new System.Drawing.Size(60, 20);
            this.pointSize.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 46);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 12);
            label2.TabIndex = 2;
            label2.Text = "ドット補正";
            // 
            // adjustmentDot
            // 
            this.adjustmentDot.DecimalPlaces = 1;
            this.adjustmentDot.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.adjustmentDot.Location = new System.Drawing.Point(100, 44);
            this.adjustmentDot.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.adjustmentDot.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.adjustmentDot.Name = "adjustmentDot";
            this.adjustmentDot.Size = new System.Drawing.Size(60, 19);
            this.adjustmentDot.TabIndex = 3;
            this.adjustmentDot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frameFit
            // 
            this.frameFit.AutoSize = true;
            this.frameFit.Location = new System.Drawing.Point(15, 70);
            this.frameFit.Name = "frameFit";
            this.frameFit.Size = new System.Drawing.Size(190, 16);
            this.frameFit.TabIndex = 4;
            this.frameFit.Text = "枠をバーコードの大きさに合わせる";
            this.frameFit.UseVisualStyleBackColor = true;
            // 
            // CustomerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.customerGroupBox);
            this.Name = "CustomerPanel";
            this.Size = new System.Drawing.Size(245, 450);
            this.customerGroupBox.ResumeLayout(false);
            this.customerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentDot)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox customerGroupBox;
        private System.Windows.Forms.ComboBox pointSize;
        private System.Windows.Forms.NumericUpDown adjustmentDot;
        private System.Windows.Forms.CheckBox frameFit;
    }
}
