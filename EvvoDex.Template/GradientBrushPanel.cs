using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;

using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
	/// <summary>
	/// グラデーションブラシの設定を行うパネルです。
	/// </summary>
	public partial class GradientBrushPanel : UserControl
	{
		private bool _initializing;
		private GradientBrush _brush;
		private readonly Color[] _colors;

		/// <summary>
		/// 種類、色、角度が変更された際に発生するイベントです。
		/// </summary>
		/// <remarks>sender には ChangeDataEvent.FILL_LINECOLORE を渡します。</remarks>
		public event EventHandler Changed;

		/// <summary>
		/// Changedイベントを発生させます。
		/// </summary>
		protected void OnChanged()
		{
			if (Changed != null)
			{
				// The sender is a fixed change kind, not this panel.
				Changed(ChangeDataEvent.FILL_LINECOLORE, EventArgs.Empty);
			}
		}

		/// <summary>
		/// GradientBrushPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="colors">表示する色のリスト</param>
		public GradientBrushPanel(Color[] colors)
		{
			InitializeComponent();
			BackColor = PropertyManager.InnerPanelBackColor;

			_colors = colors;
			PropertyManager.ApplyPalette(this.startColor, _colors);
			PropertyManager.ApplyPalette(this.endColor, _colors);
			ColorPalette.PaletteChanged += new EventHandler(colorPalette_PaletteChanged);

			// The items follow the order of GradientBrushStyle.
			this.gradientStyle.Items.AddRange(new object[] { "線形", "放射状", "四角形", "円錐形" });
			this.angle.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// グラデーションブラシを設定します。
		/// </summary>
		/// <param name="brush">設定するグラデーションブラシ。</param>
		public void Initialize(GradientBrush brush)
		{
			// While set, the change handlers return early, so filling the controls from the brush
			// neither writes back to it nor raises Changed.
			_initializing = true;
			_brush = brush;

			if (_brush != null)
			{
				int index = (int)_brush.Style;
				// A style outside the listed items falls back to the first entry.
				this.gradientStyle.SelectedIndex = (index >= 0 && index < this.gradientStyle.Items.Count) ? index : 0;

				// Colors must hold at least one stop. With exactly one stop, both buttons show it.
				GradientColor[] colors = _brush.Colors;
				this.startColor.IsColorTable = colors[0].IsColorTable;
				this.startColor.TableSet = colors[0].ColorTableSet;
				this.startColor.Color = PropertyManager.ToDrawingColor(colors[0].Color);
				GradientColor last = colors[colors.Length - 1];
				this.endColor.IsColorTable = last.IsColorTable;
				this.endColor.TableSet = last.ColorTableSet;
				this.endColor.Color = PropertyManager.ToDrawingColor(last.Color);

				// C# % keeps the sign of the dividend, so negative angles are shifted up: -90
				// gives 270 and 450 gives 90. The result is rounded to whole degrees for the 0–359
				// control.
				double a = _brush.Angle % 360.0;
				if (a < 0)
				{
					a += 360.0;
				}
				PropertyManager.SetNumericValue(this.angle, Convert.ToDecimal(Math.Round(a)));
			}

			_initializing = false;
		}

		private void gradientStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			int index = this.gradientStyle.SelectedIndex;
			// Rejects -1 when nothing is selected, as well as any index with no matching style.
			if (Enum.IsDefined(typeof(GradientBrushStyle), index))
			{
				_brush.Style = (GradientBrushStyle)index;
				OnChanged();
			}
		}

		private void color_ColorChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			// The colour stops are replaced as a whole so that the brush raises one change. Only
			// the first and last stops are edited here; stops between them are kept.
			GradientColor[] colors = (GradientColor[])_brush.Colors.Clone();
			if (sender == this.startColor)
			{
				colors[0] = new GradientColor(PropertyManager.ToPartsColor(this.startColor.Color), colors[0].Offset,
					this.startColor.IsColorTable, this.startColor.TableSet);
			}
			else if (sender == this.endColor)
			{
				int last = colors.Length - 1;
				colors[last] = new GradientColor(PropertyManager.ToPartsColor(this.endColor.Color), colors[last].Offset,
					this.endColor.IsColorTable, this.endColor.TableSet);
			}
			_brush.Colors = colors;

			OnChanged();
		}

		private void angle_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			_brush.Angle = Convert.ToDouble(this.angle.Value);
			OnChanged();
		}

		/// <summary>
		/// パレット変更に伴う表示色の更新
		/// </summary>
		private void colorPalette_PaletteChanged(object sender, EventArgs e)
		{
			PropertyManager.ApplyPalette(this.startColor, _colors);
			PropertyManager.ApplyPalette(this.endColor, _colors);
		}
	}
}
