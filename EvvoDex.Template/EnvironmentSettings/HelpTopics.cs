using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace EvvoDex.Template.EnvironmentSettings
{
    /// <summary>
    /// ヘルプの表示です。ヘルプファイルはプログラムのフォルダーにある「製品名.chm」です。
    /// ファイルがないとき（インストールされていないとき）はその旨を表示します。
    /// </summary>
    public static class HelpTopics
    {
        /// <summary>
        /// ヘルプファイルの拡張子
        /// </summary>
        private const string HelpFileExtension = ".chm";

        /// <summary>
        /// ヘルプファイルのパス（プログラムのフォルダーの「製品名.chm」）
        /// </summary>
        public static string HelpFilePath
        {
            get { return Path.Combine(Application.StartupPath, UtilityResource.GetProductName() + HelpFileExtension); }
        }

        /// <summary>
        /// ヘルプファイルがあるなら true
        /// </summary>
        public static bool IsInstalled
        {
            get { return File.Exists(HelpFilePath); }
        }

        /// <summary>
        /// ヘルプファイルを開きます。ないときや開けないときはメッセージを表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        public static void Show(IWin32Window owner)
        {
            string path = HelpFilePath;
            // Checked here so a missing file gets its own message rather than a start failure.
            if (!File.Exists(path))
            {
                MessageBox.Show(owner, "ヘルプファイルがインストールされていません。" + Environment.NewLine + path,
                    "ヘルプ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // 関連付けられたビューアーで開きます。
                ProcessStartInfo info = new ProcessStartInfo(path);
                // Required to open a .chm through its file association rather than as an
                // executable.
                info.UseShellExecute = true;
                // Disposes only the handle; the viewer keeps running and is not waited for.
                using (Process.Start(info))
                {
                }
            }
            catch (Exception e)
            {
                // Any start failure is logged and reported, never rethrown.
                CreateDebug.WriteLine(TraceLevel.Warning, "HelpTopics.Show() {0}", e.Message);
                MessageBox.Show(owner, "ヘルプファイルを開けませんでした。" + Environment.NewLine + path,
                    "ヘルプ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
