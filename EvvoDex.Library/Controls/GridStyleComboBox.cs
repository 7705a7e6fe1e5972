/*
 * Shows each GridStyles value as a drop-down entry that previews the pattern it names: lines,
 * crosses, dots or filled squares laid out on a 5-pixel pitch. InitializeComponent forces the
 * control into DropDownList style and owner-drawn variable-height mode. OnMeasureItem sizes each
 * entry from the control width, and OnDrawItem paints the preview into the middle half of the
 * entry. SetDefaultItems fills the list, and Value turns the selected item back into a GridStyles
 * by parsing its text, so any item added by hand must print as a GridStyles name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls 
{
	#region GridStyleComboBox
	public class GridStyleComboBox : ComboBox
	{
		#region プロパティ
    /// <summary>
    /// 選択されている項目
    /// </summary>
    [Browsable(false)]
    public GridStyles Value
    {
      // With nothing selected this returns Line instead of throwing; otherwise the item's ToString
      // text is parsed, which works for the boxed enum values SetDefaultItems adds.
      get
      {
        GridStyles value = GridStyles.Line;
        if (SelectedItem != null) value = (GridStyles)Enum.Parse(typeof(GridStyles), SelectedItem.ToString());
        return value;
      }
      set
      {
        // Numeric casts that name no GridStyles member are rejected here, before the selection is
        // touched.
        if (!Enum.IsDefined(typeof(GridStyles), value))
        {
          throw new InvalidEnumArgumentException();
        }
        this.SelectedItem = value;
      }
    }

    /// <summary>
    /// System.Windows.Forms.ComboBox のデフォルトプロパティを隠蔽
    /// DrawModeが変更されたときに、DoubleBuffered を設定する
    /// </summary>
    public new DrawMode DrawMode
    {
      get { return base.DrawMode; }
      // Double buffering follows the mode: it is on for either owner-draw mode, where OnDrawItem
      // paints every entry, and off for Normal. InitializeComponent assigns through this property,
      // so the control starts double buffered.
      set
      {
        base.DrawMode = value;
        switch (this.DrawMode)
        {
          case DrawMode.Normal:
            this.DoubleBuffered = false;
            return;
          case DrawMode.OwnerDrawFixed:
          case DrawMode.OwnerDrawVariable:
            this.DoubleBuffered = true;
            return;
        }
      }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// 明示的に初期化
    /// </summary>
    public GridStyleComboBox()
		{
			InitializeComponent();
		} 
    #endregion

    #region イベント
    /// <summary>
    /// Any style other than DropDownList throws after the base handler has run; InitializeComponent
    /// sets DropDownList, so only a later change to another style fails.
    /// </summary>
    protected override void OnDropDownStyleChanged(EventArgs e)
    {
      base.OnDropDownStyleChanged(e);

      if (this.DropDownStyle != ComboBoxStyle.DropDownList)
      {
        throw new NotSupportedException();
      }
    }

    /// <summary>
    /// 描画処理
    /// </summary>
    /// <param name="e"></param>
    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      // A negative index means there is no item to paint, so the base class handles it and no
      // preview is drawn.
      if (e.Index < 0)
      {
        base.OnDrawItem(e);
        return;
      }
      Graphics g = e.Graphics;
      RectangleF r = e.Bounds;
      GridStyles gs = (GridStyles)Enum.Parse(typeof(GridStyles), this.Items[e.Index].ToString());
      Color foreColor = this.ForeColor;

      // Disabled entries use a grey pen; selected or focused entries use the back color so the
      // pattern stays visible over the highlight that DrawBackground paints.
      if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
      {
        foreColor = SystemColors.ControlDark;
      }
      else if ((e.State & DrawItemState.Focus) == DrawItemState.Focus
        || (e.State & DrawItemState.Selected) == DrawItemState.Selected)
      {
        foreColor = this.BackColor;
      }

      // 線部
      float margin = r.Width / 2f;
      // The preview takes the middle half of the entry: with 100 px bounds, margin is 50, X moves
      // right 25 and width becomes 50, then Inflate trims 2 px per side to 46.
      r.X += margin / 2f;
      r.Width = margin;
      r.Inflate(-2f, -2f);

      Pen linePen = new Pen(foreColor);
      
      // Disabled entries skip DrawBackground, so the pattern is drawn straight over what is
      // already there.
      if ((e.State & DrawItemState.Disabled) != DrawItemState.Disabled)
      {
        e.DrawBackground();
      }

      // 目盛線間隔
      const float marginM = 5f;
      // 目盛線幅
      float w = linePen.Width;

      // 基準線
      PointF basePoint = new PointF((r.Left + r.Right) / 2f, (r.Top + r.Bottom) / 2f);

      // Every pattern walks outward from the centre point in 5 px steps, first toward the top or
      // left including the centre, then toward the bottom or right starting one step past it, so a
      // mark always lands on the centre and none is drawn twice.
      switch (gs)
      {
        case GridStyles.Line:

          for (float y = basePoint.Y; y >= r.Top; y -= marginM)
          {
            g.DrawLine(linePen, r.Left, y, r.Right, y);
          }
          for (float y = basePoint.Y + marginM; y <= r.Bottom; y += marginM)
          {
            g.DrawLine(linePen, r.Left, y, r.Right, y);
          }
          for (float x = basePoint.X; x >= r.Left; x -= marginM)
          {
            g.DrawLine(linePen, x, r.Top, x, r.Bottom);
          }
          for (float x = basePoint.X + marginM; x <= r.Right; x += marginM)
          {
            g.DrawLine(linePen, x, r.Top, x, r.Bottom);
          }

          break;
        case GridStyles.Cross:

          for (float y = basePoint.Y; y >= r.Top; y -= marginM)
          {
            for (float x = basePoint.X; x >= r.Left; x -= marginM)
            {
              // Each cross is two strokes reaching the pen width to each side of the point; with
              // the default 1 px pen each arm spans 2 px.
              g.DrawLine(linePen, x, y - w, x, y + w);
              g.DrawLine(linePen, x - w, y, x + w, y);
            }
            for (float x = basePoint.X + marginM; x <= r.Right; x += marginM)
            {
              g.DrawLine(linePen, x, y - w, x, y + w);
              g.DrawLine(linePen, x - w, y, x + w, y);
            }
          }
          for (float y = basePoint.Y + marginM; y <= r.Bottom; y += marginM)
          {
            for (float x = basePoint.X; x >= r.Left; x -= marginM)
            {
              g.DrawLine(linePen, x, y - w, x, y + w);
              g.DrawLine(linePen, x - w, y, x + w, y);
            }
            for (float x = basePoint.X + marginM; x <= r.Right; x += marginM)
            {
              g.DrawLine(linePen, x, y - w, x, y + w);
              g.DrawLine(linePen, x - w, y, x + w, y);
            }
          }
          break;

        case GridStyles.Dot:

          // 点の半径
          float d = 1 / 2f;

          for (float y = basePoint.Y; y >= r.Top; y -= marginM)
          {
            for (float x = basePoint.X; x >= r.Left; x -= marginM)
            {
              // A radius of 0.5 gives a 1 x 1 ellipse outline centred on the grid point.
              g.DrawEllipse(linePen, x - d, y - d, d * 2, d * 2);
            }
            for (float x = basePoint.X + marginM; x <= r.Right; x += marginM)
            {
              g.DrawEllipse(linePen, x - d, y - d, d * 2, d * 2);
            }
          }
          for (float y = basePoint.Y + marginM; y <= r.Bottom; y += marginM)
          {
            for (float x = basePoint.X; x >= r.Left; x -= marginM)
            {
              g.DrawEllipse(linePen, x - d, y - d, d * 2, d * 2);
            }
            for (float x = basePoint.X + marginM; x <= r.Right; x += marginM)
            {
              g.DrawEllipse(linePen, x - d, y - d, d * 2, d * 2);
            }
          }
          break;

        case GridStyles.Mesh:

          // 点の一辺の半分: each grid point gets a filled 2 x 2 square, as Grid.Render draws Mesh.
          float h = 1f;
          using (Brush meshBrush = new SolidBrush(foreColor))
          {
            for (float y = basePoint.Y; y >= r.Top; y -= marginM)
            {
              for (float x = basePoint.X; x >= r.Left; x -= marginM)
              {
                g.FillRectangle(meshBrush, x - h, y - h, h * 2, h * 2);
              }
              for (float x = basePoint.X + marginM; x <= r.Right; x += marginM)
              {
                g.FillRectangle(meshBrush, x - h, y - h, h * 2, h * 2);
              }
            }
            for (float y = basePoint.Y + marginM; y <= r.Bottom; y += marginM)
            {
              for (float x = basePoint.X; x >= r.Left; x -= marginM)
              {
                g.FillRectangle(meshBrush, x - h, y - h, h * 2, h * 2);
              }
              for (float x = basePoint.X + marginM; x <= r.Right; x += marginM)
              {
                g.FillRectangle(meshBrush, x - h, y - h, h * 2, h * 2);
              }
            }
          }
          break;
      }
      // The pen is created for each entry and released here after every style, including Mesh,
      // which fills with its own brush instead.
      linePen.Dispose();
    }

    /// <summary>
    /// 項目サイズの決定
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMeasureItem(MeasureItemEventArgs e)
    {
      base.OnMeasureItem(e);
      
      // Only real items are resized, to half the wider of the control and its drop-down: Width 120
      // and DropDownWidth 150 give 75 px, so the half-width preview area is about as tall as it is
      // wide.
      if (e.Index >= 0)
        e.ItemHeight = Math.Max(this.Width, this.DropDownWidth) / 2;
    }

    /// <summary>
    /// デフォルトの目盛線のスタイルを登録
    /// </summary>
    public void SetDefaultItems()
    {
      // Every GridStyles value is copied into an object array for AddRange. Clear runs first, so
      // repeated calls replace the list instead of duplicating it, and BeginUpdate/EndUpdate hold
      // redrawing until the list is rebuilt.
      Array items = Enum.GetValues(typeof(GridStyles));
      int length = items.Length;
      object[] dpis = new object[length];
      Array.Copy(items, dpis, length);
      BeginUpdate();
      Items.Clear();
      Items.AddRange(dpis);
      EndUpdate();
    }

    #endregion

    #region 定数・変数定義

    /// <summary>
    /// コンポーネントを格納したコンテナを表します。
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion 定数・変数定義

    #region 利用する Win32 API のプロトタイプ宣言

    #endregion 利用する Win32 API のプロトタイプ宣言

    #region Windows.Forms デザイナで生成したコードメソッド

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    /// <param name="disposing">マネージ リソースは破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
      // The component container is disposed only on an explicit Dispose, not on the finalizer
      // path.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

  	#region コンポーネント デザイナで生成されたコード

  	/// <summary>
  	/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
  	private void InitializeComponent()
  	{
			this.SuspendLayout();
      // 
      // GridStyleComboBox1
      // 
      this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      this.DropDownHeight = 200;
      base.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ResumeLayout(false);

  	}

  	#endregion

  	#endregion Windows.Forms デザイナで生成したコードメソッド

    #region イベントリスナ

    #endregion イベントリスナ

    #region プライベートメソッド定義

    #endregion プライベートメソッド定義

    #region パブリックメソッド定義

    #endregion パブリックメソッド定義
  }
	#endregion
}
