using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;

using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
	/// <summary>
	/// 画面右側のプロパティ欄です。選択された部品に合わせて、部品ごとのプロパティパネルに切り替えます。
	/// </summary>
	/// <remarks>
	/// 部品ごとのプロパティパネルは最初に必要になったときに作ります。
	/// 何も選択されていないときは、選択を促す表示になります。
	/// </remarks>
	public partial class PropertyManager : UserControl
	{
		#region 共通の設定値

		/// <summary>
		/// This is filled on first use and shared by every instance; the property hands out copies.
		/// </summary>
		private static Color[] _colorArray;

		/// <summary>
		/// プロパティパネルの背景色を取得します。
		/// </summary>
		public static Color PanelBackColor
		{
			get { return SystemColors.Window; }
		}

		/// <summary>
		/// プロパティパネルのタブページの背景色を取得します。
		/// </summary>
		public static Color PageBackColor
		{
			get { return SystemColors.Window; }
		}

		/// <summary>
		/// パネルの中に置かれる小さなパネル（ブラシの設定など）の背景色を取得します。
		/// </summary>
		public static Color InnerPanelBackColor
		{
			get { return SystemColors.Control; }
		}

		/// <summary>
		/// フォント変更の元に戻す記録を行うかどうかを取得または設定します。
		/// </summary>
		/// <remarks>ツール管理の同じフラグと共有します。</remarks>
		public static bool UndoFontFlag
		{
			get { return ToolManager.UndoFontFlag; }
			set { ToolManager.UndoFontFlag = value; }
		}

		/// <summary>
		/// 色の選択に使う既定の色の一覧を取得します。
		/// </summary>
		public static Color[] System_Drawing_Color_Array
		{
			get
			{
				if (_colorArray == null)
				{
					_colorArray = new Color[] {
						Color.Black, Color.DimGray, Color.Gray, Color.DarkGray, Color.Silver, Color.White,
						Color.Maroon, Color.Red, Color.OrangeRed, Color.Orange, Color.Gold, Color.Yellow,
						Color.Olive, Color.Green, Color.LimeGreen, Color.Lime, Color.Teal, Color.Cyan,
						Color.Navy, Color.Blue, Color.RoyalBlue, Color.SkyBlue, Color.Purple, Color.Magenta,
						Color.Brown, Color.Chocolate, Color.Pink, Color.LightYellow, Color.LightGreen, Color.LightCyan,
					};
				}
				// The array is handed out as a copy so that a panel cannot change the shared list.
				return (Color[])_colorArray.Clone();
			}
		}

		/// <summary>
		/// 画像ファイルを選ぶダイアログを表示します。
		/// </summary>
		/// <param name="initialPath">最初に表示するファイルのパス。空なら指定しません。</param>
		/// <returns>選ばれたファイルのパス。キャンセルされたときは空の文字列。</returns>
		public static string OpenImageFileDialog(string initialPath)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = "画像ファイルを開く";
				dialog.Filter = "画像ファイル (*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|すべてのファイル (*.*)|*.*";
				dialog.CheckFileExists = true;
				if (!string.IsNullOrEmpty(initialPath))
				{
					dialog.InitialDirectory = System.IO.Path.GetDirectoryName(initialPath);
					dialog.FileName = System.IO.Path.GetFileName(initialPath);
				}
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					return dialog.FileName;
				}
			}
			// Cancelling returns an empty string, so callers must test for empty rather than null.
			return string.Empty;
		}

		/// <summary>
		/// 専用ファイル（*.ldt）を選ぶダイアログを表示します。
		/// </summary>
		/// <returns>選ばれたファイルのパス。キャンセルされたときは空の文字列。</returns>
		public static string OpenSpecialImageFileDialog()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = "専用ファイルを開く";
				dialog.Filter = "専用ファイル (*.ldt)|*.ldt|すべてのファイル (*.*)|*.*";
				dialog.CheckFileExists = true;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					return dialog.FileName;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// 色選択ボタンにカラーパレットを設定します。
		/// </summary>
		/// <param name="button">設定する色選択ボタン</param>
		/// <param name="colors">カラーパレットが読み込まれていないときに使う色</param>
		internal static void ApplyPalette(EvvoDex.Library.Controls.ColorPickerButton button, Color[] colors)
		{
			// When a palette is loaded, the colors argument is ignored.
			ColorPalette palette = ColorPalette.Current;
			if (palette != null)
			{
				button.Colors = palette.Colors;
				button.ListSize = palette.DisplaySize;
				button.UserFilePath = ColorPalette.UserPathName;
				button.DefaultFilePath = ColorPalette.DefaultPathName;
			}
			else
			{
				// A null list falls back to a copy of the default colours.
				button.Colors = colors ?? System_Drawing_Color_Array;
			}
		}

		/// <summary>
		/// NumericUpDown の範囲に収めて値を設定します。
		/// </summary>
		internal static void SetNumericValue(NumericUpDown numeric, decimal value)
		{
			// The value is rounded to the control's precision before clamping, because setting
			// Value outside Minimum..Maximum throws. For example, with 1 decimal place and a range
			// of 0 to 10, 12.34 becomes 12.3 and then 10.
			decimal d = Math.Round(value, numeric.DecimalPlaces);
			if (d < numeric.Minimum)
			{
				d = numeric.Minimum;
			}
			if (d > numeric.Maximum)
			{
				d = numeric.Maximum;
			}
			numeric.Value = d;
		}

		/// <summary>
		/// System.Drawing の色を部品の色に変換します。
		/// </summary>
		internal static EvvoDex.Core.Common.Color ToPartsColor(Color color)
		{
			// Alpha is carried over as well, so transparency survives the conversion both ways.
			return EvvoDex.Core.Common.Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		/// <summary>
		/// 部品の色を System.Drawing の色に変換します。
		/// </summary>
		internal static Color ToDrawingColor(EvvoDex.Core.Common.Color color)
		{
			return Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		#endregion

		#region フィールド

		private readonly LabelPrintManager _printManager;
		private readonly MainForm.DelegatePermitColumnEdit _permitColumnEdit;
		private readonly OtfSup _otfSup;
		private ToolManager _toolManager;

		private DataFrameProperty _dataFrameProperty;
		private DateProperty _dateProperty;
		private FigureProperty _figureProperty;
		private GroupProperty _groupProperty;
		private TypeAlignProperty _typeAlignProperty;
		private TableProperty _tableProperty;
		private BarcodePropertyCFT _barcodePropertyCFT;
		private PluralSelectProperty _pluralSelectProperty;
		private BackImageBrushPanel _backImagePanel;
		private BlockPanel _blockPanel;

		/// <summary>今表示しているプロパティパネル（空表示のときは null）。</summary>
		private Control _current;

		// SetControl の最後の引数（UpdateProperties で同じ表示を作り直すため）
		private object _lastTarget;
		private ViewHost _lastViewHost;
		private bool _lastPlural;

		private bool _liteViewSet;
		private bool _liteViewMode = true;

		private string _customProductName = string.Empty;
		private string _customGroupName = string.Empty;
		// 読み込んだドキュメントの用紙のグループの一覧と、直前に調べたグループ
		private readonly List<string> _paperGroups = new List<string>();
		private string _checkedGroupName = string.Empty;

		#endregion

		#region プロパティ

		/// <summary>
		/// データウィンドウの列名を取得または設定します。差し込みの選択肢に使います。
		/// </summary>
		public string[] ColumnNames { get; set; }

		/// <summary>
		/// データウィンドウの現在の行のデータを取得または設定します。
		/// </summary>
		public List<string> OneLineDatas { get; set; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// PropertyManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="printManager">印刷の管理</param>
		/// <param name="permitColumnEdit">列の編集を許可するメソッド</param>
		/// <param name="otfSup">OpenType フォントの情報</param>
		public PropertyManager(LabelPrintManager printManager, MainForm.DelegatePermitColumnEdit permitColumnEdit, OtfSup otfSup)
		{
			InitializeComponent();

			_printManager = printManager;
			_permitColumnEdit = permitColumnEdit;
			_otfSup = otfSup;

			// The panels added later are docked to fill, so this control decides their size.
			this.Dock = DockStyle.Fill;
			this.BackColor = PanelBackColor;
			this.emptyPanel.BackColor = PanelBackColor;

			ShowEmpty();
		}

		#endregion

		#region 公開メソッド

		/// <summary>
		/// 部品の編集に使うツール管理を設定します。
		/// </summary>
		public void SetToolManager(ToolManager toolManager)
		{
			_toolManager = toolManager;

			if (_dataFrameProperty != null)
			{
				_dataFrameProperty.TManager = toolManager;
			}
			if (_figureProperty != null)
			{
				_figureProperty.TManager = toolManager;
			}
			if (_groupProperty != null)
			{
				_groupProperty.TManager = toolManager;
			}
			if (_backImagePanel != null)
			{
				_backImagePanel.manager = toolManager;
			}
			if (_blockPanel != null)
			{
				_blockPanel.TManager = toolManager;
			}
		}

		/// <summary>
		/// 選択されたものに合わせてプロパティパネルを切り替えます。
		/// </summary>
		/// <param name="target">選択された部品か背景。null なら何も選択されていない表示にします。</param>
		/// <param name="viewHost">部品が置かれているビュー</param>
		/// <param name="plural">複数の部品が選択されているときは true。</param>
		public void SetControl(object target, ViewHost viewHost, bool plural)
		{
			// The arguments are stored before any early return, so UpdateProperties can rebuild
			// exactly the same view.
			_lastTarget = target;
			_lastViewHost = viewHost;
			_lastPlural = plural;

			if (target == null)
			{
				ShowEmpty();
				return;
			}

			// Without a page this falls back to a 100x100 desk.
			RectD deskBounds = GetDeskBounds(viewHost);

			// A multiple selection is tested before the target's type, so it always gets the
			// multiple-selection panel.
			if (plural)
			{
				PluralSelectProperty pluralProperty = GetPluralSelectProperty();
				// The tool manager is null until SetToolManager is called.
				PartsCollection partsList = (_toolManager != null) ? _toolManager.PartsList : null;
				pluralProperty.InitializeProperty(partsList, _toolManager);
				ShowControl(pluralProperty);
				return;
			}

			if (target is BackGround)
			{
				BackGround bg = target as BackGround;
				ImageBrush imageBrush = bg.Fill as ImageBrush;
				if (imageBrush == null)
				{
					// Only an image background has settings of its own here.
					ShowEmpty();
					return;
				}
				BackImageBrushPanel panel = GetBackImagePanel();
				panel.Initialize(imageBrush, bg.Bounds, bg);
				ShowControl(panel);
				return;
			}

			PartsBase parts = target as PartsBase;
			if (parts == null)
			{
				ShowEmpty();
				return;
			}

			// The first matching test wins. A part type deriving from one of these classes gets
			// that class's panel, so reordering the tests changes which panel a subtype gets.
			if (parts is DataFrame)
			{
				DataFrameProperty property = GetDataFrameProperty();
				// Column names, the current row and the desk are read while Parts initialises the
				// pages, so they are set first.
				property.ColumnNames = this.ColumnNames;
				property.OneLineData = this.OneLineDatas;
				property.TManager = _toolManager;
				property.DeskBounds = deskBounds;
				property.PaperSize = deskBounds.Size;
				if (_toolManager != null)
				{
					property.FieldNames = _toolManager.FieldNames;
					property.FieldDatas = _toolManager.FieldDatas;
				}
				property.Parts = parts;
				ShowControl(property);
			}
			else if (parts is DateBase)
			{
				DateProperty property = GetDateProperty();
				property.DeskBounds = deskBounds;
				property.Parts = parts;
				ShowControl(property);
			}
			else if (parts is TypeAlign)
			{
				TypeAlignProperty property = GetTypeAlignProperty();
				property.DeskBounds = deskBounds;
				property.Parts = parts;
				ShowControl(property);
			}
			else if (parts is TableAtl)
			{
				TableProperty property = GetTableProperty();
				property.DeskBounds = deskBounds;
				property.Parts = parts;
				ShowControl(property);
			}
			else if (parts is CFTBarcodeBase)
			{
				BarcodePropertyCFT property = GetBarcodePropertyCFT();
				property.DeskBounds = deskBounds;
				property.Parts = parts;
				ShowControl(property);
			}
			else if (parts is Figure)
			{
				FigureProperty property = GetFigureProperty();
				property.TManager = _toolManager;
				property.DeskBounds = deskBounds;
				property.Parts = parts;
				ShowControl(property);
			}
			else if (parts is GroupBase)
			{
				GroupProperty property = GetGroupProperty();
				property.TManager = _toolManager;
				property.DeskBounds = deskBounds;
				property.Parts = parts;
				ShowControl(property);
			}
			else
			{
				// Any other part shows only its position and size.
				BlockPanel panel = GetBlockPanel();
				panel.TManager = _toolManager;
				panel.Initialize(parts, deskBounds);
				ShowControl(panel);
			}
		}

		/// <summary>
		/// 表示中のプロパティを、部品と列の情報から作り直します。
		/// </summary>
		public void UpdateProperties()
		{
			// In the empty view there is nothing to rebuild.
			if (_current == null || _lastTarget == null)
			{
				return;
			}
			SetControl(_lastTarget, _lastViewHost, _lastPlural);
		}

		/// <summary>
		/// 制限ユーザー向けの表示に切り替えます。
		/// </summary>
		/// <param name="mode">管理者の表示なら true、制限した表示なら false。</param>
		public void SetLiteView(bool mode)
		{
			// The mode is stored so that panels created later get the same setting through
			// ApplyLiteView.
			_liteViewSet = true;
			_liteViewMode = mode;

			if (_dataFrameProperty != null)
			{
				_dataFrameProperty.SetLiteView(mode);
			}
			if (_dateProperty != null)
			{
				_dateProperty.TargetGroupEnable(mode);
			}
			if (_figureProperty != null)
			{
				_figureProperty.TargetGroupEnable(mode);
			}
			if (_groupProperty != null)
			{
				_groupProperty.TargetGroupEnable(mode);
			}
			if (_typeAlignProperty != null)
			{
				_typeAlignProperty.TargetGroupEnable(mode);
			}
			if (_barcodePropertyCFT != null)
			{
				_barcodePropertyCFT.TargetGroupEnable(mode);
			}
			if (_blockPanel != null)
			{
				_blockPanel.TagretGroupEnable(mode);
			}
		}

		/// <summary>
		/// 独自の用紙の商品名とグループ名を表示します。
		/// </summary>
		public void SetCustomPaper(string productName, string groupName)
		{
			_customProductName = productName ?? string.Empty;
			_customGroupName = groupName ?? string.Empty;
			UpdatePaperLabel();
		}

		/// <summary>
		/// 用紙のグループが一覧にあるかどうかを調べます。
		/// </summary>
		public bool CheckExistGroup(string groupName)
		{
			// 直前に調べたグループを、CheckAddGroupView が一覧に加えます。
			_checkedGroupName = groupName ?? string.Empty;
			// Null is treated as an empty name. The checked name is kept for a following call to
			// CheckAddGroupView, so the two must be called in that order.
			return _paperGroups.Contains(_checkedGroupName);
		}

		/// <summary>
		/// 用紙のグループを一覧に加えて表示します。
		/// </summary>
		/// <param name="add">直前に CheckExistGroup で調べたグループを加えるなら true。</param>
		public void CheckAddGroupView(bool add)
		{
			if (add && !_paperGroups.Contains(_checkedGroupName))
			{
				_paperGroups.Add(_checkedGroupName);
			}
			// The label shows the checked group even when add is false.
			_customGroupName = _checkedGroupName;
			UpdatePaperLabel();
		}

		/// <summary>
		/// 表の選択されたセルの書式を設定するパネルを表示します。
		/// </summary>
		/// <remarks>
		/// 「背景」でセルの塗りつぶしを、「外枠」でセルの外枠の線を設定します。
		/// 変更は選択されたセル（グループなら、そのグループ）だけに写します。セルが選択されていなければ何もしません。
		/// </remarks>
		public void SetCellStyleControl(TableAtl table)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}
			// Without a selected cell the current panel stays as it is.
			if (!table.CellSelected)
			{
				return;
			}

			TabControl control = GetCellStyleControl();
			// Tag is cleared while the pages are loaded, so the load is not written back to the table.
			control.Tag = null;

			// This relies on the page order built in GetCellStyleControl: fill first, border
			// second, each page holding its panel as its only control.
			FillPanel fillPanel = (FillPanel)control.TabPages[0].Controls[0];
			MultiStrokePanel borderPanel = (MultiStrokePanel)control.TabPages[1].Controls[0];

			// The panel edits a copy of the cell's fill; the table takes it only through its update.
			EvvoDex.Core.Parts.Tables.CellInfo cell = table.CellInfos[table.SelectedStartCell];
			fillPanel.Initialize(cell.CellStyle.FillStyle.Clone(), table, ImageTarget.Fill);
			borderPanel.Initialize(GetLinePartsCollection(table.GetCellLineStyles(true)), false);

			// Setting Tag last is what lets the Changed handlers write to the table; nothing they
			// raised during Initialize was written.
			control.Tag = table;
			control.SelectedIndex = 0;
			ShowControl(control);
		}

		/// <summary>
		/// 表の選択された罫線の書式を設定するパネルを表示します。
		/// </summary>
		/// <param name="table">罫線を持つ表</param>
		/// <param name="selectedLine">罫線の種類（1:縦線, 2:横線）。</param>
		/// <param name="position">罫線の番号（外枠を 0 とした、左または上からの番号）。</param>
		public void SetLineStyleControl(TableAtl table, int selectedLine, int position)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}
			// Only an inner line can be styled here; the outer lines belong to the table's border.
			int count = (selectedLine == 1) ? table.VertLineInfos.Count : (selectedLine == 2) ? table.HorzLineInfos.Count : 0;
			if (position < 1 || position >= count - 1)
			{
				return;
			}

			TabControl control = GetLineStyleControl();
			control.Tag = null;

			MultiStrokePanel linePanel = (MultiStrokePanel)control.TabPages[0].Controls[0];

			// The pens of the line are the bottom sides of the row above it (horizontal) or the
			// right sides of the column left of it (vertical).
			List<EvvoDex.Core.Common.Pen> pens = new List<EvvoDex.Core.Common.Pen>();
			int rowCount = table.TableInfo.RowCount;
			int columnCount = table.TableInfo.ColumnCount;
			// For example, horizontal position 1 collects the bottom sides of row 0, one pen per
			// column.
			if (selectedLine == 2)
			{
				for (int column = 0; column < columnCount; column++)
				{
					pens.Add(table.CellInfos[table.GetCellNo(position - 1, column)].FrameStyle[(int)EvvoDex.Core.Parts.Tables.PositionType.Bottom].LineStyle);
				}
			}
			else
			{
				for (int row = 0; row < rowCount; row++)
				{
					pens.Add(table.CellInfos[table.GetCellNo(row, position - 1)].FrameStyle[(int)EvvoDex.Core.Parts.Tables.PositionType.Right].LineStyle);
				}
			}
			linePanel.Initialize(GetLinePartsCollection(pens), false);

			// The handler reads the table, the kind of line and its position back from Tag.
			control.Tag = new Tuple<TableAtl, int, int>(table, selectedLine, position);
			ShowControl(control);
		}

		/// <summary>
		/// セルの書式のパネル（背景・外枠）を取得します。
		/// </summary>
		private TabControl GetCellStyleControl()
		{
			// The cached panel is found by Name only after ShowControl has added it to Controls.
			// The handlers below close over this instance and its panels.
			TabControl control = this.Controls["cellStyleControl"] as TabControl;
			if (control != null)
			{
				return control;
			}

			control = new TabControl();
			control.Name = "cellStyleControl";

			FillPanel fillPanel = new FillPanel(System_Drawing_Color_Array);
			MultiStrokePanel borderPanel = new MultiStrokePanel(System_Drawing_Color_Array);
			control.TabPages.Add(GetStylePage("cellPage", "背景", fillPanel));
			control.TabPages.Add(GetStylePage("borderPage", "外枠", borderPanel));

			fillPanel.Changed += delegate(object sender, EventArgs e)
			{
				TableAtl table = control.Tag as TableAtl;
				if (table == null || !table.CellSelected || fillPanel.Fill == null)
				{
					return;
				}
				// A single cell and a range of cells are written through different table methods.
				if (table.SelectedStartCell == table.SelectedEndCell)
				{
					table.UpdateCellBackStyle(table.SelectedStartCell, fillPanel.Fill, null);
				}
				else
				{
					table.UpdateAreaBackStyle(table.SelectedStartCell, table.SelectedEndCell, fillPanel.Fill, null);
				}
			};
			borderPanel.Changed += delegate(object sender, EventArgs e)
			{
				TableAtl table = control.Tag as TableAtl;
				if (table == null || !table.CellSelected)
				{
					return;
				}
				// Only the attribute named by sender is written; the other attributes of each side
				// keep their own values.
				List<string> unchanged = GetUnchangedPenProperties(sender);
				if (table.SelectedStartCell == table.SelectedEndCell)
				{
					table.UpdateCellBorderStyle(table.SelectedStartCell, borderPanel.Stroke, unchanged);
				}
				else
				{
					table.UpdateAreaBorderStyle(table.SelectedStartCell, table.SelectedEndCell, borderPanel.Stroke, unchanged);
				}
			};
			return control;
		}

		/// <summary>
		/// 罫線の書式のパネルを取得します。
		/// </summary>
		private TabControl GetLineStyleControl()
		{
			TabControl control = this.Controls["lineStyleControl"] as TabControl;
			if (control != null)
			{
				return control;
			}

			control = new TabControl();
			control.Name = "lineStyleControl";

			MultiStrokePanel linePanel = new MultiStrokePanel(System_Drawing_Color_Array);
			control.TabPages.Add(GetStylePage("linePage", "罫線", linePanel));

			linePanel.Changed += delegate(object sender, EventArgs e)
			{
				Tuple<TableAtl, int, int> target = control.Tag as Tuple<TableAtl, int, int>;
				if (target == null)
				{
					return;
				}
				TableAtl table = target.Item1;
				// UpdateLineStyle takes the row (or column) whose bottom (or right) side is the line,
				// and leaves the update bracket to the caller.
				table.BeginUpdate();
				// Item2 == 2 selects a horizontal line; position 1 maps to index 0.
				table.UpdateLineStyle(target.Item3 - 1, target.Item2 == 2, linePanel.Stroke, GetUnchangedPenProperties(sender));
				table.EndUpdate(true);
			};
			return control;
		}

		/// <summary>
		/// パネルを載せたタブページを取得します。
		/// </summary>
		private static TabPage GetStylePage(string name, string text, Control panel)
		{
			TabPage page = new TabPage();
			page.Name = name;
			page.Text = text;
			page.AutoScroll = true;
			page.Padding = new Padding(3);
			page.UseVisualStyleBackColor = true;
			panel.Dock = DockStyle.Fill;
			panel.BackColor = Color.Transparent;
			page.Controls.Add(panel);
			return page;
		}

		/// <summary>
		/// 線ごとに、その線を持つ選択された仮の直線部品を並べた集合を取得します（線のパネルで編集するため）。
		/// </summary>
		private static PartsCollection GetLinePartsCollection(List<EvvoDex.Core.Common.Pen> pens)
		{
			PartsCollection partsCollection = new PartsCollection();
			foreach (EvvoDex.Core.Common.Pen pen in pens)
			{
				LineAtl parts = new LineAtl();
				parts.Selected = true;
				parts.Stroke = pen.Clone();
				partsCollection.Add(parts);
			}
			return partsCollection;
		}

		/// <summary>
		/// 線のパネルの変更の種類から、変えずに残す線の項目名を取得します。
		/// </summary>
		private static List<string> GetUnchangedPenProperties(object changeEvent)
		{
			// All six attributes start out as unchanged and only the one that changed is removed.
			// For example, STROKE_SIZE leaves DashStyle, LineJoin, StartCap, EndCap and Color
			// untouched. LineJoin, StartCap and EndCap are always kept.
			List<string> names = new List<string>() { "DashStyle", "Width", "LineJoin", "StartCap", "EndCap", "Color" };
			if (changeEvent is ChangeDataEvent && (ChangeDataEvent)changeEvent == ChangeDataEvent.STROKE_DASHSTYLE)
			{
				names.Remove("DashStyle");
			}
			else if (changeEvent is ChangeDataEvent && (ChangeDataEvent)changeEvent == ChangeDataEvent.STROKE_SIZE)
			{
				names.Remove("Width");
			}
			else
			{
				// Any other kind is a change of the line's colour (brush).
				names.Remove("Color");
			}
			return names;
		}

		#endregion

		#region 表示の切り替え

		/// <summary>
		/// 何も選択されていない表示にします。
		/// </summary>
		private void ShowEmpty()
		{
			_current = null;
			// Layout is suspended so that hiding and showing the panels happens in one layout
			// pass.
			this.SuspendLayout();
			foreach (Control c in new List<Control>(GetHostedControls()))
			{
				c.Visible = false;
			}
			this.emptyPanel.Visible = true;
			// All the panels fill the control, so the z-order decides which one is on top.
			this.emptyPanel.BringToFront();
			UpdatePaperLabel();
			this.ResumeLayout(true);
		}

		/// <summary>
		/// 指定したプロパティパネルだけを表示します。
		/// </summary>
		private void ShowControl(Control control)
		{
			this.SuspendLayout();
			// A panel is added the first time it is shown and is never removed; after that only
			// its visibility changes. It is disposed together with this control.
			if (!this.Controls.Contains(control))
			{
				control.Dock = DockStyle.Fill;
				this.Controls.Add(control);
			}
			foreach (Control c in GetHostedControls())
			{
				if (c != control)
				{
					c.Visible = false;
				}
			}
			this.emptyPanel.Visible = false;
			control.Visible = true;
			control.BringToFront();
			// _current is set last; UpdateProperties only rebuilds while it is non-null.
			_current = control;
			this.ResumeLayout(true);
		}

		private IEnumerable<Control> GetHostedControls()
		{
			foreach (Control c in this.Controls)
			{
				// Every control other than emptyPanel in Controls is a property panel.
				if (c != this.emptyPanel)
				{
					yield return c;
				}
			}
		}

		private void UpdatePaperLabel()
		{
			// The label is cleared only when both names are blank; with one blank its place stays
			// empty, as in 用紙：X（）.
			if (string.IsNullOrEmpty(_customProductName) && string.IsNullOrEmpty(_customGroupName))
			{
				this.paperLabel.Text = string.Empty;
			}
			else
			{
				this.paperLabel.Text = string.Format("用紙：{0}（{1}）", _customProductName, _customGroupName);
			}
		}

		/// <summary>
		/// 部品を置ける範囲（用紙の大きさ）を求めます。
		/// </summary>
		private static RectD GetDeskBounds(ViewHost viewHost)
		{
			if (viewHost != null && viewHost.Page != null)
			{
				SizeD size = viewHost.Page.PaperSize;
				return new RectD(0, 0, size.Width, size.Height);
			}
			// Without a page, a 100x100 desk is used so that the panels still get a size.
			return new RectD(0, 0, 100, 100);
		}

		#endregion

		#region プロパティパネルの作成

		private void ApplyLiteView(Action<bool> apply)
		{
			// The restricted view is applied to a panel made after SetLiteView as well.
			if (_liteViewSet)
			{
				// Before SetLiteView has been called, a new panel keeps its own default.
				apply(_liteViewMode);
			}
		}

		private DataFrameProperty GetDataFrameProperty()
		{
			if (_dataFrameProperty == null)
			{
				_dataFrameProperty = new DataFrameProperty(_otfSup);
				_dataFrameProperty.TManager = _toolManager;
				ApplyLiteView(_dataFrameProperty.SetLiteView);
			}
			return _dataFrameProperty;
		}

		private DateProperty GetDateProperty()
		{
			if (_dateProperty == null)
			{
				_dateProperty = new DateProperty();
				ApplyLiteView(_dateProperty.TargetGroupEnable);
			}
			return _dateProperty;
		}

		private FigureProperty GetFigureProperty()
		{
			if (_figureProperty == null)
			{
				_figureProperty = new FigureProperty();
				_figureProperty.TManager = _toolManager;
				ApplyLiteView(_figureProperty.TargetGroupEnable);
			}
			return _figureProperty;
		}

		private GroupProperty GetGroupProperty()
		{
			if (_groupProperty == null)
			{
				_groupProperty = new GroupProperty();
				_groupProperty.TManager = _toolManager;
				ApplyLiteView(_groupProperty.TargetGroupEnable);
			}
			return _groupProperty;
		}

		private TypeAlignProperty GetTypeAlignProperty()
		{
			if (_typeAlignProperty == null)
			{
				_typeAlignProperty = new TypeAlignProperty();
				ApplyLiteView(_typeAlignProperty.TargetGroupEnable);
			}
			return _typeAlignProperty;
		}

		private TableProperty GetTableProperty()
		{
			if (_tableProperty == null)
			{
				_tableProperty = new TableProperty();
			}
			return _tableProperty;
		}

		private BarcodePropertyCFT GetBarcodePropertyCFT()
		{
			if (_barcodePropertyCFT == null)
			{
				_barcodePropertyCFT = new BarcodePropertyCFT();
				ApplyLiteView(_barcodePropertyCFT.TargetGroupEnable);
			}
			return _barcodePropertyCFT;
		}

		private PluralSelectProperty GetPluralSelectProperty()
		{
			if (_pluralSelectProperty == null)
			{
				_pluralSelectProperty = new PluralSelectProperty(_otfSup);
			}
			return _pluralSelectProperty;
		}

		private BackImageBrushPanel GetBackImagePanel()
		{
			if (_backImagePanel == null)
			{
				_backImagePanel = new BackImageBrushPanel();
				_backImagePanel.manager = _toolManager;
				_backImagePanel.AutoScroll = true;
			}
			return _backImagePanel;
		}

		private BlockPanel GetBlockPanel()
		{
			if (_blockPanel == null)
			{
				_blockPanel = new BlockPanel();
				_blockPanel.BackColor = PanelBackColor;
				ApplyLiteView(_blockPanel.TagretGroupEnable);
			}
			return _blockPanel;
		}

		#endregion
	}
}
