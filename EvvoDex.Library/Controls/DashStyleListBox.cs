/*
 * Shows each member of the application's DashStyle enumeration as a horizontal line drawn with the
 * matching GDI+ dash pattern instead of as text. Items are stored as enum values and read back by
 * parsing each item's ToString name, so DashStyles, Value and OnDrawItem all rely on every item
 * being a DashStyle value or its name. InitializeComponent switches the control to fixed owner
 * drawing with 20-pixel rows, and OnDrawItem converts each item through ToDashStyle to configure
 * its pen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using LineCap = System.Drawing.Drawing2D.LineCap;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// 破線の種類のリストを格納したデバイスイメージのオーナードローコントロールを表します。
    /// </summary>
    public class DashStyleListBox : ListBox
    {
        /// <summary>
        /// リストに表示する破線の種類のコレクションを取得、設定します。
        /// </summary>
        [ReadOnly(true)]
        public EvvoDex.Core.Common.DashStyle[] DashStyles
        {
            // Builds a new array on each call by parsing every item's string form back into a
            // DashStyle; an item whose text is not a member name makes Enum.Parse throw.
            get
            {
                int i = 0;
                EvvoDex.Core.Common.DashStyle[] styles = new EvvoDex.Core.Common.DashStyle[Items.Count];
                foreach (object obj in Items)
                {
                    styles[i++] = (EvvoDex.Core.Common.DashStyle)Enum.Parse(typeof(EvvoDex.Core.Common.DashStyle), obj.ToString());
                }
                return styles;
            }
            set
            {
                // Null and empty arrays are both rejected, so a successful set always leaves at
                // least one item.
                if (value == null) { throw new ArgumentNullException(); }
                if (value.Length < 1) { throw new ArgumentException(); }

                // BeginUpdate and EndUpdate make the list repaint once instead of after every
                // change; the old items, and with them the selection, are discarded.
                BeginUpdate();
                Items.Clear();

                foreach (EvvoDex.Core.Common.DashStyle style in value)
                {
                    Items.Add(style);
                }
                EndUpdate();
            }
        }

        /// <summary>
        /// 選択されている破線のスタイルを取得、設定します。
        /// </summary>
        [Browsable(false)]
        public EvvoDex.Core.Common.DashStyle Value
        {
            get
            {
                // Solid is returned when nothing is selected, so an empty selection looks the same
                // as a selected Solid item.
                EvvoDex.Core.Common.DashStyle style = EvvoDex.Core.Common.DashStyle.Solid;
                if (SelectedItem != null)
                {
                    style = (EvvoDex.Core.Common.DashStyle)Enum.Parse(typeof(EvvoDex.Core.Common.DashStyle), SelectedItem.ToString());
                }
                return style;
            }
            set
            {
                // A cast integer that is not a defined member throws before the selection is
                // touched.
                if (!Enum.IsDefined(typeof(EvvoDex.Core.Common.DashStyle), value))
                {
                    throw new InvalidEnumArgumentException();
                }
                SelectedItem = value;
            }
        }

        /// <summary>
        /// リストボックスのアイテムの描画をオーナードローリストボックスであるユーザーに任せるかどうかを示す値を取得、設定します。
        /// </summary>
        public new DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
            // Hides the base property so that changing the draw mode also toggles double
            // buffering: both owner-draw modes turn it on against flicker from per-item painting,
            // and Normal turns it off. InitializeComponent assigns this property, so the control
            // starts double buffered.
            set
            {
                base.DrawMode = value;
                switch (base.DrawMode)
                {
                    case DrawMode.OwnerDrawFixed:
                    case DrawMode.OwnerDrawVariable:
                        DoubleBuffered = true;
                        break;
                    case DrawMode.Normal:
                    default:
                        DoubleBuffered = false;
                        break;
                }
            }
        }

        /// <summary>
        /// リストボックスで選択したアイテムが選択範囲に含まれているかどうかを取得、設定します。
        /// </summary>
        public override SelectionMode SelectionMode
        {
            get
            {
                return base.SelectionMode;
            }
            set
            {
                // Only single selection is accepted, matching the single-valued Value property;
                // any other mode throws NotSupportedException.
                if (value != SelectionMode.One)
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// <see cref="DashStyleListBox"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DashStyleListBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 描画要求時に発生するイベントである <see cref="System.Windows.Forms.ListBox.DrawItem"/> イベントの処理方法を指定します。
        /// </summary>
        /// <param name="e"><see cref="System.Windows.Forms.DrawItemEventArgs"/> 。</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to paint, for example on an empty list, so
            // there is nothing to parse and the base handling is used.
            if (e.Index < 0)
            {
                base.OnDrawItem(e);
                return;
            }

            Graphics g = e.Graphics;
            RectangleF rect = e.Bounds;

            EvvoDex.Core.Common.DashStyle style = (EvvoDex.Core.Common.DashStyle)Enum.Parse(typeof(EvvoDex.Core.Common.DashStyle), Items[e.Index].ToString());

            // ControlDark when disabled; BackColor when selected, so the line stands out against
            // the highlight that DrawBackground fills; ForeColor otherwise.
            Color foreColor = ForeColor;
            if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
            {
                foreColor = SystemColors.ControlDark;
            }
            else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                foreColor = BackColor;
            }

            // Thickness is half the row height taken before the inset below: the 20-pixel
            // ItemHeight gives a 10-pixel line.
            Pen p = new Pen(foreColor, rect.Height / 2);
            p.DashStyle = ToDashStyle(style);
            p.DashCap = DashCap.Flat;
            p.StartCap = LineCap.Flat;
            p.EndCap = LineCap.Flat;

            #region 背景の描画

            // Disabled rows skip the background fill.
            if ((e.State & DrawItemState.Disabled) != DrawItemState.Disabled)
            {
                e.DrawBackground();
            }

            #endregion

            // Shrinks the row by 2 pixels on each side and draws through its vertical center: a
            // 20-pixel row at top 40 gives y = (42 + 58) / 2 = 50.
            rect.Inflate(-2, -2);
            float y = (rect.Top + rect.Bottom) / 2;
            g.DrawLine(p, rect.Left, y, rect.Right, y);

            p.Dispose();
        }

        /// <summary>
        /// アイテムの高さを測定する <see cref="System.Windows.Forms.ListBox.MeasureItem"/> イベントの処理方法を指定します。
        /// </summary>
        /// <param name="e"><see cref="System.Windows.Forms.MeasureItemEventArgs"/> 。</param>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Consulted only in OwnerDrawVariable mode; heights come from the base implementation.
            base.OnMeasureItem(e);
        }

        /// <summary>
        /// 規定の破線のコレクションを <see cref="DashStyleListBox"/> に追加します。
        /// </summary>
        public void SetDefaultItems()
        {
            // Enum.GetValues returns the members sorted by underlying value; copying them into an
            // object array boxes each one for AddRange, and the existing items are replaced, not
            // appended to.
            Array values = Enum.GetValues(typeof(EvvoDex.Core.Common.DashStyle));
            int n = values.Length;
            object[] items = new object[n];

            Array.Copy(values, items, n);

            BeginUpdate();
            Items.Clear();
            Items.AddRange(items);
            EndUpdate();
        }

        /// <summary>
        /// 列挙型の値を <see cref="System.Drawing.Drawing2D.DashStyle"/> 列挙型の値に変換します。
        /// </summary>
        /// <param name="style">変換する値。</param>
        /// <returns>変換された値。</returns>
        public System.Drawing.Drawing2D.DashStyle ToDashStyle(EvvoDex.Core.Common.DashStyle style)
        {
            // Solid is the fallback for Solid itself and for any value none of the four cases
            // matches.
            System.Drawing.Drawing2D.DashStyle d = System.Drawing.Drawing2D.DashStyle.Solid;
            switch (style)
            {
                case EvvoDex.Core.Common.DashStyle.Dash:
                    d = System.Drawing.Drawing2D.DashStyle.Dash;
                    break;
                case EvvoDex.Core.Common.DashStyle.DashDot:
                    d = System.Drawing.Drawing2D.DashStyle.DashDot;
                    break;
                case EvvoDex.Core.Common.DashStyle.DashDotDot:
                    d = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                    break;
                case EvvoDex.Core.Common.DashStyle.Dot:
                    d = System.Drawing.Drawing2D.DashStyle.Dot;
                    break;
            }
            return d;
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているすべてのリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージド リソースを解放する場合は True。マネージド リソースを解放しない場合は False。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DashStyleListBox
            // 
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.ItemHeight = 20;
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
