/*
 * Shows a grid of 20-pixel color swatches, one for each entry of the constructor's color array,
 * and tracks which one is selected. Each swatch is a nested RadioButton subclass that paints its
 * own color and a selection frame by reading the parent's Index. Because of that, the parent must
 * repaint both the old and the new swatch whenever Index changes. A click on a swatch updates
 * Index, repaints both swatches and raises ColorClick, and a double-click raises ColorDoubleClick.
 * SetColor and UpdateColors change swatch colors after construction, and Redraw repaints all of
 * them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace EvvoDex.Library.Controls
{
    internal class ColorPickerSelectControlEx : Control
    {

        //色選択コントロールクラス
        ColorRadioButton[] boxes = null;
        /// <summary>
        /// Position of the selected swatch in the color array; each swatch compares it with its own
        /// index when painting.
        /// </summary>
        private int _index;
        public int Index
        {
            get
            {
                return this._index;
            }
        }


        //コントラクタ
        public ColorPickerSelectControlEx
                    ( System.Drawing.Color[] colors
                    , System.Drawing.Size listSize
                    , bool autoHeight)
        {
            //コンポーネント初期化
            this.InitializeComponent();

            //クライアントエリア確保
            this.ClientSize = new System.Drawing.Size(100, 100);

            //背景色を白に
            this.BackColor = SystemColors.Window;

            //初期化
            if (colors != null)
            {

                //存在するデータ分だけ色選択ボックスインスタンスを作る
                this.boxes = new ColorRadioButton[colors.Length];

                //色選択ボックスを並べる
                int x, y;
                Point loc;
                // Counts the swatches placed so far, and equals the color index of the next cell
                // to fill.
                int index = 0;

                if (autoHeight)
                {
                    // Rows needed to hold every color at the given column count, rounded up: 30
                    // colors in 8 columns gives ceil(3.75) = 4 rows and a 161x80 client area.
                    listSize.Height = (int)Math.Ceiling((double)colors.Length / (double)listSize.Width);
                }

                //クライアントエリア確保
                this.ClientSize = new System.Drawing.Size(listSize.Width * 20 + 1, listSize.Height * 20);

                for (y = 0; y < listSize.Height; y++)
                {

                    for (x = 0; x < listSize.Width; x++)
                    {
                        // Cells past the end of the array stay empty, so the last row may be
                        // partial.
                        if (index < colors.Length)
                        {
                            loc = new Point(x * 20 + 10, y * 20 + 10);
                            //配置
                            this.boxes[index] = new ColorRadioButton(colors[index], index);
                            this.boxes[index].CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            this.boxes[index].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            this.boxes[index].AutoSize = false;
                            // loc is the cell center, so the bounds place a 20x20 swatch at x*20,
                            // y*20.
                            this.boxes[index].Bounds = new Rectangle(loc.X - 10, loc.Y - 10, 20, 20);

                            this.boxes[index].Click += new EventHandler(ColorPickerSelectControl_Click);
                            this.boxes[index].MouseDoubleClick += new MouseEventHandler(ColorPickerSelectControlEx_DoubleClick);

                            this.Controls.Add(this.boxes[index]);

                            index++;
                        }
                    }
                }

                // The last color is selected by default, unless a pure white (alpha ignored)
                // occurs among the last 12 colors; then the first such white wins. With 16 colors
                // the scan covers indices 4 to 15.
                this._index = colors.Length - 1;
                index = Math.Max(0, colors.Length - 12);

                for ( ; index < colors.Length; index++)
                {
                    if (colors[index].R == 255 && colors[index].G == 255 && colors[index].B== 255)
                    {
                        this._index = index;
                        break;
                    }
                }
            }
        }

        //ボックスのカラー変更
        public void SetColor(int index, Color color)
        {
            // Finds the swatch by its stored index rather than by array position and repaints only
            // that one; an index that matches no swatch changes nothing.
            foreach (ColorRadioButton button in this.boxes)
            {
                if (index == button.Index)
                {
                    button.Color = color;
                    button.Refresh();
                    return;
                }
            }
        }

        /// <summary>
        /// Assigns colors by position without repainting, so call Redraw afterwards; colors must
        /// have at least as many entries as there are swatches, or indexing throws.
        /// </summary>
        public void UpdateColors(Color[] colors)
        {
            int index = 0;
            foreach (ColorRadioButton button in this.boxes)
            {
                button.Color = colors[index];
                index++;
            }

        }

        public void Redraw()
        {
            foreach (ColorRadioButton button in this.boxes)
            {
                button.Refresh();
            }
        }

        #region イベント定義

        //ボタンクリックで
        public event EventHandler ColorClick;
        /// <summary>
        /// Raised with this control as sender, so handlers read Index to learn the chosen color
        /// position.
        /// </summary>
        protected virtual void OnColorClick(object sender)
        {
            if (ColorClick != null)
            {
                ColorClick(sender, EventArgs.Empty);
            }
        }

        //ボタンダブルクリックで
        public event EventHandler ColorDoubleClick;
        protected virtual void OnColorDoubleClick(object sender)
        {
            if (ColorDoubleClick != null)
            {
                ColorDoubleClick(sender, EventArgs.Empty);
            }
        }
        #endregion

        #region プライベートメソッド

        //クリック時
        private void ColorPickerSelectControl_Click(object sender, System.EventArgs e)
        {
            // Only clicks from one of this control's own swatches raise ColorClick; clicking the
            // already selected swatch still raises it, but without repainting.
            bool isEvent = false;

            //選択ボタン、変更ボタンそれぞれのクリック時の動作
            foreach (ColorRadioButton button in this.boxes)
            {
                if (sender == button)
                {
                    //クリックされたボタンが既存のボタンと異なるなら
                    if (this._index != button.Index)
                    {
                        //ボタンを記憶
                        int temp = this._index;
                        // The old index is kept so that both the swatch losing its frame and the
                        // one gaining it get repainted.
                        this._index = button.Index;

                        //再描画
                        this.InvalidateBtn(temp);
                        this.InvalidateBtn(this._index);
                    }

                    isEvent = true;
                    break;
                }
            }

            if (isEvent)
            {
                this.OnColorClick(this);
            }
        }

        //ダブルクリック時
        private void ColorPickerSelectControlEx_DoubleClick( object sender, MouseEventArgs e)
        {
            // Forwards the double-click with this control as sender and leaves Index unchanged.
            this.OnColorDoubleClick(this);

        }
        
        //初期化
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }

        //再描画要求
        private void InvalidateBtn(int index)
        {
            // Negative indexes are skipped, and only the first swatch whose stored index matches
            // is repainted.
            if (index >= 0)
            {
                foreach (ColorRadioButton button in this.boxes)
                {
                    if (index == button.Index)
                    {
                        button.Refresh();
                        return;

                    }
                }
            }
        }
        #endregion


        #region クラス定義

        //ボタンを表示する際使われるクラス
        private class ColorRadioButton : RadioButton
        {
            private Color color;
            private int index;

            //ボタンのカラー
            public Color Color
            {
                get
                {
                    return this.color;
                }
                set
                {
                    this.color = value;
                }
            }

            //ボタンが親のコントロールではＮ番目に表示されるか
            public int Index
            {
                get
                {
                    return this.index;
                }
            }

            //コントラクタ
            public ColorRadioButton(Color color, int index)
            {
                // index is fixed at construction and is the value the parent compares against its
                // own Index.
                this.color = color;
                this.index = index;
                this.Appearance = System.Windows.Forms.Appearance.Button;
                this.FlatAppearance.BorderSize = 0;
                this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

                // Enables standard Click raising on the button so the parent's Click handler
                // receives swatch clicks.
                this.SetStyle(ControlStyles.StandardClick, true);

                //描画
                this.Paint += new PaintEventHandler(ColorRadioButton_Paint);
            }


            //描画
            private void ColorRadioButton_Paint(object sender, PaintEventArgs e)
            {
                Pen deco1 = new Pen(Brushes.Black);
                Brush back = new SolidBrush(this.color);

                //枠内を塗りつぶし
                Rectangle rect = e.ClipRectangle;
                // The fill sits 3 pixels inside the clip area: a 20x20 clip gives a 14x14 square
                // at (3,3), filled with the color and outlined in black.
                rect.Inflate(-3, -3);

                e.Graphics.FillRectangle(back, rect);
                e.Graphics.DrawRectangle(deco1, rect);

                //選択枠ペンを作る
                Pen deco2 = null;
                // The parent must be a ColorPickerSelectControlEx; the frame is black for the
                // selected swatch and white otherwise, which paints over a frame left from an
                // earlier selection.
                if (((ColorPickerSelectControlEx)this.Parent).Index== this.index)
                {
                    deco2 = new Pen(Brushes.Black);
                }
                else
                {
                    deco2 = new Pen(Brushes.White);
                }

                deco2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                //デコレーション
                rect.Inflate(2, 2);
                // Growing the rectangle by 2 puts the frame at (1,1) with size 18x18 in the 20x20
                // example, one pixel outside the swatch outline.
                e.Graphics.DrawRectangle(deco2, rect);

                //選択枠ペン解放
                deco2.Dispose();

                //破棄
                back.Dispose();
                deco1.Dispose();
            }

        }

        #endregion
    }
}
