/*
 * A Windows Forms control that edits one Figure through stroke, fill, shape and block tabs.
 * Assigning Parts runs InitializeProperty, which fills every control from the figure while
 * _initializing is set, so the shape handlers that write to the figure stay idle during the load.
 * After that, each user edit in a shape control goes straight back into the figure. Stroke, fill
 * and block editing is handed to panels built in the constructor and rebuilt by SetDefault. The
 * shape tab shows one group box picked by figure type, and rectangle rounding appears both as a
 * percent and as mm, kept in step by two handlers that detach each other.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Tools;
using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
	/// <summary>
	/// FigureProperty の概要の説明です。
	/// </summary>
	public class FigureProperty : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// True only inside InitializeProperty. SetRectangleValue and the polygon, arc and closed
		/// handlers check it before writing to the figure.
		/// </summary>
		private bool _initializing;
		/// <summary>
		/// The figure being edited. It stays null until Parts is first given a Figure, and the
		/// write-back handlers dereference it.
		/// </summary>
		private Figure _parts;
		private StrokePanel _strokePanel;
		/// <summary>
		/// SetDefault swaps this instance, so any reference to it held outside the control points
		/// at the disposed panel afterwards.
		/// </summary>
		public FillPanel _fillPanel;
		private BlockPanel _blockPanel;
		/// <summary>
		/// Handed to the block panel on each InitializeProperty call, so a new value takes effect
		/// only at the next load.
		/// </summary>
		public EvvoDex.Template.Tools.ToolManager TManager;

		/// <summary>
		/// True for a Figure or any type derived from it, false for other parts, and a null
		/// argument throws ArgumentNullException.
		/// </summary>
		public bool IsSupportedParts(PartsBase parts)
		{
			if (parts == null)
			{
				throw new ArgumentNullException();
			}

			if (parts is Figure)
			{
				return true;
			}

			return false;
		}

		public PartsBase Parts
		{
			get
			{
				return _parts;
			}
			set
			{
				// A null value throws from IsSupportedParts, and a non-Figure is ignored without
				// changing the current figure.
				if (this.IsSupportedParts(value))
				{
					// The cast cannot yield null here, because IsSupportedParts has just confirmed
					// the type.
					_parts = value as Figure;
					// Runs even when the same figure is assigned again, which reloads every
					// control from its current values.
					this.InitializeProperty();
				}
			}
		}

		/// <summary>
		/// Passed to the block panel on every load; callers set it before assigning Parts.
		/// </summary>
		public RectD DeskBounds = new RectD(0, 0, 100, 100);

		public FigureProperty()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// The stroke and fill panels share this one colour array.
			Color[] colors = PropertyManager.System_Drawing_Color_Array;

			// PageBackColor
			strokePage.BackColor = PropertyManager.PageBackColor;
			fillPage.BackColor = PropertyManager.PageBackColor;
			shapePage.BackColor = PropertyManager.PageBackColor;
			blockPage.BackColor = PropertyManager.PageBackColor;

			// PanelBackColor
			shapePageMainPanel.BackColor = PropertyManager.PanelBackColor;

			// No change event is attached to the stroke panel here.
			this._strokePanel = new StrokePanel(colors);
			strokePage.Controls.Add(this._strokePanel);
			this._strokePanel.Dock = DockStyle.Fill;
			this._strokePanel.BackColor = PropertyManager.PanelBackColor;

			this._fillPanel = new FillPanel(colors);
			// Fill edits reach the figure only through this subscription, and SetDefault repeats
			// it for each new fill panel.
			this._fillPanel.Changed += new EventHandler(_fillPanel_Changed);
			fillPage.Controls.Add(this._fillPanel);
			this._fillPanel.Dock = DockStyle.Fill;
			this._fillPanel.BackColor = PropertyManager.PanelBackColor;

			// 四角形の角丸のMin Max
			this.shapeRadiusX.Minimum = Convert.ToDecimal(ConfigSettings.Figures.Rectangle.MinimumRadius);
			this.shapeRadiusX.Maximum = Convert.ToDecimal(ConfigSettings.Figures.Rectangle.MaximumRadius);
			this.shapeRadiusY.Minimum = Convert.ToDecimal(ConfigSettings.Figures.Rectangle.MinimumRadius);
			this.shapeRadiusY.Maximum = Convert.ToDecimal(ConfigSettings.Figures.Rectangle.MaximumRadius);

			// 多角形の角数と比率のMin Max
			this.shapeNumber.Minimum = Convert.ToDecimal(ConfigSettings.Figures.Polygon.MinimumCorner);
			this.shapeNumber.Maximum = Convert.ToDecimal(ConfigSettings.Figures.Polygon.MaximumCorner);
			this.shapeRatio.Minimum = Convert.ToDecimal(ConfigSettings.Figures.Polygon.MinimumRatio);
			this.shapeRatio.Maximum = Convert.ToDecimal(ConfigSettings.Figures.Polygon.MaximumRatio);

			// The block panel takes no colour array, unlike the stroke and fill panels.
			this._blockPanel = new BlockPanel();
			blockPage.Controls.Add(this._blockPanel);
			this._blockPanel.Dock = DockStyle.Fill;
			this._blockPanel.BackColor = PropertyManager.PanelBackColor;
			// Left empty so that no group box shows until a figure decides which one belongs here.
			shapePageMainPanel.Controls.Clear();

			// The IME mode is set once here and stays in place across every later figure load.
			SetImeMode();
			this.tabControl1.SizeMode = TabSizeMode.FillToRight;
		}


		/// <summary>
		/// Loads the panels, then the shape page, and only then adjusts the tab pages. Running it
		/// while _parts is null changes no control values; it only reselects the focused box and
		/// clears the flag.
		/// </summary>
		public void InitializeProperty()
		{
			// Stays true while controls are filled from the figure, so the change handlers return
			// early and do not write the loaded values back to the figure.
			this._initializing = true;

			if (_parts != null)
			{
				// Filling applies only to closed figures. The Lite product later disables this
				// panel regardless.
				this._fillPanel.Enabled = _parts.Closed;
				// The Closed flag is passed to both the stroke panel and the fill panel's enabled
				// state.
				this._strokePanel.Initialize(_parts, _parts.Stroke, _parts.Closed, false);
				this._fillPanel.Initialize(_parts.Fill, _parts, ImageTarget.Fill);
				this.InitializeShapePage();
				this._blockPanel.TManager = TManager;
				// DeskBounds is read at this point, so a value set after the load reaches the
				// block panel only on the next load.
				this._blockPanel.Initialize(_parts, DeskBounds);

				// FillTabの有効無効、対象PARTSによってTAB追加、削除 ねじ対応
 				if (_parts is Template.Parts.LineAtl)
 				{
					// The Contains checks let this run on every load without removing a page twice
					// or inserting a duplicate.
					if (tabControl1.TabPages.Contains(fillPage))
						tabControl1.TabPages.Remove(fillPage);
					if (tabControl1.TabPages.Contains(shapePage))
						tabControl1.TabPages.Remove(shapePage);
				}
				else if (_parts is Template.Parts.EllipseAtl)
				{
					// Inserting at 1 and then 2 keeps the page order stroke, fill, shape, block
					// when pages return after a line or ellipse was shown.
					if (!tabControl1.TabPages.Contains(fillPage))
						tabControl1.TabPages.Insert(1, fillPage);
					if (tabControl1.TabPages.Contains(shapePage))
						tabControl1.TabPages.Remove(shapePage);
				}
				else
				{
					// Any other figure shows all four pages.
					if (!tabControl1.TabPages.Contains(fillPage))
						tabControl1.TabPages.Insert(1, fillPage);
					if (!tabControl1.TabPages.Contains(shapePage))
						tabControl1.TabPages.Insert(2, shapePage);
				}

				// Edit関係
				for (int i = 0; i < tabControl1.TabPages.Count - 1; i++)
					tabControl1.TabPages[i].Enabled = _parts.Editables != Editables.None;

				// Reached for every figure except lines, polylines and beziers, ellipses and arcs
				// included. For example, a width of 40 caps the horizontal mm box at 20.
				if ((!(_parts is Template.Parts.LineAtl))
					&& (!(_parts is Template.Parts.PolyLineAtl))
					&& (!(_parts is Template.Parts.PolyBezierAtl)))
				{
					// The mm corner radius cannot exceed half the width or height. The call below
					// then fills the mm boxes from the current ratios. Its null sender means
					// SetRectangleValue writes nothing.
					horizontallyNumericUpDown.Maximum = Convert.ToDecimal(_parts.Bounds.Width) / 2;
					verticallyNumericUpDown.Maximum = Convert.ToDecimal(_parts.Bounds.Height) / 2;
					shapeRectangle_ValueChanged(null, null);
				}

				// In the Lite product the panels and shape groups are read-only, though their
				// values are still loaded.
				if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
				{
					_strokePanel.Enabled = false;
					_fillPanel.Enabled = false;
					_blockPanel.Enabled = false;
					groupBox1.Enabled = false;
					groupBox2.Enabled = false;
					groupBox3.Enabled = false;
					groupBox4.Enabled = false;
				}
			}

			// Re-selects the text of the focused up-down after the values are reloaded.
			figureNumericUpDowns_Enter(ActiveControl, null);

			// Cleared last, so every control event raised during the load has already seen true.
			this._initializing = false;
		}

		/// <summary>
		/// Replaces only the stroke and fill panels; the block panel is kept. The new fill panel
		/// needs its Changed handler attached again.
		/// </summary>
		public void SetDefault()
		{
			Color[] colors = PropertyManager.System_Drawing_Color_Array;

			// SetDefault does not call Initialize on the new panels. They show figure values only
			// after the next InitializeProperty.
			this._strokePanel.Dispose();
			this._strokePanel = new StrokePanel(colors);
			strokePage.Controls.Add(this._strokePanel);
			this._strokePanel.Dock = DockStyle.Fill;
			this._strokePanel.BackColor = PropertyManager.PanelBackColor;

			this._fillPanel.Dispose();
			this._fillPanel = new FillPanel(colors);
			this._fillPanel.Changed += new EventHandler(_fillPanel_Changed);
			fillPage.Controls.Add(this._fillPanel);
			this._fillPanel.Dock = DockStyle.Fill;
			this._fillPanel.BackColor = PropertyManager.PanelBackColor;
		}

		#region Box
		#region FillPanel

		/// <summary>
		/// Copies the panel's whole Fill into the figure. Unlike the shape handlers, this one does
		/// not check _initializing.
		/// </summary>
		private void _fillPanel_Changed(object sender, EventArgs e)
		{
			_parts.Fill = this._fillPanel.Fill;
		}

		#endregion

		#region Shape
		#region Common

		/// <summary>
		/// 指定に見合った数値をnumericにセットする
		/// </summary>
		/// <param name="numeric">数値をセットしたいnumeric</param>
		/// <param name="value">セットしたい数値</param>
		private void SetValueWithSafetyRange(NumericUpDown numeric, double value)
		{
			// NaNの場合は最小値
			if (double.IsNaN(value))
			{
				// After the minimum is set, value becomes 0 and the checks continue. If 0 lies in
				// range, the Text written at the end replaces the minimum with 0.
				numeric.Value = numeric.Minimum;
				value = 0;
			}

			// numericの最大値を超える数値はとりあえず最大値にしておく
			if (Convert.ToDecimal(value) > numeric.Maximum)
			{
				// For example, 72.5 with a maximum of 50 puts 50 in the box.
				numeric.Value = numeric.Maximum;
				return;
			}

			// numericの最小値を超える数値はとりあえず最小値にしておく
			if (Convert.ToDecimal(value) < numeric.Minimum)
			{
				numeric.Value = numeric.Minimum;
				return;
			}

			// An in-range value goes in through Text, formatted by double.ToString.
			numeric.Text = value.ToString();
		}

		#endregion

		#region Factory

		/// <summary>
		/// Sets whether the stroke panel shows its quadrangle option, then shows the group box for
		/// the figure type. A type that matches no branch, such as an ellipse, leaves the shape
		/// panel as it was.
		/// </summary>
		private void InitializeShapePage()
		{
			// 線と塗り→四角形に変更に伴いこれらのパーツは四角形にしない


			// これらのパーツ（ねじ）は四角形にしない
			// LineAtl
			bool notLine = !(_parts is Template.Parts.LineAtl);
			// Each nested call overrides the one before, so the final setting is false for line,
			// arc and ellipse figures and true for all others.
			this._strokePanel.QuadrangleCtrl(notLine);

			if (notLine)
			{
				// ArcAtl
				bool notArc = !(_parts is Template.Parts.ArcAtl);
				this._strokePanel.QuadrangleCtrl(notArc);

				if (notArc)
				{
					// EllipseAtl
					bool notEllipse = !(_parts is Template.Parts.EllipseAtl);
					this._strokePanel.QuadrangleCtrl(notEllipse);
				}

			}

			if (_parts is Template.Parts.RectangleAtl)
			{
				// The checks use 'is', so a subclass of one of these types takes the first branch
				// it matches.
				this.InitializeShapeRectangle();
			}
			else if (_parts is Template.Parts.PolygonAtl)
			{
				this.InitializeShapePolygon();
			}
			else if (_parts is Template.Parts.ArcAtl)
			{
				this.InitializeShapeArc();
			}
			else if ((_parts is Template.Parts.PolyLineAtl) || (_parts is Template.Parts.PolyBezierAtl))
			{
				this.InitializeShapePolyLine();
			}
		}

		#region Rectangle

		private void InitializeShapeRectangle()
		{
			// The shape page shows exactly one group box. It is swapped in only when it is not
			// already present, and the constructor empties the panel until a figure is loaded.
			if (!this.shapePageMainPanel.Contains(this.groupBox1))
			{
				this.shapePageMainPanel.Controls.Clear();
				this.shapePageMainPanel.Controls.Add(this.groupBox1);
				this.groupBox1.Location = new System.Drawing.Point(3, 3);
			}

			// Rectangles end up true here, which is the same result the nested calls above give.
			this._strokePanel.QuadrangleCtrl(true);

			// Never null here, because InitializeShapePage picked this branch by type.
			Template.Parts.RectangleAtl rectangleParts = _parts as Template.Parts.RectangleAtl;

			// A changed Value raises shapeRectangle_ValueChanged, which refreshes the mm boxes.
			// SetRectangleValue then returns early because _initializing is set.
			this.SetValueWithSafetyRange(this.shapeRadiusX, rectangleParts.RadiusX);
			this.SetValueWithSafetyRange(this.shapeRadiusY, rectangleParts.RadiusY);
		}

		#endregion

		#region Polygon

		private void InitializeShapePolygon()
		{
			if (!this.shapePageMainPanel.Contains(this.groupBox2))
			{
				this.shapePageMainPanel.Controls.Clear();
				this.shapePageMainPanel.Controls.Add(this.groupBox2);
				this.groupBox2.Location = new System.Drawing.Point(3, 3);
			}

			Template.Parts.PolygonAtl _polygonParts = _parts as Template.Parts.PolygonAtl;

			// Setting Checked raises shapePolygon_Changed, which returns at once during the load.
			this.shapePolygon.Checked = _polygonParts.Shape == PolygonShape.Polygon;
			this.shapeStar.Checked = _polygonParts.Shape == PolygonShape.Star;
			// The values go in through Text, so they are shown as the figure holds them and are
			// not clamped here.
			this.shapeNumber.Text = Convert.ToDecimal(_polygonParts.Corner).ToString();
			this.shapeRatio.Text = Convert.ToDecimal(_polygonParts.Ratio).ToString();
			this.shapeRatio.Enabled = this.shapeStar.Checked;
		}

		#endregion

		#region Arc

		private void InitializeShapeArc()
		{
			if (!this.shapePageMainPanel.Contains(this.groupBox3))
			{
				this.shapePageMainPanel.Controls.Clear();
				this.shapePageMainPanel.Controls.Add(this.groupBox3);
				this.groupBox3.Location = new System.Drawing.Point(3, 3);
			}

			Template.Parts.ArcAtl _arcParts = _parts as Template.Parts.ArcAtl;

			this.shapeArc.Checked = _arcParts.Shape == ArcShape.Arc;
			this.shapePie.Checked = _arcParts.Shape == ArcShape.Pie;
			this.shapeChord.Checked = _arcParts.Shape == ArcShape.Chord;
			// The designer limits both angle boxes to 0 through 360. For example, a stored start
			// angle of 0 is shown as 90.
			this.shapeStartAngle.Text = Convert.ToDecimal(ConvertAngleOrg(_arcParts.StartAngle, true)).ToString();
			this.shapeEndAngle.Text = Convert.ToDecimal(ConvertAngleOrg(_arcParts.EndAngle, true)).ToString();
			this.shapeClockwise.Checked = _arcParts.IsClockwise;
		}

		#endregion

		#region PolyLine

		private void InitializeShapePolyLine()
		{
			if (!this.shapePageMainPanel.Contains(this.groupBox4))
			{
				this.shapePageMainPanel.Controls.Clear();
				this.shapePageMainPanel.Controls.Add(this.groupBox4);
				this.groupBox4.Location = new System.Drawing.Point(3, 3);
			}

			// Raises shapeClosed_CheckedChanged when the state changes, and that handler returns
			// early during the load.
			this.shapeClosed.Checked = _parts.Closed;
			// A closed bezier that allows full editing cannot be reopened from here.
			if ((_parts is Template.Parts.PolyBezierAtl) && (_parts.Editables == PartsEditables.All))
			{
				this.shapeClosed.Enabled = false;
			}
			else
			{
				this.shapeClosed.Enabled = true;
			}
		}

		#endregion
		#endregion
		#region DataChanged

		/// <summary>
		/// Rectangle形状の値 Eventの制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void shapeRectangle_ValueChanged(object sender, EventArgs e)
		{
			// numericUpDown値が変わった時にmm値、numericUpDown値が再度変わるので制御する

			// mm値が変化
			RectangleMmValueEvent(false);

			// 入力されたmm値から比率を算出
			RacioCalc();

			// Runs while the mm handlers are still detached. Otherwise writing the mm text in
			// RacioCalc would fire SharpRectangle_mmValueChanged, which writes the percent boxes
			// and loops back here.
			this.SetRectangleValue(sender);

			// mm値が変化
			RectangleMmValueEvent(true);
		}
		#endregion
		#region TextBox Text
		private void figureNumericUpDowns_Enter(object sender, EventArgs e)
		{
			// RadiusX
			if (sender == shapeRadiusX)
				shapeRadiusX.Select(0, shapeRadiusX.Text.Length);
			else if (sender == shapeRadiusY)
				// RadiusY
				shapeRadiusY.Select(0, shapeRadiusY.Text.Length);

			// Horsc
			if (sender == horizontallyNumericUpDown)
				horizontallyNumericUpDown.Select(0, horizontallyNumericUpDown.Text.Length);
			else if (sender == verticallyNumericUpDown)
				// Versc
				verticallyNumericUpDown.Select(0, verticallyNumericUpDown.Text.Length);

			// shapeNumber
			if (sender == shapeNumber)
				shapeNumber.Select(0, shapeNumber.Text.Length);

			// shapeRatio
			if (sender == shapeRatio)
				shapeRatio.Select(0, shapeRatio.Text.Length);

			// shapeStartAngle
			if (sender == shapeStartAngle)
				shapeStartAngle.Select(0, shapeStartAngle.Text.Length);
			// A null sender, or any control other than these eight up-downs, selects nothing.
			if (sender == shapeEndAngle)
				shapeEndAngle.Select(0, shapeEndAngle.Text.Length);
		}
		#endregion
		#region Ime On/Off
		/// <summary>
		/// Imeの動作制御
		/// </summary>
		private void SetImeMode()
		{
			// 値
			shapeRadiusX.ImeMode = ImeMode.Alpha;
			shapeRadiusY.ImeMode = ImeMode.Alpha;

			// mm
			horizontallyNumericUpDown.ImeMode = ImeMode.Alpha;
			verticallyNumericUpDown.ImeMode = ImeMode.Alpha;

			// ImeMode.Alpha limits these boxes to single-byte alphanumeric input, whatever the
			// active IME is.
			shapeNumber.ImeMode = ImeMode.Alpha;
			shapeRatio.ImeMode = ImeMode.Alpha;
			shapeStartAngle.ImeMode = ImeMode.Alpha;
			shapeEndAngle.ImeMode = ImeMode.Alpha;
		}
		#endregion
		#region mm value event 制御
		/// <summary>
		/// mm値が変化した時のEvent制御
		/// </summary>
		/// <param name="set">true:set false:remove</param>
		private void RectangleMmValueEvent(bool set)
		{
			// Removing with a new delegate detaches an equal one. Each false call must be paired
			// with a true call, or the handler ends up attached twice or left off.
			if (set)
			{
				this.verticallyNumericUpDown.ValueChanged += new System.EventHandler(this.SharpRectangle_mmValueChanged);
				this.horizontallyNumericUpDown.ValueChanged += new System.EventHandler(this.SharpRectangle_mmValueChanged);
			}
			else
			{
				this.verticallyNumericUpDown.ValueChanged -= new System.EventHandler(this.SharpRectangle_mmValueChanged);
				this.horizontallyNumericUpDown.ValueChanged -= new System.EventHandler(this.SharpRectangle_mmValueChanged);
			}

		}
		#endregion
		#region Racio
		/// <summary>
		/// Derives each mm box as half the bound times the percent. For example, width 40 at 50%
		/// gives 20 * 50 / 100 = 10 mm. Results are clamped to the box range, and if the conversion
		/// fails the box keeps its old text.
		/// </summary>
		private void RacioCalc()
		{
			double _shapePartsWidth = this._parts.Bounds.Width / 2 * Convert.ToDouble(this.shapeRadiusX.Value) / 100;
			double _shapePartsHeight = this._parts.Bounds.Height / 2 * Convert.ToDouble(this.shapeRadiusY.Value) / 100;

			try
			{
				// Convert.ToDecimal throws for NaN, infinity or an out-of-range double. When that
				// happens on the first box, the second box is skipped as well.
				horizontallyNumericUpDown.Text = NumericAdjustValue(horizontallyNumericUpDown, Convert.ToDecimal(_shapePartsWidth)).ToString();
				verticallyNumericUpDown.Text = NumericAdjustValue(verticallyNumericUpDown, Convert.ToDecimal(_shapePartsHeight)).ToString();
			}
			catch
			{
				System.Console.WriteLine("numericValue over !!!");
			}
		}
		#endregion

		#region SetData

		private void SetRectangleValue(object sender)
		{
			// Only a change from one of the two ratio boxes is written, so a call with a null or
			// mm sender leaves the figure unchanged.
			if (this._initializing)
			{
				return;
			}

			Template.Parts.RectangleAtl _rectangleParts = _parts as Template.Parts.RectangleAtl;

			if (_rectangleParts != null)
			{
				if (sender == shapeRadiusX)
				{
					// The percent is stored in the figure as it is, and no mm value is written.
					_rectangleParts.RadiusX = Convert.ToDouble(shapeRadiusX.Value);
				}
				else if (sender == shapeRadiusY)
				{
					_rectangleParts.RadiusY = Convert.ToDouble(shapeRadiusY.Value);
				}
			}

		}

		/// <summary>
		/// Handles the two shape radio buttons and the corner and ratio boxes, telling them apart
		/// by sender.
		/// </summary>
		private void shapePolygon_Changed(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			Template.Parts.PolygonAtl _polygonParts = _parts as Template.Parts.PolygonAtl;

			if (_polygonParts != null)
			{
				if (sender == this.shapePolygon || sender == this.shapeStar)
				{
					// Both radio buttons raise CheckedChanged when the choice moves, so only the
					// one that became checked writes the shape. The ratio applies to stars only.
					if (sender == this.shapePolygon && this.shapePolygon.Checked)
					{
						_polygonParts.Shape = PolygonShape.Polygon;
					}
					else if (sender == this.shapeStar && this.shapeStar.Checked)
					{
						_polygonParts.Shape = PolygonShape.Star;
					}

					this.shapeRatio.Enabled = this.shapeStar.Checked;
				}
				else if (sender == this.shapeNumber || sender == this.shapeRatio)
				{
					if (sender == this.shapeNumber)
					{
						// The up-down range is set from ConfigSettings, so the integer conversion
						// gets values inside the configured corner range.
						_polygonParts.Corner = Convert.ToInt32(shapeNumber.Value);
					}
					else if ((sender == this.shapeRatio))
					{
						// The ratio is stored as the percent shown in the box.
						_polygonParts.Ratio = Convert.ToDouble(shapeRatio.Value);
					}
				}
			}
		}

		/// <summary>
		/// Handles all three arc shape radio buttons, which the designer wires to this one method.
		/// </summary>
		private void shapeArc_CheckedChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			Template.Parts.ArcAtl _arcParts = _parts as Template.Parts.ArcAtl;

			if (_arcParts != null)
			{
				// Same rule as for the polygon buttons: the button being unchecked writes nothing.
				if (sender == this.shapeArc && this.shapeArc.Checked)
				{
					_arcParts.Shape = ArcShape.Arc;
				}
				else if (sender == this.shapePie && this.shapePie.Checked)
				{
					_arcParts.Shape = ArcShape.Pie;
				}
				else if (sender == this.shapeChord && this.shapeChord.Checked)
				{
					_arcParts.Shape = ArcShape.Chord;
				}
			}
		}

		/// <summary>
		/// Turns the shown angle back into the stored angle. For example, a shown 0 is stored as
		/// 270 and a shown 90 as 0.
		/// </summary>
		private void shapeAngle_Changed(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			Template.Parts.ArcAtl _arcParts = _parts as Template.Parts.ArcAtl;
			if (_arcParts != null)
			{
				if (sender == shapeStartAngle)
				{
					// Only the angle whose box changed is written, and the other keeps its stored
					// value.
					_arcParts.StartAngle = ConvertAngleOrg(Convert.ToDouble(shapeStartAngle.Value), false);
				}
				else if (sender == shapeEndAngle)
				{
					_arcParts.EndAngle = ConvertAngleOrg(Convert.ToDouble(shapeEndAngle.Value), false);
				}
			}
		}

		/// <summary>
		/// Writes the check state straight into the arc figure. Other figure types are skipped by
		/// the null check.
		/// </summary>
		private void shapeClockwise_CheckedChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			Template.Parts.ArcAtl _arcParts = _parts as Template.Parts.ArcAtl;

			if (_arcParts != null)
			{
				_arcParts.IsClockwise = shapeClockwise.Checked;
			}
		}

		private void shapeClosed_CheckedChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}
			// Assumes a figure is loaded; the handler is reached only through the closed check
			// box.
			_parts.Closed = this.shapeClosed.Checked;
		}



		#endregion

		#region Others

		/// <summary>
		/// Converts between the stored angle and the angle shown in the up-downs, where the shown
		/// angle counts from twelve o'clock. With to12oclock true, 270 is shown as 0 and 0 as 90.
		/// With it false, shown 90 becomes 360, which wraps to 0. NaN always gives 0.
		/// </summary>
		private double ConvertAngleOrg(double angle, bool to12oclock)
		{
			// The NaN check comes first, so a missing angle shows as 0 and never reaches the
			// arithmetic.
			if (double.IsNaN(angle))
			{
				return 0;
			}

			double result = angle;

			if (to12oclock)
			{
				result -= 270.0;

				if (result < 0)
				{
					result += 360.0;
				}
			}
			else
			{
				// A single wrap of 360 keeps the result between 0 and 360 for inputs inside that
				// range. For example, a shown 360 becomes 630 and then 270.
				result += 270.0;

				if (result >= 360)
				{
					result -= 360.0;
				}
			}
			return result;
		}

		/// <summary>
		/// mm値入力時のEvent
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SharpRectangle_mmValueChanged(object sender, EventArgs e)
		{
			// Turns mm back into a percent of half the bound, for example 10 mm with a width of 40
			// gives 10 / 20 * 100 = 50%. With a zero width the rate is infinite or NaN, the
			// conversion throws, the catch swallows it and the percent boxes stay unchanged.
			try
			{
				// mmに変換
				double halfWidth = this._parts.Bounds.Width / 2;
				double halfHeight = this._parts.Bounds.Height / 2;

				double mmWidth = (double)horizontallyNumericUpDown.Value;
				double mmHeight = (double)verticallyNumericUpDown.Value;

				// centecに数値
				var widthRate = mmWidth / halfWidth * 100;
				var heightRate = mmHeight / halfHeight * 100;

				// numericUpDown値を変換
				shapeRadiusX.Value = NumericAdjustValue(shapeRadiusX, Convert.ToDecimal(widthRate));
				// Setting the percent boxes raises shapeRectangle_ValueChanged. That detaches this
				// handler, derives the mm values again from the clamped percent and writes the
				// figure's radius.
				shapeRadiusY.Value = NumericAdjustValue(shapeRadiusY, Convert.ToDecimal(heightRate));
			}
			catch
			{ }
		}

		/// <summary>
		/// Clamps into the control's range, for example 120 becomes 100 when the maximum is 100.
		/// </summary>
		private Decimal NumericAdjustValue(NumericUpDown numeric, Decimal value)
		{
			// Returns the value unchanged when it is already in range. Both ends of the range
			// count as inside it.
			Decimal result;

			if (value > numeric.Maximum)
			{
				result = numeric.Maximum;
			}
			else if (value < numeric.Minimum)
			{
				result = numeric.Minimum;
			}
			else
			{
				result = value;
			}

			return result;
		}

		#endregion

		#endregion

		#endregion

		#region Boxの有効無効化
		internal void TargetGroupEnable(bool state)
		{
			// Passes the flag straight to the block panel and changes nothing in the other tabs.
			this._blockPanel.TagretGroupEnable(state);
		}
		#endregion

		#region コードと異なるのであまり編集しない
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer's component container before the base dispose.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage strokePage;
		private System.Windows.Forms.TabPage fillPage;
		private System.Windows.Forms.TabPage blockPage;
		private System.Windows.Forms.TabPage shapePage;
		private System.Windows.Forms.CheckBox shapeClosed;
		private System.Windows.Forms.RadioButton shapeArc;
		private System.Windows.Forms.RadioButton shapeChord;
		private System.Windows.Forms.RadioButton shapePie;
		private System.Windows.Forms.NumericUpDown shapeRadiusY;
		private System.Windows.Forms.NumericUpDown shapeRadiusX;
		private System.Windows.Forms.NumericUpDown shapeRatio;
		private System.Windows.Forms.NumericUpDown shapeNumber;
		private System.Windows.Forms.RadioButton shapePolygon;
		private System.Windows.Forms.RadioButton shapeStar;
		private System.Windows.Forms.NumericUpDown shapeEndAngle;
		private System.Windows.Forms.NumericUpDown shapeStartAngle;
		private System.Windows.Forms.CheckBox shapeClockwise;
		/// <summary>
		/// The four group boxes hold the rectangle, polygon, arc and polyline options. The
		/// Initialize methods keep at most one of them in shapePageMainPanel at any time.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.NumericUpDown verticallyNumericUpDown;
		private System.Windows.Forms.NumericUpDown horizontallyNumericUpDown;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel shapePageMainPanel;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.shapeClosed = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			this.shapeArc = new System.Windows.Forms.RadioButton();
			this.shapePie = new System.Windows.Forms.RadioButton();
			this.shapeChord = new System.Windows.Forms.RadioButton();
			this.shapeClockwise = new System.Windows.Forms.CheckBox();
			this.shapeEndAngle = new System.Windows.Forms.NumericUpDown();
			this.shapeStartAngle = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.verticallyNumericUpDown = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
			this.horizontallyNumericUpDown = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label horizontallyValueLabel = new System.Windows.Forms.Label();
			this.shapeRadiusY = new System.Windows.Forms.NumericUpDown();
			this.shapeRadiusX = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
			this.shapePolygon = new System.Windows.Forms.RadioButton();
			this.shapeStar = new System.Windows.Forms.RadioButton();
			this.shapeRatio = new System.Windows.Forms.NumericUpDown();
			this.shapeNumber = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.fillPage = new System.Windows.Forms.TabPage();
			this.shapePage = new System.Windows.Forms.TabPage();
			this.shapePageMainPanel = new System.Windows.Forms.Panel();
			this.blockPage = new System.Windows.Forms.TabPage();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeEndAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeStartAngle)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.verticallyNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.horizontallyNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeRadiusY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeRadiusX)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeRatio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeNumber)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.shapePage.SuspendLayout();
			this.shapePageMainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.shapeClosed);
			this.groupBox4.Location = new System.Drawing.Point(3, 282);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(256, 39);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "オプション";
			// 
			// shapeClosed
			// 
			this.shapeClosed.AutoSize = true;
			this.shapeClosed.Location = new System.Drawing.Point(9, 18);
			this.shapeClosed.Name = "shapeClosed";
			this.shapeClosed.Size = new System.Drawing.Size(106, 16);
			this.shapeClosed.TabIndex = 0;
			this.shapeClosed.Text = "閉じた形状にする";
			this.shapeClosed.UseVisualStyleBackColor = true;
			this.shapeClosed.CheckedChanged += new System.EventHandler(this.shapeClosed_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.panel2);
			this.groupBox3.Controls.Add(this.shapeClockwise);
			this.groupBox3.Controls.Add(this.shapeEndAngle);
			this.groupBox3.Controls.Add(this.shapeStartAngle);
			this.groupBox3.Controls.Add(label12);
			this.groupBox3.Controls.Add(label13);
			this.groupBox3.Controls.Add(label10);
			this.groupBox3.Controls.Add(label11);
			this.groupBox3.Location = new System.Drawing.Point(3, 168);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(256, 108);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "円弧";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(label9);
			this.panel2.Controls.Add(this.shapeArc);
			this.panel2.Controls.Add(this.shapePie);
			this.panel2.Controls.Add(this.shapeChord);
			this.panel2.Location = new System.Drawing.Point(6, 18);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(226, 18);
			this.panel2.TabIndex = 4;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(0, 2);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(29, 12);
			label5.TabIndex = 0;
			label5.Text = "形状";
			// 
			// shapeArc
			// 
			this.shapeArc.AutoSize = true;
			this.shapeArc.Location = new System.Drawing.Point(65, 0);
			this.shapeArc.Name = "shapeArc";
			this.shapeArc.Size = new System.Drawing.Size(47, 16);
			this.shapeArc.TabIndex = 1;
			this.shapeArc.TabStop = true;
			this.shapeArc.Text = "円弧";
			this.shapeArc.UseVisualStyleBackColor = true;
			this.shapeArc.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
			// 
			// shapePie
			// 
			this.shapePie.AutoSize = true;
			this.shapePie.Location = new System.Drawing.Point(118, 0);
			this.shapePie.Name = "shapePie";
			this.shapePie.Size = new System.Drawing.Size(47, 16);
			this.shapePie.TabIndex = 2;
			this.shapePie.TabStop = true;
			this.shapePie.Text = "扇形";
			this.shapePie.UseVisualStyleBackColor = true;
			this.shapePie.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
			// 
			// shapeChord
			// 
			this.shapeChord.AutoSize = true;
			this.shapeChord.Location = new System.Drawing.Point(171, 0);
			this.shapeChord.Name = "shapeChord";
			this.shapeChord.Size = new System.Drawing.Size(47, 16);
			this.shapeChord.TabIndex = 3;
			this.shapeChord.TabStop = true;
			this.shapeChord.Text = "弓形";
			this.shapeChord.UseVisualStyleBackColor = true;
			this.shapeChord.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
			// 
			// shapeClockwise
			// 
			this.shapeClockwise.AutoSize = true;
			this.shapeClockwise.Location = new System.Drawing.Point(9, 87);
			this.shapeClockwise.Name = "shapeClockwise";
			this.shapeClockwise.Size = new System.Drawing.Size(153, 16);
			this.shapeClockwise.TabIndex = 10;
			this.shapeClockwise.Text = "回転方向を時計回りにする";
			this.shapeClockwise.UseVisualStyleBackColor = true;
			this.shapeClockwise.CheckedChanged += new System.EventHandler(this.shapeClockwise_CheckedChanged);
			// 
			// shapeEndAngle
			// 
			this.shapeEndAngle.DecimalPlaces = 1;
			this.shapeEndAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.shapeEndAngle.Location = new System.Drawing.Point(92, 63);
			this.shapeEndAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
			this.shapeEndAngle.Name = "shapeEndAngle";
			this.shapeEndAngle.Size = new System.Drawing.Size(50, 19);
			this.shapeEndAngle.TabIndex = 8;
			this.shapeEndAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeEndAngle.ValueChanged += new System.EventHandler(this.shapeAngle_Changed);
			this.shapeEndAngle.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
			// 
			// shapeStartAngle
			// 
			this.shapeStartAngle.DecimalPlaces = 1;
			this.shapeStartAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.shapeStartAngle.Location = new System.Drawing.Point(92, 39);
			this.shapeStartAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
			this.shapeStartAngle.Name = "shapeStartAngle";
			this.shapeStartAngle.Size = new System.Drawing.Size(50, 19);
			this.shapeStartAngle.TabIndex = 5;
			this.shapeStartAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeStartAngle.ValueChanged += new System.EventHandler(this.shapeAngle_Changed);
			this.shapeStartAngle.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(6, 65);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(53, 12);
			label12.TabIndex = 7;
			label12.Text = "終了角度";
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(145, 69);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(17, 12);
			label13.TabIndex = 9;
			label13.Text = "度";
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(6, 41);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(53, 12);
			label10.TabIndex = 4;
			label10.Text = "開始角度";
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(145, 45);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(17, 12);
			label11.TabIndex = 6;
			label11.Text = "度";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.verticallyNumericUpDown);
			this.groupBox1.Controls.Add(label14);
			this.groupBox1.Controls.Add(this.horizontallyNumericUpDown);
			this.groupBox1.Controls.Add(horizontallyValueLabel);
			this.groupBox1.Controls.Add(this.shapeRadiusY);
			this.groupBox1.Controls.Add(this.shapeRadiusX);
			this.groupBox1.Controls.Add(label2);
			this.groupBox1.Controls.Add(label3);
			this.groupBox1.Controls.Add(label4);
			this.groupBox1.Controls.Add(label1);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 66);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "四角形";
			// 
			// verticallyNumericUpDown
			// 
			this.verticallyNumericUpDown.DecimalPlaces = 1;
			this.verticallyNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.verticallyNumericUpDown.Location = new System.Drawing.Point(162, 41);
			this.verticallyNumericUpDown.Name = "verticallyNumericUpDown";
			this.verticallyNumericUpDown.Size = new System.Drawing.Size(50, 19);
			this.verticallyNumericUpDown.TabIndex = 8;
			this.verticallyNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.verticallyNumericUpDown.ValueChanged += new System.EventHandler(this.SharpRectangle_mmValueChanged);
			this.verticallyNumericUpDown.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(214, 47);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(23, 12);
			label14.TabIndex = 9;
			label14.Text = "mm";
			// 
			// horizontallyNumericUpDown
			// 
			this.horizontallyNumericUpDown.DecimalPlaces = 1;
			this.horizontallyNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.horizontallyNumericUpDown.Location = new System.Drawing.Point(162, 17);
			this.horizontallyNumericUpDown.Name = "horizontallyNumericUpDown";
			this.horizontallyNumericUpDown.Size = new System.Drawing.Size(50, 19);
			this.horizontallyNumericUpDown.TabIndex = 3;
			this.horizontallyNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.horizontallyNumericUpDown.ValueChanged += new System.EventHandler(this.SharpRectangle_mmValueChanged);
			this.horizontallyNumericUpDown.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
			// 
			// horizontallyValueLabel
			// 
			horizontallyValueLabel.AutoSize = true;
			horizontallyValueLabel.Location = new System.Drawing.Point(214, 24);
			horizontallyValueLabel.Name = "horizontallyValueLabel";
			horizontallyValueLabel.Size = new System.Drawing.Size(23, 12);
			horizontallyValueLabel.TabIndex = 4;
			horizontallyValueLabel.Text = "mm";
			// 
			// shapeRadiusY
			// 
			this.shapeRadiusY.DecimalPlaces = 1;
			this.shapeRadiusY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.shapeRadiusY.Location = new System.Drawing.Point(92, 42);
			this.shapeRadiusY.Name = "shapeRadiusY";
			this.shapeRadiusY.Size = new System.Drawing.Size(50, 19);
			this.shapeRadiusY.TabIndex = 6;
			this.shapeRadiusY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeRadiusY.ValueChanged += new System.EventHandler(this.shapeRectangle_ValueChanged);
			this.shapeRadiusY.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
			// 
			// shapeRadiusX
			// 
			this.shapeRadiusX.DecimalPlaces = 1;
			this.shapeRadiusX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.shapeRadiusX.Location = new System.Drawing.Point(92, 17);
			this.shapeRadiusX.Name = "shapeRadiusX";
			this.shapeRadiusX.Size = new System.Drawing.Size(50, 19);
			this.shapeRadiusX.TabIndex = 1;
			this.shapeRadiusX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeRadiusX.ValueChanged += new System.EventHandler(this.shapeRectangle_ValueChanged);
			this.shapeRadiusX.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(6, 44);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(83, 12);
			label2.TabIndex = 5;
			label2.Text = "丸め比率(垂直)";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(145, 24);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(11, 12);
			label3.TabIndex = 2;
			label3.Text = "%";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(145, 48);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(11, 12);
			label4.TabIndex = 7;
			label4.Text = "%";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 19);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(83, 12);
			label1.TabIndex = 0;
			label1.Text = "丸め比率(水平)";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panel1);
			this.groupBox2.Controls.Add(this.shapeRatio);
			this.groupBox2.Controls.Add(this.shapeNumber);
			this.groupBox2.Controls.Add(label6);
			this.groupBox2.Controls.Add(label8);
			this.groupBox2.Controls.Add(label7);
			this.groupBox2.Location = new System.Drawing.Point(3, 75);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(256, 87);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "多角形";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(label5);
			this.panel1.Controls.Add(this.shapePolygon);
			this.panel1.Controls.Add(this.shapeStar);
			this.panel1.Location = new System.Drawing.Point(5, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(226, 18);
			this.panel1.TabIndex = 4;
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(0, 2);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(29, 12);
			label9.TabIndex = 0;
			label9.Text = "形状";
			// 
			// shapePolygon
			// 
			this.shapePolygon.AutoSize = true;
			this.shapePolygon.Location = new System.Drawing.Point(66, 1);
			this.shapePolygon.Name = "shapePolygon";
			this.shapePolygon.Size = new System.Drawing.Size(59, 16);
			this.shapePolygon.TabIndex = 1;
			this.shapePolygon.TabStop = true;
			this.shapePolygon.Text = "多角形";
			this.shapePolygon.UseVisualStyleBackColor = true;
			this.shapePolygon.CheckedChanged += new System.EventHandler(this.shapePolygon_Changed);
			// 
			// shapeStar
			// 
			this.shapeStar.AutoSize = true;
			this.shapeStar.Location = new System.Drawing.Point(142, 1);
			this.shapeStar.Name = "shapeStar";
			this.shapeStar.Size = new System.Drawing.Size(47, 16);
			this.shapeStar.TabIndex = 2;
			this.shapeStar.TabStop = true;
			this.shapeStar.Text = "星形";
			this.shapeStar.UseVisualStyleBackColor = true;
			this.shapeStar.CheckedChanged += new System.EventHandler(this.shapePolygon_Changed);
			// 
			// shapeRatio
			// 
			this.shapeRatio.DecimalPlaces = 1;
			this.shapeRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.shapeRatio.Location = new System.Drawing.Point(92, 63);
			this.shapeRatio.Name = "shapeRatio";
			this.shapeRatio.Size = new System.Drawing.Size(50, 19);
			this.shapeRatio.TabIndex = 6;
			this.shapeRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeRatio.Value = new decimal(new int[] {
            38,
            0,
            0,
            0});
			this.shapeRatio.ValueChanged += new System.EventHandler(this.shapePolygon_Changed);
			this.shapeRatio.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
			// 
			// shapeNumber
			// 
			this.shapeNumber.Location = new System.Drawing.Point(92, 39);
			this.shapeNumber.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.shapeNumber.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.shapeNumber.Name = "shapeNumber";
			this.shapeNumber.Size = new System.Drawing.Size(50, 19);
			this.shapeNumber.TabIndex = 4;
			this.shapeNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeNumber.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.shapeNumber.ValueChanged += new System.EventHandler(this.shapePolygon_Changed);
			this.shapeNumber.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(6, 41);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(29, 12);
			label6.TabIndex = 3;
			label6.Text = "角数";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(145, 69);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(11, 12);
			label8.TabIndex = 7;
			label8.Text = "%";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(6, 65);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(29, 12);
			label7.TabIndex = 5;
			label7.Text = "比率";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.strokePage);
			this.tabControl1.Controls.Add(this.fillPage);
			this.tabControl1.Controls.Add(this.shapePage);
			this.tabControl1.Controls.Add(this.blockPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(279, 475);
			this.tabControl1.TabIndex = 0;
			// 
			// strokePage
			// 
			this.strokePage.AutoScroll = true;
			this.strokePage.BackColor = System.Drawing.Color.Transparent;
			this.strokePage.Location = new System.Drawing.Point(4, 21);
			this.strokePage.Margin = new System.Windows.Forms.Padding(0);
			this.strokePage.Name = "strokePage";
			this.strokePage.Padding = new System.Windows.Forms.Padding(3);
			this.strokePage.Size = new System.Drawing.Size(271, 450);
			this.strokePage.TabIndex = 0;
			this.strokePage.Text = "線";
			// 
			// fillPage
			// 
			this.fillPage.AutoScroll = true;
			this.fillPage.BackColor = System.Drawing.Color.Transparent;
			this.fillPage.Location = new System.Drawing.Point(4, 21);
			this.fillPage.Margin = new System.Windows.Forms.Padding(0);
			this.fillPage.Name = "fillPage";
			this.fillPage.Padding = new System.Windows.Forms.Padding(3);
			this.fillPage.Size = new System.Drawing.Size(271, 450);
			this.fillPage.TabIndex = 1;
			this.fillPage.Text = "塗潰し";
			// 
			// shapePage
			// 
			this.shapePage.AutoScroll = true;
			this.shapePage.BackColor = System.Drawing.Color.Transparent;
			this.shapePage.Controls.Add(this.shapePageMainPanel);
			this.shapePage.Location = new System.Drawing.Point(4, 21);
			this.shapePage.Name = "shapePage";
			this.shapePage.Padding = new System.Windows.Forms.Padding(3);
			this.shapePage.Size = new System.Drawing.Size(271, 450);
			this.shapePage.TabIndex = 3;
			this.shapePage.Text = "形状";
			// 
			// shapePageMainPanel
			// 
			this.shapePageMainPanel.AutoScroll = true;
			this.shapePageMainPanel.BackColor = System.Drawing.Color.Transparent;
			this.shapePageMainPanel.Controls.Add(this.groupBox1);
			this.shapePageMainPanel.Controls.Add(this.groupBox4);
			this.shapePageMainPanel.Controls.Add(this.groupBox2);
			this.shapePageMainPanel.Controls.Add(this.groupBox3);
			this.shapePageMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.shapePageMainPanel.Location = new System.Drawing.Point(3, 3);
			this.shapePageMainPanel.Margin = new System.Windows.Forms.Padding(0);
			this.shapePageMainPanel.Name = "shapePageMainPanel";
			this.shapePageMainPanel.Padding = new System.Windows.Forms.Padding(3);
			this.shapePageMainPanel.Size = new System.Drawing.Size(265, 444);
			this.shapePageMainPanel.TabIndex = 4;
			// 
			// blockPage
			// 
			this.blockPage.AutoScroll = true;
			this.blockPage.BackColor = System.Drawing.Color.Transparent;
			this.blockPage.Location = new System.Drawing.Point(4, 21);
			this.blockPage.Margin = new System.Windows.Forms.Padding(0);
			this.blockPage.Name = "blockPage";
			this.blockPage.Padding = new System.Windows.Forms.Padding(3);
			this.blockPage.Size = new System.Drawing.Size(271, 450);
			this.blockPage.TabIndex = 2;
			this.blockPage.Text = "ブロック";
			// 
			// FigureProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl1);
			this.Name = "FigureProperty";
			this.Size = new System.Drawing.Size(279, 475);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeEndAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeStartAngle)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.verticallyNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.horizontallyNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeRadiusY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeRadiusX)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeRatio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeNumber)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.shapePage.ResumeLayout(false);
			this.shapePageMainPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
