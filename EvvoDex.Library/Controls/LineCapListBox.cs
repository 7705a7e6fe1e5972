/*
 * Lists line-cap choices as owner-drawn rows, each showing a thick horizontal stroke that ends in
 * that cap. LineCapPosition decides whether the cap is drawn at the start, the end or both ends.
 * SetDefaultItems also reads it when building the list, so set the position before calling
 * SetDefaultItems. Items are LineCap values; LineCaps and Value read them back by parsing each
 * item's text, and ToLineCap turns a value into the drawing library's cap for the pen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;

namespace EvvoDex.Library.Controls 
{
	#region LineCapListBox
  /// <summary>
  /// 線端が指定できるコントロール
  /// </summary>
	public class LineCapListBox : ListBox
	{
		#region プロパティ
    /// <summary>
    /// 配置する線位置
    /// </summary>
    private LineCapPosition _lineCapPosition;
    /// <summary>
    /// 配置する線位置
    /// </summary>
    public LineCapPosition LineCapPosition
    {
      get { return _lineCapPosition; }
      set
      {
        // Numeric casts that name no member are refused; a new position shows on the next repaint
        // and in the next SetDefaultItems call.
        if (!Enum.IsDefined(typeof(LineCapPosition), value))
        {
          throw new InvalidEnumArgumentException();
        }
        _lineCapPosition = value;
      }
    }

    /// <summary>
    /// 選択項目として表示する線端
    /// </summary>
    [ReadOnly(true)]
    public LineCap[] LineCaps
    {
      get
      {
        // Items are read back in list order; an item whose text is not a LineCap name makes
        // Enum.Parse throw.
        int i = 0;
        LineCap[] items = new LineCap[Items.Count];
        foreach (object item in Items)
        {
          items[i++] = (LineCap)Enum.Parse(typeof(LineCap), item.ToString());
        }
        return items;
      }
      set
      {
        // Null and empty arrays are refused, so this property never empties the list; a valid
        // array replaces all current items inside one update batch.
        if (value == null)
        {
          throw new ArgumentNullException();
        }
        if (value.Length < 1)
        {
          throw new ArgumentException();
        }
        BeginUpdate();
        Items.Clear();
        foreach (LineCap item in value)
        {
          Items.Add(item);
        }
        EndUpdate();
      }
    }

    /// <summary>
    /// 選択されている項目
    /// </summary>
    [Browsable(false)]
    public LineCap Value
    {
      get
      {
        // With nothing selected this returns the value 0 cast to LineCap.
        LineCap value = 0;
        if (SelectedItem != null) value = (LineCap)Enum.Parse(typeof(LineCap), SelectedItem.ToString());
        return value;
      }
      set
      {
        if (!Enum.IsDefined(typeof(LineCap), value))
        {
          throw new InvalidEnumArgumentException();
        }
        this.SelectedItem = value;
      }
    }

    /// <summary>
    /// System.Windows.Forms.ListBox のデフォルトプロパティを隠蔽
    /// DrawModeが変更されたときに、DoubleBuffered を設定する
    /// </summary>
    public new DrawMode DrawMode
    {
      get { return base.DrawMode; }
      // Double buffering is on for both owner-draw modes and off for Normal; InitializeComponent
      // sets OwnerDrawFixed through this property.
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

    /// <summary>
    /// SelectionMode は一項目の選択
    /// </summary>
    public override SelectionMode SelectionMode
    {
      get { return base.SelectionMode; }
      set
      {
        // Only SelectionMode.One is accepted; Value reads only SelectedItem.
        if (value != SelectionMode.One)
        {
          throw new NotSupportedException();
        }
      }
    } 
		#endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// 明示的に初期化
    /// </summary>
    public LineCapListBox()
		{
			InitializeComponent();
		} 
    #endregion

    #region イベント
    /// <summary>
    /// 描画処理
    /// </summary>
    /// <param name="e"></param>
    protected override void OnDrawItem(DrawItemEventArgs e)
  	{
      // A negative index means there is no item to paint, so the base class handles it.
      if (e.Index < 0)
      {
        base.OnDrawItem(e);
        return;
      }
      Graphics g = e.Graphics;
      RectangleF r = e.Bounds;
      LineCap id = (LineCap)Enum.Parse(typeof(LineCap), this.Items[e.Index].ToString());
      Color foreColor = this.ForeColor;

      // Disabled rows draw grey, and selected rows draw in the back color over the highlight;
      // focus alone does not change the color here.
      if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
      {
        foreColor = SystemColors.ControlDark;
      }
      else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
      {
        foreColor = this.BackColor;
      }

      // 線部
      float margin = r.Width / 2f;
      // The stroke uses the middle half of the row, less 2 px on each side, laid out the same way
      // as the grid preview.
      r.X += margin / 2f;
      r.Width = margin;
      r.Inflate(-2f, -2f);

      // Pen width is two thirds of the trimmed height: a 30 px row trims to 26, giving a stroke
      // about 17.3 px thick, wide enough for the cap shape to show.
      Pen linePen = new Pen(foreColor, r.Height * 2 / 3);

      // 線位置
      switch (this.LineCapPosition)
      {
        // Dash caps both ends; Start and End put the cap on one end and leave the other Flat. Any
        // other position keeps the pen's default caps.
        case LineCapPosition.Dash:
          linePen.StartCap = ToLineCap(id);
          linePen.EndCap = ToLineCap(id);
          break;
        case LineCapPosition.Start:
          linePen.StartCap = ToLineCap(id);
          linePen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
          break;
        case LineCapPosition.End:
          linePen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
          linePen.EndCap = ToLineCap(id);
          break;
      }

      // Disabled rows skip DrawBackground and are drawn over what is already there.
      if ((e.State & DrawItemState.Disabled) != DrawItemState.Disabled)
      {
        e.DrawBackground();
      }

      // The stroke runs along the vertical centre of the trimmed area; caps other than Flat reach
      // past its end points.
      float y = (r.Top + r.Bottom) / 2f;
      g.DrawLine(linePen, r.Left, y, r.Right, y);
      
      linePen.Dispose();
  	}

    /// <summary>
    /// 項目サイズの決定
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMeasureItem(MeasureItemEventArgs e)
    {
      // Only the base behaviour runs; in OwnerDrawFixed mode every row takes ItemHeight, which
      // InitializeComponent sets to 30.
      base.OnMeasureItem(e);
    }

    /// <summary>
    /// デフォルトの線端を表示
    /// </summary>
    public void SetDefaultItems()
    {
      Array items = Enum.GetValues(typeof(LineCap));
      List<LineCap> lineCaps = new List<LineCap>();
      lineCaps.Clear();
      foreach (var item in items)
      {
        if (Enum.IsDefined(typeof(LineCap), item))
        {
          var n = (LineCap)item;
          // 2つの線端の場合、Square の項目を排除
          if (LineCapPosition != EvvoDex.Library.Controls.LineCapPosition.Dash
              || n != Core.Common.LineCap.Square)
          {
            lineCaps.Add(n);
          }
        }
      }
      var lineCapsArray = new LineCap[lineCaps.Count];
      lineCaps.CopyTo(lineCapsArray);
      // The list goes through LineCaps, which replaces all items and throws ArgumentException if
      // the filtered array is empty.
      this.LineCaps = lineCapsArray;
    }

    /// <summary>
    /// Common.LineCap から
    /// System.Drawing.Drawing2D.LineCap に変換します。
    /// </summary>
    /// <param name="cap">Common.LineCap</param>
    /// <returns>System.Drawing.Drawing2D.LineCap</returns>
    public System.Drawing.Drawing2D.LineCap ToLineCap(LineCap cap)
    {
      // Flat is the fallback: only Square, Round and Triangle map to a different cap, and every
      // other value draws a flat end.
      var id = System.Drawing.Drawing2D.LineCap.Flat;
      switch (cap)
      {
        case LineCap.Square:
          id = System.Drawing.Drawing2D.LineCap.Square;
          break;
        case LineCap.Round:
          id = System.Drawing.Drawing2D.LineCap.Round;
          break;
        case LineCap.Triangle:
          id = System.Drawing.Drawing2D.LineCap.Triangle;
          break;
      }
      return id;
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
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ItemHeight = 30;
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
