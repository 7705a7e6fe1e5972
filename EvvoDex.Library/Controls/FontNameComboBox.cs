using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
	/// <summary>
	/// インストールされているフォント名を選択するコンボボックスです。
	/// </summary>
	public class FontNameComboBox : ComboBox
	{
		#region プロパティ
		/// <summary>
		/// 選択されているフォント名
		/// </summary>
		[Browsable(false)]
		public string FontName
		{
			get
			{
				// With DropDown style and no item chosen, the typed text is the name.
				return (SelectedItem != null) ? SelectedItem.ToString() : Text;
			}
			set
			{
				if (value == null)
				{
					SelectedIndex = -1;
					return;
				}
				// A name missing from the list (a font not installed here) is added, so the
				// document's font is shown instead of the previous selection.
				if (!Items.Contains(value))
				{
					Items.Add(value);
				}
				SelectedItem = value;
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// インストールされているフォントファミリ名を登録します。
		/// </summary>
		public void SetDefaultItems()
		{
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			{
				FontFamily[] families = fonts.Families;
				object[] names = new object[families.Length];
				for (int i = 0; i < families.Length; i++)
				{
					names[i] = families[i].Name;
				}
				BeginUpdate();
				Items.Clear();
				Items.AddRange(names);
				EndUpdate();
			}
		}
		#endregion
	}
}
