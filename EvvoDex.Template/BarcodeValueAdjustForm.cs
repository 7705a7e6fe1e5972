using System;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// プリンターごとのバーコードの幅の補正値を設定する画面です。値は共通設定に保存します。
    /// </summary>
    public partial class BarcodeValueAdjustForm : Form
    {
        public BarcodeValueAdjustForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 設定するプリンター
        /// </summary>
        public string PrinterName { get; set; } = string.Empty;

        /// <summary>
        /// プリンターの DEVMODE
        /// </summary>
        public byte[] Dev { get; set; }

        private void BarcodeValueAdjustForm_Load(object sender, EventArgs e)
        {
            this.printerNameLabel.Text = this.PrinterName;
            // The adjuster queries below take no printer argument, so its printer is set first.
            BarcodePropertyAdjuster.PrinterName = this.PrinterName;

            bool adjustEnable = false;
            // If the query fails, the error is logged and adjustment stays disabled.
            try
            {
                adjustEnable = BarcodePropertyAdjuster.GetBarAdjustEnable();
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "BarcodeValueAdjustForm GetBarAdjustEnable() Error = " + ex.Message);
            }
            this.adjustNumericUpDown.Enabled = adjustEnable;
            this.highQualityCheckBox.Enabled = BarcodePropertyAdjuster.GetUseHighQualityPaperEnable();

            // With no common settings the controls keep their defaults.
            if (Program.ComSetting != null)
            {
                int adjust = Program.ComSetting.BarcodeAdjust;
                // Assigning a Value outside Minimum..Maximum throws, so the stored value is
                // clamped to the designer range of -10 to 10: 15 shows as 10, -12 as -10.
                adjust = Math.Max((int)this.adjustNumericUpDown.Minimum, Math.Min((int)this.adjustNumericUpDown.Maximum, adjust));
                this.adjustNumericUpDown.Value = adjust;
                this.highQualityCheckBox.Checked = Program.ComSetting.UseHighQualityPaper;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (Program.ComSetting != null)
            {
                Program.ComSetting.BarcodeAdjust = (int)this.adjustNumericUpDown.Value;
                Program.ComSetting.UseHighQualityPaper = this.highQualityCheckBox.Checked;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
