using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// StrokePanel の概要の説明です。
	/// </summary>
	public class StrokePanel : System.Windows.Forms.UserControl
	{
		private const EvvoDex.Core.Common.UnitType _defaultUnit
			= EvvoDex.Core.Common.UnitType.Point;

		//--------------
		// フィールド //
		//--------------

		private bool	_initializing;
		private EvvoDex.Core.Common.Pen	_stroke;
		private FillPanel	_fillPanel;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown width;
		private System.Windows.Forms.Label unitWidth;
		private System.Windows.Forms.ComboBox endCap;
		private System.Windows.Forms.ComboBox startCap;
		private System.Windows.Forms.Panel brushPanel;
		private System.Windows.Forms.ComboBox lineJoin;
		private System.Windows.Forms.ComboBox dashStyle;
		private System.Windows.Forms.ComboBox dashCap;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblArrowDegrees;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label lblArrowLengthUnit;
		private NumericUpDown ArrowLength;
		private System.Windows.Forms.Label lblArrowLength;
		private System.Windows.Forms.Label lblArrowDegreesUnit;
		private NumericUpDown ArrowDegrees;

		//--------------
		// プロパティ //
		//--------------

		/// <summary>Pen を取得します。</summary>
		public EvvoDex.Core.Common.Pen Stroke
		{ get {return(_stroke);} }

		ImageTarget _taregt = ImageTarget.NON;

		public StrokePanel(Color[] colors)
		{
			InitializeComponent();	// デザイナ対応処理

			_fillPanel	= new FillPanel(colors, FILLPANELPARENT.PANEL_STOROKE);
			_fillPanel.Changed	+= new EventHandler(_fillPanel_Changed);
			_fillPanel.AutoScroll	= false;
			// 大きさを内容から決めます(Mono は自動サイズの brushPanel に Fill で置いた自動サイズでないパネルの大きさを 0 にします)。
			_fillPanel.AutoSize	= true;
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
		}

		//----------
		// メソッド
		//----------

		// 角パラメータを変更
		public void QuadrangleCtrl(bool state)
		{
			lineJoin.Enabled = state;
			label3.Enabled = lineJoin.Enabled;
		}

		// コントロールの初期設定
		internal void Initialize(EvvoDex.Core.Parts.PartsBase parts, EvvoDex.Core.Common.Pen stroke, bool closed, bool lineJoinEnabled, ImageTarget target)
		{
			_taregt = target;

			Initialize(parts, stroke, closed, lineJoinEnabled);
		}

		public void Initialize(EvvoDex.Core.Parts.PartsBase parts, EvvoDex.Core.Common.Pen stroke, bool closed, bool lineJoinEnabled)
		{	
			_initializing = true;


			_stroke			= stroke;

			startCap.Items.Clear();
			endCap.Items.Clear();

			startCap.Items.AddRange(new string[] {
													 "平坦",
													 "丸み",
													 "四角形",
													 "三角形"}
				);
			endCap.Items.AddRange(new string[] {
												   "平坦",
												   "丸み",
												   "四角形",
												   "三角形"}
				);

			if (parts is Parts.LineAtl)		// 矢印が使用できる線のみ、矢印設定可能とする
			{
				startCap.Items.Add("矢印");
				endCap.Items.Add("矢印");
			}


			dashStyle.SelectedIndex	= (int)(_stroke.DashStyle);

			width.Text		= Convert.ToDecimal(_stroke.GetPenWidth(_defaultUnit)).ToString();
			lineJoin.SelectedIndex	= (int)(_stroke.LineJoin);
			startCap.SelectedIndex	= (int)(_stroke.StartCap);
			endCap.SelectedIndex	= (int)(_stroke.EndCap);
			dashCap.SelectedIndex	= (int)(_stroke.DashCap);

			lineJoin.Enabled	= lineJoinEnabled;
			startCap.Enabled	= !closed;
			endCap.Enabled		= !closed;
			dashCap.Enabled		= (_stroke.DashStyle != EvvoDex.Core.Common.DashStyle.Solid);
			label4.Enabled	= dashCap.Enabled;
			label3.Enabled	= lineJoin.Enabled;
			label5.Enabled	= startCap.Enabled;
			label6.Enabled	= endCap.Enabled;

			label4.Enabled		= dashCap.Enabled;

			setArrowDefault();
			ArrowDegrees.Text = _stroke.ArrowDegrees.ToString();
			ArrowLength.Text = _stroke.ArrowLength.ToString();

			if (parts is Parts.TextBaseAtl)     // 文字系オブジェクトの場合は文字の線色が初期値となる
				_fillPanel.Initialize(_stroke.Brush, parts, _taregt);
			else
				_fillPanel.Initialize(_stroke.Brush, parts, ImageTarget.Line);


			Arrow_Enter(this.ActiveControl, null);	// フォーカスを取りチェックボックスが灰色で表示されていた対応

			_initializing = false;
		}

		private void setArrowDefault()
		{
			bool enabled = false;

			if(Stroke.StartCap == EvvoDex.Core.Common.LineCap.Arrow
				|| Stroke.EndCap == EvvoDex.Core.Common.LineCap.Arrow )
			{
				enabled = true;
			}

			lblArrowDegrees.Enabled = enabled;
			lblArrowDegreesUnit.Enabled = enabled;
			lblArrowLength.Enabled = enabled;
			lblArrowLengthUnit.Enabled = enabled;
			ArrowDegrees.Enabled = enabled;
			ArrowLength.Enabled = enabled;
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


			dashCap.Enabled	= (_stroke.DashStyle != EvvoDex.Core.Common.DashStyle.Solid);
			label4.Enabled	= dashCap.Enabled;
		}

		/// <summary>線幅変更</summary>
		private void strokeWidth_ValueChanged(Object sender, EventArgs e)
		{
			if (_initializing) return;

			_stroke.SetPenWidth(_defaultUnit, Convert.ToDouble(width.Value));
		}

		/// <summary>矢印の角度の値が変更された時のイベント</summary>
		/// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
		/// <param name="e">Patameter data.</param>
		private void ArrowDegrees_ValueChanged(object sender, EventArgs e)
		{
			if ( _initializing ) return;
			// 矢印角度変更
			_stroke.ArrowDegrees = Convert.ToDouble(ArrowDegrees.Value);
		}

		/// <summary>矢印の長さの値が変更された時のイベント</summary>
		/// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
		/// <param name="e">Patameter data.</param>
		private void ArrowLength_ValueChanged(object sender, EventArgs e)
		{
			if ( _initializing ) return;
			// 矢印長さ変更
			_stroke.ArrowLength = Convert.ToDouble(ArrowLength.Value);
		}

		/// <summary>幅の値の左側を選択状態にする</summary>
		/// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
		/// <param name="e">Patameter data.</param>
		private void strokeWidth_Enter(Object sender, EventArgs e)
		{
			width.Select(0, width.Text.Length);
		}

		/// <summary>矢印Text Enter処理</summary>
		/// <remarks>矢印 角度・長さ左側にカーソル移動</remarks>
		/// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
		/// <param name="e">Patameter data.</param>
		private void Arrow_Enter(Object sender, EventArgs e)
		{
			if ( sender == ArrowDegrees )
			{
				ArrowDegrees.Select(0, ArrowDegrees.Text.Length);
			}
			else if ( sender == ArrowLength )
			{
				ArrowLength.Select(0, ArrowLength.Text.Length);
			}
		}

		/// <summary>IMEの制御を行います。</summary>
		/// <remarks>単位欄に日本語入力されないように</remarks>
		private void SetImeMode()
		{
			this.width.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.ArrowDegrees.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.ArrowLength.ImeMode = System.Windows.Forms.ImeMode.Alpha;
		}

		/// <summary>線キャップ、線結合変更</summary>
		private void strokeCap_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if (_initializing) return;

			int	index;

			if (sender == lineJoin)
			{
				index	= lineJoin.SelectedIndex;
				if (Enum.IsDefined(typeof (EvvoDex.Core.Common.LineJoin), index))
				{
					_stroke.LineJoin = (EvvoDex.Core.Common.LineJoin)(index);
				}
				lineJoin.Focus();
			}
			else if (sender == dashCap)
			{
				index	= dashCap.SelectedIndex;
				if (Enum.IsDefined(typeof (EvvoDex.Core.Common.LineCap), index))
					_stroke.DashCap	= (EvvoDex.Core.Common.LineCap)(index);
			}
			else if (sender == startCap)
			{
				index	= startCap.SelectedIndex;
				if (Enum.IsDefined(typeof (EvvoDex.Core.Common.LineCap), index))
				{
					_stroke.StartCap = (EvvoDex.Core.Common.LineCap)(index);

					setArrowDefault();
				}
			}
			else if (sender == endCap)
			{
				index	= endCap.SelectedIndex;
				if (Enum.IsDefined(typeof (EvvoDex.Core.Common.LineCap), index))
				{
					_stroke.EndCap = (EvvoDex.Core.Common.LineCap)(index);

					setArrowDefault();
				}
			}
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
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblArrowLengthUnit = new System.Windows.Forms.Label();
			this.ArrowLength = new System.Windows.Forms.NumericUpDown();
			this.lblArrowLength = new System.Windows.Forms.Label();
			this.lblArrowDegreesUnit = new System.Windows.Forms.Label();
			this.ArrowDegrees = new System.Windows.Forms.NumericUpDown();
			this.lblArrowDegrees = new System.Windows.Forms.Label();
			this.dashCap = new System.Windows.Forms.ComboBox();
			this.lineJoin = new System.Windows.Forms.ComboBox();
			this.endCap = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.startCap = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.unitWidth = new System.Windows.Forms.Label();
			this.width = new System.Windows.Forms.NumericUpDown();
			this.dashStyle = new System.Windows.Forms.ComboBox();
			this.brushPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ArrowLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrowDegrees)).BeginInit();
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
			// groupBox3
			// 
			groupBox3.Controls.Add(this.groupBox4);
			groupBox3.Controls.Add(this.dashCap);
			groupBox3.Controls.Add(this.lineJoin);
			groupBox3.Controls.Add(this.endCap);
			groupBox3.Controls.Add(this.label4);
			groupBox3.Controls.Add(this.label3);
			groupBox3.Controls.Add(this.startCap);
			groupBox3.Controls.Add(this.label6);
			groupBox3.Controls.Add(this.label5);
			groupBox3.Location = new System.Drawing.Point(3, 52);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(256, 159);
			groupBox3.TabIndex = 2;
			groupBox3.TabStop = false;
			groupBox3.Text = "形状";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.lblArrowLengthUnit);
			this.groupBox4.Controls.Add(this.ArrowLength);
			this.groupBox4.Controls.Add(this.lblArrowLength);
			this.groupBox4.Controls.Add(this.lblArrowDegreesUnit);
			this.groupBox4.Controls.Add(this.ArrowDegrees);
			this.groupBox4.Controls.Add(this.lblArrowDegrees);
			this.groupBox4.Location = new System.Drawing.Point(6, 73);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(242, 77);
			this.groupBox4.TabIndex = 9;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "矢印";
			// 
			// lblArrowLengthUnit
			// 
			this.lblArrowLengthUnit.AutoSize = true;
			this.lblArrowLengthUnit.Location = new System.Drawing.Point(126, 47);
			this.lblArrowLengthUnit.Name = "lblArrowLengthUnit";
			this.lblArrowLengthUnit.Size = new System.Drawing.Size(23, 12);
			this.lblArrowLengthUnit.TabIndex = 13;
			this.lblArrowLengthUnit.Text = "mm";
			// 
			// ArrowLength
			// 
			this.ArrowLength.DecimalPlaces = 2;
			this.ArrowLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.ArrowLength.Location = new System.Drawing.Point(46, 45);
			this.ArrowLength.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.ArrowLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.ArrowLength.Name = "ArrowLength";
			this.ArrowLength.Size = new System.Drawing.Size(74, 19);
			this.ArrowLength.TabIndex = 12;
			this.ArrowLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ArrowLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.ArrowLength.ValueChanged += new System.EventHandler(this.ArrowLength_ValueChanged);
			this.ArrowLength.Enter += new System.EventHandler(this.Arrow_Enter);
			// 
			// lblArrowLength
			// 
			this.lblArrowLength.AutoSize = true;
			this.lblArrowLength.Location = new System.Drawing.Point(11, 49);
			this.lblArrowLength.Name = "lblArrowLength";
			this.lblArrowLength.Size = new System.Drawing.Size(25, 12);
			this.lblArrowLength.TabIndex = 11;
			this.lblArrowLength.Text = "長さ";
			// 
			// lblArrowDegreesUnit
			// 
			this.lblArrowDegreesUnit.AutoSize = true;
			this.lblArrowDegreesUnit.Location = new System.Drawing.Point(127, 21);
			this.lblArrowDegreesUnit.Name = "lblArrowDegreesUnit";
			this.lblArrowDegreesUnit.Size = new System.Drawing.Size(17, 12);
			this.lblArrowDegreesUnit.TabIndex = 10;
			this.lblArrowDegreesUnit.Text = "度";
			// 
			// ArrowDegrees
			// 
			this.ArrowDegrees.DecimalPlaces = 1;
			this.ArrowDegrees.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.ArrowDegrees.Location = new System.Drawing.Point(46, 17);
			this.ArrowDegrees.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.ArrowDegrees.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.ArrowDegrees.Name = "ArrowDegrees";
			this.ArrowDegrees.Size = new System.Drawing.Size(74, 19);
			this.ArrowDegrees.TabIndex = 9;
			this.ArrowDegrees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ArrowDegrees.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.ArrowDegrees.ValueChanged += new System.EventHandler(this.ArrowDegrees_ValueChanged);
			this.ArrowDegrees.Enter += new System.EventHandler(this.Arrow_Enter);
			// 
			// lblArrowDegrees
			// 
			this.lblArrowDegrees.AutoSize = true;
			this.lblArrowDegrees.Location = new System.Drawing.Point(11, 21);
			this.lblArrowDegrees.Name = "lblArrowDegrees";
			this.lblArrowDegrees.Size = new System.Drawing.Size(29, 12);
			this.lblArrowDegrees.TabIndex = 8;
			this.lblArrowDegrees.Text = "角度";
			// 
			// dashCap
			// 
			this.dashCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dashCap.FormattingEnabled = true;
			this.dashCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.dashCap.Location = new System.Drawing.Point(182, 18);
			this.dashCap.Name = "dashCap";
			this.dashCap.Size = new System.Drawing.Size(60, 20);
			this.dashCap.TabIndex = 1;
			this.dashCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			// 
			// lineJoin
			// 
			this.lineJoin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lineJoin.FormattingEnabled = true;
			this.lineJoin.Items.AddRange(new object[] {
            "鋭角",
            "面取り",
            "角丸"});
			this.lineJoin.Location = new System.Drawing.Point(66, 18);
			this.lineJoin.Name = "lineJoin";
			this.lineJoin.Size = new System.Drawing.Size(60, 20);
			this.lineJoin.TabIndex = 3;
			this.lineJoin.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			// 
			// endCap
			// 
			this.endCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.endCap.FormattingEnabled = true;
			this.endCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.endCap.Location = new System.Drawing.Point(182, 44);
			this.endCap.Name = "endCap";
			this.endCap.Size = new System.Drawing.Size(60, 20);
			this.endCap.TabIndex = 7;
			this.endCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(133, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "破線";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "接合点";
			// 
			// startCap
			// 
			this.startCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.startCap.FormattingEnabled = true;
			this.startCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.startCap.Location = new System.Drawing.Point(66, 44);
			this.startCap.Name = "startCap";
			this.startCap.Size = new System.Drawing.Size(60, 20);
			this.startCap.TabIndex = 5;
			this.startCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(133, 47);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 12);
			this.label6.TabIndex = 6;
			this.label6.Text = "終了点";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 47);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 4;
			this.label5.Text = "開始点";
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
			this.brushPanel.Location = new System.Drawing.Point(0, 218);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(0, 0);
			this.brushPanel.TabIndex = 9;
			// 
			// StrokePanel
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
			this.Controls.Add(groupBox3);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "StrokePanel";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(265, 224);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ArrowLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrowDegrees)).EndInit();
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
