namespace EvvoDex.Template
{
    partial class GridDetailSettingForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkVisible = new System.Windows.Forms.CheckBox();
            this.checkSnap = new System.Windows.Forms.CheckBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.numericInterval = new System.Windows.Forms.NumericUpDown();
            this.labelUnit = new System.Windows.Forms.Label();
            this.labelStyle = new System.Windows.Forms.Label();
            this.comboStyle = new System.Windows.Forms.ComboBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.buttonColor = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // checkVisible
            // 
            this.checkVisible.AutoSize = true;
            this.checkVisible.Location = new System.Drawing.Point(14, 14);
            this.checkVisible.Name = "checkVisible";
            this.checkVisible.Size = new System.Drawing.Size(113, 16);
            this.checkVisible.TabIndex = 0;
            this.checkVisible.Text = "グリッドを表示する";
            this.checkVisible.UseVisualStyleBackColor = true;
            // 
            // checkSnap
            // 
            this.checkSnap.AutoSize = true;
            this.checkSnap.Location = new System.Drawing.Point(14, 38);
            this.checkSnap.Name = "checkSnap";
            this.checkSnap.Size = new System.Drawing.Size(101, 16);
            this.checkSnap.TabIndex = 1;
            this.checkSnap.Text = "グリッドに拘束";
            this.checkSnap.UseVisualStyleBackColor = true;
            // 
            // labelInterval
            // 
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new System.Drawing.Point(12, 69);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(29, 12);
            this.labelInterval.TabIndex = 2;
            this.labelInterval.Text = "間隔";
            // 
            // numericInterval
            // 
            this.numericInterval.DecimalPlaces = 1;
            this.numericInterval.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numericInterval.Location = new System.Drawing.Point(70, 66);
            this.numericInterval.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericInterval.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericInterval.Name = "numericInterval";
            this.numericInterval.Size = new System.Drawing.Size(80, 19);
            this.numericInterval.TabIndex = 3;
            this.numericInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(156, 69);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(23, 12);
            this.labelUnit.TabIndex = 4;
            this.labelUnit.Text = "mm";
            // 
            // labelStyle
            // 
            this.labelStyle.AutoSize = true;
            this.labelStyle.Location = new System.Drawing.Point(12, 98);
            this.labelStyle.Name = "labelStyle";
            this.labelStyle.Size = new System.Drawing.Size(17, 12);
            this.labelStyle.TabIndex = 5;
            this.labelStyle.Text = "形";
            // 
            // comboStyle
            // 
            this.comboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStyle.FormattingEnabled = true;
            this.comboStyle.Location = new System.Drawing.Point(70, 95);
            this.comboStyle.Name = "comboStyle";
            this.comboStyle.Size = new System.Drawing.Size(109, 20);
            this.comboStyle.TabIndex = 6;
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new System.Drawing.Point(12, 128);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(17, 12);
            this.labelColor.TabIndex = 7;
            this.labelColor.Text = "色";
            // 
            // panelColor
            // 
            this.panelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelColor.Location = new System.Drawing.Point(70, 124);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(30, 20);
            this.panelColor.TabIndex = 8;
            // 
            // buttonColor
            // 
            this.buttonColor.Location = new System.Drawing.Point(106, 122);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(73, 23);
            this.buttonColor.TabIndex = 9;
            this.buttonColor.Text = "変更...";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(44, 160);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(125, 160);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // GridDetailSettingForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(212, 195);
            this.Controls.Add(this.checkVisible);
            this.Controls.Add(this.checkSnap);
            this.Controls.Add(this.labelInterval);
            this.Controls.Add(this.numericInterval);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.labelStyle);
            this.Controls.Add(this.comboStyle);
            this.Controls.Add(this.labelColor);
            this.Controls.Add(this.panelColor);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GridDetailSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "グリッドの詳細設定";
            ((System.ComponentModel.ISupportInitialize)(this.numericInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkVisible;
        private System.Windows.Forms.CheckBox checkSnap;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.NumericUpDown numericInterval;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.Label labelStyle;
        private System.Windows.Forms.ComboBox comboStyle;
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Button buttonColor;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
