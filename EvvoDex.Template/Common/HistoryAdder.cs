using System;
using System.IO;
using System.Runtime.InteropServices.ComTypes;


using EvvoDex.Template.Documents;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Template.ProgramControl;
using System.Windows.Forms;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// Keeps print history in the shared HistoryAdderCollection on PrintHistory, so every instance
    /// works on the same list.
    /// </summary>
    [Serializable]
    public class HistoryAdder : PrintHistory
    {
        #region クラスメソッド

        internal override void ClearHistory()
        {
            HistoryAdderCollection.Clear();
        }
        /// <summary>
        /// 履歴を記録する
        /// </summary>
        /// <param name="history">履歴</param>
        internal override void AddHistory(HistoryParts history)
        {
            // Only the first entry added after the list is empty is marked as the start of a job.
            if (HistoryAdderCollection.Count == 0)
            {
                history.JobStart = true;
            }
            HistoryAdderCollection.Add(history);
        }

        /// <summary>
        /// An index out of range is logged and nothing is removed.
        /// </summary>
        internal override void RemoveHistory(int index)
        {
            try
            {
                HistoryAdderCollection.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error,
                    "HistoryAdder.RemoveHistory() Error!!!", e.Message);
            }
        }

        /// <summary>
        /// Replaces the entry in place. If the index is out of range, RemoveAt throws first, so
        /// nothing is inserted and the list is left unchanged.
        /// </summary>
        internal override void EditHistory(int index, HistoryParts history)
        {
            try
            {
                HistoryAdderCollection.RemoveAt(index);
                HistoryAdderCollection.Insert(index, history);
            }
            catch (ArgumentOutOfRangeException e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error,
                    "HistoryAdder.EditHistory() Error!!!", e.Message);
            }
        }
        #endregion
    }

    [Serializable]
    public class HistoryParts
    {
        #region members
        /// <summary>
        /// Set when the entry object is created, not when printing starts.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        private string docName = string.Empty;
        private string formName = string.Empty;
        private string printerName = string.Empty;
        /// <summary>
        /// Holds five slots for barcode record data. The setter can replace the array with one of
        /// any length.
        /// </summary>
        private string[] recordInfo = new string[5];
        private string dbPath = string.Empty;
        private int recordNo = 0;
        private int copies = 0;
        private int targetSheet = 1;
        private bool jobStart = false;


        #endregion
        #region プロパティ
        /// <summary>
        /// 履歴の開始時刻
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        /// <summary>
        /// ドキュメント名
        /// </summary>
        public string DocName
        {
            get { return docName; }
            set { docName = value; }
        }
        /// <summary>
        /// レコードの始まった位置
        /// </summary>
        public int RecordNo
        {
            get { return recordNo; }
            set { recordNo = value; }
        }
        /// <summary>
        /// 印刷する部数
        /// </summary>
        public int Copies
        {
            get { return copies; }
            set { copies = value; }
        }
        /// <summary>
        /// 印刷に使われた用紙
        /// </summary>
        public string FormName
        {
            get { return formName; }
            set { formName = value; }
        }
        /// <summary>
        /// 印刷に使われたプリンタ
        /// </summary>
        public string PrinterName
        {
            get { return printerName; }
            set { printerName = value; }
        }
        /// <summary>
        /// バーコードの情報
        /// </summary>
        public string[] RecordInfo
        {
            get { return recordInfo; }
            set { recordInfo = value; }
        }
        /// <summary>
        /// DBのPath
        /// </summary>
        public string DbPath
        {
            get { return dbPath; }
            set { dbPath = value; }
        }
        /// <summary>
        /// 目標ページ
        /// </summary>
        public int TargetSheet
        {
            get { return targetSheet; }
            set { targetSheet = value; }
        }
        /// <summary>
        /// 開始ジョブ
        /// </summary>
        public bool JobStart
        {
            get { return jobStart; }
            set { jobStart = value; }
        }
        #endregion
    }

    /// <summary>
    /// 共通設定
    /// </summary>
    [Serializable]
    public class CommonSetting
    {
        #region Members
        // 製品Key
        private string[] proKeys;

        // バージョン情報
        private string[] version;

        // 印刷ログ格納フォルダ名
        private const string PrintLogDir = "PrintLog";

        // 共通設定のPassを保存したファイルの場所
        private string commonSaveDir;

        // Historyを保存しているファイルの場所
        private string historySaveDir;

        // CSV出力場所
        private string[] csvSaveDirs;

        // バーコード印字ズレ修正値
        private int barcodeAdjust;

        // 上質紙使用フラグ
        private bool useHighQualityPaper;
        #endregion
        #region プロパティ
        /// <summary>
        /// 製品Key
        /// </summary>
        public string[] ProKeys
        {
            get { return proKeys; }
            set { proKeys = value; }
        }

        /// <summary>
        /// バージョン情報
        /// </summary>
        public string[] Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Ends with a directory separator, so a file name can be appended directly.
        /// </summary>
        public string XmlHistorySaveDir()
        {
            return historySaveDir;
        }
        /// <summary>
        /// 印刷履歴ファイル名
        /// </summary>
        public string HistoryFilePath
        {
            get { return historySaveDir + Properties.Settings.Default.PrintLogFile + Properties.Settings.Default.PrintLogExtension; }
        }
        /// <summary>
        /// 共通設定ファイル名
        /// </summary>
        public string CommonSettingFile
        {
            get
            {
                // This file uses the same extension as the print log file.
                return commonSaveDir + Properties.Settings.Default.CommonSettingFile +
                Properties.Settings.Default.PrintLogExtension;
            }
        }
        /// <summary>
        /// 共通フォルダ
        /// </summary>
        public string CommonSaveDir
        {
            get { return commonSaveDir; }
            set { commonSaveDir = value; }
        }

        /// <summary>
        /// CSVファイル格納先（複数）
        /// </summary>
        public string[] CsvSaveDirs
        {
            get { return csvSaveDirs; }
            set { csvSaveDirs = value; }
        }

        /// <summary>
        /// バーコードのずれを補正する(四捨五入型)
        /// </summary>
        public int BarcodeAdjust
        {
            get { return barcodeAdjust; }
            set { barcodeAdjust = value; }
        }

        /// <summary>
        /// 上質紙仕様フラグ
        /// </summary>
        public bool UseHighQualityPaper
        {
            get { return useHighQualityPaper; }
            set { useHighQualityPaper = value; }
        }
        #endregion

        #region コンストラクタ/デストラクタ
        public CommonSetting()
        {
            // These per-product arrays are indexed by (int)Program.pType. Their fixed length of 4
            // allows product type values 0 to 3 only; a higher value throws
            // IndexOutOfRangeException.
            proKeys = new string[4];
            version = new string[4];
            version[0] = "1.0.0.0";
            version[1] = "1.0.0.0";
            version[2] = "1.2.0.0";
            // Only slot 3 takes the running application's version; the other slots are fixed
            // values.
            version[3] = Application.ProductVersion;

            // Folder under the shared application data folder for common settings. It ends with a
            // separator so CommonSettingFile can append a name directly.
            commonSaveDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                Path.DirectorySeparatorChar +
                Folder.CompanyName +
                Path.DirectorySeparatorChar +
                Folder.ProductCommonName +
                Path.DirectorySeparatorChar +
                Properties.Settings.Default.CommonFolder +
                Path.DirectorySeparatorChar;

            historySaveDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                Path.DirectorySeparatorChar +
                Folder.CompanyName +
                Path.DirectorySeparatorChar +
                Folder.AppDataFolderName +
                Path.DirectorySeparatorChar +
                PrintLogDir +
                Path.DirectorySeparatorChar;

            // Every entry starts as null until SetCsvSaveDir is called for that product type.
            csvSaveDirs = new string[4];
        }
        #endregion

        #region メンバーメソッド

        /// <summary>
        /// 現在のファイルパス取得
        /// </summary>
        /// <returns>現在の製品名のcsvファイルパス</returns>
        internal string GetCsvSaveDir()
        {
            return csvSaveDirs[(int)Program.pType];
        }

        /// <summary>
        /// カレントのCSVSaveDir 変更
        /// </summary>
        /// <param name="path">新しいパス</param>
        internal void SetCsvSaveDir(string path)
        {
            csvSaveDirs[(int)Program.pType] = path;
        }
        /// <summary>
        /// 製品keyを取得する
        /// </summary>
        /// <returns>現在の製品名key</returns>
        internal string GetProKeys()
        {
            return proKeys[(int)Program.pType];
        }
        /// <summary>
        /// 製品名keyを設定する
        /// </summary>
        /// <param name="key"></param>
        internal void SetProKeys(string key)
        {
            proKeys[(int)Program.pType] = key;
        }
        /// <summary>
        /// カレントのVersion取得
        /// </summary>
        /// <returns></returns>
        internal string GetVersion()
        {
            return Version[(int)Program.pType];
        }
        /// <summary>
        /// カレントのVersion設定
        /// </summary>
        /// <param name="key">新しいVersion</param>
        internal void SetVersion(string key)
        {
            Version[(int)Program.pType] = key;
        }
        #endregion
    }
}
