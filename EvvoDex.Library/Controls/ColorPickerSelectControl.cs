/*
 * Shows a grid of color swatches, one owner-drawn button per color, for picking a single color
 * inside a ToolStripDropDown. The constructor lays out the swatches row by row and gives each one
 * its position in the color array as its index. ResetColor and RefleshBoxes walk the same
 * row-major order, so a swatch's index matches its color's array position. Clicking a swatch
 * stores its color, raises ClickItem and closes the parent drop-down, and each swatch reads the
 * parent's Index to decide whether to draw a dashed selection frame.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace EvvoDex.Library.Controls
{
	class ColorPickerSelectControl : Control
	{
		public event EventHandler	SetOrginalColor;
		public event EventHandler	ClickItem;

		public	Color[]					_colors;			// 有効な色
		private ColorRadioButton[]		boxes;
		private Color  color;
		private Size	_listSize;

		public Color Color
		{
			// Selects the first swatch whose color equals the new value; if no swatch matches,
			// Index stays -1 and no swatch gets the selection frame.
			set { color = value; index = -1; foreach (ColorRadioButton c in boxes){ if (index == -1 && c.Color == color) { index = c.Index; } } }
			get	{ return color;	}
		}

		public int Index	{
			get{ return index; }
		}
		// ｶﾗｰﾊﾟﾚｯﾄの初期化用（2004.11.15）
		public string _DefaultFilePath = "";
		public string _UserFilePath = "";

		private int index	= -1;

		public ColorPickerSelectControl(Color[] colors, Size listSize, bool autoHeight)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			_colors = colors;
			_listSize = listSize;

			ClientSize = new Size(100, 100);
			BackColor = SystemColors.Window;

			if (colors != null)
			{
				// 区切りは個別
				boxes = new ColorRadioButton[colors.Length];
			
				int x, y;
				int index = 0;
				Point location;		// ボタンの中央部
				int startX = 10;
				int startY = 10;
				int width = 20;
				int height = 20;
				// The 10 and 20 pixel values are meant for 96 DPI and are scaled separately for
				// each axis.
				startX = UniLib.GetUniSize(startX, true);
				startY = UniLib.GetUniSize(startY, false);
				width = UniLib.GetUniSize(width, true);
				height = UniLib.GetUniSize(height, false);

				if (autoHeight)
				{
					// Rows needed to hold every color at the given column count; 13 colors in 8
					// columns give ceil(1.625) = 2 rows.
					listSize.Height = (int)(Math.Ceiling(((double)colors.Length / (double)listSize.Width)));
					_listSize = listSize;
				}
				ClientSize = new Size(listSize.Width * width + 1, listSize.Height * height);

				for (y = 0; y < listSize.Height; y++)
				{
					for (x = 0; x < listSize.Width; x++)
					{
						if (index < colors.Length)
						{
							// location is the cell's center. At 96 DPI, cell (2,1) gets (50,30),
							// and subtracting startX and startY below gives a 20×20 box at
							// (40,20).
							location = new Point(x * width + startX, y * height + startY);
							boxes[index]			= new ColorRadioButton(colors[index], index);
							boxes[index].CheckAlign	= System.Drawing.ContentAlignment.MiddleCenter;
							boxes[index].TextAlign	= System.Drawing.ContentAlignment.MiddleCenter;
							
							boxes[index].AutoSize	= false;
							boxes[index].Bounds		= new Rectangle(location.X - startX, location.Y - startY, startX * 2, startY * 2);
							boxes[index].Click		+= new System.EventHandler(ColorPickerSelectControl_Click);
							boxes[index].MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorPickerSelectControl_MouseDown);
							this.Controls.Add(boxes[index]);

							// Only cells up to colors.Length get a swatch, so the trailing cells
							// of the last row stay empty.
							index ++;
						}
					}							
				}
			}
		}

		/// <summary>
		/// カラーの再設定を行う
		/// </summary>
		/// <param name="colors"></param>
		public void ResetColor(Color[] colors)
		{
			_colors = colors;

			// 表示色の変更
			if (colors != null)
			{
				int x, y;
				int index = 0;
				// Recolors the existing swatches in place, in creation order; the number of
				// swatches and the selected Index do not change.
				for (y = 0; y < _listSize.Height; y++)
				{
					for (x = 0; x < _listSize.Width; x++)
					{
						if (index < colors.Length)
						{
							SetBoxColor(index, colors[index]);
							index ++;
						}
					}							
				}
			}
		}


		private void ColorPickerSelectControl_Click(object sender, System.EventArgs e) 
		{
			// Finds the swatch that raised the click; only color is stored here, and index keeps
			// its previous value.
			foreach(ColorRadioButton b in boxes)
			{
				if(sender == b)	
				{
					color = b.Color;
					break;
				}
			}
			{
				ClickItem(this, System.EventArgs.Empty);		// Colorを返す
			}
			((System.Windows.Forms.ToolStripDropDown)Parent).Close();
		}
		
		public void RefleshBoxes()
		{
			int index = 0;

			int x, y;
			for (y = 0; y < _listSize.Height; y++)
			{
				for (x = 0; x < _listSize.Width; x++)
				{
					if (index < _colors.Length)
					{
						boxes[index].Refresh();
						index++;
					}
				}							
			}
		}

		/// <summary>
		/// index is the position in _colors; only that swatch is recolored and invalidated.
		/// </summary>
		public void SetBoxColor(int index, Color color)
		{
			boxes[index].SetColor(color);
		}

		private void ColorPickerSelectControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Radio button drawn as a flat, borderless button whose face is painted entirely by its
		/// own Paint handler; it keeps its color and its fixed position in the parent's grid.
		/// </summary>
		private class ColorRadioButton : RadioButton
		{
			private Color	color;
			private int		index;

			public Color Color
			{
				get{ return color; }
			}
			public int Index
			{
				get{ return index; }
			}


			public ColorRadioButton(Color color, int index)
			{
				this.color = color;
				this.index = index;

				this.Appearance = System.Windows.Forms.Appearance.Button;
				this.FlatAppearance.BorderSize = 0;
				this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColorRadioButton_Paint);
			}

			/// <summary>
			/// Fills the clip rectangle, inset by 3 pixels, with the swatch color and outlines it
			/// in black. If this swatch is the parent's selected one, a dashed frame 2 pixels
			/// further out is added. The cast requires Parent to be a ColorPickerSelectControl.
			/// </summary>
			private void ColorRadioButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 
			{
				Pen p		= new Pen(Brushes.Black);
				Brush b		= new SolidBrush(color);
				Rectangle r = e.ClipRectangle;
				r.Inflate(-3, -3);
				e.Graphics.FillRectangle(b, r);
				e.Graphics.DrawRectangle(p, r);
				if(((ColorPickerSelectControl)Parent).Index == index)
				{
					Pen ps = new Pen(Brushes.Black);
					ps.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					r.Inflate(2, 2);
					e.Graphics.DrawRectangle(ps, r);
					ps.Dispose();
				}

				b.Dispose();
				p.Dispose();
			}
			public void SetColor(Color clr)
			{
				color = clr;
				Invalidate();			// 再描画
			}
		}
	}
}
