using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// カラーパレットの編集ダイアログ
    /// </summary>
    /// <remarks>
    /// Shows the palette as a ColorPickerSelectControlEx grid and lets the user choose the cell
    /// that the colour from ColorEditDialog replaces. The chosen cell shows the new colour at
    /// once; OK (or a double click) writes it into Colors and sets _index. "初期値に戻す" reloads
    /// the palette from the default palette file. The caller saves the result to the user file.
    /// </remarks>
    public partial class PaletteEditDialog : Form
    {
        #region メンバー
        /// <summary>
        /// パレットの列数の既定値（列数が渡されなかった時）
        /// </summary>
        private const int DefaultListWidth = 5;

        /// <summary>
        /// 編集中のパレット
        /// </summary>
        private Color[] _colors;
        /// <summary>
        /// 追加する色
        /// </summary>
        private Color _color;
        /// <summary>
        /// パレットの列数と行数
        /// </summary>
        private Size _listSize;
        /// <summary>
        /// 既定のパレットファイル
        /// </summary>
        private string _defaultFilePath;
        /// <summary>
        /// パレットの表示
        /// </summary>
        private ColorPickerSelectControlEx _palette;
        /// <summary>
        /// 追加する色を仮に表示しているセル
        /// </summary>
        private int _previewIndex = -1;
        /// <summary>
        /// パレットが小さい時のクライアントサイズ
        /// </summary>
        private Size _minClientSize;

        /// <summary>
        /// 色を追加した位置（OK で閉じた時に有効）
        /// </summary>
        public int _index = -1;

        /// <summary>
        /// 編集後のパレット
        /// </summary>
        public Color[] Colors
        {
            get { return _colors; }
        }
        #endregion

        /// <summary>
        /// カラーパレットの編集ダイアログのインスタンスを生成
        /// </summary>
        /// <param name="colors">パレットの色（null の時はパレットファイルから読み込む）</param>
        /// <param name="color">追加する色</param>
        /// <param name="listSize">パレットの列数（Width）</param>
        /// <param name="defaultFilePath">既定のパレットファイル</param>
        /// <param name="userFilePath">ユーザーのパレットファイル</param>
        public PaletteEditDialog(Color[] colors, Color color, Size listSize, string defaultFilePath, string userFilePath)
        {
            InitializeComponent();

            _color = color;
            _listSize = listSize;
            _defaultFilePath = defaultFilePath;
            // The palette is copied, so Cancel leaves the caller's array untouched. With no
            // palette handed over, the user's file is read, then the default one.
            if (colors != null)
            {
                _colors = (Color[])colors.Clone();
            }
            else
            {
                _colors = LoadFile(userFilePath) ?? LoadFile(defaultFilePath) ?? new Color[0];
            }

            panelColor.BackColor = color;
            buttonDefault.Enabled = !string.IsNullOrEmpty(defaultFilePath) && File.Exists(defaultFilePath);
            _minClientSize = ClientSize;
            CreatePalette();
        }

        #region イベントメソッド
        /// <summary>
        /// パレットのセルをクリックした時のイベントハンドラ
        /// </summary>
        private void palette_ColorClick(object sender, EventArgs e)
        {
            // The cell shown with the new colour gets its own colour back before the clicked cell
            // shows the new one.
            if (_previewIndex >= 0)
            {
                _palette.SetColor(_previewIndex, _colors[_previewIndex]);
            }
            _previewIndex = _palette.Index;
            if (_previewIndex >= 0)
            {
                _palette.SetColor(_previewIndex, _color);
            }
            buttonOK.Enabled = (_previewIndex >= 0);
        }

        /// <summary>
        /// パレットのセルをダブルクリックした時のイベントハンドラ
        /// </summary>
        private void palette_ColorDoubleClick(object sender, EventArgs e)
        {
            buttonOK.PerformClick();
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (_previewIndex < 0)
            {
                return;
            }
            _index = _previewIndex;
            _colors[_index] = _color;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 初期値に戻すボタンクリック
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            Color[] colors = LoadFile(_defaultFilePath);
            if (colors == null)
            {
                MessageBox.Show(this, "既定のパレットファイルを読み込めませんでした。", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _colors = colors;
            // The default palette may hold another number of colours, so the grid is rebuilt.
            CreatePalette();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// パレットの表示を作成し、ダイアログの大きさを合わせる
        /// </summary>
        private void CreatePalette()
        {
            if (_palette != null)
            {
                panelPalette.Controls.Remove(_palette);
                _palette.Dispose();
            }

            Size listSize = _listSize;
            if (listSize.Width <= 0)
            {
                listSize.Width = DefaultListWidth;
            }
            // autoHeight is always on, so every colour of the palette gets a cell.
            _palette = new ColorPickerSelectControlEx(_colors, listSize, true);
            _palette.Location = new Point(0, 0);
            _palette.ColorClick += new EventHandler(palette_ColorClick);
            _palette.ColorDoubleClick += new EventHandler(palette_ColorDoubleClick);
            panelPalette.Controls.Add(_palette);
            panelPalette.ClientSize = _palette.Size;

            // The grid starts on the first free (white) cell of the last row; it shows the new
            // colour from the start.
            _previewIndex = _palette.Index;
            if (_previewIndex >= 0)
            {
                _palette.SetColor(_previewIndex, _color);
            }
            buttonOK.Enabled = (_previewIndex >= 0);

            // The buttons are anchored to the right, so they follow a wider palette; the gap
            // between palette and buttons equals the form's left margin.
            int width = panelPalette.Right + panelPalette.Left + (_minClientSize.Width - buttonOK.Left);
            int height = panelPalette.Bottom + (_minClientSize.Height - (panelPalette.Top + panelPalette.Height));
            ClientSize = new Size(Math.Max(_minClientSize.Width, width), Math.Max(_minClientSize.Height, height));
        }

        /// <summary>
        /// パレットファイル（RIFF PAL 形式）の読み込み
        /// </summary>
        /// <param name="pathName">ファイルのパス</param>
        /// <returns>パレットの色。読めない時は null</returns>
        private static Color[] LoadFile(string pathName)
        {
            if (string.IsNullOrEmpty(pathName) || !File.Exists(pathName))
            {
                return null;
            }
            try
            {
                // The layout ColorTableSelectControl.SaveFile writes: "RIFF", file size, "PAL ",
                // "data", chunk size, version, count, then R, G, B and a flags byte per colour.
                using (BinaryReader br = new BinaryReader(File.OpenRead(pathName)))
                {
                    if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "RIFF")
                    {
                        return null;
                    }
                    br.ReadUInt32();
                    if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "PAL "
                        || Encoding.ASCII.GetString(br.ReadBytes(4)) != "data")
                    {
                        return null;
                    }
                    br.ReadUInt32();
                    br.ReadUInt16();
                    int count = br.ReadUInt16();
                    Color[] colors = new Color[count];
                    for (int i = 0; i < count; i++)
                    {
                        byte r = br.ReadByte();
                        byte g = br.ReadByte();
                        byte b = br.ReadByte();
                        br.ReadByte();
                        colors[i] = Color.FromArgb(255, r, g, b);
                    }
                    return colors;
                }
            }
            catch (System.Exception)
            {
                // A short or unreadable file counts as no palette.
                return null;
            }
        }
        #endregion
    }
}
