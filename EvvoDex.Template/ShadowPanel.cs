using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

using Color = System.Drawing.Color;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;

namespace EvvoDex.Template
{
	/// <summary>
	/// 文字の影を設定するパネルです。
	/// </summary>
	public partial class ShadowPanel : UserControl
	{
		private bool _initializing;
		private TextShadow _shadow;
		private PartsBase _parts;
		private readonly Color[] _colors;

		/// <summary>
		/// ShadowPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="colors">表示する色のリスト</param>
		public ShadowPanel(Color[] colors)
		{
			InitializeComponent();

			_colors = colors;
			PropertyManager.ApplyPalette(this.shadowColor, _colors);
			ColorPalette.PaletteChanged += new EventHandler(colorPalette_PaletteChanged);
		}

		/// <summary>
		/// 影の設定を表示します。
		/// </summary>
		/// <param name="shadow">部品の影</param>
		/// <param name="parts">影を持つ部品</param>
		public void Initialize(TextShadow shadow, PartsBase parts)
		{
			// Setting Checked below raises CheckedChanged; this flag stops that write-back into
			// the shadow.
			_initializing = true;

			_shadow = shadow;
			_parts = parts;

			// A null shadow leaves the controls showing their previous values.
			if (_shadow != null)
			{
				this.shadowCheckBox.Checked = (_shadow.Type != TextShadowType.None);

				SolidBrush fill = _shadow.Fill as SolidBrush;
				if (fill != null)
				{
					this.shadowColor.IsColorTable = fill.IsColorTable;
					this.shadowColor.TableSet = fill.ColorTableSet;
					this.shadowColor.Color = PropertyManager.ToDrawingColor(fill.Color);
				}
				else
				{
					// A non-solid fill shows gray, but the fill stays as it is until the user
					// picks a color.
					this.shadowColor.IsColorTable = false;
					this.shadowColor.TableSet = 0;
					this.shadowColor.Color = Color.Gray;
				}
			}

			// Called directly because CheckedChanged does not fire when Checked keeps its value.
			MaskedControls();

			_initializing = false;
		}

		private void shadowCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Runs before the guard so the enabled state follows the box even while initializing.
			MaskedControls();

			if (_initializing || _shadow == null)
			{
				return;
			}

			// Checking always sets Shadow, so any other non-None type is replaced.
			_shadow.Type = this.shadowCheckBox.Checked ? TextShadowType.Shadow : TextShadowType.None;
		}

		private void shadowColor_ColorChanged(object sender, EventArgs e)
		{
			if (_initializing || _shadow == null)
			{
				return;
			}

			SolidBrush fill = new SolidBrush(PropertyManager.ToPartsColor(this.shadowColor.Color));
			fill.IsColorTable = this.shadowColor.IsColorTable;
			fill.ColorTableSet = this.shadowColor.TableSet;
			_shadow.Fill = fill;
		}

		private void MaskedControls()
		{
			this.shadowColor.Enabled = this.shadowCheckBox.Checked;
			this.colorLabel.Enabled = this.shadowCheckBox.Checked;
		}

		/// <summary>
		/// パレット変更に伴う表示色の更新
		/// </summary>
		private void colorPalette_PaletteChanged(object sender, EventArgs e)
		{
			PropertyManager.ApplyPalette(this.shadowColor, _colors);
		}
	}
}
