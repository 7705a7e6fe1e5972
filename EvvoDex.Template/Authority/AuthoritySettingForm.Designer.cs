#pragma warning disable 1591

namespace EvvoDex.Template.Authority
{
    partial class AuthoritySettingForm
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
            this.managementCheckBox = new System.Windows.Forms.CheckBox();
            this.idLabel = new System.Windows.Forms.Label();
            this.idComboBox = new System.Windows.Forms.ComboBox();
            this.passLabel = new System.Windows.Forms.Label();
            this.passComboBox = new System.Windows.Forms.ComboBox();
            this.adminPassLabel = new System.Windows.Forms.Label();
            this.adminPassTextBox = new System.Windows.Forms.TextBox();
            this.columnsLabel = new System.Windows.Forms.Label();
            this.columnsDataGridView = new System.Windows.Forms.DataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.viewColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.editColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.columnsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // managementCheckBox
            // 
            this.managementCheckBox.AutoSize = true;
            this.managementCheckBox.Location = new System.Drawing.Point(14, 12);
            this.managementCheckBox.Name = "managementCheckBox";
            this.managementCheckBox.Size = new System.Drawing.Size(150, 16);
            this.managementCheckBox.TabIndex = 0;
            this.managementCheckBox.Text = "権限管理を行う(&M)";
            this.managementCheckBox.UseVisualStyleBackColor = true;
            this.managementCheckBox.CheckedChanged += new System.EventHandler(this.managementCheckBox_CheckedChanged);
            // 
            // idLabel
            // 
            this.idLabel.AutoSize = true;
            this.idLabel.Location = new System.Drawing.Point(12, 42);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size(120, 12);
            this.idLabel.TabIndex = 1;
            this.idLabel.Text = "ユーザー ID の項目(&I)";
            // 
            // idComboBox
            // 
            this.idComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.idComboBox.FormattingEnabled = true;
            this.idComboBox.Location = new System.Drawing.Point(160, 39);
            this.idComboBox.Name = "idComboBox";
            this.idComboBox.Size = new System.Drawing.Size(220, 20);
            this.idComboBox.TabIndex = 2;
            // 
            // passLabel
            // 
            this.passLabel.AutoSize = true;
            this.passLabel.Location = new System.Drawing.Point(12, 70);
            this.passLabel.Name = "passLabel";
            this.passLabel.Size = new System.Drawing.Size(120, 12);
            this.passLabel.TabIndex = 3;
            this.passLabel.Text = "パスワードの項目(&P)";
            // 
            // passComboBox
            // 
            this.passComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passComboBox.FormattingEnabled = true;
            this.passComboBox.Location = new System.Drawing.Point(160, 67);
            this.passComboBox.Name = "passComboBox";
            this.passComboBox.Size = new System.Drawing.Size(220, 20);
            this.passComboBox.TabIndex = 4;
            // 
            // adminPassLabel
            // 
            this.adminPassLabel.AutoSize = true;
            this.adminPassLabel.Location = new System.Drawing.Point(12, 98);
            this.adminPassLabel.Name = "adminPassLabel";
            this.adminPassLabel.Size = new System.Drawing.Size(130, 12);
            this.adminPassLabel.TabIndex = 5;
            this.adminPassLabel.Text = "管理者のパスワード(&A)";
            // 
            // adminPassTextBox
            // 
            this.adminPassTextBox.Location = new System.Drawing.Point(160, 95);
            this.adminPassTextBox.Name = "adminPassTextBox";
            this.adminPassTextBox.PasswordChar = '*';
            this.adminPassTextBox.Size = new System.Drawing.Size(220, 19);
            this.adminPassTextBox.TabIndex = 6;
            // 
            // columnsLabel
            // 
            this.columnsLabel.AutoSize = true;
            this.columnsLabel.Location = new System.Drawing.Point(12, 128);
            this.columnsLabel.Name = "columnsLabel";
            this.columnsLabel.Size = new System.Drawing.Size(200, 12);
            this.columnsLabel.TabIndex = 7;
            this.columnsLabel.Text = "項目ごとの表示・編集の許可(&C)";
            // 
            // columnsDataGridView
            // 
            this.columnsDataGridView.AllowUserToAddRows = false;
            this.columnsDataGridView.AllowUserToDeleteRows = false;
            this.columnsDataGridView.AllowUserToResizeRows = false;
            this.columnsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.columnsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.columnsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.columnsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.viewColumn,
            this.editColumn});
            this.columnsDataGridView.Location = new System.Drawing.Point(14, 146);
            this.columnsDataGridView.Name = "columnsDataGridView";
            this.columnsDataGridView.RowHeadersVisible = false;
            this.columnsDataGridView.RowTemplate.Height = 21;
            this.columnsDataGridView.Size = new System.Drawing.Size(366, 200);
            this.columnsDataGridView.TabIndex = 8;
            // 
            // nameColumn
            // 
            this.nameColumn.FillWeight = 60F;
            this.nameColumn.HeaderText = "項目";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            this.nameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // viewColumn
            // 
            this.viewColumn.FillWeight = 20F;
            this.viewColumn.HeaderText = "表示";
            this.viewColumn.Name = "viewColumn";
            // 
            // editColumn
            // 
            this.editColumn.FillWeight = 20F;
            this.editColumn.HeaderText = "編集";
            this.editColumn.Name = "editColumn";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(198, 360);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(292, 360);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AuthoritySettingForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 395);
            this.Controls.Add(this.managementCheckBox);
            this.Controls.Add(this.idLabel);
            this.Controls.Add(this.idComboBox);
            this.Controls.Add(this.passLabel);
            this.Controls.Add(this.passComboBox);
            this.Controls.Add(this.adminPassLabel);
            this.Controls.Add(this.adminPassTextBox);
            this.Controls.Add(this.columnsLabel);
            this.Controls.Add(this.columnsDataGridView);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthoritySettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "権限管理の設定";
            this.Load += new System.EventHandler(this.AuthoritySettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.columnsDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox managementCheckBox;
        private System.Windows.Forms.Label idLabel;
        private System.Windows.Forms.ComboBox idComboBox;
        private System.Windows.Forms.Label passLabel;
        private System.Windows.Forms.ComboBox passComboBox;
        private System.Windows.Forms.Label adminPassLabel;
        private System.Windows.Forms.TextBox adminPassTextBox;
        private System.Windows.Forms.Label columnsLabel;
        private System.Windows.Forms.DataGridView columnsDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn viewColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn editColumn;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
