using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// 終了時に印刷履歴の保存が終わるまで表示するダイアログです。
    /// 表示しているスレッドは保存が終わるとメイン画面が止めます。
    /// </summary>
    public partial class EndProgress : Form
    {
        /// <summary>
        /// EndProgress の新しいインスタンスを初期化します。
        /// </summary>
        public EndProgress()
        {
            InitializeComponent();
        }
    }
}
