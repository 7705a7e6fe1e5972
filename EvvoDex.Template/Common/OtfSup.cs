/*
 * Lists the OpenType fonts reported by the native OtfSupport.dll and creates font handles for them
 * by name. UpdateFontInfo makes a throwaway 1x1 bitmap device context and calls GetOtfInfo twice:
 * once to learn the buffer size, then to fill the buffer. It keeps a raw copy of the records,
 * reads a face name from each into a list, and picks the alphabetically first name as the default.
 * CreateFont finds a name's position in that list, copies the matching record from the saved bytes
 * into unmanaged memory, and passes it to CreateOtfFont. UpdateFontInfo must run first, or
 * CreateFont returns IntPtr.Zero.
 */
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;

namespace EvvoDex.Template.Common
{
    public class OtfSup
    {
        /// <summary>
        /// Names are added in record order, so a name's position in this list is also its record
        /// index in _otfInfo; CreateFont depends on that alignment.
        /// </summary>
        private List<string> _otfFontNames = new List<string>();
        private int _otfNum;
        private string _defaultFontName = string.Empty;
        /// <summary>
        /// Raw copy of the native buffer, read as consecutive records of _sizeofEnumLogFont bytes
        /// each.
        /// </summary>
        private byte[] _otfInfo;

        #region DllimportPrivateメソッド
        [DllImport("OtfSupport.dll")]
        private static extern int GetOtfInfo(IntPtr hDC, int buffSize, IntPtr pBuff);

        [DllImport("OtfSupport.dll")]
        private static extern int CreateOtfFont(IntPtr hDC, IntPtr pBuff,
            int fontSize, int fontWidth, ushort fontStyle, double ang);
        #endregion

        #region Win32構造
        /// <summary>
        /// 92 = five 4-byte uints (20) + eight bytes (8) + 32 UTF-16 face-name chars (64); the
        /// extra 192 bytes are the 64 + 32 UTF-16 chars of the enum record, giving 284 bytes per
        /// entry.
        /// </summary>
        private static int _sizeofLogFont = 92;
        private static int _sizeofEnumLogFont = _sizeofLogFont + 192;

        /// <summary>
        /// Static scratch buffer shared by every instance and overwritten on each CreateFont call.
        /// </summary>
        private static byte[] wkOtfInfo = new byte[_sizeofEnumLogFont];
        #endregion

        #region プロパティ
        public int OtfNum
        {
            get { return _otfNum; }
            set { _otfNum = value; }
        }
        public byte[] OtfInfo
        {
            get { return _otfInfo; }
            set { _otfInfo = value; }
        }
        public List<string> OtfFontNames
        {
            get { return _otfFontNames; }
        }
        public string DefaultFontName
        {
            get { return _defaultFontName; }
        }
        #endregion

        #region コンストラクタ
        public OtfSup() { }
        #endregion

        #region フォント情報アップデートメソッド
        public void UpdateFontInfo()
        {
            // The count is reset before the native calls, so it reads 0 unless the second call
            // reports fonts.
            _otfNum = 0;

            // GetOtfInfoに渡すためのDCを作成
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1, 1);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            IntPtr hdc = g.GetHdc();

            // OTFリストの作成
            int size = GetOtfInfo(hdc, 0, IntPtr.Zero);
            // The first GetOtfInfo call gets no buffer, and its result is used as the number of
            // bytes to allocate.
            if (size > 0)
            {
                IntPtr buff = Marshal.AllocHGlobal(size);
                // The second call fills the buffer, and its result is used as the number of
                // records, not bytes.
                int num = GetOtfInfo(hdc, size, buff);
                if (num > 0)
                {
                    _otfNum = num;
                    _otfInfo = new byte[size];
                    Marshal.Copy(buff, _otfInfo, 0, size);
                }

                // _otfFontNamesにフォント名を格納する。			
                UpdateFontNames(buff, num);

                // 領域の開放
                Marshal.FreeHGlobal(buff);
            }

            // DCの解放
            g.ReleaseHdc(hdc);
            // The HDC is released before the Graphics is disposed, because GDI+ does not allow the
            // Graphics to be used or disposed while its HDC is held.
            g.Dispose();
            bmp.Dispose();

            //プレビュー用デフォルトのフォントを保持
            if (_otfFontNames.Count > 0)
            {
                // The names are sorted in a copy so that _otfFontNames keeps its record order for
                // CreateFont lookups.
                List<string> sortFont = new List<string>(_otfFontNames);
                sortFont.Sort();
                _defaultFontName = sortFont[0];
            }
        }
        #endregion


        #region UpdateFontNamesメソッド
        /// <summary>
        /// _otfFontNamesにフォント名を格納する。
        /// </summary>
        /// <param name="pBuff">OTFフォット情報リストのポインタ</param>
        /// <param name="fontNum">フォント数</param>
        protected void UpdateFontNames(IntPtr pBuff, int fontNum)
        {
            // Clearing first stops repeated updates from adding duplicate names.
            _otfFontNames.Clear();

            // フォントが無い場合
            if (fontNum == 0)
                return;

            // フォント情報リスト配列のポインタ
            Int64 p0 = pBuff.ToInt64();
            Int64 pAdd = 0;
            for (int i = 0; i < fontNum; ++i)
            {
                Win32.EnumLogFont elf =
                    (Win32.EnumLogFont)Marshal.PtrToStructure(new IntPtr(p0 + pAdd), typeof(Win32.EnumLogFont));
                string face = elf.elfLogFont.lfFaceName;
                _otfFontNames.Add(face);

                // Each record starts 284 bytes after the previous one, so entry i is read at
                // offset 284 * i.
                pAdd += _sizeofEnumLogFont;
            }
        }
        #endregion

        #region CreateFontメソッド
        public IntPtr CreateFont(IntPtr hDC, string fontName, int fontSize, int fontWidth, int fontStyle, double ang)
        {
            if ((_otfInfo == null) || (_otfFontNames.Count == 0))
                return IntPtr.Zero;

            // フォント名からフォント番号を得る
            int fno = 0;
            foreach (string s in _otfFontNames)
            {
                // The comparison is exact and case-sensitive, and the first match wins; if nothing
                // matches, fno ends equal to Count and the method returns IntPtr.Zero.
                if (s == fontName)
                    break;
                ++fno;
            }
            if (fno >= _otfFontNames.Count)
                return IntPtr.Zero;

            IntPtr buff = Marshal.AllocHGlobal(_sizeofEnumLogFont);

            // Copies the selected 284-byte record; for example, fno = 2 reads bytes 568 to 851 of
            // _otfInfo.
            for (int i = 0; i < _sizeofEnumLogFont; ++i)
                wkOtfInfo[i] = _otfInfo[_sizeofEnumLogFont * fno + i];


            Marshal.Copy(wkOtfInfo, 0, buff, _sizeofEnumLogFont);

            // The native int result is widened to an IntPtr handle, and fontStyle is truncated to
            // ushort.
            IntPtr hOtfFont = (IntPtr)CreateOtfFont(hDC, buff, fontSize,
                fontWidth, (ushort)fontStyle, ang);

            // The record buffer is needed only during the native call and is freed before
            // returning.
            Marshal.FreeHGlobal(buff);
            return hOtfFont;
        }
        #endregion
    }

    internal class Win32
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class LogFont
        {
            public uint lfHeight;
            public uint lfWidth;
            public uint lfEscapement;
            public uint lfOrientation;
            public uint lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class EnumLogFont
        {
            public LogFont elfLogFont;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string elfFullName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string elfStyle;
        }
    }
}
