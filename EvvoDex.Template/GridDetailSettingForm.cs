using System;
using System.Windows.Forms;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template
{
    /// <summary>
    /// グリッドの詳細設定ダイアログです。表示・拘束・間隔（ミリメートル）・形・色を UserSettings に設定します。
    /// </summary>
    public partial class GridDetailSettingForm : Form
    {
        private EvvoDex.Core.Common.Color _gridColor;

        public GridDetailSettingForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UserSettings settings = UserSettings.Current;
            this.checkVisible.Checked = settings.GridVisible;
            this.checkSnap.Checked = settings.GridSnap;

            // Rounded to the control's one decimal place and clamped to its 0.1–100 range, because
            // NumericUpDown throws on an out-of-range Value. For example, 0.04 becomes 0.1 and 250
            // becomes 100.
            decimal interval = Math.Round((decimal)settings.GridInterval, 1, MidpointRounding.AwayFromZero);
            this.numericInterval.Value = Math.Max(this.numericInterval.Minimum, Math.Min(this.numericInterval.Maximum, interval));

            this.comboStyle.Items.Clear();
            foreach (GridStyles style in Enum.GetValues(typeof(GridStyles)))
            {
                this.comboStyle.Items.Add(style);
            }
            // If the stored style is not listed, nothing is selected and OK leaves GridStyle
            // unchanged.
            this.comboStyle.SelectedItem = settings.GridStyle;

            _gridColor = settings.GridColor;
            this.ShowColor();
        }

        private void ShowColor()
        {
            // Shown as opaque; the alpha in _gridColor is not changed.
            this.panelColor.BackColor = System.Drawing.Color.FromArgb(255, _gridColor.R, _gridColor.G, _gridColor.B);
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = System.Drawing.Color.FromArgb(255, _gridColor.R, _gridColor.G, _gridColor.B);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The stored alpha is kept, except that 0 becomes 255 so a picked colour is
                    // not fully transparent.
                    _gridColor = EvvoDex.Core.Common.Color.FromArgb(_gridColor.A == 0 ? (byte)255 : _gridColor.A,
                        dialog.Color.R, dialog.Color.G, dialog.Color.B);
                    this.ShowColor();
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            UserSettings settings = UserSettings.Current;
            settings.GridVisible = this.checkVisible.Checked;
            settings.GridSnap = this.checkSnap.Checked;
            settings.GridInterval = (double)this.numericInterval.Value;
            if (this.comboStyle.SelectedItem is GridStyles)
            {
                settings.GridStyle = (GridStyles)this.comboStyle.SelectedItem;
            }
            settings.GridColor = _gridColor;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
