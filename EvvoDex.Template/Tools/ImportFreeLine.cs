/*
 * Draws a freehand polyline by dragging with the left button. MouseDown builds the preview figure
 * through SetFigureParts and seeds it with the snapped press point, each MouseMove with the left
 * button held appends another snapped point, and MouseUp trims the spare end copy, hands the
 * figure to AddParts when it has enough points, and resets the tool. _toolAction is None until the
 * first press and Begin during the drag, and ResetTool returns it to None. AddPoint keeps a spare
 * copy of the newest point at the working end of the list, and FinishPoint removes that copy.
 */
using System;
using System.Windows.Forms;

using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// フリーラインツールの動作を定義します。
	/// </summary>
	public class ImportFreeLine
		: ImportParts
	{
		#region 列挙型定義

		/// <summary>
		/// ツールの動作の種類を定義します。
		/// </summary>
		protected enum ToolAction
		{
			/// <summary>
			/// 動作を行っていないことを表します。
			/// </summary>
			None,

			/// <summary>
			/// 図形の描画を開始したことを表します。
			/// </summary>
			Begin,
		}

		#endregion

		#region フィールド

		/// <summary>
		/// ツールの動作を表します。
		/// </summary>
		protected ToolAction _toolAction;

		/// <summary>
		/// 多角形を表します。
		/// </summary>
		protected PolyLine _polyLine;

		#endregion
		#region コンストラクタ

		/// <summary>
		/// <see cref="ImportFreeLine"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="manager">
		/// ツールの作成、設定、描画を担当する<see cref="ToolManager"/>。
		/// </param>
		public ImportFreeLine(ToolManager manager) : base(manager) { }

		#endregion

		#region イベント通知メソッド

		/// <summary>
		/// ポインタがツールの対象となる領域内で押下されたときに発生します。
		/// </summary>
		/// <param name="sender">イベントのソース。</param>
		/// <param name="e">
		/// ポインタの位置などを格納した<see cref="MousePointFEventArgs"/>。
		/// </param>
		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			// Any button other than left abandons the tool, even in the middle of a drag,
			// discarding the preview and every point collected so far.
			if (e.Button != System.Windows.Forms.MouseButtons.Left)
			{
				Cancel();
				return;
			}

			switch (_toolAction)
			{
			case ToolAction.None:
				// A figure left from an earlier press means a drawing is already under way, so the
				// press does nothing.
				if (_figure == null)
				{
					//----------
					// 図形の設定
					//----------
					SetFigureParts();
					// SetFigureParts swallows its own failures, so a null _polyLine is the only
					// sign that creation failed or the figure is not a PolyLine.
					if (this._polyLine == null)
					{
						Cancel();
						break;
					}

					//----------------
					// ポインタの基点設定
					//----------------
					System.Drawing.PointF point = e.Location;
					// Snapping runs before the point is stored, so the vertex is the manager's
					// adjusted position rather than the raw pointer location.
					Manager.SnapPoint(ref point);
					// The first point is stored twice: a fixed start plus a working end that the
					// next move overwrites.
					this.AddPoint(point);

					//----------
					// 図形の描画
					//----------
					Manager.UpdateToolParts(this, _figure);

					//----------------
					// 動作状態の変更
					//----------------
					_toolAction = ToolAction.Begin;
				}
				break;

			// Presses during a drag add nothing; points come only from moves.
			case ToolAction.Begin:
				break;

			default:
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// ポインタがツールの対象となる領域内で移動したときに発生します。
		/// </summary>
		/// <param name="sender">イベントのソース。</param>
		/// <param name="e">
		/// ポインタの位置などを格納した<see cref="MousePointFEventArgs"/>。
		/// </param>
		public override void MouseMove(object sender, MousePointFEventArgs e)
		{
			switch (_toolAction)
			{
			case ToolAction.None:
				break;

			case ToolAction.Begin:
				// Moves with the button released, or with no figure, are ignored, so points are
				// added only while the left button stays held.
				if (_figure != null && e.Button == MouseButtons.Left)
				{
					//----------------------
					// マウスの移動範囲追跡
					//----------------------
					Manager.TrackMouseMove(e.Location);

					//--------------
					// ポインタの移動
					//--------------
					System.Drawing.PointF point = e.Location;
					Manager.SnapPoint(ref point);
					// Each move grows the list by one entry. For example, a press followed by
					// three moves leaves five entries.
					this.AddPoint(point);
				}
				break;

			default:
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// ポインタがツールの対象となる領域内で開放されたときに発生します。
		/// </summary>
		/// <param name="sender">イベントのソース。</param>
		/// <param name="e">
		/// ポインタの位置などを格納した<see cref="MousePointFEventArgs"/>。
		/// </param>
		public override void MouseUp(object sender, MousePointFEventArgs e)
		{
			switch (_toolAction)
			{
			case ToolAction.None:
				break;

			case ToolAction.Begin:
				// Releasing any other button leaves the drawing in progress.
				if (_figure != null && e.Button == MouseButtons.Left)
				{
					//----------------------
					// ポインタの至近点設定
					//----------------------
					this.FinishPoint();
					// FinishPoint has just dropped the spare copy, so the press-and-three-moves
					// example is checked with four entries. Whatever the outcome, the Cancel that
					// follows clears the preview and runs the overridden ResetTool.
					if (this._polyLine.Points.Count >= this._polyLine.MinimumPointCount)
					{
						//--------------
						// 図形要素の設定
						//--------------
						try
						{
							// Any exception from AddParts is shown in a warning box instead of
							// propagating.
							this.AddParts(this);
						}
						catch
						{
							MessageBox.Show("メモリ不足のため、オブジェクトの挿入ができませんでした。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						// With too few points the user is warned and nothing is inserted.
						System.Windows.Forms.MessageBox.Show("範囲が選択されていません", EvvoDex.Template.Properties.Resources.Message_Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					}

					//------------
					// バッファ解放
					//------------
					base.Cancel();
				}
				break;

			default:
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// キーが押されたときに発生します。
		/// </summary>
		/// <param name="sender">イベントのソース。</param>
		/// <param name="e">
		/// ポインタの位置などを格納した<see cref="KeyEventArgs"/>。
		/// </param>
		public override void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Base key handling runs before Escape can end the tool.
			base.KeyDown(sender, e);

			// Escape cancels in either state, discarding an unfinished line.
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				//--------
				// 取り消し
				//--------
				Cancel();
				return;
			}

			switch (_toolAction)
			{
			case ToolAction.None:
			case ToolAction.Begin:
				break;

			default:
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// キーが開放されたときに発生します。
		/// </summary>
		/// <param name="sender">イベントのソース。</param>
		/// <param name="e">
		/// ポインタの位置などを格納した<see cref="KeyEventArgs"/>。
		/// </param>
		public override void KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			base.KeyUp(sender, e);

			switch (_toolAction)
			{
			case ToolAction.None:
				break;

			case ToolAction.Begin:
				switch (e.KeyCode)
				{
				// Closed is toggled on key release. AddPoint and FinishPoint read it, so toggling
				// it mid-drag shifts the slot the next point goes to.
				case System.Windows.Forms.Keys.Space:
					//--------
					// 図形描画
					//--------
					_figure.Closed = !_figure.Closed;
					break;
				}
				break;

			default:
				throw new NotSupportedException();
			}
		}

		#endregion

		#region ToolManagerから呼ばれるメソッド

		/// <summary>
		/// ツールの状態を初期化します。
		/// </summary>
		public override void ResetTool()
		{
			// The base reset disposes the preview figure, and _polyLine refers to that same
			// object, so it is cleared too before EndTool is called on the manager.
			base.ResetTool();
			_polyLine = null;
			_toolAction = ToolAction.None;
			Manager.EndTool(this);
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 図形要素を設定します。
		/// </summary>
		protected override void SetFigureParts()
		{
			// Every exception, whether from creating the element in the base or from the type
			// check below, is caught here and shown as a warning box, so callers never receive it.
			try
			{
				base.SetFigureParts();
				// If creation fails, the message is shown and the polyline stays null, so
				// MouseDown cancels instead of adding points.
				this._polyLine = this._figure as PolyLine;
				if (this._polyLine == null)
				{
					throw new System.InvalidOperationException();
				}
			}
			catch
			{
				MessageBox.Show("メモリ不足のため、オブジェクトの挿入ができませんでした。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// <see cref="PolyLine"/>の頂点の座標を新しく追加した座標に変更します。
		/// </summary>
		/// <param name="point">追加する座標。</param>
		protected virtual void AddPoint(System.Drawing.PointF point)
		{
			// The pointer position is converted into the polyline's own unit before it is stored.
			EvvoDex.Core.Common.PointD pointD = ConvertToSpecifiedUnit(this._polyLine.Unit, point);
			if (this._polyLine.Points.Count == 0)
			{
				this._polyLine.Points.Add(pointD);
				this._polyLine.Points.Add(pointD);
			}
			else
			{
				// Later points overwrite the working end and insert a copy after it, so each call
				// adds one entry and the spare copy stays last. When Closed, the slot one before
				// LastIndex is used, which leaves the final entry untouched.
				int nextIndex = this._polyLine.Points.LastIndex;
				if (this._polyLine.Closed)
				{
					nextIndex--;
				}
				this._polyLine.Points[nextIndex++] = pointD;
				this._polyLine.Points.Insert(nextIndex, pointD);
			}
		}

		/// <summary>
		/// <see cref="PolyLine"/>の頂点の座標から至近の座標を設定します。
		/// </summary>
		protected virtual void FinishPoint()
		{
			// An empty list has nothing to trim.
			if (this._polyLine.Points.Count > 0)
			{
				// The entry removed is the slot AddPoint would overwrite next, so a finished line
				// loses only its spare copy.
				int finishIndex = this._polyLine.Points.LastIndex;
				if (this._polyLine.Closed)
				{
					finishIndex--;
				}
				this._polyLine.Points.RemoveAt(finishIndex);
			}
		}

		#endregion
	}
}
