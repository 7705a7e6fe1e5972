#pragma warning disable 1591

namespace EvvoDex.Template.Database
{
    partial class SelectExDBForm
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
            this.kindGroupBox = new System.Windows.Forms.GroupBox();
            this.csvRadioButton = new System.Windows.Forms.RadioButton();
            this.txtRadioButton = new System.Windows.Forms.RadioButton();
            this.excelRadioButton = new System.Windows.Forms.RadioButton();
            this.accessRadioButton = new System.Windows.Forms.RadioButton();
            this.sqlServerRadioButton = new System.Windows.Forms.RadioButton();
            this.oracleRadioButton = new System.Windows.Forms.RadioButton();
            this.fileGroupBox = new System.Windows.Forms.GroupBox();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.fullPathRadioButton = new System.Windows.Forms.RadioButton();
            this.relativePathRadioButton = new System.Windows.Forms.RadioButton();
            this.serverGroupBox = new System.Windows.Forms.GroupBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.serverTextBox = new System.Windows.Forms.TextBox();
            this.databaseLabel = new System.Windows.Forms.Label();
            this.databaseTextBox = new System.Windows.Forms.TextBox();
            this.trustedCheckBox = new System.Windows.Forms.CheckBox();
            this.userLabel = new System.Windows.Forms.Label();
            this.userTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.tableLabel = new System.Windows.Forms.Label();
            this.tableTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.kindGroupBox.SuspendLayout();
            this.fileGroupBox.SuspendLayout();
            this.serverGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // kindGroupBox
            // 
            this.kindGroupBox.Controls.Add(this.csvRadioButton);
            this.kindGroupBox.Controls.Add(this.txtRadioButton);
            this.kindGroupBox.Controls.Add(this.excelRadioButton);
            this.kindGroupBox.Controls.Add(this.accessRadioButton);
            this.kindGroupBox.Controls.Add(this.sqlServerRadioButton);
            this.kindGroupBox.Controls.Add(this.oracleRadioButton);
            this.kindGroupBox.Location = new System.Drawing.Point(12, 12);
            this.kindGroupBox.Name = "kindGroupBox";
            this.kindGroupBox.Size = new System.Drawing.Size(456, 88);
            this.kindGroupBox.TabIndex = 0;
            this.kindGroupBox.TabStop = false;
            this.kindGroupBox.Text = "データベースの種類(&K)";
            // 
            // csvRadioButton
            // 
            this.csvRadioButton.AutoSize = true;
            this.csvRadioButton.Location = new System.Drawing.Point(14, 20);
            this.csvRadioButton.Name = "csvRadioButton";
            this.csvRadioButton.Size = new System.Drawing.Size(120, 16);
            this.csvRadioButton.TabIndex = 0;
            this.csvRadioButton.Text = "CSV ファイル";
            this.csvRadioButton.UseVisualStyleBackColor = true;
            this.csvRadioButton.CheckedChanged += new System.EventHandler(this.kindRadioButton_CheckedChanged);
            // 
            // txtRadioButton
            // 
            this.txtRadioButton.AutoSize = true;
            this.txtRadioButton.Location = new System.Drawing.Point(14, 42);
            this.txtRadioButton.Name = "txtRadioButton";
            this.txtRadioButton.Size = new System.Drawing.Size(140, 16);
            this.txtRadioButton.TabIndex = 1;
            this.txtRadioButton.Text = "テキスト ファイル(タブ区切り)";
            this.txtRadioButton.UseVisualStyleBackColor = true;
            this.txtRadioButton.CheckedChanged += new System.EventHandler(this.kindRadioButton_CheckedChanged);
            // 
            // excelRadioButton
            // 
            this.excelRadioButton.AutoSize = true;
            this.excelRadioButton.Location = new System.Drawing.Point(200, 20);
            this.excelRadioButton.Name = "excelRadioButton";
            this.excelRadioButton.Size = new System.Drawing.Size(120, 16);
            this.excelRadioButton.TabIndex = 2;
            this.excelRadioButton.Text = "Excel ファイル";
            this.excelRadioButton.UseVisualStyleBackColor = true;
            this.excelRadioButton.CheckedChanged += new System.EventHandler(this.kindRadioButton_CheckedChanged);
            // 
            // accessRadioButton
            // 
            this.accessRadioButton.AutoSize = true;
            this.accessRadioButton.Location = new System.Drawing.Point(200, 42);
            this.accessRadioButton.Name = "accessRadioButton";
            this.accessRadioButton.Size = new System.Drawing.Size(120, 16);
            this.accessRadioButton.TabIndex = 3;
            this.accessRadioButton.Text = "Access ファイル";
            this.accessRadioButton.UseVisualStyleBackColor = true;
            this.accessRadioButton.CheckedChanged += new System.EventHandler(this.kindRadioButton_CheckedChanged);
            // 
            // sqlServerRadioButton
            // 
            this.sqlServerRadioButton.AutoSize = true;
            this.sqlServerRadioButton.Location = new System.Drawing.Point(330, 20);
            this.sqlServerRadioButton.Name = "sqlServerRadioButton";
            this.sqlServerRadioButton.Size = new System.Drawing.Size(80, 16);
            this.sqlServerRadioButton.TabIndex = 4;
            this.sqlServerRadioButton.Text = "SQL Server";
            this.sqlServerRadioButton.UseVisualStyleBackColor = true;
            this.sqlServerRadioButton.CheckedChanged += new System.EventHandler(this.kindRadioButton_CheckedChanged);
            // 
            // oracleRadioButton
            // 
            this.oracleRadioButton.AutoSize = true;
            this.oracleRadioButton.Location = new System.Drawing.Point(330, 42);
            this.oracleRadioButton.Name = "oracleRadioButton";
            this.oracleRadioButton.Size = new System.Drawing.Size(60, 16);
            this.oracleRadioButton.TabIndex = 5;
            this.oracleRadioButton.Text = "Oracle";
            this.oracleRadioButton.UseVisualStyleBackColor = true;
            this.oracleRadioButton.CheckedChanged += new System.EventHandler(this.kindRadioButton_CheckedChanged);
            // 
            // fileGroupBox
            // 
            this.fileGroupBox.Controls.Add(this.fileTextBox);
            this.fileGroupBox.Controls.Add(this.browseButton);
            this.fileGroupBox.Controls.Add(this.fullPathRadioButton);
            this.fileGroupBox.Controls.Add(this.relativePathRadioButton);
            this.fileGroupBox.Location = new System.Drawing.Point(12, 106);
            this.fileGroupBox.Name = "fileGroupBox";
            this.fileGroupBox.Size = new System.Drawing.Size(456, 76);
            this.fileGroupBox.TabIndex = 1;
            this.fileGroupBox.TabStop = false;
            this.fileGroupBox.Text = "ファイル(&F)";
            // 
            // fileTextBox
            // 
            this.fileTextBox.Location = new System.Drawing.Point(14, 20);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new System.Drawing.Size(340, 19);
            this.fileTextBox.TabIndex = 0;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(362, 18);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(80, 23);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = "参照(&B)...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // fullPathRadioButton
            // 
            this.fullPathRadioButton.AutoSize = true;
            this.fullPathRadioButton.Checked = true;
            this.fullPathRadioButton.Location = new System.Drawing.Point(14, 50);
            this.fullPathRadioButton.Name = "fullPathRadioButton";
            this.fullPathRadioButton.Size = new System.Drawing.Size(140, 16);
            this.fullPathRadioButton.TabIndex = 2;
            this.fullPathRadioButton.TabStop = true;
            this.fullPathRadioButton.Text = "絶対パスで保存する(&A)";
            this.fullPathRadioButton.UseVisualStyleBackColor = true;
            // 
            // relativePathRadioButton
            // 
            this.relativePathRadioButton.AutoSize = true;
            this.relativePathRadioButton.Location = new System.Drawing.Point(180, 50);
            this.relativePathRadioButton.Name = "relativePathRadioButton";
            this.relativePathRadioButton.Size = new System.Drawing.Size(140, 16);
            this.relativePathRadioButton.TabIndex = 3;
            this.relativePathRadioButton.Text = "相対パスで保存する(&R)";
            this.relativePathRadioButton.UseVisualStyleBackColor = true;
            // 
            // serverGroupBox
            // 
            this.serverGroupBox.Controls.Add(this.serverLabel);
            this.serverGroupBox.Controls.Add(this.serverTextBox);
            this.serverGroupBox.Controls.Add(this.databaseLabel);
            this.serverGroupBox.Controls.Add(this.databaseTextBox);
            this.serverGroupBox.Controls.Add(this.trustedCheckBox);
            this.serverGroupBox.Controls.Add(this.userLabel);
            this.serverGroupBox.Controls.Add(this.userTextBox);
            this.serverGroupBox.Controls.Add(this.passwordLabel);
            this.serverGroupBox.Controls.Add(this.passwordTextBox);
            this.serverGroupBox.Location = new System.Drawing.Point(12, 188);
            this.serverGroupBox.Name = "serverGroupBox";
            this.serverGroupBox.Size = new System.Drawing.Size(456, 128);
            this.serverGroupBox.TabIndex = 2;
            this.serverGroupBox.TabStop = false;
            this.serverGroupBox.Text = "サーバー(&S)";
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Location = new System.Drawing.Point(14, 22);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(60, 12);
            this.serverLabel.TabIndex = 0;
            this.serverLabel.Text = "サーバー名";
            // 
            // serverTextBox
            // 
            this.serverTextBox.Location = new System.Drawing.Point(120, 19);
            this.serverTextBox.Name = "serverTextBox";
            this.serverTextBox.Size = new System.Drawing.Size(322, 19);
            this.serverTextBox.TabIndex = 1;
            // 
            // databaseLabel
            // 
            this.databaseLabel.AutoSize = true;
            this.databaseLabel.Location = new System.Drawing.Point(14, 47);
            this.databaseLabel.Name = "databaseLabel";
            this.databaseLabel.Size = new System.Drawing.Size(80, 12);
            this.databaseLabel.TabIndex = 2;
            this.databaseLabel.Text = "データベース名";
            // 
            // databaseTextBox
            // 
            this.databaseTextBox.Location = new System.Drawing.Point(120, 44);
            this.databaseTextBox.Name = "databaseTextBox";
            this.databaseTextBox.Size = new System.Drawing.Size(322, 19);
            this.databaseTextBox.TabIndex = 3;
            // 
            // trustedCheckBox
            // 
            this.trustedCheckBox.AutoSize = true;
            this.trustedCheckBox.Location = new System.Drawing.Point(16, 70);
            this.trustedCheckBox.Name = "trustedCheckBox";
            this.trustedCheckBox.Size = new System.Drawing.Size(160, 16);
            this.trustedCheckBox.TabIndex = 4;
            this.trustedCheckBox.Text = "Windows 認証を使う(&W)";
            this.trustedCheckBox.UseVisualStyleBackColor = true;
            this.trustedCheckBox.CheckedChanged += new System.EventHandler(this.trustedCheckBox_CheckedChanged);
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.Location = new System.Drawing.Point(14, 98);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(55, 12);
            this.userLabel.TabIndex = 5;
            this.userLabel.Text = "ユーザーID";
            // 
            // userTextBox
            // 
            this.userTextBox.Location = new System.Drawing.Point(80, 95);
            this.userTextBox.Name = "userTextBox";
            this.userTextBox.Size = new System.Drawing.Size(130, 19);
            this.userTextBox.TabIndex = 6;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(230, 98);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(52, 12);
            this.passwordLabel.TabIndex = 7;
            this.passwordLabel.Text = "パスワード";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(300, 95);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(142, 19);
            this.passwordTextBox.TabIndex = 8;
            // 
            // tableLabel
            // 
            this.tableLabel.AutoSize = true;
            this.tableLabel.Location = new System.Drawing.Point(26, 330);
            this.tableLabel.Name = "tableLabel";
            this.tableLabel.Size = new System.Drawing.Size(100, 12);
            this.tableLabel.TabIndex = 3;
            this.tableLabel.Text = "テーブル(シート)名(&T)";
            // 
            // tableTextBox
            // 
            this.tableTextBox.Location = new System.Drawing.Point(150, 327);
            this.tableTextBox.Name = "tableTextBox";
            this.tableTextBox.Size = new System.Drawing.Size(304, 19);
            this.tableTextBox.TabIndex = 4;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(286, 362);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(380, 362);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // SelectExDBForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(480, 397);
            this.Controls.Add(this.kindGroupBox);
            this.Controls.Add(this.fileGroupBox);
            this.Controls.Add(this.serverGroupBox);
            this.Controls.Add(this.tableLabel);
            this.Controls.Add(this.tableTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectExDBForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "外部データベースの選択";
            this.kindGroupBox.ResumeLayout(false);
            this.kindGroupBox.PerformLayout();
            this.fileGroupBox.ResumeLayout(false);
            this.fileGroupBox.PerformLayout();
            this.serverGroupBox.ResumeLayout(false);
            this.serverGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox kindGroupBox;
        private System.Windows.Forms.RadioButton csvRadioButton;
        private System.Windows.Forms.RadioButton txtRadioButton;
        private System.Windows.Forms.RadioButton excelRadioButton;
        private System.Windows.Forms.RadioButton accessRadioButton;
        private System.Windows.Forms.RadioButton sqlServerRadioButton;
        private System.Windows.Forms.RadioButton oracleRadioButton;
        private System.Windows.Forms.GroupBox fileGroupBox;
        private System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.RadioButton fullPathRadioButton;
        private System.Windows.Forms.RadioButton relativePathRadioButton;
        private System.Windows.Forms.GroupBox serverGroupBox;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.TextBox serverTextBox;
        private System.Windows.Forms.Label databaseLabel;
        private System.Windows.Forms.TextBox databaseTextBox;
        private System.Windows.Forms.CheckBox trustedCheckBox;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.TextBox userTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label tableLabel;
        private System.Windows.Forms.TextBox tableTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
