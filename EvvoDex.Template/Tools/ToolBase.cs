using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using Drawing = EvvoDex.Core.Common.Drawing;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// 編集ツールの基本の動作を定義します。
	/// ToolManager がビューのイベントを現在のツールのメソッドに渡します。座標は出力単位（Drawing.Instance.OutputUnit）です。
	/// </summary>
	public abstract class ToolBase
	{
		#region フィールド

		/// <summary>
		/// ツールを管理する ToolManager
		/// </summary>
		private readonly ToolManager _manager;

		/// <summary>
		/// ツールのカーソル
		/// </summary>
		private Cursor _cursor;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// <see cref="ToolBase"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="manager">ツールを管理する<see cref="ToolManager"/>。</param>
		protected ToolBase(ToolManager manager)
		{
			// Every other member reads _manager without a null check, so it is rejected here
			// rather than failing on the first forwarded event.
			if (manager == null) throw new ArgumentNullException("manager");
			_manager = manager;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// ツールを管理する ToolManager を取得します。
		/// </summary>
		public ToolManager Manager
		{
			get { return _manager; }
		}

		/// <summary>
		/// 編集対象のビューを取得します。ビューがない場合は null です。
		/// </summary>
		public Control ViewControl
		{
			// This can be null, so each caller must check it, as InitializeTool does.
			get { return _manager.ViewControl; }
		}

		#endregion

		#region ToolManagerから呼ばれるメソッド

		/// <summary>
		/// ツールの状態を初期化し、ビューのカーソルをツールのカーソルにします。
		/// </summary>
		/// <param name="cursor">ツールのカーソル。</param>
		public virtual void InitializeTool(Cursor cursor)
		{
			// The cursor is stored even when it is null or there is no view.
			_cursor = cursor;
			Control view = ViewControl;
			// A null cursor or a missing view leaves the view's current cursor unchanged.
			if (view != null && cursor != null)
			{
				view.Cursor = cursor;
			}
		}

		/// <summary>
		/// ツールの動作を取り消します。
		/// </summary>
		public virtual void Cancel()
		{
			// Cancel only resets by default, so an override that skips the base call keeps the
			// stored cursor.
			ResetTool();
		}

		/// <summary>
		/// ツールを初期化していない状態に戻します。
		/// </summary>
		public virtual void ResetTool()
		{
			// Only the stored cursor is cleared. The view's Cursor keeps whatever InitializeTool
			// last set.
			_cursor = null;
		}

		#endregion

		#region イベント通知メソッド

		/// <summary>
		/// The event handlers are empty by default, so a tool overrides only the events it reacts
		/// to.
		/// </summary>
		public virtual void MouseEnter(object sender, EventArgs e) { }

		public virtual void MouseLeave(object sender, EventArgs e) { }

		public virtual void MouseCaptureChanged(object sender, EventArgs e) { }

		public virtual void MouseDown(object sender, MousePointFEventArgs e) { }

		public virtual void MouseMove(object sender, MousePointFEventArgs e) { }

		public virtual void MouseUp(object sender, MousePointFEventArgs e) { }

		public virtual void KeyDown(object sender, KeyEventArgs e) { }

		public virtual void KeyUp(object sender, KeyEventArgs e) { }

		public virtual void PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { }

		public virtual void DragEnter(object sender, DragEventArgs e) { }

		public virtual void DragLeave(object sender, EventArgs e) { }

		public virtual void DragOver(object sender, DragEventArgs e) { }

		public virtual void DragDrop(object sender, DragEventArgs e) { }

		public virtual void QueryContinueDrag(object sender, QueryContinueDragEventArgs e) { }

		public virtual void GiveFeedback(object sender, GiveFeedbackEventArgs e) { }

		#endregion

		#region 単位の変換

		/// <summary>
		/// 出力単位の点を unit の点にします。
		/// </summary>
		protected PointD ConvertToSpecifiedUnit(UnitType unit, PointF point)
		{
			// The output unit is read on every call, so results follow later changes to
			// Drawing.Instance.OutputUnit. ToValue takes the target unit first and the source unit
			// second.
			UnitType output = Drawing.Instance.OutputUnit;
			return new PointD(UnitTypeConverter.ToValue(unit, output, point.X),
							  UnitTypeConverter.ToValue(unit, output, point.Y));
		}

		/// <summary>
		/// 出力単位の大きさを unit の大きさにします。
		/// </summary>
		protected SizeD ConvertToSpecifiedUnit(UnitType unit, SizeF size)
		{
			return UnitTypeConverter.ToSize(unit, Drawing.Instance.OutputUnit, new SizeD(size.Width, size.Height));
		}

		/// <summary>
		/// unit の点を出力単位の点にします。
		/// </summary>
		protected PointF ConvertToOutputUnit(UnitType unit, PointD point)
		{
			UnitType output = Drawing.Instance.OutputUnit;
			// The float cast keeps only about seven significant digits of the double result.
			return new PointF((float)UnitTypeConverter.ToValue(output, unit, point.X),
							  (float)UnitTypeConverter.ToValue(output, unit, point.Y));
		}

		/// <summary>
		/// unit の矩形を出力単位の矩形にします。
		/// </summary>
		protected RectangleF ConvertToOutputUnit(UnitType unit, RectD rect)
		{
			RectD r = UnitTypeConverter.ToRect(Drawing.Instance.OutputUnit, unit, rect);
			// Each field is narrowed to float after conversion, not before, so only the result
			// loses precision.
			return new RectangleF((float)r.X, (float)r.Y, (float)r.Width, (float)r.Height);
		}

		#endregion
	}
}
