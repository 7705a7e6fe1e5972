/*
 * Combo box that lists values of the EvvoDex.Core.Common.DashStyle enum and draws each item as a
 * horizontal line in that dash pattern. Items are stored as objects and read back by parsing their
 * ToString text with Enum.Parse, so every item must print as a member name of that enum.
 * InitializeComponent switches the control to fixed owner drawing and drop-down-list style. After
 * that, OnDropDownStyleChanged throws on any other style. OnDrawItem maps each value to the
 * matching GDI+ dash style through ToDashStyle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using EvvoDex.Core.Common;
using DashStyle = EvvoDex.Core.Common.DashStyle;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using LineCap = System.Drawing.Drawing2D.LineCap;

namespace EvvoDex.Library.Controls
{
    public class DashStyleComboBox : ComboBox
    {
        private IContainer components = null;

        #region プロパティ定義

        /// <summary>
        /// コンボボックスで扱う線種を取得/設定します。
        /// </summary>
        [ReadOnly(true)]
        public DashStyle[] DashStyles
        {
            get
            {
                int i = 0;
                DashStyle[] results = new DashStyle[this.Items.Count];

                foreach (object item in this.Items)
                {
                    // Parses each item's text back into the enum; an item whose text is not a
                    // member name makes Enum.Parse throw.
                    results[i++] = (DashStyle)Enum.Parse(typeof(DashStyle), item.ToString());
                }
                return results;
            }
            set
            {
                // Null and empty arrays are rejected, so a successful set never leaves the list
                // empty.
                if (value == null)
                    throw new ArgumentNullException();
                if (value.Length < 1)
                    throw new ArgumentException();

                // BeginUpdate and EndUpdate bracket the rebuild so the list is not repainted for
                // each added item.
                this.BeginUpdate();

                this.Items.Clear();
                foreach (DashStyle item in value)
                {
                    this.Items.Add(item);
                }

                this.EndUpdate();
            }
        }

        /// <summary>
        /// 現在選択されている線種を取得/設定します。
        /// </summary>
        [Browsable(false)]
        public DashStyle Value
        {
            get
            {
                // With no selection, the enum's default (zero) value is returned.
                DashStyle ret = default(DashStyle);
                if (this.SelectedItem != null)
                    ret = (DashStyle)Enum.Parse(typeof(DashStyle), this.SelectedItem.ToString());

                return ret;
            }
            set
            {
                // Values outside the enum's declared members throw InvalidEnumArgumentException
                // before the selection is touched.
                if (!Enum.IsDefined(typeof(DashStyle), value))
                    throw new InvalidEnumArgumentException();

                this.SelectedItem = value;
            }
        }

        /// <summary>
        /// アイテムの描画方法やサイズ変更方法に関する値を取得/設定します。
        /// </summary>
        public DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
            set
            {
                // Hides the base DrawMode and turns double buffering on only for the two
                // owner-draw modes, whose items this class paints itself.
                base.DrawMode = value;
                switch (base.DrawMode)
                {
                    case DrawMode.OwnerDrawFixed:
                    case DrawMode.OwnerDrawVariable:
                        base.DoubleBuffered = true;
                        break;
                    default:
                        base.DoubleBuffered = false;
                        break;
                }
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public DashStyleComboBox()
        {
            InitializeComponent();
        }

        #endregion

        #region イベントハンドラ定義

        /// <summary>
        /// DropDownStyleプロパティが変更されたときに発生します。
        /// </summary>
        /// <param name="e">イベントに関連するデータ。</param>
        protected override void OnDropDownStyleChanged(EventArgs e)
        {
            base.OnDropDownStyleChanged(e);
            // The base runs first, so the new style is already applied when any style other than
            // DropDownList throws NotSupportedException.
            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                throw new NotSupportedException();
        }

        /// <summary>
        /// コンボボックスのアイテムを描画するときに発生します。
        /// </summary>
        /// <param name="e">イベントに関連するデータ。</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // A negative index has no item to parse, so drawing is left to the base class.
            if (e.Index < 0)
            {
                base.OnDrawItem(e);
                return;
            }

            Graphics g = e.Graphics;
            RectangleF rect = e.Bounds;
            DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), this.Items[e.Index].ToString());

            // The line is ControlDark when disabled, BackColor when focused or selected (drawn
            // over the highlighted background), and ForeColor otherwise.
            Color color = this.ForeColor;
            if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
            {
                color = SystemColors.ControlDark;
            }
            else if ((e.State & DrawItemState.Focus) == DrawItemState.Focus
                    || (e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                color = this.BackColor;
            }

            // Pen width is half the item height, and flat caps keep the dash ends square.
            Pen p = new Pen(color, rect.Height / 2);
            p.DashStyle = ToDashStyle(style);
            p.DashCap = DashCap.Flat;
            p.StartCap = LineCap.Flat;
            p.EndCap = LineCap.Flat;

            // Disabled items get no background fill.
            if ((e.State & DrawItemState.Disabled) != DrawItemState.Disabled)
                e.DrawBackground();

            // Worked example: bounds 0,0,100x16 give an 8-pixel pen, an inner rectangle of
            // 2,2,96x12 and a line at y = 8 from x = 2 to x = 98.
            rect.Inflate(-2, -2);
            float cy = (rect.Top + rect.Bottom) / 2;
            g.DrawLine(p, rect.Left, cy, rect.Right, cy);

            p.Dispose();
        }

        /// <summary>
        /// OwnerDrawがOwnerDrawVariableのときに、アイテムのサイズが必要になれば発生します。
        /// </summary>
        /// <param name="e">イベントに関連するデータ。</param>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
        }

        #endregion

        #region ユーザーメソッド定義

        /// <summary>
        /// デフォルトのアイテムを設定します。
        /// </summary>
        public void SetDefaultItems()
        {
            // Copies the boxed enum values into an object array because Items.AddRange takes
            // object[]; each added value prints as its member name, so the parsing getters can
            // read it back.
            Array items = Enum.GetValues(typeof(DashStyle));
            int length = items.Length;
            object[] dest = new object[length];
            Array.Copy(items, dest, length);

            this.BeginUpdate();
            this.Items.Clear();
            this.Items.AddRange(dest);
            this.EndUpdate();
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 線種を対応するSystem.Drawing.Drawing2D.DashStyle列挙型に変換します。
        /// </summary>
        /// <param name="style">線種</param>
        /// <returns></returns>
        public System.Drawing.Drawing2D.DashStyle ToDashStyle(DashStyle style)
        {
            // Solid is the fallback: Solid itself and any member not matched below both map to the
            // GDI+ Solid style.
            System.Drawing.Drawing2D.DashStyle ret = System.Drawing.Drawing2D.DashStyle.Solid;

            switch (style)
            {
                case DashStyle.Dash:
                    ret = System.Drawing.Drawing2D.DashStyle.Dash;
                    break;
                case DashStyle.DashDot:
                    ret = System.Drawing.Drawing2D.DashStyle.DashDot;
                    break;
                case DashStyle.DashDotDot:
                    ret = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                    break;
                case DashStyle.Dot:
                    ret = System.Drawing.Drawing2D.DashStyle.Dot;
                    break;
            }

            return ret;
        }

        #endregion


        #region Vex3で自動生成されたメソッド

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on explicit disposal, not when disposing is
            // false.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets fixed owner drawing, which through the DrawMode property turns on double buffering,
        /// then sets DropDownList, the only style OnDropDownStyleChanged accepts.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DrawMode
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResumeLayout(false);

        }
        #endregion

    }
}
