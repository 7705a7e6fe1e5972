using System.Runtime.InteropServices;

namespace EvvoDex.Template
{
    /// <summary>
    /// Win32 の WINDOWINFO 構造体です（user32 GetWindowInfo）。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWINFO
    {
        /// <summary>
        /// Set cbSize to Marshal.SizeOf(typeof(WINDOWINFO)) before calling GetWindowInfo. The field
        /// order must match the native layout.
        /// </summary>
        public uint cbSize;
        public RECT rcWindow;
        public RECT rcClient;
        /// <summary>
        /// ウィンドウスタイル
        /// </summary>
        public uint dwStyle;
        public uint dwExStyle;
        public uint dwWindowStatus;
        public uint cxWindowBorders;
        public uint cyWindowBorders;
        public ushort atomWindowType;
        public ushort wCreatorVersion;

        /// <summary>
        /// Win32 の RECT 構造体です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            /// <summary>
            /// These are the window's edges in screen pixels, where right and bottom lie just
            /// outside the rectangle.
            /// </summary>
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
