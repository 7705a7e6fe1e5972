/*
 * Provides a drop-down-list combo box that shows each GradientBrushStyle as a white-to-black
 * gradient swatch instead of text. Styles and SetDefaultItems fill Items with enum values, Value
 * reads or selects one, and every reader turns an item back into the enum by parsing its text with
 * Enum.Parse. InitializeComponent sets owner-draw variable mode through the DrawMode property, so
 * WinForms asks OnMeasureItem for each item height and then calls OnDrawItem, which renders the
 * swatch into an ARGB bitmap with the GradientBitmap generators.
 */
namespace EvvoDex.Library.Controls {
	using System;
	using Core.Common;
	using System.ComponentModel;
	using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// スタイルを扱うコンボボックスを表します。
    /// </summary>
    public class GradientComboBox : ComboBox {
		#region プロパティ

        /// <summary>
        /// 指定した<see cref="System.Windows.Forms.ComboBox.DrawMode"/>の値が、コンボボックスの
        /// 項目を描画方式を取得または設定します。
        /// </summary>
        public new DrawMode DrawMode {
            get {
                return base.DrawMode;
            }
            set {
                // Double buffering is on only in the owner-draw modes, where OnDrawItem paints
                // each item itself; Normal and any other mode turn it off.
                base.DrawMode = value;
                switch(base.DrawMode) {
                    case DrawMode.Normal:
                        this.DoubleBuffered = false;
                        break;
                    case DrawMode.OwnerDrawFixed:
                    case DrawMode.OwnerDrawVariable:
                        this.DoubleBuffered = true;
                        break;
                    default:
                        this.DoubleBuffered = false;
                        break;
                }
            }
        }

        /// <summary>
        /// コンボボックスが表示するスタイルの配列を取得または設定します。
        /// </summary>
        [ReadOnly(true)]
        public GradientBrushStyle[] Styles{
			get{
				var count = 0;
				var styles = new GradientBrushStyle[this.Items.Count];
				// Items hold boxed enum values, so ToString yields the member name and Enum.Parse
				// restores it; an item whose text is neither a member name nor a number makes
				// Enum.Parse throw.
				foreach(var item in this.Items){ styles[count++] = (GradientBrushStyle)Enum.Parse(typeof(GradientBrushStyle), item.ToString()); }
				return styles;
			}
			set{
				// A null array throws ArgumentNullException and an empty one ArgumentException, so
				// this setter never leaves Items empty; Items.Clear also drops the current
				// selection.
				if(value == null){ throw new ArgumentNullException(); }
				if(value.Length < 1){ throw new ArgumentException(); }
				this.BeginUpdate();
				this.Items.Clear();
				foreach(var style in value){ this.Items.Add(style); }
				this.EndUpdate();
			}
		}

        /// <summary>
        /// コンボボックスで現在選択されているスタイルを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public GradientBrushStyle Value{
			// With nothing selected the getter reports Linear, so an empty selection reads the
			// same as a chosen Linear.
			get{ return (this.SelectedItem == null) ? GradientBrushStyle.Linear : (GradientBrushStyle)Enum.Parse(typeof(GradientBrushStyle), this.SelectedItem.ToString()); }
			set{
				if(!Enum.IsDefined(typeof(GradientBrushStyle), value)){ throw new InvalidEnumArgumentException(); }
				this.SelectedItem = value;
			}
		}
		#endregion
		#region コンストラクタ
		/// <summary>
		/// 初期化
		/// </summary>
		public GradientComboBox(){ this.InitializeComponent(); }
		#endregion
		#region メソッド
		/// <summary>
		/// コンボボックスのスタイルが変更されたときに発生するイベントを処理します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDropDownStyleChanged(EventArgs e){
			base.OnDropDownStyleChanged(e);
			// The check follows the base call, so DropDownStyleChanged handlers have already run
			// and the new style is already set when NotSupportedException is thrown.
			if(this.DropDownStyle != ComboBoxStyle.DropDownList){ throw new NotSupportedException(); }
		}
		/// <summary>
		/// コンボボックスの項目が描画一意されるときに発生するイベントを処理します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e){
			if(e.Index < 0) {
				base.OnDrawItem(e);
			}else{
				var g = e.Graphics;
				var bounds = (RectangleF)e.Bounds;
				var style = (GradientBrushStyle)Enum.Parse(typeof(GradientBrushStyle), this.Items[e.Index].ToString());
				var color = this.ForeColor;
				var background = System.Drawing.Color.Transparent;
				if((e.State & DrawItemState.Disabled) == DrawItemState.Disabled) {
					color = SystemColors.ControlDark;
				}else if((e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected) {
					color = this.BackColor;
				}
				// Shrinks the swatch by 2 pixels on each side; item bounds of 121 by 40 become 117
				// by 36.
				bounds.Inflate(-2, -2);
				if((e.State & DrawItemState.Disabled) != DrawItemState.Disabled) { e.DrawBackground(); }
				var truncateRectangle = Rectangle.Truncate(bounds);
				var image = new Bitmap(truncateRectangle.Width, truncateRectangle.Height, PixelFormat.Format32bppArgb);
				var dataRectangle = new Rectangle(0, 0, truncateRectangle.Width, truncateRectangle.Height);
				var data = image.LockBits(dataRectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
				var colors = new GradientColor[]{
					new GradientColor(Core.Common.Color.FromArgb(System.Drawing.Color.White.ToArgb()), 0, false, 0),
					new GradientColor(Core.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb()), 100, false, 0)
				};
				// Four bytes per pixel with a row stride of width times 4 matches a 32bpp ARGB
				// bitmap row exactly; for 117 by 36 that is 468 bytes per row and 16848 in all. A
				// style with no case below leaves the buffer zero, which copies as fully
				// transparent pixels.
				var bytes = new byte[truncateRectangle.Width * truncateRectangle.Height * 4];
				switch(style){
					case GradientBrushStyle.Linear:
						Library.Image.GradientBitmap.CreateLinePattern(truncateRectangle.Width, truncateRectangle.Height, truncateRectangle.Width * 4, bytes, 0, 0, 0, colors);
						break;
					case GradientBrushStyle.Box:
						Library.Image.GradientBitmap.CreateRectanglePattern(truncateRectangle.Width, truncateRectangle.Height, truncateRectangle.Width * 4, bytes, 0.5, 0.5, 0, colors);
						break;
					case GradientBrushStyle.Radial:
						Library.Image.GradientBitmap.CreateCirclePattern(truncateRectangle.Width, truncateRectangle.Height, truncateRectangle.Width * 4, bytes, 0.5, 0.5, 0, colors);
						break;
					case GradientBrushStyle.Conical:
						Library.Image.GradientBitmap.CreateConePattern(truncateRectangle.Width, truncateRectangle.Height, truncateRectangle.Width * 4, bytes, 0.5, 0.5, 0, colors);
						break;
				}
				// The bitmap must be unlocked after the copy before DrawImage can use it.
				Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
				image.UnlockBits(data);
				g.DrawImage(image, bounds);
				image.Dispose();
			}
		}
		/// <summary>
		/// コンボボックスの項目が描画される前に発生するイベントを処理します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMeasureItem(MeasureItemEventArgs e){
			base.OnMeasureItem(e);
			// MeasureItem is raised only in OwnerDrawVariable mode; each item gets one third of
			// the wider of the control and its drop-down, so a width of 121 gives 40 pixels.
			if(e.Index >= 0){ e.ItemHeight = Math.Max(this.Width, this.DropDownWidth) / 3; }
		}
		/// <summary>
		/// 既定のスタイルをコンボボックスに設定します。
		/// </summary>
		public void SetDefaultItems(){
			// Collects values in the order Enum.GetValues returns them, sorted by underlying
			// value, and hands them to Styles, which replaces all current items.
			var values = Enum.GetValues(typeof(GradientBrushStyle));
			var list = new System.Collections.Generic.List<GradientBrushStyle>();
			list.Clear();
			foreach(var value in values){
				if(Enum.IsDefined(typeof(GradientBrushStyle), value)){
					list.Add((GradientBrushStyle)value);
				}
			}
			var array = new GradientBrushStyle[list.Count];
			list.CopyTo(array);
			this.Styles = array;
		}
		#endregion
		#region <<インスタンスのリソースの解放>>
		/// <summary>
		/// リソースを解放します
		/// </summary>
		/// <param name="disposing">管理リソースの解放の有無</param>
		protected override void Dispose(bool disposing) {
			// 管理リソースの解放
			if(disposing && (this.components != null)) {
				this.components.Dispose();
			}
			// ベースのリソースを解放
			base.Dispose(disposing);
		}
		#endregion
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// GradientComboBox
			// 
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.DropDownHeight = 200;
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IntegralHeight = false;
			this.ItemHeight = 20;
			this.Size = new System.Drawing.Size(121, 26);
			this.ResumeLayout(false);
		}
		#endregion
		#region 定義
		private System.ComponentModel.IContainer components = null;
		#endregion
	}
}
