#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class ClientListForm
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
            this.messageLabel = new System.Windows.Forms.Label();
            this.clientGridView = new System.Windows.Forms.DataGridView();
            this.selectColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clientColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.copiesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myCopiesLabel = new System.Windows.Forms.Label();
            this.myCopiesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.clientGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myCopiesNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(269, 12);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "代行印刷する依頼者と部数を指定してください。";
            // 
            // clientGridView
            // 
            this.clientGridView.AllowUserToAddRows = false;
            this.clientGridView.AllowUserToDeleteRows = false;
            this.clientGridView.AllowUserToResizeRows = false;
            this.clientGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.clientGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectColumn,
            this.clientColumn,
            this.copiesColumn});
            this.clientGridView.Location = new System.Drawing.Point(14, 32);
            this.clientGridView.Name = "clientGridView";
            this.clientGridView.RowHeadersVisible = false;
            this.clientGridView.RowTemplate.Height = 21;
            this.clientGridView.Size = new System.Drawing.Size(356, 220);
            this.clientGridView.TabIndex = 1;
            // 
            // selectColumn
            // 
            this.selectColumn.HeaderText = "印刷";
            this.selectColumn.Name = "selectColumn";
            this.selectColumn.Width = 50;
            // 
            // clientColumn
            // 
            this.clientColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clientColumn.HeaderText = "依頼者";
            this.clientColumn.Name = "clientColumn";
            this.clientColumn.ReadOnly = true;
            this.clientColumn.Width = 220;
            // 
            // copiesColumn
            // 
            this.copiesColumn.HeaderText = "部数";
            this.copiesColumn.Name = "copiesColumn";
            this.copiesColumn.Width = 60;
            // 
            // myCopiesLabel
            // 
            this.myCopiesLabel.AutoSize = true;
            this.myCopiesLabel.Location = new System.Drawing.Point(12, 266);
            this.myCopiesLabel.Name = "myCopiesLabel";
            this.myCopiesLabel.Size = new System.Drawing.Size(185, 12);
            this.myCopiesLabel.TabIndex = 2;
            this.myCopiesLabel.Text = "自分の分の部数（0 は印刷しない）：";
            // 
            // myCopiesNumericUpDown
            // 
            this.myCopiesNumericUpDown.Location = new System.Drawing.Point(210, 262);
            this.myCopiesNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.myCopiesNumericUpDown.Name = "myCopiesNumericUpDown";
            this.myCopiesNumericUpDown.Size = new System.Drawing.Size(70, 19);
            this.myCopiesNumericUpDown.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(214, 294);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(295, 294);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ClientListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 329);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.clientGridView);
            this.Controls.Add(this.myCopiesLabel);
            this.Controls.Add(this.myCopiesNumericUpDown);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClientListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "代行印刷";
            this.Load += new System.EventHandler(this.ClientListForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.clientGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myCopiesNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.DataGridView clientGridView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clientColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn copiesColumn;
        private System.Windows.Forms.Label myCopiesLabel;
        private System.Windows.Forms.NumericUpDown myCopiesNumericUpDown;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
