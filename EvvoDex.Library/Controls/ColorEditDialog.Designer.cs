namespace EvvoDex.Library.Controls
{
    partial class ColorEditDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorEditDialog));
            this.trianglePointer = new System.Windows.Forms.PictureBox();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelHS = new System.Windows.Forms.Panel();
            this.pictureBoxHS = new System.Windows.Forms.PictureBox();
            this.panelL = new System.Windows.Forms.Panel();
            this.pictureBoxL = new System.Windows.Forms.PictureBox();
            this.btnSelPalette = new System.Windows.Forms.Button();
            this.numericUpDown6 = new NumericUpDownEx();
            this.numericUpDown5 = new NumericUpDownEx();
            this.numericUpDown3 = new NumericUpDownEx();
            this.numericUpDown4 = new NumericUpDownEx();
            this.numericUpDown2 = new NumericUpDownEx();
            this.numericUpDown1 = new NumericUpDownEx();
            ((System.ComponentModel.ISupportInitialize)(this.trianglePointer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.panelHS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHS)).BeginInit();
            this.panelL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // trianglePointer
            // 
            this.trianglePointer.Image = ((System.Drawing.Image)(resources.GetObject("trianglePointer.Image")));
            this.trianglePointer.Location = new System.Drawing.Point(243, 9);
            this.trianglePointer.Margin = new System.Windows.Forms.Padding(0);
            this.trianglePointer.Name = "trianglePointer";
            this.trianglePointer.Size = new System.Drawing.Size(11, 16);
            this.trianglePointer.TabIndex = 2;
            this.trianglePointer.TabStop = false;
            this.trianglePointer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trianglePointer_MouseMove);
            this.trianglePointer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trianglePointer_MouseDown);
            this.trianglePointer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trianglePointer_MouseUp);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPreview.Location = new System.Drawing.Point(11, 205);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(77, 74);
            this.pictureBoxPreview.TabIndex = 3;
            this.pictureBoxPreview.TabStop = false;
            this.pictureBoxPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxPreview_Paint);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(111, 209);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "色相(&U)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(111, 232);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "彩度(&S)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(111, 255);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "明度(&L)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(235, 209);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "赤(&R)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(235, 232);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "緑(&G)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(235, 255);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "青(&B)";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(270, 38);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 21);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelHS
            // 
            this.panelHS.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelHS.Controls.Add(this.pictureBoxHS);
            this.panelHS.Location = new System.Drawing.Point(11, 12);
            this.panelHS.Name = "panelHS";
            this.panelHS.Size = new System.Drawing.Size(211, 178);
            this.panelHS.TabIndex = 15;
            // 
            // pictureBoxHS
            // 
            this.pictureBoxHS.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBoxHS.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHS.Image")));
            this.pictureBoxHS.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxHS.Name = "pictureBoxHS";
            this.pictureBoxHS.Size = new System.Drawing.Size(205, 172);
            this.pictureBoxHS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHS.TabIndex = 0;
            this.pictureBoxHS.TabStop = false;
            this.pictureBoxHS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHS_MouseMove);
            this.pictureBoxHS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHS_MouseDown);
            this.pictureBoxHS.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxHS_Paint);
            this.pictureBoxHS.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHS_MouseUp);
            // 
            // panelL
            // 
            this.panelL.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelL.Controls.Add(this.pictureBoxL);
            this.panelL.Location = new System.Drawing.Point(227, 12);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(18, 178);
            this.panelL.TabIndex = 16;
            this.panelL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelL_MouseDown);
            this.panelL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelL_MouseUp);
            // 
            // pictureBoxL
            // 
            this.pictureBoxL.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBoxL.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxL.Name = "pictureBoxL";
            this.pictureBoxL.Size = new System.Drawing.Size(12, 172);
            this.pictureBoxL.TabIndex = 0;
            this.pictureBoxL.TabStop = false;
            this.pictureBoxL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxL_MouseDown);
            this.pictureBoxL.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxL_Paint);
            this.pictureBoxL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxL_MouseUp);
            // 
            // btnSelPalette
            // 
            this.btnSelPalette.Location = new System.Drawing.Point(270, 12);
            this.btnSelPalette.Name = "btnSelPalette";
            this.btnSelPalette.Size = new System.Drawing.Size(95, 22);
            this.btnSelPalette.TabIndex = 17;
            this.btnSelPalette.Text = "パレットに追加";
            this.btnSelPalette.UseVisualStyleBackColor = true;
            this.btnSelPalette.Click += new System.EventHandler(this.btnSelPalette_Click);
            // 
            // numericUpDown6
            // 
            this.numericUpDown6.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.numericUpDown6.Location = new System.Drawing.Point(277, 252);
            this.numericUpDown6.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown6.Name = "numericUpDown6";
            this.numericUpDown6.Size = new System.Drawing.Size(55, 19);
            this.numericUpDown6.TabIndex = 14;
            this.numericUpDown6.Tag = "";
            this.numericUpDown6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown6.Enter += new System.EventHandler(this.numericUpDown6_Enter);
            // 
            // numericUpDown5
            // 
            this.numericUpDown5.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.numericUpDown5.Location = new System.Drawing.Point(277, 229);
            this.numericUpDown5.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new System.Drawing.Size(55, 19);
            this.numericUpDown5.TabIndex = 12;
            this.numericUpDown5.Tag = "";
            this.numericUpDown5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown5.Enter += new System.EventHandler(this.numericUpDown5_Enter);
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.numericUpDown3.Location = new System.Drawing.Point(163, 252);
            this.numericUpDown3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(55, 19);
            this.numericUpDown3.TabIndex = 8;
            this.numericUpDown3.Tag = "";
            this.numericUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown3.Enter += new System.EventHandler(this.numericUpDown3_Enter);
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.numericUpDown4.Location = new System.Drawing.Point(277, 206);
            this.numericUpDown4.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(55, 19);
            this.numericUpDown4.TabIndex = 10;
            this.numericUpDown4.Tag = "";
            this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown4.Enter += new System.EventHandler(this.numericUpDown4_Enter);
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.numericUpDown2.Location = new System.Drawing.Point(163, 229);
            this.numericUpDown2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(55, 19);
            this.numericUpDown2.TabIndex = 6;
            this.numericUpDown2.Tag = "";
            this.numericUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown2.Enter += new System.EventHandler(this.numericUpDown2_Enter);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.numericUpDown1.Location = new System.Drawing.Point(163, 206);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(55, 19);
            this.numericUpDown1.TabIndex = 4;
            this.numericUpDown1.Tag = "";
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown1.Enter += new System.EventHandler(this.numericUpDown1_Enter);
            // 
            // ColorEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(376, 294);
            this.Controls.Add(this.btnSelPalette);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelHS);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.numericUpDown6);
            this.Controls.Add(this.numericUpDown5);
            this.Controls.Add(this.numericUpDown3);
            this.Controls.Add(this.numericUpDown4);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.trianglePointer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorEditDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "色の編集";
            this.Load += new System.EventHandler(this.ColorEditDialog_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColorEditDialog_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorEditDialog_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.trianglePointer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.panelHS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHS)).EndInit();
            this.panelL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox trianglePointer;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private NumericUpDownEx numericUpDown1;
        private NumericUpDownEx numericUpDown2;
        private NumericUpDownEx numericUpDown3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private NumericUpDownEx numericUpDown4;
        private NumericUpDownEx numericUpDown5;
        private NumericUpDownEx numericUpDown6;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelHS;
        private System.Windows.Forms.PictureBox pictureBoxHS;
        private System.Windows.Forms.Panel panelL;
        private System.Windows.Forms.PictureBox pictureBoxL;
        private System.Windows.Forms.Button btnSelPalette;
    }
}
