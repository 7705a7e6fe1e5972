using System;
using System.Globalization;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Text;

namespace EvvoDex.Template
{
	/// <summary>
	/// 曲線文字（文字列・配置・文字の向き・フォント）を設定するパネルです。
	/// </summary>
	public partial class TypeAlignPanel : UserControl
	{
		/// <summary>フォントサイズを表示する単位</summary>
		private const UnitType _fontUnit = UnitType.Point;

		// コンボボックスの並びと配置の対応
		private static readonly AlignStyle[] _alignStyles = {
			AlignStyle.ArcUp, AlignStyle.ArcDown, AlignStyle.CircleOut, AlignStyle.CircleIn,
			AlignStyle.LineLeft, AlignStyle.LineCenter, AlignStyle.LineRight,
			AlignStyle.Curve1, AlignStyle.Curve2, AlignStyle.Curve3,
			AlignStyle.Centering, AlignStyle.BezierAlign };
		/// <summary>
		/// This must match _alignStyles in length and order, because one combo index reads both
		/// arrays.
		/// </summary>
		private static readonly string[] _alignStyleNames = {
			"円弧（上）", "円弧（下）", "円（外側）", "円（内側）",
			"直線（左揃え）", "直線（中央揃え）", "直線（右揃え）",
			"曲線1", "曲線2", "曲線3",
			"中央揃え", "ベジェ曲線" };

		/// <summary>
		/// This is true while Initialize writes the controls, so their change handlers do not raise
		/// Changed.
		/// </summary>
		private bool _initializing;
		private TypeAlign _parts;
		/// <summary>
		/// Initialize replaces this with the part font's Clone, and the font handlers edit that
		/// replacement.
		/// </summary>
		private TextFont _font = new TextFont();

		/// <summary>
		/// 設定が変更されたときに発生します。
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// 文字列を取得します。
		/// </summary>
		public string TypalText
		{
			get { return this.typalText.Text; }
		}

		/// <summary>
		/// 文字の配置を取得します。
		/// </summary>
		public AlignStyle AlignStyle
		{
			get
			{
				int index = this.alignStyle.SelectedIndex;
				if (index >= 0 && index < _alignStyles.Length)
				{
					return _alignStyles[index];
				}
				// With no selection, such as a style missing from _alignStyles, this falls back to
				// the part's style, or to ArcUp when there is no part.
				return (_parts != null) ? _parts.AlignStyle : AlignStyle.ArcUp;
			}
		}

		/// <summary>
		/// 文字の向きを取得します。
		/// </summary>
		public TypeAlignCharacterDirection CharDir
		{
			get
			{
				return this.charDirHorizontal.Checked ? TypeAlignCharacterDirection.Horizontal : TypeAlignCharacterDirection.Up;
			}
		}

		/// <summary>
		/// パネルで設定したフォントを取得します。
		/// </summary>
		public TextFont TypeAlignFont
		{
			get { return _font; }
		}

		/// <summary>
		/// TypeAlignPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		public TypeAlignPanel()
		{
			InitializeComponent();

			this.alignStyle.Items.AddRange(_alignStyleNames);
			this.fontName.SetDefaultItems();
			this.fontSize.SetDefaultItems();
			this.fontSize.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// 曲線文字の部品の値をコントロールに設定します。
		/// </summary>
		public void Initialize(TypeAlign parts)
		{
			_initializing = true;

			_parts = parts;
			if (_parts != null)
			{
				_font = _parts.Font.Clone();

				this.typalText.Text = _parts.Text;
				// IndexOf returns -1 for an unlisted style, which clears the selection.
				this.alignStyle.SelectedIndex = Array.IndexOf(_alignStyles, _parts.AlignStyle);
				this.charDirUp.Checked = (_parts.CharDir == TypeAlignCharacterDirection.Up);
				this.charDirHorizontal.Checked = (_parts.CharDir == TypeAlignCharacterDirection.Horizontal);

				this.fontName.FontName = _font.Name;
				// The size is shown to one decimal place, so 10.04 pt appears as "10". Retyping
				// "10" later counts as a change to exactly 10.
				this.fontSize.Text = Math.Round(_font.GetFontSize(_fontUnit), 1).ToString(CultureInfo.CurrentCulture);
				this.fontBold.Checked = (_font.Style & FontStyle.Bold) != 0;
				this.fontItalic.Checked = (_font.Style & FontStyle.Italic) != 0;
			}

			_initializing = false;
		}

		/// <summary>
		/// Changedイベントを発生させます。
		/// </summary>
		protected void OnChanged()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}

		private void value_Changed(object sender, EventArgs e)
		{
			// This ignores changes made by Initialize and any change made before a part is set.
			if (_initializing || _parts == null)
			{
				return;
			}
			// Both radio buttons report a change; only the one being checked counts.
			RadioButton radio = sender as RadioButton;
			// Both radio buttons raise CheckedChanged when the choice moves, so only the newly
			// checked one raises Changed.
			if (radio != null && !radio.Checked)
			{
				return;
			}
			OnChanged();
		}

		private void fontName_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing || _parts == null)
			{
				return;
			}
			string name = this.fontName.FontName;
			// An empty name or an unchanged name sets nothing and raises no event.
			if (!string.IsNullOrEmpty(name) && name != _font.Name)
			{
				_font.Name = name;
				OnChanged();
			}
		}

		private void fontSize_TextChanged(object sender, EventArgs e)
		{
			if (_initializing || _parts == null)
			{
				return;
			}
			double size;
			// Only numbers with 0 < size <= 999 in the current culture are applied. Partial or
			// invalid text leaves the font unchanged.
			if (double.TryParse(this.fontSize.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out size)
				&& size > 0 && size <= 999)
			{
				// The 1e-6 tolerance stops an equal value from raising Changed again.
				if (Math.Abs(_font.GetFontSize(_fontUnit) - size) > 1e-6)
				{
					_font.SetFontSize(_fontUnit, size);
					OnChanged();
				}
			}
		}

		private void fontStyle_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing || _parts == null)
			{
				return;
			}
			// Only the Bold and Italic bits are rebuilt from the check boxes, and any other style
			// flags are kept.
			FontStyle style = _font.Style & ~(FontStyle.Bold | FontStyle.Italic);
			if (this.fontBold.Checked)
			{
				style |= FontStyle.Bold;
			}
			if (this.fontItalic.Checked)
			{
				style |= FontStyle.Italic;
			}
			_font.Style = style;
			OnChanged();
		}
	}
}
