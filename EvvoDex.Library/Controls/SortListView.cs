using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace EvvoDex.Library.Controls
{
	/// <summary>
	/// ListView クラスを継承しています。
	/// </summary>
	public class SortListView : ListView
	{
		#region ■オーバーライド オーバーライドイベント■
		/// <summary>
		/// 列クリックイベント
		/// </summary>
		/// <param name="e">ColumnClickEventArgs クラス</param>
		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			// 親クラスのイベントを発生させる
			base.OnColumnClick(e);

			// Any exception during sorting is shown in a message box rather than propagated.
			try
			{
				// ソートの列をセットする
				listViewItemSorter.Column = e.Column;
				// ソートの方法をセットする
				if (this.ColumnModes == null || this.ColumnModes.Length <= e.Column)
				{
					// Columns without a ColumnModes entry, or with ColumnModes null, sort as text.
					listViewItemSorter.Mode = ComparerMode.String;
				}
				else
				{
					listViewItemSorter.Mode = this.ColumnModes[e.Column];
				}
				// Grouped lists are sorted by rebuilding each group, because assigning
				// ListViewItemSorter would order the items without regard to their groups.
				if (this.ShowGroups && this.Groups.Count > 0)
				{
					this.SortInnerGroups();
				}
				else
				{
					switch (_dispMode)
					{
						case DisplayMode.Standard:
							// Assigning the sorter sorts the items at once.
							this.ListViewItemSorter = listViewItemSorter;
							break;
						default:
							// A fresh FileSystemItemComparer copies the current column, order and
							// mode; it also orders by ImageIndex first.
							this.ListViewItemSorter = new FileSystemItemComparer(listViewItemSorter.Column, listViewItemSorter.Order, listViewItemSorter.Mode);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Also runs after an error. With the sorter cleared, items added later are not placed
			// by this comparer.
			this.ListViewItemSorter = null;

		}
		#endregion

		#region ■メソッド 共通メソッド■
		/// <summary>
		/// グループ単位でそれぞれソートします。
		/// </summary>
		private void SortInnerGroups()
		{

			// 列を保持する配列
			ArrayList arrGroups = new ArrayList();
			// arrItems[i] holds the items of arrGroups[i]; the two lists stay index-aligned.
			ArrayList arrItems = new ArrayList();
			// Items that belong to no group are kept here and added back after the groups.
			ArrayList ungroupedItems = new ArrayList();
			foreach (ListViewItem item in this.Items)
			{
				if (item.Group == null)
				{
					ungroupedItems.Add(item);
				}
			}
			ungroupedItems.Sort(listViewItemSorter);

			// グループ単位でListViewItemを収容したArrayListを収める
			foreach (ListViewGroup group in this.Groups)
			{
				arrGroups.Add(group);
				ArrayList items = new ArrayList();
				foreach (ListViewItem item in this.Items)
				{
					// Items are matched by group object, so each item is collected only once.
					if (item.Group == group)
					{
						items.Add(item);
					}
				}
				// Each group is sorted on its own with the shared comparer, so one column click
				// applies the same order to every group.
				items.Sort(listViewItemSorter);
				arrItems.Add(items);
			}

			// Items are cleared before Groups. The groups are recreated from name and header only.
			this.Items.Clear();
			this.Groups.Clear();

			for (int i = 0; i < arrGroups.Count; i++)
			{
				ListViewGroup group = (ListViewGroup)arrGroups[i];
				// The check keeps duplicate group names from being added twice.
				if (this.Groups[group.Name] == null)
				{
					this.Groups.Add(group.Name, group.Header);
				}

				foreach (ListViewItem item in (ArrayList)arrItems[i])
				{
					// The item is reassigned to the recreated group, because the original group
					// object was removed.
					item.Group = this.Groups[group.Name];
					this.Items.Add(item);
				}
			}

			foreach (ListViewItem item in ungroupedItems)
			{
				this.Items.Add(item);
			}
		}
		#endregion

		#region ■プロパティ 型変換メソッド■
		/// <summary>
		///  列の比較方法を設定、取得します。
		/// </summary>
		public ComparerMode[] ColumnMode
		{
			get
			{
				// ColumnMode is only another name for the public field ColumnModes.
				return this.ColumnModes;
			}
			set
			{
				this.ColumnModes = value;
			}
		}

		/// <summary>
		/// byte の単位を数値に変換する
		/// </summary>
		/// <param name="source">string 比較対象</param>
		/// <param name="dblResult">double 変換後の数値</param>
		/// <returns>bool 変換できた場合 true</returns>
		public static bool ConvertByteUnit(string source, out double dblResult)
		{
			bool blnCnvResult = false;
			dblResult = 0;
			if (source != null && source.Trim().Length > 0)
			{
				source = source.Trim();
				// The text must end in "B" (case-sensitive). "10 KB" becomes "10 K", then "10",
				// then 10 × 1000 = 10000.
				if (source.Substring(source.Length - 1) == "B")
				{
					// B外し
					source = source.Substring(0, source.Length - 1).Trim();
					if (source.Length > 0)
					{
						// Units are decimal powers of ten. "512 B" takes the default branch, and
						// lngUnit stays 1.
						long lngUnit = 1;
						switch (source.Substring(source.Length - 1))
						{
							case "K":
								source = source.Substring(0, source.Length - 1).Trim();
								lngUnit = (long)Math.Pow(10, 3);
								break;
							case "M":
								source = source.Substring(0, source.Length - 1).Trim();
								lngUnit = (long)Math.Pow(10, 6);
								break;
							case "G":
								source = source.Substring(0, source.Length - 1).Trim();
								lngUnit = (long)Math.Pow(10, 9);
								break;
							case "T":
								source = source.Substring(0, source.Length - 1).Trim();
								lngUnit = (long)Math.Pow(10, 12);
								break;
							default:
								source = source.Trim();
								break;
						}
						double dblBuff;
						// A bare unit such as "KB" leaves an empty string, so TryParse fails and
						// the method returns false.
						if (double.TryParse(source, out dblBuff))
						{
							dblResult = dblBuff * lngUnit;
							blnCnvResult = true;
						}
					}
				}
			}

			return blnCnvResult;
		}

		/// <summary>
		/// Compares two cells as dates. In ascending order, parsable dates sort before text that is
		/// not a date, and two texts that are not dates compare as text.
		/// </summary>
		internal static int CompareDateTexts(string text1, string text2)
		{
			DateTime dt1;
			DateTime dt2;
			bool result1 = DateTime.TryParse(text1, out dt1);
			bool result2 = DateTime.TryParse(text2, out dt2);
			if (result1 && result2)
			{
				return DateTime.Compare(dt1, dt2);
			}
			if (!result1 && !result2)
			{
				return string.Compare(text1, text2);
			}
			return result1 ? -1 : 1;
		}

		/// <summary>
		/// コンポーネントを格納したコンテナを表します。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄される場合は false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ListViewEx
			// 
			this.View = System.Windows.Forms.View.Details;
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

		#region フィールド・プロパティ
		/// <summary>
		/// 表示方法を設定、取得します。
		/// </summary>
		private DisplayMode _dispMode;
		/// <summary>
		/// 表示方法を設定、取得します。
		/// </summary>
		public DisplayMode DispMode
		{
			get
			{
				return _dispMode;
			}
			set
			{
				_dispMode = value;
			}
		}

		/// <summary>
		/// 独自のソーターを変数宣言します。
		/// </summary>
		private ListViewItemComparer listViewItemSorter;

		/// <summary>
		/// 列ごとの比較方法
		/// </summary>
		public ComparerMode[] ColumnModes;

		#endregion
		#region ■コンストラクタ■
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SortListView()
		{
			// 初期化
			this.InitializeComponent();
			// 独自ソーターのインスタンスを生成
			listViewItemSorter = new ListViewItemComparer();

		}
		#endregion
	}

	#region 標準の比較クラス
	/// <summary>
	/// ListViewItem の比較クラスです。
	/// </summary>
	class FileSystemItemComparer : System.Collections.IComparer
	{
		#region フィールド・プロパティ
		/// <summary>
		/// 比較の基準とする列数を指定、取得します。
		/// </summary>
		private int _column;

		/// <summary>
		/// 比較の基準とする列数を指定、取得します。
		/// </summary>
		public int Column
		{
			get
			{
				return _column;
			}
			set
			{
				// 基準にする列が同じだったら
				if (_column == value)
				{
					// 並び順を＋−逆転という風にしてしますよ〜
					if (_order == SortOrder.Ascending)
					{
						_order = SortOrder.Descending;
					}
					else if (_order == SortOrder.Descending)
					{
						_order = SortOrder.Ascending;
					}
				}
				// 基準にする列を設定
				_column = value;
			}
		}

		/// <summary>
		/// ソートする並びを指定、取得します。
		/// </summary>
		private System.Windows.Forms.SortOrder _order;

		/// <summary>
		/// ソートする並びを指定、取得します。
		/// </summary>
		public System.Windows.Forms.SortOrder Order
		{
			get
			{
				return _order;
			}
			set
			{
				_order = value;
			}
		}

		/// <summary>
		/// ソーターの比較方法を指定、取得します。
		/// </summary>
		private ComparerMode _mode;

		/// <summary>
		/// ソーターの比較方法を指定、取得します。
		/// </summary>
		public ComparerMode Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
			}
		}
		#endregion

		#region ■コンストラクタ■
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public FileSystemItemComparer(int col, SortOrder ord, ComparerMode cmod)
		{
			_column = col;
			_order = ord;
			_mode = cmod;
		}
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public FileSystemItemComparer()
		{
			_column = 0;
			_order = SortOrder.Ascending;
			_mode = ComparerMode.String;
		}
		#endregion

		#region ■メソッド 共通メソッド■
		/// <summary>
		/// 比較を行います。
		/// </summary>
		/// <param name="x">比較対象１</param>
		/// <param name="y">比較対象２</param>
		/// <returns>比較した結果 比較値が等しい場合は 0、比較値が x の方が小さい場合は -1、比較値が x の方が大きい場合は 1</returns>
		public int Compare(object x, object y)
		{

			int result = 0;	// 並びの結果

			ListViewItem item1 = (ListViewItem)x;
			ListViewItem item2 = (ListViewItem)y;

			// Items with a higher ImageIndex come first in ascending order, before any column text
			// is compared.
			if (item1.ImageIndex != item2.ImageIndex)
			{
				result = item1.ImageIndex > item2.ImageIndex ? -1 : 1;
			}
			else
			{
				int padWidth = 0;

				// padWidth is the longer text length. Left-padding both texts to it right-aligns
				// them, so "9x" vs "10x" compares " 9x" with "10x".
				padWidth = item1.SubItems[_column].Text.Length >= item2.SubItems[_column].Text.Length ? item1.SubItems[_column].Text.Length : item2.SubItems[_column].Text.Length;

				switch (_mode)
				{
					case ComparerMode.String:	// 文字の場合
						result = string.Compare(item1.SubItems[_column].Text, item2.SubItems[_column].Text);
						break;
					case ComparerMode.Integer:
						double dblResult1;
						double dblResult2;
						// Both cells must parse as plain numbers. Mixing "5" with "5 KB" fails
						// here and also in ConvertByteUnit, so it falls to the padded-text
						// comparison.
						if (double.TryParse(item1.SubItems[_column].Text, out dblResult1) && double.TryParse(item2.SubItems[_column].Text, out dblResult2))
						{
							result = dblResult1 == dblResult2 ? 0 : dblResult1 - dblResult2 > 0 ? 1 : -1;
						}
						else if (SortListView.ConvertByteUnit(item1.SubItems[_column].Text, out dblResult1)
							&& SortListView.ConvertByteUnit(item2.SubItems[_column].Text, out dblResult2))
						{
							result = dblResult1 - dblResult2 == 0 ? 0 : dblResult1 - dblResult2 > 0 ? 1 : -1;
						}
						else
						{
							result = string.Compare(item1.SubItems[_column].Text.PadLeft(padWidth), item2.SubItems[_column].Text.PadLeft(padWidth));
						}
						break;
					case ComparerMode.DateTime:	// 日時の場合
						result = SortListView.CompareDateTexts(item1.SubItems[_column].Text, item2.SubItems[_column].Text);
						break;
				}
			}

			// Descending negates every result, the ImageIndex one included. None makes all items
			// compare equal.
			if (_order == SortOrder.Descending)	// 降順の場合
			{
				result = -result;	// 逆転
			}
			else if (_order == SortOrder.None)	// No Sortの場合
			{
				result = 0;	// 比較しない
			}

			// 結果を返します。
			return result;
		}
		#endregion
	}
	#endregion

	#region 独自の比較クラス
	/// <summary>
	/// ListViewItem の独自の比較クラスです。
	/// </summary>
	class ListViewItemComparer : System.Collections.IComparer
	{
		#region フィールド・プロパティ
		/// <summary>
		/// 比較の基準とする列数を指定、取得します。
		/// </summary>
		private int _column;

		/// <summary>
		/// 比較の基準とする列数を指定、取得します。
		/// </summary>
		public int Column
		{
			get
			{
				return _column;
			}
			// Setting the same column again flips Ascending and Descending. The comparer starts at
			// column 0 ascending, so a first click on column 0 sorts descending; a click on
			// another column keeps the current order.
			set
			{
				// 基準にする列が同じだったら
				if (_column == value)
				{
					// 並び順を＋−逆転という風にしてしますよ〜
					if (_order == SortOrder.Ascending)
					{
						_order = SortOrder.Descending;
					}
					else if (_order == SortOrder.Descending)
					{
						_order = SortOrder.Ascending;
					}
				}
				// 基準にする列を設定
				_column = value;
			}
		}

		/// <summary>
		/// ソートする並びを指定、取得します。
		/// </summary>
		private System.Windows.Forms.SortOrder _order;

		/// <summary>
		/// ソートする並びを指定、取得します。
		/// </summary>
		public System.Windows.Forms.SortOrder Order
		{
			get
			{
				return _order;
			}
			set
			{
				_order = value;
			}
		}

		/// <summary>
		/// ソーターの比較方法を指定、取得します。
		/// </summary>
		private ComparerMode _mode;

		/// <summary>
		/// ソーターの比較方法を指定、取得します。
		/// </summary>
		public ComparerMode Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
			}
		}
		#endregion

		#region ■コンストラクタ■
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public ListViewItemComparer(int col, SortOrder ord, ComparerMode cmod)
		{
			_column = col;
			_order = ord;
			_mode = cmod;
		}
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public ListViewItemComparer()
		{
			_column = 0;
			_order = SortOrder.Ascending;
			_mode = ComparerMode.String;
		}
		#endregion

		#region ■メソッド 共通メソッド■
		/// <summary>
		/// 比較を行います。
		/// </summary>
		/// <param name="x">比較対象１</param>
		/// <param name="y">比較対象２</param>
		/// <returns>比較した結果 比較値が等しい場合は 0、比較値が x の方が小さい場合は -1、比較値が x の方が大きい場合は 1</returns>
		public int Compare(object x, object y)
		{

			int result = 0;	// 並びの結果

			ListViewItem item1 = (ListViewItem)x;
			ListViewItem item2 = (ListViewItem)y;

			// Every item needs a subitem at _column; otherwise SubItems[_column] throws.
			switch (_mode)
			{
				case ComparerMode.String:	// 文字の場合
					result = string.Compare(item1.SubItems[_column].Text, item2.SubItems[_column].Text);
					break;
				case ComparerMode.Integer:
					double dblResult1;
					double dblResult2;
					if (double.TryParse(item1.SubItems[_column].Text, out dblResult1) && double.TryParse(item2.SubItems[_column].Text, out dblResult2))
					{
						result = dblResult1 - dblResult2 == 0 ? 0 : dblResult1 - dblResult2 > 0 ? 1 : -1;
					}
					else if (SortListView.ConvertByteUnit(item1.SubItems[_column].Text, out dblResult1)
						&& SortListView.ConvertByteUnit(item2.SubItems[_column].Text, out dblResult2))
					{
						result = dblResult1 - dblResult2 == 0 ? 0 : dblResult1 - dblResult2 > 0 ? 1 : -1;
					}
					else
					{
						int padWidth = 0;
						padWidth = item1.SubItems[_column].Text.Length >= item2.SubItems[_column].Text.Length ? item1.SubItems[_column].Text.Length : item2.SubItems[_column].Text.Length;
						// Text is right-aligned by left-padding to the longer length, so shorter
						// numeric-looking strings sort first.
						result = string.Compare(item1.SubItems[_column].Text.PadLeft(padWidth), item2.SubItems[_column].Text.PadLeft(padWidth));
					}
					break;
				case ComparerMode.DateTime:	// 日時の場合
					result = SortListView.CompareDateTexts(item1.SubItems[_column].Text, item2.SubItems[_column].Text);
					break;
			}

			// Descending negates the result. None makes all items compare equal.
			if (_order == SortOrder.Descending)	// 降順の場合
			{
				result = -result;	// 逆転
			}
			else if (_order == SortOrder.None)	// No Sortの場合
			{
				result = 0;	// 比較しない
			}

			// 結果を返します。
			return result;
		}
		#endregion
	}
	#endregion
}
