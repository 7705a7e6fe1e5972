using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// 二次元コード（QRmaker）枠の設定ページです。上にセルの設定、下にコードの種類ごとの
    /// 設定（BarcodeAdPanel）を置きます。
    /// </summary>
    public partial class BarcodeAdSettingsPanel : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// Initialize がコントロールに値を設定している間 true。変更ハンドラはパーツに書き戻さない。
        /// </summary>
        private bool _initializing;

        private FieldBarcodeAd _parts;

        private BarcodeAdPanel _barcodeAdPanel;

        #endregion

        public BarcodeAdSettingsPanel()
        {
            InitializeComponent();

            this._barcodeAdPanel = new BarcodeAdPanel();
            this._barcodeAdPanel.Dock = DockStyle.Fill;
            this._barcodeAdPanel.BackColor = Color.Transparent;
            this.Controls.Add(this._barcodeAdPanel);
            // 先頭に置くと、上のセル設定の残りの領域に広がる。
            this._barcodeAdPanel.BringToFront();
        }

        #region メソッド

        /// <summary>
        /// パーツの設定をコントロールに設定し、種類ごとの設定ページを切り替えます。
        /// </summary>
        public void Initialize(FieldBarcodeAd parts)
        {
            this._initializing = true;

            this._parts = parts;

            this.autoSettingCheckBox.Checked = this._parts.AutoSetting;
            this.frameFit.Checked = this._parts.FrameSizeToCharaSize;
            this.setCellValues();
            // maskControls reads the check box, so it must run after Checked is set above.
            this.maskControls();

            this._barcodeAdPanel.Initialize(this._parts);

            this._initializing = false;
        }

        #endregion

        #region 外部からのイベント

        private void autoSettingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            this._parts.AutoSetting = this.autoSettingCheckBox.Checked;
            this._parts.UpdateDrawParam();

            // Redisplay is guarded so the ValueChanged events it causes do not convert the shown
            // values back into the part.
            this._initializing = true;
            this.setCellValues();
            this._initializing = false;
            this.maskControls();
        }

        private void numericUpDowns_ValueChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            if (sender == this.cellSize)
            {
                // セル サイズ（mm）を解像度 CellPitchRes のドット数にする。最小は 1 ドット。
                double dots = Convert.ToDouble(this.cellSize.Value) * this._parts.CellPitchRes / 25.4;
                // For example, 0.5 mm at a CellPitchRes of 600 gives 0.5 × 600 / 25.4 = 11.81,
                // stored as 12 dots.
                this._parts.CellPitchBase = (uint)Math.Max(1.0, Math.Round(dots, MidpointRounding.AwayFromZero));
            }
            else if (sender == this.cellAdjust)
            {
                this._parts.CellAdjustManual = Convert.ToInt16(this.cellAdjust.Value);
            }
            // The draw parameters are recomputed before redisplay, and the box then shows
            // CellAdjust, not the CellAdjustManual written above.
            this._parts.UpdateDrawParam();

            this._initializing = true;
            this.setCellValues();
            this._initializing = false;
        }

        private void frameFit_CheckedChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            this._parts.FrameSizeToCharaSize = this.frameFit.Checked;
        }

        #endregion

        #region 内部の処理

        /// <summary>
        /// セル サイズ（CellPitchBase を mm にしたもの）と今のセル補正を表示します。
        /// </summary>
        private void setCellValues()
        {
            double cellSizeMm = 0.0;
            if (this._parts.CellPitchRes > 0)
            {
                // This is the inverse of the conversion on input: 12 dots at 600 gives 0.508 mm,
                // so an entered 0.5 comes back shown as 0.51. A CellPitchRes of 0 shows 0 instead
                // of dividing by zero.
                cellSizeMm = (double)this._parts.CellPitchBase * 25.4 / this._parts.CellPitchRes;
            }
            BarcodePanelsCommon.SetValue(this.cellSize, cellSizeMm);
            BarcodePanelsCommon.SetValue(this.cellAdjust, (decimal)this._parts.CellAdjust);
        }

        /// <summary>
        /// セル補正は手動設定のときだけ変更できる。
        /// </summary>
        private void maskControls()
        {
            this.cellAdjust.Enabled = !this.autoSettingCheckBox.Checked;
        }

        #endregion
    }
}
