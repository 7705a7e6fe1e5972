using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// StrokePanel2 の概要の説明です。
	/// </summary>
	public class StrokePanel2 : System.Windows.Forms.UserControl
	{
		private const EvvoDex.Core.Common.UnitType _defaultUnit
			= EvvoDex.Core.Common.UnitType.Point;

		//--------------
		// フィールド //
		//--------------

		private bool	_initializing;
		private EvvoDex.Core.Common.Pen	_stroke;
		private FillPanel	_fillPanel;
		private EvvoDex.Core.Parts.PartsBase _parts;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown width;
		private System.Windows.Forms.Label unitWidth;
		private System.Windows.Forms.Panel brushPanel;
		private System.Windows.Forms.ComboBox dashStyle;

		//--------------
		// プロパティ //
		//--------------

		/// <summary>Pen を取得します。</summary>
		public EvvoDex.Core.Common.Pen Stroke
		{ get {return(_stroke);} }

		public StrokePanel2(Color[] colors)
		{
			InitializeComponent();	// デザイナ対応処理

			_fillPanel	= new FillPanel(colors, FILLPANELPARENT.PANEL_STOROKE);
			_fillPanel.Changed	+= new EventHandler(_fillPanel_Changed);
			_fillPanel.AutoScroll	= false;
			brushPanel.Controls.Add(_fillPanel);
			_fillPanel.Location	= new Point(0, 0);
			_fillPanel.Dock		= DockStyle.Fill;
			_fillPanel.BackColor = System.Drawing.Color.Transparent;

			SetImeMode();	// IME制御追加対応
		}

		/// <summary>Fill が変更された場合に発生します。</summary>
		private void _fillPanel_Changed(Object sender, EventArgs e)
		{
			_stroke.Brush = _fillPanel.Fill;
			Initialize(_parts, _stroke, false, false);
		}

		//----------
		// メソッド
		//----------

		// コントロールの初期設定
		public void Initialize(EvvoDex.Core.Parts.PartsBase parts, EvvoDex.Core.Common.Pen stroke, bool closed, bool lineJoinEnabled)
		{	
			_initializing = true;
			_parts = parts;

			_stroke			= stroke;

			dashStyle.SelectedIndex = (int)(_stroke.DashStyle);

			width.Text		= Convert.ToDecimal(_stroke.GetPenWidth(_defaultUnit)).ToString();
			_fillPanel.Initialize(_stroke.Brush, parts, ImageTarget.Line);

			_initializing = false;
		}

		/// <summary>Pen のブラシを FillPanel で最後に設定した値にリセットします。</summary>
		public void ResetBrush()
		{
			_fillPanel.ResetBrush();
		}

		/// <summary>線種変更</summary>
		private void dashStyle_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if (_initializing) return;

			if (sender == dashStyle)
			{
				int	index;

				index	= dashStyle.SelectedIndex;
				if (Enum.IsDefined(typeof (EvvoDex.Core.Common.DashStyle), index))
				{
					_stroke.DashStyle = (EvvoDex.Core.Common.DashStyle)(index);
				}
			}
		}

		/// <summary>線幅変更</summary>
		private void strokeWidth_ValueChanged(Object sender, EventArgs e)
		{
			if (_initializing) return;

			_stroke.SetPenWidth(_defaultUnit, Convert.ToDouble(width.Value));
		}

		/// <summary>幅の値の左側を選択状態にする</summary>
		/// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
		/// <param name="e">Patameter data.</param>
		private void strokeWidth_Enter(Object sender, EventArgs e)
		{
			width.Select(0, width.Text.Length);
		}

		/// <summary>IMEの制御を行います。</summary>
		/// <remarks>単位欄に日本語入力されないように</remarks>
		private void SetImeMode()
		{
			this.width.ImeMode = System.Windows.Forms.ImeMode.Alpha;
		}

	
		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.unitWidth = new System.Windows.Forms.Label();
			this.width = new System.Windows.Forms.NumericUpDown();
			this.dashStyle = new System.Windows.Forms.ComboBox();
			this.brushPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).BeginInit();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(6, 20);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(17, 12);
			label2.TabIndex = 0;
			label2.Text = "幅";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.unitWidth);
			groupBox2.Controls.Add(this.width);
			groupBox2.Controls.Add(label2);
			groupBox2.Location = new System.Drawing.Point(142, 3);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(117, 43);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "幅";
			// 
			// unitWidth
			// 
			this.unitWidth.AutoSize = true;
			this.unitWidth.Location = new System.Drawing.Point(86, 25);
			this.unitWidth.Name = "unitWidth";
			this.unitWidth.Size = new System.Drawing.Size(23, 12);
			this.unitWidth.TabIndex = 2;
			this.unitWidth.Text = "pt";
			// 
			// width
			// 
			this.width.DecimalPlaces = 2;
			this.width.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.width.Location = new System.Drawing.Point(30, 18);
			this.width.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(50, 19);
			this.width.TabIndex = 1;
			this.width.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.width.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.width.ValueChanged += new System.EventHandler(this.strokeWidth_ValueChanged);
			this.width.Enter += new System.EventHandler(this.strokeWidth_Enter);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.dashStyle);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(133, 43);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "実線/点線の種類";
			// 
			// dashStyle
			// 
			this.dashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dashStyle.FormattingEnabled = true;
			this.dashStyle.Items.AddRange(new object[] {
            "実線",
            "破線",
            "一点鎖線",
            "二点鎖線",
            "点線"});
			this.dashStyle.Location = new System.Drawing.Point(41, 17);
			this.dashStyle.Name = "dashStyle";
			this.dashStyle.Size = new System.Drawing.Size(82, 20);
			this.dashStyle.TabIndex = 1;
			this.dashStyle.SelectedIndexChanged += new System.EventHandler(this.dashStyle_SelectedIndexChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 20);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(29, 12);
			label1.TabIndex = 0;
			label1.Text = "種類";
			// 
			// brushPanel
			// 
			this.brushPanel.AutoSize = true;
			this.brushPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.brushPanel.Location = new System.Drawing.Point(0, 50);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(0, 0);
			this.brushPanel.TabIndex = 9;
			// 
			// StrokePanel2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.brushPanel);
			this.Controls.Add(groupBox1);
			this.Controls.Add(groupBox2);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "StrokePanel2";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(265, 200);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
