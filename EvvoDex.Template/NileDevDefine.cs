using System;
using System.Runtime.InteropServices;

namespace EvvoDex.Template
{
    /// <summary>
    /// プリンタードライバー・プリンター SDK（CF2WRAP.dll）とのやり取りに使う構造体の定義です。
    /// </summary>
    public static class NileDevDefine
    {
        /// <summary>
        /// Win32 の DEVMODE 構造体（Unicode）です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEVMODE
        {
            /// <summary>
            /// ByValTStr with CharSet.Unicode keeps 32 UTF-16 characters inline, with the last one
            /// reserved for the terminating null. Field order and sizes must match the native
            /// struct exactly.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            /// <summary>
            /// In the native header these printer fields share a union with display fields; this
            /// struct lays out the printer variant.
            /// </summary>
            public short dmOrientation;
            public short dmPaperSize;
            public short dmPaperLength;
            public short dmPaperWidth;
            public short dmScale;
            public short dmCopies;
            public short dmDefaultSource;
            public short dmPrintQuality;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            /// <summary>
            /// Natively this field shares a union with dmNup.
            /// </summary>
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }

        /// <summary>
        /// Win32 の PRINTER_INFO_2 構造体（Unicode）です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PRINTER_INFO_2
        {
            /// <summary>
            /// With CharSet.Unicode these strings marshal as pointers to UTF-16 text, not as inline
            /// buffers.
            /// </summary>
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            /// <summary>
            /// Kept as a pointer because the block it points to is dmSize plus dmDriverExtra bytes
            /// long, which is larger than DEVMODE.
            /// </summary>
            public IntPtr pDevMode;
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status;
            public uint cJobs;
            public uint AveragePPM;
        }

        /// <summary>
        /// プリンタードライバー独自の色管理情報のうち UI の設定です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CMMUIINFO
        {
            /// <summary>
            /// Both reserved fields are kept so the struct keeps its 8-byte size.
            /// </summary>
            public uint dwReserved1;
            public uint dwReserved2;
        }

        /// <summary>
        /// プリンタードライバー独自の色管理情報です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CMMINFO
        {
            public CMMUIINFO CMMUiInfo;
        }

        /// <summary>
        /// プリンタードライバー独自の DEVMODE（公開部分の後にドライバーの領域が続く）です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DRVDEVMODE_NTW
        {
            /// <summary>
            /// The driver's data starts right after dmPublic, so any change to the size of DEVMODE
            /// shifts ddmCMMInfo.
            /// </summary>
            public DEVMODE dmPublic;
            public CMMINFO ddmCMMInfo;
        }

        /// <summary>
        /// ラベルカッターの設定（プリンターパラメーター 15）です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CUTINFO
        {
            /// <summary>
            /// Four 32-bit fields in this order, 16 bytes in all.
            /// </summary>
            public uint dwCutterMode;
            public uint dwCutIntervalByPiece;
            public uint dwCutIntervalByPage;
            public uint dwJobCuttingMode;
        }

        /// <summary>
        /// オーバーレイ印刷の設定（プリンターパラメーター 16）です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OVERLAYINFO
        {
            public uint dwOvlPrintMode;
            public uint dwOvlOverlayType;
            public uint dwOvlFormId;
            /// <summary>
            /// Marshalled as a 4-byte BOOL; a 1-byte form would shift every later field.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool bOvlFormIdFix;
            [MarshalAs(UnmanagedType.Bool)]
            public bool bAutoDeleteFormFile;
            /// <summary>
            /// Inline buffers of 33 and 261 characters; the marshaler keeps the last one for the
            /// null, so at most 32 and 260 characters survive.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string lptcOvlFormTitle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
            public string lptcOvlFormFileName;
        }

        /// <summary>
        /// 用紙の情報です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PAPERINFO
        {
            public uint dwPaperSize;
            public uint dwPaperType;
            public uint dwMediaType;
            public int lWidth;
            public int lLength;
            /// <summary>
            /// 64 characters inline, with the last one reserved for the null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szPaperName;
        }

        /// <summary>
        /// 用紙の番号と名前です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PAPERS_ID
        {
            public uint dwPaperSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szPaperName;
        }

        /// <summary>
        /// Win32 の POINTL 構造体です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PointL
        {
            /// <summary>
            /// Two 32-bit ints in x, y order, 8 bytes.
            /// </summary>
            public int x;
            public int y;
        }
    }
}
