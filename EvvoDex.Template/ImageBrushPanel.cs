using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
	/// <summary>
	/// 画像ブラシの設定を行うパネルです。
	/// </summary>
	public partial class ImageBrushPanel : UserControl
	{
		/// <summary>
		/// Set while Initialize copies the brush into the controls, so the handlers ignore the
		/// Checked and Value events this causes and do not write back to the brush or raise
		/// Changed.
		/// </summary>
		private bool _initializing;
		private ImageBrush _brush;
		private PartsBase _parts;
		private ImageTarget _target = ImageTarget.NON;

		// ラジオボタンと設定値の対応（並びは同じ）
		private readonly RadioButton[] _stretchButtons;
		private readonly ImageStretch[] _stretchValues = { ImageStretch.None, ImageStretch.Uniform, ImageStretch.UniformToFill, ImageStretch.Fill };
		private readonly RadioButton[] _tileModeButtons;
		private readonly TileMode[] _tileModeValues = { TileMode.None, TileMode.Tile, TileMode.FlipX, TileMode.FlipY, TileMode.FlipXY };
		private readonly RadioButton[] _alignmentXButtons;
		private readonly ImageAlignmentX[] _alignmentXValues = { ImageAlignmentX.Left, ImageAlignmentX.Center, ImageAlignmentX.Right };
		private readonly RadioButton[] _alignmentYButtons;
		private readonly ImageAlignmentY[] _alignmentYValues = { ImageAlignmentY.Top, ImageAlignmentY.Center, ImageAlignmentY.Bottom };

		/// <summary>
		/// 画像や配置が変更された際に発生するイベントです。
		/// </summary>
		/// <remarks>sender には変更の種類（ChangeDataEvent）を渡します。</remarks>
		public event EventHandler Changed;

		/// <summary>
		/// Changedイベントを発生させます。
		/// </summary>
		protected void OnChanged(ChangeDataEvent changeEvent)
		{
			if (Changed != null)
			{
				Changed(changeEvent, EventArgs.Empty);
			}
		}

		/// <summary>
		/// ImageBrushPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ImageBrushPanel()
		{
			InitializeComponent();
			BackColor = PropertyManager.InnerPanelBackColor;

			// Handlers find the sender's index here and read the value at that index, so each
			// array must list its buttons in the same order as the matching value array.
			_stretchButtons = new RadioButton[] { this.stretchNone, this.stretchUniform, this.stretchUniformToFill, this.stretchFill };
			_tileModeButtons = new RadioButton[] { this.tileModeNone, this.tileModeTile, this.tileModeFlipX, this.tileModeFlipY, this.tileModeFlipXY };
			_alignmentXButtons = new RadioButton[] { this.alignmentXLeft, this.alignmentXCenter, this.alignmentXRight };
			_alignmentYButtons = new RadioButton[] { this.alignmentYTop, this.alignmentYCenter, this.alignmentYBottom };

			// Alpha keeps the numeric boxes out of IME composition.
			this.tileNumberX.ImeMode = ImeMode.Alpha;
			this.tileNumberY.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// 画像ブラシを設定します。
		/// </summary>
		/// <param name="brush">設定する画像ブラシ</param>
		/// <param name="parts">ブラシを使う部品（ない場合は null）</param>
		/// <param name="target">ブラシを使う項目</param>
		public void Initialize(ImageBrush brush, PartsBase parts, ImageTarget target)
		{
			_initializing = true;
			_brush = brush;
			_parts = parts;
			_target = target;

			if (_brush != null)
			{
				for (int i = 0; i < _stretchButtons.Length; i++)
				{
					_stretchButtons[i].Checked = (_brush.Stretch == _stretchValues[i]);
				}
				for (int i = 0; i < _tileModeButtons.Length; i++)
				{
					_tileModeButtons[i].Checked = (_brush.TileMode == _tileModeValues[i]);
				}
				for (int i = 0; i < _alignmentXButtons.Length; i++)
				{
					_alignmentXButtons[i].Checked = (_brush.AlignmentX == _alignmentXValues[i]);
				}
				for (int i = 0; i < _alignmentYButtons.Length; i++)
				{
					_alignmentYButtons[i].Checked = (_brush.AlignmentY == _alignmentYValues[i]);
				}
				PropertyManager.SetNumericValue(this.tileNumberX, _brush.TileX);
				PropertyManager.SetNumericValue(this.tileNumberY, _brush.TileY);
			}

			// Runs even when the brush is null, so every control is disabled and the label reports
			// that there is no image.
			this.MaskedControls();

			_initializing = false;
		}

		/// <summary>
		/// [参照]ボタンで画像を読み込みます。
		/// </summary>
		private void browseButton_Click(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			string pathName = PropertyManager.OpenImageFileDialog(string.Empty);
			if (string.IsNullOrEmpty(pathName))
			{
				return;
			}
			if (!AppShareCommand.Checkfiletype(pathName))
			{
				return;
			}

			// The cursor is restored in finally, so an exception from Load does not leave the wait
			// cursor showing.
			Cursor saveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			bool loaded;
			try
			{
				loaded = _brush.Source.Load(pathName);
			}
			finally
			{
				Cursor.Current = saveCursor;
			}

			// On a failed load the brush's settings are unchanged and Changed is not raised.
			if (!loaded)
			{
				MessageBox.Show("画像の読み込みに失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Refreshed before Changed is raised, so the size label and enabled state already
			// match the new image when listeners run.
			this.MaskedControls();
			OnChanged(ChangeDataEvent.FILL_TYPECHANGE);
		}

		private void stretch_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			// Only the button being checked writes to the brush.
			int index = Array.IndexOf(_stretchButtons, sender as RadioButton);
			if (index >= 0 && _stretchButtons[index].Checked)
			{
				_brush.Stretch = _stretchValues[index];
				// Choosing Fill disables the alignment buttons, so the enabled state must be
				// refreshed after every stretch change.
				this.MaskedControls();
				OnChanged(ChangeDataEvent.IMAGE_STRETCH);
			}
		}

		private void tileMode_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			// Unchecking the previous button also raises CheckedChanged; the Checked test skips
			// it, so one click raises Changed once.
			int index = Array.IndexOf(_tileModeButtons, sender as RadioButton);
			if (index >= 0 && _tileModeButtons[index].Checked)
			{
				_brush.TileMode = _tileModeValues[index];
				// Tile mode None disables the repeat counts, so the enabled state is refreshed
				// here.
				this.MaskedControls();
				OnChanged(ChangeDataEvent.IMAGE_TILEMODE);
			}
		}

		private void tileNumber_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			// Both counts are read whichever box fired, and are written inside one update.
			_brush.BeginUpdate();
			_brush.TileX = Convert.ToInt32(this.tileNumberX.Value);
			_brush.TileY = Convert.ToInt32(this.tileNumberY.Value);
			_brush.EndUpdate(true);
			OnChanged(ChangeDataEvent.IMAGE_TILECOUNT);
		}

		private void alignmentX_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			int index = Array.IndexOf(_alignmentXButtons, sender as RadioButton);
			if (index >= 0 && _alignmentXButtons[index].Checked)
			{
				_brush.AlignmentX = _alignmentXValues[index];
				OnChanged(ChangeDataEvent.IMAGE_X);
			}
		}

		private void alignmentY_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
			{
				return;
			}

			int index = Array.IndexOf(_alignmentYButtons, sender as RadioButton);
			if (index >= 0 && _alignmentYButtons[index].Checked)
			{
				_brush.AlignmentY = _alignmentYValues[index];
				OnChanged(ChangeDataEvent.IMAGE_Y);
			}
		}

		private void tileNumber_Enter(object sender, EventArgs e)
		{
			NumericUpDown numeric = sender as NumericUpDown;
			if (numeric != null)
			{
				// Selects the whole text on entry, so typing replaces the value.
				numeric.Select(0, numeric.Text.Length);
			}
		}

		/// <summary>
		/// 画像の有無と設定に合わせてコントロールの使用可否を決めます。
		/// </summary>
		private void MaskedControls()
		{
			bool canUse = (_brush != null) && _brush.Source.CanUse;

			foreach (RadioButton button in _stretchButtons)
			{
				button.Enabled = canUse;
			}
			foreach (RadioButton button in _tileModeButtons)
			{
				button.Enabled = canUse;
			}
			// Repeat counts apply only while the image is tiled.
			bool tiled = canUse && !this.tileModeNone.Checked;
			this.tileNumberX.Enabled = tiled;
			this.tileNumberY.Enabled = tiled;
			// Alignment has no effect when the image is stretched over the whole area.
			bool aligned = canUse && !this.stretchFill.Checked;
			foreach (RadioButton button in _alignmentXButtons)
			{
				button.Enabled = aligned;
			}
			foreach (RadioButton button in _alignmentYButtons)
			{
				button.Enabled = aligned;
			}
			// _brush is read only when canUse is true, which already means it is not null.
			this.fileStateLabel.Text = canUse
				? string.Format("{0} × {1} ピクセル", _brush.Source.Width, _brush.Source.Height)
				: "画像がありません";
		}
	}
}
