using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Template.Parts;

using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
	/// <summary>
	/// 画像の補正（明るさ・コントラスト・色調・白黒）を設定するパネルです。
	/// </summary>
	public partial class ImagePanel : UserControl
	{
		/// <summary>
		/// While true, ApplyAdjustment returns early, so loading values into the controls does not
		/// rewrite the image's adjustment.
		/// </summary>
		private bool _initializing;
		private FieldImage _image;
		private readonly bool _isFrame;
		private readonly Color[] _colors;

		// ラジオボタンと色調の対応（並びは同じ）
		private readonly RadioButton[] _monotoneButtons;
		private readonly MonotoneTypes[] _monotoneValues = { MonotoneTypes.None, MonotoneTypes.Monochrome, MonotoneTypes.Sepia };

		/// <summary>
		/// 部品の編集可否（PartsBase.Editables の値）です。
		/// </summary>
		public int partsEditables = Editables.Editable;

		/// <summary>
		/// ImagePanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="isFrame">データ枠の画像なら true。</param>
		/// <param name="colors">表示する色のリスト</param>
		public ImagePanel(bool isFrame, Color[] colors)
		{
			InitializeComponent();

			_isFrame = isFrame;
			_colors = colors;
			_monotoneButtons = new RadioButton[] { this.monotoneNone, this.monotoneMonochrome, this.monotoneSepia };

			this.brightness.ImeMode = ImeMode.Alpha;
			this.contrast.ImeMode = ImeMode.Alpha;
			this.threshold.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// 画像の部品の値をコントロールに設定します。
		/// </summary>
		/// <param name="image">画像の部品</param>
		public void Initialize(FieldImage image)
		{
			_initializing = true;

			_image = image;
			if (_image != null)
			{
				ImageAdjustment adjustment = _image.Adjustment;
				PropertyManager.SetNumericValue(this.brightness, adjustment.Brightness);
				PropertyManager.SetNumericValue(this.contrast, adjustment.Contrast);
				for (int i = 0; i < _monotoneButtons.Length; i++)
				{
					_monotoneButtons[i].Checked = (adjustment.MonotoneType == _monotoneValues[i]);
				}
				this.monochromeCheckBox.Checked = (adjustment.Monochrome != MonochromeTypes.None);
				PropertyManager.SetNumericValue(this.threshold, adjustment.ThresholdValue);
			}

			// Parts fixed to the form are shown but not edited.
			bool editable = (partsEditables != Editables.None);
			this.adjustGroupBox.Enabled = editable;
			this.monotoneGroupBox.Enabled = editable;
			this.monochromeGroupBox.Enabled = editable;
			MaskedControls();

			_initializing = false;
		}

		/// <summary>
		/// 補正を一つ変えて画像に設定します（補正した画像が作り直されます）。
		/// </summary>
		private void ApplyAdjustment(Action<ImageAdjustment> change)
		{
			if (_initializing || _image == null)
			{
				return;
			}
			// The change is made on a copy and assigned back, so it always passes through the
			// Adjustment setter instead of altering the current object in place.
			ImageAdjustment adjustment = _image.Adjustment.Clone();
			change(adjustment);
			_image.Adjustment = adjustment;
		}

		private void adjust_ValueChanged(object sender, EventArgs e)
		{
			// Both values are read whichever box fired, so the full pair is always written.
			int brightnessValue = Convert.ToInt32(this.brightness.Value);
			int contrastValue = Convert.ToInt32(this.contrast.Value);
			ApplyAdjustment(delegate(ImageAdjustment a)
			{
				a.Brightness = brightnessValue;
				a.Contrast = contrastValue;
			});
		}

		private void monotone_CheckedChanged(object sender, EventArgs e)
		{
			int index = Array.IndexOf(_monotoneButtons, sender as RadioButton);
			// The button being unchecked also raises this event and is skipped.
			if (index < 0 || !_monotoneButtons[index].Checked)
			{
				return;
			}
			MonotoneTypes type = _monotoneValues[index];
			ApplyAdjustment(delegate(ImageAdjustment a)
			{
				a.MonotoneType = type;
				// Choosing None leaves the previous MonotoneColor as it was.
				if (type == MonotoneTypes.Monochrome)
				{
					a.MonotoneColor = ImageAdjustment.MonochromeColor;
				}
				else if (type == MonotoneTypes.Sepia)
				{
					a.MonotoneColor = ImageAdjustment.SepiaColor;
				}
			});
		}

		private void monochrome_Changed(object sender, EventArgs e)
		{
			// Runs before ApplyAdjustment's guard, so the threshold's enabled state follows the
			// checkbox even during Initialize.
			MaskedControls();
			bool on = this.monochromeCheckBox.Checked;
			int value = Convert.ToInt32(this.threshold.Value);
			ApplyAdjustment(delegate(ImageAdjustment a)
			{
				a.Monochrome = on ? MonochromeTypes.TwoColor : MonochromeTypes.None;
				// The threshold is stored even when two-color is off, so turning it back on keeps
				// the last value.
				a.ThresholdValue = value;
			});
		}

		private void numeric_Enter(object sender, EventArgs e)
		{
			NumericUpDown numeric = sender as NumericUpDown;
			if (numeric != null)
			{
				numeric.Select(0, numeric.Text.Length);
			}
		}

		private void MaskedControls()
		{
			this.threshold.Enabled = this.monochromeCheckBox.Checked;
			this.thresholdLabel.Enabled = this.monochromeCheckBox.Checked;
		}
	}
}
