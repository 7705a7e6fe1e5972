namespace EvvoDex.Template
{
    partial class TableProperty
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tablePage = new System.Windows.Forms.TabPage();
            this.cellPage = new System.Windows.Forms.TabPage();
            this.borderPage = new System.Windows.Forms.TabPage();
            this.linePage = new System.Windows.Forms.TabPage();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tablePage);
            this.tabControl1.Controls.Add(this.cellPage);
            this.tabControl1.Controls.Add(this.borderPage);
            this.tabControl1.Controls.Add(this.linePage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.TabIndex = 0;
            // 
            // tablePage
            // 
            this.tablePage.AutoScroll = true;
            this.tablePage.Location = new System.Drawing.Point(4, 21);
            this.tablePage.Name = "tablePage";
            this.tablePage.Padding = new System.Windows.Forms.Padding(3);
            this.tablePage.Size = new System.Drawing.Size(250, 450);
            this.tablePage.TabIndex = 5;
            this.tablePage.Text = "表";
            this.tablePage.UseVisualStyleBackColor = true;
            // 
            // cellPage
            // 
            this.cellPage.AutoScroll = true;
            this.cellPage.Location = new System.Drawing.Point(4, 21);
            this.cellPage.Name = "cellPage";
            this.cellPage.Padding = new System.Windows.Forms.Padding(3);
            this.cellPage.Size = new System.Drawing.Size(250, 450);
            this.cellPage.TabIndex = 1;
            this.cellPage.Text = "背景";
            this.cellPage.UseVisualStyleBackColor = true;
            // 
            // borderPage
            // 
            this.borderPage.AutoScroll = true;
            this.borderPage.Location = new System.Drawing.Point(4, 21);
            this.borderPage.Name = "borderPage";
            this.borderPage.Padding = new System.Windows.Forms.Padding(3);
            this.borderPage.Size = new System.Drawing.Size(250, 450);
            this.borderPage.TabIndex = 0;
            this.borderPage.Text = "外枠";
            this.borderPage.UseVisualStyleBackColor = true;
            // 
            // linePage
            // 
            this.linePage.AutoScroll = true;
            this.linePage.Location = new System.Drawing.Point(4, 21);
            this.linePage.Name = "linePage";
            this.linePage.Padding = new System.Windows.Forms.Padding(3);
            this.linePage.Size = new System.Drawing.Size(250, 450);
            this.linePage.TabIndex = 2;
            this.linePage.Text = "罫線";
            this.linePage.UseVisualStyleBackColor = true;
            // 
            // blockPage
            // 
            this.blockPage.AutoScroll = true;
            this.blockPage.Location = new System.Drawing.Point(4, 21);
            this.blockPage.Name = "blockPage";
            this.blockPage.Padding = new System.Windows.Forms.Padding(3);
            this.blockPage.Size = new System.Drawing.Size(250, 450);
            this.blockPage.TabIndex = 4;
            this.blockPage.Text = "ブロック";
            this.blockPage.UseVisualStyleBackColor = true;
            // 
            // TableProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl1);
            this.Name = "TableProperty";
            this.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage borderPage;
        private System.Windows.Forms.TabPage cellPage;
        private System.Windows.Forms.TabPage linePage;
        private System.Windows.Forms.TabPage blockPage;
        private System.Windows.Forms.TabPage tablePage;
    }
}
