using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
	/// <summary>
	/// 複数の文字の部品のフォントをまとめて設定するパネルです（OpenType フォントを含む）。
	/// </summary>
	public partial class MultiFontPanelOtf : UserControl
	{
		/// <summary>フォントサイズ・高さ・幅を表示する単位</summary>
		private const UnitType _sizeUnit = UnitType.Millimeter;

		/// <summary>
		/// Set while the controls are being filled, so the change handlers skip those programmatic
		/// changes and raise no events.
		/// </summary>
		private bool _initializing;
		private readonly OtfSup _otfSup;
		private ToolManager _toolManager;

		/// <summary>
		/// パネルで設定したフォントです。Name と Size（ミリメートル）が部品に写されます。
		/// </summary>
		public TextFont _font = new TextFont();

		/// <summary>
		/// パネルで設定した文字の設定です。FontHeight・FontWidth・FontSizeMode が部品に写されます。
		/// </summary>
		public TextConfig _config = new TextConfig();

		/// <summary>太字にするかどうか</summary>
		public bool fontStyleBoldON;
		/// <summary>斜体にするかどうか</summary>
		public bool fontStyleItalicON;
		/// <summary>下線を付けるかどうか</summary>
		public bool fontStyleUnderLineON;
		/// <summary>取消線を付けるかどうか</summary>
		public bool fontStyleStrikeoutON;

		/// <summary>
		/// 文字の飾り（太字・斜体・下線・取消線）が変更されたときに発生します。
		/// </summary>
		/// <remarks>sender には変更の種類（ChangeDataEvent.FONT_STYLE_*）を渡します。</remarks>
		public event EventHandler ConfigChanged;

		/// <summary>
		/// フォント名・サイズが変更されたときに発生します。
		/// </summary>
		/// <remarks>sender には変更の種類（FONT、FONT_SIZE、FONT_HEIGHTSIZE、FONT_WIDTHSIZE）を渡します。</remarks>
		public event EventHandler FontSizeChanged;

		/// <summary>
		/// MultiFontPanelOtf クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="otfSup">OpenType フォントの情報</param>
		public MultiFontPanelOtf(OtfSup otfSup)
		{
			InitializeComponent();

			_otfSup = otfSup;
			// Default names come first; OpenType names are appended, skipping any already listed,
			// so each name appears once.
			this.fontName.SetDefaultItems();
			if (_otfSup != null && _otfSup.OtfFontNames != null)
			{
				foreach (string name in _otfSup.OtfFontNames)
				{
					if (!this.fontName.Items.Contains(name))
					{
						this.fontName.Items.Add(name);
					}
				}
			}
			this.fontSize.ImeMode = ImeMode.Alpha;
			this.fontHeight.ImeMode = ImeMode.Alpha;
			this.fontWidth.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// 指定したフォントが OpenType フォントかどうかを調べます。
		/// </summary>
		public bool FontIsOtf(string fontName)
		{
			// With no name or no OpenType list, the font counts as not OpenType.
			if (string.IsNullOrEmpty(fontName) || _otfSup == null || _otfSup.OtfFontNames == null)
			{
				return false;
			}
			return _otfSup.OtfFontNames.Contains(fontName);
		}

		/// <summary>
		/// 選択されている部品のうち、最初の文字の部品の値をコントロールに設定します。
		/// </summary>
		/// <param name="partsCollection">部品の集合</param>
		/// <param name="manager">ツールマネージャー</param>
		public void Initialize(PartsCollection partsCollection, ToolManager manager)
		{
			_initializing = true;

			_toolManager = manager;
			// Only selected top-level parts are searched; members of a group are searched whatever
			// their own selection.
			TextBaseAtl text = FindText(partsCollection, true);
			if (text != null)
			{
				// The panel edits copies, so the part is unchanged until the host writes the
				// values back.
				_font = text.Font.Clone();
				// Size is read in millimetres by the host, so the copy is kept in that unit.
				_font.Unit = _sizeUnit;
				_config = text.Config.Clone();

				this.fontName.FontName = _font.Name;
				SetValue(this.fontSize, _font.GetFontSize(_sizeUnit));
				SetValue(this.fontHeight, _config.FontHeight);
				SetValue(this.fontWidth, _config.FontWidth);
				this.sizeModeSize.Checked = (_config.FontSizeMode == FontSizeMode.Size);
				this.sizeModeWidthHeight.Checked = (_config.FontSizeMode == FontSizeMode.WidthHeight);

				fontStyleBoldON = (_font.Style & FontStyle.Bold) != 0;
				fontStyleItalicON = (_font.Style & FontStyle.Italic) != 0;
				fontStyleUnderLineON = (_font.Style & FontStyle.UnderLine) != 0;
				fontStyleStrikeoutON = (_font.Style & FontStyle.Strikeout) != 0;
				this.fontBold.Checked = fontStyleBoldON;
				this.fontItalic.Checked = fontStyleItalicON;
				this.fontUnderline.Checked = fontStyleUnderLineON;
				this.fontStrikeout.Checked = fontStyleStrikeoutON;
			}
			// Enables either the size box or the height and width boxes, to match the checked
			// mode.
			MaskedControls();

			_initializing = false;
		}

		/// <summary>
		/// 表示を既定の状態に戻します。
		/// </summary>
		public void Initialize()
		{
			_initializing = true;

			_font = new TextFont();
			_font.Unit = _sizeUnit;
			_config = new TextConfig();
			// Clears the selection; no FONT event follows, because _initializing is set and an
			// empty name is ignored.
			this.fontName.SelectedIndex = -1;
			this.fontBold.Checked = this.fontItalic.Checked = this.fontUnderline.Checked = this.fontStrikeout.Checked = false;
			fontStyleBoldON = fontStyleItalicON = fontStyleUnderLineON = fontStyleStrikeoutON = false;
			this.sizeModeSize.Checked = true;
			MaskedControls();

			_initializing = false;
		}

		/// <summary>
		/// 部品の集合から最初の文字の部品を探します（グループの中も探します）。
		/// </summary>
		private static TextBaseAtl FindText(PartsCollection partsCollection, bool topLevel)
		{
			if (partsCollection == null)
			{
				return null;
			}
			foreach (PartsBase parts in partsCollection)
			{
				// Parts that cannot be edited are skipped at every depth, groups included.
				if (parts == null || parts.Editables == Editables.None)
				{
					continue;
				}
				// Members of a group are taken on the group's selection.
				if (topLevel && !parts.Selected)
				{
					continue;
				}
				TextBaseAtl text = null;
				if (parts is GroupBase)
				{
					text = FindText((parts as GroupBase).PartsList, false);
				}
				else if (parts is FrameBase)
				{
					// Only a frame holding a FieldText gives a result; other frames and figures
					// are passed over and the search goes on.
					text = (parts as FrameBase).InternalParts as FieldText;
				}
				if (text != null)
				{
					return text;
				}
			}
			return null;
		}

		private static void SetValue(NumericUpDown numeric, double value)
		{
			// Convert.ToDecimal throws on NaN and infinity, so those are shown as the control's
			// minimum instead.
			decimal d = (double.IsNaN(value) || double.IsInfinity(value)) ? numeric.Minimum : Convert.ToDecimal(value);
			PropertyManager.SetNumericValue(numeric, d);
		}

		private void OnFontSizeChanged(ChangeDataEvent changeEvent)
		{
			if (FontSizeChanged != null)
			{
				// The sender is the change kind, not this panel, so subscribers can tell which
				// value to copy.
				FontSizeChanged(changeEvent, EventArgs.Empty);
			}
		}

		private void OnConfigChanged(ChangeDataEvent changeEvent)
		{
			if (ConfigChanged != null)
			{
				ConfigChanged(changeEvent, EventArgs.Empty);
			}
		}

		private void fontName_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}
			string name = this.fontName.FontName;
			// An empty name is ignored, so clearing the selection never blanks _font.Name.
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			_font.Name = name;
			OnFontSizeChanged(ChangeDataEvent.FONT);
		}

		private void fontSize_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}
			// One handler serves all three boxes; the sender decides which value is stored and
			// which change kind is reported.
			if (sender == this.fontSize)
			{
				_font.SetFontSize(_sizeUnit, Convert.ToDouble(this.fontSize.Value));
				OnFontSizeChanged(ChangeDataEvent.FONT_SIZE);
			}
			else if (sender == this.fontHeight)
			{
				_config.FontHeight = Convert.ToDouble(this.fontHeight.Value);
				OnFontSizeChanged(ChangeDataEvent.FONT_HEIGHTSIZE);
			}
			else if (sender == this.fontWidth)
			{
				_config.FontWidth = Convert.ToDouble(this.fontWidth.Value);
				OnFontSizeChanged(ChangeDataEvent.FONT_WIDTHSIZE);
			}
		}

		private void sizeMode_CheckedChanged(object sender, EventArgs e)
		{
			// Runs before the _initializing check, so the enabled boxes follow the radio buttons
			// even during Initialize.
			MaskedControls();
			RadioButton radio = sender as RadioButton;
			// A switch raises CheckedChanged on both radio buttons; acting only on the checked one
			// reports each switch once.
			if (_initializing || radio == null || !radio.Checked)
			{
				return;
			}
			_config.FontSizeMode = this.sizeModeWidthHeight.Checked ? FontSizeMode.WidthHeight : FontSizeMode.Size;
			OnFontSizeChanged(ChangeDataEvent.FONT_SIZE);
		}

		private void fontStyle_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}
			if (sender == this.fontBold)
			{
				fontStyleBoldON = this.fontBold.Checked;
				OnConfigChanged(ChangeDataEvent.FONT_STYLE_BOLD);
			}
			else if (sender == this.fontItalic)
			{
				fontStyleItalicON = this.fontItalic.Checked;
				OnConfigChanged(ChangeDataEvent.FONT_STYLE_ITALIC);
			}
			else if (sender == this.fontUnderline)
			{
				fontStyleUnderLineON = this.fontUnderline.Checked;
				OnConfigChanged(ChangeDataEvent.FONT_STYLE_UNDERLING);
			}
			else if (sender == this.fontStrikeout)
			{
				fontStyleStrikeoutON = this.fontStrikeout.Checked;
				OnConfigChanged(ChangeDataEvent.FONT_STYLE_STRIKEOUT);
			}
		}

		private void numeric_Enter(object sender, EventArgs e)
		{
			NumericUpDown numeric = sender as NumericUpDown;
			if (numeric != null)
			{
				// Selects the whole text on entry, so typing replaces the value.
				numeric.Select(0, numeric.Text.Length);
			}
		}

		private void MaskedControls()
		{
			bool widthHeight = this.sizeModeWidthHeight.Checked;
			this.fontSize.Enabled = !widthHeight;
			this.fontHeight.Enabled = widthHeight;
			this.fontWidth.Enabled = widthHeight;
		}
	}
}
