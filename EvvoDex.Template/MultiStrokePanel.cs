using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Core.Parts.Text;

using Color = System.Drawing.Color;
using Pen = EvvoDex.Core.Common.Pen;

namespace EvvoDex.Template
{
	/// <summary>
	/// 複数の部品の線（太さ・線種・色）をまとめて設定するパネルです。
	/// </summary>
	public partial class MultiStrokePanel : UserControl
	{
		/// <summary>線の太さを表示する単位</summary>
		private const UnitType _defaultUnit = UnitType.Point;

		private bool _initializing;
		private PartsCollection _partsCollection;
		private bool _closed;
		private MultiFillPanel _fillPanel;

		/// <summary>
		/// パネルで設定した線です。Changed の sender が示す項目だけが部品に写されます。
		/// </summary>
		public Pen _stroke = new Pen(Colors.Black);

		/// <summary>
		/// パネルで設定した線を取得します。
		/// </summary>
		public Pen Stroke
		{
			get { return _stroke; }
		}

		/// <summary>
		/// 線が変更されたときに発生します。
		/// </summary>
		/// <remarks>
		/// sender には変更の種類を渡します。STROKE_SIZE は太さ、STROKE_DASHSTYLE は線種、
		/// それ以外は色の変更です。
		/// </remarks>
		public event EventHandler Changed;

		/// <summary>
		/// MultiStrokePanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="colors">表示する色のリスト</param>
		public MultiStrokePanel(Color[] colors)
		{
			InitializeComponent();

			// The items follow the order of DashStyle.
			this.dashStyle.Items.AddRange(new object[] { "実線", "破線", "点線", "一点鎖線", "二点鎖線" });
			this.width.ImeMode = ImeMode.Alpha;

			// Colour edits in this panel become the brush of _stroke.
			_fillPanel = new MultiFillPanel(colors, FILLPANELPARENT.PANEL_STOROKE);
			_fillPanel.Changed += new EventHandler(_fillPanel_Changed);
			_fillPanel.BackColor = Color.Transparent;
			this.brushPanel.Controls.Add(_fillPanel);
			_fillPanel.Location = new System.Drawing.Point(0, 0);
			_fillPanel.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// 選択されている部品の線を表示します。
		/// </summary>
		/// <param name="partsCollection">部品の集合（選択されているものだけが対象）</param>
		/// <param name="closed">閉じた図形だけの場合は true。</param>
		public void Initialize(PartsCollection partsCollection, bool closed)
		{
			_initializing = true;

			_partsCollection = partsCollection;
			_closed = closed;

			// The first pen found among the selected parts seeds the panel. Edits go to a copy,
			// which the host then writes to each part.
			Pen pen = FindStroke(partsCollection);
			// With no stroke among the selected parts, the panel starts from black.
			_stroke = (pen != null) ? pen.Clone() : new Pen(Colors.Black);

			int index = (int)_stroke.DashStyle;
			// A dash style outside the listed items is shown as the first item.
			this.dashStyle.SelectedIndex = (index >= 0 && index < this.dashStyle.Items.Count) ? index : 0;

			// The width box holds 0 to 100 points with one decimal place.
			PropertyManager.SetNumericValue(this.width, Convert.ToDecimal(_stroke.GetPenWidth(_defaultUnit)));

			_fillPanel.Initialize(partsCollection, ImageTarget.Line);

			_initializing = false;
		}

		/// <summary>
		/// 部品の集合から、最初に見つかった線を返します。
		/// </summary>
		private static Pen FindStroke(PartsCollection partsCollection)
		{
			if (partsCollection == null)
			{
				return null;
			}
			foreach (PartsBase parts in partsCollection)
			{
				// Only selected, editable top-level parts are looked at; GetStroke then searches
				// every member of a group.
				if (parts == null || !parts.Selected || parts.Editables == Editables.None)
				{
					continue;
				}
				Pen pen = GetStroke(parts);
				if (pen != null)
				{
					return pen;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first stroke found depth first; frames holding other content, and parts of
		/// other kinds, give null.
		/// </summary>
		private static Pen GetStroke(PartsBase parts)
		{
			if (parts is GroupBase)
			{
				foreach (PartsBase p in (parts as GroupBase).PartsList)
				{
					Pen pen = GetStroke(p);
					if (pen != null)
					{
						return pen;
					}
				}
				return null;
			}
			FrameBase frame = parts as FrameBase;
			if (frame != null)
			{
				// A text frame's outline and an image frame's border are the lines edited here.
				if (frame.InternalParts is TextBase)
				{
					return (frame.InternalParts as TextBase).Frame.Stroke;
				}
				if (frame.InternalParts is ImageBase)
				{
					return (frame.InternalParts as ImageBase).Attributes.Stroke;
				}
				return null;
			}
			if (parts is Figure)
			{
				return (parts as Figure).Stroke;
			}
			return null;
		}

		/// <summary>
		/// Changedイベントを発生させます。
		/// </summary>
		protected void OnChanged(ChangeDataEvent changeEvent)
		{
			if (Changed != null)
			{
				// The sender is the change kind, so the host copies only that item of the stroke.
				Changed(changeEvent, EventArgs.Empty);
			}
		}

		private void width_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			_stroke.SetPenWidth(_defaultUnit, Convert.ToDouble(this.width.Value));
			OnChanged(ChangeDataEvent.STROKE_SIZE);
		}

		private void dashStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			int index = this.dashStyle.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected; this check keeps that, and any index
			// outside DashStyle, out of the stroke.
			if (Enum.IsDefined(typeof(DashStyle), index))
			{
				_stroke.DashStyle = (DashStyle)index;
				OnChanged(ChangeDataEvent.STROKE_DASHSTYLE);
			}
		}

		private void _fillPanel_Changed(object sender, EventArgs e)
		{
			// A null fill is ignored, so the stroke keeps its last brush.
			if (_initializing || _fillPanel.Fill == null)
			{
				return;
			}

			_stroke.Brush = _fillPanel.Fill;
			OnChanged(ChangeDataEvent.FILL_LINECOLORE);
		}

		private void width_Enter(object sender, EventArgs e)
		{
			this.width.Select(0, this.width.Text.Length);
		}
	}
}
