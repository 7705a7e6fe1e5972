using System;
using System.Globalization;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
	/// <summary>
	/// 入力中の数値をその場で値に反映する NumericUpDown です。
	/// </summary>
	/// <remarks>
	/// The plain NumericUpDown takes typed text only when the focus leaves or Enter is pressed.
	/// Here each keystroke that leaves a whole number within Minimum..Maximum becomes Value at
	/// once, so ValueChanged follows the keyboard (the colour dialog repaints its preview while
	/// the user types). Text that is empty, partial ("-") or out of range is left for the user to
	/// finish; the base class checks it as before when the box loses the focus.
	/// </remarks>
	public class NumericUpDownEx : NumericUpDown
	{
		/// <summary>
		/// 入力テキストが変更された時の処理
		/// </summary>
		/// <param name="source">イベントの呼び出し元</param>
		/// <param name="e">イベント引数のインスタンス</param>
		protected override void OnTextBoxTextChanged(object source, EventArgs e)
		{
			base.OnTextBoxTextChanged(source, e);

			decimal value;
			// Only the digits the user typed are taken; text written by UpdateEditText already
			// equals Value, so assigning it again changes nothing.
			if (decimal.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value)
				&& value >= Minimum && value <= Maximum && value != Value)
			{
				Value = value;
			}
		}

		/// <summary>
		/// 子コントロールの配置
		/// </summary>
		/// <param name="e">イベント引数のインスタンス</param>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);

			// Mono lays the edit box out over the whole width, under the spin buttons, so
			// right-aligned digits are hidden behind them. The box is cut back to the buttons'
			// left edge; where the two do not overlap (as on Windows) nothing changes.
			TextBox edit = null;
			Control buttons = null;
			foreach (Control c in Controls)
			{
				if (c is TextBox)
				{
					edit = (TextBox)c;
				}
				else
				{
					buttons = c;
				}
			}
			if (edit != null && buttons != null && edit.Left < buttons.Left && edit.Right > buttons.Left)
			{
				edit.Width = buttons.Left - edit.Left;
			}
		}
	}
}
