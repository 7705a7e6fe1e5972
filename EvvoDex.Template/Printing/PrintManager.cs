using System;
using System.Drawing.Printing;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷の土台です。PrintDocument にプリンターの設定と文書の印刷設定を持たせます。
    /// Mono では System.Drawing.Printing が CUPS を通して印刷します。
    /// </summary>
    public class PrintManager : PrintDocument
    {
        /// <summary>
        /// 印刷の対象の切り替え
        /// </summary>
        public enum PRINTTARGET
        {
            /// <summary>通常の印刷</summary>
            NORMAL = 0,
            /// <summary>帳票だけの印刷</summary>
            FORM = 1,
            /// <summary>カット設定を伴う印刷</summary>
            CUT = 2,
        }

        /// <summary>
        /// 文書の印刷設定
        /// </summary>
        protected CustomSettingInfo customInfo = new CustomSettingInfo();

        /// <summary>
        /// プリンターの設定を差し替えたときに起きます。
        /// </summary>
        public event EventHandler PrinterSettingsChanged;

        /// <summary>
        /// 文書の印刷設定
        /// </summary>
        public CustomSettingInfo PrintCustomInfo
        {
            get { return this.customInfo; }
            set { this.customInfo = value; }
        }

        /// <summary>
        /// プリンターの設定。差し替えると PrinterSettingsChanged が起きます。
        /// </summary>
        public new PrinterSettings PrinterSettings
        {
            get { return base.PrinterSettings; }
            set
            {
                // The base page settings are pointed at the same printer as well, so both settings
                // stay on one printer.
                base.PrinterSettings = value;
                base.DefaultPageSettings.PrinterSettings = value;
                // The event fires only after both assignments. An assignment made through a
                // PrintDocument reference skips this hidden setter and raises no event.
                this.OnPrinterSettingsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// PrinterSettingsChanged を起こします。
        /// </summary>
        protected virtual void OnPrinterSettingsChanged(EventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot make it null.
            EventHandler handler = this.PrinterSettingsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// PRINTTARGET を印刷の対象に移します。
        /// </summary>
        protected void SetPrintTarget(ref TARGET_PRINT target, PRINTTARGET kind)
        {
            // FORM and CUT map directly. Every other value, including undefined ones, becomes
            // NORMAL.
            switch (kind)
            {
                case PRINTTARGET.FORM:
                    target = TARGET_PRINT.FORM;
                    break;
                case PRINTTARGET.CUT:
                    target = TARGET_PRINT.CUT;
                    break;
                default:
                    target = TARGET_PRINT.NORMAL;
                    break;
            }
        }
    }
}
