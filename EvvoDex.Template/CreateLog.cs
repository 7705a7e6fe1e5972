/*
 * Writes application log text to a file in the user's local application data folder, under
 * company, product and version subfolders. A single lazily created instance builds that path,
 * creates the folder if it is missing, and registers a file trace listener on the process-wide
 * Trace. WriteLine then sends text through Trace, and errors along the way are swallowed.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// CreateLogのクラスです。
	/// </summary>
	public class CreateLog
	{
		/// <summary>
		/// Shared single instance, set on the first GetInstance call and reused afterwards.
		/// </summary>
		private static CreateLog log = null;
		private const string logFile = "logFile.txt";
		TextWriterTraceListener logListener = null;
		private string logPath = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		protected CreateLog()
		{
		}


		/// <summary>
		/// クラスのインスタンスを取得
		/// </summary> 
		/// <returns></returns>
		public static CreateLog GetInstance()
		{
			if (log == null)
			{
				log = new CreateLog();
				// Initialization runs only when the instance is first created, so later
				// GetInstance calls reuse the listener already registered.
				log.Initilize();
			}
			return log;
		}

        /// <summary>
        /// ログファイルのパスの確認
        /// </summary>
        public void Initilize()
        {

            string createPath = GeneratePath();

            try
            {

                // ファイルへの出力
                if (logListener == null)
                    logListener = new TextWriterTraceListener(createPath);
                // Trace.Listeners is process-wide, so any Trace output anywhere in the program
                // also reaches this file.
                System.Diagnostics.Trace.Listeners.Add(logListener);
                // Flushes after every write so the file stays current without closing the
                // listener.
                System.Diagnostics.Trace.AutoFlush = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ログフォルダのパスの作成
        /// </summary>
        /// <returns>ログフォルダのパス</returns>
        private string GeneratePath()
        {
            // パスの生成
            // 文字列の結合について http://msdn.microsoft.com/ja-jp/library/ms182277.aspx
            string preOutputFolderPath = string.Format("{0}\\{1}\\{2}\\{3}",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                Folder.CompanyName,
                UtilityResource.GetProductName(),
                Application.ProductVersion);
            
            // フォルダがなければ作成する
            try
            {
                if (!System.IO.Directory.Exists(preOutputFolderPath))
                {
                    System.IO.Directory.CreateDirectory(preOutputFolderPath);
                }

                // Produces, for example, LocalAppData\<company>\<product>\<version>\logFile.txt.
                logPath = string.Format("{0}{1}{2}", preOutputFolderPath, Path.DirectorySeparatorChar.ToString(), logFile);
                return logPath;
            }
            catch
            {
                // A failure creating the folder yields an empty path instead of an exception.
                return string.Empty;
            }
        }

		    /// <summary>
		    /// テキストに出力
		    /// </summary>
		    /// <param name="log">出力する文字列</param>
        internal void WriteLine(string log)
        {
            try
            {
                // Goes to every registered Trace listener, not only the log file.
                System.Diagnostics.Trace.WriteLine(log);
            }
            catch (Exception)
            {

            }
        }
		
	}
}
