/*
 * Converts between millimetres and printer dots and finds the printer resolution those conversions
 * depend on. The resolution is read from a printer's DEVMODE, taken either from the shared
 * PrintManager's PrinterSettings or from a byte array the caller passes in. When the DEVMODE gives
 * no usable value, the code queries a device context, and if that also fails it uses 1200 DPI. The
 * static DmOrientation flag chooses which field and which GetDeviceCaps axis every lookup reads.
 * PManager must be assigned before the lookups or the bar-adjust check run, and
 * CheckSupportBarAdujstDll turns a printer's driver name, a DEVMODE flag bit and the resolution
 * into an integer code.
 */
using EvvoDex.Template.Printing;

using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace EvvoDex.Template
{
    public static class Resulution
    {
        /// <summary>１インチあたりの乗数</summary>
        public const double inchMagnification = 25.4; 

        public static readonly decimal inchMagnification_decimal = 25.4M;

        public const double displayDpi = 72d;
        
        private const double DPI_600 = 600;

        /// <summary>
        /// Resolution that every GetResulution overload assigns whenever reading the DEVMODE or the
        /// device context fails.
        /// </summary>
        private const double DPI_1200 = 1200;

        /// <summary>
        /// Compared with the resolution truncated to short in CheckSupportBarAdujstDll to choose
        /// return code 3.
        /// </summary>
        private const short DPI_SQIP2 = 598;

        /// <summary>GetDeviceCaps 横方向の解像度</summary>
        private const int LOGPIXELSX = 88;

        /// <summary>GetDeviceCaps 縦方向の解像度</summary>
        private const int LOGPIXELSY = 90;

        /// <summary>
        /// Shared by every method here, so it must be assigned first; GetResulution and
        /// CheckSupportBarAdujstDll read its PrinterSettings and may replace them.
        /// </summary>
        private static PrintManager pManager = null;

        public static PrintManager PManager
        {
            get
            {
                return pManager;
            }
            set
            {
                pManager = value;
            }


        }
        /// <summary>
        /// 用紙の向き（縦＝true;横＝false）
        /// </summary>
        private static bool dmOrientation = true;
        /// <summary>
        /// Static and shared, so a change affects every later lookup: true reads dmPrintQuality and
        /// LOGPIXELSX, and false reads dmYResolution and LOGPIXELSY.
        /// </summary>
        public static bool DmOrientation
        {
            get
            {
                return dmOrientation;
            }
            set
            {
                dmOrientation = value;  
            }
        }

        /// <summary>
        /// ミリ⇒ドットに変換する(分数は四捨五入)
        /// </summary>
        /// <param name="mm">ミリ値指定</param>
        /// <returns>解像度から算出したドット値</returns>
        public static double ConvertMMToDot(double mm)
        {
            double d解像度 = Program.App_Resulution;

            // Multiplies by dots per inch, divides by millimetres per inch and rounds halves away
            // from zero; e.g. 10 mm at 600 DPI gives 236.22, which becomes 236.
            return Math.Round(mm * d解像度 / inchMagnification, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// ドット⇒ミリに変換する
        /// </summary>
        /// <param name="dot">ピクセル値指定</param>
        /// <returns>解像度から算出したミリ値</returns>
        public static double ConvertDotToMM(double dot)
        {
            double res = Program.App_Resulution;
            // A zero resolution would divide by zero, so it is replaced by 25.4, which makes the
            // result equal to the dot value passed in.
            if (res == 0)
            {
                res = inchMagnification;
            }
            // E.g. 600 dots at 600 DPI gives 600 * 25.4 / 600 = 25.4 mm.
            return dot * inchMagnification / res;
        }
        /// <summary>
        ///  デフォルトプリンタ接続されているプリンタのDPI(解像度)を取得する
        /// </summary>
        /// <param name="res"></param>
        public static void GetResulution(ref double res)
        {
            IntPtr hDev = IntPtr.Zero;
            IntPtr pDev = IntPtr.Zero;

            // Every failure inside this block, including an unassigned PManager or a result that
            // is not positive, is caught and ends with res set to 1200.
            try
            {
                //PrintDocumentのNewでPrtersettingsも作成される　そのためPrintSettings.PrinterNameがnullの場合がある
                if (string.IsNullOrEmpty(pManager.PrinterSettings.PrinterName))
                {                
                    // An empty name is replaced by new settings, which the framework sets to the
                    // default printer, so GetHdevmode then reads the default printer's DEVMODE.
                    pManager.PrinterSettings = new PrinterSettings();
                }

                // GetHdevmode allocates a global-memory copy of the DEVMODE that the caller owns,
                // and the finally block unlocks and frees it.
                hDev = pManager.PrinterSettings.GetHdevmode();

                // Locking yields the pointer that Marshal.PtrToStructure needs to read the
                // structure.
                pDev = Win32Api.GlobalLock(hDev);

                NileDevDefine.DEVMODE pInDevInfo = (NileDevDefine.DEVMODE)Marshal.PtrToStructure(pDev, typeof(NileDevDefine.DEVMODE));
                if (dmOrientation)
                {
                    res = (double)pInDevInfo.dmPrintQuality;
                }
                else
                {
                    res = (double)pInDevInfo.dmYResolution;
                }

                // A zero or negative value gives no usable DPI, because negative dmPrintQuality
                // values are quality codes rather than dots per inch, so the device context is
                // queried with the same DEVMODE.
                if (res <= 0)
                {
                    if (!GetResolutionDeviceCaps(pManager.PrinterSettings.PrinterName, pDev, ref res))
                    {
                        throw new Exception("GetResolutionFromDeviceCaps() failed");
                    }
                    // The device context can still report zero, and that is treated as a failure
                    // as well.
                    if (res <= 0)
                    {
                        throw new Exception("res <= 0 ");
                    }
                }
            }
            catch
            {
                res = DPI_1200;
            }
            finally
            {
                Win32Api.GlobalUnlock(hDev);
                Win32Api.GlobalFree(hDev);
            }
        }

        /// <summary>
        /// 解像度の取得(指定プリンタ)
        /// </summary>
        /// <param name="res"></param>
        /// <param name="printerName"></param>
        public static void GetResulution(ref double res, String printerName)
        {
            // The shared settings are replaced only when a different, non-empty name is given, and
            // the change stays in PManager after the call; an empty name keeps the current
            // printer.
            if ((pManager.PrinterSettings.PrinterName != printerName) && (printerName != string.Empty))
            {
                pManager.PrinterSettings = new PrinterSettings();
                pManager.PrinterSettings.PrinterName = printerName;
            }

            GetResulution(ref res);
        }

        /// <summary>
        /// 解像度の取得(指定デバイス)
        /// </summary>
        /// <param name="nowRes"></param>
        /// <param name="devArray"></param>
        internal static void GetResulution(ref double nowRes, byte[] devArray)
        {
            // With no DEVMODE bytes, the lookup falls back to the PManager overload.
            if (null == devArray || devArray.Length == 0)
            {
                GetResulution(ref nowRes);
                return;
            }

            try
            {
                // Pinning keeps the array at a fixed address while its DEVMODE is read and passed
                // to CreateDC.
                GCHandle gchDevArray = GCHandle.Alloc(devArray, GCHandleType.Pinned);
                if (!gchDevArray.IsAllocated)
                {
                    throw new Exception("gchDevArray = GCHandle.Alloc(), gchDevArray.IsAllocated==false ");
                }
                try
                {
                    try
                    {
                        IntPtr pDev = gchDevArray.AddrOfPinnedObject();
                        NileDevDefine.DEVMODE pInDevInfo = (NileDevDefine.DEVMODE)Marshal.PtrToStructure(pDev, typeof(NileDevDefine.DEVMODE));
                        if (dmOrientation)
                        {
                            nowRes = pInDevInfo.dmPrintQuality;
                        }
                        else
                        {
                            nowRes = pInDevInfo.dmYResolution;
                        }
                        // DEVMODEから取得出来ない場合を考えて対処しておく
                        if (nowRes <= 0)
                        {
                            // The device name stored in the DEVMODE itself is used as the printer
                            // name for CreateDC.
                            if (!GetResolutionDeviceCaps(pInDevInfo.dmDeviceName, pDev, ref nowRes))
                            {
                                throw new Exception("GetResolutionFromDeviceCaps() failed");
                            }
                            if (nowRes <= 0)
                            {
                                throw new Exception("nowRes <= 0 ");
                            }
                        }
                    }
                    catch
                    {
                        nowRes = DPI_1200;
                    }
                }
                finally
                {
                    // The pinned handle is released even when reading fails, so the array is not
                    // left fixed in memory.
                    if (gchDevArray.IsAllocated)
                    {
                        gchDevArray.Free();
                    }
                }
            }
            catch
            {
                // Catches failures from pinning itself and gives the same 1200 DPI result as the
                // inner handler.
                nowRes = DPI_1200;
            }

        }

        /// <summary>
        /// CFTSMプリンタ確認（4SQIP CFT Application Softを使用するかの確認）
        /// </summary> 
        /// <param name="printerName"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        internal static int CheckSupportBarAdujstDll(string printerName, double res)
        {

            // Traced below: 0 for an empty name or a printer that CheckSupport rejects, 1 or 3
            // from the flag and resolution checks, -2 for three listed driver names, and -1 when
            // none of these applies or an exception is logged.
            int iSupportCFT = -1;
            if (string.IsNullOrEmpty(printerName))
            {
                return 0;
            }
            bool bOpen = false;
            CFTPrinterSDK cftRSDK = null;

            cftRSDK = new CFTPrinterSDK();
            try
            {
                //--CFト製プリンタ確認（CFTPrintLib対応）--Start
                if (cftRSDK.CheckSupport(printerName))
                {
                    NileDevDefine.PRINTER_INFO_2 pinfo2 = PrintDialogAction.GetPrinterInfo(printerName);

                    // For this one driver name, the custom DEVMODE bytes held by PManager are
                    // copied over the locked DEVMODE buffer before it is read as the driver's
                    // extended structure. If the flag bit is clear, the code goes on to the
                    // open-printer path below, since this name is not in the next list.
                    if (pinfo2.pDriverName.CompareTo("Canon LX-P5500") == 0)
                    {
                        IntPtr pVirDev = IntPtr.Zero;
                        pVirDev = Win32Api.GlobalLock(pManager.PrinterSettings.GetHdevmode());
                        if (null != PManager.PrintCustomInfo.Dev)
                        {
                            Marshal.Copy(PManager.PrintCustomInfo.Dev, 0, pVirDev, (int)PManager.PrintCustomInfo.DevPropatySize);
                        }
                        NileDevDefine.DRVDEVMODE_NTW vDev = (NileDevDefine.DRVDEVMODE_NTW)Marshal.PtrToStructure(pVirDev, typeof(NileDevDefine.DRVDEVMODE_NTW));

                        // When the bit with value 4 in dwReserved2 is set, the method returns 1 at
                        // once.
                        if ((vDev.ddmCMMInfo.CMMUiInfo.dwReserved2 & 4u) != 0u)
                        {
                            iSupportCFT = 1; // TKK
                            cftRSDK.CFTClosePrinter();
                            bOpen = false;
                            return iSupportCFT;
                        }
                    }
                    //2014/06/20 CFT対応機種ごとに分類
                    if (pinfo2.pDriverName.CompareTo("Canon LX-P1500") == 0 || 
                        pinfo2.pDriverName.CompareTo("Canon CX-G2400") == 0 ||
                        pinfo2.pDriverName.CompareTo("Canon LX-P1300") == 0)
                    {// 2SQIP
                        iSupportCFT = -2;
                    }
                    else
                    {
                        // Only printers outside the three listed names are opened. Code 3 needs
                        // both a successful open and a resolution whose short value is 598; e.g.
                        // 598.9 truncates to 598 and matches.
                        bOpen = cftRSDK.CFTOpenPrinter(printerName);
                        if (bOpen)
                        {
                            if (DPI_SQIP2 == (short)res)
                            {
                                iSupportCFT = 3; // 4SQIP2
                            }
                            cftRSDK.CFTClosePrinter();
                            bOpen = false;
                        }
                    }

                }
                else
                {
                    iSupportCFT = 0;
                }
                        
              
                //--CFト製プリンタ確認（CFTPrintLib対応）--End
                       
            }
            catch (Exception ex)
            {

                // An exception is logged and leaves iSupportCFT at whatever value it already held,
                // which is -1 unless a code had been set.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "# ERROR # CheckSupportBarAdujstDll() Error = " + ex.ToString());
            }
            finally
            {
                // Closes a printer that is still open when an exception occurs between opening it
                // and the normal close.
                if (bOpen)
                {
                    cftRSDK.CFTClosePrinter();
                    bOpen = false; //初期化
                }
            }
            return iSupportCFT;
        }
        /// <summary>
        /// 印刷解像度取得(指定したデバイスから)
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="pDev"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        private static bool GetResolutionDeviceCaps(string printerName, IntPtr pDev, ref double resolution)
        {
            IntPtr hDC = IntPtr.Zero;
            bool ret = false;

            try
            {
                hDC = Win32Print.CreateDC(printerName, pDev);
                // A zero handle becomes an exception, so the catch logs it and the method returns
                // false with resolution unchanged.
                if (hDC == IntPtr.Zero)
                {
                    throw new Exception("CreateDC() failed");
                }
                // Reads horizontal pixels per logical inch for portrait and vertical for
                // landscape, matching the DEVMODE field that GetResulution chose.
                if (dmOrientation)
                {
                    resolution = Win32Print.GetDeviceCaps(hDC, LOGPIXELSX);
                }
                else
                {
                    resolution = Win32Print.GetDeviceCaps(hDC, LOGPIXELSY);
                }
                ret = true;
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "GetResolutionFromDeviceCaps() catch Exception, Message:\"{0}\"", ex.Message);
            }
            finally
            {
                // Once a device context has been created, it is deleted on every path.
                if (hDC != IntPtr.Zero)
                {
                    Win32Print.DeleteDC(hDC);
                    hDC = IntPtr.Zero;
                }
            }
            return ret;
        }
        }
}
