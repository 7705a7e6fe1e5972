using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
    /// <summary>
    /// ツールバーに置く数値入力（NumericUpDown）です。差し込みレコード番号の指定に使います。
    /// </summary>
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        /// <summary>置く NumericUpDown の幅です。</summary>
        private const int NumericWidth = 80;

        private ToolManager _toolManager;

        /// <summary>
        /// 新しい NumericUpDown を持つインスタンスを初期化します。
        /// </summary>
        public ToolStripNumericUpDown()
            : base(CreateControl())
        {
        }

        /// <summary>
        /// This is static because it runs before the base constructor; the control is made here and
        /// handed to ToolStripControlHost.
        /// </summary>
        private static Control CreateControl()
        {
            NumericUpDown numeric = new NumericUpDown();
            numeric.Width = NumericWidth;
            return numeric;
        }

        /// <summary>
        /// Mono は NumericUpDown の望む幅を矢印の幅で答えるため、置いた幅より狭くしません。
        /// (Mono では右寄せの数字が矢印の下に隠れるため、数字は既定の左寄せです。)
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            Size size = base.GetPreferredSize(constrainingSize);
            // Example: with a base width of 20 and a horizontal padding of 4, the result is 84
            // wide.
            return new Size(Math.Max(size.Width, NumericWidth + this.Padding.Horizontal), size.Height);
        }

        /// <summary>
        /// 置いている NumericUpDown を取得します。
        /// </summary>
        [Browsable(false)]
        public NumericUpDown NumericUpDown
        {
            get { return this.Control as NumericUpDown; }
        }

        /// <summary>
        /// 値を取得、設定します。
        /// </summary>
        public decimal Value
        {
            get { return this.NumericUpDown.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for values outside Minimum to
            // Maximum.
            set { this.NumericUpDown.Value = value; }
        }

        /// <summary>
        /// 編集の ToolManager を取得、設定します。
        /// </summary>
        [Browsable(false)]
        public ToolManager TManager
        {
            get { return _toolManager; }
            set { _toolManager = value; }
        }

        /// <summary>
        /// 値が変わったときに発生します。
        /// </summary>
        public event EventHandler ValueChanged;

        protected override void OnSubscribeControlEvents(Control control)
        {
            // Subscribe and unsubscribe must stay paired, or a replaced control would keep raising
            // this host's ValueChanged.
            base.OnSubscribeControlEvents(control);
            ((NumericUpDown)control).ValueChanged += new EventHandler(NumericUpDown_ValueChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
            ((NumericUpDown)control).ValueChanged -= new EventHandler(NumericUpDown_ValueChanged);
        }

        private void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
            {
                // The host, not the inner NumericUpDown, is passed as sender.
                this.ValueChanged(this, e);
            }
        }
    }
}
