using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using EvvoDex.Library.Controls;

namespace EvvoDex.Template
{
    /// <summary>
    /// 色選択ボタンに表示するカラーパレットです。
    /// パレットファイルは ColorTableSelectControl.SaveFile が書く RIFF PAL 形式です。ユーザーのファイル、
    /// 既定のファイルの順に読み、どちらもないときは組み込みの既定のパレットを使います。
    /// </summary>
    public class ColorPalette
    {
        #region 定数

        /// <summary>
        /// 既定のパレットファイル名（プログラムのフォルダー）
        /// </summary>
        private const string DefaultFileName = "Default.pal";

        /// <summary>
        /// ユーザーのパレットファイル名（ユーザーのアプリケーションデータフォルダー）
        /// </summary>
        private const string UserFileName = "User.pal";

        /// <summary>
        /// 組み込みの既定のパレット（8 列 × 6 行）
        /// </summary>
        private static readonly int[] DefaultRgb = new int[]
        {
            0xFF8080, 0xFFFF80, 0x80FF80, 0x00FF80, 0x80FFFF, 0x0080FF, 0xFF80C0, 0xFF80FF,
            0xFF0000, 0xFFFF00, 0x80FF00, 0x00FF40, 0x00FFFF, 0x0080C0, 0x8080C0, 0xFF00FF,
            0x804040, 0xFF8040, 0x00FF00, 0x008080, 0x004080, 0x8080FF, 0x800040, 0xFF0080,
            0x800000, 0xFF8000, 0x008000, 0x008040, 0x0000FF, 0x0000A0, 0x800080, 0x8000FF,
            0x400000, 0x804000, 0x004000, 0x004040, 0x000080, 0x000040, 0x400040, 0x400080,
            0x000000, 0x808000, 0x808040, 0x808080, 0x408080, 0xC0C0C0, 0x400040, 0xFFFFFF,
        };

        /// <summary>
        /// 既定のパレットの列数と行数
        /// </summary>
        private static readonly Size DefaultDisplaySize = new Size(8, 6);

        #endregion

        #region 現在のパレット

        /// <summary>
        /// Created on first read of Current, and replaced as a whole by Load.
        /// </summary>
        private static ColorPalette _current;

        /// <summary>
        /// 現在のパレットです。Load の前に読まれたときは組み込みの既定のパレットです。
        /// </summary>
        public static ColorPalette Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new ColorPalette(CreateDefaultColors());
                }
                return _current;
            }
        }

        /// <summary>
        /// パレットが読み込み直されたときに発生します。
        /// </summary>
        public static event EventHandler PaletteChanged;

        /// <summary>
        /// 既定のパレットファイルのパス
        /// </summary>
        public static string DefaultPathName
        {
            get { return Path.Combine(Application.StartupPath, DefaultFileName); }
        }

        /// <summary>
        /// ユーザーのパレットファイルのパス
        /// </summary>
        public static string UserPathName
        {
            get { return Path.Combine(Folder.UserAppDataPath, UserFileName); }
        }

        /// <summary>
        /// パレットを読み込みます（ユーザーのファイル、既定のファイル、組み込みの順）。
        /// </summary>
        public static void Load()
        {
            Color[] colors = null;
            // Only this path is guarded, because reading UserPathName can throw when the user
            // folder cannot be made.
            try
            {
                colors = LoadFile(UserPathName);
            }
            catch (Exception e)
            {
                // ユーザーのフォルダーが作れないときは既定のファイルに進みます。
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "ColorPalette.Load() {0}", e.Message);
            }
            // A file that has zero colors counts as missing, and loading falls through to the next
            // source.
            if (colors == null || colors.Length == 0)
            {
                colors = LoadFile(DefaultPathName);
            }
            if (colors == null || colors.Length == 0)
            {
                colors = CreateDefaultColors();
            }
            // Load builds a new instance instead of changing the old one. Code that still holds
            // the old Current keeps matching Colors and DisplaySize.
            _current = new ColorPalette(colors);
            if (PaletteChanged != null)
            {
                PaletteChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 色選択ボタンの「色の編集」でパレットが保存されたら読み込み直し、全パネルの色選択ボタンに反映します。
        /// </summary>
        static ColorPalette()
        {
            // The static constructor runs once, before the first use of this class. From then on,
            // every palette saved through ColorTableSelectControl reloads Current.
            ColorTableSelectControl.PaletteFileSaved += new EventHandler(colorTable_PaletteFileSaved);
        }

        private static void colorTable_PaletteFileSaved(object sender, EventArgs e)
        {
            Load();
        }

        /// <summary>
        /// パレットをユーザーのパレットファイルに保存し、読み込み直します（PaletteChanged が発生します）。
        /// </summary>
        /// <param name="colors">パレットの色</param>
        /// <returns>保存できたとき true</returns>
        public static bool SaveUserPalette(Color[] colors)
        {
            if (colors == null || colors.Length == 0)
            {
                return false;
            }
            string path;
            try
            {
                path = UserPathName;
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "ColorPalette.SaveUserPalette() {0}", e.Message);
                return false;
            }
            if (!ColorTableSelectControl.SaveFile(path, colors))
            {
                return false;
            }
            Load();
            return true;
        }

        /// <summary>
        /// パレットを編集します（設定メニューの「パレット」）。色の編集ダイアログで色を作り、
        /// 「パレットに追加」で置き換えるセルを選ぶと、ユーザーのパレットファイルに保存して全パネルに反映します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <returns>パレットを変更して保存したとき true</returns>
        public static bool EditPalette(IWin32Window owner)
        {
            ColorPalette palette = Current;
            using (ColorEditDialog dialog = new ColorEditDialog())
            {
                dialog.Color = Color.White;
                dialog._colors = palette.Colors;
                dialog._listSize = palette.DisplaySize;
                dialog._DefaultFilePath = DefaultPathName;
                dialog._UserFilePath = UserPathName;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                if (!SaveUserPalette(dialog._colors))
                {
                    MessageBox.Show(owner, "パレットを保存できませんでした。" + Environment.NewLine + UserPathName,
                        "パレット", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region インスタンス

        private readonly Color[] _colors;
        private readonly Size _displaySize;

        private ColorPalette(Color[] colors)
        {
            _colors = colors;
            int columns = DefaultDisplaySize.Width;
            // There are always 8 columns, with the row count rounded up and never less than 1. For
            // example, 48 colors give 6 rows, 50 give 7 and 1 gives 1.
            int rows = (colors.Length + columns - 1) / columns;
            _displaySize = new Size(columns, Math.Max(rows, 1));
        }

        /// <summary>
        /// パレットの色
        /// </summary>
        public Color[] Colors
        {
            get { return _colors; }
        }

        /// <summary>
        /// パレットの列数（Width）と行数（Height）
        /// </summary>
        public Size DisplaySize
        {
            get { return _displaySize; }
        }

        #endregion

        #region ファイル

        private static Color[] CreateDefaultColors()
        {
            Color[] colors = new Color[DefaultRgb.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                // Color.FromArgb(int) takes alpha from the top byte, which is 0 in DefaultRgb. The
                // colors are rebuilt here with alpha 255 so they are opaque.
                colors[i] = Color.FromArgb(255, Color.FromArgb(DefaultRgb[i]));
            }
            return colors;
        }

        /// <summary>
        /// RIFF PAL 形式のファイルを読みます。ないか読めないときは null です。
        /// </summary>
        private static Color[] LoadFile(string pathName)
        {
            if (string.IsNullOrEmpty(pathName) || !File.Exists(pathName))
            {
                return null;
            }
            try
            {
                // "RIFF"、ファイルサイズ、"PAL "、"data"、チャンクサイズ、バージョン、色数、
                // 色ごとに R、G、B、フラグの各 1 バイト。
                using (BinaryReader br = new BinaryReader(File.OpenRead(pathName)))
                {
                    if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "RIFF")
                    {
                        return null;
                    }
                    // The RIFF size is skipped. Nothing checks it against the real file length.
                    br.ReadUInt32();
                    if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "PAL "
                        || Encoding.ASCII.GetString(br.ReadBytes(4)) != "data")
                    {
                        return null;
                    }
                    // The chunk size and the version are read only to move past them.
                    br.ReadUInt32();
                    br.ReadUInt16();
                    // The count is unsigned 16-bit, so from 0 to 65535. A file shorter than the
                    // count says makes ReadByte throw, and the catch below returns null.
                    int count = br.ReadUInt16();
                    Color[] colors = new Color[count];
                    for (int i = 0; i < count; i++)
                    {
                        byte r = br.ReadByte();
                        byte g = br.ReadByte();
                        byte b = br.ReadByte();
                        // The flag byte is ignored, and every color is stored opaque.
                        br.ReadByte();
                        colors[i] = Color.FromArgb(255, r, g, b);
                    }
                    return colors;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
