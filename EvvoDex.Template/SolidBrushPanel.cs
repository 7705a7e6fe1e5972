using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;

using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
	/// <summary>
	/// 単色ブラシの設定を行うパネルです。
	/// </summary>
	public partial class SolidBrushPanel : UserControl
	{
		private bool _initializing;
		private SolidBrush _brush;
		private readonly Color[] _colors;

		/// <summary>
		/// 色が変更された際に発生するイベントです。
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
				Changed(ChangeDataEvent.FILL_LINECOLORE, EventArgs.Empty);
			}
		}

		/// <summary>
		/// SolidBrushPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="colors">表示する色のリスト</param>
		public SolidBrushPanel(Color[] colors)
		{
			InitializeComponent();
			BackColor = PropertyManager.InnerPanelBackColor;

			_colors = colors;
			PropertyManager.ApplyPalette(this.solidColor, _colors);
			ColorPalette.PaletteChanged += new EventHandler(colorPalette_PaletteChanged);
		}

		/// <summary>
		/// 単色ブラシを設定します。
		/// </summary>
		/// <param name="brush">設定する単色ブラシ。</param>
		public void Initialize(SolidBrush brush)
		{
			_initializing = true;
			_brush = brush;

			if (_brush != null)
			{
				this.solidColor.IsColorTable = _brush.IsColorTable;
				this.solidColor.TableSet = _brush.ColorTableSet;
				this.solidColor.Color = PropertyManager.ToDrawingColor(_brush.Color);
			}

			_initializing = false;
		}

		private void solidColor_ColorChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			// Colour, table flag and table set come from the picker in one update.
			_brush.BeginUpdate();
			_brush.Color = PropertyManager.ToPartsColor(this.solidColor.Color);
			_brush.IsColorTable = this.solidColor.IsColorTable;
			_brush.ColorTableSet = this.solidColor.TableSet;
			_brush.EndUpdate(true);

			OnChanged();
		}

		/// <summary>
		/// パレット変更に伴う表示色の更新
		/// </summary>
		private void colorPalette_PaletteChanged(object sender, EventArgs e)
		{
			PropertyManager.ApplyPalette(this.solidColor, _colors);
		}
	}
}
