using System;
using System.Windows.Forms;

namespace EvvoDex.Template.EnvironmentSettings
{
    /// <summary>
    /// 環境設定ダイアログです。プログラムが読むユーザー設定（UserSettings）を編集します。
    /// OK で設定に書き込んで保存し、キャンセルでは何も変えません。
    /// グリッドとガイドはそれぞれの詳細設定ダイアログで設定します。
    /// </summary>
    public partial class EnvironmentSettingsDialog : Form
    {
        /// <summary>
        /// 1 KB のバイト数
        /// </summary>
        private const int KiloByte = 1024;

        /// <summary>
        /// 編集する設定
        /// </summary>
        private readonly UserSettings _settings;

        /// <summary>
        /// 表示した時の上限サイズ（KB）。変えていなければバイト単位の値をそのまま残します。
        /// </summary>
        private decimal _initialUpperKB;

        /// <summary>
        /// 表示した時の下限サイズ（KB）
        /// </summary>
        private decimal _initialLowerKB;

        /// <summary>
        /// 環境設定ダイアログを開き、OK なら設定を反映して保存します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <returns>OK で閉じたとき true</returns>
        public static bool Execute(IWin32Window owner)
        {
            using (EnvironmentSettingsDialog dialog = new EnvironmentSettingsDialog())
            {
                // Settings are written only by the OK handler; Cancel returns false with nothing
                // changed.
                return dialog.ShowDialog(owner) == DialogResult.OK;
            }
        }

        /// <summary>
        /// 現在のユーザー設定（UserSettings.Current）を編集するダイアログを作成します。
        /// </summary>
        public EnvironmentSettingsDialog()
            : this(UserSettings.Current)
        {
        }

        /// <summary>
        /// 指定したユーザー設定を編集するダイアログを作成します。
        /// </summary>
        /// <param name="settings">編集する設定</param>
        public EnvironmentSettingsDialog(UserSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            InitializeComponent();
            _settings = settings;

            // The item order must match QualityToIndex and IndexToQuality.
            this.comboImageQuality.Items.Clear();
            this.comboImageQuality.Items.Add("標準");
            this.comboImageQuality.Items.Add("低画質（高速表示）");
            this.comboImageQuality.Items.Add("高画質");

            // Runs after the combo items are added, because SelectedIndex needs an item at that
            // index.
            this.ShowSettings();
        }

        /// <summary>
        /// 設定の値をコントロールに表示します。
        /// </summary>
        private void ShowSettings()
        {
            UserSettings s = _settings;

            // データベース
            this.radioInnerDB.Checked = s.ReferenceDBSetting;
            // radioInnerDB is checked exactly when ReferenceDBSetting is true, and radioOuterDB
            // holds the opposite.
            this.radioOuterDB.Checked = !s.ReferenceDBSetting;

            // 表示
            this.checkViewFrameOnly.Checked = s.ViewFrameOnly;
            this.checkMarginArea.Checked = s.MarginAreaVisible;
            this.comboImageQuality.SelectedIndex = QualityToIndex(s.ImageQuality);

            // 用紙
            this.checkLandscapeCCW.Checked = s.LandscapeCCW;

            // 画像
            _initialUpperKB = SetNumeric(this.numericUpperLimite, (decimal)s.UpperLimite / KiloByte);
            _initialLowerKB = SetNumeric(this.numericLowerLimite, (decimal)s.LowerLimite / KiloByte);
            SetNumeric(this.numericThumbnailRatio, (decimal)s.ThumbnailRatio);

            // 印刷（ShowExPrintMessageSetting は「表示しない」なら true）
            this.checkExPrintMessage.Checked = !s.ShowExPrintMessageSetting;
        }

        /// <summary>
        /// コントロールの値を設定に書き込み、設定ファイルに保存します。
        /// ReferenceDBSetting が変わると UserSettings.referenceChanged が発生します。
        /// </summary>
        private void ApplySettings()
        {
            UserSettings s = _settings;

            // radioOuterDB is not read; it is the complement of radioInnerDB.
            s.ReferenceDBSetting = this.radioInnerDB.Checked;

            s.ViewFrameOnly = this.checkViewFrameOnly.Checked;
            s.MarginAreaVisible = this.checkMarginArea.Checked;
            s.ImageQuality = IndexToQuality(this.comboImageQuality.SelectedIndex);

            s.LandscapeCCW = this.checkLandscapeCCW.Checked;

            // Write back only when the user changed the value. The box shows whole KB, clamped to
            // 1–2097151, so 1500 bytes shows as 1 and would otherwise be saved as 1024.
            if (this.numericUpperLimite.Value != _initialUpperKB)
            {
                // The maximum 2097151 KB is 2147482624 bytes, which still fits in int.
                s.UpperLimite = (int)(this.numericUpperLimite.Value * KiloByte);
            }
            if (this.numericLowerLimite.Value != _initialLowerKB)
            {
                s.LowerLimite = (int)(this.numericLowerLimite.Value * KiloByte);
            }
            s.ThumbnailRatio = (double)this.numericThumbnailRatio.Value;

            // The setting means "do not show", so the checkbox is inverted both ways.
            s.ShowExPrintMessageSetting = !this.checkExPrintMessage.Checked;

            s.Save();
        }

        /// <summary>
        /// NumericUpDown の範囲に収めて値を設定し、設定した値を返します。
        /// </summary>
        private static decimal SetNumeric(NumericUpDown numeric, decimal value)
        {
            // Setting Value outside Minimum..Maximum throws, so round to the shown decimals first
            // and then clamp.
            decimal d = Math.Round(value, numeric.DecimalPlaces, MidpointRounding.AwayFromZero);
            d = Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, d));
            numeric.Value = d;
            return d;
        }

        /// <summary>
        /// The index follows the combo order; any other value shows as the first item.
        /// </summary>
        private static int QualityToIndex(ThumbnailQuality quality)
        {
            switch (quality)
            {
                case ThumbnailQuality.Low:
                    return 1;
                case ThumbnailQuality.High:
                    return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Any index other than 1 or 2, including -1, maps to Default.
        /// </summary>
        private static ThumbnailQuality IndexToQuality(int index)
        {
            switch (index)
            {
                case 1:
                    return ThumbnailQuality.Low;
                case 2:
                    return ThumbnailQuality.High;
                default:
                    return ThumbnailQuality.Default;
            }
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.ApplySettings();
            // Set only after ApplySettings returns, so a throw from Save leaves the dialog without
            // OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
