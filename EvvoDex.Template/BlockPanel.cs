using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
	/// <summary>
	/// 部品の位置・サイズ・回転（ブロック）を設定するパネルです。
	/// </summary>
	public partial class BlockPanel : UserControl
	{
		/// <summary>位置とサイズを表示する単位</summary>
		private const UnitType _defaultUnit = UnitType.Millimeter;

		/// <summary>
		/// Set only while Initialize writes the part's values into the controls, so the
		/// ValueChanged and CheckedChanged handlers do not write them back into the part.
		/// </summary>
		private bool _initializing;
		private PartsBase _parts;
		private RectD _deskBounds = new RectD(0, 0, 100, 100);

		/// <summary>
		/// ツールマネージャー
		/// </summary>
		public ToolManager TManager;

		/// <summary>
		/// BlockPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BlockPanel()
		{
			InitializeComponent();

			// The lite check box is shown only by LiteFixedView.
			this.liteEditableCheckBox.Visible = false;
			SetImeMode();
		}

		/// <summary>
		/// 指定した大きさでは部品の大きさを変えられないかどうかを調べます。
		/// </summary>
		/// <param name="parts">調べる部品</param>
		/// <param name="size">幅または高さ</param>
		/// <returns>その方向に大きさがない（直線など）ときは true。</returns>
		public static bool IsNoResize(PartsBase parts, double size)
		{
			if (parts == null)
			{
				return true;
			}
			// A part without extent on one axis, such as a horizontal or vertical line, cannot be
			// stretched on that axis.
			return Math.Abs(size) < 1e-9;
		}

		/// <summary>
		/// 部品の値をコントロールに設定します。
		/// </summary>
		/// <param name="parts">編集する部品</param>
		/// <param name="deskBounds">部品を置ける範囲</param>
		public void Initialize(PartsBase parts, RectD deskBounds)
		{
			// Must be set before the first SetValue, or each SetValue would raise
			// bounds_ValueChanged and rewrite the part from half-updated bounds.
			_initializing = true;

			_parts = parts;
			_deskBounds = deskBounds;

			if (_parts != null)
			{
				RectD bounds = _parts.GetPartsBounds(_defaultUnit);
				SetValue(this.positionX, bounds.X);
				SetValue(this.positionY, bounds.Y);
				SetValue(this.sizeWidth, bounds.Width);
				SetValue(this.sizeHeight, bounds.Height);
				SetValue(this.rotationAngle, NormalizeAngle(_parts.RotationAngle));

				this.sizeWidth.Enabled = !IsNoResize(_parts, bounds.Width);
				this.sizeHeight.Enabled = !IsNoResize(_parts, bounds.Height);

				this.printableCheckBox.Checked = _parts.Printable;

				FieldText field = GetFieldText(_parts);
				// Only a FieldText inside a DataFrame has this setting; every other part shows the
				// box unchecked.
				this.liteEditableCheckBox.Checked = (field != null) && field.BLiteEditable;
			}

			_initializing = false;
		}

		/// <summary>
		/// 対象の設定（印刷するかどうか）を使用可能状態にします。
		/// </summary>
		/// <param name="state">使用可能にするなら true。</param>
		public void TagretGroupEnable(bool state)
		{
			this.targetGroupBox.Enabled = state;
		}

		/// <summary>
		/// 固定文字の部品で、ライト版での文字の編集を許可する設定を表示します。
		/// </summary>
		/// <param name="state">表示するなら true。</param>
		public void LiteFixedView(bool state)
		{
			this.liteEditableCheckBox.Visible = state;
		}

		private static FieldText GetFieldText(PartsBase parts)
		{
			DataFrame frame = parts as DataFrame;
			if (frame != null)
			{
				return frame.InternalParts as FieldText;
			}
			return null;
		}

		private static double NormalizeAngle(double angle)
		{
			// C# % keeps the sign of the dividend, so -90 % 360 is -90 and becomes 270 here; 450
			// gives 90. The result is always in [0, 360).
			double a = angle % 360.0;
			if (a < 0)
			{
				a += 360.0;
			}
			return a;
		}

		/// <summary>
		/// NumericUpDown の範囲に収めて値を設定します。
		/// </summary>
		private static void SetValue(NumericUpDown numeric, double value)
		{
			// Convert.ToDecimal throws on NaN or infinity, so those values show the control's
			// minimum instead.
			decimal d = (double.IsNaN(value) || double.IsInfinity(value)) ? numeric.Minimum : Convert.ToDecimal(value);
			PropertyManager.SetNumericValue(numeric, d);
		}

		private void bounds_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing || _parts == null)
			{
				return;
			}

			// Starts from the part's current bounds and replaces only the edited field, so the
			// other fields keep the part's values.
			RectD bounds = _parts.GetPartsBounds(_defaultUnit);
			if (sender == this.positionX)
			{
				bounds.X = Convert.ToDouble(this.positionX.Value);
			}
			else if (sender == this.positionY)
			{
				bounds.Y = Convert.ToDouble(this.positionY.Value);
			}
			else if (sender == this.sizeWidth)
			{
				bounds.Width = Convert.ToDouble(this.sizeWidth.Value);
			}
			else if (sender == this.sizeHeight)
			{
				bounds.Height = Convert.ToDouble(this.sizeHeight.Value);
			}
			_parts.SetPartsBounds(_defaultUnit, bounds);
		}

		private void rotationAngle_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing || _parts == null)
			{
				return;
			}

			_parts.RotationAngle = Convert.ToDouble(this.rotationAngle.Value);
		}

		private void target_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing || _parts == null)
			{
				return;
			}

			if (sender == this.printableCheckBox)
			{
				_parts.Printable = this.printableCheckBox.Checked;
			}
		}

		private void liteEditableCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing || _parts == null)
			{
				return;
			}

			FieldText field = GetFieldText(_parts);
			if (field != null)
			{
				field.BLiteEditable = this.liteEditableCheckBox.Checked;
			}
		}

		private void numeric_Enter(object sender, EventArgs e)
		{
			NumericUpDown numeric = sender as NumericUpDown;
			if (numeric != null)
			{
				// Selects the whole text on entry, so typing replaces the value instead of adding
				// to it.
				numeric.Select(0, numeric.Text.Length);
			}
		}

		/// <summary>
		/// IMEの制御を行います。
		/// </summary>
		private void SetImeMode()
		{
			this.positionX.ImeMode = ImeMode.Alpha;
			this.positionY.ImeMode = ImeMode.Alpha;
			this.sizeWidth.ImeMode = ImeMode.Alpha;
			this.sizeHeight.ImeMode = ImeMode.Alpha;
			this.rotationAngle.ImeMode = ImeMode.Alpha;
		}
	}
}
