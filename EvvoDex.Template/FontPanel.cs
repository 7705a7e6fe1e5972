using System;
using System.Globalization;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
	/// <summary>
	/// 文字のフォント・書式を設定するパネルです。
	/// </summary>
	public partial class FontPanel : UserControl
	{
		/// <summary>フォントサイズを表示する単位</summary>
		private const UnitType _fontUnit = UnitType.Point;

		private bool _initializing;
		private TextBaseAtl _text;
		private DataFrame _dataFrame;

		// ラジオボタンと設定値の対応（並びは同じ）
		private readonly RadioButton[] _textAlignmentButtons;
		/// <summary>
		/// Same order as _textAlignmentButtons; one index picks both button and value.
		/// </summary>
		private readonly TextAlignment[] _textAlignmentValues = { TextAlignment.Left, TextAlignment.Center, TextAlignment.Right, TextAlignment.Justify };
		private readonly RadioButton[] _lineAlignmentButtons;
		private readonly LineAlignment[] _lineAlignmentValues = { LineAlignment.Near, LineAlignment.Center, LineAlignment.Far };

		/// <summary>
		/// 部品の編集可否（PartsBase.Editables の値）です。
		/// </summary>
		public int partsEditables = Editables.Editable;

		/// <summary>
		/// FontPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FontPanel()
		{
			InitializeComponent();

			// Built after InitializeComponent, since the buttons do not exist before it.
			_textAlignmentButtons = new RadioButton[] { this.textAlignLeft, this.textAlignCenter, this.textAlignRight, this.textAlignJustify };
			_lineAlignmentButtons = new RadioButton[] { this.lineAlignTop, this.lineAlignCenter, this.lineAlignBottom };

			this.fontName.SetDefaultItems();
			this.fontSize.SetDefaultItems();
			this.fontSize.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// 文字の部品の値をコントロールに設定します。
		/// </summary>
		/// <param name="text">文字の部品</param>
		public void Initialize(TextBaseAtl text)
		{
			_initializing = true;

			_text = text;
			if (_text != null)
			{
				TextFont font = _text.Font;
				this.fontName.FontName = font.Name;
				// Shown rounded to one decimal, e.g. 10.54 shows as "10.5". The TextChanged this
				// raises is ignored while initialising.
				this.fontSize.Text = Math.Round(font.GetFontSize(_fontUnit), 1).ToString(CultureInfo.CurrentCulture);
				this.fontBold.Checked = (font.Style & FontStyle.Bold) != 0;
				this.fontItalic.Checked = (font.Style & FontStyle.Italic) != 0;
				this.fontUnderline.Checked = (font.Style & FontStyle.UnderLine) != 0;
				this.fontStrikeout.Checked = (font.Style & FontStyle.Strikeout) != 0;

				TextFrame frame = _text.Frame;
				// Every button is written, so a value not in the list leaves none checked.
				for (int i = 0; i < _textAlignmentButtons.Length; i++)
				{
					_textAlignmentButtons[i].Checked = (frame.TextAlignment == _textAlignmentValues[i]);
				}
				for (int i = 0; i < _lineAlignmentButtons.Length; i++)
				{
					_lineAlignmentButtons[i].Checked = (frame.LineAlignment == _lineAlignmentValues[i]);
				}
				// Vertical_Right is shown as vertical. Choosing vertical always writes Vertical.
				bool vertical = (frame.Direction == TextDirection.Vertical || frame.Direction == TextDirection.Vertical_Right);
				this.directionHorizontal.Checked = !vertical;
				this.directionVertical.Checked = vertical;
			}

			_initializing = false;
		}

		/// <summary>
		/// 文字を持つデータ枠を設定します。
		/// </summary>
		/// <param name="dataFrame">データ枠</param>
		public void SetDataFrame(DataFrame dataFrame)
		{
			_dataFrame = dataFrame;
		}

		/// <summary>
		/// 編集可否に合わせてコントロールの使用可否を設定します。
		/// </summary>
		public void UpdateControlState()
		{
			bool editable = (partsEditables != Editables.None);
			this.fontGroupBox.Enabled = editable;
			this.textAlignGroupBox.Enabled = editable;
			this.lineAlignGroupBox.Enabled = editable;
			this.directionGroupBox.Enabled = editable;
		}

		/// <summary>
		/// 部品の変更を一つの変更にまとめて行います。
		/// </summary>
		private void ApplyChange(Action<TextBaseAtl> change)
		{
			// Nothing is written while initialising or without a text part.
			if (_initializing || _text == null)
			{
				return;
			}
			if (_dataFrame != null)
			{
				_dataFrame.BeginUpdate();
			}
			try
			{
				change(_text);
			}
			finally
			{
				// In finally, so an exception in change still ends the update.
				if (_dataFrame != null)
				{
					_dataFrame.EndUpdate(true);
				}
			}
		}

		private void fontName_SelectedIndexChanged(object sender, EventArgs e)
		{
			string name = this.fontName.FontName;
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			ApplyChange(delegate(TextBaseAtl text)
			{
				if (text.Font.Name != name)
				{
					text.Font.Name = name;
				}
			});
		}

		private void fontSize_TextChanged(object sender, EventArgs e)
		{
			double size;
			// Empty, unparsable or out-of-range text such as "0" or "1000" is ignored; the part
			// keeps its old size.
			if (!double.TryParse(this.fontSize.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out size)
				|| size <= 0 || size > 999)
			{
				return;
			}
			ApplyChange(delegate(TextBaseAtl text)
			{
				// The tolerance keeps the shown value, re-parsed, from writing the size again.
				if (Math.Abs(text.Font.GetFontSize(_fontUnit) - size) > 1e-6)
				{
					text.Font.SetFontSize(_fontUnit, size);
				}
			});
		}

		private void fontStyle_CheckedChanged(object sender, EventArgs e)
		{
			// Rebuilt from all four boxes, so any one box writes the whole style.
			FontStyle style = FontStyle.Regular;
			if (this.fontBold.Checked)
			{
				style |= FontStyle.Bold;
			}
			if (this.fontItalic.Checked)
			{
				style |= FontStyle.Italic;
			}
			if (this.fontUnderline.Checked)
			{
				style |= FontStyle.UnderLine;
			}
			if (this.fontStrikeout.Checked)
			{
				style |= FontStyle.Strikeout;
			}
			ApplyChange(delegate(TextBaseAtl text)
			{
				text.Font.Style = style;
			});
		}

		private void textAlign_CheckedChanged(object sender, EventArgs e)
		{
			int index = Array.IndexOf(_textAlignmentButtons, sender as RadioButton);
			// The unchecking event is ignored, so one switch writes once.
			if (index < 0 || !_textAlignmentButtons[index].Checked)
			{
				return;
			}
			ApplyChange(delegate(TextBaseAtl text)
			{
				text.Frame.TextAlignment = _textAlignmentValues[index];
			});
		}

		private void lineAlign_CheckedChanged(object sender, EventArgs e)
		{
			int index = Array.IndexOf(_lineAlignmentButtons, sender as RadioButton);
			if (index < 0 || !_lineAlignmentButtons[index].Checked)
			{
				return;
			}
			ApplyChange(delegate(TextBaseAtl text)
			{
				text.Frame.LineAlignment = _lineAlignmentValues[index];
			});
		}

		private void direction_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radio = sender as RadioButton;
			if (radio == null || !radio.Checked)
			{
				return;
			}
			TextDirection direction = this.directionVertical.Checked ? TextDirection.Vertical : TextDirection.Normal;
			ApplyChange(delegate(TextBaseAtl text)
			{
				text.Frame.Direction = direction;
			});
		}
	}
}
