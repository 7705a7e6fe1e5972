/*
 * Backs a print dialog form by reading and changing the LabelPrintManager's printer settings,
 * turning record-selection text into zero-based row indexes, and moving DEVMODE data between
 * PrinterSettings, byte arrays and the driver's property sheet. A PrintDialogEX passed to the
 * constructor supplies the owner window for driver dialogs, and PManager must be assigned before
 * the methods that use it, since most of them dereference it without a null check. Several methods
 * replace PManager.PrinterSettings with a fresh instance whenever its printer name differs from
 * the one requested, so settings made earlier for another printer are dropped. Native buffers from
 * GetHdevmode and AllocHGlobal are released in finally blocks, and the one handle kept across
 * calls, devModePropertyViewUp, is released by FreeDevModePropertyViewUp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template
{
    public class PrintDialogAction
    {
        #region 定数（変数）


        // プリンターのステータスのテキスト
        protected const string stPrinter_Idle = "アイドル";
        protected const string stPrinter_Printing = "印刷中";
        protected const string stPrinter_Error = "エラー";

        // エラーメッセージのテキスト
        protected const string stPrinter_Connect_Error_Open = "接続できないプリンターがありました。";
        /// <summary>
        /// Shown by IsRawMode and CheckNetPrinter when the printer cannot be opened or its
        /// information cannot be read.
        /// </summary>
        protected const string stPrinter_Connect_Error_Access = "プリンターの情報を取得できませんでした。";

        // プリンターのステータスのテキスト
        protected const string stPrinter_ON = "オンライン";
        protected const string stPrinter_OFF = "オフライン";

        // プリンターの状態定数
        protected const uint uOFF_LINE = 0x00000D8C;
        protected const uint uON_LINE = 0x00000A40;

        //---プリンター情報ステータス項目--------------

        private enum PRINTER_STATUS { IDLE = 0, PRINTING = 1, ERROR = 2 }

        #endregion 定数（変数）

        #region 変数

        /// <summary>
        /// 印刷処理のマネージャ
        /// </summary>
        private LabelPrintManager pManager = null;

        /// <summary>
        /// ページリスト
        /// </summary>
        private PageCollection pageList = null;

        /// <summary>
        /// 印刷指定条件の設定有無(1ページ目)
        /// </summary>
        private int preFirstPageNum = 1;

        /// <summary>
        /// 印刷指定条件の設定有無(最終ページ)
        /// </summary>
        private int preLastPageNum = 1;

        /// <summary>
        /// 印刷指定条件の設定有無(部数)
        /// </summary> 
        private int preCopiesNum = 1;

        /// <summary>
        /// 印刷指定条件の設定有無(用紙枚数)
        /// </summary> 
        private string numSheetColmunName = string.Empty;

        /// <summary>
        /// オーバーレイ可能なプリンタの制限リスト
        /// </summary>
        private string[] overlayPrinter = new string[] { string.Empty };

        /// <summary>
        /// プリンタのデータベース
        /// </summary>
        private DataTable dbTB = null;

        /// <summary>
        /// ページ数(総帳票枚数を取得するため)
        /// </summary>
        private int pageNum = 0;

        /// <summary>
        /// 色指定印刷プレビュー対応 Dev配列対策用 プレビュー画面で表示しているTicketのDEV配列情報
        /// </summary>
        private IntPtr devModePropertyViewUp = IntPtr.Zero; 

        /// <summary>
        /// プリンター名称対策
        /// </summary>
        private string printerNamePropertyViewUp = string.Empty;

        #endregion

        #region Property

        /// <summary>
        /// LabelPrintManagerを操作
        /// </summary>
        public LabelPrintManager PManager
        {
            // Most methods in this class read this manager without checking it for null, so it has
            // to be set before they are called.
            get { return pManager; }
            set { pManager = value; }
        }

        /// <summary>
        /// ページリストを操作
        /// </summary>
        public PageCollection PageList
        {
            get { return pageList; }
            set { pageList = value; }
        }

        /// <summary>
        /// 印刷指定条件の設定有無(1ページ目)
        /// </summary>
        public int PreFirstPageNum
        {
            get { return preFirstPageNum; }
            set { preFirstPageNum = value; }
        }

        /// <summary>
        /// 印刷指定条件の設定有無(最終ページ)
        /// </summary>
        public int PreLastPageNum
        {
            get { return preLastPageNum; }
            set { preLastPageNum = value; }
        }

        /// <summary>
        /// 印刷指定条件の設定有無(部数)
        /// </summary>
        public int PreCopiesNum
        {
            get { return preCopiesNum; }
            set { preCopiesNum = value; }
        }

        /// <summary>
        /// 印刷指定条件の設定有無(用紙枚数)
        /// </summary>
        public string NumSheetColmunName
        {
            get { return numSheetColmunName; }
            set { numSheetColmunName = value; }
        }

        /// <summary>
        /// プリンタのデータベースを操作
        /// </summary>
        public DataTable DbTB
        {
            get { return dbTB; }
            set { dbTB = value; }
        }

        /// <summary>
        /// ページ数(総帳票枚数を取得するため)
        /// </summary>
        public int PageNum
        {
            // SetDefaultAttrib uses this value as ToPage, so it should hold the page count before
            // that call.
            get { return pageNum; }
            set { pageNum = value; }
        }

        /// <summary>
        /// プレビュー画面で印刷設定を行った場合の用紙設定情報
        /// </summary>
        public IntPtr DevModePropertyViewUp
        {
            // The setter stores the handle as given and does not release the one it replaces;
            // FreeDevModePropertyViewUp is what frees the held handle.
            get { return devModePropertyViewUp; }
            set { devModePropertyViewUp = value; }
        }

        /// <summary>
        /// プレビュー画面で印刷設定を行った場合のプリンター名
        /// </summary>
        public string PrinterNamePropertyViewUp
        {
            // PropertyViewUp sets this to the printer whose settings devModePropertyViewUp holds.
            get { return printerNamePropertyViewUp; }
            set { printerNamePropertyViewUp = value; }
        }

        #endregion

        #region 用紙設定保存対応
        #region プロパティ設定関連
        /// <summary>
        /// プロパティー画面態勢用
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "GetPrinter",
            SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool GetPrinter(IntPtr hPrinter,
            int dwLevel, IntPtr pPrinter, int cbBuf, out int pcbNeeded);

        /// <summary>
        /// Each OpenPrinter call in this class is paired with ClosePrinter in a finally block.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// With fMode 0 and no output buffer this returns the size in bytes the driver needs for
        /// its DEVMODE, which GetDevmodeSize and PropertyViewUp rely on.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter,
            [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        /// <summary>
        /// Flag values for the fMode argument of DocumentProperties; DM_PROMPT and DM_IN_PROMPT
        /// share the value 4.
        /// </summary>
        private const int DM_OUT_BUFFER = 2;
        private const int DM_PROMPT = 4;
        private const int DM_IN_PROMPT = 4;
        private const int DM_IN_BUFFER = 8;
        #endregion
        #endregion

        #region プリンタタイプの定数
        /// <summary>
        /// Bit tested against PRINTER_INFO_2.Attributes by IsRawMode.
        /// </summary>
        private const uint PRINTER_ATTRIBUTE_RAW_ONLY = 0x00001000;
        /// <summary>
        /// Bit tested against PRINTER_INFO_2.Attributes by CheckNetPrinter.
        /// </summary>
        private uint PRINTER_INFO_NETWORK = 0x00000010;
        #endregion

        #region フォームをプロパティに追加
        /// <summary>
        /// Its window handle is passed to DocumentProperties as the parent; while it is null,
        /// IntPtr.Zero is passed instead.
        /// </summary>
        private PrintDialogEX LabelForm = null;
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pdL"></param>
        public PrintDialogAction(PrintDialogEX pdL)
        {
            // The form may be null, in which case GetDevmodeSize and PropertyViewUp run with no
            // owner window.
            LabelForm = pdL;
        }

        /// <summary>
        /// Reads level-2 printer information with the two-call pattern: a first GetPrinter call
        /// with no buffer only reports the needed size, a buffer of that size is allocated, and a
        /// second call fills it. Every failure surfaces as an exception, which IsRawMode and
        /// CheckNetPrinter catch.
        /// </summary>
        public static NileDevDefine.PRINTER_INFO_2 GetPrinterInfo(string printerName)
        {
            IntPtr hPrinter;

            // A failed open throws before the try block, so the finally never calls ClosePrinter
            // with a handle that was not opened.
            if (OpenPrinter(printerName, out hPrinter, IntPtr.Zero) == false)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            IntPtr pInfo = IntPtr.Zero;

            try
            {
                int bufSize;

                // 必要なサイズを取得する
                GetPrinter(hPrinter, 2, IntPtr.Zero, 0, out bufSize);
                // The sizing call's own return value is not checked, only the size it reports;
                // zero or less ends in an exception.
                if (bufSize <= 0)
                {
                    throw new Exception("失敗しました。");
                }

                pInfo = Marshal.AllocHGlobal(bufSize);
                int needSize;

                // 取得する
                if (GetPrinter(hPrinter, 2, pInfo, bufSize, out needSize) == false)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                // The structure is marshaled out of the buffer before the finally block frees that
                // buffer.
                return (NileDevDefine.PRINTER_INFO_2)Marshal.PtrToStructure(
                    pInfo, typeof(NileDevDefine.PRINTER_INFO_2));
            }
            finally
            {
                ClosePrinter(hPrinter);
                // FreeHGlobal with IntPtr.Zero does nothing, so this also holds when the
                // allocation was never reached.
                Marshal.FreeHGlobal(pInfo);
            }
        }

        #region メソッド

        /// <summary>
        /// 必要枚数の取得
        /// </summary>
        /// <returns></returns>
        public string GetNecessaryPaperCount(string variableValue,
            int copies, int pageCount)
        {
            // Sheets needed = selected records × copies × pages. Example: "1,3-5" selects 4
            // records, so 2 copies of a 3-page document give 4 × 2 × 3 = 24.
            int result = 0;

            // Fills PManager.VariableIndexList; the return value is ignored, and when parsing
            // fails the list is null, so the count falls back to all rows.
            this.SetVariableData(variableValue);

            if (PManager.VariableIndexList != null && PManager.VariableIndexList.Count != 0)
            {
                result = PManager.VariableIndexList.Count;
            }
            else
            {
                // With no selection the count is the whole table from FdWindow.GetRowCount().
                result = PManager.FdWindow.GetRowCount();
            }

            // An empty table is counted as one record, so the result is still copies × pageCount.
            if (result == 0)
            {
                result = 1;
            }

            result = result * copies * pageCount;

            return result.ToString();
        }

        /// <summary>
        /// 設定中のプリンターをコンボボックスで選択
        /// </summary>
        public void SetDefaultPrinter(ComboBox comboBox)
        {
            // Selects the combo item whose text equals the manager's current printer name.
            string printerName = this.PManager.PrinterSettings.PrinterName;

            // An empty list or an empty printer name leaves the selection as it is.
            if (comboBox.Items.Count == 0 ||
                printerName == string.Empty)
            {
                return;
            }

            // When the printer name matches no item, the loop ends with itemCount equal to
            // Items.Count, and the current selection is kept.
            int itemCount = 0;
            for (itemCount = 0; itemCount < comboBox.Items.Count;
                itemCount++)
            {
                if (comboBox.Items[itemCount].ToString() == printerName)
                {
                    break;
                }
            }
            if (itemCount < comboBox.Items.Count)
                comboBox.SelectedIndex = itemCount;
        }


        /// <summary>
        /// 指定プリンターをコンボボックスで選択(印刷設定時)
        /// </summary>
        /// <returns></returns>
        public bool SetDefaultPrinter(ComboBox comboBox, string printerName, ref bool defaultSet)
        {
            // Returns false without touching the combo box when it is empty or no name is given.
            if (comboBox.Items.Count == 0 ||
                printerName == string.Empty)
            {
                return false;
            }

            int itemCount = 0;
            itemCount = 0;

            // When nothing matches, the loop leaves itemCount equal to Items.Count.
            for (itemCount = 0; itemCount < comboBox.Items.Count;
                itemCount++)
            {
                if (comboBox.Items[itemCount].ToString() == printerName)
                {
                    break;
                }
            }

            try
            {
                // An index equal to Items.Count is out of range and throws, which is how an
                // unregistered printer reaches the catch below.
                comboBox.SelectedIndex = itemCount;
            }
            catch
            {
                if (MessageBox.Show("印刷設定ファイルに登録されているプリンターがありません。初期値で起動します。",
                        "警告",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // On OK the saved custom settings are discarded: a new CustomSettingInfo and a
                    // new PrinterSettings, which starts on the system default printer, replace the
                    // manager's, and the default printer is then selected in the combo box.
                    CustomSettingInfo putActionInfo = new CustomSettingInfo();
                    this.PManager.PrintCustomInfo = putActionInfo;
                    this.PManager.PrinterSettings = new PrinterSettings();
                    this.PManager.PrintCustomInfo.PrinterName = this.PManager.PrinterSettings.PrinterName;

                    SetDefaultPrinter(comboBox);
                    // defaultSet tells the caller that the saved settings were replaced by
                    // defaults.
                    defaultSet = true;
                    return true;
                }
                else
                {
                    // Cancel leaves the manager's settings and the combo selection unchanged,
                    // because the failed assignment never applied.
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// オーバーレイ可能なプリンタかどうかの判定用
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool CanDoOverlay(string printerName)
        {
            List<string> overlayList = new List<string>();
            overlayList.CopyTo(this.overlayPrinter, 0);
            return overlayList.Contains(printerName);
        }

        /// <summary>
        /// Raw(コマンドベースプリンタ)かどうかの判定
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool IsRawMode(string printerName)
        {
            // Returns true only when the printer's attributes carry the raw-only bit; if the
            // printer cannot be opened or queried, a warning box is shown and false is returned.
            NileDevDefine.PRINTER_INFO_2 printerInfo;

            // プリンター情報を取得
            try
            {
                printerInfo = GetPrinterInfo(printerName);
                if ((printerInfo.Attributes & PRINTER_ATTRIBUTE_RAW_ONLY) == 0)
                {
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(stPrinter_Connect_Error_Access, Properties.Resources.Message_Warning,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        #region ネットワークプリンタかどうかの判定
        /// <summary>
        /// ネットワークプリンタかどうかの判定
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool CheckNetPrinter(string printerName)
        {
            // Returns true only when the printer's attributes carry the network bit; a failure to
            // open or query the printer shows a warning box and returns false.
            NileDevDefine.PRINTER_INFO_2 printerInfo;

            // プリンター情報を取得
            try
            {
                printerInfo = GetPrinterInfo(printerName);
                if ((printerInfo.Attributes & PRINTER_INFO_NETWORK) == 0)
                {
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(stPrinter_Connect_Error_Access, Properties.Resources.Message_Warning,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// プリンタを取得するメソッド
        /// </summary>
        /// <returns></returns>
        public static List<string> GetInstalledPrinter()
        {
            // Any exception while listing installed printers yields an empty list rather than
            // propagating.
            PrinterSettings.StringCollection printers = null;
            try
            {
                printers = PrinterSettings.InstalledPrinters;
            }
            catch
            {
                return new List<string>();
            }

            List<string> returnList = new List<string>();
            // Copies the names out of the StringCollection so callers receive a List<string>.
            foreach (string item in printers)
            {
                returnList.Add(item);
            }
            return returnList;
        }

        /// <summary>
        /// 印刷対象レコードの指定文字列を解析してインデックスリストに設定
        /// </summary>
        /// <param name="variableData">"1,3-5"形式の指定</param>
        /// <returns></returns>
        public bool SetVariableData(string variableData)
        {
            // Accepts comma-separated items, each a single 1-based record number or a range a-b,
            // and stores them as 0-based row indexes in input order without duplicates. Example,
            // with at least 5 rows: "5,1,3-4,3" gives [4, 0, 2, 3]. variableData must not be null.
            char[] spData = new char[] { ',' };
            char[] spDataRange = new char[] { '-' };
            string commaText = ",";
            string hyphenText = "-";
            List<int> indexList = new List<int>();

            // Text is split on commas only when one is present; otherwise it is handled as one
            // range or one number.
            if (variableData.Contains(commaText))
            {
                foreach (string item in variableData.Split(spData))
                {
                    if (item.Contains(hyphenText))
                    {
                        if (!HyphenValueCheck(item, spDataRange, indexList))
                        {
                            // Any bad item clears the whole selection, so no partial list is kept.
                            PManager.VariableIndexList = null;
                            return false;
                        }
                    }
                    else if (!SetIndexValue(item, ref indexList))
                    {
                        PManager.VariableIndexList = null;
                        return false;
                    }
                }
            }
            else if (variableData.Contains(hyphenText))
            {
                if (!HyphenValueCheck(variableData, spDataRange, indexList))
                {
                    PManager.VariableIndexList = null;
                    return false;
                }
            }
            else if (!SetIndexValue(variableData, ref indexList))
            {
                PManager.VariableIndexList = null;
                return false;
            }

            // On success this list replaces the manager's selection.
            PManager.VariableIndexList = indexList;
            PManager.VarialbePrintCheckList.Clear();

            // VarialbePrintCheckList is rebuilt with one list per document page, each holding one
            // false flag per selected record; 2 pages and 3 records give two lists of [false,
            // false, false].
            for (int pageCount = 0; pageCount < PManager.PrintingDocument.Pages.Count; pageCount++)
            {
                List<bool> checkList = new List<bool>();
                for (int indexCount = 0; indexCount < indexList.Count; indexCount++)
                {
                    checkList.Add(false);
                }
                PManager.VarialbePrintCheckList.Add(checkList);
            }

            return true;
        }

        /// <summary>
        /// 範囲指定("-"区切り)の解析
        /// </summary>
        private bool HyphenValueCheck(string variableData, char[] spDataRnage, List<int> indexList)
        {
            // Splitting on '-' must give at most two parts, so "1-2-3" is rejected; an empty part,
            // as in "3-" or "-3", fails int.Parse and is rejected in the catch.
            string[] rangeText = variableData.Split(spDataRnage);
            if (rangeText.Length > 2)
            {
                PManager.VariableIndexList = null;
                return false;
            }

            int startValue = 0;
            int endValue = 0;

            try
            {
                for (int textCount = 0; textCount < rangeText.Length; textCount++)
                {
                    if (textCount == 0)
                    {
                        startValue = int.Parse(rangeText[textCount]);
                    }
                    else if (textCount == 1)
                    {
                        endValue = int.Parse(rangeText[textCount]);
                    }
                }
            }
            catch
            {
                PManager.VariableIndexList = null;
                return false;
            }

            // 大小が逆の場合は入れ替え
            if (endValue - startValue < 0)
            {
                int tempValue = startValue;
                startValue = endValue;
                endValue = tempValue;
            }

            // Record numbers are 1-based, so a bound of zero rejects the range.
            if (startValue == 0 || endValue == 0)
            {
                return false;
            }

            // A range that starts past the last row is rejected, while one that only ends past it
            // is cut by the loop below at DataTable.Rows.Count; with 10 rows, "8-15" selects rows
            // 8 to 10, indexes 7 to 9.
            if (startValue > pManager.FdWindow.GetRowCount())
            {
                return false;
            }

            // Each number is stored 0-based and skipped if already present, so overlapping input
            // such as "1-3,2-4" gives [0, 1, 2, 3].
            for (int value = startValue; value <= endValue; value++)
            {
                if (value <= PManager.FdWindow.Table.DataTable.Rows.Count &&
                    !indexList.Contains(value - 1) && value > 0)
                {
                    indexList.Add(value - 1);
                }
            }

            return true;
        }

        /// <summary>
        /// 単一指定の解析
        /// </summary>
        private bool SetIndexValue(string data, ref List<int> indexList)
        {
            // Non-numeric text, zero, or a number above the row count returns false; a valid
            // number is stored 0-based unless it is already in the list.
            try
            {
                int value = int.Parse(data);
                if (value == 0)
                {
                    return false;
                }

                if (value > pManager.FdWindow.GetRowCount())
                {
                    return false;
                }

                value--;
                if (!indexList.Contains(value) && value >= 0)
                {
                    indexList.Add(value);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 印刷マネージャにプリンターと用紙枚数列を設定
        /// </summary>
        public void SetPrintSettingForPM(string printerName, int colmunIndex)
        {
            // A fresh PrinterSettings is created only when the printer changes, so settings for
            // the same printer are kept.
            if (PManager.PrinterSettings.PrinterName != printerName)
            {
                PManager.PrinterSettings = new PrinterSettings();
                PManager.PrinterSettings.PrinterName = printerName;
            }

            // The column index is stored offset by 3; column 0 becomes NumSheetIndex 3.
            PManager.NumSheetIndex = colmunIndex + 3;
        }

        /// <summary>
        /// 印刷範囲を全ページに設定
        /// </summary>
        public void SetDefaultAttrib()
        {
            // The range always runs from 1 to PageNum, so PageNum must be set first.
            PManager.PrinterSettings.PrintRange = PrintRange.AllPages;
            PManager.PrinterSettings.FromPage = 1;
            PManager.PrinterSettings.ToPage = pageNum;
        }

        /// <summary>
        /// 部数と部単位印刷の設定
        /// </summary>
        public void SetCopiesAttrib(short copies, bool state)
        {
            // Collate is stored as given. When collating, or when copies come from a database
            // number or a record number, the driver copy count is forced to 1; only the remaining
            // case uses copies, so Collate false with both flags off and copies 5 gives Copies 5.
            PManager.PrinterSettings.Collate = state;

            if (state)
            {
                PManager.PrinterSettings.Copies = 1;
                return;
            }

            if (!PManager.PrintCustomInfo.CopiesFromDBNum && !PManager.PrintCustomInfo.CopiesFromRecordNum)
            {
                PManager.PrinterSettings.Copies = copies;
                return;
            }

            PManager.PrinterSettings.Copies = 1;
        }

        /// <summary>
        /// DEVMODEのサイズを取得
        /// </summary>
        public int GetDevmodeSize(string printerName)
        {
            // Returns the DEVMODE byte size the driver reports for printerName, passing the
            // manager's PDev as input buffer and no printer handle.
            IntPtr hwnd = IntPtr.Zero;
            IntPtr hPrinter = IntPtr.Zero;

            if (LabelForm != null)
            {
                hwnd = LabelForm.Handle;
            }

            // As a side effect, the manager's PrinterSettings is replaced when it names another
            // printer.
            if (PManager.PrinterSettings.PrinterName != printerName)
            {
                PManager.PrinterSettings = new PrinterSettings();
                PManager.PrinterSettings.PrinterName = printerName;
            }

            return DocumentProperties(hwnd, hPrinter, printerName, IntPtr.Zero, pManager.PDev, 0);
        }

        /// <summary>
        /// DEVMODEをバイト配列で取得
        /// </summary>
        public byte[] GetDevArray(string printerName)
        {
            // Copies the manager's DEVMODE for printerName into a new byte array sized by
            // GetDevmodeSize. Errors are only logged: the result is null if the failure comes
            // before the array is created, or an array that may not have been filled if the copy
            // itself fails.
            IntPtr hDevMode = IntPtr.Zero;
            IntPtr pDevMode = IntPtr.Zero;
            byte[] devArray = null;

            try
            {
                if (PManager.PrinterSettings.PrinterName != printerName)
                {
                    PManager.PrinterSettings = new PrinterSettings();
                    PManager.PrinterSettings.PrinterName = printerName;
                }

                // GetHdevmode returns a new global handle owned by the caller, which the finally
                // block unlocks and frees.
                hDevMode = PManager.PrinterSettings.GetHdevmode();
                pDevMode = Win32Api.GlobalLock(hDevMode);
                int devSize = GetDevmodeSize(printerName);
                devArray = new byte[devSize];

                try
                {
                    Marshal.Copy(pDevMode, devArray, 0, devSize);
                }
                catch (Exception ex)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "PrintDialogAction.SetArrayFromDev()1 Error!!!", new string[] { ex.Message });
                }
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "PrintDialogAction.SetArrayFromDev()2 Error!!!", new string[] { ex.Message });
            }
            finally
            {
                Win32Api.GlobalUnlock(hDevMode);
                Win32Api.GlobalFree(hDevMode);
            }

            return devArray;
        }

        /// <summary>
        /// DEVMODEを印刷設定情報に保存
        /// </summary>
        public void SetArrayFromDev(string printerName)
        {
            // Performs the same copy as GetDevArray, but the bytes go into
            // PManager.PrintCustomInfo.Dev, which is first replaced with a new array.
            IntPtr hDevMode = IntPtr.Zero;
            IntPtr pDevMode = IntPtr.Zero;

            try
            {
                if (PManager.PrinterSettings.PrinterName != printerName)
                {
                    PManager.PrinterSettings = new PrinterSettings();
                    PManager.PrinterSettings.PrinterName = printerName;
                }

                hDevMode = PManager.PrinterSettings.GetHdevmode();
                pDevMode = Win32Api.GlobalLock(hDevMode);
                int devSize = GetDevmodeSize(printerName);
                byte[] devArray = new byte[devSize];
                // Dev is assigned before the copy, so if the copy fails it remains a zero-filled
                // array of devSize bytes.
                PManager.PrintCustomInfo.Dev = devArray;

                try
                {
                    Marshal.Copy(pDevMode, PManager.PrintCustomInfo.Dev, 0, devSize);
                }
                catch (Exception ex)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "PrintDialogAction.SetArrayFromDev()1 Error!!!", new string[] { ex.Message });
                }
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "PrintDialogAction.SetArrayFromDev()2 Error!!!", new string[] { ex.Message });
            }
            finally
            {
                Win32Api.GlobalUnlock(hDevMode);
                Win32Api.GlobalFree(hDevMode);
            }
        }

        /// <summary>
        /// バイト配列からDEVMODEを設定
        /// </summary>
        public void SetDevFromArray(string printerName, byte[] devArray)
        {
            IntPtr hDevMode = IntPtr.Zero;
            IntPtr pDevMode = IntPtr.Zero;

            // A null array leaves the settings unchanged.
            if (devArray == null)
            {
                return;
            }

            try
            {
                // The array must match the driver's current DEVMODE size for printerName; any
                // other length is logged and the call returns without changing anything.
                int devSize = GetDevmodeSize(printerName);
                if (devArray.Length != devSize)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "SetDevFromArray  devArray Length Diff Error. ", new string[] { "" });
                    return;
                }

                if (PManager.PrinterSettings.PrinterName != printerName)
                {
                    PManager.PrinterSettings = new PrinterSettings();
                    PManager.PrinterSettings.PrinterName = printerName;
                }

                hDevMode = PManager.PrinterSettings.GetHdevmode();
                pDevMode = Win32Api.GlobalLock(hDevMode);

                if (devArray != null)
                {
                    Marshal.Copy(devArray, 0, pDevMode, devArray.Length);
                }

                // Hands the updated DEVMODE back to the manager's PrinterSettings.
                PManager.PrinterSettings.SetHdevmode(pDevMode);
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "SetDevFromArray  Error catched. {0}", new string[] { ex.Message });
            }
            finally
            {
                Win32Api.GlobalUnlock(hDevMode);
                Win32Api.GlobalFree(hDevMode);
            }
        }

        /// <summary>
        /// バイト配列からPrintDocumentのDEVMODEを設定
        /// </summary>
        public void SetDevFromArray(PrintDocument pDoc, string printerName, byte[] devArray)
        {
            // Unlike the overload above, this changes the given document's existing
            // PrinterSettings in place instead of creating a new one, and it does not compare the
            // array length with the driver's size.
            IntPtr hDevMode = IntPtr.Zero;
            IntPtr pDevMode = IntPtr.Zero;

            try
            {
                if (pDoc.PrinterSettings.PrinterName != printerName)
                {
                    pDoc.PrinterSettings.PrinterName = printerName;
                }

                hDevMode = pDoc.PrinterSettings.GetHdevmode();
                pDevMode = Win32Api.GlobalLock(hDevMode);

                // With a null array the current DEVMODE is locked and set back unchanged.
                if (devArray != null)
                {
                    Marshal.Copy(devArray, 0, pDevMode, devArray.Length);
                }

                pDoc.PrinterSettings.SetHdevmode(pDevMode);
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "SetDevFromArray  Error catched. {}", new string[] { ex.Message });
            }
            finally
            {
                Win32Api.GlobalUnlock(hDevMode);
                Win32Api.GlobalFree(hDevMode);
            }
        }

        /// <summary>
        /// プリンターのプロパティ画面を表示し、設定結果を保存
        /// </summary>
        public bool PropertyViewUp(string printerName)
        {
            // Shows the driver's property sheet for printerName, seeded with the last settings
            // saved from that sheet for the same printer and with the manager's current copies and
            // collate values. Returns true only when the user confirms; the result is then saved
            // as bytes in PrintCustomInfo, applied to a fresh PrinterSettings, and a handle to it
            // is kept in devModePropertyViewUp. Cancel returns false and leaves the saved bytes
            // untouched; errors are logged and also return false.
            bool result = false;
            IntPtr hDevMode = IntPtr.Zero;
            IntPtr pDevMode = IntPtr.Zero;
            IntPtr hwnd = IntPtr.Zero;
            IntPtr pDevModeOutput = IntPtr.Zero;
            IntPtr hPrinter = IntPtr.Zero;

            try
            {
                if (LabelForm != null)
                {
                    hwnd = LabelForm.Handle;
                }

                OpenPrinter(printerName, out hPrinter, IntPtr.Zero);

                // Switching printers also sets PropertyChange and lets the manager reset its paper
                // size before the DEVMODE is read.
                if (PManager.PrinterSettings.PrinterName != printerName)
                {
                    PManager.PrinterSettings = new PrinterSettings();
                    PManager.PrinterSettings.PrinterName = printerName;
                    PManager.PropertyChange = true;
                    PManager.PaperSizeReSetting();
                }

                hDevMode = PManager.PrinterSettings.GetHdevmode();
                pDevMode = Win32Api.GlobalLock(hDevMode);

                // 前回プロパティ画面で設定した内容を反映
                if (PManager.PrintCustomInfo.pDevPropatySet != null &&
                    PManager.PrintCustomInfo.PropatyDeviceName == PManager.PrinterSettings.PrinterName)
                {
                    // Saved bytes are written only when they were saved for this device name, so a
                    // DEVMODE from another printer is never loaded here.
                    Marshal.Copy(PManager.PrintCustomInfo.pDevPropatySet, 0, pDevMode, (int)PManager.PrintCustomInfo.DevPropatySize);
                }

                // The manager's copies and collate values overwrite these DEVMODE fields so the
                // sheet opens with them; dmCollate is 1 for collated output and 0 otherwise.
                NileDevDefine.DEVMODE devMode = (NileDevDefine.DEVMODE)Marshal.PtrToStructure(pDevMode, typeof(NileDevDefine.DEVMODE));
                devMode.dmCopies = PManager.NowCopies;
                if (PManager.NowCollate)
                {
                    devMode.dmCollate = 1;
                }
                else
                {
                    devMode.dmCollate = 0;
                }
                Marshal.StructureToPtr(devMode, pDevMode, false);

                // The first call only sizes the output buffer for the driver's DEVMODE.
                int devSize = DocumentProperties(hwnd, hPrinter, printerName, IntPtr.Zero, pDevMode, 0);
                pDevModeOutput = Marshal.AllocHGlobal(devSize);

                // DM_IN_BUFFER merges pDevMode, DM_IN_PROMPT shows the sheet and DM_OUT_BUFFER
                // writes the result to pDevModeOutput; a return of 1 (IDOK) means the user pressed
                // OK.
                if (DocumentProperties(hwnd, hPrinter, printerName, pDevModeOutput, pDevMode,
                    DM_IN_BUFFER | DM_IN_PROMPT | DM_OUT_BUFFER) == 1)
                {
                    try
                    {
                        byte[] devArray = new byte[devSize];
                        Marshal.Copy(pDevModeOutput, devArray, 0, devSize);
                        PManager.PrintCustomInfo.pDevPropatySet = devArray;
                        PManager.PrintCustomInfo.DevPropatySize = (uint)devSize;
                        PManager.PrintCustomInfo.PropatyDeviceName = PManager.PrinterSettings.PrinterName;
                    }
                    catch
                    {
                        Console.WriteLine("Devmodeの情報登録に失敗しました");
                    }

                    // A new PrinterSettings is built from the sheet's output, so values set on the
                    // previous instance are not carried over.
                    PManager.PrinterSettings = new PrinterSettings();
                    PManager.PrinterSettings.PrinterName = printerName;
                    PManager.PrinterSettings.SetHdevmode(pDevModeOutput);

                    // The previously kept handle is freed before a new one from GetHdevmode
                    // replaces it, so only one is held at a time.
                    FreeDevModePropertyViewUp();
                    devModePropertyViewUp = PManager.PrinterSettings.GetHdevmode();
                    printerNamePropertyViewUp = printerName;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "PropertyViewUp() Error catched. {0} ", new string[] { ex.Message });
            }
            finally
            {
                // pDevModeOutput is freed here even on success, because SetHdevmode has already
                // copied its contents.
                Win32Api.GlobalUnlock(hDevMode);
                Win32Api.GlobalFree(hDevMode);
                Marshal.FreeHGlobal(pDevModeOutput);

                try
                {
                    // ClosePrinter is called even when OpenPrinter failed; a false result is only
                    // written to the console.
                    if (!ClosePrinter(hPrinter))
                    {
                        Console.Write("ClosePrinter NG!!");
                    }
                }
                catch (Exception ex)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "ClosePrinterError() Error catched. {0} ", new string[] { ex.Message });
                    hPrinter = IntPtr.Zero;
                }
            }

            return result;
        }

        /// <summary>
        /// 拡張印刷設定の確認メッセージを表示
        /// </summary>
        public void ExPrintMessageControl()
        {
            // The confirmation dialog is shown only while the user setting
            // ShowExPrintMessageSetting is false.
            if (!UserSettings.Current.ShowExPrintMessageSetting)
            {
                ExPrintSetttingsConfirmationDialog messageForm = new ExPrintSetttingsConfirmationDialog();
                messageForm.ShowDialog();
            }
        }

        #region 入力部数上限対応

        /// <summary>
        /// 指定列の入力値(部数)を合計する
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="totalNum"></param>
        internal bool GetTableValue(string columnName, ref int totalNum)
        {
            // Adds to totalNum, which is not reset first, the numeric value of every grid cell
            // whose column header, after any prefix ending in ':', equals columnName; each value
            // is capped at 9999. Returns false if any non-empty cell fails to parse as an unsigned
            // number, but keeps summing the others, so cells "3", "12000" and "x" add 3 + 9999 and
            // return false.
            bool Labelvetification = true;
            char[] spName = new char[] { ':' };

            for (int ptColumnCount = 0;
                ptColumnCount < pManager.FdWindow.GridView.ColumnCount;
                ptColumnCount++)
            {
                for (int ptRowCount = 0;
                    ptRowCount < pManager.FdWindow.GridView.RowCount; ptRowCount++)
                {
                    #region 列Header名によって処理変更
                    
                    string headerName = string.Empty;
                    // ":"記号の有無による処理分岐
                    string[] splitheaderText =
                        pManager.FdWindow.GridView.Columns[ptColumnCount].HeaderText.Split(spName);

                    // A header such as "1: Qty" gives "Qty", and one without a colon is used
                    // whole, both trimmed; only the part after the first colon is kept, so "a:b:c"
                    // gives "b".
                    if (splitheaderText.Length > 1)
                    {
                        headerName = splitheaderText[1].Trim();
                    }
                    else
                    {
                        headerName = splitheaderText[0].Trim();
                    }

                    // 列Table名と同じであれば
                    if (headerName == columnName)
                    {
                        // Null cells and empty strings are skipped and do not affect the result.
                        if (pManager.FdWindow.GridView.Rows[ptRowCount].
                                Cells[ptColumnCount].Value != null)
                        {
                            string cellValueStr = string.Empty;
                            cellValueStr = 
                                this.pManager.FdWindow.GridView.
                                    Rows[ptRowCount].
                                        Cells[ptColumnCount].Value.ToString();
                                                        
                            if (cellValueStr != string.Empty)
                            {                            
                                try
                                {
                                    // UInt32.Parse rejects negative numbers and non-numeric text,
                                    // which sends control to the catch.
                                    uint cellValueUint = UInt32.Parse(cellValueStr);

                                    // 数値が9999を超えていたら9999に加工します。
                                    if (cellValueUint > 9999)
                                    {
                                        cellValueUint = 9999;
                                    }

                                    totalNum += (int)cellValueUint;
                                }
                                catch
                                {
                                    Labelvetification = false;
                                }
                            }
                        }
                    }
                    #endregion
                }
            }

            return Labelvetification;
        }

        #endregion

        /// <summary>
        /// プリンターの解像度を設定
        /// </summary>
        internal void SetPrinterResulution(short resulution)
        {
            try
            {
                // Sets dmPrintQuality and dmYResolution to the same value in the manager's PDev
                // buffer, then reapplies that buffer to PrinterSettings; any exception is
                // swallowed.
                NileDevDefine.DEVMODE devMode = (NileDevDefine.DEVMODE)Marshal.PtrToStructure(pManager.PDev, typeof(NileDevDefine.DEVMODE));
                devMode.dmPrintQuality = resulution;
                devMode.dmYResolution = resulution;
                Marshal.StructureToPtr(devMode, pManager.PDev, false);
                PManager.PrinterSettings.SetHdevmode(pManager.PDev);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// プレビュー画面で保持しているDEVMODEを解放
        /// </summary>
        public void FreeDevModePropertyViewUp()
        {
            // Resetting the field to IntPtr.Zero makes every call after the first do nothing until
            // a new handle is stored.
            if (devModePropertyViewUp != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(devModePropertyViewUp);
                devModePropertyViewUp = IntPtr.Zero;
            }
        }

        #endregion Method
    }
}
