using System;
using System.Windows.Forms;

using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// 折れ線ツールの動作を定義します。
	/// クリックで頂点を決め、ダブルクリックで終わります。右クリックで最後の頂点を取り消し、Esc で中止、Space で閉じる・開くを切り替えます。
	/// </summary>
	public class ImportPolyLine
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
		/// 折れ線を表します。
		/// </summary>
		protected PolyLine _polyLine;

		#endregion
		#region コンストラクタ

		/// <summary>
		/// <see cref="ImportPolyLine"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="manager">
		/// ツールの作成、設定、描画を担当する<see cref="ToolManager"/>。
		/// </param>
		public ImportPolyLine(ToolManager manager) : base(manager) { }

		#endregion

		#region イベント通知メソッド

		/// <summary>
		/// ポインタがツールの対象となる領域内で押下されたときに発生します。
		/// </summary>
		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			// Any button but left undoes the last fixed vertex. When only the start remains, or
			// nothing has been drawn, the whole figure is cancelled.
			if (e.Button != MouseButtons.Left)
			{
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
					// SetFigureParts catches its own errors and leaves _polyLine null.
					if (_polyLine == null)
					{
						Cancel();
						return;
					}

					//----------------
					// ポインタの基点設定
					//----------------
					System.Drawing.PointF point = e.Location;
					Manager.SnapPoint(ref point);
					// The first point is added twice: once as the fixed start and once as the
					// trailing point that follows the mouse.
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
					// The first press of a double-click has Clicks 1 and already fixes a vertex
					// there; the second press finishes.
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
						// Counted after FinishPoint has removed the trailing point.
						if (_polyLine.Points.Count >= _polyLine.MinimumPointCount)
						{
							//--------------
							// 図形要素の設定
							//--------------
							try
							{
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
				// Unreachable for the current values; a new ToolAction must be handled in every
				// switch.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// ポインタがツールの対象となる領域内で移動したときに発生します。
		/// </summary>
		public override void MouseMove(object sender, MousePointFEventArgs e)
		{
			switch (_toolAction)
			{
			case ToolAction.None:
				break;

			case ToolAction.Begin:
				// Only moves while no button is held, so the trailing point tracks the pointer
				// between clicks.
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
		public override void MouseUp(object sender, MousePointFEventArgs e)
		{
			switch (_toolAction)
			{
			case ToolAction.None:
			case ToolAction.Begin:
				// 頂点はマウスの押下で決まるので、開放では何もしない。
				break;

			default:
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// キーが押されたときに発生します。
		/// </summary>
		public override void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			base.KeyDown(sender, e);

			// Escape cancels in every state, after the base class has seen the key.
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
				// Toggled on release, so holding Space with key repeat switches only once.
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
			base.ResetTool();
			_polyLine = null;
			_toolAction = ToolAction.None;
			// The manager is told last, after the state is cleared.
			Manager.EndTool(this);
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 図形要素を設定します。
		/// </summary>
		protected override void SetFigureParts()
		{
			try
			{
				base.SetFigureParts();
				_polyLine = _figure as PolyLine;
				if (_polyLine == null)
				{
					// Thrown only to reach the same message as a failure in the base; _polyLine
					// stays null.
					throw new InvalidOperationException();
				}
			}
			catch
			{
				MessageBox.Show("メモリ不足のため、オブジェクトの挿入ができませんでした。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 末尾の頂点（マウスに付いて動く点）の位置を返します。閉じているときは最後が始点の繰り返しなので、その一つ前です。
		/// </summary>
		protected int GetTrailingIndex()
		{
			int index = _polyLine.Points.LastIndex;
			if (_polyLine.Closed)
			{
				// Example: closed [A, B, T, A] has LastIndex 3, so the trailing point is at 2.
				index--;
			}
			return index;
		}

		/// <summary>
		/// 末尾の頂点を指定した座標に決め、その後ろに次の頂点（マウスに付いて動く点）を加えます。
		/// </summary>
		/// <param name="point">追加する座標。</param>
		protected virtual void AddPoint(System.Drawing.PointF point)
		{
			EvvoDex.Core.Common.PointD pointD = ConvertToSpecifiedUnit(_polyLine.Unit, point);
			if (_polyLine.Points.Count == 0)
			{
				_polyLine.Points.Add(pointD);
				_polyLine.Points.Add(pointD);
			}
			else
			{
				int nextIndex = GetTrailingIndex();
				// Example: open [A, B, T] becomes [A, B, p, p]; closed [A, B, T, A] becomes [A, B,
				// p, p, A], keeping the repeated start last.
				_polyLine.Points[nextIndex++] = pointD;
				_polyLine.Points.Insert(nextIndex, pointD);
			}
		}

		/// <summary>
		/// 末尾の頂点（マウスに付いて動く点）を指定した座標に移します。
		/// </summary>
		/// <param name="point">変更する座標。</param>
		protected virtual void UpdatePoint(System.Drawing.PointF point)
		{
			if (_polyLine.Points.Count > 0)
			{
				_polyLine.Points[GetTrailingIndex()] = ConvertToSpecifiedUnit(_polyLine.Unit, point);
			}
		}

		/// <summary>
		/// 末尾の頂点（マウスに付いて動く点）を除きます。
		/// </summary>
		protected virtual void FinishPoint()
		{
			if (_polyLine.Points.Count > 0)
			{
				_polyLine.Points.RemoveAt(GetTrailingIndex());
			}
		}

		/// <summary>
		/// 最後に決めた頂点を取り消します。始点しか残っていなければ false を返します。
		/// </summary>
		protected virtual bool RemovePoint()
		{
			if (_polyLine != null)
			{
				// 決めた頂点は末尾の点の一つ前。始点（0）は取り消さない。
				int index = GetTrailingIndex() - 1;
				// [A, B, T] gives index 1 and becomes [A, T]; [A, T] gives 0, so the method
				// returns false and the caller cancels.
				if (index > 0)
				{
					_polyLine.Points.RemoveAt(index);
					return true;
				}
			}
			return false;
		}

		#endregion
	}
}
