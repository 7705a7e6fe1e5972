using System;
using System.Globalization;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
	/// <summary>
	/// OpenType フォントの文字を設定するパネルです。
	/// </summary>
	public partial class FontPanelOtf : UserControl
	{
		/// <summary>フォントサイズを表示する単位</summary>
		private const UnitType _fontUnit = UnitType.Point;

		/// <summary>
		/// Set while Initialize pushes values into the controls. Those assignments fire the change
		/// handlers, and this flag stops them from writing back to the text part.
		/// </summary>
		private bool _initializing;
		private readonly OtfSup _otfSup;
		private TextBaseAtl _text;
		private DataFrame _dataFrame;

		/// <summary>
		/// FontPanelOtf クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="otfSup">OpenType フォントの情報</param>
		public FontPanelOtf(OtfSup otfSup)
		{
			InitializeComponent();

			_otfSup = otfSup;
			if (_otfSup != null && _otfSup.OtfFontNames != null)
			{
				this.fontName.Items.AddRange(_otfSup.OtfFontNames.ToArray());
			}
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
				// A font missing from this machine is still shown by name.
				if (!string.IsNullOrEmpty(font.Name) && !this.fontName.Items.Contains(font.Name))
				{
					this.fontName.Items.Add(font.Name);
				}
				this.fontName.SelectedItem = font.Name;
				// Shown rounded to one decimal in the current culture, which is the same culture
				// fontSize_TextChanged parses with. For example, 10.4999 pt shows as "10.5".
				this.fontSize.Text = Math.Round(font.GetFontSize(_fontUnit), 1).ToString(CultureInfo.CurrentCulture);
				this.fontBold.Checked = (font.Style & FontStyle.Bold) != 0;
				this.fontItalic.Checked = (font.Style & FontStyle.Italic) != 0;

				// Both vertical directions check the vertical button. Vertical_Right is kept only
				// until the user picks a direction, because direction_CheckedChanged writes plain
				// Vertical.
				bool vertical = (_text.Frame.Direction == TextDirection.Vertical || _text.Frame.Direction == TextDirection.Vertical_Right);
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
		/// 部品の変更を一つの変更にまとめて行います。
		/// </summary>
		private void ApplyChange(Action<TextBaseAtl> change)
		{
			// Does nothing during Initialize or before a text part has been given.
			if (_initializing || _text == null)
			{
				return;
			}
			if (_dataFrame != null)
			{
				// The change runs between BeginUpdate and EndUpdate so that it counts as one
				// update. EndUpdate sits in finally so a throwing change still ends the update.
				_dataFrame.BeginUpdate();
			}
			try
			{
				change(_text);
			}
			finally
			{
				if (_dataFrame != null)
				{
					_dataFrame.EndUpdate(true);
				}
			}
		}

		private void fontName_SelectedIndexChanged(object sender, EventArgs e)
		{
			string name = this.fontName.SelectedItem as string;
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
			// Text that does not parse, or that lies outside (0, 999], is ignored. Partial input
			// such as "" therefore leaves the size unchanged.
			if (!double.TryParse(this.fontSize.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out size)
				|| size <= 0 || size > 999)
			{
				return;
			}
			ApplyChange(delegate(TextBaseAtl text)
			{
				// Writes only when the value actually differs.
				if (Math.Abs(text.Font.GetFontSize(_fontUnit) - size) > 1e-6)
				{
					text.Font.SetFontSize(_fontUnit, size);
				}
			});
		}

		private void fontStyle_CheckedChanged(object sender, EventArgs e)
		{
			bool bold = this.fontBold.Checked;
			bool italic = this.fontItalic.Checked;
			ApplyChange(delegate(TextBaseAtl text)
			{
				// Clears only the bold and italic bits and keeps every other style bit of the
				// font.
				FontStyle style = text.Font.Style & ~(FontStyle.Bold | FontStyle.Italic);
				if (bold)
				{
					style |= FontStyle.Bold;
				}
				if (italic)
				{
					style |= FontStyle.Italic;
				}
				text.Font.Style = style;
			});
		}

		private void direction_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radio = sender as RadioButton;
			// Switching direction fires CheckedChanged on both buttons. Only the newly checked one
			// applies, so the text gets one update.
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
