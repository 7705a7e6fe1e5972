namespace EvvoDex.Template
{
    partial class TablePanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.columnCount = new System.Windows.Forms.NumericUpDown();
            this.rowCount = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowCount)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(29, 12);
            label1.TabIndex = 0;
            label1.Text = "行数";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.columnCount);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(this.rowCount);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(237, 68);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "行・列";
            // 
            // columnCount
            // 
            this.columnCount.Location = new System.Drawing.Point(100, 43);
            this.columnCount.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.columnCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.columnCount.Name = "columnCount";
            this.columnCount.Size = new System.Drawing.Size(60, 19);
            this.columnCount.TabIndex = 1;
            this.columnCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.columnCount.ValueChanged += new System.EventHandler(this.columnCount_ValueChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(6, 45);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(29, 12);
            label2.TabIndex = 0;
            label2.Text = "列数";
            // 
            // rowCount
            // 
            this.rowCount.Location = new System.Drawing.Point(100, 18);
            this.rowCount.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.rowCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.rowCount.Name = "rowCount";
            this.rowCount.Size = new System.Drawing.Size(60, 19);
            this.rowCount.TabIndex = 1;
            this.rowCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rowCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.rowCount.ValueChanged += new System.EventHandler(this.rowCount_ValueChanged);
            // 
            // TablePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(groupBox1);
            this.Name = "TablePanel";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(245, 78);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowCount)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NumericUpDown rowCount;
        private System.Windows.Forms.NumericUpDown columnCount;
    }
}
