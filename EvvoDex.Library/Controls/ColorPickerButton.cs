using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
	/// <summary>
	/// 選択中の色を表示するボタンです。クリックするとカラーパレットと
	/// 差し込みカラーテーブル・色の編集の欄をドロップダウン表示します。
	/// </summary>
	/// <remarks>
	/// The drop-down is built anew on each click from Colors, ListSize and AutoHeight: a
	/// ColorPickerSelectControl with the palette (left out while there are no colours) above a
	/// ColorTableSelectControl. Both controls close the drop-down themselves, so both are hosted
	/// directly in it. ColorChanged is raised only for a choice the user makes there; setting
	/// Color, IsColorTable or TableSet from code raises nothing.
	/// </remarks>
	public class ColorPickerButton : Button
	{
		#region メンバー
		/// <summary>
		/// 色変更時のイベント
		/// </summary>
		public event EventHandler ColorChanged;

		private Color _color = Color.Empty;			// 選択中の色
		private Color[] _colors;					// ｶﾗｰﾊﾟﾚｯﾄの色
		private Size _listSize = new Size(5, 5);	// ｶﾗｰﾊﾟﾚｯﾄの列数・行数
		private bool _autoHeight;
		private bool _canSelectTable;
		private bool _isColorTable;					// 差し込みｶﾗｰﾃｰﾌﾞﾙを選択中か
		private int _tableSet;						// 選択中のｶﾗｰﾃｰﾌﾞﾙ(0-4)
		private string _defaultFilePath = "";
		private string _userFilePath = "";
		private Appearance _appearance = Appearance.Button;

		private ToolStripDropDown _dropDown;
		private ColorTableSelectControl _tableControl;
		#endregion

		#region プロパティ
		/// <summary>
		/// 選択中の色
		/// </summary>
		public Color Color
		{
			get { return _color; }
			set { _color = value; Invalidate(); }
		}

		/// <summary>
		/// カラーパレットに表示する色
		/// </summary>
		public Color[] Colors
		{
			get { return _colors; }
			set { _colors = value; }
		}

		/// <summary>
		/// カラーパレットの列数（Width）と行数（Height）
		/// </summary>
		public Size ListSize
		{
			get { return _listSize; }
			set { _listSize = value; }
		}

		/// <summary>
		/// カラーパレットの行数を色の数から決めるかどうか
		/// </summary>
		public bool AutoHeight
		{
			get { return _autoHeight; }
			set { _autoHeight = value; }
		}

		/// <summary>
		/// 差し込みカラーテーブルを選択できるかどうか
		/// </summary>
		public bool CanSelectTable
		{
			get { return _canSelectTable; }
			set { _canSelectTable = value; }
		}

		/// <summary>
		/// 差し込みカラーテーブルを選択しているかどうか
		/// </summary>
		public bool IsColorTable
		{
			get { return _isColorTable; }
			set { _isColorTable = value; Invalidate(); }
		}

		/// <summary>
		/// 選択しているカラーテーブルの番号（0:A ～ 4:E）
		/// </summary>
		public int TableSet
		{
			get { return _tableSet; }
			set { _tableSet = value; Invalidate(); }
		}

		/// <summary>
		/// 既定のカラーパレットファイルのパス
		/// </summary>
		public string DefaultFilePath
		{
			get { return _defaultFilePath; }
			set { _defaultFilePath = value; }
		}

		/// <summary>
		/// ユーザーのカラーパレットファイルのパス（色の編集結果を保存します）
		/// </summary>
		public string UserFilePath
		{
			get { return _userFilePath; }
			set { _userFilePath = value; }
		}

		/// <summary>
		/// ボタンの外観（Button:ボタン表示、Normal:枠のみの平面表示）
		/// </summary>
		public Appearance Appearance
		{
			get { return _appearance; }
			set { _appearance = value; Invalidate(); }
		}
		#endregion

		#region イベントメソッド
		/// <summary>
		/// クリック時にドロップダウンを表示する
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);

			// The drop-down of the previous click is closed by now and is replaced.
			DisposeDropDown();

			_dropDown = new ToolStripDropDown();
			// The two parts are stacked top-down. (VerticalStackWithOverflow expects an overflow
			// button, which a plain ToolStripDropDown lacks under Mono.)
			_dropDown.LayoutStyle = ToolStripLayoutStyle.Flow;
			((FlowLayoutSettings)_dropDown.LayoutSettings).FlowDirection = FlowDirection.TopDown;

			// ｶﾗｰﾊﾟﾚｯﾄ: ColorPickerSelectControl needs colours and at least one column.
			if (_colors != null && _colors.Length > 0 && _listSize.Width > 0)
			{
				ColorPickerSelectControl picker = new ColorPickerSelectControl(_colors, _listSize, _autoHeight);
				if (!_isColorTable)
				{
					// Marks the swatch of the current colour with the dashed frame.
					picker.Color = _color;
				}
				picker.ClickItem += new EventHandler(picker_ClickItem);
				_dropDown.Items.Add(new ToolStripControlHost(picker));
			}

			// ｶﾗｰﾃｰﾌﾞﾙ, 使用中の色, 色の編集
			_tableControl = new ColorTableSelectControl();
			_tableControl.IsColorTable = _isColorTable;
			_tableControl.TableSet = _tableSet;
			_tableControl.Color = _color;
			_tableControl._colors = _colors;
			_tableControl._listSize = _listSize;
			_tableControl._DefaultFilePath = _defaultFilePath;
			_tableControl._UserFilePath = _userFilePath;
			_tableControl.SetColorTableButtonVisible(_canSelectTable);
			_tableControl.ClickItem += new EventHandler(tableControl_ClickItem);
			_dropDown.Items.Add(new ToolStripControlHost(_tableControl));

			_dropDown.Closed += new ToolStripDropDownClosedEventHandler(dropDown_Closed);
			_dropDown.Show(this, new Point(0, Height));
		}

		/// <summary>
		/// カラーパレットの色を選択した時のイベントハンドラ
		/// </summary>
		private void picker_ClickItem(object sender, EventArgs e)
		{
			_color = ((ColorPickerSelectControl)sender).Color;
			_isColorTable = false;
			Invalidate();
			RaiseColorChanged();
		}

		/// <summary>
		/// カラーテーブルを選択した時のイベントハンドラ
		/// </summary>
		private void tableControl_ClickItem(object sender, EventArgs e)
		{
			_isColorTable = true;
			_tableSet = _tableControl.TableSet;
			Invalidate();
			RaiseColorChanged();
		}

		/// <summary>
		/// ドロップダウンを閉じた時のイベントハンドラ
		/// </summary>
		private void dropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// After its colour dialog returned OK, ColorTableSelectControl holds the edited colour,
			// the new palette (already saved to UserFilePath) and _selectIndex >= 0, and closes the
			// drop-down. The drop-down also closes while that dialog is open; _selectIndex is -1
			// then, and it is reset here so one edit is taken once.
			if (_tableControl == null || _tableControl._selectIndex < 0)
			{
				return;
			}
			_tableControl._selectIndex = -1;
			_color = _tableControl.Color;
			_colors = _tableControl._colors;
			_isColorTable = false;
			Invalidate();
			RaiseColorChanged();
		}

		/// <summary>
		/// 描画処理
		/// </summary>
		protected override void OnPaint(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			Rectangle client = ClientRectangle;
			if (_appearance == Appearance.Button)
			{
				base.OnPaint(pevent);
			}
			else
			{
				g.Clear(SystemColors.Window);
				ControlPaint.DrawBorder(g, client, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			}

			bool enabled = Enabled;
			// 右端の▼の幅
			int arrowWidth = 12;
			Rectangle swatch = new Rectangle(client.X + 4, client.Y + 4,
				client.Width - 8 - arrowWidth, client.Height - 8);
			if (swatch.Width > 0 && swatch.Height > 0)
			{
				if (_isColorTable)
				{
					// A colour table has no colour of its own (it is chosen per record), so its
					// name is shown instead.
					TextRenderer.DrawText(g, GetTableName(), Font, swatch,
						enabled ? ForeColor : SystemColors.GrayText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
						| TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
				}
				else if (!_color.IsEmpty)
				{
					using (Brush brush = new SolidBrush(enabled ? _color : SystemColors.Control))
					{
						g.FillRectangle(brush, swatch);
					}
				}
				g.DrawRectangle(enabled ? Pens.Black : SystemPens.GrayText,
					swatch.X, swatch.Y, swatch.Width - 1, swatch.Height - 1);
			}

			// ▼
			int cx = client.Right - 4 - arrowWidth / 2;
			int cy = client.Y + client.Height / 2;
			Point[] arrow = new Point[] {
				new Point(cx - 4, cy - 2),
				new Point(cx + 4, cy - 2),
				new Point(cx, cy + 2),
			};
			g.FillPolygon(enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, arrow);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeDropDown();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region メソッド
		/// <summary>
		/// ColorChangedイベントを発生させる
		/// </summary>
		private void RaiseColorChanged()
		{
			if (ColorChanged != null)
			{
				ColorChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 選択中のカラーテーブル名
		/// </summary>
		private string GetTableName()
		{
			switch (_tableSet)
			{
				case 0: return Properties.Resources.ColorTableA;
				case 1: return Properties.Resources.ColorTableB;
				case 2: return Properties.Resources.ColorTableC;
				case 3: return Properties.Resources.ColorTableD;
				case 4: return Properties.Resources.ColorTableE;
				default: return string.Empty;
			}
		}

		/// <summary>
		/// ドロップダウンを破棄する
		/// </summary>
		private void DisposeDropDown()
		{
			if (_dropDown != null)
			{
				// Disposing the drop-down disposes its hosts and the hosted controls.
				_dropDown.Dispose();
				_dropDown = null;
				_tableControl = null;
			}
		}
		#endregion
	}
}
