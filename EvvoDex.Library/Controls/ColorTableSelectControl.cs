/*
 * Drop-down panel that offers either one of five preset color tables or a color edited in
 * ColorEditDialog. Picking a table from the context menu sets IsColorTable and TableSet, raises
 * ClickItem and closes the parent drop-down. Pressing the edit button opens the dialog with the
 * current color and palette. On OK, the panel adopts the dialog's color, palette and selected
 * index, writes the palette to _UserFilePath through SaveFile and announces the save on the static
 * PaletteFileSaved event. The handlers cast Parent to ToolStripDropDown, so the panel must sit
 * directly in one.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace EvvoDex.Library.Controls
{
	public partial class ColorTableSelectControl : Control
	{
		public event EventHandler	ClickItem;
		public event EventHandler	SetOrginalColor;

		/// <summary>
		/// 色の編集でパレットをファイルに保存した時に発生します（sender は保存したファイルのパス）。
		/// パレットを共有する側（例えば全パネルのカラーパレット）が読み込み直すためのものです。
		/// </summary>
		public static event EventHandler PaletteFileSaved;

		// 色ﾊﾟｰﾄ
		private bool				isColorTable = false;	// ｶﾗｰﾊﾟﾚｯﾄの有効判定
		/// <summary>
		/// Menu position of the chosen table, from 0 for ColorTableA to 4 for ColorTableE; set by
		/// menu_Click.
		/// </summary>
		private int					tableSet = 0;			// 使用するｶﾗｰﾊﾟﾚｯﾄの判定
		public	Color[]				_colors;				// 有効な色
		public	bool IsColorTable
		{
			set { isColorTable = value; }
			get { return isColorTable; }
		}
		public	int TableSet
		{
			set { tableSet = value; }
			get { return tableSet; }
		}
		// ﾒﾆｭｰ
		private RadioButton			btn_colorTable = null;
		private ContextMenu			cnt_tableSet = null;
		// 色表示
		public  RadioButton			btn_SelectedColor = null;
		private Color				_color = Color.Black;
		public Color Color
		{
			get{ return _color; }
			// The setter also paints the display button, so it can only be used after the
			// constructor has created that button.
			set	{ _color = value; btn_SelectedColor.BackColor = _color; }
		}
		private GroupBox			groupColor;
		private RadioButton			btn_colorEdit;
		public string _DefaultFilePath = "";
		public string _UserFilePath = "";


		#region ｶﾗｰﾊﾟﾚｯﾄ情報

		// .PALファイル用ヘッダ
		static readonly char[] PALHEADER1 = new char[]{'R', 'I', 'F', 'F'};
		static readonly char[] PALHEADER2 = new char[]{'P', 'A', 'L', ' '};
		static readonly char[] PALHEADER3 = new char[]{'d', 'a', 't', 'a'};
		const  UInt16 PALVERSION = 0x300;		// ﾊﾞｰｼﾞｮﾝ(3.0)
			/// <summary>
			/// Grid size of the palette, handed unchanged to ColorEditDialog.
			/// </summary>
			public	Size			_listSize;			// カラーパレットのリストサイズ

		#endregion


		/// <summary>
		/// パレット用ファイルの保存
		/// </summary>
		/// <param name="pathName"></param>
		/// <param name="colors"></param>
		/// <returns></returns>
		public static bool SaveFile(string pathName, Color[] colors)
		{
			// Stays false unless every write finished. Any exception, whether from opening the
			// file or from writing, is swallowed and shows up only through this result.
			bool ret = false;

			try
			{
				// ﾌｧｲﾙｽﾄﾘｰﾑ開く
				using (System.IO.FileStream st = new System.IO.FileStream(pathName, System.IO.FileMode.Create,
								System.IO.FileAccess.Write, System.IO.FileShare.None,
								8, System.IO.FileOptions.None))
				{
					try
					{
						// 書き込みまで
						int numColor = colors.GetLength(0);
						// For 16 colors, sizeRiff = 4 + 64 = 68 (version, count and four bytes per
						// color) and sizeFile = 80, which adds the PAL and data tags and the riff
						// size field.
						uint sizeRiff = (uint)(4 + 4 * numColor);
						uint sizeFile = (uint)(sizeRiff + 12);

						// MS Palette
						using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(st))
						{
							// Each char array is written as one byte per ASCII letter under
							// BinaryWriter's default UTF-8 encoding; the integers that follow are
							// little-endian.
							bw.Write(PALHEADER1);		// RIFF
							bw.Write(sizeFile);			// file size
							bw.Write(PALHEADER2);		// PAL 
							bw.Write(PALHEADER3);		// data 
							bw.Write(sizeRiff);			// riff size
							bw.Write(PALVERSION);		// バージョン
							bw.Write((UInt16)numColor);	// 設定数
							// 情報設定
							foreach (Color c in colors)
							{
								// Each entry is R, G, B and a zero flag byte, which gives the four
								// bytes per color counted in sizeRiff.
								bw.Write(c.R);
								bw.Write(c.G);
								bw.Write(c.B);
								bw.Write((byte)0);
							}
						}

						ret = true;
					}
					catch (System.Exception)
					{
					}
					finally
					{
						st.Close();
					}
				}
			}
			catch (System.Exception)
			{
			}

			return ret;
		}


		/// <summary>
		/// Palette position chosen in the dialog, or -1; EditColor sets it and the edit button
		/// handler reads it back.
		/// </summary>
		public	int _selectIndex = -1;
		int			_rightClickIndex = -1;

		public ColorTableSelectControl()
		{
			InitializeComponent();

			// ｶﾗｰﾊﾟﾚｯﾄ用ﾒﾆｭｰ初期化
			{
				btn_colorTable = new RadioButton();
				cnt_tableSet = new ContextMenu();

				int wid = 240;
				int hei = 52;
				// 240×52 is the panel size at 96 DPI, scaled separately for each axis.
				ClientSize = new Size(UniLib.GetUniSize(wid, true), UniLib.GetUniSize(hei, false));

				// ﾎﾞﾀﾝ初期化
				btn_colorTable.Text = "ｶﾗｰﾃｰﾌﾞﾙ";
				btn_colorTable.AutoSize = true;
				btn_colorTable.Appearance = System.Windows.Forms.Appearance.Button;
				btn_colorTable.Left = UniLib.GetUniSize(6, true);
				btn_colorTable.Top += UniLib.GetUniSize(20, false);
				this.Controls.Add(btn_colorTable);
				btn_colorTable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_colorTable_MouseDown);

				// ﾒﾆｭｰｲﾍﾞﾝﾄの設定
				cnt_tableSet.MenuItems.Add(Properties.Resources.ColorTableA);
				cnt_tableSet.MenuItems.Add(Properties.Resources.ColorTableB);
				cnt_tableSet.MenuItems.Add(Properties.Resources.ColorTableC);
				cnt_tableSet.MenuItems.Add(Properties.Resources.ColorTableD);
				cnt_tableSet.MenuItems.Add(Properties.Resources.ColorTableE);
				// All five items share one handler, which tells them apart by their menu position.
				foreach (object item in cnt_tableSet.MenuItems)
				{
					((System.Windows.Forms.MenuItem)item).Click += menu_Click;
				}
			}

			// 使用中ﾎﾞﾀﾝ, ｶﾗｰ編集ﾎﾞﾀﾝ
			{
				// 枠
				groupColor = new GroupBox();
				groupColor.Text = "使用中の色";
				// The group box sits 16 scaled pixels above the table button and fills the width
				// to its right, less 18 scaled pixels of margin.
				groupColor.Top = btn_colorTable.Top - UniLib.GetUniSize(16, false);
				groupColor.Left = btn_colorTable.Right + UniLib.GetUniSize(6, true);
				groupColor.Width = Width - btn_colorTable.Width - UniLib.GetUniSize(18, true);
				groupColor.Height = UniLib.GetUniSize(44, false);
				this.Controls.Add(groupColor);

				// 色表示
				btn_SelectedColor = new RadioButton();
				btn_SelectedColor.AutoSize = false;
				btn_SelectedColor.Width = UniLib.GetUniSize(50, true);
				btn_SelectedColor.Height = btn_colorTable.Height;
				btn_SelectedColor.Top = btn_colorTable.Top - UniLib.GetUniSize(4, false);
				btn_SelectedColor.Left = UniLib.GetUniSize(6, true);
				btn_SelectedColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				btn_SelectedColor.BackColor = Color;
				btn_SelectedColor.Appearance = System.Windows.Forms.Appearance.Button;
				// Only displays the current color; while disabled it cannot be pressed.
				btn_SelectedColor.Enabled = false;
				groupColor.Controls.Add(btn_SelectedColor);
				if (isColorTable)
				{
					btn_SelectedColor.Enabled = false;
				}

				// 編集ボタン
				btn_colorEdit = new RadioButton();
				btn_colorEdit.Text = "色の編集";
				btn_colorEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				btn_colorEdit.AutoSize = false;
				btn_colorEdit.Appearance = System.Windows.Forms.Appearance.Button;
				btn_colorEdit.Top = btn_SelectedColor.Top;
				btn_colorEdit.Left = btn_SelectedColor.Right + UniLib.GetUniSize(6, true);
				btn_colorEdit.Width = groupColor.Width - btn_SelectedColor.Width - UniLib.GetUniSize(18, true);
				btn_colorEdit.Height = btn_SelectedColor.Height + UniLib.GetUniSize(2, false);
				groupColor.Controls.Add(btn_colorEdit);
				btn_colorEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ColorEdit_MouseDown);
			}
		}

		public void SetColorTableButtonVisible(bool bVisible)
		{
			// Hiding the button also disables it, so its MouseDown handler cannot open the menu.
			btn_colorTable.Enabled = bVisible;
			btn_colorTable.Visible = bVisible;
		}


		private void menu_Click(object sender, System.EventArgs e) 
		{
			isColorTable = true;
			// MenuItem.Index is the item's position, so it follows the order of the Add calls in
			// the constructor.
			tableSet = ((System.Windows.Forms.MenuItem)sender).Index;
			{
				if (ClickItem != null) ClickItem(this, System.EventArgs.Empty);		// Colorを返す
			}
			((System.Windows.Forms.ToolStripDropDown)Parent).Close();
		}

		private void btn_colorTable_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Opens the table menu at the button's position, in this control's coordinates.
			cnt_tableSet.Show(this, btn_colorTable.Location, System.Windows.Forms.LeftRightAlignment.Left);
		}

		private void btn_SelectedColor_Click(object sender, System.EventArgs e) 
		{
			_color = btn_SelectedColor.BackColor;
			{
				// The color itself is passed as the sender.
				SetOrginalColor(_color, System.EventArgs.Empty);
			}
			((System.Windows.Forms.ToolStripDropDown)Parent).Close();
		}

		/// <summary>
		/// Runs the modal editor, then shows and focuses the parent drop-down again. If the dialog
		/// returned a palette position, IsColorTable is cleared and the drop-down is closed, and
		/// any exception from Close is ignored.
		/// </summary>
		private void btn_ColorEdit_MouseDown(object sender, System.EventArgs e) 
		{
			// DLGで編集できたら手掛かりを残し再起動
			int index = -1;
			EditColor();
			// After a cancel this is -1, because EditColor resets it before it checks the dialog
			// result.
			if (_selectIndex >= 0)
			{
				index = _selectIndex;
				IsColorTable = false;
			}
			((System.Windows.Forms.ToolStripDropDown)Parent).Show();
			((System.Windows.Forms.ToolStripDropDown)Parent).Focus();					// 開いた状態を強制フォーカスを当てて見える状態にする
			_selectIndex = index;
			if (_selectIndex >= 0)
			{
				try
				{
					((System.Windows.Forms.ToolStripDropDown)Parent).Close();
				}
				catch { }
			}
		}

		// 編集呼び出し
		private bool EditColor()
		{
			bool	ret = false;
			ColorEditDialog	dlg = new ColorEditDialog();
			
			dlg.Color = Color;
			dlg._colors			= _colors;								// 表示カラーの受け渡し
			dlg._listSize		= _listSize;
			dlg._DefaultFilePath	= _DefaultFilePath;						// ﾊﾟﾚｯﾄ編集用のﾌｧｲﾙ
			dlg._UserFilePath	= _UserFilePath;
			DialogResult result = dlg.ShowDialog();
			// Reset before the result is checked, so a cancelled dialog leaves -1 rather than an
			// earlier selection.
			_selectIndex = -1;
			if (result == DialogResult.OK)
			{
				// Assigning through the property also repaints the display button.
				Color				= dlg.Color;
				_colors				= dlg._colors;
				_selectIndex		= dlg._selectIndex;
				// Any edit confirmed with OK is written to _UserFilePath. A successful save is
				// announced so that every holder of the palette can read it again.
				if (SaveFile(_UserFilePath, _colors))
				{
					// The handler is copied to a local so that the null check and the call see the
					// same delegate; the saved path is passed as the sender.
					EventHandler handler = PaletteFileSaved;
					if (handler != null)
					{
						handler(_UserFilePath, System.EventArgs.Empty);
					}
				}
				// true means OK was pressed, whether or not the save succeeded.
				ret					= true;
			}
			return ret;
		}
	}
}
