namespace EvvoDex.Template {
    partial class MultiFillPanel {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton typeGradient;
        private System.Windows.Forms.RadioButton typeImage;
        private System.Windows.Forms.RadioButton typeHatch;
        private System.Windows.Forms.RadioButton typeSolid;
        private System.Windows.Forms.RadioButton typeNone;
        private System.Windows.Forms.Panel brushPanel;
        public System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.typeGradient = new System.Windows.Forms.RadioButton();
            this.typeImage = new System.Windows.Forms.RadioButton();
            this.typeHatch = new System.Windows.Forms.RadioButton();
            this.typeSolid = new System.Windows.Forms.RadioButton();
            this.typeNone = new System.Windows.Forms.RadioButton();
            this.brushPanel = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.brushPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.typeGradient);
            this.groupBox1.Controls.Add(this.typeImage);
            this.groupBox1.Controls.Add(this.typeHatch);
            this.groupBox1.Controls.Add(this.typeSolid);
            this.groupBox1.Controls.Add(this.typeNone);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.groupBox1.Size = new System.Drawing.Size(256, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "塗潰しの種類";
            // 
            // typeGradient
            // 
            this.typeGradient.AutoSize = true;
            this.typeGradient.Location = new System.Drawing.Point(105, 40);
            this.typeGradient.Name = "typeGradient";
            this.typeGradient.Size = new System.Drawing.Size(85, 16);
            this.typeGradient.TabIndex = 4;
            this.typeGradient.TabStop = true;
            this.typeGradient.Text = "グラデーション";
            this.typeGradient.UseVisualStyleBackColor = true;
            this.typeGradient.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // typeImage
            // 
            this.typeImage.AutoSize = true;
            this.typeImage.Location = new System.Drawing.Point(26, 40);
            this.typeImage.Name = "typeImage";
            this.typeImage.Size = new System.Drawing.Size(60, 16);
            this.typeImage.TabIndex = 3;
            this.typeImage.TabStop = true;
            this.typeImage.Text = "イメージ";
            this.typeImage.UseVisualStyleBackColor = true;
            this.typeImage.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // typeHatch
            // 
            this.typeHatch.AutoSize = true;
            this.typeHatch.Location = new System.Drawing.Point(190, 18);
            this.typeHatch.Name = "typeHatch";
            this.typeHatch.Size = new System.Drawing.Size(49, 16);
            this.typeHatch.TabIndex = 2;
            this.typeHatch.TabStop = true;
            this.typeHatch.Text = "ハッチ";
            this.typeHatch.UseVisualStyleBackColor = true;
            this.typeHatch.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // typeSolid
            // 
            this.typeSolid.AutoSize = true;
            this.typeSolid.Location = new System.Drawing.Point(105, 18);
            this.typeSolid.Name = "typeSolid";
            this.typeSolid.Size = new System.Drawing.Size(47, 16);
            this.typeSolid.TabIndex = 1;
            this.typeSolid.TabStop = true;
            this.typeSolid.Text = "単色";
            this.typeSolid.UseVisualStyleBackColor = true;
            this.typeSolid.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // typeNone
            // 
            this.typeNone.AutoSize = true;
            this.typeNone.Location = new System.Drawing.Point(26, 18);
            this.typeNone.Name = "typeNone";
            this.typeNone.Size = new System.Drawing.Size(47, 16);
            this.typeNone.TabIndex = 0;
            this.typeNone.TabStop = true;
            this.typeNone.Text = "透明";
            this.typeNone.UseVisualStyleBackColor = true;
            this.typeNone.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // brushPanel
            // 
            this.brushPanel.AutoSize = true;
            this.brushPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.brushPanel.Controls.Add(this.groupBox1);
            this.brushPanel.Location = new System.Drawing.Point(3, 3);
            this.brushPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.brushPanel.Name = "brushPanel";
            this.brushPanel.Size = new System.Drawing.Size(256, 65);
            this.brushPanel.TabIndex = 1;
            // 
            // MultiFillPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.brushPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MultiFillPanel";
            this.Size = new System.Drawing.Size(259, 71);
            this.EnabledChanged += new System.EventHandler(this.FillPanel_EnabledChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.brushPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
