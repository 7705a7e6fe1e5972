/*
 * Draws a Bézier path by clicking. The first left press creates the preview and its first point,
 * each later single click fixes the current point and starts a new one, moving with no button held
 * drags the working end, and a double click trims the unfinished end and inserts the figure
 * through AddParts. A press with another button removes the last placed vertex, or cancels the
 * tool when only the start remains. The list starts at four entries and grows in steps of three;
 * Closed moves every working index back by three, and Space toggles it while drawing.
 */
using System;
using System.Windows.Forms;

using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// 多角形ツールの動作を定義します。
	/// </summary>
	public class ImportPolyBezier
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
		protected PolyBezier _polyBezier;
		#endregion
		#region コンストラクタ

		/// <summary>
		/// <see cref="ImportPolyBezier"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="manager">
		/// ツールの作成、設定、描画を担当する<see cref="ToolManager"/>。
		/// </param>
		public ImportPolyBezier(ToolManager manager) : base(manager) { }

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
			if (e.Button != MouseButtons.Left)
			{
				// A right or middle press steps back one vertex; when there is nothing to remove,
				// the whole drawing is cancelled.
				if (!RemovePoint())
				{
					Cancel();
				}
				return;
			}
			switch (_toolAction)
			{
			case ToolAction.None:
				if (_figure == null)
				{
					//----------
					// 図形の設定
					//----------
					SetFigureParts();
					// SetFigureParts swallows its failures, so a null _polyBezier is the only sign
					// that creation failed.
					if (_polyBezier == null)
					{
						Cancel();
						return;
					}

					//----------------
					// ポインタの基点設定
					//----------------
					System.Drawing.PointF point = e.Location;
					Manager.SnapPoint(ref point);
					// The first point fills four equal entries, which make up the first segment.
					AddPoint(point);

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

			case ToolAction.Begin:
				if (_figure != null)
				{
					// A double click delivers a single-click press first, so the final point is
					// added by that event before this branch trims the working end.
					if (e.Clicks == 1)
					{
						//----------------
						// ポインタの基点設定
						//----------------
						System.Drawing.PointF point = e.Location;
						Manager.SnapPoint(ref point);
						AddPoint(point);
					}
					else
					{
						//----------------------
						// ポインタの至近点設定
						//----------------------
						FinishPoint();
						// For example, a first press gives 4 entries, the double click's first
						// press raises this to 7, and the trim brings it back to 4, which is one
						// segment. Whatever the outcome, the Cancel below resets the tool.
						if (_polyBezier.Points.Count >= _polyBezier.MinimumPointCount)
						{
							//--------------
							// 図形要素の設定
							//--------------
							try
							{
								// Any exception from AddParts is shown in a warning box instead of
								// propagating.
								AddParts(this);
							}
							catch
							{
								MessageBox.Show("メモリ不足のため、オブジェクトの挿入ができませんでした。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("範囲が選択されていません", EvvoDex.Template.Properties.Resources.Message_Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						}

						//------------
						// バッファ解放
						//------------
						Cancel();
					}
				}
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
				// Only moves with no button pressed steer the working end; moves while a button is
				// held are ignored.
				if (_figure != null && e.Button == MouseButtons.None)
				{
					//--------------
					// ポインタの移動
					//--------------
					System.Drawing.PointF point = e.Location;
					Manager.SnapPoint(ref point);
					UpdatePoint(point);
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
			// Releases play no part in this tool, because points are placed on press.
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
		/// キーが押されたときに発生します。
		/// </summary>
		/// <param name="sender">イベントのソース。</param>
		/// <param name="e">
		/// ポインタの位置などを格納した<see cref="KeyEventArgs"/>。
		/// </param>
		public override void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			base.KeyDown(sender, e);

			// Escape cancels in either state, discarding the unfinished path.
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
				// Closed is toggled on release, which moves the working index used by AddPoint,
				// UpdatePoint, FinishPoint and RemovePoint by three.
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
			// The base reset disposes the preview, and _polyBezier refers to that same object, so
			// it is cleared before EndTool is called on the manager.
			base.ResetTool();
			_polyBezier = null;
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
			// Every exception from creation or from the type check is caught and shown as a
			// warning box, leaving _polyBezier null.
			try
			{
				base.SetFigureParts();
				_polyBezier = _figure as PolyBezier;
				if (_polyBezier == null)
				{
					throw new InvalidOperationException();
				}
			}
			catch
			{
				MessageBox.Show("メモリ不足のため、オブジェクトの挿入ができませんでした。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// <see cref="PolyBezier"/>の頂点の座標を新しく追加した座標に変更します。
		/// </summary>
		/// <param name="point">追加する座標。</param>
		protected virtual void AddPoint(System.Drawing.PointF point)
		{
			EvvoDex.Core.Common.PointD pointD = ConvertToSpecifiedUnit(_polyBezier.Unit, point);
			// For the first point nextIndex stays 0, so control points are recalculated from the
			// start.
			int nextIndex = 0;
			if (_polyBezier.Points.Count == 0)
			{
				_polyBezier.Points.Add(pointD);
				_polyBezier.Points.Add(pointD);
				_polyBezier.Points.Add(pointD);
				_polyBezier.Points.Add(pointD);
			}
			else
			{
				// Later points overwrite the working end and insert three copies after it, adding
				// three entries, so 7 becomes 10. When Closed, the working end is three entries
				// before LastIndex.
				nextIndex = _polyBezier.Points.LastIndex;
				if (_polyBezier.Closed)
				{
					nextIndex -= 3;
				}
				_polyBezier.Points[nextIndex++] = pointD;
				_polyBezier.Points.Insert(nextIndex, pointD);
				_polyBezier.Points.Insert(nextIndex, pointD);
				_polyBezier.Points.Insert(nextIndex, pointD);
			}
			try
			{
				// Recalculation here always treats the path as open, and any failure is ignored so
				// the point stays added.
				this._polyBezier.CalculateControlPoints(nextIndex, false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// <see cref="PolyBezier"/>の頂点の座標を変更します。
		/// </summary>
		/// <param name="point">変更する座標。</param>
		protected virtual void UpdatePoint(System.Drawing.PointF point)
		{
			EvvoDex.Core.Common.PointD pointD = ConvertToSpecifiedUnit(_polyBezier.Unit, point);
			if (_polyBezier.Points.Count > 0)
			{
				// Only the working end moves; it is the same slot AddPoint overwrites next.
				int nextIndex = _polyBezier.Points.LastIndex;
				if (_polyBezier.Closed)
				{
					nextIndex -= 3;
				}
				_polyBezier.Points[nextIndex] = pointD;
				try
				{
					this._polyBezier.CalculateControlPoints(nextIndex, this._polyBezier.Closed);
				}
				catch
				{
					// If recalculation fails, the exception is absorbed and Closed is turned off.
					this._polyBezier.Closed = false;
				}
			}
		}

		/// <summary>
		/// <see cref="PolyBezier"/>の頂点の座標から至近の座標を設定します。
		/// </summary>
		protected virtual void FinishPoint()
		{
			if (_polyBezier.Points.Count > 0)
			{
				// The last three entries are removed, or the three before them when Closed, so a
				// list of 7 becomes 4.
				int startIndex = this._polyBezier.Points.Count - 3;
				if (this._polyBezier.Closed)
				{
					startIndex -= 3;
				}
				this._polyBezier.Points.RemoveAt(startIndex);
				this._polyBezier.Points.RemoveAt(startIndex);
				this._polyBezier.Points.RemoveAt(startIndex);
				try
				{
					this._polyBezier.CalculateControlPoints(startIndex, this._polyBezier.Closed);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// <see cref="PolyBezier"/>の頂点の座標から前座標を設定します。
		/// </summary>
		protected virtual bool RemovePoint()
		{
			if (this._polyBezier != null)
			{
				// This removes the three entries just before the working end. With 7 entries
				// startIndex is 3, which leaves entries 0 to 2 and the former last one. With only
				// the first 4, startIndex is 0, nothing is removed, and the false result makes
				// MouseDown cancel.
				int startIndex = this._polyBezier.Points.Count - 4;
				if (this._polyBezier.Closed)
				{
					startIndex -= 3;
				}
				if (startIndex > 0)
				{
					this._polyBezier.Points.RemoveAt(startIndex);
					this._polyBezier.Points.RemoveAt(startIndex);
					this._polyBezier.Points.RemoveAt(startIndex);
					try
					{
						this._polyBezier.CalculateControlPoints(startIndex, this._polyBezier.Closed);
					}
					catch
					{
					}
					return true;
				}
			}
			return false;
		}

		#endregion
	}
}
