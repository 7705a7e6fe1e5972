/*
 * Provides a drop-down-list combo box that shows each HatchBrushStyle as a rectangle filled with
 * the matching System.Drawing hatch pattern. Styles and SetDefaultItems fill Items with enum
 * values, Value reads or selects one, and readers restore the enum by parsing each item's text.
 * Owner-draw variable mode, set in InitializeComponent, makes WinForms call OnMeasureItem for item
 * heights and OnDrawItem for painting, where ToHatchStyle translates the library enum into a
 * HatchStyle for a HatchBrush.
 */
namespace EvvoDex.Library.Controls {
	using System;
	using System.Drawing;
	using Core.Common;
	using HatchBrush = System.Drawing.Drawing2D.HatchBrush;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// ハッチスタイルを扱うコンボボックスを表します。
    /// </summary>
    public class HatchComboBox : ComboBox {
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
                // Only the owner-draw modes enable double buffering, since OnDrawItem then paints
                // every item itself.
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
        /// コンボボックスが表示するハッチスタイルの配列を取得または設定します。
        /// </summary>
        [ReadOnly(true)]
        public HatchBrushStyle[] Styles{
			get{
				var count = 0;
				var styles = new HatchBrushStyle[this.Items.Count];
				// Each item's ToString gives its member name, which Enum.Parse turns back into the
				// enum; text that matches no member throws.
				foreach(var item in this.Items){ styles[count++] = (HatchBrushStyle)Enum.Parse(typeof(HatchBrushStyle), item.ToString()); }
				return styles;
			}
			set{
				// Null or empty input throws before Items is touched, so a failed assignment keeps
				// the old list.
				if(value == null){ throw new ArgumentNullException(); }
				if(value.Length < 1){ throw new ArgumentException(); }
				this.BeginUpdate();
				this.Items.Clear();
				foreach(var style in value){ this.Items.Add(style); }
				this.EndUpdate();
			}
		}

        /// <summary>
        /// コンボボックスで現在選択されているハッチスタイルを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public HatchBrushStyle Value{
			// An empty selection reads as Horizontal, the same as the first mapped style.
			get{ return (this.SelectedItem == null) ? HatchBrushStyle.Horizontal : (HatchBrushStyle)Enum.Parse(typeof(HatchBrushStyle), this.SelectedItem.ToString()); }
			set{
				if(!Enum.IsDefined(typeof(HatchBrushStyle), value)){ throw new InvalidEnumArgumentException(); }
				this.SelectedItem = value;
			}
		}
		#endregion
		#region コンストラクタ
		/// <summary>
		/// 初期化
		/// </summary>
		public HatchComboBox(){ this.InitializeComponent(); }
		#endregion
		#region メソッド
		/// <summary>
		/// コンボボックスのスタイルが変更されたときに発生するイベントを処理します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDropDownStyleChanged(EventArgs e){
			base.OnDropDownStyleChanged(e);
			// Runs after the base call, so the style has already changed and handlers have run
			// when the exception is thrown.
			if(this.DropDownStyle != ComboBoxStyle.DropDownList){ throw new NotSupportedException(); }
		}
		/// <summary>
		/// コンボボックスの項目が描画一意されるときに発生するイベントを処理します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e){
			if(e.Index < 0){
				base.OnDrawItem(e);
			}else{
				var g = e.Graphics;
				var bounds = (RectangleF)e.Bounds;
				var style = (HatchBrushStyle)Enum.Parse(typeof(HatchBrushStyle), this.Items[e.Index].ToString());
				var color = this.ForeColor;
				var background = System.Drawing.Color.Transparent;
				// Hatch lines use ControlDark when disabled, BackColor when focused or selected so
				// they contrast with the highlight DrawBackground paints, and ForeColor otherwise.
				if((e.State & DrawItemState.Disabled) == DrawItemState.Disabled){
					color = SystemColors.ControlDark;
				}else if((e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected){
					color = this.BackColor;
				}
				bounds.Inflate(-2, -2);
				if((e.State & DrawItemState.Disabled) != DrawItemState.Disabled){ e.DrawBackground(); }
				// The transparent background lets the item background drawn above show between the
				// hatch lines.
				var brush = new HatchBrush(this.ToHatchStyle(style), color, background);
				g.FillRectangle(brush, bounds);
				brush.Dispose();
			}
		}
		/// <summary>
		/// コンボボックスの項目が描画される前に発生するイベントを処理します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMeasureItem(MeasureItemEventArgs e){
			base.OnMeasureItem(e);
			// Item height is a third of the wider of the control and its drop-down; 121 pixels
			// wide gives 40.
			if(e.Index >= 0){ e.ItemHeight = Math.Max(this.Width, this.DropDownWidth) / 3; }
		}
		/// <summary>
		/// 既定のハッチスタイルをコンボボックスに設定します。
		/// </summary>
		public void SetDefaultItems(){
			// Takes values in Enum.GetValues order, ascending by underlying value, and assigns
			// them through Styles, which clears the old items.
			var values = Enum.GetValues(typeof(HatchBrushStyle));
			var list = new System.Collections.Generic.List<HatchBrushStyle>();
			list.Clear();
			foreach(var value in values){
				if(Enum.IsDefined(typeof(HatchBrushStyle), value)){
					list.Add((HatchBrushStyle)value);
				}
			}
			var array = new HatchBrushStyle[list.Count];
			list.CopyTo(array);
			this.Styles = array;
		}
		/// <summary>
		/// <see cref="HatchBrushStyle"/>の値を、<see cref="System.Drawing.Drawing2D.HatchStyle"/>の値に変更します。
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		public HatchStyle ToHatchStyle(HatchBrushStyle style){
			// Horizontal is the fallback, so any style without a case below maps to
			// HatchStyle.Horizontal.
			var hatchstyle = HatchStyle.Horizontal;
			switch(style) {
				case HatchBrushStyle.Horizontal: hatchstyle = HatchStyle.Horizontal; break;
				case HatchBrushStyle.Vertical: hatchstyle = HatchStyle.Vertical; break;
				case HatchBrushStyle.DotoH: hatchstyle = HatchStyle.BackwardDiagonal; break;
				case HatchBrushStyle.Cross: hatchstyle = HatchStyle.Cross; break;
				case HatchBrushStyle.DotX: hatchstyle = HatchStyle.DiagonalCross; break;
				case HatchBrushStyle.DotS: hatchstyle = HatchStyle.ForwardDiagonal; break;
			}
			return hatchstyle;
		}
		#endregion
		#region <<インスタンスのリソースの解放>>
		/// <summary>
		/// リソースを解放します
		/// </summary>
		/// <param name="disposing">管理リソースの解放の有無</param>
		protected override void Dispose(bool disposing) {
			// 管理リソースの解放
			if (disposing && (this.components != null)) {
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
			// HatchComboBox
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
