namespace EvvoDex.Template
{
    partial class GuideDetailSettingForm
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
            this.groupGuides = new System.Windows.Forms.GroupBox();
            this.listGuides = new System.Windows.Forms.ListBox();
            this.labelPosition = new System.Windows.Forms.Label();
            this.numericPosition = new System.Windows.Forms.NumericUpDown();
            this.labelUnit = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonDeleteAll = new System.Windows.Forms.Button();
            this.checkVisible = new System.Windows.Forms.CheckBox();
            this.checkSnap = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupGuides.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // groupGuides
            // 
            this.groupGuides.Controls.Add(this.listGuides);
            this.groupGuides.Controls.Add(this.labelPosition);
            this.groupGuides.Controls.Add(this.numericPosition);
            this.groupGuides.Controls.Add(this.labelUnit);
            this.groupGuides.Controls.Add(this.buttonDelete);
            this.groupGuides.Controls.Add(this.buttonDeleteAll);
            this.groupGuides.Location = new System.Drawing.Point(12, 12);
            this.groupGuides.Name = "groupGuides";
            this.groupGuides.Size = new System.Drawing.Size(300, 190);
            this.groupGuides.TabIndex = 0;
            this.groupGuides.TabStop = false;
            this.groupGuides.Text = "ガイド";
            // 
            // listGuides
            // 
            this.listGuides.FormattingEnabled = true;
            this.listGuides.ItemHeight = 12;
            this.listGuides.Location = new System.Drawing.Point(10, 20);
            this.listGuides.Name = "listGuides";
            this.listGuides.Size = new System.Drawing.Size(160, 160);
            this.listGuides.TabIndex = 0;
            this.listGuides.SelectedIndexChanged += new System.EventHandler(this.listGuides_SelectedIndexChanged);
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(180, 22);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(29, 12);
            this.labelPosition.TabIndex = 1;
            this.labelPosition.Text = "位置";
            // 
            // numericPosition
            // 
            this.numericPosition.DecimalPlaces = 1;
            this.numericPosition.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericPosition.Location = new System.Drawing.Point(180, 40);
            this.numericPosition.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericPosition.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.numericPosition.Name = "numericPosition";
            this.numericPosition.Size = new System.Drawing.Size(80, 19);
            this.numericPosition.TabIndex = 2;
            this.numericPosition.ValueChanged += new System.EventHandler(this.numericPosition_ValueChanged);
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(265, 43);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(23, 12);
            this.labelUnit.TabIndex = 3;
            this.labelUnit.Text = "mm";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(180, 75);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(108, 23);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "削除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonDeleteAll
            // 
            this.buttonDeleteAll.Location = new System.Drawing.Point(180, 104);
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new System.Drawing.Size(108, 23);
            this.buttonDeleteAll.TabIndex = 5;
            this.buttonDeleteAll.Text = "すべて削除";
            this.buttonDeleteAll.UseVisualStyleBackColor = true;
            this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDeleteAll_Click);
            // 
            // checkVisible
            // 
            this.checkVisible.AutoSize = true;
            this.checkVisible.Location = new System.Drawing.Point(22, 212);
            this.checkVisible.Name = "checkVisible";
            this.checkVisible.Size = new System.Drawing.Size(107, 16);
            this.checkVisible.TabIndex = 1;
            this.checkVisible.Text = "ガイドを表示する";
            this.checkVisible.UseVisualStyleBackColor = true;
            // 
            // checkSnap
            // 
            this.checkSnap.AutoSize = true;
            this.checkSnap.Location = new System.Drawing.Point(160, 212);
            this.checkSnap.Name = "checkSnap";
            this.checkSnap.Size = new System.Drawing.Size(95, 16);
            this.checkSnap.TabIndex = 2;
            this.checkSnap.Text = "ガイドに拘束";
            this.checkSnap.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(156, 240);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 240);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // GuideDetailSettingForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 275);
            this.Controls.Add(this.groupGuides);
            this.Controls.Add(this.checkVisible);
            this.Controls.Add(this.checkSnap);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GuideDetailSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ガイドの詳細設定";
            this.groupGuides.ResumeLayout(false);
            this.groupGuides.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupGuides;
        private System.Windows.Forms.ListBox listGuides;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.NumericUpDown numericPosition;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonDeleteAll;
        private System.Windows.Forms.CheckBox checkVisible;
        private System.Windows.Forms.CheckBox checkSnap;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
