using System;
using System.Runtime.InteropServices;

namespace EvvoDex.Template
{
    /// <summary>
    /// Win32 API（kernel32 のグローバルメモリ関数）の宣言です。
    /// </summary>
    public static class Win32Api
    {
        /// <summary>
        /// グローバルメモリをロックし、先頭のポインタを返します。
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalLock", SetLastError = true)]
        public static extern IntPtr GlobalLock(IntPtr hMem);

        /// <summary>
        /// グローバルメモリのロックを解除します。
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalUnlock", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GlobalUnlock(IntPtr hMem);

        /// <summary>
        /// グローバルメモリを解放します。
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalFree", SetLastError = true)]
        public static extern IntPtr GlobalFree(IntPtr hMem);
    }
}
