using System;
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// 複数の部品が選択されているときに、ライト版で表示するパネルです。
	/// </summary>
	/// <remarks>ライト版では複数の部品の属性をまとめて変えられないため、案内だけを表示します。</remarks>
	public partial class PluralSelectPanel : UserControl
	{
		/// <summary>
		/// PluralSelectPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PluralSelectPanel()
		{
			InitializeComponent();
		}
	}
}
