using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
	/// <summary>
	/// フォントサイズ（ポイント）を選択するコンボボックスです。
	/// </summary>
	public class FontSizeComboBox : ComboBox
	{
		#region 定数
		/// <summary>
		/// 既定のフォントサイズ一覧
		/// </summary>
		private static readonly double[] DefaultFontSizes = new double[] {
			8, 9, 10, 10.5, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
		#endregion

		#region プロパティ
		/// <summary>
		/// 選択項目として表示するフォントサイズ
		/// </summary>
		[Browsable(false)]
		public double[] FontSizes
		{
			get
			{
				// Items are boxed doubles; anything else makes Convert throw, which the callers
				// answer with SetDefaultItems.
				double[] sizes = new double[Items.Count];
				for (int i = 0; i < Items.Count; i++)
				{
					sizes[i] = Convert.ToDouble(Items[i]);
				}
				return sizes;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				// The size being edited stays in the box while the list is replaced.
				string text = Text;
				BeginUpdate();
				Items.Clear();
				foreach (double size in value)
				{
					Items.Add(size);
				}
				EndUpdate();
				if (Text != text)
				{
					Text = text;
				}
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 既定のフォントサイズを登録します。
		/// </summary>
		public void SetDefaultItems()
		{
			FontSizes = DefaultFontSizes;
		}
		#endregion
	}
}
