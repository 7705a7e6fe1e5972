using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template.Dialogs
{
    /// <summary>
    /// ガイドバーの位置を数値で指定するダイアログです。位置は出力単位（ミリメートル）です。
    /// </summary>
    public partial class GuideBarPosDialog : Form
    {
        private GuideBar _guideBar;
        private RectangleF _clientBounds = RectangleF.Empty;

        public GuideBarPosDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 位置を変えるガイドバーを取得、設定します。OK で閉じたとき、その Location が新しい位置になります。
        /// </summary>
        public GuideBar GuideBar
        {
            get { return _guideBar; }
            set { _guideBar = value; }
        }

        /// <summary>
        /// ビューに見えている範囲（出力単位）を取得、設定します。指定できる位置はこの範囲の中です。
        /// </summary>
        public RectangleF ClientBounds
        {
            get { return _clientBounds; }
            set { _clientBounds = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no guide bar, the controls keep their designer values.
            if (_guideBar == null)
            {
                return;
            }

            bool horizontal = _guideBar.Orientation == Orientation.Horizontal;
            this.labelOrientation.Text = horizontal ? "水平ガイド（上からの位置）" : "垂直ガイド（左からの位置）";

            decimal value = (decimal)(horizontal ? _guideBar.Location.Y : _guideBar.Location.X);
            // These limits apply only when ClientBounds is empty.
            decimal minimum = decimal.MinValue / 2;
            decimal maximum = decimal.MaxValue / 2;
            if (!_clientBounds.IsEmpty)
            {
                minimum = (decimal)(horizontal ? _clientBounds.Top : _clientBounds.Left);
                maximum = (decimal)(horizontal ? _clientBounds.Bottom : _clientBounds.Right);
            }
            // Widen the range to include the current position, so a guide outside the visible area
            // still loads and NumericUpDown does not reject the value. Example: Bottom 297.04 and
            // value 310.26 give a Maximum of 310.3.
            minimum = Math.Round(Math.Min(minimum, value), 1, MidpointRounding.AwayFromZero);
            maximum = Math.Round(Math.Max(maximum, value), 1, MidpointRounding.AwayFromZero);
            this.numericPosition.Minimum = minimum;
            this.numericPosition.Maximum = maximum;
            // Clamp so that Value always stays within Minimum and Maximum.
            this.numericPosition.Value = Math.Max(minimum, Math.Min(maximum, Math.Round(value, 1, MidpointRounding.AwayFromZero)));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (_guideBar != null)
            {
                float value = (float)this.numericPosition.Value;
                // PointF is a struct, so the copy is changed and then assigned back at the end.
                PointF location = _guideBar.Location;
                if (_guideBar.Orientation == Orientation.Horizontal)
                {
                    location.Y = value;
                }
                else
                {
                    location.X = value;
                }
                _guideBar.Location = location;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
