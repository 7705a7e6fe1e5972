using System;
using System.Runtime.InteropServices;

namespace EvvoDex.Template
{
    /// <summary>
    /// gdi32 のプリンターのデバイスコンテキスト関数です。
    /// </summary>
    public static class Win32Print
    {
        [DllImport("gdi32.dll", EntryPoint = "CreateDCW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("gdi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteDC(IntPtr hdc);

        /// <summary>
        /// プリンター名と DEVMODE からプリンターのデバイスコンテキストを作ります。
        /// </summary>
        public static IntPtr CreateDC(string printerName, IntPtr pDevMode)
        {
            // Only the printer name and DEVMODE are passed. A zero result means failure, and a
            // handle that is not zero must be released with DeleteDC.
            return CreateDC(null, printerName, null, pDevMode);
        }
    }
}
