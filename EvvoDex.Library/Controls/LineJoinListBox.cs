/*
 * Lists line-join choices as owner-drawn rows, each showing a thick stroke that runs right along
 * the top and turns down, so the corner shows the join. Items are LineJoin values; LineJoins and
 * Value read them back by parsing each item's text, and ToLineJoin turns a value into the drawing
 * library's join for the pen. SetDefaultItems fills the list with every LineJoin value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;

namespace EvvoDex.Library.Controls 
{
	#region LineJoinListBox
	public class LineJoinListBox : ListBox
	{
		#region プロパティ
    /// <summary>
    /// 選択項目として表示する線の接合
    /// </summary>
    [ReadOnly(true)]
    public LineJoin[] LineJoins
    {
      get
      {
        int i = 0;
        LineJoin[] items = new LineJoin[Items.Count];
        foreach (object item in Items)
        {
          items[i++] = (LineJoin)Enum.Parse(typeof(LineJoin), item.ToString());
        }
        return items;
      }
      set
      {
        // Null and empty arrays are refused; a valid array replaces all items inside one update
        // batch, and the getter throws if an item's text is not a LineJoin name.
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
        foreach (LineJoin item in value)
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
    public LineJoin Value
    {
      get
      {
        // With nothing selected this returns the value 0 cast to LineJoin.
        LineJoin value = 0;
        if (SelectedItem != null) value = (LineJoin)Enum.Parse(typeof(LineJoin), SelectedItem.ToString());
        return value;
      }
      set
      {
        if (!Enum.IsDefined(typeof(LineJoin), value))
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
    public LineJoinListBox()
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
      LineJoin id = (LineJoin)Enum.Parse(typeof(LineJoin), this.Items[e.Index].ToString());
      Color foreColor = this.ForeColor;

      // Disabled rows draw grey, and selected rows draw in the back color so the stroke shows over
      // the highlight.
      if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
      {
        foreColor = SystemColors.ControlDark;
      }
      else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
      {
        foreColor = this.BackColor;
      }
      
      // 線部
      float margin = r.Width / 3f;
      // The corner is drawn in the middle third of the row: with 120 px bounds, margin is 40, X
      // moves 40 and width becomes 40, then Inflate leaves 36 x 26 for a 30 px row.
      r.X += margin;
      r.Width = margin;
      r.Inflate(-2f, -2f);

      // Pen width is half the trimmed height, 13 px for a 26 px area, and both ends are Flat so
      // that only the join differs between rows.
      Pen linePen = new Pen(foreColor, r.Height / 2);

      linePen.LineJoin = ToLineJoin(id);
      linePen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
      linePen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
      
      if ((e.State & DrawItemState.Disabled) != DrawItemState.Disabled)
      {
        e.DrawBackground();
      }

      // The path is shifted by half the pen width so the thick stroke stays inside the area. With
      // a 13 px pen, the top edge of the horizontal stroke meets the area top, the outer edge of
      // the vertical stroke meets its right edge, and the flat bottom end lands on its bottom.
      margin = linePen.Width / 2f;
      r.Y += margin;
      r.Width -= margin;      // 線端の幅分だけ短く
      r.Height -= margin;     // 線端の幅分だけ低く

      // Three points make a single corner at the top right, the only place where the join style
      // shows.
      PointF[] points =
      {
        new PointF(r.Left, r.Top),
        new PointF(r.Right, r.Top),
        new PointF(r.Right, r.Bottom),
      };
      g.DrawLines(linePen, points);
      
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
    /// デフォルトの線の接合を表示
    /// </summary>
    public void SetDefaultItems()
    {
      // Every LineJoin value is copied into an object array for AddRange; Clear runs first, so
      // repeated calls replace the list instead of duplicating it.
      Array items = Enum.GetValues(typeof(LineJoin));
      int length = items.Length;
      object[] dpis = new object[length];
      Array.Copy(items, dpis, length);
      BeginUpdate();
      Items.Clear();
      Items.AddRange(dpis);
      EndUpdate();
    }

    /// <summary>
    /// Common.LineJoin から
    /// System.Drawing.Drawing2D.LineJoin に変換します。
    /// </summary>
    /// <param name="join">Common.LineJoin</param>
    /// <returns>System.Drawing.Drawing2D.LineJoin</returns>
    public System.Drawing.Drawing2D.LineJoin ToLineJoin(LineJoin join)
    {
      // Miter is the fallback: Bevel and Round map directly, and every other value draws a mitered
      // corner.
      var id = System.Drawing.Drawing2D.LineJoin.Miter;
      switch (join)
      {
        case LineJoin.Bevel:
          id = System.Drawing.Drawing2D.LineJoin.Bevel;
          break;
        case LineJoin.Round:
          id = System.Drawing.Drawing2D.LineJoin.Round;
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
