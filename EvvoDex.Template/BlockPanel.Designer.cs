namespace EvvoDex.Template
{
	partial class BlockPanel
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

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox positionGroupBox = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.positionX = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label unitPositionX = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.positionY = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label unitPositionY = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox sizeGroupBox = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			this.sizeWidth = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label unitSizeWidth = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			this.sizeHeight = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label unitSizeHeight = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox rotationGroupBox = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			this.rotationAngle = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label unitRotationAngle = new System.Windows.Forms.Label();
			this.targetGroupBox = new System.Windows.Forms.GroupBox();
			this.printableCheckBox = new System.Windows.Forms.CheckBox();
			this.liteEditableCheckBox = new System.Windows.Forms.CheckBox();
			positionGroupBox.SuspendLayout();
			sizeGroupBox.SuspendLayout();
			rotationGroupBox.SuspendLayout();
			this.targetGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.positionX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.positionY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sizeWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sizeHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rotationAngle)).BeginInit();
			this.SuspendLayout();
			// 
			// positionGroupBox
			// 
			positionGroupBox.Controls.Add(unitPositionY);
			positionGroupBox.Controls.Add(this.positionY);
			positionGroupBox.Controls.Add(label2);
			positionGroupBox.Controls.Add(unitPositionX);
			positionGroupBox.Controls.Add(this.positionX);
			positionGroupBox.Controls.Add(label1);
			positionGroupBox.Location = new System.Drawing.Point(3, 3);
			positionGroupBox.Name = "positionGroupBox";
			positionGroupBox.Size = new System.Drawing.Size(244, 72);
			positionGroupBox.TabIndex = 0;
			positionGroupBox.Text = "位置";
			positionGroupBox.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(10, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(41, 12);
			label1.TabIndex = 1;
			label1.Text = "横（X）";
			// 
			// positionX
			// 
			this.positionX.Location = new System.Drawing.Point(70, 18);
			this.positionX.DecimalPlaces = 2;
			this.positionX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.positionX.Maximum = new decimal(new int[] { 999999, 0, 0, 131072 });
			this.positionX.Minimum = new decimal(new int[] { 999999, 0, 0, -2147352576 });
			this.positionX.Name = "positionX";
			this.positionX.Size = new System.Drawing.Size(90, 19);
			this.positionX.TabIndex = 2;
			this.positionX.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.positionX.ValueChanged += new System.EventHandler(this.bounds_ValueChanged);
			this.positionX.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// unitPositionX
			// 
			unitPositionX.AutoSize = true;
			unitPositionX.Location = new System.Drawing.Point(166, 22);
			unitPositionX.Name = "unitPositionX";
			unitPositionX.Size = new System.Drawing.Size(23, 12);
			unitPositionX.TabIndex = 3;
			unitPositionX.Text = "mm";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(10, 48);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(41, 12);
			label2.TabIndex = 4;
			label2.Text = "縦（Y）";
			// 
			// positionY
			// 
			this.positionY.Location = new System.Drawing.Point(70, 44);
			this.positionY.DecimalPlaces = 2;
			this.positionY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.positionY.Maximum = new decimal(new int[] { 999999, 0, 0, 131072 });
			this.positionY.Minimum = new decimal(new int[] { 999999, 0, 0, -2147352576 });
			this.positionY.Name = "positionY";
			this.positionY.Size = new System.Drawing.Size(90, 19);
			this.positionY.TabIndex = 5;
			this.positionY.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.positionY.ValueChanged += new System.EventHandler(this.bounds_ValueChanged);
			this.positionY.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// unitPositionY
			// 
			unitPositionY.AutoSize = true;
			unitPositionY.Location = new System.Drawing.Point(166, 48);
			unitPositionY.Name = "unitPositionY";
			unitPositionY.Size = new System.Drawing.Size(23, 12);
			unitPositionY.TabIndex = 6;
			unitPositionY.Text = "mm";
			// 
			// sizeGroupBox
			// 
			sizeGroupBox.Controls.Add(unitSizeHeight);
			sizeGroupBox.Controls.Add(this.sizeHeight);
			sizeGroupBox.Controls.Add(label4);
			sizeGroupBox.Controls.Add(unitSizeWidth);
			sizeGroupBox.Controls.Add(this.sizeWidth);
			sizeGroupBox.Controls.Add(label3);
			sizeGroupBox.Location = new System.Drawing.Point(3, 81);
			sizeGroupBox.Name = "sizeGroupBox";
			sizeGroupBox.Size = new System.Drawing.Size(244, 72);
			sizeGroupBox.TabIndex = 7;
			sizeGroupBox.Text = "サイズ";
			sizeGroupBox.TabStop = false;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(10, 22);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(41, 12);
			label3.TabIndex = 8;
			label3.Text = "幅";
			// 
			// sizeWidth
			// 
			this.sizeWidth.Location = new System.Drawing.Point(70, 18);
			this.sizeWidth.DecimalPlaces = 2;
			this.sizeWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.sizeWidth.Maximum = new decimal(new int[] { 999999, 0, 0, 131072 });
			this.sizeWidth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.sizeWidth.Name = "sizeWidth";
			this.sizeWidth.Size = new System.Drawing.Size(90, 19);
			this.sizeWidth.TabIndex = 9;
			this.sizeWidth.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.sizeWidth.ValueChanged += new System.EventHandler(this.bounds_ValueChanged);
			this.sizeWidth.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// unitSizeWidth
			// 
			unitSizeWidth.AutoSize = true;
			unitSizeWidth.Location = new System.Drawing.Point(166, 22);
			unitSizeWidth.Name = "unitSizeWidth";
			unitSizeWidth.Size = new System.Drawing.Size(23, 12);
			unitSizeWidth.TabIndex = 10;
			unitSizeWidth.Text = "mm";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(10, 48);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(41, 12);
			label4.TabIndex = 11;
			label4.Text = "高さ";
			// 
			// sizeHeight
			// 
			this.sizeHeight.Location = new System.Drawing.Point(70, 44);
			this.sizeHeight.DecimalPlaces = 2;
			this.sizeHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.sizeHeight.Maximum = new decimal(new int[] { 999999, 0, 0, 131072 });
			this.sizeHeight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.sizeHeight.Name = "sizeHeight";
			this.sizeHeight.Size = new System.Drawing.Size(90, 19);
			this.sizeHeight.TabIndex = 12;
			this.sizeHeight.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.sizeHeight.ValueChanged += new System.EventHandler(this.bounds_ValueChanged);
			this.sizeHeight.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// unitSizeHeight
			// 
			unitSizeHeight.AutoSize = true;
			unitSizeHeight.Location = new System.Drawing.Point(166, 48);
			unitSizeHeight.Name = "unitSizeHeight";
			unitSizeHeight.Size = new System.Drawing.Size(23, 12);
			unitSizeHeight.TabIndex = 13;
			unitSizeHeight.Text = "mm";
			// 
			// rotationGroupBox
			// 
			rotationGroupBox.Controls.Add(unitRotationAngle);
			rotationGroupBox.Controls.Add(this.rotationAngle);
			rotationGroupBox.Controls.Add(label5);
			rotationGroupBox.Location = new System.Drawing.Point(3, 159);
			rotationGroupBox.Name = "rotationGroupBox";
			rotationGroupBox.Size = new System.Drawing.Size(244, 48);
			rotationGroupBox.TabIndex = 14;
			rotationGroupBox.Text = "回転";
			rotationGroupBox.TabStop = false;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(10, 22);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(41, 12);
			label5.TabIndex = 15;
			label5.Text = "角度";
			// 
			// rotationAngle
			// 
			this.rotationAngle.Location = new System.Drawing.Point(70, 18);
			this.rotationAngle.DecimalPlaces = 1;
			this.rotationAngle.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.rotationAngle.Maximum = new decimal(new int[] { 3599, 0, 0, 65536 });
			this.rotationAngle.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.rotationAngle.Name = "rotationAngle";
			this.rotationAngle.Size = new System.Drawing.Size(90, 19);
			this.rotationAngle.TabIndex = 16;
			this.rotationAngle.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.rotationAngle.ValueChanged += new System.EventHandler(this.rotationAngle_ValueChanged);
			this.rotationAngle.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// unitRotationAngle
			// 
			unitRotationAngle.AutoSize = true;
			unitRotationAngle.Location = new System.Drawing.Point(166, 22);
			unitRotationAngle.Name = "unitRotationAngle";
			unitRotationAngle.Size = new System.Drawing.Size(23, 12);
			unitRotationAngle.TabIndex = 17;
			unitRotationAngle.Text = "度";
			// 
			// targetGroupBox
			// 
			this.targetGroupBox.Controls.Add(this.printableCheckBox);
			this.targetGroupBox.Location = new System.Drawing.Point(3, 213);
			this.targetGroupBox.Name = "targetGroupBox";
			this.targetGroupBox.Size = new System.Drawing.Size(244, 48);
			this.targetGroupBox.TabIndex = 18;
			this.targetGroupBox.Text = "対象";
			this.targetGroupBox.TabStop = false;
			// 
			// printableCheckBox
			// 
			this.printableCheckBox.AutoSize = true;
			this.printableCheckBox.Location = new System.Drawing.Point(12, 20);
			this.printableCheckBox.Name = "printableCheckBox";
			this.printableCheckBox.Size = new System.Drawing.Size(72, 16);
			this.printableCheckBox.TabIndex = 19;
			this.printableCheckBox.Text = "印刷する";
			this.printableCheckBox.UseVisualStyleBackColor = true;
			this.printableCheckBox.CheckedChanged += new System.EventHandler(this.target_CheckedChanged);
			// 
			// liteEditableCheckBox
			// 
			this.liteEditableCheckBox.AutoSize = true;
			this.liteEditableCheckBox.Location = new System.Drawing.Point(9, 269);
			this.liteEditableCheckBox.Name = "liteEditableCheckBox";
			this.liteEditableCheckBox.Size = new System.Drawing.Size(200, 16);
			this.liteEditableCheckBox.TabIndex = 20;
			this.liteEditableCheckBox.Text = "ライト版で文字の編集を許可する";
			this.liteEditableCheckBox.UseVisualStyleBackColor = true;
			this.liteEditableCheckBox.CheckedChanged += new System.EventHandler(this.liteEditableCheckBox_CheckedChanged);
			// 
			// BlockPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.liteEditableCheckBox);
			this.Controls.Add(this.targetGroupBox);
			this.Controls.Add(rotationGroupBox);
			this.Controls.Add(sizeGroupBox);
			this.Controls.Add(positionGroupBox);
			this.Name = "BlockPanel";
			this.Size = new System.Drawing.Size(250, 300);
			((System.ComponentModel.ISupportInitialize)(this.positionX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.positionY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sizeWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sizeHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rotationAngle)).EndInit();
			positionGroupBox.ResumeLayout(false);
			positionGroupBox.PerformLayout();
			sizeGroupBox.ResumeLayout(false);
			sizeGroupBox.PerformLayout();
			rotationGroupBox.ResumeLayout(false);
			rotationGroupBox.PerformLayout();
			this.targetGroupBox.ResumeLayout(false);
			this.targetGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.NumericUpDown positionX;
		private System.Windows.Forms.NumericUpDown positionY;
		private System.Windows.Forms.NumericUpDown sizeWidth;
		private System.Windows.Forms.NumericUpDown sizeHeight;
		private System.Windows.Forms.NumericUpDown rotationAngle;
		private System.Windows.Forms.GroupBox targetGroupBox;
		private System.Windows.Forms.CheckBox printableCheckBox;
		private System.Windows.Forms.CheckBox liteEditableCheckBox;
	}
}
