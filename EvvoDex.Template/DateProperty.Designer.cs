using System;

namespace EvvoDex.Template {
	public class DateProperty : System.Windows.Forms.UserControl {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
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
			this.datePicker = new System.Windows.Forms.DateTimePicker();
			this.timePicker = new System.Windows.Forms.DateTimePicker();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.offsetYears = new System.Windows.Forms.NumericUpDown();
			this.offsetMonths = new System.Windows.Forms.NumericUpDown();
			this.offsetDays = new System.Windows.Forms.NumericUpDown();
			this.cultureComboBox = new System.Windows.Forms.ComboBox();
			this.formatListBox = new System.Windows.Forms.ListBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.datePage = new System.Windows.Forms.TabPage();
			this.fontPage = new System.Windows.Forms.TabPage();
			this.fillPage = new System.Windows.Forms.TabPage();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.blockPage = new System.Windows.Forms.TabPage();
			System.Windows.Forms.Label label1;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.GroupBox groupBox1;
			System.Windows.Forms.GroupBox groupBox2;
			System.Windows.Forms.GroupBox groupBox3;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label label4;
			groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox2 = new System.Windows.Forms.GroupBox();
			groupBox3 = new System.Windows.Forms.GroupBox();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.offsetYears)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetMonths)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetDays)).BeginInit();
			groupBox3.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.datePage.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(120, 20);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(29, 12);
			label1.TabIndex = 3;
			label1.Text = "年数";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(120, 45);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(29, 12);
			label2.TabIndex = 3;
			label2.Text = "月数";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(120, 70);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(29, 12);
			label3.TabIndex = 3;
			label3.Text = "日数";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.datePicker);
			groupBox1.Controls.Add(this.timePicker);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(237, 43);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "日時";
			// 
			// datePicker
			// 
			this.datePicker.Location = new System.Drawing.Point(6, 18);
			this.datePicker.Name = "datePicker";
			this.datePicker.Size = new System.Drawing.Size(135, 19);
			this.datePicker.TabIndex = 0;
			this.datePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
			// 
			// timePicker
			// 
			this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timePicker.Location = new System.Drawing.Point(147, 18);
			this.timePicker.Name = "timePicker";
			this.timePicker.ShowUpDown = true;
			this.timePicker.Size = new System.Drawing.Size(80, 19);
			this.timePicker.TabIndex = 0;
			this.timePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.radioButton1);
			groupBox2.Controls.Add(this.radioButton2);
			groupBox2.Controls.Add(this.radioButton3);
			groupBox2.Controls.Add(this.offsetYears);
			groupBox2.Controls.Add(label3);
			groupBox2.Controls.Add(this.offsetMonths);
			groupBox2.Controls.Add(label2);
			groupBox2.Controls.Add(this.offsetDays);
			groupBox2.Controls.Add(label1);
			groupBox2.Location = new System.Drawing.Point(3, 52);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(236, 93);
			groupBox2.TabIndex = 6;
			groupBox2.TabStop = false;
			groupBox2.Text = "指定方法";
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(6, 18);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(71, 16);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "固定日時";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(6, 43);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(71, 16);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "現在日時";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(6, 68);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(89, 16);
			this.radioButton3.TabIndex = 1;
			this.radioButton3.TabStop = true;
			this.radioButton3.Text = "オフセット日時";
			this.radioButton3.UseVisualStyleBackColor = true;
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// offsetYears
			// 
			this.offsetYears.Location = new System.Drawing.Point(170, 18);
			this.offsetYears.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.offsetYears.Name = "offsetYears";
			this.offsetYears.Size = new System.Drawing.Size(60, 19);
			this.offsetYears.TabIndex = 2;
			this.offsetYears.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.offsetYears.ValueChanged += new System.EventHandler(this.offsetValues_ValueChanged);
			// 
			// offsetMonths
			// 
			this.offsetMonths.Location = new System.Drawing.Point(170, 43);
			this.offsetMonths.Maximum = new decimal(new int[] {
			11,
			0,
			0,
			0});
			this.offsetMonths.Minimum = new decimal(new int[] {
			11,
			0,
			0,
			-2147483648});
			this.offsetMonths.Name = "offsetMonths";
			this.offsetMonths.Size = new System.Drawing.Size(60, 19);
			this.offsetMonths.TabIndex = 2;
			this.offsetMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.offsetMonths.ValueChanged += new System.EventHandler(this.offsetValues_ValueChanged);
			// 
			// offsetDays
			// 
			this.offsetDays.Location = new System.Drawing.Point(170, 68);
			this.offsetDays.Maximum = new decimal(new int[] {
			364,
			0,
			0,
			0});
			this.offsetDays.Minimum = new decimal(new int[] {
			364,
			0,
			0,
			-2147483648});
			this.offsetDays.Name = "offsetDays";
			this.offsetDays.Size = new System.Drawing.Size(60, 19);
			this.offsetDays.TabIndex = 2;
			this.offsetDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.offsetDays.ValueChanged += new System.EventHandler(this.offsetValues_ValueChanged);
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.cultureComboBox);
			groupBox3.Controls.Add(label5);
			groupBox3.Controls.Add(label4);
			groupBox3.Controls.Add(this.formatListBox);
			groupBox3.Location = new System.Drawing.Point(3, 151);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(236, 214);
			groupBox3.TabIndex = 7;
			groupBox3.TabStop = false;
			groupBox3.Text = "書式";
			// 
			// cultureComboBox
			// 
			this.cultureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cultureComboBox.DropDownWidth = 230;
			this.cultureComboBox.FormattingEnabled = true;
			this.cultureComboBox.Location = new System.Drawing.Point(70, 18);
			this.cultureComboBox.Name = "cultureComboBox";
			this.cultureComboBox.Size = new System.Drawing.Size(160, 20);
			this.cultureComboBox.TabIndex = 4;
			this.cultureComboBox.SelectedIndexChanged += new System.EventHandler(this.cultureComboBox_SelectedIndexChanged);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(6, 45);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(55, 12);
			label5.TabIndex = 3;
			label5.Text = "フォーマット";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(6, 21);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(43, 12);
			label4.TabIndex = 3;
			label4.Text = "ロケール";
			// 
			// formatListBox
			// 
			this.formatListBox.FormattingEnabled = true;
			this.formatListBox.ItemHeight = 12;
			this.formatListBox.Location = new System.Drawing.Point(6, 60);
			this.formatListBox.Name = "formatListBox";
			this.formatListBox.Size = new System.Drawing.Size(224, 148);
			this.formatListBox.Sorted = true;
			this.formatListBox.TabIndex = 5;
			this.formatListBox.SelectedIndexChanged += new System.EventHandler(this.formatListBox_SelectedIndexChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.datePage);
			this.tabControl1.Controls.Add(this.fontPage);
			this.tabControl1.Controls.Add(this.fillPage);
			this.tabControl1.Controls.Add(this.strokePage);
			this.tabControl1.Controls.Add(this.blockPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.TabIndex = 0;
			// 
			// datePage
			// 
			this.datePage.AutoScroll = true;
			this.datePage.Controls.Add(groupBox3);
			this.datePage.Controls.Add(groupBox2);
			this.datePage.Controls.Add(groupBox1);
			this.datePage.Location = new System.Drawing.Point(4, 21);
			this.datePage.Name = "datePage";
			this.datePage.Padding = new System.Windows.Forms.Padding(3);
			this.datePage.Size = new System.Drawing.Size(250, 450);
			this.datePage.TabIndex = 0;
			this.datePage.Text = "設定";
			this.datePage.UseVisualStyleBackColor = true;
			// 
			// fontPage
			// 
			this.fontPage.AutoScroll = true;
			this.fontPage.Location = new System.Drawing.Point(4, 21);
			this.fontPage.Name = "fontPage";
			this.fontPage.Padding = new System.Windows.Forms.Padding(3);
			this.fontPage.Size = new System.Drawing.Size(250, 450);
			this.fontPage.TabIndex = 1;
			this.fontPage.Text = "フォント";
			this.fontPage.UseVisualStyleBackColor = true;
			// 
			// fillPage
			// 
			this.fillPage.AutoScroll = true;
			this.fillPage.Location = new System.Drawing.Point(4, 21);
			this.fillPage.Name = "fillPage";
			this.fillPage.Padding = new System.Windows.Forms.Padding(3);
			this.fillPage.Size = new System.Drawing.Size(250, 450);
			this.fillPage.TabIndex = 2;
			this.fillPage.Text = "塗潰し";
			this.fillPage.UseVisualStyleBackColor = true;
			// 
			// strokePage
			// 
			this.strokePage.AutoScroll = true;
			this.strokePage.Location = new System.Drawing.Point(4, 21);
			this.strokePage.Name = "strokePage";
			this.strokePage.Padding = new System.Windows.Forms.Padding(3);
			this.strokePage.Size = new System.Drawing.Size(250, 450);
			this.strokePage.TabIndex = 3;
			this.strokePage.Text = "輪郭";
			this.strokePage.UseVisualStyleBackColor = true;
			// 
			// blockPage
			// 
			this.blockPage.AutoScroll = true;
			this.blockPage.Location = new System.Drawing.Point(4, 21);
			this.blockPage.Name = "blockPage";
			this.blockPage.Padding = new System.Windows.Forms.Padding(3);
			this.blockPage.Size = new System.Drawing.Size(250, 450);
			this.blockPage.TabIndex = 4;
			this.blockPage.Text = "ブロック";
			this.blockPage.UseVisualStyleBackColor = true;
			// 
			// DateProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl1);
			this.Name = "DateProperty";
			this.Size = new System.Drawing.Size(258, 475);
			groupBox1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.offsetYears)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetMonths)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetDays)).EndInit();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.datePage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private EvvoDex.Core.Parts.Frames.DateBase _parts;
		private FontPanel _fontPanel;
		private StrokePanel _strokePanel;
		private FillPanel _fillPanel;
		private BlockPanel _blockPanel;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage datePage;
		private System.Windows.Forms.TabPage fontPage;
		private System.Windows.Forms.TabPage fillPage;
		private System.Windows.Forms.TabPage strokePage;
		private System.Windows.Forms.TabPage blockPage;
		private System.Windows.Forms.DateTimePicker timePicker;
		private System.Windows.Forms.DateTimePicker datePicker;
		private System.Windows.Forms.NumericUpDown offsetYears;
		private System.Windows.Forms.NumericUpDown offsetDays;
		private System.Windows.Forms.NumericUpDown offsetMonths;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		public bool IsSupportedParts(EvvoDex.Core.Parts.PartsBase parts) {
			if(parts == null) throw new System.ArgumentNullException();
			return parts is EvvoDex.Core.Parts.Frames.DateBase;
		}
		public EvvoDex.Core.Parts.PartsBase Parts {
			get { return _parts; }
			set {
				if(IsSupportedParts(value)) {
					_parts = value as EvvoDex.Core.Parts.Frames.DateBase;
					InitializeProperty();
				}
			}
		}
		public EvvoDex.Core.Common.RectD DeskBounds = new EvvoDex.Core.Common.RectD(0,0,100,100);

		System.Globalization.CultureInfo _culture = System.Globalization.CultureInfo.CurrentCulture;

		System.Collections.Generic.Dictionary<string, string> _patternDictionary = new System.Collections.Generic.Dictionary<string, string>();
		private System.Windows.Forms.ComboBox cultureComboBox;
		private System.Windows.Forms.ListBox formatListBox;

		bool _initializing = false;

		public DateProperty() {
			InitializeComponent();

			System.Drawing.Color[] colors = PropertyManager.System_Drawing_Color_Array;

			System.Globalization.CultureInfo[] cultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures);
			cultureComboBox.Items.AddRange(cultures);
			cultureComboBox.ValueMember = "DisplayName";

			//fontPanel
			this._fontPanel = new EvvoDex.Template.FontPanel();
			this.fontPage.Controls.Add(this._fontPanel);
			this._fontPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._fontPanel.BackColor = System.Drawing.Color.Transparent;

			//fillPanel
			this._fillPanel = new FillPanel(colors);
			this._fillPanel.Changed += new System.EventHandler(_fillPanel_Changed);
			this.fillPage.Controls.Add(this._fillPanel);
			this._fillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._fillPanel.BackColor = System.Drawing.Color.Transparent;

			//strokePanel
			this._strokePanel = new StrokePanel(colors);
			this.strokePage.Controls.Add(this._strokePanel);
			this._strokePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._strokePanel.BackColor = System.Drawing.Color.Transparent;

			//blockPanel
			this._blockPanel = new BlockPanel();
			this.blockPage.Controls.Add(this._blockPanel);
			this._blockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._blockPanel.BackColor = System.Drawing.Color.Transparent;
		}
		public void InitializeProperty() {
			_initializing = true;
			if(_parts != null) {
				Template.Parts.TextBaseAtl atl = _parts.InternalParts as Template.Parts.TextBaseAtl;
				InitializeDatePage();
				_fontPanel.Initialize(atl);
				_fillPanel.Initialize(atl.Font.Fill, atl, ImageTarget.Fill);
				_strokePanel.Initialize(atl, atl.Font.Stroke, true, false);
				_blockPanel.Initialize(_parts, DeskBounds);
			}
			_initializing = false;
		}

		void InitializeDatePage() {
			//日時
			datePicker.Value = _parts.DateTime;
			timePicker.Value = _parts.DateTime;

			//指定方法
			radioButton1.Checked = (_parts.DateTimeSpecified == EvvoDex.Core.Parts.Frames.DateTimeSpecified.Value);
			radioButton2.Checked = (_parts.DateTimeSpecified == EvvoDex.Core.Parts.Frames.DateTimeSpecified.Current);
			radioButton3.Checked = (_parts.DateTimeSpecified == EvvoDex.Core.Parts.Frames.DateTimeSpecified.Offset);
			offsetYears.Value = System.Convert.ToDecimal(_parts.OffsetYears);
			offsetMonths.Value = System.Convert.ToDecimal(_parts.OffsetMonths);
			offsetDays.Value = System.Convert.ToDecimal(_parts.OffsetDays);
			bool b; offsetMonths.Enabled = offsetDays.Enabled = offsetYears.Enabled = b = radioButton3.Checked;

			//書式
			cultureComboBox.SelectedItem = _culture;
		}

		void dateTimePicker_ValueChanged(object sender, EventArgs e) {
			if(_initializing) return;
			DateTime d = datePicker.Value;
			DateTime t = timePicker.Value;
			_parts.DateTime = new DateTime(d.Year, d.Month, d.Day, t.Hour, t.Minute, t.Second);
		}
		void radioButton_CheckedChanged(object sender, EventArgs e) {
			if(_initializing) return;
			if(sender == radioButton1 && radioButton1.Checked) {
				_parts.DateTimeSpecified = EvvoDex.Core.Parts.Frames.DateTimeSpecified.Value;
			} else if(sender == radioButton2 && radioButton2.Checked) {
				_parts.DateTimeSpecified = EvvoDex.Core.Parts.Frames.DateTimeSpecified.Current;
			} else if(sender == radioButton3 && radioButton3.Checked) {
				_parts.DateTimeSpecified = EvvoDex.Core.Parts.Frames.DateTimeSpecified.Offset;
			}
		}
		void offsetValues_ValueChanged(object sender, EventArgs e) {
			if(_initializing) return;
			if(sender == offsetYears) {
				_parts.OffsetYears = System.Convert.ToInt32(offsetYears.Value);
			} else if(sender == offsetMonths) {
				_parts.OffsetMonths = System.Convert.ToInt32(offsetMonths.Value);
			} else if(sender == offsetDays) {
				_parts.OffsetDays = System.Convert.ToInt32(offsetDays.Value);
			}
		}
		void cultureComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			System.Globalization.CultureInfo culture = cultureComboBox.SelectedItem as System.Globalization.CultureInfo;
			if(culture != null) {
				_patternDictionary.Clear();

				foreach(string s in culture.DateTimeFormat.GetAllDateTimePatterns()) {
					string key = _parts.DateTime.ToString(s);
					if(!_patternDictionary.ContainsKey(key)) _patternDictionary.Add(key, s);
				}
				string[] keys = new string[_patternDictionary.Count];
				_patternDictionary.Keys.CopyTo(keys, 0);

				formatListBox.Items.Clear();
				formatListBox.Items.AddRange(keys);
				_culture = culture;
			}
		}
		void formatListBox_SelectedIndexChanged(object sender, EventArgs e) {
			if(_initializing) return;
			if(formatListBox.SelectedItem != null) {
				string key = formatListBox.SelectedItem.ToString();
				string value = string.Empty;
				if(_patternDictionary.TryGetValue(key, out value)) {
					_parts.Format = value;
				}
			}
		}

		private void _fillPanel_Changed(object sender, EventArgs e) {
			(_parts.InternalParts as Template.Parts.TextBaseAtl).Font.Fill = _fillPanel.Fill;
		}
		
		internal void TargetGroupEnable(bool state) {
			_blockPanel.TagretGroupEnable(state);
		}
	}
}
