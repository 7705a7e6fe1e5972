/*
 * Reads and writes PrintHistory as XML and exports its view list as a Shift_JIS CSV file, with
 * paths taken from the assigned CommonSetting. For XML, an empty file name means
 * Setting.HistoryFilePath, and the deserialized result replaces the held IoHistory. For CSV,
 * SelealizeCSV turns the entries into string rows on the caller's thread. It then runs
 * ChangeToCSVFormat asynchronously through the CSVFormat delegate. That method builds text in the
 * shared columnData buffer and writes it through OutPutCSVFile in blocks of just over 1000 rows.
 * SaveEnd goes false while the export runs and true at the end, and becoming true raises
 * HistorySaveEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 印刷履歴入出力クラス
    /// </summary>
    public class PrintHistoryIO
    {
        #region フィールド

        /// <summary>
        /// csvファイルの拡張子を取得する
        /// </summary>
        private const string csvExtention = ".CSV";

        /// <summary>
        /// Header開始日時
        /// </summary>
        private string fileHeader = string.Empty;

        /// <summary>
        /// ヘッダー
        /// </summary>
        private readonly string header = "印刷開始時間"
                   + ", " + "ドキュメント名"
                   + ", " + "プリンター名"
                   + ", " + "フォーム名"
                   + ", " + "印刷部数"
                   + "," + "データベースファイル名"
                   + ", " + "レコードNo"
                   + ", " + "レコード情報1"
                   + ", " + "レコード情報2"
                   + ", " + "レコード情報3"
                   + ", " + "レコード情報4"
                   + ", " + "レコード情報5"
                   + ", " + "シートNo"
                   + ", " + "ジョブ開始" + Environment.NewLine;

        /// <summary>
        /// データ列としてcsvにしない文字列型
        /// </summary>
        private string columnData = string.Empty;
        
        /// <summary>
        /// 印刷履歴クラスのインスタンス
        /// </summary>
        private PrintHistory ioHistory = new PrintHistory();

        /// <summary>
        /// 共通設定
        /// </summary>
        private CommonSetting setting;

        #endregion

        #region プロパティ

        //変換終了してないよイベント
        public event EventHandler HistorySaveEnd;
        /// <summary>
        /// True means no CSV export is running; ChangeToCSVFormat sets it to false at the start and
        /// back to true at the end.
        /// </summary>
        private bool saveEnd = true;

        /// <summary>
        /// 変換が終わったかどうかのgetter&setter
        /// </summary>
        public bool SaveEnd
        {
            get { return this.saveEnd; }
            set
            {
                this.saveEnd = value;
                if (this.saveEnd)
                {
                    //終わったよーイベントを呼び出す
                    HistorySaveEnd(null, null);
                }
            }
        }

        /// <summary>
        /// 共通設定getter&setter
        /// </summary>
        public CommonSetting Setting
        {
            get { return this.setting; }
            set { this.setting = value; }
        }

        /// <summary>
        /// 印刷履歴クラスのgetter&setter
        /// </summary>
        public PrintHistory IoHistory
        {
            get { return this.ioHistory; }
            set { this.ioHistory = value; }
        }

        #endregion

        #region 構築子

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintHistoryIO()
        {
            // This prefix starts the file names of CSV files that are named automatically in
            // OutPutCSVFile.
            this.fileHeader = Folder.HistoryHeader;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Baseのhistroyファイル名を取得する
        /// </summary>
        /// <returns></returns>
        private string BaseHistoryPath()
        {
            // This stays empty when no setting is assigned; File.Exists("") is false, so
            // Deserialize then returns the current IoHistory.
            string baseHistoryPath = string.Empty;
            if (Setting != null)
            {
                baseHistoryPath = Setting.HistoryFilePath;
            }

            return baseHistoryPath;
        }

        /// <summary>
        /// 印刷履歴のデシリアライズを行う
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public PrintHistory Deserialize(string filePath)
        {
            FileStream fs = null;

            try
            {
                // ファイル名が指定されていない場合はベースのファイル名を使用する
                if (filePath == string.Empty)
                {
                    filePath = BaseHistoryPath();
                }

                // A missing file returns the held IoHistory (initially an empty PrintHistory), so
                // a null result means only a read or parse failure.
                if (File.Exists(filePath))
                {
                    using (fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(PrintHistory));
                        // Thanks to the XmlInclude attributes, a saved HistoryAdder or
                        // HistoryViewer comes back as that subtype; an unexpected root makes the
                        // cast yield null.
                        ioHistory = xs.Deserialize(fs) as PrintHistory;
                    }
                }

                return ioHistory;
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Warning, "PrintHistory Deserialize Error!!! {0}", e.Message);
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 印刷履歴データをXmlにする
        /// </summary>
        /// <param name="fileName">ログ保存先のファイル名</param>
        /// <param name="mode">書き込みモードを選択する</param>
        /// <returns></returns>
        public bool Selealize(string fileName, FileMode mode)
        {
            FileStream fs = null;

            try
            {
                // A setting must be assigned; otherwise the NullReferenceException from this path
                // is caught and false is returned.
                if (fileName == string.Empty)
                {
                    // ファイル名指定なし場合は設定の履歴ファイル
                    fileName = this.setting.HistoryFilePath;
                }
                else
                {
                    // ファイル名指定がある場合はディレクトリを追加
                    fileName = this.setting.XmlHistorySaveDir() + fileName + Settings.Default.PrintLogExtension;
                }

                if (!Directory.Exists(Setting.XmlHistorySaveDir()))
                {
                    Directory.CreateDirectory(Setting.XmlHistorySaveDir());
                }

                // 印刷履歴ファイルを設定しているフォルダに作成する
                using (fs = new FileStream(fileName, mode, FileAccess.Write))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(PrintHistory));
                    xs.Serialize(fs, ioHistory);
                }

                // As in CommonSettingIO, a failed access-rule call is turned into an exception so
                // it is logged and returned as false; the XML has already been written.
                if (!Files.SetUsersAccessRule(fileName))
                {
                    throw new Exception();
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Warning, "PrintHistory Selealize Error!!! {0}", e.Message);
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// 印刷履歴ファイルをコピーする
        /// </summary>
        internal string CopyHistoryFile(string guid)
        {
            // There are three outcomes: an empty string when no source file exists (or no setting
            // is assigned), the copy's path on success, and HistoryFilePath when copying fails.
            string copyFileName = string.Empty;
            string fileName = string.Empty;
           
            // コピー元の印刷履歴ファイル名を決める
            if (Setting != null)
            {
                if (Setting.HistoryFilePath != string.Empty)
                {
                    fileName = Setting.HistoryFilePath;
                }
                else
                {
                    // When no history path is configured, the default log name in the common save
                    // folder is used as the source.
                    fileName = Setting.CommonSaveDir + Settings.Default.PrintLogFile + Settings.Default.PrintLogExtension;
                }
            }

            try
            {
                if (File.Exists(fileName))
                {
                    // The guid goes between the base name and the extension, so each guid gets its
                    // own copy. File.Copy does not overwrite, so an existing target throws, and
                    // the catch handles it.
                    copyFileName = setting.CommonSaveDir + Settings.Default.PrintLogFile + guid + Settings.Default.PrintLogExtension;

                    File.Copy(fileName, copyFileName);
                }
            }
            catch(Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Warning, "PrintHisotryIO CopyHistoryFile Copy Error!!! {0}", e.Message);
                // On failure the configured path is returned, so the caller can still use the
                // original file.
                return setting.HistoryFilePath;
            }

            return copyFileName;
        }

        /// <summary>
        /// ファイルが残っていたら削除する
        /// </summary>
        /// <param name="removeFile"></param>
        internal void RemoveFile(string removeFile)
        {
            // A missing file, or an empty path, is a no-op, and delete failures are only logged.
            if (File.Exists(removeFile))
            {
                try
                {
                    File.Delete(removeFile);
                }
                catch (Exception e)
                {
                    CreateDebug.WriteLine(TraceLevel.Warning, "PrintHistoryIO RemoveFile Error!!! {0}", e.Message);
                }
            }
        }

        /// <summary>
        /// BaseHistoryを削除する
        /// </summary>
        internal void RemoveBaseHistory()
        {
            // When no setting is assigned the path is empty and nothing is deleted.
            RemoveFile(BaseHistoryPath());
        }

        /// <summary>
        /// CSV形式で保存する
        /// </summary>
        /// <param name="history"></param>
        /// <param name="filePath"></param>
        /// <param name="logTime"></param>
        /// <returns></returns>
        internal bool SelealizeCSV(PrintHistory history, string filePath, DateTime logTime)
        {
            // 印刷履歴をcsv形式に変換する
            List<string[]> convCsvHistory = ConvertToCsvFormat(history);

            //ファイル書き込みを行うフォーマットに変える
            CSVFormat csv = new CSVFormat(ChangeToCSVFormat);
            // The rows were already built on the caller's thread, so later changes to the history
            // do not affect this export. The call returns true at once, whatever the write
            // outcome; completion is signalled only through SaveEnd and HistorySaveEnd.
            csv.BeginInvoke(convCsvHistory, filePath, logTime, null, null);                 //非同期実行

            return true;
        }

        /// <summary>
        /// csvファイル保存に直す
        /// </summary>
        /// <param name="historyDatas"></param>
        /// <param name="filePath"></param>
        /// <param name="logTime"></param>
        /// <returns></returns>
        private bool ChangeToCSVFormat(List<string[]> historyDatas, string filePath, DateTime logTime)
        {
            //一旦フォルダに開始が出ているのでtrueにして、同じファイルで保存する
            //改行1000を超えることがあるので
            bool isFlderStart = false;
            bool addWrite = false;
            // DATALINE counts the rows added since the last write.
            long DATALINE = 0;

            //終わったかどうかを判断してから振る
            SaveEnd = false;

            //Header記入
            columnData = this.header;

            foreach (string[] datas in historyDatas)
            {
                // 一旦ヘッダーに記入したら一行開けておく(ファイルヘッダー記入の時もなるので)
                if (!isFlderStart)
                {
                    // データを一列ずつ追加
                    foreach (string data in datas)
                    {
                        // Each value is wrapped in double quotes and followed by a comma, so
                        // {"a","b"} becomes "a","b", with a trailing comma at the end of every
                        // row.
                        columnData += "\"" + data + "\",";
                    }
                }
                else
                {
                    // The previous block has already been written, so the buffer is reset before
                    // this row is added.
                    columnData = string.Empty;

                    // データを一行ずつ追加
                    foreach (string data in datas)
                    {
                        columnData += "\"" + data + "\",";
                    }
                    isFlderStart = false;
                }

                // 改行を付与
                columnData += Environment.NewLine;

                DATALINE++;

                // 書き込み行が1000行こえたら書き込みファイルを出力する
                if (DATALINE > 1000)
                {
                    isFlderStart = true;
                    // The first flush overwrites the file; later flushes append to it.
                    this.OutPutCSVFile(filePath, logTime, addWrite);
                    addWrite = true;
                    DATALINE = 0;
                }
            }

            // 最終分のファイルを書き込む
            bool result = this.OutPutCSVFile(filePath, logTime, addWrite);

            //変換終わった教えてあげる
            SaveEnd = true;

            return result;
        }

        /// <summary>
        /// csvファイル作成部分
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="logTime"></param>
        /// <param name="addWrite"></param>
        /// <returns></returns>
        private bool OutPutCSVFile(string filePath, DateTime logTime, bool addWrite)
        {
            StreamWriter cSW = null;

            try
            {
                if (filePath == string.Empty)
                {
                    // Year and month are appended without padding or separators: month 7 adds "7"
                    // and month 11 adds "11", after the header prefix and the year.
                    string fName = string.Format("{0}{1}{2}", this.fileHeader, logTime.Year.ToString(), logTime.Month.ToString());

                    // 印刷履歴ファイルを設定しているフォルダに作成する
                    if (Setting != null)
                    {
                        string saveDir = Setting.GetCsvSaveDir();
                        // A configured CSV folder takes priority; otherwise the file goes into the
                        // XML history folder.
                        if (saveDir != string.Empty && saveDir != null)
                        {
                            if (!Directory.Exists(saveDir))
                            {
                                Directory.CreateDirectory(saveDir);
                            }

                            // A separator is inserted here, while the fallback path below
                            // concatenates XmlHistorySaveDir() directly.
                            filePath = saveDir + Path.DirectorySeparatorChar + fName + csvExtention;
                        }
                        else
                        {
                            // 設定している印刷履歴ファイルパスにcsvファイルを出力する
                            if (!Directory.Exists(Setting.XmlHistorySaveDir()))
                            {
                                Directory.CreateDirectory(Setting.XmlHistorySaveDir());
                            }

                            filePath = Setting.XmlHistorySaveDir() + fName + csvExtention;
                        }
                    }
                }

                // If no setting is assigned and filePath was empty, it stays empty, and
                // StreamWriter throws ArgumentException, which is caught below. addWrite false
                // overwrites the file and true appends to it.
                using (cSW = new StreamWriter(filePath, addWrite, Encoding.GetEncoding("Shift_Jis")))
                {
                    cSW.WriteLine(columnData);
                }
            }
            catch (System.IO.IOException ioe)
            {
                CreateDebug.WriteLine(TraceLevel.Warning, "PrintHIstoryIO.SelealizeCSV() write IOException Error!!! {0}", ioe.Message);
                return false;
            }
            catch (System.ArgumentException are)
            {
                CreateDebug.WriteLine(TraceLevel.Warning, "PrintHIstoryIO.SelealizeCSV() write ArgumentException Error!!! {0}", are.Message);
                return false;
            }
            catch(System.UnauthorizedAccessException uae)
            {
                CreateDebug.WriteLine(TraceLevel.Warning, "PrintHIstoryIO.SelealizeCSV() write UnauthorizedAccessException Error!!! {0}", uae.Message);
                if (MessageBox.Show("印刷履歴保存を行うフォルダーにアクセスできません。\r\n保存先を指定しなおしてください。",
                                    "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    string selectedPath = null;
                    // FolderBrowserDialog needs an STA thread, and this code normally runs on the
                    // thread-pool thread started by BeginInvoke, so a dedicated STA thread is
                    // created and joined.
                    Thread staThread = new Thread(() =>
                    {
                        FolderBrowserDialog dialog;
                        // The dialog is shown again until the user presses OK, so cancelling
                        // cannot leave selectedPath null.
                        do
                        {
                            dialog = new FolderBrowserDialog();
                            dialog.Description = "印刷履歴を自動的に保存させるディレクトリを選択してください。";
                        } while (dialog.ShowDialog() != DialogResult.OK);

                        selectedPath = dialog.SelectedPath;
                    });
                    staThread.SetApartmentState(ApartmentState.STA);
                    staThread.Start();
                    staThread.Join();

                    // 指定した印刷履歴の自動保存ファイルを指定しなおす
                    Setting.CsvSaveDirs[(int)Program.pType] = selectedPath;
                }

                return false;
            }
            catch (System.Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Warning, "PrintHIstoryIO.SelealizeCSV() write Exception Error!!! {0}", ex.Message);
                return false;
            }
            finally
            {
                if (cSW != null)
                {
                    cSW.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// csvフォーマットに合わせたデータに加工する
        /// </summary>
        /// <param name="history"></param>
        /// <returns></returns>
        private List<string[]> ConvertToCsvFormat(PrintHistory history)
        {
            List<string[]> historyDatas = new List<string[]>();
            if (history == null)
            {
                return historyDatas;
            }

            //historyデータから変換する
            List<HistoryParts> historyParts = history.HistoryViewCollection;
            try
            {
                for (int i = 0; i < historyParts.Count; i++)
                {
                    // A negative record number is written as "-".
                    string lastRecord = (historyParts[i].RecordNo < 0) ? "-" : historyParts[i].RecordNo.ToString();
                    // The column order matches the header fields. RecordInfo needs at least five
                    // elements; a shorter array throws, the catch keeps the rows already built,
                    // and the remaining entries are dropped.
                    string[] newRow = { historyParts[i].StartTime.ToString(),
                                        historyParts[i].DocName,
                                        historyParts[i].PrinterName,
                                        historyParts[i].FormName,
                                        historyParts[i].Copies.ToString(),
                                        historyParts[i].DbPath,
                                        lastRecord,
                                        historyParts[i].RecordInfo[0],           //差込情報1
                                        historyParts[i].RecordInfo[1],           //差込情報2 
                                        historyParts[i].RecordInfo[2],           //差込情報3 
                                        historyParts[i].RecordInfo[3],           //差込情報4
                                        historyParts[i].RecordInfo[4],           //差込情報5
                                        historyParts[i].TargetSheet.ToString(),
                                        (historyParts[i].JobStart == true) ? "○" : string.Empty,
                                      };

                    historyDatas.Add(newRow);
                }
            }
            catch(Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "PrintHistoryIO.ConvertToCsvFormat() Error!!! {0}", e.Message);
            }

            return historyDatas;
        }

        #endregion

        #region デリゲート

        /// <summary>
        /// The signature matches ChangeToCSVFormat, so SelealizeCSV can run it through BeginInvoke.
        /// </summary>
        private delegate bool CSVFormat(List<string[]> historyDatas, string filePath, DateTime logTime);
        
        #endregion
    }
}
