namespace EvvoDex.Template.EnvironmentSettings
{
    partial class EnvironmentSettingsDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupDatabase = new System.Windows.Forms.GroupBox();
            this.radioInnerDB = new System.Windows.Forms.RadioButton();
            this.radioOuterDB = new System.Windows.Forms.RadioButton();
            this.groupView = new System.Windows.Forms.GroupBox();
            this.checkViewFrameOnly = new System.Windows.Forms.CheckBox();
            this.checkMarginArea = new System.Windows.Forms.CheckBox();
            this.labelImageQuality = new System.Windows.Forms.Label();
            this.comboImageQuality = new System.Windows.Forms.ComboBox();
            this.groupPaper = new System.Windows.Forms.GroupBox();
            this.checkLandscapeCCW = new System.Windows.Forms.CheckBox();
            this.groupImage = new System.Windows.Forms.GroupBox();
            this.labelUpperLimite = new System.Windows.Forms.Label();
            this.numericUpperLimite = new System.Windows.Forms.NumericUpDown();
            this.labelUpperUnit = new System.Windows.Forms.Label();
            this.labelLowerLimite = new System.Windows.Forms.Label();
            this.numericLowerLimite = new System.Windows.Forms.NumericUpDown();
            this.labelLowerUnit = new System.Windows.Forms.Label();
            this.labelThumbnailRatio = new System.Windows.Forms.Label();
            this.numericThumbnailRatio = new System.Windows.Forms.NumericUpDown();
            this.groupPrint = new System.Windows.Forms.GroupBox();
            this.checkExPrintMessage = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupDatabase.SuspendLayout();
            this.groupView.SuspendLayout();
            this.groupPaper.SuspendLayout();
            this.groupImage.SuspendLayout();
            this.groupPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpperLimite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLowerLimite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericThumbnailRatio)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDatabase
            // 
            this.groupDatabase.Controls.Add(this.radioInnerDB);
            this.groupDatabase.Controls.Add(this.radioOuterDB);
            this.groupDatabase.Location = new System.Drawing.Point(12, 12);
            this.groupDatabase.Name = "groupDatabase";
            this.groupDatabase.Size = new System.Drawing.Size(396, 70);
            this.groupDatabase.TabIndex = 1;
            this.groupDatabase.TabStop = false;
            this.groupDatabase.Text = "データベース";
            // 
            // radioInnerDB
            // 
            this.radioInnerDB.AutoSize = true;
            this.radioInnerDB.Location = new System.Drawing.Point(12, 20);
            this.radioInnerDB.Name = "radioInnerDB";
            this.radioInnerDB.TabIndex = 2;
            this.radioInnerDB.TabStop = true;
            this.radioInnerDB.Text = "内部データ（データベースを取り込む）";
            this.radioInnerDB.UseVisualStyleBackColor = true;
            // 
            // radioOuterDB
            // 
            this.radioOuterDB.AutoSize = true;
            this.radioOuterDB.Location = new System.Drawing.Point(12, 44);
            this.radioOuterDB.Name = "radioOuterDB";
            this.radioOuterDB.TabIndex = 3;
            this.radioOuterDB.TabStop = true;
            this.radioOuterDB.Text = "外部参照（データベースにリンクする）";
            this.radioOuterDB.UseVisualStyleBackColor = true;
            // 
            // groupView
            // 
            this.groupView.Controls.Add(this.checkViewFrameOnly);
            this.groupView.Controls.Add(this.checkMarginArea);
            this.groupView.Controls.Add(this.labelImageQuality);
            this.groupView.Controls.Add(this.comboImageQuality);
            this.groupView.Location = new System.Drawing.Point(12, 90);
            this.groupView.Name = "groupView";
            this.groupView.Size = new System.Drawing.Size(396, 98);
            this.groupView.TabIndex = 4;
            this.groupView.TabStop = false;
            this.groupView.Text = "表示";
            // 
            // checkViewFrameOnly
            // 
            this.checkViewFrameOnly.AutoSize = true;
            this.checkViewFrameOnly.Location = new System.Drawing.Point(12, 20);
            this.checkViewFrameOnly.Name = "checkViewFrameOnly";
            this.checkViewFrameOnly.TabIndex = 5;
            this.checkViewFrameOnly.Text = "枠だけを表示する";
            this.checkViewFrameOnly.UseVisualStyleBackColor = true;
            // 
            // checkMarginArea
            // 
            this.checkMarginArea.AutoSize = true;
            this.checkMarginArea.Location = new System.Drawing.Point(12, 44);
            this.checkMarginArea.Name = "checkMarginArea";
            this.checkMarginArea.TabIndex = 6;
            this.checkMarginArea.Text = "余白を表示する";
            this.checkMarginArea.UseVisualStyleBackColor = true;
            // 
            // labelImageQuality
            // 
            this.labelImageQuality.AutoSize = true;
            this.labelImageQuality.Location = new System.Drawing.Point(12, 71);
            this.labelImageQuality.Name = "labelImageQuality";
            this.labelImageQuality.TabIndex = 7;
            this.labelImageQuality.Text = "画像の表示品質";
            // 
            // comboImageQuality
            // 
            this.comboImageQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboImageQuality.FormattingEnabled = true;
            this.comboImageQuality.Location = new System.Drawing.Point(200, 67);
            this.comboImageQuality.Name = "comboImageQuality";
            this.comboImageQuality.Size = new System.Drawing.Size(180, 20);
            this.comboImageQuality.TabIndex = 8;
            // 
            // groupPaper
            // 
            this.groupPaper.Controls.Add(this.checkLandscapeCCW);
            this.groupPaper.Location = new System.Drawing.Point(12, 196);
            this.groupPaper.Name = "groupPaper";
            this.groupPaper.Size = new System.Drawing.Size(396, 48);
            this.groupPaper.TabIndex = 9;
            this.groupPaper.TabStop = false;
            this.groupPaper.Text = "用紙";
            // 
            // checkLandscapeCCW
            // 
            this.checkLandscapeCCW.AutoSize = true;
            this.checkLandscapeCCW.Location = new System.Drawing.Point(12, 20);
            this.checkLandscapeCCW.Name = "checkLandscapeCCW";
            this.checkLandscapeCCW.TabIndex = 10;
            this.checkLandscapeCCW.Text = "横向きの用紙を左に回転する";
            this.checkLandscapeCCW.UseVisualStyleBackColor = true;
            // 
            // groupImage
            // 
            this.groupImage.Controls.Add(this.labelUpperLimite);
            this.groupImage.Controls.Add(this.numericUpperLimite);
            this.groupImage.Controls.Add(this.labelUpperUnit);
            this.groupImage.Controls.Add(this.labelLowerLimite);
            this.groupImage.Controls.Add(this.numericLowerLimite);
            this.groupImage.Controls.Add(this.labelLowerUnit);
            this.groupImage.Controls.Add(this.labelThumbnailRatio);
            this.groupImage.Controls.Add(this.numericThumbnailRatio);
            this.groupImage.Location = new System.Drawing.Point(12, 252);
            this.groupImage.Name = "groupImage";
            this.groupImage.Size = new System.Drawing.Size(396, 102);
            this.groupImage.TabIndex = 11;
            this.groupImage.TabStop = false;
            this.groupImage.Text = "画像";
            // 
            // labelUpperLimite
            // 
            this.labelUpperLimite.AutoSize = true;
            this.labelUpperLimite.Location = new System.Drawing.Point(12, 22);
            this.labelUpperLimite.Name = "labelUpperLimite";
            this.labelUpperLimite.TabIndex = 12;
            this.labelUpperLimite.Text = "印刷用データに縮小する大きさ";
            // 
            // numericUpperLimite
            // 
            this.numericUpperLimite.Location = new System.Drawing.Point(250, 20);
            this.numericUpperLimite.Name = "numericUpperLimite";
            this.numericUpperLimite.Size = new System.Drawing.Size(90, 19);
            this.numericUpperLimite.TabIndex = 13;
            this.numericUpperLimite.DecimalPlaces = 0;
            this.numericUpperLimite.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpperLimite.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpperLimite.Maximum = new decimal(new int[] { 2097151, 0, 0, 0 });
            this.numericUpperLimite.ThousandsSeparator = true;
            // 
            // labelUpperUnit
            // 
            this.labelUpperUnit.AutoSize = true;
            this.labelUpperUnit.Location = new System.Drawing.Point(346, 22);
            this.labelUpperUnit.Name = "labelUpperUnit";
            this.labelUpperUnit.TabIndex = 14;
            this.labelUpperUnit.Text = "KB";
            // 
            // labelLowerLimite
            // 
            this.labelLowerLimite.AutoSize = true;
            this.labelLowerLimite.Location = new System.Drawing.Point(12, 48);
            this.labelLowerLimite.Name = "labelLowerLimite";
            this.labelLowerLimite.TabIndex = 15;
            this.labelLowerLimite.Text = "表示用データを作る大きさ";
            // 
            // numericLowerLimite
            // 
            this.numericLowerLimite.Location = new System.Drawing.Point(250, 46);
            this.numericLowerLimite.Name = "numericLowerLimite";
            this.numericLowerLimite.Size = new System.Drawing.Size(90, 19);
            this.numericLowerLimite.TabIndex = 16;
            this.numericLowerLimite.DecimalPlaces = 0;
            this.numericLowerLimite.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericLowerLimite.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericLowerLimite.Maximum = new decimal(new int[] { 2097151, 0, 0, 0 });
            this.numericLowerLimite.ThousandsSeparator = true;
            // 
            // labelLowerUnit
            // 
            this.labelLowerUnit.AutoSize = true;
            this.labelLowerUnit.Location = new System.Drawing.Point(346, 48);
            this.labelLowerUnit.Name = "labelLowerUnit";
            this.labelLowerUnit.TabIndex = 17;
            this.labelLowerUnit.Text = "KB";
            // 
            // labelThumbnailRatio
            // 
            this.labelThumbnailRatio.AutoSize = true;
            this.labelThumbnailRatio.Location = new System.Drawing.Point(12, 74);
            this.labelThumbnailRatio.Name = "labelThumbnailRatio";
            this.labelThumbnailRatio.TabIndex = 18;
            this.labelThumbnailRatio.Text = "表示用データの縮小率（1/n）";
            // 
            // numericThumbnailRatio
            // 
            this.numericThumbnailRatio.Location = new System.Drawing.Point(250, 72);
            this.numericThumbnailRatio.Name = "numericThumbnailRatio";
            this.numericThumbnailRatio.Size = new System.Drawing.Size(90, 19);
            this.numericThumbnailRatio.TabIndex = 19;
            this.numericThumbnailRatio.DecimalPlaces = 1;
            this.numericThumbnailRatio.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numericThumbnailRatio.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericThumbnailRatio.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericThumbnailRatio.ThousandsSeparator = true;
            // 
            // groupPrint
            // 
            this.groupPrint.Controls.Add(this.checkExPrintMessage);
            this.groupPrint.Location = new System.Drawing.Point(12, 362);
            this.groupPrint.Name = "groupPrint";
            this.groupPrint.Size = new System.Drawing.Size(396, 48);
            this.groupPrint.TabIndex = 20;
            this.groupPrint.TabStop = false;
            this.groupPrint.Text = "印刷";
            // 
            // checkExPrintMessage
            // 
            this.checkExPrintMessage.AutoSize = true;
            this.checkExPrintMessage.Location = new System.Drawing.Point(12, 20);
            this.checkExPrintMessage.Name = "checkExPrintMessage";
            this.checkExPrintMessage.TabIndex = 21;
            this.checkExPrintMessage.Text = "拡張印刷設定の確認メッセージを表示する";
            this.checkExPrintMessage.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(252, 420);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 22;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(333, 420);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 23;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // EnvironmentSettingsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(420, 455);
            this.Controls.Add(this.groupDatabase);
            this.Controls.Add(this.groupView);
            this.Controls.Add(this.groupPaper);
            this.Controls.Add(this.groupImage);
            this.Controls.Add(this.groupPrint);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvironmentSettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "環境設定";
            this.groupDatabase.ResumeLayout(false);
            this.groupDatabase.PerformLayout();
            this.groupView.ResumeLayout(false);
            this.groupView.PerformLayout();
            this.groupPaper.ResumeLayout(false);
            this.groupPaper.PerformLayout();
            this.groupImage.ResumeLayout(false);
            this.groupImage.PerformLayout();
            this.groupPrint.ResumeLayout(false);
            this.groupPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpperLimite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLowerLimite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericThumbnailRatio)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupDatabase;
        private System.Windows.Forms.RadioButton radioInnerDB;
        private System.Windows.Forms.RadioButton radioOuterDB;
        private System.Windows.Forms.GroupBox groupView;
        private System.Windows.Forms.CheckBox checkViewFrameOnly;
        private System.Windows.Forms.CheckBox checkMarginArea;
        private System.Windows.Forms.Label labelImageQuality;
        private System.Windows.Forms.ComboBox comboImageQuality;
        private System.Windows.Forms.GroupBox groupPaper;
        private System.Windows.Forms.CheckBox checkLandscapeCCW;
        private System.Windows.Forms.GroupBox groupImage;
        private System.Windows.Forms.Label labelUpperLimite;
        private System.Windows.Forms.NumericUpDown numericUpperLimite;
        private System.Windows.Forms.Label labelUpperUnit;
        private System.Windows.Forms.Label labelLowerLimite;
        private System.Windows.Forms.NumericUpDown numericLowerLimite;
        private System.Windows.Forms.Label labelLowerUnit;
        private System.Windows.Forms.Label labelThumbnailRatio;
        private System.Windows.Forms.NumericUpDown numericThumbnailRatio;
        private System.Windows.Forms.GroupBox groupPrint;
        private System.Windows.Forms.CheckBox checkExPrintMessage;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
