/*
 * Edits one colour through two linked models, hue/saturation/lightness and red/green/blue, held in
 * six int fields and mirrored in six numeric boxes. A change in one group of boxes is converted
 * into the other group by Hsl2Rgb or Rgb2Hsl, with the receiving group's ValueChanged handlers
 * detached while it is written, and then the preview, the hue/saturation square, the lightness
 * strip and its triangle marker are repainted. Mouse drags on the square and the triangle write
 * the H, S or L boxes and so follow the same path. Color must be set before loading, where it is
 * split into the fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// 色の編集ダイアログ
    /// </summary>
    public partial class ColorEditDialog : Form
    {
        #region メンバー
        /// <summary>
        /// 色
        /// </summary>
        private Color _color = Color.Black;
        /// <summary>
        /// _selectIndex receives ped._index from PaletteEditDialog in btnSelPalette_Click after
        /// that dialog returns OK; nothing else in this class reads or writes it.
        /// </summary>
        public int _selectIndex;
        /// <summary>
        /// _colors is passed into PaletteEditDialog and replaced by its Colors property when that
        /// dialog returns OK, so it carries the palette into and out of this dialog.
        /// </summary>
        public Color[] _colors;
        /// <summary>
        /// Both paths are only forwarded to the PaletteEditDialog constructor, the default path
        /// before the user path; this class does nothing else with them.
        /// </summary>
        public string _UserFilePath;
        public string _DefaultFilePath;
        /// <summary>
        /// _listSize is likewise only forwarded to PaletteEditDialog.
        /// </summary>
        public Size _listSize;

        /// <summary>
        /// 色
        /// </summary>
        public Color Color
        {
            // The setter only stores the value; the fields and boxes pick it up in
            // ColorEditDialog_Load, so it has to be set before the dialog is shown. After an OK
            // from the palette step the getter returns the colour built from the current R, G and
            // B fields.
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// H（色相）(0-359)
        /// </summary>
        private int _hue = 0;
        /// <summary>
        /// S（彩度）(0-255)
        /// </summary>
        private int _saturation = 0;
        /// <summary>
        /// L（明度）(0-255)
        /// </summary>
        private int _lightness = 0;
        /// <summary>
        /// R（赤）(0-255)
        /// </summary>
        private int _red = 0;
        /// <summary>
        /// G（緑）(0-255)
        /// </summary>
        private int _green = 0;
        /// <summary>
        /// B（青）(0-255)
        /// </summary>
        private int _blue = 0;
        /// <summary>
        /// トリアングルポインターのキャプチャー状況
        /// </summary>
        private bool trianglePointerCapture = false;
        /// <summary>
        /// 色相／彩度の指定マーカーをキャプチャーしているかどうか
        /// </summary>
        private bool hsPointerCapture = false;
        /// <summary>
        /// イベント処理中かどうか
        /// </summary>
        private bool initializing = false;
        /// <summary>
        /// トリアングルポインターの掴んでいるポイント
        /// </summary>
        private Point triangleFirstPoint = new Point(0, 0);
        /// <summary>
        /// 色相(H)値変更イベント
        /// </summary>
        private EventHandler _numericUpDown1ValueChanged;
        /// <summary>
        /// 彩度(S)値変更イベント
        /// </summary>
        private EventHandler _numericUpDown2ValueChanged;
        /// <summary>
        /// 明度(L)値変更イベント
        /// </summary>
        private EventHandler _numericUpDown3ValueChanged;
        /// <summary>
        /// 赤(R)値変更イベント
        /// </summary>
        private EventHandler _numericUpDown4ValueChanged;
        /// <summary>
        /// 緑(G)値変更イベント
        /// </summary>
        private EventHandler _numericUpDown5ValueChanged;
        /// <summary>
        /// 青(B)値変更イベント
        /// </summary>
        private EventHandler _numericUpDown6ValueChanged;

        #endregion

        /// <summary>
        /// 色の編集ダイアログのインスタンスを生成
        /// </summary>
        public ColorEditDialog()
        {
            // InitializeComponent must run first, because the numeric boxes that the handlers
            // below attach to are created there.
            InitializeComponent();

            #region H、S、LとR、G、B用のイベントを生成
            // The six ValueChanged delegates are kept in fields so that EventHandlerConnectHsl and
            // EventHandlerConnectRgb detach and reattach exactly these instances while one colour
            // model writes into the other model's boxes.
            _numericUpDown1ValueChanged = new EventHandler(numericUpDown1_ValueChanged);
            _numericUpDown2ValueChanged = new EventHandler(numericUpDown2_ValueChanged);
            _numericUpDown3ValueChanged = new EventHandler(numericUpDown3_ValueChanged);
            _numericUpDown4ValueChanged = new EventHandler(numericUpDown4_ValueChanged);
            _numericUpDown5ValueChanged = new EventHandler(numericUpDown5_ValueChanged);
            _numericUpDown6ValueChanged = new EventHandler(numericUpDown6_ValueChanged);

            // Attaching only after InitializeComponent means the designer's own setup of the boxes
            // does not run any conversion.
            numericUpDown1.ValueChanged += _numericUpDown1ValueChanged;
            numericUpDown2.ValueChanged += _numericUpDown2ValueChanged;
            numericUpDown3.ValueChanged += _numericUpDown3ValueChanged;
            numericUpDown4.ValueChanged += _numericUpDown4ValueChanged;
            numericUpDown5.ValueChanged += _numericUpDown5ValueChanged;
            numericUpDown6.ValueChanged += _numericUpDown6ValueChanged;
            #endregion
        }

        #region イベントメソッド

        /// <summary>
        /// 色の編集ロード時のイベントハンドラ
        /// </summary>
        private void ColorEditDialog_Load(object sender, EventArgs e)
        {
            // initializing makes all six ValueChanged handlers return at once while the boxes are
            // filled below; without it, setting numericUpDown1 would run Hsl2Rgb on the rounded
            // integer H, S and L and could overwrite _red, _green and _blue with values that need
            // not match the colour that was passed in.
            initializing = true;

            // R、G、Bの値を設定する
            _red = _color.R;
            _green = _color.G;
            _blue = _color.B;

            // H、S、Lの値を設定する
            double nH = 0, nS = 0, nL = 0;
            // The channels are scaled to 0.0-1.0, converted, then rescaled to the integer ranges
            // of the boxes. For pure red (255, 0, 0), rgb2hsl gives H = 0, S = 1.0 and L = 0.5, so
            // _hue = 0, _saturation = 255 and _lightness = (int)(127.5 + 0.5) = 128.
            rgb2hsl(conv255To1(_red), conv255To1(_green), conv255To1(_blue), ref nH, ref nS, ref nL);
            _hue = conv2PaiTo360(nH);
            _saturation = conv1To255(nS);
            _lightness = conv1To255(nL);

            // H、S、LとR、G、Bのテキストボックスにセットする
            numericUpDown1.Value = _hue;
            // Each value fits its box's maximum because the conversion helpers clamp before
            // scaling: hue to at most 359, the others to at most 255.
            numericUpDown2.Value = _saturation;
            numericUpDown3.Value = _lightness;
            numericUpDown4.Value = _red;
            numericUpDown5.Value = _green;
            numericUpDown6.Value = _blue;

            // Lの指定マーカーを更新する
            UpdateLPointer();

            // 各画像を再描画する
            pictureBoxHS.Refresh();
            pictureBoxL.Refresh();

            // それぞれの初期化
            trianglePointerCapture = false;
            // Clearing both drag flags here means a reused instance starts with no marker held.
            hsPointerCapture = false;

            // initializing is cleared only after all six boxes hold consistent values, so the next
            // user edit converts from a complete state.
            initializing = false;
        }
        #region H、S、Lの値変更時の処理

        /// <summary>
        /// 色相(H)値に値を変更した時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベント引数のインスタンス</param>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Returns while ColorEditDialog_Load is filling the boxes. Otherwise the box value
            // becomes _hue, R, G and B are recomputed from the three HSL fields, and all pictures
            // and the lightness marker are refreshed. The same handler runs when pictureBoxHS
            // mouse events write this box.
            if (initializing)
            {
                return;
            }
            // 値を取得し、保持する
            _hue = Decimal.ToInt32(numericUpDown1.Value);

            // H、S、Lの値をR、G、Bに反映する
            UpdateNumericUpDownRgb();

            // 各画像を再描画する
            RefreshPictures();
        }

        /// <summary>
        /// 彩度(S)値に値を変更した時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベント引数のインスタンス</param>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            // Same path as the hue handler. A drag on pictureBoxHS sets _saturation before writing
            // numericUpDown1, so the hue handler that runs first already converts with both new
            // values, and this one repeats the conversion with the same values.
            if (initializing)
            {
                return;
            }
            // 値を取得し、保持する
            _saturation = Decimal.ToInt32(numericUpDown2.Value);

            // H、S、Lの値をR、G、Bに反映する
            UpdateNumericUpDownRgb();

            // 各画像を再描画する
            RefreshPictures();
        }

        /// <summary>
        /// 明度(L)値に値を変更した時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベント引数のインスタンス</param>
        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            // Same path for lightness; this is also how a triangle drag reaches R, G and B,
            // because trianglePointer_MouseMove writes this box while the HSL handlers are still
            // attached.
            if (initializing)
            {
                return;
            }
            // 値を取得し、保持する
            _lightness = Decimal.ToInt32(numericUpDown3.Value);

            // H、S、Lの値をR、G、Bに反映する
            UpdateNumericUpDownRgb();

            // 各画像を再描画する
            RefreshPictures();
        }
        #endregion

        #region R、G、Bの値変更時の処理

        /// <summary>
        /// 赤(R)値に値を変更した時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベント引数のインスタンス</param>
        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            // Writes _red, then Rgb2Hsl rewrites all three HSL fields and boxes. For example, (0,
            // 0, 255) gives hue 239 rather than 240, because hue runs 0-359 over the full circle;
            // see conv2PaiTo360.
            if (initializing)
            {
                return;
            }
            // 値を取得し、保持する
            _red = Decimal.ToInt32(numericUpDown4.Value);

            // R、G、Bの値をH、S、Lにも反映する
            UpdateNumericUpDownHsl();

            // 各画像を再描画する
            RefreshPictures();
        }

        /// <summary>
        /// 緑(G)値に値を変更した時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベント引数のインスタンス</param>
        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            // Same path for green; a change in one RGB box does not re-enter another RGB handler,
            // since UpdateNumericUpDownHsl writes only the HSL boxes, with their handlers
            // detached.
            if (initializing)
            {
                return;
            }
            // 値を取得し、保持する
            _green = Decimal.ToInt32(numericUpDown5.Value);

            // R、G、Bの値をH、S、Lにも反映する
            UpdateNumericUpDownHsl();

            // 各画像を再描画する
            RefreshPictures();
        }

        /// <summary>
        /// 青(B)値に値を変更した時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベント引数のインスタンス</param>
        private void numericUpDown6_ValueChanged(object sender, EventArgs e)
        {
            // Same path for blue. Editing R, G and B to equal values resets the hue and saturation
            // boxes to 0, since rgb2hsl gives H = S = 0 whenever the largest and smallest channel
            // are equal.
            if (initializing)
            {
                return;
            }
            // 値を取得し、保持する
            _blue = Decimal.ToInt32(numericUpDown6.Value);

            // R、G、Bの値をH、S、Lにも反映する
            UpdateNumericUpDownHsl();

            // 各画像を再描画する
            RefreshPictures();
        }
        #endregion

        #region ボタンクリック
        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Builds an opaque colour from the R, G and B fields only; the HSL fields are not
            // consulted, since every HSL change has already been converted into R, G and B.
            _color = Color.FromArgb(255, _red, _green, _blue);
        }
        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// ヘルプボタンクリック
        /// </summary>
        private void buttonHELP_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region 色相／彩度指定マーカーのイベント

        /// <summary>
        /// 色相／彩度指定マーカーの掴み
        /// イベントハンドラ
        /// </summary>
        private void pictureBoxHS_MouseDown(object sender, MouseEventArgs e)
        {
            // 左ボタン以外は処理しない
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // 指定箇所にマーカーをセットする
            _hue = (int)(e.X * 359.0 / (pictureBoxHS.Bounds.Width - 1) + 0.5);
            // x maps linearly onto hue 0-359, and y maps onto saturation from 255 at the top to 0
            // at the bottom, both rounded. With the 205 x 172 picture box, e.X = 102 gives 102 *
            // 359 / 204 + 0.5 = 180, and e.Y = 171 gives saturation 0.
            _saturation = 255 - (int)(e.Y * 255.0 / (pictureBoxHS.Bounds.Height - 1) + 0.5);
            // Writing the boxes runs their ValueChanged handlers, which convert to R, G and B and
            // refresh the pictures; _saturation is already set, so the hue handler converts with
            // the new pair.
            numericUpDown1.Value = _hue;
            numericUpDown2.Value = _saturation;

            // 掴み状態にする
            hsPointerCapture = true;
            // Mouse capture keeps MouseMove arriving after the cursor leaves the picture box, and
            // hsPointerCapture makes pictureBoxHS_Paint skip the marker until the button is
            // released.
            pictureBoxHS.Capture = true;

            // 再描画する
            pictureBoxHS.Refresh();
        }

        /// <summary>
        /// 色相／彩度指定マーカー移動時のイベントハンドラ
        /// </summary>
        private void pictureBoxHS_MouseMove(object sender, MouseEventArgs e)
        {
            // 掴んでいない状態なら処理しない
            if (!hsPointerCapture)
            {
                return;
            }
            // マウスが画像のRECTから出ているかどうか
            bool bOutOfRange = false;
            int x = e.X;
            int y = e.Y;
            // Positions outside the picture are clamped to its last pixel on each axis, so hue
            // stays within 0-359 and saturation within 0-255; the cursor itself is then pulled
            // back onto the picture's edge.
            if (x < 0 || x > pictureBoxHS.Bounds.Width - 1 || y < 0 || y > pictureBoxHS.Bounds.Height - 1)
            {
                if (x < 0)
                {
                    x = 0;
                }
                if (x > pictureBoxHS.Bounds.Width - 1)
                {
                    x = pictureBoxHS.Bounds.Width - 1;
                }
                if (y < 0)
                {
                    y = 0;
                }
                if (y > pictureBoxHS.Bounds.Height - 1)
                {
                    y = pictureBoxHS.Bounds.Height - 1;
                }
                bOutOfRange = true;
            }
            if (bOutOfRange)
            {
                // はみ出ていた場合は、カーソルの位置を修正する
                Point ptCursor = this.PointToScreen(new Point(x, y));
                // PointToScreen maps from the form's client area, so the panel's and the picture
                // box's locations are added to turn picture coordinates into form coordinates;
                // with the designer layout, picture point (0, 0) lies at form point (14, 15).
                ptCursor.Offset(panelHS.Bounds.Location);
                ptCursor.Offset(pictureBoxHS.Bounds.Location);
                Cursor.Position = ptCursor;
            }
            // 指定箇所にマーカーをセットする
            _hue = (int)(x * 359.0 / (pictureBoxHS.Bounds.Width - 1) + 0.5);
            // Same mapping as in pictureBoxHS_MouseDown, applied to the clamped position.
            _saturation = 255 - (int)(y * 255.0 / (pictureBoxHS.Bounds.Height - 1) + 0.5);
            // No Refresh call is needed here, because the box handlers repaint the pictures, and
            // pictureBoxHS_Paint leaves out the marker during a drag.
            numericUpDown1.Value = _hue;
            numericUpDown2.Value = _saturation;
        }

        /// <summary>
        /// 色相／彩度指定マーカーを離した時のイベントハンドラ
        /// </summary>
        private void pictureBoxHS_MouseUp(object sender, MouseEventArgs e)
        {
            // The flag is read before it is cleared so the picture is redrawn only when a drag was
            // in progress; with the flag now false, Paint draws the marker at the final position.
            bool captured = hsPointerCapture;
            hsPointerCapture = false;
            pictureBoxHS.Capture = false;

            // 掴んでいた場合は再描画する
            if (captured)
            {
                pictureBoxHS.Refresh();
            }
        }
        #endregion

        #region 明度指定マーカーのイベント

        /// <summary>
        /// パネルのマウスを押下した時の処理
        /// イベントハンドラ
        /// </summary>
        private void panelL_MouseDown(object sender, MouseEventArgs e)
        {
            // 左ボタン以外は処理しない
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // e.Y is relative to the panel, and adding the panel's top turns it into a form Y,
            // which is then clamped to the strip's top and bottom edges. This handler only sees
            // clicks on the panel's margin around pictureBoxL.
            int y = e.Y + panelL.Bounds.Y;
            if (y < panelL.Bounds.Y + pictureBoxL.Bounds.Y)
            {
                y = panelL.Bounds.Y + pictureBoxL.Bounds.Y;
            }
            else if (y > panelL.Bounds.Y + pictureBoxL.Bounds.Bottom)
            {
                y = panelL.Bounds.Y + pictureBoxL.Bounds.Bottom;
            }
            // The cursor is moved onto the triangle's left edge at the clicked height, so the
            // mouse sits over the marker that is about to take capture.
            int x = trianglePointer.Bounds.X;
            // カーソルをポインターの掴んだ位置に置く
            Cursor.Position = this.PointToScreen(new Point(x, y));
            // Subtracting half the triangle's height centres it on y, and the grab point recorded
            // below is that centre, which trianglePointer_MouseMove uses as its reference. The
            // lightness value itself is recalculated only when the mouse next moves.
            y -= (trianglePointer.Bounds.Height / 2);
            // With BoundsSpecified.Y only the Y argument is applied; the zero x, width and height
            // are ignored.
            trianglePointer.SetBounds(0, y, 0, 0, BoundsSpecified.Y);
            trianglePointerCapture = true;
            triangleFirstPoint = new Point(0, trianglePointer.Bounds.Height / 2);

            // ポインターを掴みにいく
            trianglePointer.Capture = true;
        }

        /// <summary>
        /// パネルのマウスボタンを上げた時の処理
        /// イベントハンドラ
        /// </summary>
        private void panelL_MouseUp(object sender, MouseEventArgs e)
        {
            // ポインターを離す
            // 念の為リセットする
            trianglePointer.Capture = false;
            // Clears the drag state when the button is released over the panel.
            trianglePointerCapture = false;
        }

        /// <summary>
        /// 明度指定画像を押下した時の処理
        /// イベントハンドラ
        /// </summary>
        private void pictureBoxL_MouseDown(object sender, MouseEventArgs e)
        {
            // 左ボタン以外は処理しない
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // A click inside the strip needs no clamping; the panel and picture box offsets
            // convert e.Y to form coordinates, and the rest matches panelL_MouseDown.
            int y = e.Y + panelL.Bounds.Y + pictureBoxL.Bounds.Y;
            int x = trianglePointer.Bounds.X;
            // カーソルをポインターの掴んだ位置に置く
            Cursor.Position = this.PointToScreen(new Point(x, y));
            y -= (trianglePointer.Bounds.Height / 2);
            trianglePointer.SetBounds(0, y, 0, 0, BoundsSpecified.Y);
            trianglePointerCapture = true;
            triangleFirstPoint = new Point(0, trianglePointer.Bounds.Height / 2);

            // ポインターを掴みにいく
            trianglePointer.Capture = true;
        }

        /// <summary>
        /// 明度指定画像のマウスボタンを上げた時の処理
        /// イベントハンドラ
        /// </summary>
        private void pictureBoxL_MouseUp(object sender, MouseEventArgs e)
        {
            // ポインターを離す
            // 念の為リセットする
            trianglePointer.Capture = false;
            trianglePointerCapture = false;
        }

        /// <summary>
        /// ダイアログのマウスボタンを押下した時の処理
        /// イベントハンドラ
        /// </summary>
        private void ColorEditDialog_MouseDown(object sender, MouseEventArgs e)
        {
            // 左ボタン以外は処理しない
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // ポインターがつかめないような位置でマウスボタンを押していたら処理しない
            Rectangle rect = new Rectangle(panelL.Bounds.Right, panelL.Bounds.Y + pictureBoxL.Bounds.Y,
                trianglePointer.Bounds.Right - panelL.Bounds.Right + 1, pictureBoxL.Bounds.Height);
            // The rectangle is the column between the panel's right edge and the triangle's right
            // edge, as tall as the strip; with the designer layout that is x 245-254 and y 15-186.
            // Clicks elsewhere on the form are ignored.
            if (rect.Contains(e.Location))
            {
                int y = e.Y;
                int x = e.X;
                // A click left of the triangle is moved onto its left edge so the cursor lands on
                // the marker.
                if (e.X < trianglePointer.Bounds.X)
                {
                    x = trianglePointer.Bounds.X;
                }
                // カーソルをポインターの掴んだ位置に置く
                Cursor.Position = this.PointToScreen(new Point(x, y));
                y -= (trianglePointer.Bounds.Height / 2);
                trianglePointer.SetBounds(0, y, 0, 0, BoundsSpecified.Y);
                trianglePointerCapture = true;
                // The grab point keeps the horizontal offset into the triangle but uses its
                // vertical centre, which is where the triangle was just placed.
                triangleFirstPoint = new Point(x - trianglePointer.Bounds.X, trianglePointer.Bounds.Height / 2);

                // ポインターを掴みにいく
                trianglePointer.Capture = true;
            }
        }

        /// <summary>
        /// ダイアログのマウスボタンを上げた時の処理
        /// イベントハンドラ
        /// </summary>
        private void ColorEditDialog_MouseUp(object sender, MouseEventArgs e)
        {
            // ポインターを離す
            // 念の為リセットする
            trianglePointer.Capture = false;
            trianglePointerCapture = false;
        }

        /// <summary>
        /// 明度指定マーカーのマウスを押下した時の処理
        /// イベントハンドラ
        /// </summary>
        private void trianglePointer_MouseDown(object sender, MouseEventArgs e)
        {
            // 左ボタン以外は処理しない
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Unlike the other MouseDown handlers, this one does not move the triangle; the grab
            // point is where the mouse hit it, so a drag keeps that offset.
            trianglePointerCapture = true;
            triangleFirstPoint = e.Location;
            trianglePointer.Capture = true;
        }

        /// <summary>
        /// 明度指定マーカーのマウスを動かした時の処理
        /// イベントハンドラ
        /// </summary>
        private void trianglePointer_MouseMove(object sender, MouseEventArgs e)
        {
            // 掴んでいない状態なら処理しない
            if (!trianglePointerCapture)
            {
                return;
            }
            // ポインター位置盗む
            Rectangle pointerRect = trianglePointer.Bounds;
            Point cursorPoint = e.Location;
            // e.Location is relative to the triangle, and adding the triangle's location gives
            // form coordinates for any cursor correction.
            cursorPoint.Offset(pointerRect.Location);

            // pictureBoxLの上または下より外に洩れていたら、それぞれの上または下にあわせる
            bool bSetCursor = false;
            // Horizontal drift is clamped to the triangle's left and right edges, so the cursor
            // stays over the marker column.
            if (cursorPoint.X < pointerRect.Left)
            {
                cursorPoint.X = pointerRect.Left;
                bSetCursor = true;
            }
            if (cursorPoint.X > pointerRect.Right)
            {
                cursorPoint.X = pointerRect.Right;
                bSetCursor = true;
            }
            // The triangle is moved along with the mouse after every event, so measuring e.Y
            // against the fixed grab point gives the step taken since the last event.
            int dy = e.Location.Y - triangleFirstPoint.Y;
            pointerRect.Offset(0, dy);
            // top and bottom are the triangle Y values that put its centre on the strip's first
            // and last edge; with the designer layout and a 16-pixel triangle they are 15 - 8 = 7
            // and 187 - 8 = 179, the same positions UpdateLPointer gives for lightness 255 and 0.
            int top = panelL.Bounds.Top + pictureBoxL.Bounds.Top - pointerRect.Height / 2;
            int bottom = panelL.Bounds.Top + pictureBoxL.Bounds.Bottom - pointerRect.Height / 2;
            // Past either limit the triangle is pinned at that limit, and the cursor is shifted by
            // the corrected step and kept between top and bottom plus the triangle's height before
            // it is moved.
            if (pointerRect.Top < top)
            {
                dy += top - pointerRect.Top;
                cursorPoint.Y += dy;
                if (cursorPoint.Y < top)
                {
                    cursorPoint.Y = top;
                }
                bSetCursor = true;
                pointerRect.Y = top;
            }
            if (pointerRect.Top > bottom)
            {
                dy -= pointerRect.Top - bottom;
                cursorPoint.Y += dy;
                if (cursorPoint.Y > bottom + pointerRect.Height)
                {
                    cursorPoint.Y = bottom + pointerRect.Height;
                }
                bSetCursor = true;
                pointerRect.Y = bottom;
            }
            if (bSetCursor)
            {
                // カーソルを補正する
                Cursor.Position = this.PointToScreen(cursorPoint);
            }

            // ポインターを補正する
            trianglePointer.SetBounds(0, pointerRect.Y, 0, 0, BoundsSpecified.Y);

            // L値を計算する
            int nl = panelL.Bounds.Top + pictureBoxL.Bounds.Bottom - (pointerRect.Y + pointerRect.Height / 2);
            // nl is the distance from the strip's bottom edge up to the triangle's centre, scaled
            // to 0-255 and truncated. A centre at form y 101 gives 187 - 101 = 86, and 86 / 172 *
            // 255 = 127.5, stored as 127.
            nl = (int)(((double)nl / pictureBoxL.Bounds.Height) * 255);
            _lightness = nl;

            // コントロールを表示する
            EventHandlerConnectRgb(false);
            // Writing numericUpDown3 still runs numericUpDown3_ValueChanged when the value
            // changes, because only the RGB handlers are detached. That handler converts to R, G
            // and B, reattaches the RGB handlers inside UpdateNumericUpDownRgb, and through
            // UpdateLPointer snaps the triangle to the rounded value; 127 puts its centre back at
            // 101. The EventHandlerConnectRgb(true) call that follows removes before adding, so
            // the RGB handlers end up attached once.
            numericUpDown3.Value = _lightness;
            EventHandlerConnectRgb(true);
        }

        /// <summary>
        /// 明度指定マーカーのマウスを離した時の処理
        /// イベントハンドラ
        /// </summary>
        private void trianglePointer_MouseUp(object sender, MouseEventArgs e)
        {
            // ポインターを離す
            trianglePointer.Capture = false;
            trianglePointerCapture = false;
        }
        #endregion

        #region 描画メソッド

        /// <summary>
        /// 画像を描画する時のイベントハンドラ「色相／彩度」
        /// </summary>
        private void pictureBoxHS_Paint(object sender, PaintEventArgs e)
        {
            // マウスダウン中は処理しない
            if (hsPointerCapture)
            {
                // During a drag the marker is left out and only the picture's image shows; the
                // marker is drawn again after pictureBoxHS_MouseUp refreshes.
                return;
            }
            Graphics g = e.Graphics;
            GraphicsState s = g.Save();
            // Maps the fields back to a pixel: hue 180 and saturation 0 on the 205 x 172 box give
            // (103, 172).
            Point pt = new Point((int)(pictureBoxHS.Bounds.Width * _hue / 359.0 + 0.5),
                (int)(pictureBoxHS.Bounds.Height * (255.0 - _saturation) / 255.0 + 0.5));
            // Four small bars sit above, right of, below and left of the point, each starting 5
            // pixels out, so the 9 x 9 centre around the selected colour stays uncovered.
            Rectangle[] rect = new Rectangle[]{
                new Rectangle(pt.X - 1, pt.Y - 9, 3, 5),
                new Rectangle(pt.X + 5, pt.Y - 1, 5, 3),
                new Rectangle(pt.X - 1, pt.Y + 5, 3, 5),
                new Rectangle(pt.X - 9, pt.Y - 1, 5, 3),
            };
            SolidBrush brush = new SolidBrush(Color.Black);
            foreach (Rectangle r in rect)
            {
                g.FillRectangle(brush, r);
            }

            g.Restore(s);
        }

        /// <summary>
        /// 画像を描画する時のイベントハンドラ「明度」
        /// </summary>
        private void pictureBoxL_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            GraphicsState s = g.Save();
            Rectangle rect = pictureBoxL.ClientRectangle;

            // H and S are read from the boxes rather than the fields; the two agree, because each
            // place that sets _hue or _saturation either reads the box or writes it right after.
            double nH = conv360To2Pai(Decimal.ToInt32(numericUpDown1.Value));
            double nS = conv255To1(Decimal.ToInt32(numericUpDown2.Value));
            // The table holds 256 colours with the current hue and saturation, running from
            // lightness 255 at index 0 down to lightness 0 at index 255.
            Color[] colors = new Color[256];
            for (int i = 255; i >= 0; i--)
            {
                double nR = 0, nG = 0, nB = 0;
                hsl2rgb(nH, nS, conv255To1(i), ref nR, ref nG, ref nB);
                colors[255 - i] = Color.FromArgb(255,
                    (byte)conv1To255(nR),
                    (byte)conv1To255(nG),
                    (byte)conv1To255(nB));
            }
            // Each row picks its entry by scaling y onto 0-255, so the top row is the lightest and
            // the bottom row is black; on a 172-pixel strip, row 86 takes index 255 * 86 / 171 =
            // 128, which is lightness 127.
            for (int y = 0; y < rect.Height; ++y)
            {
                Point SLocation = new Point(rect.X, rect.Y + y);
                Point ELocation = new Point(rect.Right, rect.Y + y);
                Pen pen = new Pen(colors[(int)(255.0 * y / (rect.Height - 1))], 1);
                g.DrawLine(pen, SLocation, ELocation);
                pen.Dispose();
            }

            g.Restore(s);
        }

        /// <summary>
        /// 画像を描画する時のイベントハンドラ
        /// </summary>
        private void pictureBoxPreview_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            GraphicsState s = g.Save();
            Rectangle rect = pictureBoxPreview.ClientRectangle;
            // Fills with the R, G and B fields, which each value handler updates before it calls
            // RefreshPictures.
            SolidBrush brush = new SolidBrush(Color.FromArgb(255, _red, _green, _blue));
            g.FillRectangle(brush, rect);

            g.Restore(s);
        }
        #endregion
        #endregion

        #region メソッド

        /// <summary>
        /// H、S、LをR、G、Bに反映するメソッド
        /// </summary>
        private void UpdateNumericUpDownRgb()
        {
            // Hsl2Rgb writes _red, _green and _blue directly through ref. The RGB handlers are
            // detached while their boxes are written; otherwise each write would run Rgb2Hsl and
            // rewrite H, S and L from the rounded RGB, for example resetting a hue of 200 to 0
            // once saturation reaches 0 and the colour turns grey.
            Hsl2Rgb(_hue, _saturation, _lightness, ref _red, ref _green, ref _blue);
            EventHandlerConnectRgb(false);
            numericUpDown4.Value = _red;
            numericUpDown5.Value = _green;
            numericUpDown6.Value = _blue;
            EventHandlerConnectRgb(true);
        }

        /// <summary>
        /// R、G、BをH、S、Lに反映するメソッド
        /// </summary>
        private void UpdateNumericUpDownHsl()
        {
            // Mirror image of UpdateNumericUpDownRgb: the HSL handlers are detached so that
            // writing the H, S and L boxes does not convert back into R, G and B.
            Rgb2Hsl(_red, _green, _blue, ref _hue, ref _saturation, ref _lightness);
            EventHandlerConnectHsl(false);
            numericUpDown1.Value = _hue;
            numericUpDown2.Value = _saturation;
            numericUpDown3.Value = _lightness;
            EventHandlerConnectHsl(true);
        }

        /// <summary>
        /// H、S、Lテキストボックスのイベントハンドラ連結(連結解除)
        /// </summary>
        /// <param name="connectCase">false:イベントハンドラ解除、true:イベントハンドラ連結</param>
        private void EventHandlerConnectHsl(bool connectCase)
        {
            // This method adds without first removing, so a true call must follow a false call;
            // two true calls in a row would attach each handler twice.
            if (!connectCase)
            {
                numericUpDown1.ValueChanged -= _numericUpDown1ValueChanged;
                numericUpDown2.ValueChanged -= _numericUpDown2ValueChanged;
                numericUpDown3.ValueChanged -= _numericUpDown3ValueChanged;
            }
            else
            {
                numericUpDown1.ValueChanged += _numericUpDown1ValueChanged;
                numericUpDown2.ValueChanged += _numericUpDown2ValueChanged;
                numericUpDown3.ValueChanged += _numericUpDown3ValueChanged;
            }
        }

        /// <summary>
        /// R、G、Bのイベントハンドラ連結(連結解除)
        /// </summary>
        /// <param name="connectCase">false:イベントハンドラ解除、true:イベントハンドラ連結</param>
        private void EventHandlerConnectRgb(bool connectCase)
        {
            if (!connectCase)
            {
                numericUpDown4.ValueChanged -= _numericUpDown4ValueChanged;
                numericUpDown5.ValueChanged -= _numericUpDown5ValueChanged;
                numericUpDown6.ValueChanged -= _numericUpDown6ValueChanged;
            }
            else
            {
                // Removing before adding keeps a single subscription even when the handlers are
                // already attached, as happens when the numericUpDown3 write in
                // trianglePointer_MouseMove reattaches them inside UpdateNumericUpDownRgb before
                // that method's own true call.
                numericUpDown4.ValueChanged -= _numericUpDown4ValueChanged;
                numericUpDown5.ValueChanged -= _numericUpDown5ValueChanged;
                numericUpDown6.ValueChanged -= _numericUpDown6ValueChanged;
                numericUpDown4.ValueChanged += _numericUpDown4ValueChanged;
                numericUpDown5.ValueChanged += _numericUpDown5ValueChanged;
                numericUpDown6.ValueChanged += _numericUpDown6ValueChanged;
            }
        }

        /// <summary>
        /// 全体の画像と明度指定マーカーを再描画する
        /// </summary>
        private void RefreshPictures()
        {
            // All three pictures repaint from the current fields and boxes, and then the triangle
            // is moved to match _lightness.
            pictureBoxPreview.Refresh();
            pictureBoxHS.Refresh();
            pictureBoxL.Refresh();
            UpdateLPointer();
        }

        /// <summary>
        /// 明度指定マーカーを更新する
        /// </summary>
        private void UpdateLPointer()
        {
            // ポインター位置の更新
            int ny = panelL.Bounds.Top + pictureBoxL.Bounds.Bottom;
            // The triangle's centre sits at the strip's bottom edge minus lightness scaled to the
            // strip height, rounded. With the designer layout, lightness 0 puts the centre at form
            // y 187, 255 puts it at 15, and 128 puts it at 187 - 86 = 101.
            ny -= (int)((double)pictureBoxL.Bounds.Height * _lightness / 255.0 + 0.5);
            ny -= (trianglePointer.Bounds.Height / 2);
            trianglePointer.SetBounds(0, ny, 0, 0, BoundsSpecified.Y);
        }

        /// <summary>
        /// RGBをHSLに変換するメソッド
        /// </summary>
        /// <param name="nR">R</param>
        /// <param name="nG">G</param>
        /// <param name="nB">B</param>
        /// <param name="nH">ref H</param>
        /// <param name="nS">ref S</param>
        /// <param name="nL">ref L</param>
        private void Rgb2Hsl(int nR, int nG, int nB, ref int nH, ref int nS, ref int nL)
        {
            // The integer channels are scaled to 0.0-1.0 and converted, and the results are
            // rescaled to hue 0-359 and to S and L in 0-255.
            double H = 0, S = 0, L = 0;
            rgb2hsl(conv255To1(nR), conv255To1(nG), conv255To1(nB), ref H, ref S, ref L);
            nH = conv2PaiTo360(H);
            nS = conv1To255(S);
            nL = conv1To255(L);
        }

        /// <summary>
        /// RGB(0.0-1.0)をHSL(0.0-1.0)に変換するメソッド
        /// </summary>
        /// <param name="R">R</param>
        /// <param name="G">G</param>
        /// <param name="B">B</param>
        /// <param name="H">ref H</param>
        /// <param name="S">ref S</param>
        /// <param name="L">ref L</param>
        private void rgb2hsl(double R, double G, double B, ref double H, ref double S, ref double L)
        {
            // M1 becomes the largest channel and M2 the smallest; on ties, M1 takes the first of
            // R, G and B in that order.
            double M1, M2;
            // MAX, minを求める
            if (R >= G && R >= B)
            {
                M1 = R;
            }
            else if (G >= B)
            {
                M1 = G;
            }
            else
            {
                M1 = B;
            }
            if (R < G && R < B)
            {
                M2 = R;
            }
            else if (G < B)
            {
                M2 = G;
            }
            else
            {
                M2 = B;
            }

            double nH = 0, nS, nL;
            // Lightness is the mean of the largest and smallest channel. When they are equal the
            // colour is grey and hue and saturation are both 0, which also avoids dividing by M1 -
            // M2 = 0 below.
            nL = (M1 + M2) / 2;
            // グレーの場合は色相(H)と彩度(S)は0
            if (M1 == M2)
            {
                nS = nH = 0;
            }
            else
            {
                // The spread is divided by M1 + M2 up to lightness 0.5 and by 2 - (M1 + M2) above
                // it, so saturation is 1.0 whenever the smallest channel is 0 in the lower half or
                // the largest is 1 in the upper half.
                if (nL <= 0.5)
                {
                    nS = (M1 - M2) / (M1 + M2);
                }
                else
                {
                    nS = (M1 - M2) / (2 - (M1 + M2));
                }
                double cR = (M1 - R) / (M1 - M2);
                double cG = (M1 - G) / (M1 - M2);
                double cB = (M1 - B) / (M1 - M2);
                // Hue in radians comes from whichever channel is the largest, each covering a 2π/3
                // sector offset by 0, 2π/3 or 4π/3. Magenta (1, 0, 1) takes the red branch with cB
                // - cG = -1, giving -π/3, which the wrap below turns into 5π/3.
                if (R == M1)
                {
                    nH = Math.PI / 3 * (cB - cG);
                }
                else if (G == M1)
                {
                    nH = Math.PI / 3 * (2 + cR - cB);
                }
                else if (B == M1)
                {
                    nH = Math.PI / 3 * (4 + cG - cR);
                }
                if (nH < 0)
                {
                    nH += Math.PI * 2;
                }
            }

            H = nH;
            S = nS;
            L = nL;
        }

        /// <summary>
        /// HSLをRGBに変換するメソッド
        /// </summary>
        /// <param name="nH">H</param>
        /// <param name="nS">S</param>
        /// <param name="nL">L</param>
        /// <param name="nR">ref R</param>
        /// <param name="nG">ref G</param>
        /// <param name="nB">ref B</param>
        private void Hsl2Rgb(int nH, int nS, int nL, ref int nR, ref int nG, ref int nB)
        {
            // The helpers clamp out-of-range integers into 0-359 and 0-255 before the conversion.
            double R = 0, G = 0, B = 0;
            hsl2rgb(conv360To2Pai(nH), conv255To1(nS), conv255To1(nL), ref R, ref G, ref B);
            nR = conv1To255(R);
            nG = conv1To255(G);
            nB = conv1To255(B);
        }

        /// <summary>
        /// HSL(0.0-1.0)をRGB(0.0-1.0) に変換するサブ・ルーチン
        /// </summary>
        /// <param name="H">H</param>
        /// <param name="S">S</param>
        /// <param name="L">L</param>
        /// <param name="R">ref R</param>
        /// <param name="G">ref G</param>
        /// <param name="B">ref B</param>
        private void hsl2rgb(double H, double S, double L, ref double R, ref double G, ref double B)
        {
            double M1, M2;

            // M2 is the top and M1 the bottom of the channel range for this lightness and
            // saturation, and because M1 = 2L - M2 the two always average to L.
            if (L <= 0.5)
            {
                M2 = L * (1.0 + S);
            }
            else
            {
                M2 = L + S - L * S;
            }
            M1 = 2.0 * L - M2;
            double nR, nG, nB;
            // Zero saturation gives grey directly, and H is then not used.
            if (S == 0)
            {
                nB = nG = nR = L;
            }
            else
            {
                // Each channel reads the same profile at the hue shifted by +2π/3, 0 and -2π/3.
                // For H = 0, S = 1, L = 0.5 (M2 = 1, M1 = 0), red reads 2π/3 and gets 1, green
                // reads 0 and gets 0, and blue reads 4π/3 after wrapping and gets 0.
                nR = hsl2rgbSub(M1, M2, H + (double)2 * Math.PI / 3.0);
                nG = hsl2rgbSub(M1, M2, H);
                nB = hsl2rgbSub(M1, M2, H - (double)2 * Math.PI / 3.0);
            }

            R = nR;
            G = nG;
            B = nB;
        }

        /// <summary>
        /// hsl2rgb() で使用するサブ・ルーチン
        /// </summary>
        /// <param name="M1"></param>
        /// <param name="M2"></param>
        /// <param name="h"></param>
        private double hsl2rgbSub(double M1, double M2, double h)
        {
            // A single wrap is enough, because callers pass H between 0 and 2π shifted by at most
            // 2π/3, so h lies between -2π/3 and 8π/3.
            if (h < 0)
            {
                h += ((double)2 * Math.PI);
            }
            else if (h > ((double)2 * Math.PI))
            {
                h -= ((double)2 * Math.PI);
            }
            double result;
            // The profile rises from M1 to M2 over the first π/3, stays at M2 until π, falls back
            // to M1 by 4π/3, and stays at M1 for the rest of the circle.
            if (h < (Math.PI / 3))
            {
                result = M1 + ((M2 - M1) * h / (Math.PI / 3));
            }
            else if (h < Math.PI)
            {
                result = M2;
            }
            else if (h < (Math.PI * 4 / 3))
            {
                result = M1 + ((M2 - M1) * (4.0 * Math.PI / 3.0 - h) / (Math.PI / 3.0));
            }
            else
            {
                result = M1;
            }
            return result;
        }

        /// <summary>
        /// R、G、Bの各値を 0-255 から 0.0-1.0 に変換する
        /// </summary>
        /// <param name="nValue">変換する値</param>
        /// <returns>変換した値</returns>
        private double conv255To1(int nValue)
        {
            // Out-of-range integers are clamped to 0-255 before scaling, so 300 becomes 1.0.
            if (nValue < 0)
            {
                nValue = 0;
            }
            else if (nValue > 255)
            {
                nValue = 255;
            }
            return nValue / 255.0;
        }

        /// <summary>
        /// R、G、Bの各値を 0.0-1.0 から 0-255に変換する
        /// </summary>
        /// <param name="dValue">変換する値</param>
        /// <returns>変換した値</returns>
        private int conv1To255(double dValue)
        {
            // Clamps to 0.0-1.0 and rounds half up, so 0.5 becomes (int)(127.5 + 0.5) = 128.
            if (dValue < 0)
            {
                dValue = 0;
            }
            else if (dValue > 1)
            {
                dValue = 1;
            }
            return (int)(dValue * 255.0 + 0.5);
        }

        /// <summary>
        /// H の値を 0-359 から 0-2π に変換する
        /// </summary>
        /// <param name="nValue">変換する値</param>
        /// <returns>変換した値</returns>
        private double conv360To2Pai(int nValue)
        {
            // Hue 0-359 is spread over the full circle, so 359 maps to 2π, the same angle as 0,
            // and 120 maps to 120 * 360 / 359, about 120.33 degrees, expressed in radians.
            if (nValue < 0)
            {
                nValue = 0;
            }
            else if (nValue > 359)
            {
                nValue = 359;
            }
            return nValue * 360.0 / 359.0 / 180.0 * Math.PI;
        }

        /// <summary>
        /// H の値を 0-2π から 0-359 に変換する
        /// </summary>
        /// <param name="dValue">変換する値</param>
        /// <returns>変換した値</returns>
        private int conv2PaiTo360(double dValue)
        {
            if (dValue < 0)
            {
                dValue = 0;
            }
            else if (dValue > (2.0 * Math.PI))
            {
                dValue = (2.0 * Math.PI);
            }
            // Converts to degrees, then scales by 359/360 and rounds: 240 degrees (pure blue)
            // gives 239.33 + 0.5, stored as 239, and 2π gives 359. Passing 120 through
            // conv360To2Pai and back returns 120.
            dValue = dValue / Math.PI * 180;
            return (int)(dValue * (359.0 / 360.0) + 0.5);
        }
        #endregion

        private void btnSelPalette_Click(object sender, EventArgs e)
        {
            // The palette dialog receives the current palette, the colour built from the R, G and
            // B fields, the list size and both file paths.
            PaletteEditDialog ped = new PaletteEditDialog(_colors, Color.FromArgb(255, this._red, this._green, this._blue), this._listSize, this._DefaultFilePath, this._UserFilePath);
            if (ped.ShowDialog() == DialogResult.OK)
            {
                // After OK, the current colour, the returned palette and the returned index are
                // stored, and this dialog's DialogResult is set to OK, which closes it when it is
                // shown with ShowDialog.
                _color = Color.FromArgb(255, this._red, this._green, this._blue);
                _colors = ped.Colors;
                _selectIndex = ped._index;
                this.DialogResult = DialogResult.OK;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // whether or not the user chose OK.
            ped.Dispose();
        }

        private void numericUpDown1_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text on entry lets typed digits replace the value; the other
            // five Enter handlers do the same for their own boxes.
            numericUpDown1.Select(0, numericUpDown1.Text.Length);
        }

        private void numericUpDown2_Enter(object sender, EventArgs e)
        {
            numericUpDown2.Select(0, numericUpDown2.Text.Length);
        }

        private void numericUpDown3_Enter(object sender, EventArgs e)
        {
            numericUpDown3.Select(0, numericUpDown3.Text.Length);
        }

        private void numericUpDown4_Enter(object sender, EventArgs e)
        {
            numericUpDown4.Select(0, numericUpDown4.Text.Length);
        }

        private void numericUpDown5_Enter(object sender, EventArgs e)
        {
            numericUpDown5.Select(0, numericUpDown5.Text.Length);
        }

        private void numericUpDown6_Enter(object sender, EventArgs e)
        {
            numericUpDown6.Select(0, numericUpDown6.Text.Length);
        }
    }
}
