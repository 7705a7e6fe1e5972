/*
 * Lets the user insert a figure by dragging on the view, driven by mouse and key events through
 * the ToolAction states None, Drag and Arc. A left press in None creates the figure, snaps the
 * point and enters Drag. Moves then update _endPoint and reshape the figure through AdjustShape,
 * and the release either inserts it or, for an Arc, enters Arc. In Arc, a further press, drag and
 * release sets the curve's end point and inserts it, with Shift and Space changing its direction
 * and shape. Any non-left button or Escape calls Cancel, which clears the preview and resets every
 * field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// ドラッグにより挿入オブジェクトを決定するツールを表すクラスです。
	/// </summary>
	public class ImportDrag : ImportParts
	{
		#region MembersForPrivateField
		/// <summary>
		/// ツールの動作状態を表す列挙型です。
		/// </summary>
		protected enum ToolAction
		{
			/// <summary>
			/// 何もしていないことを示します。
			/// </summary>
			None,
			/// <summary>
			/// ドラッグ操作中であることを示します。
			/// </summary>
			Drag,
			/// <summary>
			/// カーブ制御中であることを示します。
			/// </summary>
			Arc,
		}

		/// <summary>
		/// Counts releases in Drag that left the figure empty; the first is tolerated so a second
		/// press-drag from the same start can size it, the second warns and cancels; only Cancel
		/// resets it.
		/// </summary>
		private int					clickCount;

		/// <summary>
		/// ツールの動作状態を取得または設定します。
		/// </summary>
		protected ToolAction		_toolAction;
		/// <summary>
		/// ドラッグ操作の始点を取得または設定します。
		/// </summary>
		protected PointD			_startPoint;
		/// <summary>
		/// ドラッグ操作の終点を取得または設定します。
		/// </summary>
		protected PointD			_endPoint;
		/// <summary>
		/// カーブ制御中のカーブを取得または設定します。
		/// </summary>
		protected Arc				_arc;

		#endregion
		#region ConstructorMethod
		/// <summary>
		/// 指定したツールマネージャを使用するインスタンスを初期化します。
		/// </summary>
		/// <param name="manager">
		/// 初期化するインスタンスで使用するツールマネージャ。
		/// </param>
		public ImportDrag(ToolManager manager) : base(manager)
		{
		}

		#endregion
		#region MethodsForPrivateFiled
		/// <summary>
		/// ツールが有効な状態でビュー上でマウスボタンが押されたときに発生します。
		/// </summary>
		/// <param name="sender">
		/// イベントの発生源。
		/// </param>
		/// <exception cref="InvalidOperationException">
		/// インスタンスが開始状態に初期化されていません。
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="sender"/> および <paramref name="e"/> の値がnullの場合に発生します。
		/// </exception>
		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			// Any non-left button aborts the whole insertion, whatever the state.
			if(e.Button != MouseButtons.Left)
			{
				Cancel();
				return;
			}

			PointF				tempPoint;
			
			switch(_toolAction)
			{
				case ToolAction.None:
					// Guards against re-creating a figure if the tool already holds one.
					if(_figure == null)
					{
						SetFigureParts();
						tempPoint = e.Location;
						Manager.SnapPoint(ref tempPoint);
						// Start and end begin equal, so the figure starts with zero size in its
						// own unit.
						_endPoint = _startPoint = ConvertToSpecifiedUnit(_figure.Unit, tempPoint);
						// Point-based figures get two points, the first fixed at the start and the
						// last replaced on each move by AdjustShape; other figures are sized by
						// their bounds.
						if(_figure is PointBase)
						{
							PointBase					points = _figure as PointBase;
							points.Points.Add(_startPoint);
							points.Points.Add(_endPoint);
						}
						else
						{
							_figure.Bounds = new RectD(_startPoint, _endPoint);
						}
						// Hands the figure to the manager as the tool's preview; Cancel passes
						// null to clear it.
						Manager.UpdateToolParts(this, _figure);
						_toolAction = ToolAction.Drag;
					}
					break;
				// A new press while in Arc moves both curve ends to the top centre of its bounds,
				// so the following drag sweeps the end point from there.
				case ToolAction.Arc:
					if(_arc == null)
					{
						break;
					}
					RectD			bounds = _arc.Bounds;
					PointD			center = bounds.Center;
					PointD			old = new PointD(center.X, bounds.Top);
					_arc.StartPoint = old;
					_arc.EndPoint = old;
					break;
				case ToolAction.Drag:
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// ツールが有効な状態でビュー上でマウスポインタが移動したときに発生します。
		/// </summary>
		/// <param name="sender">
		/// イベントの発生源。
		/// </param>
		/// <exception cref="InvalidOperationException">
		/// インスタンスが開始状態に初期化されていません。
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="sender"/> および <paramref name="e"/> の値がnullの場合に発生します。
		/// </exception>
		public override void MouseMove(object sender, MousePointFEventArgs e)
		{
			switch(_toolAction)
			{
				case ToolAction.Drag:
					if(e.Button != MouseButtons.Left)
					{
						break;
					}
					// Only moves with the left button held change the shape.
					Manager.TrackMouseMove(e.Location);
					PointF			location = e.Location;
					Manager.SnapPoint(ref location);
					_endPoint = ConvertToSpecifiedUnit(_figure.Unit, location);
					AdjustShape();
					break;
				case ToolAction.Arc:
					if(_arc == null || e.Button != MouseButtons.Left)
					{
						break;
					}
					// Unlike the Drag case, the arc end point is converted without snapping.
					PointD			arcEndPoint = ConvertToSpecifiedUnit(_arc.Unit, e.Location);
					_arc.EndPoint = arcEndPoint;
					break;
				case ToolAction.None:
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// ツールが有効な状態でビュー上でマウスボタンが放されたときに発生します。
		/// </summary>
		/// <param name="sender">
		/// イベントの発生源。
		/// </param>
		/// <exception cref="InvalidOperationException">
		/// インスタンスが開始状態に初期化されていません。
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="sender"/> および <paramref name="e"/> の値がnullの場合に発生します。
		/// </exception>
		public override void MouseUp(object sender, MousePointFEventArgs e)
		{
			if(e.Button != MouseButtons.Left)
			{
				Cancel();
				return;
			}
			SizeD			size;
			SizeD			defaultSize;

			switch(_toolAction)
			{
				case ToolAction.Drag:
					size = _figure.Size;
					// A plain click leaves the size empty; IsDefaultSize may then supply a size so
					// a click alone can still insert.
					if(size.IsEmpty && IsDefaultSize(out defaultSize))
					{
						_figure.Size = defaultSize;
					}
					size = _figure.Size;
					if(!(size).IsEmpty)
					{
						// An Arc is not inserted yet: _arc refers to the same figure and the tool
						// waits for a second gesture to set the curve.
						if(_figure is Arc)
						{
							_arc = (Arc)_figure;
							_toolAction = ToolAction.Arc;
							ViewControl.Cursor = ToolCursors.Arc2;
						}
						else
						{
							try
							{
								// Any exception from the insertion is reported as out of memory;
								// Cancel runs afterwards either way.
								AddParts(this);
							}
							catch
							{
								MessageBox.Show(
									"メモリ不足のため、オブジェクトの挿入ができませんでした。",
									System.Windows.Forms.Application.ProductName
									, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							Cancel();
						}
					}
					else
					{
						// A first empty release keeps the tool in Drag with its start point; only
						// a second one gives up.
						clickCount ++;
						if(clickCount <= 1)
						{
							break;
						}
						MessageBox.Show("範囲が選択されていません"
							, Resources.Message_Warning
							, MessageBoxButtons.OK
							, MessageBoxIcon.Warning);
						Cancel();
					}
					break;
				case ToolAction.Arc:
					if(_arc == null)
					{
						break;
					}
					try
					{
						AddParts(this);
					}
					catch
					{
						MessageBox.Show(
							"メモリ不足のため、オブジェクトの挿入ができませんでした。",
							System.Windows.Forms.Application.ProductName
							,MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					Cancel();
					break;
				case ToolAction.None:
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// ツールが有効な状態でビュー上でキーが押下されたときに発生します。
		/// </summary>
		/// <param name="sender">
		/// イベントの発生源。
		/// </param>
		/// <param name="e">
		/// イベントのデータ。
		/// </param>
		/// <exception cref="InvalidOperationException">
		/// インスタンスが開始状態に初期化されていません。
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="sender"/> および <paramref name="e"/> の値がnullの場合に発生します。
		/// </exception>
		public override void KeyDown(object sender, KeyEventArgs e)
		{
			base.KeyDown(sender, e);

			if(e.KeyCode == Keys.Escape)
			{
				Cancel();
				return;
			}
			switch(_toolAction)
			{
				// Pressing or releasing Shift during a drag reshapes at once, so the square
				// constraint follows the key without waiting for a mouse move.
				case ToolAction.Drag:
					switch(e.KeyCode)
					{
						case Keys.ShiftKey:
							AdjustShape();
							break;
					}
					break;
				case ToolAction.None:
				case ToolAction.Arc:
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// ツールが有効な状態でビュー上でキーが放されたときに発生します。
		/// </summary>
		/// <param name="sender">
		/// イベントの発生源。
		/// </param>
		/// <param name="e">
		/// イベントのデータ。
		/// </param>
		/// <exception cref="InvalidOperationException">
		/// インスタンスが開始状態に初期化されていません。
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="sender"/> および <paramref name="e"/> の値がnullの場合に発生します。
		/// </exception>
		public override void KeyUp(object sender, KeyEventArgs e)
		{
			base.KeyUp(sender, e);

			switch(_toolAction)
			{
				case ToolAction.Drag:
					switch(e.KeyCode)
					{
						case Keys.ShiftKey:
							AdjustShape();
							break;
					}
					break;
				case ToolAction.Arc:
					if(_arc == null)
					{
						break;
					}
					switch(e.KeyCode)
					{
						case Keys.ShiftKey:
							// Releasing Shift, not pressing it, flips the arc's direction, so one
							// tap toggles it once.
							_arc.IsClockwise = !_arc.IsClockwise;
							break;
						case Keys.Space:
							// Space cycles through the arc shapes on release.
							SetNextShape();
							break;
					}
					break;
				case ToolAction.None:
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// ツールを停止します。
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// インスタンスが開始状態に初期化されていません。
		/// </exception>
		public override void Cancel()
		{
			Manager.UpdateToolParts(this, null);
			ResetTool();
			// Reset here rather than in ResetTool, so only a full cancel clears the empty-click
			// count.
			clickCount = 0;
		}
		/// <summary>
		/// インスタンスを初期化していない状態に戻します。
		/// </summary>
		public override void ResetTool()
		{
			base.ResetTool();
			// The arc is disposed and dropped so a later gesture cannot act on a stale curve.
			if(_arc != null)
			{
				_arc.Dispose();
				_arc = null;
			}
			_toolAction = ToolAction.None;
			Manager.EndTool(this);
		}

		/// <summary>
		/// 形状を調整します。
		/// </summary>
		protected virtual void AdjustShape()
		{
			PointD			adjustPoint;
			PointBase		points;

			if(_figure is PointBase)
			{
				// For point figures only the last point moves, to the position GetAdjustPoint
				// derives from start and end.
				adjustPoint = GetAdjustPoint(_startPoint, _endPoint);
				points = _figure as PointBase;
				points.Points[points.Points.LastIndex] = adjustPoint;
			}
			else
			{
				RectD			bounds;
				bounds = new RectD(_startPoint, _endPoint);
				// With Shift held the box becomes a square whose side is the smaller extent; when
				// its origin lies left of or above the start point, the origin moves so the square
				// ends on the start point. Example: start (10,10) and bounds X 4, Y 10, width 6,
				// height 20 give side 6 and X 10−6=4.
				if(Control.ModifierKeys == Keys.Shift)
				{
					bounds.Width = Math.Min(bounds.Width, bounds.Height);
					bounds.Height = bounds.Width;
					if(bounds.X < _startPoint.X)
					{
						bounds.X = _startPoint.X - bounds.Width;
					}
					if(bounds.Y < _startPoint.Y)
					{
						bounds.Y = _startPoint.Y - bounds.Height;
					}
				}
				_figure.Bounds = bounds;
			}
		}
		/// <summary>
		/// 形状を変更します。
		/// </summary>
		protected virtual void SetNextShape()
		{
			if(_arc != null)
			{
				// Finds the current shape among the enum values and moves to the next, wrapping
				// from the last to index 0; if the current shape is not found nothing changes.
				Array			shapes = Enum.GetValues(typeof(ArcShape));
				int				count = shapes.Length;
				int				index;
				for(index = 0 ; index < count ; index ++)
				{
					if((ArcShape)shapes.GetValue(index) == _arc.Shape)
					{
						index ++;
						if(index >= count)
						{
							index = 0;
						}
						_arc.Shape = (ArcShape)shapes.GetValue(index);
						break;
					}
				}
			}
		}
		#endregion
	}
}
