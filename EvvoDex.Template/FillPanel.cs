using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

using Brush = EvvoDex.Core.Common.Brush;
using Brushes = EvvoDex.Core.Common.Brushes;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;

namespace EvvoDex.Template
{
	/// <summary>
	/// 一つの部品の塗りつぶし（ブラシ）を設定するパネルです。
	/// 塗りの種類を選び、種類ごとの設定パネルを下に表示します。
	/// </summary>
	public partial class FillPanel : UserControl
	{
		/// <summary>
		/// Setting Checked in code raises CheckedChanged. While this is true, Changed is not raised
		/// and no brush is cloned.
		/// </summary>
		private bool _initializing;
		/// <summary>編集中のブラシ（部品のブラシそのもの）</summary>
		private Brush _fill;
		private PartsBase _parts;
		private ImageTarget _target = ImageTarget.NON;
		private FILLPANELPARENT _parentPanel = FILLPANELPARENT.PANEL_ELSE;
		private bool _textFontIsOTF;

		/// <summary>
		/// Created once and reused; brushPanel_Changed moves them in and out of brushPanel.
		/// </summary>
		private SolidBrushPanel _solidBrushPanel;
		private HatchBrushPanel _hatchBrushPanel;
		private ImageBrushPanel _imageBrushPanel;
		private GradientBrushPanel _gradientBrushPanel;

		// 種類を切り替えたときに使う、種類ごとの最後の設定
		private SolidBrush _transparentBrush = Brushes.Transparent as SolidBrush;
		private SolidBrush _solidBrush = Brushes.Black as SolidBrush;
		private HatchBrush _hatchBrush = new HatchBrush();
		private ImageBrush _imageBrush = new ImageBrush();
		private GradientBrush _gradientBrush = new GradientBrush();

		/// <summary>
		/// 塗りつぶしが変更されたときに発生します。
		/// </summary>
		/// <remarks>sender には変更の種類（ChangeDataEvent）を渡します。</remarks>
		public event EventHandler Changed;

		/// <summary>
		/// 設定されたブラシを取得します。
		/// </summary>
		public Brush Fill
		{
			get { return _fill; }
		}

		/// <summary>
		/// 文字が OpenType フォントかどうかを取得または設定します。true のときは単色だけを選べます。
		/// </summary>
		public bool TextFontIsOTF
		{
			get { return _textFontIsOTF; }
			set { _textFontIsOTF = value; }
		}

		/// <summary>
		/// FillPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="colors">表示する色のリスト</param>
		public FillPanel(Color[] colors)
			: this(colors, FILLPANELPARENT.PANEL_ELSE)
		{
		}

		/// <summary>
		/// FillPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="colors">表示する色のリスト</param>
		/// <param name="parentPanel">このパネルを置くパネルの種類</param>
		public FillPanel(Color[] colors, FILLPANELPARENT parentPanel)
		{
			InitializeComponent();

			_parentPanel = parentPanel;

			_solidBrushPanel = new SolidBrushPanel(colors);
			_hatchBrushPanel = new HatchBrushPanel(colors);
			_imageBrushPanel = new ImageBrushPanel();
			_gradientBrushPanel = new GradientBrushPanel(colors);

			_solidBrushPanel.Changed += new EventHandler(LowRankClassChanged);
			_hatchBrushPanel.Changed += new EventHandler(LowRankClassChanged);
			_imageBrushPanel.Changed += new EventHandler(LowRankClassChanged);
			_gradientBrushPanel.Changed += new EventHandler(LowRankClassChanged);
		}

		/// <summary>
		/// 部品のブラシを表示します。
		/// </summary>
		/// <param name="brush">部品のブラシ</param>
		/// <param name="parts">ブラシを持つ部品</param>
		/// <param name="target">ブラシを使う項目</param>
		public void Initialize(Brush brush, PartsBase parts, ImageTarget target)
		{
			_initializing = true;

			_fill = brush;
			_parts = parts;
			_target = target;

			if (_fill != null)
			{
				// The part's own brush becomes the cached brush of its type, so the settings panel
				// edits the part directly.
				switch (_fill.Type)
				{
					case BrushType.None:
						// If the brush's class does not match its Type, the cached brush is kept
						// and the panel will not edit the part's brush.
						_transparentBrush = (_fill as SolidBrush) ?? _transparentBrush;
						typeNone.Checked = true;
						break;
					case BrushType.Solid:
						_solidBrush = (_fill as SolidBrush) ?? _solidBrush;
						typeSolid.Checked = true;
						break;
					case BrushType.Hatch:
						_hatchBrush = (_fill as HatchBrush) ?? _hatchBrush;
						typeHatch.Checked = true;
						break;
					case BrushType.Image:
						_imageBrush = (_fill as ImageBrush) ?? _imageBrush;
						typeImage.Checked = true;
						break;
					case BrushType.Gradient:
						_gradientBrush = (_fill as GradientBrush) ?? _gradientBrush;
						typeGradient.Checked = true;
						break;
				}
			}
			else
			{
				// No brush means no type is checked, so no settings panel is shown.
				AllTypeOFF();
			}

			// Sub-panel Changed events raised here are dropped by LowRankClassChanged while
			// initialising.
			_solidBrushPanel.Initialize(_solidBrush);
			_hatchBrushPanel.Initialize(_hatchBrush);
			_imageBrushPanel.Initialize(_imageBrush, _parts, _target);
			_gradientBrushPanel.Initialize(_gradientBrush);

			// Text drawn in an OpenType font takes a solid colour only.
			bool solidOnly = _textFontIsOTF && (_parentPanel != FILLPANELPARENT.PANEL_TEXT_BACK);
			// Enabled does not uncheck anything, so an already checked type stays checked even
			// when disabled.
			typeNone.Enabled = !solidOnly;
			typeSolid.Enabled = true;
			typeHatch.Enabled = !solidOnly;
			typeImage.Enabled = !solidOnly;
			typeGradient.Enabled = !solidOnly;

			_initializing = false;
		}

		/// <summary>
		/// 最後に設定したブラシで表示をやり直します。
		/// </summary>
		public void ResetBrush()
		{
			// Does nothing before a brush is set. After a type switch, _fill is the clone, so that
			// clone is shown again.
			if (_fill != null)
			{
				Initialize(_fill, _parts, _target);
			}
		}

		/// <summary>
		/// 全部の種類をOFFにします
		/// </summary>
		private void AllTypeOFF()
		{
			typeNone.Checked = false;
			typeSolid.Checked = false;
			typeHatch.Checked = false;
			typeImage.Checked = false;
			typeGradient.Checked = false;
		}

		/// <summary>
		/// Changedイベントを発生させます。
		/// </summary>
		protected void OnChanged(object changeEvent)
		{
			if (Changed != null)
			{
				// The sender is the change kind (or a sub-panel's sender), not this panel.
				Changed(changeEvent, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 下位クラスよりの変更通知を受けます。
		/// </summary>
		private void LowRankClassChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}
			OnChanged(sender);
		}

		/// <summary>
		/// ブラシの種類を切り替えます
		/// </summary>
		private void type_CheckedChanged(object sender, EventArgs e)
		{
			// The settings panel follows the checked type even while initialising.
			brushPanel_Changed(sender);

			if (_initializing)
			{
				return;
			}

			RadioButton button = sender as RadioButton;
			// Unchecking the old button also raises this event; only the checked button acts, so
			// one switch gives one Changed.
			if (button == null || !button.Checked)
			{
				return;
			}

			// A new brush of the chosen type is made from the last settings of that type. It
			// becomes the brush the settings panel edits.
			if (sender == typeNone)
			{
				// Cloning leaves the brush handed out earlier untouched by later edits. None has
				// no settings panel to re-initialise.
				_transparentBrush = _transparentBrush.Clone() as SolidBrush;
				_fill = _transparentBrush;
			}
			else if (sender == typeSolid)
			{
				_solidBrush = _solidBrush.Clone() as SolidBrush;
				_solidBrushPanel.Initialize(_solidBrush);
				_fill = _solidBrush;
			}
			else if (sender == typeHatch)
			{
				_hatchBrush = _hatchBrush.Clone() as HatchBrush;
				_hatchBrushPanel.Initialize(_hatchBrush);
				_fill = _hatchBrush;
			}
			else if (sender == typeImage)
			{
				_imageBrush = _imageBrush.Clone() as ImageBrush;
				_imageBrushPanel.Initialize(_imageBrush, _parts, _target);
				_fill = _imageBrush;
			}
			else if (sender == typeGradient)
			{
				_gradientBrush = _gradientBrush.Clone() as GradientBrush;
				_gradientBrushPanel.Initialize(_gradientBrush);
				_fill = _gradientBrush;
			}

			// Fill now returns a new object; listeners read it from there.
			OnChanged(ChangeDataEvent.FILL_TYPECHANGE);
		}

		/// <summary>
		/// 選ばれた種類の設定パネルを表示します。
		/// </summary>
		private void brushPanel_Changed(object sender)
		{
			// Goes backwards because Remove shifts later indices. Only groupBox1 is kept.
			for (int i = brushPanel.Controls.Count - 1; i >= 0; i--)
			{
				if (brushPanel.Controls[i] != groupBox1)
				{
					brushPanel.Controls.Remove(brushPanel.Controls[i]);
				}
			}

			Point p = groupBox1.Location;
			// 3 px below the group box, e.g. at (0,0) with height 62 the panel goes to y = 65.
			Point point = new Point(p.X, p.Y + groupBox1.Size.Height + 3);

			Control panel = null;
			// Each call clears the area first; a panel is added only for the event of the button
			// that is checked.
			if (sender == typeSolid && typeSolid.Checked)
			{
				panel = _solidBrushPanel;
			}
			else if (sender == typeHatch && typeHatch.Checked)
			{
				panel = _hatchBrushPanel;
			}
			else if (sender == typeImage && typeImage.Checked)
			{
				panel = _imageBrushPanel;
			}
			else if (sender == typeGradient && typeGradient.Checked)
			{
				panel = _gradientBrushPanel;
			}

			if (panel != null)
			{
				brushPanel.Controls.Add(panel);
				panel.Location = point;
			}
		}

		private void FillPanel_EnabledChanged(object sender, EventArgs e)
		{
			// brushPanel stays visible when disabled so the type choice still shows; only the
			// settings panels are hidden.
			brushPanel.Visible = true;
			brushPanel.Enabled = Enabled;
			_solidBrushPanel.Visible = Enabled;
			_hatchBrushPanel.Visible = Enabled;
			_imageBrushPanel.Visible = Enabled;
			_gradientBrushPanel.Visible = Enabled;
		}
	}
}
