#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class InsertionColorDialog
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
            this.tableLabel = new System.Windows.Forms.Label();
            this.tableComboBox = new System.Windows.Forms.ComboBox();
            this.fieldLabel = new System.Windows.Forms.Label();
            this.fieldComboBox = new System.Windows.Forms.ComboBox();
            this.colorGrid = new System.Windows.Forms.DataGridView();
            this.numberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.defaultColorLabel = new System.Windows.Forms.Label();
            this.defaultColorButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.colorGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLabel
            // 
            this.tableLabel.AutoSize = true;
            this.tableLabel.Location = new System.Drawing.Point(12, 15);
            this.tableLabel.Name = "tableLabel";
            this.tableLabel.Size = new System.Drawing.Size(67, 12);
            this.tableLabel.TabIndex = 0;
            this.tableLabel.Text = "テーブル(&T):";
            // 
            // tableComboBox
            // 
            this.tableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tableComboBox.FormattingEnabled = true;
            this.tableComboBox.Location = new System.Drawing.Point(100, 12);
            this.tableComboBox.Name = "tableComboBox";
            this.tableComboBox.Size = new System.Drawing.Size(150, 20);
            this.tableComboBox.TabIndex = 1;
            this.tableComboBox.SelectedIndexChanged += new System.EventHandler(this.tableComboBox_SelectedIndexChanged);
            // 
            // fieldLabel
            // 
            this.fieldLabel.AutoSize = true;
            this.fieldLabel.Location = new System.Drawing.Point(12, 43);
            this.fieldLabel.Name = "fieldLabel";
            this.fieldLabel.Size = new System.Drawing.Size(71, 12);
            this.fieldLabel.TabIndex = 2;
            this.fieldLabel.Text = "差込項目(&F):";
            // 
            // fieldComboBox
            // 
            this.fieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fieldComboBox.FormattingEnabled = true;
            this.fieldComboBox.Location = new System.Drawing.Point(100, 40);
            this.fieldComboBox.Name = "fieldComboBox";
            this.fieldComboBox.Size = new System.Drawing.Size(250, 20);
            this.fieldComboBox.TabIndex = 3;
            this.fieldComboBox.SelectedIndexChanged += new System.EventHandler(this.fieldComboBox_SelectedIndexChanged);
            // 
            // colorGrid
            // 
            this.colorGrid.AllowUserToAddRows = false;
            this.colorGrid.AllowUserToDeleteRows = false;
            this.colorGrid.AllowUserToResizeRows = false;
            this.colorGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.colorGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.numberColumn,
            this.nameColumn,
            this.colorColumn});
            this.colorGrid.Location = new System.Drawing.Point(14, 70);
            this.colorGrid.MultiSelect = false;
            this.colorGrid.Name = "colorGrid";
            this.colorGrid.RowHeadersVisible = false;
            this.colorGrid.RowTemplate.Height = 21;
            this.colorGrid.Size = new System.Drawing.Size(336, 300);
            this.colorGrid.TabIndex = 4;
            this.colorGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.colorGrid_CellClick);
            this.colorGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.colorGrid_CellValueChanged);
            // 
            // numberColumn
            // 
            this.numberColumn.HeaderText = "No.";
            this.numberColumn.Name = "numberColumn";
            this.numberColumn.ReadOnly = true;
            this.numberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.numberColumn.Width = 40;
            // 
            // nameColumn
            // 
            this.nameColumn.HeaderText = "値";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.nameColumn.Width = 200;
            // 
            // colorColumn
            // 
            this.colorColumn.HeaderText = "色";
            this.colorColumn.Name = "colorColumn";
            this.colorColumn.ReadOnly = true;
            this.colorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colorColumn.ToolTipText = "クリックで色を選択します";
            this.colorColumn.Width = 74;
            // 
            // defaultColorLabel
            // 
            this.defaultColorLabel.AutoSize = true;
            this.defaultColorLabel.Location = new System.Drawing.Point(12, 385);
            this.defaultColorLabel.Name = "defaultColorLabel";
            this.defaultColorLabel.Size = new System.Drawing.Size(190, 12);
            this.defaultColorLabel.TabIndex = 5;
            this.defaultColorLabel.Text = "どの値にも当たらないときの色(&D):";
            // 
            // defaultColorButton
            // 
            this.defaultColorButton.Location = new System.Drawing.Point(230, 380);
            this.defaultColorButton.Name = "defaultColorButton";
            this.defaultColorButton.Size = new System.Drawing.Size(120, 23);
            this.defaultColorButton.TabIndex = 6;
            this.defaultColorButton.UseVisualStyleBackColor = false;
            this.defaultColorButton.Click += new System.EventHandler(this.defaultColorButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(194, 418);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(275, 418);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // InsertionColorDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(364, 453);
            this.Controls.Add(this.tableLabel);
            this.Controls.Add(this.tableComboBox);
            this.Controls.Add(this.fieldLabel);
            this.Controls.Add(this.fieldComboBox);
            this.Controls.Add(this.colorGrid);
            this.Controls.Add(this.defaultColorLabel);
            this.Controls.Add(this.defaultColorButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertionColorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "差込色の設定";
            ((System.ComponentModel.ISupportInitialize)(this.colorGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label tableLabel;
        private System.Windows.Forms.ComboBox tableComboBox;
        private System.Windows.Forms.Label fieldLabel;
        private System.Windows.Forms.ComboBox fieldComboBox;
        private System.Windows.Forms.DataGridView colorGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn numberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colorColumn;
        private System.Windows.Forms.Label defaultColorLabel;
        private System.Windows.Forms.Button defaultColorButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
