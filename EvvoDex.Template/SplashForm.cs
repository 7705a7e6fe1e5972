using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Template.Properties;

namespace EvvoDex.Template
{
    /// <summary>
    /// 起動中に表示するスプラッシュ画面です。ShowSplash で表示し、メイン画面が表示されると自分で閉じます。
    /// </summary>
    public partial class SplashForm : Form
    {
        /// <summary>
        /// 表示中のスプラッシュ画面
        /// </summary>
        private static SplashForm _splash;

        /// <summary>
        /// スプラッシュ画面を表示します。メイン画面（MainForm）が表示された後、最初の待機状態で閉じます。
        /// </summary>
        public static void ShowSplash()
        {
            // A second call returns here, so only one splash exists and Application_Idle is
            // subscribed only once.
            if (_splash != null)
            {
                return;
            }
            _splash = new SplashForm();
            _splash.Show();
            // メイン画面を作る間はメッセージループが回らないので、ここで一度描画します。
            _splash.Refresh();
            // DoEvents flushes pending messages so the splash finishes painting before the caller
            // blocks while building the main form.
            Application.DoEvents();
            Application.Idle += new EventHandler(Application_Idle);
        }

        /// <summary>
        /// メッセージループが待機状態になるたびに、メイン画面が表示されたかを調べます。
        /// </summary>
        private static void Application_Idle(object sender, EventArgs e)
        {
            MainForm main = null;
            foreach (Form form in Application.OpenForms)
            {
                main = form as MainForm;
                if (main != null)
                {
                    break;
                }
            }
            // Idle fires many times; the splash stays up until a MainForm exists and is visible.
            if (main == null || !main.Visible)
            {
                return;
            }
            // Unsubscribe first so later Idle events do no more work.
            Application.Idle -= new EventHandler(Application_Idle);
            SplashForm splash = _splash;
            // The static is cleared before closing, so ShowSplash can create a new splash
            // afterwards.
            _splash = null;
            if (splash != null)
            {
                splash.Close();
                splash.Dispose();
            }
            // The TopMost splash held the foreground, so the main form is brought forward.
            main.Activate();
        }

        /// <summary>
        /// SplashForm の新しいインスタンスを初期化します。
        /// </summary>
        public SplashForm()
        {
            InitializeComponent();
            this.BackgroundImage = GetSplashImage();
            this.productLabel.Text = UtilityResource.GetProductName();
            this.versionLabel.Text = "Version " + Application.ProductVersion;
        }

        /// <summary>
        /// 製品のスプラッシュ画像を返します。
        /// </summary>
        private static Image GetSplashImage()
        {
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    return Resources.LabelCreateLITE_SP;
                case PRODUCT_TYPE.CARD_SE:
                    return Resources.ImageCreateSE_SP;
                case PRODUCT_TYPE.CARD_LITE:
                    return Resources.ImageCreateLITE_SP;
                // Any product type not listed above gets this image.
                default:
                    return Resources.LabelCreateSE_SP;
            }
        }

        /// <summary>
        /// 外枠を描きます。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
