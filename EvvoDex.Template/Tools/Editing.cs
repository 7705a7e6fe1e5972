/*
 * Runs the selection and editing tool of the page view. Keyboard, mouse and drag-and-drop events
 * drive a state machine held in _toolAction, and menu-style commands act on the selected parts of
 * Manager.PartsList. A press in MouseDown picks the gesture: move, resize, rotate, point edit,
 * table line move, guide bar move or area selection. MouseMove clones the pressed parts into
 * _dstPartsList and previews the change on the clones, and MouseUp writes the clones' location,
 * bounds, angle or points back into the originals. Every gesture ends in Cancel, which clears the
 * manager's tool parts, disposes the clones through ResetTool and returns the state to None. With
 * UserSettings.Current.ViewFrameOnly on, the preview is drawn as reversible frames whose last
 * rectangles are kept in _dstPartsBounds and _dstPartsRenderBounds, so each frame is drawn once to
 * show it and once more to erase it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Common;
using EvvoDex.Template.Dialogs;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Tables;
using Matrix = EvvoDex.Core.Common.Matrix;
using Rectangle = System.Drawing.Rectangle;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// 選択ツールの内部クラスです
	/// </summary>
	public class Editing : ToolBase
	{
		/// <summary>
		/// ツールの動作状態
		/// </summary>
		protected enum ToolAction
		{
			/// <summary>
			/// 何もしない
			/// </summary>
			None = 0,
			/// <summary>
			/// 移動
			/// </summary>
			Move = 1,
			/// <summary>
			/// 回転
			/// </summary>
			Rotate = 2,
			/// <summary>
			/// サイズ変更
			/// </summary>
			Resize = 3,
			/// <summary>
			/// 折れ線・ベジェ曲線の頂点の移動
			/// </summary>
			MovePoints = 4,
			/// <summary>
			/// 範囲選択開始
			/// </summary>
			AreaBegin = 5,
			/// <summary>
			/// 範囲選択中
			/// </summary>
			AreaDrag = 6,
			/// <summary>
			/// ガイドバー挿入中
			/// </summary>
			GuideImport = 7,
			/// <summary>
			/// ガイドバー移動中
			/// </summary>
			GuideMove = 8,
			/// <summary>
			/// 帳票表ライン移動
			/// </summary>
			LineMove = 9,
		};
		/// <summary>
		/// ツールの動作状態
		/// </summary>
		protected ToolAction _toolAction = ToolAction.None;
		/// <summary>
		/// マウス押下点座標
		/// </summary>
		protected PointF _beginPoint;
		/// <summary>
		/// 選択しているハンドル
		/// </summary>
		protected Handle _handle;
		/// <summary>
		/// ドラッグ・アンド・ドロップ移動開始済み
		/// </summary>
		protected bool _startMoving;
		
		/// <summary>
		/// _dstPartsListの配置座標をキャンバス更新時に反映させる
		/// </summary>
		protected bool _reqAddPartsChangedToToolPartsList;

		/// <summary>
		/// Set in MouseDown whenever a button other than left is pressed. While it is true
		/// MouseMove does nothing. In MouseUp it lets the Move, Rotate, Resize, MovePoints and
		/// LineMove cases finish even though the released button is not the left one. Each MouseUp
		/// case clears it again.
		/// </summary>
		private bool rightClick;
		/// <summary>
		/// 部品移動中の部品リスト
		/// </summary>
		protected PartsCollection _srcPartsList = new PartsCollection();
		/// <summary>
		/// 部品移動中の部品リスト
		/// </summary>
		protected PartsCollection _dstPartsList = new PartsCollection();
		/// <summary>
		/// 部品移動中の部品リスト：境界矩形
		/// </summary>
		protected List<RectD> _dstPartsBounds = new List<RectD>();
		/// <summary>
		/// 部品移動中の部品リスト：境界矩形
		/// </summary>
		protected List<RectD> _dstPartsRenderBounds = new List<RectD>();
		/// <summary>
		/// 折れ線・ベジェ曲線の移動中の頂点位置を格納するためのインデックス番号です。
		/// </summary>
		protected int _pointsIndex = -1;
		/// <summary>
		/// _lineTypeは、表　Gridにおいて１は縦線、２は横線として使用します。
		/// </summary>
		protected int _lineType;
		/// <summary>
		/// _lineIndexは、複数罫線おいて複数罫線中の何番目かを示す。
		/// </summary>
		protected int _lineIndex = -1;

		/// <summary>
		/// Set by the Move case of MouseMove when the pointer is still exactly on the press point.
		/// MouseUp then skips the single-click table cell selection. MouseDown and MouseUp both
		/// reset it.
		/// </summary>
		protected bool _soonSelected = false;
		/// <summary>
		/// True after a right-button press that CheckOnline found on an inner line of a TableAtl.
		/// It is exposed through IsRightClickedOnLine and reset on every MouseDown.
		/// </summary>
		protected bool _rightClickedOnLine = false;
		/// <summary>
		/// Whether the last DragEnter accepted the data, meaning the effect equalled the allowed
		/// effect. QueryContinueDrag cancels a drop made while it is false, and for a guide move it
		/// also removes the guide bar. DragLeave and DragDrop clear it.
		/// </summary>
		protected bool _dragEnter = false;
		/// <summary>
		/// Guide bar taken from the drag data in DragEnter. QueryContinueDrag removes it when a
		/// guide move is dropped where no view accepted it.
		/// </summary>
		protected GuideBar _guideBar = null;
		/// <summary>
		/// Client location of the guide bar when its move drag began. DragDrop compares it with the
		/// drop location so that an unchanged position is not updated.
		/// </summary>
		protected Point _guideStartPoint = Point.Empty;

		/// <summary>
		/// 矩形範囲選択の X-Y 座標格納用
		/// </summary>
		protected RectangleF _areaRect = new RectangleF(0, 0, 0, 0);
		/// <summary>
		/// 矩形範囲選択中の既存描画消去ON/OFF
		/// </summary>
		protected bool _areaView = false;

		/// <summary>
		/// Largest width and height a resize may produce, read from the settings maximums in the
		/// desk size unit and converted to the drawing output unit. PartsSizeCheck clamps to it. A
		/// field initializer runs once per instance, so an existing tool keeps the value it was
		/// created with.
		/// </summary>
		private SizeD _partsSizeMax = UnitTypeConverter.ToSize(
			EvvoDex.Core.Common.Drawing.Instance.OutputUnit,
			Settings.Default.DeskSizeUnit,
			new SizeD(
				Settings.Default.PartsWidth_Maximum, Settings.Default.PartsHeight_Maximum
			)
		);
		/// <summary>
		/// 指定された<see cref="ToolManager"/>で <see cref="Editing"/> ツールの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="manager">部品編集ツール</param>
		public Editing(ToolManager manager) : base(manager)
		{
		}
		/// <summary>
		/// ライン操作  : 表の罫線上で右クリックしたとき true。
		/// </summary>
		public bool IsRightClickedOnLine
		{
			get { return _rightClickedOnLine; }
		}
		/// <summary>
		/// ライン操作  : 帳票表線ベースオフセット
		/// </summary>
		public List<int> SelectedLine
		{
			// Builds a new two-element list on each read. Entry 0 is the line kind from
			// CheckOnline (0 none, 1 vertical, 2 horizontal) and entry 1 is that line's index in
			// the table's line list, or -1.
			get { return new List<int>()
				{
					_lineType, _lineIndex
				};
			}
		}
		#region 各種イベント処理
		/// <summary>
		/// 描画ビューのキーダウン
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">キーイベントクラス</param>
		public override void KeyDown(object sender, KeyEventArgs e)
		{
			base.KeyDown(sender, e);
			// Escape ends the current interaction. With no action in progress it deselects every
			// part; otherwise Cancel drops the preview clones and returns to None. No further key
			// handling runs after it.
			if (e.KeyCode == Keys.Escape)
			{
				if (_toolAction == ToolAction.None)
				{
					// 選択状態を解除します
					SelectCancel();
				}
				else
				{
					Cancel();
				}
				return;
			}
			//マウス移動中
			switch (_toolAction)
			{
				case ToolAction.None:
					// Holding Ctrl over a part swaps the move cursor for the copy cursor. This
					// matches MouseUp, where Ctrl held at release duplicates the parts instead of
					// moving them.
					if (e.Control && ViewControl.Cursor == ToolCursors.Move)
					{
						ViewControl.Cursor = ToolCursors.Copy;
					}
					break;
				case ToolAction.Move:
					// During a drag the copy cursor is shown unless MouseMove has set the No
					// cursor because the pointer left the client area.
					if (e.Control && ViewControl.Cursor != ToolCursors.No)
					{
						ViewControl.Cursor = ToolCursors.Copy;
					}
					break;
				case ToolAction.Rotate:
					break;
				case ToolAction.Resize:
					break;
				case ToolAction.MovePoints:
					break;
				case ToolAction.AreaBegin:
					break;
				case ToolAction.AreaDrag:
					break;
				case ToolAction.GuideImport:
					break;
				case ToolAction.GuideMove:
					break;
				case ToolAction.LineMove:
					break;
				default:
					// Every ToolAction value has its own case, so this throws only for a value
					// outside the enum.
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// 描画ビューのキーアップ
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">キーイベントクラス</param>
		public override void KeyUp(object sender, KeyEventArgs e)
		{
            // The LABEL_CREATE_LITE product ignores key releases entirely, so the Delete key does
            // nothing there and the base handler is not called.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE){
                return;
            }
			base.KeyUp(sender, e);
			//マウス移動中
			switch (_toolAction)
			{
				case ToolAction.None:
					// Delete acts on the key release and only while idle. Delete itself still
					// refuses when any selected visible part is locked.
					if (e.KeyCode == Keys.Delete)
					{
						if (IsSelectingParts)
						{
							Delete();
						}
					}
					else if (!e.Control && ViewControl.Cursor == ToolCursors.Copy)
					{
						ViewControl.Cursor = ToolCursors.Move;
					}
					break;
				case ToolAction.Move:
					// During a move drag the move cursor is set whenever Ctrl is no longer held.
					if (!e.Control)
					{
						ViewControl.Cursor = ToolCursors.Move;
					}
					break;
				case ToolAction.Rotate:
					break;
				case ToolAction.Resize:
					break;
				case ToolAction.MovePoints:
					break;
				case ToolAction.AreaBegin:
					break;
				case ToolAction.AreaDrag:
					break;
				case ToolAction.GuideImport:
					break;
				case ToolAction.GuideMove:
					break;
				case ToolAction.LineMove:
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// プレビューキー押下
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">キーイベントクラス</param>
		public override void PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			base.PreviewKeyDown(sender, e);
			//マウス移動中
			switch (_toolAction)
			{
				case ToolAction.None:
					// Arrow keys nudge the selection only while idle and not in the lite product.
					// Only selected parts with Editables.Editable move, so in a mixed selection
					// the locked parts stay where they are.
					if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down))
					{
						var partsList = Manager.PartsList;
						var selectedPartsList = new PartsCollection();
						foreach (var parts in partsList)
						{
							if (parts.Selected && parts.Editables == Editables.Editable)
							{
								selectedPartsList.Add(parts);
							}
						}
						// Nothing happens when no editable part is selected.
						if (selectedPartsList.Count > 0)
						{
							SelectPartsMove(e, partsList, selectedPartsList);
						}
					}
					break;
				case ToolAction.Move:
					break;
				case ToolAction.Rotate:
					break;
				case ToolAction.Resize:
					break;
				case ToolAction.MovePoints:
					break;
				case ToolAction.AreaBegin:
					break;
				case ToolAction.AreaDrag:
					break;
				case ToolAction.GuideImport:
					break;
				case ToolAction.GuideMove:
					break;
				case ToolAction.LineMove:
					break;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Nudges the given parts by one arrow-key step, 1 or 0.1 with Ctrl, added directly to each
		/// part's location. Without Ctrl the step is corrected so that the union box of the parts
		/// reaches the nearest grid position the manager reports for the key's direction.
		/// PartsOffsetMove opens an update batch with BeginUpdateParts and this method closes it
		/// with EndUpdateParts(false), so the two calls must stay paired.
		/// </summary>
		private void SelectPartsMove(PreviewKeyDownEventArgs e, PartsCollection partsList, PartsCollection selectedPartsList)
		{
			SizeD offset = SizeD.Empty;

			double value;
			bool ctrlPush;

			SetDefaultMovingValue(e, ref offset, out value, out ctrlPush);
			PointD sp, ep;
			// sp and ep are the top-left and bottom-right of the union box of the selection in
			// output units. Parts at 90 or 270 degrees are measured with width and height swapped
			// about their center.
			GetPartsPosition(selectedPartsList, out sp, out ep);
			// With Ctrl held the fine step is used as it is, with no grid correction.
			if (!ctrlPush)
			{
				SetGridOffset(e, ref offset, ref sp, ref ep);
			}
			offset = PartsOffsetMove(partsList, selectedPartsList, offset);

			partsList.EndUpdateParts(false);
		}

		/// <summary>
		/// Builds the raw nudge from the arrow key. Up and Left give negative values and Right and
		/// Down positive ones; the other axis stays 0. Example: Ctrl+Left gives offset (-0.1, 0)
		/// with ctrlPush true, and Down alone gives (0, 1). Ctrl is read from Control.ModifierKeys
		/// at the time of the call, not from the event arguments.
		/// </summary>
		private static void SetDefaultMovingValue(PreviewKeyDownEventArgs e, ref SizeD offset, out double value, out bool ctrlPush)
		{
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				value = 0.1;
				ctrlPush = true;
			}
			else
			{
				value = 1;
				ctrlPush = false;
			}
			//値でオフセットを指定
			switch (e.KeyCode)
			{
				case Keys.Up:
					offset.Height = -value;
					break;
				case Keys.Left:
					offset.Width = -value;
					break;
				case Keys.Right:
					offset.Width = value;
					break;
				case Keys.Down:
					offset.Height = value;
					break;
			}
		}

		/// <summary>
		/// Starts an update batch on partsList and adds the offset to the location of each part in
		/// selectedPartsList. The batch is left open for the caller to close. The offset is
		/// returned unchanged.
		/// </summary>
		private static SizeD PartsOffsetMove(PartsCollection partsList, PartsCollection selectedPartsList, SizeD offset)
		{
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in selectedPartsList)
			{
				//矩形を移動して保留
				RectD r = parts.Bounds;
				// Only the location of the bounds changes, so size, rotation and flip stay as they
				// are.
				PointD pd = r.Location;
				pd.Offset(offset.Width, offset.Height);
				r.Location = pd;
				parts.Location = r.Location;
			}
			return offset;
		}

		/// <summary>
		/// Shifts sp and ep by the raw step, then asks the manager for a grid correction along each
		/// axis and adds any it reports. Afterwards the axis the key does not move along is forced
		/// to 0, so Left or Right can change only the width and Up or Down only the height.
		/// Example: Right with step 1, a horizontal correction of 0.4 and a vertical one of 0.2
		/// gives (1.4, 0).
		/// </summary>
		private void SetGridOffset(PreviewKeyDownEventArgs e, ref SizeD offset, ref PointD sp, ref PointD ep)
		{
			//位置調整してオフセット補正
			sp = PointD.Add(sp, offset);
			ep = PointD.Add(ep, offset);

			SizeD sizePoint = SizeD.Empty;
			// Both corners of the shifted box are passed, together with the pressed key.
			PointD[] ChkPos = new PointD[2] { sp, ep };
			//最も近いグリッドまでのオフセットを調整
			if (Manager.FindNearestGridKey(ChkPos, Orientation.Vertical, out sizePoint, e.KeyCode))
			{
				offset.Height += sizePoint.Height;
			}
			if (Manager.FindNearestGridKey(ChkPos, Orientation.Horizontal, out sizePoint, e.KeyCode))
			{
				offset.Width += sizePoint.Width;
			}
			if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				offset.Height = 0;
			}
			else
			{
				offset.Width = 0;
			}
		}

		/// <summary>
		/// Builds the union box of the parts in output units. A part at 90 or 270 degrees is
		/// replaced by the box with the same center and width and height swapped. Example: bounds
		/// (10,10,40,20) at 90 degrees have center (30,20) and become (20,0,20,40). With an empty
		/// list sp and ep are both (0,0).
		/// </summary>
		private void GetPartsPosition(PartsCollection selectedPartsList, out PointD sp, out PointD ep)
		{
			RectangleF r = new RectangleF(0, 0, 0, 0);
			for (int i = 0; i < selectedPartsList.Count; i++)
			{
				PartsBase parts = selectedPartsList[i];
				RectD rd = parts.Bounds;
				if (parts.RotationAngle == 90 || parts.RotationAngle == 270)
				{
					rd = new RectD(rd.Center.X - rd.Height / 2, rd.Center.Y - rd.Width / 2, rd.Height, rd.Width);
				}
				RectangleF rc = ConvertToOutputUnit(parts.Unit, rd);
				if (i == 0)
				{
					r = rc;
				}
				else
				{
					r = RectangleF.Union(r, rc);
				}
			}
			sp = new PointD(r.Left, r.Top);
			ep = new PointD(r.Right, r.Bottom);

		}

		#endregion
		/// <summary>
		/// ツールを続けて実行できない状態にリセットします
		/// </summary>
		public override void Cancel()
		{
			// Passes null to the manager's tool parts before ResetTool disposes the clones held in
			// _dstPartsList.
			Manager.UpdateToolParts(this, null);
			ResetTool();
		}
		/// <summary>
		/// ツールを続けて実行できない状態にリセットします
		/// </summary>
		public override void ResetTool()
		{
			base.ResetTool();
			// Clears the pressed handle and the point index so the next press starts from nothing.
			_handle = null;
			_pointsIndex = -1;
			_srcPartsList.Clear();
			// The clones were made here by CloneCopy for the preview, so they are disposed here.
			// The originals in _srcPartsList are only dropped from the list.
			foreach (PartsBase parts in _dstPartsList)
			{
				parts.Dispose();
			}
			_dstPartsList.Clear();
			//  ShowAsRectOnly がオンのとき、 ゴースト表示した部品を消去します。
			if (UserSettings.Current.ViewFrameOnly)
			{
				_startMoving = false;
				_dstPartsBounds.Clear();
				_dstPartsRenderBounds.Clear();
				if (_reqAddPartsChangedToToolPartsList)
				{
					Manager.AddPartsChangedToolPartsList();
					_reqAddPartsChangedToToolPartsList = false;
				}
			}
			// Returns the state to None and reports the end of the tool to the manager.
			_toolAction = ToolAction.None;
			Manager.EndTool(this);
		}
		#region 当たり判定
		/// <summary>
		/// ポイントが部品矩形に当たっているか判定します
		/// </summary>
		/// <param name="parts">部品</param>
		/// <param name="point">当たり判定をするポイント座標</param>
		/// <returns>部品矩形に当たっていれば true</returns>
		protected virtual bool IsContains(PartsBase parts, PointF point)
		{
			// Hit-tests a view point against a part. The point is converted to the part's unit and
			// mapped through the inverse render matrix into the part's unrotated frame, then
			// tested against Bounds. A part thinner than two screen pixels in one direction is
			// grown by one pixel in that direction, so hairlines stay clickable. Example: at 200%
			// zoom one pixel is half its 100% size in part units, so only a part narrower than one
			// 100% pixel gets the margin.
			PointD checkPos = ConvertToSpecifiedUnit(parts.Unit, point);
			Matrix invertMatrix = parts.RenderMatrix;
			invertMatrix.Invert();
			//部品にボーダーがついてる場合、ボーダー幅以内に囲われている場合は検出可能に
			var outlineRect = parts.Bounds;
			//マウス押下点の座標系を、部品が持つ座標系に合わせます
			var temp = ViewControl.CreateGraphics();
			// Size of one screen pixel expressed in the part's unit, based on the view's DPI.
			double borderSizeX = UnitTypeConverter.ToValue(parts.Unit, temp.DpiX, 1);
			double borderSizeY = UnitTypeConverter.ToValue(parts.Unit, temp.DpiY, 1);
			PageView view = ViewControl as PageView;
			// ZoomRatio is a percentage, so dividing by ZoomRatio/100 keeps the margin at one
			// pixel on screen at any zoom; 200 halves it.
			borderSizeX /= (view.ZoomRatio / 100);
			borderSizeY /= (view.ZoomRatio / 100);
			// The Graphics was created only to read the DPI, so it is disposed once both values
			// are taken.
			temp.Dispose();
			// Only a dimension smaller than two pixels gets a margin; parts of normal size are
			// tested on their exact bounds.
			SizeD BorderSizeD = SizeD.Empty;
			//罫線の幅判定
			if(outlineRect.Width < borderSizeX * 2.0)
			{
				BorderSizeD.Width = borderSizeX;
			}
			//罫線の高さ判定
			if(outlineRect.Height < borderSizeY * 2.0)
			{
				BorderSizeD.Height = borderSizeY;
			}
			//罫線と重なる部分の判定に値を設定
			//（罫線部分のクリックが難しいようだったら、ここの判定を弄ること）
			outlineRect.Inflate(BorderSizeD);
			// Bounds are in the part's own frame, so the point is inverse-transformed instead of
			// the rectangle being rotated.
			return outlineRect.Contains(invertMatrix.Transform(checkPos));
		}
		/// <summary>
		/// 部品矩形が矩形に含まれているか判定します
		/// </summary>
		/// <param name="parts">部品</param>
		/// <param name="rect">当たり判定をする矩形</param>
		/// <returns>部品が矩形に含まれていれば true</returns>
		protected virtual bool IsContains(PartsBase parts, RectangleF rect)
		{
			// True only when all four corners of the part, passed through its render matrix and
			// converted to output units, lie inside rect. The loop stops at the first corner
			// outside. DragDrop uses this when the manager asks for fully enclosed parts.
			RectD rectParts = parts.Bounds;
			PointD[] points = new PointD[4] {
				rectParts.TopLeft, rectParts.TopRight, rectParts.BottomRight, rectParts.BottomLeft
			};
			Matrix matrixRender = parts.RenderMatrix;
			matrixRender.Transform(points);
			bool result = false;
			foreach (PointD point in points)
			{
				PointF pointBase = ConvertToOutputUnit(parts.Unit, point);
				result = rect.Contains(pointBase);
				if (!result)
				{
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// 部品矩形が矩形に交差しているか判定します
		/// </summary>
		/// <param name="parts">部品</param>
		/// <param name="rect">当たり判定をする矩形</param>
		/// <returns>部品が矩形に交差していれば true</returns>
		protected virtual bool IsIntersect(PartsBase parts, RectangleF rect)
		{
			// True when the part's transformed outline overlaps rect. The four render-transformed
			// corners form a polygon, which GDI+ turns into a region and intersects with rect. A
			// part less than 1 unit wide or high is first grown by Inflate with 0.5, so hairlines
			// still give a non-empty region.
			RectD rectParts = parts.Bounds;
			//部品の大きさが非常に小さい時は、高さ・幅を調整（１Ｄｏｔ＝１２．７μ以下の場合）
			SizeD sizeD = SizeD.Empty;
			if(rectParts.Width < 1.0)
			{
				sizeD.Width = 0.5;
			}
			if(rectParts.Height < 1.0)
			{
				sizeD.Height = 0.5;
			}
			rectParts.Inflate(sizeD);
			PointD[] points = new PointD[4] {
				rectParts.TopLeft, rectParts.TopRight, rectParts.BottomRight, rectParts.BottomLeft
			};
			Matrix matrixRender = parts.RenderMatrix;
			matrixRender.Transform(points);
			// The Graphics is needed only because Region.IsEmpty takes one. It is disposed
			// together with the region and the path at the end.
			Graphics g = ViewControl.CreateGraphics();
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(new PointF[] { new PointF(System.Convert.ToSingle(points[0].X), System.Convert.ToSingle(points[0].Y)), new PointF(System.Convert.ToSingle(points[1].X), System.Convert.ToSingle(points[1].Y)), new PointF(System.Convert.ToSingle(points[2].X), System.Convert.ToSingle(points[2].Y)), new PointF(System.Convert.ToSingle(points[3].X), System.Convert.ToSingle(points[3].Y)) });
			bool result = false;
			Region region = new Region(path);
			// A region that is still empty, such as a zero-area polygon, falls back to testing the
			// first transformed corner against rect, rounded to integers by Convert.ToInt32.
			if(region.IsEmpty(g))
			{
				result = rect.Contains((int)System.Convert.ToInt32(points[0].X), (int)System.Convert.ToInt32(points[0].Y));
			}
			else
			{
				region.Intersect(rect);
				result = !region.IsEmpty(g);
			}
			region.Dispose();
			path.Dispose();
			g.Dispose();
			return result;
		}
		
		/// <summary>
		/// 帳票線中心線ライン上にポインタがあるか判定
		/// </summary>
		/// <param name="parts">帳票表ツールパーツ</param>
		/// <param name="point">ポインタ座標値</param>
		/// <returns>0：Parts外, 1 :縦線上, 2: 横線上</returns>
		protected virtual int CheckOnline(PartsBase parts, PointF point, ref int index)
		{
			// Finds the inner table line under a view point. The point is mapped into the table's
			// unrotated frame. Each horizontal line gets a hit box one pixel above and below it,
			// shortened by one pixel at each end; if none matches, the vertical lines are tried
			// the same way with the axes exchanged. The first match sets index to its position in
			// HorzLineInfos or VertLineInfos and returns 2 or 1. A part that is not a TableAtl
			// returns 0 with index -1.
			int result = 0;
			index = -1;
			if (parts is TableAtl)
			{
				//オフセットを計算に入れる
				//	・アンチエイリアス表示
				//	・印刷における線のずれ表示
				//を計算に含めないと、線位置にうまくメニューが表示できない
				TableAtl cft = (parts as TableAtl);
				PointD checkPos = ConvertToSpecifiedUnit(parts.Unit, point);
				//【非回転状態の判定】
				Matrix transInverse = parts.RenderMatrix;
				transInverse.Invert();

				//マウス押下点の座標系を、部品が持つ座標系に合わせます
				var temp = ViewControl.CreateGraphics();
				double borderSizeX = UnitTypeConverter.ToValue(parts.Unit, temp.DpiX, 1);
				double borderSizeY = UnitTypeConverter.ToValue(parts.Unit, temp.DpiY, 1);
				PageView view = ViewControl as PageView;
				borderSizeX /= (view.ZoomRatio / 100);
				borderSizeY /= (view.ZoomRatio / 100);
				temp.Dispose();
				RectD bounds = parts.Bounds;
				int i = 0;
				// The first and last entries of each list are skipped, so only lines between them
				// can be picked.
				for (i = 1; i < cft.HorzLineInfos.Count - 1; i++)
				{
					LineInfo line = cft.HorzLineInfos[i];
					PointD startPoint = line.StartPoint;
					PointD endPoint = line.EndPoint;
					// Line points are offset by the table bounds' top-left before testing, which
					// puts them in the same frame as the inverse-transformed point.
					startPoint.Offset(bounds.TopLeft);
					endPoint.Offset(bounds.TopLeft);
					RectD hit = RectD.FromLTRB(
						startPoint.X + borderSizeX, startPoint.Y - borderSizeY,
						endPoint.X - borderSizeX, endPoint.Y + borderSizeY
					);
					if (hit.Contains(transInverse.Transform(checkPos)))
					{
						result = 2;
						index = i;
						break;
					}
				}
				if (result == 0)
				{
					for (i = 1; i < cft.VertLineInfos.Count - 1; i++)
					{
						LineInfo line = cft.VertLineInfos[i];
						PointD startPoint = line.StartPoint;
						PointD endPoint = line.EndPoint;
						startPoint.Offset(bounds.TopLeft);
						endPoint.Offset(bounds.TopLeft);
						RectD hit = RectD.FromLTRB(
							startPoint.X - borderSizeX, startPoint.Y + borderSizeY,
							endPoint.X + borderSizeX, endPoint.Y - borderSizeY
						);
						if (hit.Contains(transInverse.Transform(checkPos)))
						{
							result = 1;
							index = i;
							break;
						}
					}
				}
			}
			return result;
		}
		#endregion
		#region ガイドバー、矩形選択
		/// <summary>
		/// ガイドバーツール中？
		/// </summary>
		public bool DragEnterFlag
		{
			get { return _dragEnter; }
			set { _dragEnter = value; }
		}
		/// <summary>
		/// ガイド移動開始座標
		/// </summary>
		public Point GuideStartPoint
		{
			get { return _guideStartPoint; }
			set { _guideStartPoint = value; }
		}
		/// <summary>
		/// ドラッグ・アンド・ドロップ・操作スタート
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">マウスイベントクラス</param>
		public override void DragEnter(object sender, DragEventArgs e)
		{
            // The lite product ignores drag-and-drop, so neither guide bars nor area selection do
            // anything there.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE){
                return;
            }
			
			Control control = sender as Control;
			switch (_toolAction)
			{
				// While idle or already dragging a guide, a GuideBar payload is accepted. The bar
				// is flagged as over the view and kept for QueryContinueDrag, and an idle tool
				// switches to GuideImport for a bar dragged in from outside. A bar whose drag was
				// started by MouseDown is already in GuideMove and stays there.
				case ToolAction.None:
				case ToolAction.GuideImport:
				case ToolAction.GuideMove:
					// ガイド移動？
					if (e.Data.GetDataPresent(typeof(GuideBar)))
					{
						GuideBar guideBar = (GuideBar)e.Data.GetData(typeof(GuideBar));
						guideBar.overGuide = true;
						_guideBar = guideBar;
						e.Effect = e.AllowedEffect;
                        if (!Program.LimitUserLogin)
                        {
                            //マウスカーソルをガイドバーのカーソルに
                            control.Cursor = guideBar.Cursor;
                        }
						// 行追加
						if (_toolAction == ToolAction.None)
						{
							_toolAction = ToolAction.GuideImport;
						}
					}
					break;
				// Area selection runs as a drag of an empty RectangleF started by MouseDown. The
				// first DragEnter records the start point in client coordinates and moves on to
				// AreaDrag.
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
					// 矩形選択
					if (e.Data.GetDataPresent(typeof(RectangleF)))
					{
						e.Effect = e.AllowedEffect;
						control.Cursor = ToolCursors.Select;
						if (_toolAction == ToolAction.AreaBegin)
						{
							// e.X and e.Y are screen coordinates, hence the PointToClient
							// conversion.
							_beginPoint = (PointF)control.PointToClient(new Point(e.X, e.Y));
							_toolAction = ToolAction.AreaDrag;

							// 以下、既存描画消去スタイルの場合
							_areaView = false;
						}
						else if (UserSettings.Current.ViewFrameOnly && _areaView)
						{
							Graphics g = control.CreateGraphics();
							DrawReversibleFrame(g, _areaRect);
							Point pt = control.PointToClient(new Point(e.X, e.Y));
							// Min and Abs normalise the rectangle, so dragging up or left still
							// gives a positive width and height. Example: start (50,40) and
							// pointer (20,60) give (20,40,30,20).
							_areaRect = new RectangleF(
								Math.Min((float)pt.X, _beginPoint.X),
								Math.Min((float)pt.Y, _beginPoint.Y),
								Math.Abs(pt.X - _beginPoint.X),
								Math.Abs(pt.Y - _beginPoint.Y)
							);
							DrawReversibleFrame(g, _areaRect);
							g.Dispose();
						}
					}
					break;
			}
			// QueryContinueDrag reads this flag to decide whether a drop counts as accepted.
			_dragEnter = (e.Effect == e.AllowedEffect);
		}
		/// <summary>
		/// ドラッグ・アンド・ドロップ・操作キャンセル
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント クラス</param>
		public override void DragLeave(object sender, EventArgs e)
		{
			// Leaving the view marks the drag as not accepted, so a drop outside makes
			// QueryContinueDrag cancel.
			_dragEnter = false;
		}
		/// <summary>
		/// ドラッグ・アンド・ドロップ・操作中
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">ドラッグイベントクラス</param>
		public override void DragOver(object sender, DragEventArgs e)
		{
			// Neither the lite product nor CARD_SE with a limited login draws a guide bar or a
			// selection frame while dragging.
			if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE){
				return;
			}
			if (Program.pType == PRODUCT_TYPE.CARD_SE &&
				Program.LimitUserLogin)
			{
				return;  
			}
			Control control = sender as Control;
			Point pt = control.PointToClient(new Point(e.X, e.Y));
			switch (_toolAction)
			{
				// A dragged guide bar follows the pointer: the view is refreshed to clear the old
				// bar and the bar is drawn again. Writing it back with SetData keeps the moved
				// location in the drag data that DragDrop reads.
				case ToolAction.GuideImport:
				case ToolAction.GuideMove:
					// ガイド移動？
					if (e.Data.GetDataPresent(typeof(GuideBar)))
					{
						GuideBar guideBar = (GuideBar)e.Data.GetData(typeof(GuideBar));
						guideBar.ClientLocation = pt;
						control.Refresh();
						guideBar.ClientRender(control);
						e.Data.SetData(guideBar);
						return;
					}
					break;
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
					// 矩形選択
					if (e.Data.GetDataPresent(typeof(RectangleF)))
					{
						// Current selection rectangle in client pixels, normalised the same way as
						// in DragEnter.
						RectangleF rect = new RectangleF(
							Math.Min((float)pt.X, _beginPoint.X),
							Math.Min((float)pt.Y, _beginPoint.Y),
							Math.Abs(pt.X - _beginPoint.X),
							Math.Abs(pt.Y - _beginPoint.Y)
						);
						// Normal mode repaints the whole view and draws a blue dashed rectangle
						// over it on each move.
						if (!UserSettings.Current.ViewFrameOnly)
						{
							control.Refresh();
							Graphics g = control.CreateGraphics();
							System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Blue);
							pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
							g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
							pen.Dispose();
							g.Dispose();
						}
						else
						{
							// Frame-only mode avoids the repaint. The previous frame is drawn
							// again to erase it, except on the first move when _areaView is still
							// false and nothing is on screen yet; then the new frame is drawn and
							// stored.
							Graphics g = control.CreateGraphics();
							if (_areaView)
							{
								DrawReversibleFrame(g, _areaRect);
							}
							else
							{
								_areaView = true;
							}
							_areaRect = rect;
							DrawReversibleFrame(g, _areaRect);
							g.Dispose();
						}
						// The rectangle goes back into the drag data, so DragDrop receives the
						// final area.
						e.Data.SetData(rect);
						return;
					}
					break;
				// Any other action during a drag-over ends the tool.
				default:
					Cancel();
					break;
			}
		}
		/// <summary>
		/// ドラッグ・アンド・ドロップ・操作確定
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">ドラッグイベントクラス</param>
		public override void DragDrop(object sender, DragEventArgs e)
		{
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE){
                return;
            }
			Control control = sender as Control;
			// The view's client rectangle decides whether a dropped guide bar is kept.
			Rectangle rect = control.ClientRectangle;
			switch (_toolAction)
			{
				// A guide bar dragged in is added only when dropped inside the client area;
				// otherwise nothing is added.
				case ToolAction.GuideImport:
					// ガイド表示
					if (e.Data.GetDataPresent(typeof(GuideBar)))
					{
						control.Refresh();
						GuideBar guideBar = (GuideBar)e.Data.GetData(typeof(GuideBar));
						guideBar.overGuide = false;
						if (rect.Contains(guideBar.ClientLocation))
						{
							Manager.AddGuideBar(this, guideBar);
						}
					}
					break;
				// A moved bar is updated only when its coordinate across its orientation changed,
				// Y for a horizontal bar and X for a vertical one. It is removed when dropped
				// outside the client area, and the document is marked modified in either case.
				case ToolAction.GuideMove:
					// ガイドバーを移動
					if (e.Data.GetDataPresent(typeof(GuideBar)))
					{
						control.Refresh();
						GuideBar guideBar = (GuideBar)e.Data.GetData(typeof(GuideBar));
						guideBar.overGuide = false;
						// 位置が異なる場合のみ更新
						if (rect.Contains(guideBar.ClientLocation))
						{
							if (((guideBar.Orientation == Orientation.Horizontal && guideBar.ClientLocation.Y != _guideStartPoint.Y)
							|| (guideBar.Orientation == Orientation.Vertical && guideBar.ClientLocation.X != _guideStartPoint.X)))
							{
								Manager.UpdateGuideBar(this, guideBar);
							}
						}
						else
						{
							Manager.RemoveGuideBar(this, guideBar);
						}
                        Manager.IsModified = true;
					}
					break;
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
					// 矩形選択
					if (e.Data.GetDataPresent(typeof(RectangleF)))
					{
						// Normal mode removes the dashed rectangle with a refresh; frame-only mode
						// draws the reversible frame once more to erase it.
						if (!UserSettings.Current.ViewFrameOnly)
						{
							control.Refresh();
						}
						else if (_areaView)
						{
							Graphics g = control.CreateGraphics();
							DrawReversibleFrame(g, _areaRect);
							g.Dispose();
							_areaView = false;
						}
						RectangleF rectBase = (RectangleF)e.Data.GetData(typeof(RectangleF));
						// An empty size means a click without a drag, which leaves the selection
						// as MouseDown set it.
						if (!rectBase.Size.IsEmpty)
						{
							// Client pixels are converted to output units and rounded to whole
							// values before the parts are tested.
							RectangleF rectParts = Manager.TransformRectangleToOutputUnit(sender, Rectangle.Round(rectBase));
							PartsCollection PartsList = Manager.PartsList;
							PartsList.BeginUpdatePartsSelected();
							foreach (PartsBase parts in PartsList)
							{
								// IsSelectContain chooses between full enclosure and any overlap.
								// Every part in the list is assigned, hidden ones included, so
								// parts outside the area become unselected.
								if(Manager.IsSelectContain)		//全てを取り込みの範囲とする
								{
									parts.Selected = IsContains(parts, Rectangle.Round(rectParts));
								}
								else	//少しでも重なれば範囲にいれます
								{
									parts.Selected = IsIntersect(parts, Rectangle.Round(rectParts));
								}
							}
							PartsList.EndUpdatePartsSelected();
						}
					}
					break;
				default:
					break;
			}
			// Every drop ends in Cancel, which returns the state to None.
			Cancel();
			_dragEnter = false;
		}
		#endregion
		/// <summary>
		/// ドラッグアクションの変更イベント
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">ドロップイベントクラス</param>
		public override void QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE){
                return;
            }
			if (Program.pType == PRODUCT_TYPE.CARD_SE &&
				Program.LimitUserLogin)
			{
				return;
			}
			// A drop that no view accepted cancels the tool, and for a guide move it also deletes
			// the guide bar, so dragging a guide off the view removes it. A cancelled drag also
			// ends the tool.
			switch (e.Action)
			{
				case DragAction.Drop:
					if (!_dragEnter)
					{
						if (_toolAction == ToolAction.GuideMove)
						{
							Manager.RemoveGuideBar(this, _guideBar);
						}
						Cancel();
					}
					break;
				case DragAction.Cancel:
					Cancel();
					break;
				case DragAction.Continue:
					break;
			}
		}
		/// <summary>
		/// ドラッグアクションのフィードバック・イベント
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">フィードバックイベント</param>
		public override void GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			//デフォルトカーソルは使用しない
			e.UseDefaultCursors = false;
		}
		/// <summary>
		/// Cursor saved by the Resize case of MouseMove when the pointer leaves the client area,
		/// and restored when it comes back inside.
		/// </summary>
		private Cursor tempCursor;
		/// <summary>
		/// 矩形選択中・矩形リバーシーブル
		/// </summary>
		/// <param name="g">グラフィックスオブジェクト</param>
		/// <param name="rect">更新用矩形</param>
		public void DrawReversibleFrame(Graphics g, RectangleF rect)
		{
			// Draws a dashed screen frame with ControlPaint.DrawReversibleFrame, then a dotted
			// outline on g with the R2_NOTXORPEN mix, so drawing the same rectangle again restores
			// the pixels. Coordinates are rounded half away from zero, e.g. 10.5 to 11 and -10.5
			// to -11. A given rectangle always gives the same pixels, which the erase-by-redraw
			// depends on.
			Rectangle rt = new Rectangle(
				(int)Math.Round(rect.Left, 0, MidpointRounding.AwayFromZero),
				(int)Math.Round(rect.Top, 0, MidpointRounding.AwayFromZero),
				(int)Math.Round(rect.Width, 0, MidpointRounding.AwayFromZero), 
				(int)Math.Round(rect.Height, 0, MidpointRounding.AwayFromZero)
			);
			ControlPaint.DrawReversibleFrame(ViewControl.RectangleToScreen(rt), System.Drawing.Color.Black, System.Windows.Forms.FrameStyle.Dashed);
			// 点線の枠線で四角形作成
			IntPtr hdc = g.GetHdc();
			// A one-pixel dotted pen (style 2, width 0) is created for the outline and deleted
			// when drawing ends.
			IntPtr lObj = CreatePen(2 /* PS_DOT */, 0, 0xff0000);
			// The previous object is kept so it can be selected back before the created pen is
			// deleted; a GDI object still selected into a DC must not be deleted.
			IntPtr lObjOld = SelectObject(hdc, lObj);
			// R2_NOTXORPEN で、リバーシブル
			SetROP2(hdc, 10);
			// 四角作成
			MoveToEx(hdc, rt.Left, rt.Top, IntPtr.Zero);
			// Each edge gets its own MoveToEx and LineTo pair; together they trace the rectangle
			// from the top-left, clockwise.
			LineTo(hdc, rt.Right, rt.Top);
			MoveToEx(hdc, rt.Right, rt.Top, IntPtr.Zero);
			LineTo(hdc, rt.Right, rt.Bottom);
			MoveToEx(hdc, rt.Right, rt.Bottom, IntPtr.Zero);
			LineTo(hdc, rt.Left, rt.Bottom);
			MoveToEx(hdc, rt.Left, rt.Bottom, IntPtr.Zero);
			LineTo(hdc, rt.Left, rt.Top);
			// 後始末
			SelectObject(hdc, lObjOld);
			DeleteObject(lObj);
			// ReleaseHdc must follow GetHdc before the Graphics is used again.
			g.ReleaseHdc(hdc);
		}
		/// <summary>
		/// Plain gdi32 imports, used only by DrawReversibleFrame.
		/// </summary>
		[DllImport("gdi32.dll")]
		private static extern int SetROP2(IntPtr hdc, int fnDrawMode);
		[DllImport("gdi32.dll")]
		private static extern bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lprect);
		[DllImport("gdi32.dll")]
		private static extern bool LineTo(IntPtr hdc, int X, int Y);
		[DllImport("gdi32.dll")]
		private static extern IntPtr CreatePen(int penStyle, int width, uint col);
		[DllImport("gdi32.dll")]
		private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hOblect);
		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);
		#region 選択状態
		/// <summary>
		/// すべての部品数を取得します
		/// </summary>
		public int PartsCount
		{
			// Counts hidden and locked parts too. The z-order commands compare it with
			// SelectingPartsCount, which counts only visible parts.
			get { return Manager.PartsList.Count; }
		}
		/// <summary>
		/// すべての表示部品数を取得します
		/// </summary>
		public int VisiblePartsCount
		{
			get
			{
				PartsCollection PartsList = Manager.PartsList;
				int result = 0;
				foreach (PartsBase parts in PartsList)
				{
					if (parts.Visible)
					{
						result++;
					}
				}
				return result;
			}
		}
		/// <summary>
		/// 選択している表示部品数を取得します
		/// </summary>
		public int SelectingPartsCount
		{
			get
			{
				// Counts the selected parts that are visible. IsSelectingParts and the z-order
				// guards are built on it.
				PartsCollection PartsList = Manager.PartsList;
				int result = 0;
				foreach (PartsBase parts in PartsList)
				{
					if (parts.Selected && parts.Visible)
					{
						result++;
					}
				}
				return result;
			}
		}
		/// <summary>
		/// 選択している編集可能な表示部品数を取得します
		/// </summary>
		public int SelectingEditablePartsCount
		{
			get
			{
				// Only visible, selected, fully editable parts count. Alignment needs at least two
				// of them and even spacing at least three.
				PartsCollection PartsList = Manager.PartsList;
				int result = 0;
				foreach (PartsBase parts in PartsList)
				{
					if (parts.Selected && parts.Editables == Editables.Editable && parts.Visible)
					{
						result++;
					}
				}
				return result;
			}
		}
		/// <summary>
		/// 部品を選択しているか取得します
		/// </summary>
		public bool IsSelectingParts
		{
			get { return (SelectingPartsCount > 0); }
		}
		/// <summary>
		/// グループ部品を選択しているか取得します
		/// </summary>
		public bool IsSelectGroupParts
		{
			get
			{
				// Any visible, selected GroupBase counts, editable or not; Ungrouping then breaks
				// up only the editable ones.
				foreach (PartsBase parts in Manager.PartsList)
				{
					if (parts.Selected && parts.Visible && parts is GroupBase)
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// 編集可能な表示部品を選択しているか取得します
		/// </summary>
		public bool IsSelectEditableParts
		{
			get
			{
				// Stops at the first visible, selected part with Editables.Editable.
				foreach (PartsBase parts in Manager.PartsList)
				{
					if (parts.Selected && parts.Visible && (parts.Editables == Editables.Editable))
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// 編集ロックしている部品を含むかを取得します
		/// </summary>
		public bool IsSelectUneditableParts
		{
			get
			{
				// True when any visible, selected part has an Editables value other than Editable.
				// Most editing commands return early on it, so one locked part in the selection
				// blocks the whole command.
				foreach (PartsBase parts in Manager.PartsList)
				{
					if (parts.Selected && parts.Visible && (parts.Editables != Editables.Editable))
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// 編集不可能な表示部品を選択しているか取得します
		/// </summary>
		public bool IsSelectNoEditableParts
		{
			get
			{
				// True when any visible, selected part is not already at Editables.None. Lock uses
				// it to skip a selection that is locked throughout.
				foreach (PartsBase parts in Manager.PartsList)
				{
					//parts.Editables:　-1位置ロック、 0ロック、

					if (parts.Selected && parts.Visible && (parts.Editables != Editables.None))
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// ロック・位置ロック以外の表示部品を選択しているか取得します
		/// </summary>
		/// <returns> 1つ以上あればtrue、0個ならfalse </returns>
		public bool IsSelectNoPosLockParts
		{
			get
			{
				// Compares Editables with the raw value -1. LockPosition returns early when every
				// visible selected part already has that value.
				foreach (PartsBase parts in Manager.PartsList)
				{
					//parts.Editables:　-1位置ロック、 0ロック、
					if (parts.Selected && parts.Visible && (parts.Editables != -1))
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// 回転部品を選択しているか取得します
		/// </summary>
		public bool IsSelectRotatedParts
		{
			get
			{
				// Any RotationAngle other than 0 counts.
				foreach (PartsBase parts in Manager.PartsList)
				{
					if (parts.Selected && parts.Visible && (parts.RotationAngle != 0))
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// 帳票罫線にあわせるを実行可？
		/// </summary>
		public bool IsSlectedCellInTableParts
		{
			get
			{
				// Only the first visible, selected, not fully locked TableAtl in list order
				// decides the result; later tables are not examined.
				foreach (PartsBase parts in Manager.PartsList)
				{
					if ((parts is TableAtl) && parts.Selected && parts.Visible && (parts.Editables != Editables.None))
					{
						return (parts as TableAtl).CellSelected;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// 一番大きい再グループIDを取得します
		/// </summary>
		/// <remarks>
		/// 複数の表示／表示可能部品を選択し、それらを全て含む再グループID（最大の再グループID）を返します。
		/// </remarks>
		public uint ReGroupID
		{
			get
			{
				// Finds the regroup id to restore. Any selected part with id 0 gives 0 at once.
				// Otherwise the ids of visible, editable parts are collected, selected or not, and
				// an id seen a second time goes into commonReGroupIdList. The largest shared id is
				// returned, or 0 when no id appears twice. Example: ids 3, 3, 5, 7, 7 give 7,
				// while ids 3 and 5 give 0.
				ArrayList ReGroupIDList = new ArrayList();
				ArrayList commonReGroupIdList = new ArrayList();
				foreach (PartsBase parts in this.Manager.PartsList)
				{
					uint ReGroupID = parts.ReGroupID;
					if (parts.Selected && ReGroupID == 0)
					{
						return 0;
					}
					else if(parts.Editables==Editables.Editable && parts.Visible && ReGroupID != 0){
						if(!ReGroupIDList.Contains(ReGroupID)){
							ReGroupIDList.Add(ReGroupID);
						}
						else if(!commonReGroupIdList.Contains(ReGroupID)){
							commonReGroupIdList.Add(ReGroupID);
						}
					}
				}
				uint MaxReGroupID=0;
				if(commonReGroupIdList.Count > 0){
					// The ArrayList holds boxed uint values, so Sort compares them as numbers and
					// the last entry is the largest.
					commonReGroupIdList.Sort();
					MaxReGroupID = (uint)commonReGroupIdList[commonReGroupIdList.Count-1];
				}
				return MaxReGroupID;
			}
		}

		/// <summary>
		/// 選択部品のグループ矩形取得
		/// </summary>
		/// <param name="editableOnly">編集可能な部品のみ取得するかどうかのフラグ</param>
		/// <returns>当該グループの箱矩形</returns>
		private RectD GetSelectingPartsBounds(bool editableOnly)
		{
			// Union of the RenderBounds of the selected parts, optionally only the editable ones;
			// hidden selected parts are included. The flag makes the first match the starting
			// value, so RectD.Empty is never unioned in. With no match the result is RectD.Empty.
			RectD result = RectD.Empty;
			bool flag = true;
			foreach (PartsBase parts in Manager.PartsList)
			{
				if (parts.Selected && (!editableOnly || (editableOnly && parts.Editables == Editables.Editable)))
				{
					RectD bounds = parts.RenderBounds;
					if (flag)
					{
						result = bounds;
						flag = false;
					}
					else
					{
						result = RectD.Union(result, bounds);
					}
				}
			}
			return result;
		}
		#endregion
		#region クリップボード操作
		/// <summary>
		/// 切り取り
		/// </summary>
		/// <returns>切り取りができれば true</returns>
		public bool Cut()
		{
			// Copy always runs, but Delete returns false in the lite product or when a locked part
			// is selected; Cut still returns true and then leaves the parts in place.
			Copy();
			Delete();
			return true;
		}
		/// <summary>
		/// コピー
		/// </summary>
		/// <returns>コピーができれば true</returns>
		public bool Copy()
		{
			// Clones every selected part, hidden and locked ones included, and clears each clone's
			// regroup id so a pasted part is not picked up by ReGrouping with its former group.
			// The list goes on the clipboard under a format named after the collection type plus
			// the product name, the same name Paste looks for.
			PartsCollection PartsList = Manager.PartsList;
			PartsCollection tempList = new PartsCollection();
			foreach (PartsBase parts in PartsList)
			{
				if (parts.Selected)
				{
					PartsBase copyParts = parts.Clone();
					copyParts.ReGroupID = 0;
					tempList.Add(copyParts);
				}
			}
			IDataObject cd = new DataObject(DataFormats.GetFormat(typeof(EvvoDex.Core.Parts.PartsCollection).FullName + ":" + Application.ProductName).Name, tempList);
			// The second argument true keeps the data on the clipboard after the application
			// exits.
			Clipboard.SetDataObject(cd, true);

			// Resets the paste point to PasteOffset on both axes; Paste reads it back with
			// GetPastePoint.
			Manager.SetPastePoint(new PointD(UserSettings.PasteOffset, UserSettings.PasteOffset), false);

			return true;
		}
		/// <summary>
		/// 貼り付け
		/// </summary>
		/// <param name="param">貼り付ける部品に provide されるパラメータ。 ページ編集依存オブジェクトなど
		/// （CFT 罫線フレームの場合は、paramに対象ページのFramePages）</param>
		/// <returns>貼り付けに成功すれば true</returns>
		public bool Paste(object param)
		{
			bool result = false;
			DataFormats.Format format = DataFormats.GetFormat(typeof(PartsCollection).FullName + ":" + Application.ProductName);
			IDataObject ido = Clipboard.GetDataObject();
			// Copied parts take priority; a clipboard image is pasted only when no copied parts
			// are present.
			if (ido.GetDataPresent(format.Name))
			{
				PartsCollection tempList = ido.GetData(format.Name) as EvvoDex.Core.Parts.PartsCollection;
				// A failed cast of the clipboard data returns false before the selection is
				// touched.
				if (tempList == null)
				{
					return false;
				}
				PartsCollection PartsList = Manager.PartsList;
				// The whole paste is one collection update. A nested selection update first clears
				// the current selection.
				PartsList.BeginUpdateCollection();
				PartsList.BeginUpdatePartsSelected();
				foreach (PartsBase parts in PartsList)
				{
					if (parts.Selected)
					{
						parts.Selected = false;
					}
				}
				PartsList.EndUpdatePartsSelected();
				//貼り付け位置
				PointD pastePoint = PointD.Empty;
				// When GetPastePoint reports a stored point, the clones are moved so that the
				// top-left of their union box lands on it. Otherwise each clone moves by the point
				// itself, and the point is then advanced by PasteOffset, so repeated pastes step
				// further off.
				bool isPointExists = Manager.GetPastePoint(ref pastePoint);
				PointD diffBasePoint = pastePoint;

				if (isPointExists)
				{
					RectD left = RectD.Empty;

					// Union of the clones' Bounds; the first part seeds it because RectD.Empty is
					// the starting value. Example: clones at (10,10,5,5) and (30,20,5,5) give a
					// top-left of (10,10), so a paste point of (50,50) moves both by (40,40).
					foreach (PartsBase parts in tempList)
					{
						if (left.IsEmpty)
						{
							left = parts.Bounds;
						}
						else
						{
							left.Union(parts.Bounds);
						}
					}

					diffBasePoint.Offset(-left.Location.X, -left.Location.Y);
				}

				foreach (PartsBase parts in tempList)
				{
					PointD pointNew = parts.Location;
					pointNew.Offset(diffBasePoint.X, diffBasePoint.Y);
					parts.Location = pointNew;
					// Pasted data frames are attached to the FrameTable passed in param; a param
					// of any other type gives them null.
					if (parts is DataFrame)
					{
						// 罫線フレームオブジェクト
						DataFrame frame = parts as DataFrame;
						if (frame != null)
						{
							frame.FrameTable = param as FrameTable;
						}
					}
					else if (parts is GroupBase)
					{
						// Groups are walked by ResetGroupInnerFrame, so frames nested at any depth
						// get the same treatment.
						ResetGroupInnerFrame(parts, param);
					}
					else if (parts is CftNumberFrame)   //作成済み番号フレームにFramePageがなければ付ける
					{
						// A number frame keeps its FramePages when it has them; otherwise it gets
						// a clone of the pages passed in param.
						CftNumberFrame nm = parts as CftNumberFrame;
						if (nm.FramePages == null)
						{
							FramePages pages = param as FramePages;
							nm.FramePages = pages.Clone();
						}
					}
					Manager.AddParts(this, parts);
				}
				// Closes the collection batch opened at the start. The result is true even when
				// the copied list was empty.
				PartsList.EndUpdateCollection(false);
				result = true;
				if(!isPointExists)
				{
					pastePoint.Offset(UserSettings.PasteOffset, UserSettings.PasteOffset);
					Manager.SetPastePoint(pastePoint, false);
				}
			}
			else if (Clipboard.ContainsImage())
			{
				result = PasteImage(param);
			}
			return result;
		}

		/// <summary>
		/// Pastes the clipboard image as a new fixed image frame. The selection is cleared, a
		/// DataFrame is registered with a FieldImage inside and given a transparent stroke, and the
		/// image is turned into bytes and loaded into the field's source. The frame joins the
		/// FrameTable passed as param and is placed at the paste point with a 20 by 20 size. Unlike
		/// Paste, the paste point is not advanced afterwards, so repeated image pastes land on the
		/// same spot.
		/// </summary>
		public bool PasteImage(object param)
		{
			bool Result = false;
			if (Clipboard.ContainsImage())
			{
				EvvoDex.Core.Parts.PartsCollection PartsList = Manager.PartsList;
				PartsList.BeginUpdateCollection();
				PartsList.BeginUpdatePartsSelected();
				foreach (EvvoDex.Core.Parts.PartsBase parts in PartsList)
				{
					if (parts.Selected)
					{
						parts.Selected = false;
					}
				}
				PartsList.EndUpdatePartsSelected();
				//Templete専用（画像穴埋め）
				EvvoDex.Core.Parts.Frames.DataFrame frame = new DataFrame();
				//マスタ情報取得＆部品生成(画像穴埋め部品の追加)
				frame.Regist(typeof(EvvoDex.Template.Parts.FieldImage));
				frame.FrameType = EvvoDex.Core.Parts.Frames.FrameTypes.Fix;
				EvvoDex.Template.Parts.FieldImage image = frame.InternalParts as EvvoDex.Template.Parts.FieldImage;
				image.DataType = EvvoDex.Template.Common.DataTypes.Fix;
				frame.Stroke = EvvoDex.Core.Common.Pens.Transparent;

				System.Drawing.Image img = Clipboard.GetImage();
				ImageConverter converter = new ImageConverter();
				// ImageConverter turns the Image into a byte array, which is wrapped in a
				// MemoryStream for Source.Load.
				byte[] bf = (byte[])converter.ConvertTo(img, typeof(byte[]));

				EvvoDex.Core.Parts.Frames.FrameTable frameTable = param as EvvoDex.Core.Parts.Frames.FrameTable;
				frame.FrameTable = frameTable;
				System.IO.MemoryStream ms = new MemoryStream(bf);

				if (ms != null)
				{
					image.Source.Load(ms);
				}

				//ペースト位置
				PointD pastePoint = PointD.Empty;
				Manager.GetPastePoint(ref pastePoint);
				frame.Bounds = new RectD(pastePoint.X, pastePoint.Y, 20, 20);

				Manager.AddParts(this, frame);
				PartsList.EndUpdateCollection(false);
				Result = true;
			}
			return Result;
		}
		/// <summary>
		/// グループ部品のサブ部品の罫線フレーム OR 作成済み番号フレーム対処（recursive）
		/// </summary>
		/// <param name="parts"></param>
		/// <param name="param"></param>
		private void ResetGroupInnerFrame(PartsBase parts, object param)
		{
			// Applies the Paste treatment to every member of a group, recursing into nested
			// groups. Frames at any depth get the FrameTable from param, and number frames without
			// pages get a copy of the FramePages from param.
			foreach (PartsBase subParts in (parts as GroupBase).PartsList)
			{
				if (subParts is GroupBase)
				{
					ResetGroupInnerFrame(subParts, param);
				}
				else if (subParts is DataFrame)
				{
					//  罫線フレームオブジェクト
					DataFrame frame = subParts as DataFrame;
					if (frame != null)
					{
						frame.FrameTable = param as FrameTable;
					}
				}
				else if (subParts is CftNumberFrame)
				{
					// 作成済み番号フレーム
					CftNumberFrame nm = subParts as CftNumberFrame;
					if (nm.FramePages == null)
					{
						FramePages pages = param as FramePages;
						nm.FramePages = pages.Clone();
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// 削除
		/// </summary>
		/// <returns>削除ができれば true</returns>
		public bool Delete()
		{
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE){
                return false;
            }
            // If any visible selected part is locked, nothing is deleted, not even the editable
            // parts.
            if (this.IsSelectUneditableParts) return false;

			PartsCollection PartsList = Manager.PartsList;
			PartsList.BeginUpdateCollection();
			// Iterates a snapshot from ToArray because RemoveParts changes the live collection
			// during the loop.
			foreach (PartsBase parts in PartsList.ToArray())
			{
				if (parts.Selected)
				{
					Manager.RemoveParts(this, parts);
					// A removed part is disposed at once, so it must not be used afterwards.
					parts.Dispose();
				}
			}
			PartsList.EndUpdateCollection(false);
			return true;
		}
		/// <summary>
		/// すべて選択
		/// </summary>
		/// <returns></returns>
		public bool SelectAll()
		{
			// Selects only visible parts; hidden parts keep their current state.
			PartsCollection PartsList = Manager.PartsList;
			PartsList.BeginUpdatePartsSelected();
			foreach (PartsBase parts in PartsList)
			{
				if (!parts.Selected)
				{
					if (parts.Visible)
					{
						parts.Selected = true;
					}
				}
			}
			PartsList.EndUpdatePartsSelected();
			return true;
		}
		/// <summary>
		/// 選択解除
		/// </summary>
		public void SelectCancel()
		{
			// Clears Selected on every part, hidden ones too, inside one selection update.
			PartsCollection PartsList = Manager.PartsList;
			PartsList.BeginUpdatePartsSelected();
			foreach (PartsBase parts in PartsList)
			{
				if (parts.Selected)
				{
					parts.Selected = false;
				}
			}
			PartsList.EndUpdatePartsSelected();
		}
		/// <summary>
		/// 位置ロック処理
		/// </summary>
		public void LockPosition()
		{
			// Sets Editables to -1 and Editable to true on the selected parts. It then turns off
			// automatic sizing in frames that have it: text and barcode fields stop sizing the
			// frame to their characters, and image fields stop fitting.
			if (!this.IsSelectNoPosLockParts) return;

			PartsCollection PartsList = Manager.PartsList;
			PartsList.BeginUpdateParts();
			foreach (PartsBase parts in PartsList)
			{
				if (parts.Selected && (-Editables.Editable != parts.Editables))
				{
					parts.Editables = -1;
					parts.Editable = true;
					if (parts is DataFrame)
					{
						DataFrame frame = parts as DataFrame;
						if (frame.InternalParts is FieldText)
						{
							(frame.InternalParts as FieldText).FrameSizeToCharaSize = false;
						}
						else if (frame.InternalParts is FieldBarcodeCft)
						{
							(frame.InternalParts as FieldBarcodeCft).FrameSizeToCharaSize = false;
						}
						else if (frame.InternalParts is FieldBarcodeAd)
						{
							(frame.InternalParts as FieldBarcodeAd).FrameSizeToCharaSize = false;
						}
						else if (frame.InternalParts is FieldImage)
						{
							(frame.InternalParts as FieldImage).FitFrame = FitFrameMode.off;
						}
					}
					else if (parts is EvvoDex.Core.Parts.Frames.NumberFrame)
					{
						EvvoDex.Core.Parts.Frames.NumberFrame frame = parts as EvvoDex.Core.Parts.Frames.NumberFrame;
						FieldText txt = frame.InternalParts as FieldText;
						txt.FrameSizeToCharaSize = false;
					}
				}
			}
			PartsList.EndUpdateParts(false);
		}
		/// <summary>
		/// ロック処理
		/// </summary>
		public void Lock()
		{
			// Sets every selected part, hidden ones included, to Editables.None and Editable
			// false.
			if (this.IsSelectNoEditableParts == false) return;
			PartsCollection PartsList = Manager.PartsList;
			PartsList.BeginUpdateParts();
			foreach (PartsBase parts in PartsList)
			{
				if (parts.Selected && (Editables.None != parts.Editables))
				{
					parts.Editables = Editables.None;
					parts.Editable = false;
				}
			}
			PartsList.EndUpdateParts(false);
		}
		/// <summary>
		/// ロック解除
		/// </summary>
		public void Unlock()
		{
			// Returns unless a visible selected part is locked. Then every selected, non-editable
			// part, hidden ones included, becomes Editables.Editable with Editable true.
			if (!IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable != parts.Editables))
				{
					parts.Editables = Editables.Editable;
					parts.Editable = true;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// グループ化
		/// </summary>
		public void Grouping()
		{
			// A group needs at least two editable selected parts and no locked part in the
			// selection.
			if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateCollection();

			// A snapshot is used because RemoveParts changes the collection while the loop runs.
			PartsBase[] tempParts = partsList.ToArray();
			GroupBase grBase = new GroupBase();
			foreach (PartsBase parts in tempParts)
			{
				// Each member leaves the page list, loses its selection and regroup id, and is
				// hidden inside the group; Ungrouping makes members visible again.
				if (parts.Selected)
				{
					Manager.RemoveParts(this, parts);
					parts.Selected = false;
					parts.ReGroupID = 0;
					parts.Visible = false;
					grBase.PartsList.Add(parts);
				}
			}
			// CalculateBounds runs after all members are added, so the group's bounds cover them
			// before the group is added to the page.
			grBase.CalculateBounds();
			Manager.AddParts(this, grBase);
			partsList.EndUpdateCollection(false);
		}
		/// <summary>
		/// グループを解除
		/// </summary>
		public void Ungrouping()
		{
			if (!IsSelectGroupParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateCollection();
			PartsCollection tempList = new PartsCollection();
			
			PartsBase[] targetPartsList = partsList.ToArray();
			foreach (PartsBase parts in targetPartsList)
			{
				// Only selected groups that are fully editable are broken up. Each gets a fresh id
				// from GetGroupID, which all its members carry in ReGroupID so ReGrouping can find
				// them later.
				if ((parts is GroupBase) && parts.Selected && (Editables.Editable == parts.Editables))
				{
					uint ReGroupID = Manager.GetGroupID();
					Manager.RemoveParts(this, parts);
					GroupBase grBase = parts as GroupBase;
					// Release runs before the members are taken out. They are then made visible
					// and selected and collected in tempList.
					grBase.Release();
					foreach (PartsBase tempParts in grBase.PartsList)
	  				{
						tempParts.ReGroupID = ReGroupID;
						tempParts.Visible = true;
						tempParts.Selected = true;
						tempList.Add(tempParts);
					}
					// The member list is emptied before Dispose, so the disposed group no longer
					// lists the members that return to the page.
					grBase.PartsList.Clear();
					parts.Dispose();
				}
			}
			// All released members go to the manager in one call, after every group has been
			// processed.
			Manager.AddUngroupingParts(this, tempList);
			partsList.EndUpdateCollection(false);
		}
		/// <summary>
		/// 再グループ化
		/// </summary>
		public void ReGrouping()
		{
			// ReGroupID returns 0 when a selected part has no id or no id is shared, and then
			// nothing happens.
			uint CmnGrpId = ReGroupID;
			
			if (CmnGrpId == 0) {
				return;
			}

			PartsCollection partsList = this.Manager.PartsList;
			partsList.BeginUpdateCollection();
			
			PartsBase[] targetPartsList = partsList.ToArray();
			GroupBase grBase = new GroupBase();
			foreach (PartsBase parts in targetPartsList)
			{
				// Every visible, editable part carrying the id joins the new group, selected or
				// not; all other parts are deselected.
				if((parts.Editables==Editables.Editable) && parts.Visible && (parts.ReGroupID == CmnGrpId)){
					Manager.RemoveParts(this, parts);
					parts.Selected = false;
					parts.ReGroupID = 0;
					parts.Visible = false;
					grBase.PartsList.Add(parts);
				}
				else{
					parts.Selected = false;
				}
			}
			grBase.CalculateBounds();
			Manager.AddParts(this, grBase);
			partsList.EndUpdateCollection(false);
		}
		/// <summary>
		/// 前面に移動
		/// </summary>
		public void ZOrderFront()
		{
			// Rebuilds the order so that selected, editable, visible parts move to the end of the
			// list and the rest keep their relative order ahead of them. Example: A,B*,C,D* (*
			// selected) becomes A,C,B*,D*.
			int vp = PartsCount;
			// Nothing is done when a locked part is selected, when there are fewer than two parts,
			// when nothing is selected, or when every part counts as selected.
			if (IsSelectUneditableParts
				|| vp < 2 || !IsSelectingParts || SelectingPartsCount >= vp) {
				return;
			}
			PartsCollection tempList = Manager.PartsList;
			int k = 0;
			PartsCollection newTempList = new PartsCollection();
			foreach (PartsBase parts in tempList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables) && parts.Visible)
				{
					newTempList.Add(parts);
				}
				else
				{
					newTempList.Insert(k++, parts);
				}
			}
			// Copy writes the new order into the manager's list.
			tempList.Copy(newTempList);
		}
		/// <summary>
		/// 部品を前に移動します
		/// </summary>
		public void ZOrderForward()
		{
			int vp = PartsCount;
			if (IsSelectUneditableParts
				|| vp < 2 || !IsSelectingParts || SelectingPartsCount >= vp) {
				return;
			}
			PartsCollection tempList = Manager.PartsList;
			// Walks the array from the end and swaps each selected, editable, visible part with
			// the one after it, so each moves one place toward the end. Walking backward keeps a
			// block of adjacent selected parts together. Example: A,B*,C*,D swaps C with D, then B
			// with the C now at index 2, giving A,D,B*,C*. A selected part that is already last
			// stays.
			PartsBase[] parts2 = tempList.ToArray();
			for (int i = parts2.Length - 1; i >= 0; i--)
			{
				PartsBase parts = parts2[i];
				if (parts.Selected && (Editables.Editable == parts.Editables) && parts.Visible)
				{
					int num = i + 1;
					if (num < parts2.Length)
					{
						PartsBase temp = parts2[i];
						parts2[i] = parts2[num];
						parts2[num] = temp;
					}
				}
			}
			// CollectionBase.Copy takes a collection, not an array.
			PartsCollection ordered = new PartsCollection();
			ordered.AddRange(parts2);
			tempList.Copy(ordered);
		}
		/// <summary>
		/// 部品を後ろへ移動します
		/// </summary>
		public void ZOrderBackward()
		{
			int vp = PartsCount;
			if (IsSelectUneditableParts
				|| vp < 2 || !IsSelectingParts || SelectingPartsCount >= vp) {
				return;
			}
			PartsCollection tempList = Manager.PartsList;
			// Mirror of ZOrderForward: walks from the start and swaps each selected part with the
			// one before it. Example: A,B*,C*,D becomes B*,C*,A,D. A selected part at index 0
			// stays.
			PartsBase[] parts2 = tempList.ToArray();
			for (int i = 0; i < parts2.Length; i++)
			{
				PartsBase parts = parts2[i];
				if (parts.Selected && (Editables.Editable == parts.Editables) && parts.Visible)
				{
					int num = i - 1;
					if (0 <= num)
					{
						PartsBase temp = parts2[i];
						parts2[i] = parts2[num];
						parts2[num] = temp;
					}
				}
			}
			// CollectionBase.Copy takes a collection, not an array.
			PartsCollection ordered = new PartsCollection();
			ordered.AddRange(parts2);
			tempList.Copy(ordered);
		}
		/// <summary>
		/// 部品を後ろに移動します
		/// </summary>
		public void ZOrderBack()
		{
			int vp = PartsCount;
			if (IsSelectUneditableParts
				|| vp < 2 || !IsSelectingParts || SelectingPartsCount >= vp) {
				return;
			}
			PartsCollection tempList = Manager.PartsList;
			// Selected, editable, visible parts are inserted one after another at the front and
			// the rest appended. Example: A,B*,C,D* becomes B*,D*,A,C.
			int k = 0;
			PartsCollection newTempList = new PartsCollection();
			foreach (PartsBase parts in tempList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables) && parts.Visible)
				{
					newTempList.Insert(k++, parts);
				}
				else
				{
					newTempList.Add(parts);
				}
			}
			tempList.Copy(newTempList);
		}
		/// <summary>
		/// 右に 90 度回転
		/// </summary>
		public void RotateRight()
		{
			// Adds 90 to RotationAngle of each selected editable part, hidden ones included.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					parts.RotationAngle += 90;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 左に 90 度回転
		/// </summary>
		public void RotateLeft()
		{
			// Subtracts 90 from RotationAngle of each selected editable part, hidden ones
			// included.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					parts.RotationAngle -= 90;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 回転解除
		/// </summary>
		public void RotateCancel()
		{
			// Runs only when a visible selected part is rotated, then sets the angle to 0 on every
			// selected editable part.
			if (!IsSelectRotatedParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					parts.RotationAngle = 0;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 上下反転
		/// </summary>
		public void FlipX()
		{
			// Toggles the FlipX bit of FlipType on each selected editable part: a set bit is
			// cleared, a clear bit is set, and the other bits are kept. Example: FlipX|FlipY
			// becomes FlipY.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					FlipType oldFlipType = parts.FlipType;
					FlipType newFlipType = FlipType.FlipX;
					if ((oldFlipType & newFlipType) > 0)
					{
						parts.FlipType = oldFlipType & (~newFlipType);
					}
					else
					{
						parts.FlipType = oldFlipType | newFlipType;
					}
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 左右反転
		/// </summary>
		public void FlipY()
		{
			// Same toggle as FlipX, applied to the FlipY bit.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					FlipType oldFlipType = parts.FlipType;
					FlipType newFlipType = FlipType.FlipY;
					if ((oldFlipType & newFlipType) > 0)
					{
						parts.FlipType = oldFlipType & (~newFlipType);
					}
					else
					{
						parts.FlipType = oldFlipType | newFlipType;
					}
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 横方向のセンタリング（全体基準で反転）
		/// </summary>
		/// <param name="rect">親矩形</param>
		public void CenterXReverse(RectD rect)
		{
			// Moves each selected editable part horizontally by rect.Center.Y minus the part's
			// Bounds center X, so the target x position is the vertical center of rect. Example:
			// rect (0,0,100,60) has center (50,30), so a part centred at x=10 moves by 20 to x=30.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD bounds = parts.Bounds;
					PointD point = new PointD((rect.Center.Y - bounds.Center.X), 0);
					bounds.Offset(point);
					parts.Bounds = bounds;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 横方向のセンタリング（個別基準前後入れ換え）
		/// </summary>
		/// <param name="rect">親矩形</param>
		public void CenterX(RectD rect)
		{
			// Moves each selected editable part horizontally so that its Bounds center matches the
			// center X of rect; y is untouched. Bounds, not RenderBounds, are used.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD bounds = parts.Bounds;
					PointD point = new PointD((rect.Center.X - bounds.Center.X), 0);
					bounds.Offset(point);
					parts.Bounds = bounds;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 縦方向のセンタリング（全体基準で反転）
		/// </summary>
		/// <param name="rect">親矩形</param>
		public void CenterYReverse(RectD rect)
		{
			// Vertical counterpart of CenterXReverse: the offset is rect.Center.X minus the part's
			// center Y.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD bounds = parts.Bounds;
					PointD point = new PointD(0, rect.Center.X - bounds.Center.Y);
					bounds.Offset(point);
					parts.Bounds = bounds;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 縦方向のセンタリング（個別基準前後入れ換え）
		/// </summary>
		/// <param name="rect">親矩形</param>
		public void CenterY(RectD rect)
		{
			// Moves each selected editable part vertically so that its Bounds center matches the
			// center Y of rect.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD bounds = parts.Bounds;
					PointD point = new PointD(0, rect.Center.Y - bounds.Center.Y);
					bounds.Offset(point);
					parts.Bounds = bounds;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 中央に移動で水平、垂直方向の中心へ移動させます
		/// </summary>
		/// <param name="rect">矩形</param>
		public void CenterXY(RectD rect)
		{
			// Moves each part on both axes so that its Bounds center equals the center of rect.
			// Each part is centred on its own, so several selected parts end up on the same center
			// point.
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;

			partsList.BeginUpdateParts();

			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD bounds = parts.Bounds;
					PointD point = new PointD(rect.Center.X - bounds.Center.X, rect.Center.Y - bounds.Center.Y);
					bounds.Offset(point);
					parts.Bounds = bounds;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 中央に移動で水平、垂直方向（縦横入れ換え）の中心へ移動させます
		/// </summary>
		/// <param name="rect">矩形</param>
		public void CenterXYReverse(RectD rect)
		{
			// Both offsets use the center of rect with X and Y swapped, so the target is
			// (rect.Center.Y, rect.Center.X). Example: a rect center of (50,30) puts each part's
			// center at (30,50).
			if (!IsSelectEditableParts || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD bounds = parts.Bounds;
					PointD point = new PointD(rect.Center.Y - bounds.Center.X, rect.Center.X - bounds.Center.Y);
					bounds.Offset(point);
					parts.Bounds = bounds;
				}
			}
			partsList.EndUpdateParts(false);
		}
		#region 配置を整える
		/// <summary>
		/// 左を揃えます
		/// </summary>
		public void MoveLeft()
		{
			// Aligns the left edges of the render boxes with the left edge of the editable
			// selection's union. The offset is measured on RenderBounds and added to Bounds.
			// Example: union left 10 and a part whose render box starts at 25 move that part by
			// -15.
			if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			// The union is taken once before the loop, so moving one part does not shift the
			// target for the others.
			RectD bounds = GetSelectingPartsBounds(true);
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD target = parts.RenderBounds;
					PointD point = new PointD(bounds.Left - target.Left, 0);
					RectD tempRect = parts.Bounds;
					tempRect.Offset(point);
					parts.Bounds = tempRect;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 左右中央で揃えます
		/// </summary>
		public void MoveCenter()
		{
			// Moves each part so that its render center matches the union's center X.
			if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			RectD bounds = GetSelectingPartsBounds(true);
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD target = parts.RenderBounds;
					PointD point = new PointD(bounds.Center.X - target.Center.X, 0);
					RectD tempRect = parts.Bounds;
					tempRect.Offset(point);
					parts.Bounds = tempRect;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 右を揃えます
		/// </summary>
		public void MoveRight()
		{
			// Aligns the right edges of the render boxes with the union's right edge.
			if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
			{
				return;
			}
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			RectD bounds = GetSelectingPartsBounds(true);
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD target = parts.RenderBounds;
					PointD point = new PointD(bounds.Right - target.Right, 0);
					RectD tempRect = parts.Bounds;
					tempRect.Offset(point);
					parts.Bounds = tempRect;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 空間を調整します（水平方向に並べなおし）
		/// </summary>
		public void MoveSpaceX()
		{
			// Even horizontal spacing needs at least three editable parts and no locked part in
			// the selection.
			if (SelectingEditablePartsCount < 3 || IsSelectUneditableParts)
			{
				return;
			}
			RectD bounds = GetSelectingPartsBounds(true);
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			PartsCollection partsCollection = new PartsCollection();
			double SumWidth = 0;
			// Insertion-sorts the parts by render center X into partsCollection while summing
			// their render widths. A part goes before the first entry with a larger center, so
			// equal centers keep list order.
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD target = parts.RenderBounds;
					bool done = false;
					double qx = target.Center.X;
					for (int t = 0; (t < partsCollection.Count) && !done; t++)
					{
						if (qx < partsCollection[t].RenderBounds.Center.X)
						{
							partsCollection.Insert(t, parts);
							done = true;
						}
					}
					if (!done)
					{
						partsCollection.Add(parts);
					}
					SumWidth += target.Width;
				}
			}
			// Free space left in the union after all widths are taken out, split into Count-1
			// equal gaps. It is negative when the parts overlap, and then every gap is the same
			// negative amount.
			double WidthCount = bounds.Width - SumWidth;
			int SpaceNum = 1;
			double x = bounds.Left;
			double HTempTotal = 0;
			// Places the parts from left to right: each left edge is the union's left plus the
			// widths placed so far plus SpaceNum gaps. Example: a union from 0 to 100 with widths
			// 10, 20 and 10 leaves 60 in two gaps of 30, giving left edges 0, 40 and 90; the last
			// part ends exactly at the union's right edge.
			foreach (PartsBase parts in partsCollection)
			{
				RectD target = parts.RenderBounds;
				PointD point = PointD.Empty;
				point.X = x - target.Left;
				RectD RectTemp = parts.Bounds;
				RectTemp.Offset(point);
				parts.Bounds = RectTemp;
				HTempTotal = HTempTotal + target.Width;
				x = (bounds.Left + HTempTotal) + WidthCount * SpaceNum / (partsCollection.Count - 1);
				SpaceNum++;
			}
			// Only the temporary ordering list is cleared; the parts remain in the page list.
			partsCollection.Clear();
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 上を揃えます
		/// </summary>
		public void MoveTop()
		{
			// Aligns the top edges of the render boxes with the union's top edge.
			if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
			{
				return;
			}
			RectD bounds = GetSelectingPartsBounds(true);
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD target = parts.RenderBounds;
					PointD point = new PointD(0, bounds.Top - target.Top);
					RectD rectTemp = parts.Bounds;
					rectTemp.Offset(point);
					parts.Bounds = rectTemp;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 上下中央を揃えます
		/// </summary>
		public void MoveMiddle()
		{
			// Moves each part so that its render center matches the union's center Y.
			if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
			{
				return;
			}
			RectD bounds = GetSelectingPartsBounds(true);
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD target = parts.RenderBounds;
					PointD point = new PointD(0, bounds.Center.Y - target.Center.Y);
					RectD rectTemp = parts.Bounds;
					rectTemp.Offset(point);
					parts.Bounds = rectTemp;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 下を揃えます
		/// </summary>
		public void MoveBottom()
		{
			// Aligns the bottom edges of the render boxes with the union's bottom edge.
			if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
			{
				return;
			}
			RectD bounds = GetSelectingPartsBounds(true);
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD target = parts.RenderBounds;
					PointD point = new PointD(0, bounds.Bottom - target.Bottom);
					RectD rectTemp = parts.Bounds;
					rectTemp.Offset(point);
					parts.Bounds = rectTemp;
				}
			}
			partsList.EndUpdateParts(false);
		}
		/// <summary>
		/// 間隔を調整します（垂直方向に並べなおし）
		/// </summary>
		public void MoveSpaceY()
		{
			// Even vertical spacing needs at least three editable parts and no locked part in the
			// selection.
			if (SelectingEditablePartsCount < 3 || IsSelectUneditableParts)
			{
				return;
			}
			RectD rect = GetSelectingPartsBounds(true);
			PartsCollection partsList = Manager.PartsList;
			partsList.BeginUpdateParts();
			PartsCollection partsCollection = new PartsCollection();
			double HeightTotal = 0;
			foreach (PartsBase parts in partsList)
			{
				if (parts.Selected && (Editables.Editable == parts.Editables))
				{
					RectD target = parts.RenderBounds;
					bool done = false;
					double qy = target.Center.Y;
					for (int i = 0; (i < partsCollection.Count) && !done; i++)
					{
						if (qy < partsCollection[i].RenderBounds.Center.Y)
						{
							partsCollection.Insert(i, parts);
							done = true;
						}
					}
					if (!done)
					{
						partsCollection.Add(parts);
					}
					HeightTotal += target.Height;
				}
			}
			// Same placement as MoveSpaceX on the vertical axis. Example: a union height of 100
			// with heights 10, 20 and 10 gives tops at 0, 40 and 90 from the union's top.
			double HeightCount = rect.Height - HeightTotal;
			int SpaceNum = 1;
			double y = rect.Top;
			double HTempTotal = 0;
			foreach (PartsBase parts in partsCollection) {
				RectD target = parts.RenderBounds;
				PointD point = PointD.Empty;
				point.Y = y - target.Top;
				RectD rectTemp = parts.Bounds;
				rectTemp.Offset(point);
				parts.Bounds = rectTemp;
				HTempTotal = HTempTotal + target.Height;
				y = (rect.Top + HTempTotal) + HeightCount * SpaceNum / (partsCollection.Count - 1);
				SpaceNum++;
			}
			partsCollection.Clear();
			partsList.EndUpdateParts(false);
		}
		#endregion
		/// <summary>
		/// マウスがガイドバー上にある限りtrue。
		/// </summary>
		bool MouseOnGuide
		{
			// Setting a different value also raises doRefresh, so MouseMove repaints the view once
			// when the pointer enters or leaves a guide bar, not on every move.
			get
			{
				return mouseOnGude;
			}
			set
			{
				if (value != mouseOnGude)
				{
					mouseOnGude = value;
					doRefresh = true;
				}
			}
		}
		private bool mouseOnGude = false;
		private bool doRefresh = false;

		#region 独自処理
		/// <summary>
		/// マウスボタン押下
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">マウスイベントクラス</param>
		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			// The lite product forces the state back to None on each press, so a press never
			// continues a gesture there.
			if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE){
				//フレーム無効
				_toolAction = ToolAction.None;
			}
			//矩形選択のための現在選択リセットを行うかのフラグ
			bool resetSelect = true;
			// Any button other than left counts as a right click for the rest of this gesture.
			if (e.Button != MouseButtons.Left)
			{
				rightClick = true;
			}
			else
			{
				rightClick = false;
			}
			// Per-press state is cleared before the new action is chosen.
			_startMoving = false;
			_dstPartsBounds.Clear();
			_dstPartsRenderBounds.Clear();
			_lineType = 0;
			_lineIndex = -1;
			_soonSelected = false;
			_rightClickedOnLine = false;
			PartsCollection PartsList = Manager.PartsList;
			//マウス移動中
			switch (_toolAction)
			{
				// Only an idle tool reacts to a press; in every other state a gesture is already
				// running and the press is ignored.
				case ToolAction.None:
					// Starts true and becomes false when the press hits a handle or the body of a
					// selected part. Only a press away from the selection lets DeleteEmptyParts
					// run, and if it returns true the press is consumed.
					bool isFirstClick = true;
					#region 選択中の部品以外をクリックしたとき、空の部品を削除する
					if (isFirstClick)
					{
						foreach (PartsBase parts in PartsList)
						{
							//選択がかかっているもので判定します
							if (parts.Selected)
							{
								Handle HitPointHandle = Manager.HitTestHandles(parts, ConvertToSpecifiedUnit(parts.Unit, e.Location));
								if (null != HitPointHandle)
								{
									isFirstClick = false;
									break;
								}
								if (IsContains(parts, e.Location))
								{
									isFirstClick = false;
									break;
								}
							}
						}
						if (isFirstClick)
						{
							// DeleteEmptyParts can also clear resetSelect through its ref
							// argument, which skips the selection reset later in this press.
							if (Manager.DeleteEmptyParts(ref resetSelect))
							{
								return;
							}
						}
					}
					#endregion
					// Collects the selected parts; walking from the last index and inserting at 0
					// keeps the list order.
					PartsCollection midResultPL = new PartsCollection();
					//Clickされたものから先にインデックスを取る
					//（選択した内容が矩形リストに格納）
					for (int i = PartsList.LastIndex; i >= 0; i--)
					{
						PartsBase parts = PartsList[i];
						if (parts.Selected)
						{
							midResultPL.Insert(0, parts);
						}
					}
					//選択された矩形がなければ矩形選択としてスタートさせる
					if (midResultPL.Count >= 1)
					{
						PartsBase partsfocus = midResultPL[0];
						bool found = false;
						// With one selected editable part, its handle under the pointer is looked
						// up and may be null. With several, only a resize handle of an editable
						// part is taken, so rotation and point editing start only on a single
						// selection.
						if (midResultPL.Count == 1)
						{
							if (partsfocus.Editables == Editables.Editable)
							{
								_handle = Manager.HitTestHandles(partsfocus, ConvertToSpecifiedUnit(partsfocus.Unit, e.Location));
								found = true;
							}
						}
						else
						{
							foreach (PartsBase partsFocus2 in midResultPL)
							{
								if (partsFocus2.Editables == Editables.Editable)
								{
									_handle = Manager.HitTestHandles(partsFocus2, ConvertToSpecifiedUnit(partsFocus2.Unit, e.Location));
									if (null != _handle && ((_handle.Type & HandleTypes.ResizeAnyHandle) > 0))
									{
										partsfocus = partsFocus2;
										found = true;
										break;
									}
								}
							}
						}
						if (found)
						{
							// A handle starts a gesture on the whole selection. _srcPartsList
							// becomes the selected list, and the handle type picks Resize, then
							// Rotate, then MovePoints, in that order of precedence.
							if (null != _handle)
							{
								//部品が選択された状態で押下
								_srcPartsList = midResultPL;
								_beginPoint = e.Location;
								ViewControl.Cursor = _handle.Cursor;

								if (null != _handle)
								{
									if ((_handle.Type & HandleTypes.ResizeAnyHandle) > 0)
									{
										_toolAction = ToolAction.Resize;
									}
									else if ((_handle.Type & HandleTypes.RotateHandle) > 0)
									{
										_toolAction = ToolAction.Rotate;
									}
									else if ((_handle.Type & HandleTypes.AnyPoint) > 0)
									{
										_toolAction = ToolAction.MovePoints;
										// ハンドルの位置から _pointsIndex を更新
										PointBase pb = partsfocus as PointBase;
										if (null != pb)
										{
											int cPoints = pb.Points.Count;
											PointD[] points = pb.Points.ToArray();
											pb.RenderMatrix.Transform(points);
											if (pb.Closed)
											{
												cPoints--;
											}
											for (int i = cPoints - 1; i >= 0 ; i--)
											{
												if (_handle.Bounds.Contains(points[i]))
												{
													_pointsIndex = i;
													break;
												}
											}
										}
									}
								}
							}
							else if (e.Clicks > 1 && IsContains(partsfocus, e.Location))
							{
								// ダブルクリック部品メニューを開きます（レイアウトでは、部品ダイアログ）
								Manager.DoDoubleClickInParts();
								// Returns so that the double click does not also start a move or
								// an area selection.
								return;
							}
						}
					}
					else if (rightClick)
					{
						// A right click with nothing selected only cancels; no selection and no
						// table line is picked.
						Cancel();
						return;
					}
					//未フレーム未選択
					if (_toolAction == ToolAction.None)
					{
						//shift 押下を判定する
						if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
						{
							// Shift toggles the topmost part under the pointer, the last in list
							// order, and rebuilds the selection list; the other parts keep their
							// state.
							bool found = false;
							midResultPL.Clear();
							PartsList.BeginUpdatePartsSelected();
							//Clickされたものから順にリストに格納
							for (int i = PartsList.LastIndex; i >= 0; i--)
							{
								PartsBase parts = PartsList[i];
								if (!found && IsContains(parts, e.Location))
								{
									found = true;
									parts.Selected = !parts.Selected;
								}
								if (parts.Selected)
								{
									midResultPL.Insert(0, parts);
								}
							}
							PartsList.EndUpdatePartsSelected();
						}
						else
						{
							//帳票表線へのアドホック対応：単独・クリック＝>帳票表線塗りを判定
							if (midResultPL.Count <= 1)
							{
								// With at most one part selected, every editable table under the
								// pointer is checked for an inner line; there is no break, so the
								// table lowest in the list decides the line kind and index. A
								// right press on a line also sets _rightClickedOnLine.
								for (int i = PartsList.LastIndex; i >= 0; i--)
								{
									PartsBase parts = PartsList[i];
									if (parts is TableAtl && parts.Editables != Editables.None && IsContains(parts, e.Location))
									{
										if (!rightClick)
										{
											_lineIndex = -1;
											_lineType = CheckOnline(parts, e.Location, ref _lineIndex);
										}
										else
										{
											_lineIndex = -1;
											_lineType = CheckOnline(parts, e.Location, ref _lineIndex);
											if (_lineType != 0)
											{
												_rightClickedOnLine = true;
											}
										}
									}
								}
							}
							//領域判定解除
							bool isContainsPL = false;
							// Finds the topmost part under the pointer. When it is already
							// selected, the selection is kept, so pressing on one part of a
							// multi-selection drags all of them.
							for (int i = PartsList.LastIndex; i >= 0; i--)
							{
								PartsBase parts = PartsList[i];
								if (IsContains(parts, e.Location))
								{
									if (parts.Selected)
									{
										resetSelect = false;
									}
									isContainsPL = true;
									break;
								}
							}
							//枠表示のみの状態で部品外をクリックし、選択部品がないときは選択をリセットしない
							if (UserSettings.Current.ViewFrameOnly && !isContainsPL && (midResultPL.Count == 0))
							{
								resetSelect = false;
							}

							if (resetSelect)
							{
								// Otherwise the selection becomes just the topmost part under the
								// pointer, or nothing when the press is on empty space.
								bool found = false;
								midResultPL.Clear();
								PartsList.BeginUpdatePartsSelected();
								for (int i = PartsList.LastIndex; i >= 0; i--)
								{
									PartsBase parts = PartsList[i];
									if (!found && IsContains(parts, e.Location))
									{
										found = true;
										parts.Selected = true;
									}
									else
									{
										parts.Selected = false;
									}
									if (parts.Selected)
									{
										midResultPL.Insert(0, parts);
									}
								}
								PartsList.EndUpdatePartsSelected();
							}
						}
						// A move starts only when the press is on the body of a part in the
						// resulting selection; a table line found earlier turns it into LineMove.
						foreach (PartsBase parts in midResultPL)
						{
							if (IsContains(parts, e.Location))
							{
								_srcPartsList = midResultPL;
								_beginPoint = e.Location;
								_toolAction = ToolAction.Move;
								if (_lineType != 0)
								{
									_toolAction = ToolAction.LineMove;
								}
								break;
							}
						}
					}
					//ガイド上に矩形あり
					if (_toolAction == ToolAction.None)
					{
						// With no part action, a press on a guide bar starts a move drag of the
						// bar. DoDragDrop does not return until the drag ends, so the double-click
						// check runs after the drop, and the dialog sets the bar's exact position.
						GuideBar guideBar = Manager.HitTestGuideBar(this, e.Location);
						if (guideBar != null)
						{
							_toolAction = ToolAction.GuideMove;
							DragEnterFlag = true;
							GuideStartPoint = guideBar.ClientLocation;
							ViewControl.DoDragDrop(guideBar, DragDropEffects.Move);
							if (e.Clicks == 2)
							{
								//ガイドバー
								GuideBarPosDialog dialog = new GuideBarPosDialog();
								dialog.GuideBar = guideBar;
								dialog.ClientBounds = Manager.GetClientRect(1);
								if (dialog.ShowDialog() == DialogResult.OK)
								{
									Manager.UpdateGuideBarPos(this, dialog.GuideBar);
									ViewControl.Refresh();
								}
								dialog.Dispose();
								// The dialog path cancels and returns, so no area selection
								// starts.
								Cancel();
								return;
							}
						}
					}
					// After a guide drag the button is already up: Windows ends this drag at once, Mono would
					// wait for the next click, so the area drag starts only while the button is held.
					if (_toolAction == ToolAction.None && Control.MouseButtons != MouseButtons.None)
					{
						// Area selection is a drag-and-drop of an empty RectangleF inside the
						// view; DragEnter, DragOver and DragDrop draw and apply the rectangle.
						// After DoDragDrop returns, the press point in millimetres is stored as
						// the paste point.
						_toolAction = ToolAction.AreaBegin;
						ViewControl.DoDragDrop(RectangleF.Empty, DragDropEffects.Move);
						//矩形の領域開始位置を記録
						Manager.SetPastePoint(ConvertToSpecifiedUnit(UnitType.Millimeter, e.Location), true);
					}
					break;
				case ToolAction.Move:
					break;
				case ToolAction.Rotate:
					break;
				case ToolAction.Resize:
					break;
				case ToolAction.MovePoints:
					break;
				case ToolAction.AreaBegin:
					break;
				case ToolAction.AreaDrag:
					break;
				case ToolAction.GuideImport:
					break;
				case ToolAction.GuideMove:
					break;
				case ToolAction.LineMove:
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// マウスカーソル移動
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">マウスイベントクラス</param>
		public override void MouseMove(object sender, MousePointFEventArgs e)
		{
			// A selected part that is not fully editable blocks every hover and drag effect of
			// this method, cursor feedback included.
			PartsCollection PartsList = Manager.PartsList;
			for (int i = PartsList.LastIndex; i >= 0; i--)
			{
				PartsBase parts = PartsList[i];
				if (parts.Selected && (Editables.Editable != parts.Editables))
				{
					return;
				}
			}

			// Drags with the right button are ignored.
			if(rightClick)
			{
				return;
			}

			//マウス移動中
			switch (_toolAction)
			{
				case ToolAction.None:
					// Hover feedback only while no button is held. The cursor shows, in order of
					// priority, a handle, a table line, a part body, a guide bar, or else area
					// selection.
					if (e.Button == 0)
					{
						PartsCollection result = new PartsCollection();
						for (int i = PartsList.LastIndex; i >= 0; i--)
						{
							PartsBase parts = PartsList[i];
							if (parts.Selected)
							{
								result.Add(parts);
							}
						}
						bool found = false;
						if (result.Count >= 1)
						{
							bool result2 = false;
							// Same handle rules as MouseDown: a single editable selected part uses
							// any handle, several use only resize handles.
							if (result.Count == 1)
							{
								PartsBase nowSelectedParts = result[0];
								if (nowSelectedParts.Editables == Editables.Editable)
								{
									_handle = Manager.HitTestHandles(nowSelectedParts, ConvertToSpecifiedUnit(nowSelectedParts.Unit, e.Location));
									result2 = true;
								}
							}
							else
							{
								foreach (PartsBase parts2 in result)
								{
									if (parts2.Editables == Editables.Editable)
									{
										_handle = Manager.HitTestHandles(parts2, ConvertToSpecifiedUnit(parts2.Unit, e.Location));
										if (null != _handle && ((_handle.Type & HandleTypes.ResizeAnyHandle) > 0))
										{
											result2 = true;
											break;
										}
									}
								}
							}
							if (result2 && null != _handle)
							{
								found = true;
								this.ViewControl.Cursor = _handle.Cursor;
							}
						}
						if (!found)
						{
							// Without Shift and with at most one part selected, hovering over an
							// inner table line shows a split cursor. Kind 1 (vertical line) gets
							// MoveH and kind 2 gets MoveV, swapped for a table at 90 or 270
							// degrees so the cursor follows the line as drawn.
							if (System.Windows.Forms.Control.ModifierKeys != Keys.Shift
							&&  result.Count <= 1)
							{
								for (int i = PartsList.LastIndex; i >= 0; i--)
								{
									PartsBase parts = PartsList[i];
									if (parts is TableAtl && parts.Editables != Editables.None && IsContains(parts, e.Location))
									{
										int index = -1;
										int eLine = this.CheckOnline(parts, e.Location, ref index);
										if (eLine != 0)
										{
											found = true;
											if(parts.RotationAngle == 90 || parts.RotationAngle == 270)
											{
												eLine = (eLine == 1) ? 2 : 1;
											}
											if (eLine == 1)
											{
												this.ViewControl.Cursor = ToolCursors.MoveH;
											}
											else
											{
												this.ViewControl.Cursor = ToolCursors.MoveV;
											}
											break;
										}
									}
								}
							}
						}
						if (!found)
						{
							// Over any part body the cursor offers move, or copy while Ctrl is the
							// only modifier held.
							for (int i = PartsList.LastIndex; i >= 0; i--)
							{
								PartsBase parts = PartsList[i];
								if (IsContains(parts, e.Location))
								{
									found = true;
									if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
									{
										this.ViewControl.Cursor = ToolCursors.Copy;
									}
									else
									{
										this.ViewControl.Cursor = ToolCursors.Move;
									}
									break;
								}
							}
						}
						// Guide bars are checked only when nothing is selected; entering or
						// leaving one causes a single refresh through doRefresh.
						if (!found && result.Count == 0)
						{
							//ガイド上に矩形ありでさらに未選択矩形状態か
							GuideBar bar = Manager.HitTestGuideBar(this, e.Location);
							if (bar != null)
							{
								MouseOnGuide = true;
								found = true;
								this.ViewControl.Cursor = bar.Cursor;
							}
							//ガイド上から移動したとき
							else
							{
								MouseOnGuide = false;
							}
							//描画ビュー単なる再描画処理へ
							if (doRefresh)
							{
								doRefresh = false;
								(sender as Control).Refresh();
							}
						}
						if (found)
						{
							break;
						}
						//矩形選択開始準備中
						this.ViewControl.Cursor = ToolCursors.Select;
					}
					break;
				case ToolAction.Move:
					{
						// A move needs a left-button drag and a non-empty source list.
						if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
						{
							break;
						}
						Manager.TrackMouseMove(e.Location);
						RectangleF r2 = Manager.GetClientRect(1);
						// Outside the client rectangle the No cursor is shown; MouseUp reads that
						// cursor and then leaves the parts where they were.
						if (r2.X > e.Location.X || e.Location.X > r2.X + r2.Width
							|| r2.Y > e.Location.Y || e.Location.Y > r2.Y + r2.Height)
						{
							ViewControl.Cursor = ToolCursors.No;
						}
						else if (ViewControl.Cursor != ToolCursors.Copy)
						{
							ViewControl.Cursor = ToolCursors.Move;
						}
						// The pointer has not moved yet, so the press is marked as a plain
						// selection click and nothing is cloned.
						if (e.Location == _beginPoint)
						{
							_soonSelected = true; 
							break;
						}
						// On the first real movement the selection is cloned into _dstPartsList.
						// The preview moves the clones while the originals stay put until MouseUp.
						// A failed clone cancels and shows an out-of-memory message.
						if (_dstPartsList.Count == 0)
						{
							ViewControl.Cursor = ToolCursors.Move;
							try
							{
								_dstPartsList.CloneCopy(_srcPartsList);
							}
							catch
							{
								Cancel();
								MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
								break;
							}
							// In frame-only mode the clones' bounds and render bounds are saved as
							// starting frames and the clones are marked Temporary. _startMoving
							// tells the loop below that no frame is on screen yet, so nothing is
							// erased on this first move.
							if (UserSettings.Current.ViewFrameOnly)
							{
								_startMoving = true;
								_dstPartsBounds.Clear();
								_dstPartsRenderBounds.Clear();
								foreach (PartsBase parts in _dstPartsList)
								{
									_dstPartsBounds.Add(parts.Bounds);
									_dstPartsRenderBounds.Add(parts.RenderBounds);
									parts.Temporary = true;
								}
							}
							Manager.UpdateToolPartsList(this, _dstPartsList);
							if (UserSettings.Current.ViewFrameOnly)
							{
								// 以降は、MouseUp時のみ、 _dstPartsList の配置座標をキャンバスに反映
								Manager.CancelPartsChangedToolPartsList();
								_reqAddPartsChangedToToolPartsList = true;
							}
						}
						//オフセットをプレビュー状態で更新
						double x, y;
						// The offset is the pointer's distance from the press point in view
						// coordinates; with Shift only its larger component is kept. Example: a
						// drag of (12,-5) with Shift becomes (12,0).
						x = _beginPoint.X;
						y = _beginPoint.Y;
						PointD startPoint = new PointD(x, y);
						PointD pointD = new PointD(e.Location.X, e.Location.Y);
						SizeD offset = PointD.Subtract(pointD, startPoint);
						if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
						{
							if (Math.Abs(offset.Width) < Math.Abs(offset.Height))
							{
								offset.Width = 0;
							}
							else
							{
								offset.Height = 0;
							}
						}
						// Union box of the source parts in output units, with 90 and 270 degree
						// parts swapped about their center as in GetPartsPosition, then shifted by
						// the offset for snapping.
						RectangleF rect = new RectangleF(0, 0, 0, 0);
						int num;
						for (num = 0; num < _srcPartsList.Count; num++)
						{
							var part = _srcPartsList[num];
							RectD rd = part.Bounds;
							if (part.RotationAngle == 90 || part.RotationAngle == 270)
							{
								rd = new RectD(rd.Center.X - rd.Height / 2, rd.Center.Y - rd.Width / 2, rd.Height, rd.Width);
							}
							RectangleF rectF = ConvertToOutputUnit(part.Unit, rd);
							if (num == 0)
							{
								rect = rectF;
							}
							else
							{
								rect = RectangleF.Union(rect, rectF);
							}
						}
						PointD sp = new PointD(rect.Left, rect.Top);
						PointD ep = new PointD(rect.Right, rect.Bottom);
						sp = PointD.Add(sp, offset);
						ep = PointD.Add(ep, offset);
						//磁石機能
						SizeD sizePoint = SizeD.Empty;
						PointD[] ChkPos = new PointD[2] { sp, ep };
						// With Shift only the axis being moved is snapped; without it both axes
						// may be. Whenever FindNearestPos returns true, the size it reports is
						// added to the offset.
						if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
						{
							if(offset.Width == 0)	//水平線上の移動に限定
							{
								if (Manager.FindNearestPos(ChkPos, Orientation.Vertical, out sizePoint))
								{
									offset += sizePoint;
								}
							}
							else if(offset.Height == 0)	//垂直線上の移動に限定
							{
								if (Manager.FindNearestPos(ChkPos, Orientation.Horizontal, out sizePoint))
								{
									offset += sizePoint;
								}
							}
						}
						else
						{
							if (Manager.FindNearestPos(ChkPos, Orientation.Vertical, out sizePoint))
							{
								offset += sizePoint;
							}
							if (Manager.FindNearestPos(ChkPos, Orientation.Horizontal, out sizePoint))
							{
								offset += sizePoint;
							}
						}
						//プレビュー
						SizeF offsetPoint = new SizeF((float)offset.Width, (float)offset.Height);
						if (!UserSettings.Current.ViewFrameOnly)
						{
							Manager.BeginUpdateToolParts(this);
						}
						for (num = 0; num < _srcPartsList.Count; num++)
						{
							PartsBase srcParts = _srcPartsList[num];
							PartsBase dstParts = _dstPartsList[num];
							SizeD sizeD = ConvertToSpecifiedUnit(srcParts.Unit, offsetPoint);
							// Frame-only preview: the previous frame of this part is drawn again
							// to erase it. The new render box is the clone's render box shifted by
							// the same amount as its bounds; it is drawn and stored at index num.
							// The clone itself is not moved.
							if (UserSettings.Current.ViewFrameOnly)
							{
								if (!_startMoving && _dstPartsBounds.Count > 0)
								{
									RectD rectangle = _dstPartsRenderBounds[num];
									Manager.DrawReversibleFrame(rectangle);
								}
								RectD rdBounds = dstParts.Bounds;
								rdBounds.Location = PointD.Add(srcParts.Location, sizeD);
								RectD rdRenderBounds = dstParts.RenderBounds;
								rdRenderBounds.Location
									= rdRenderBounds.Location + (rdBounds.Location - dstParts.Bounds.Location);
								RectD rdNewBounds = rdRenderBounds;
								Manager.DrawReversibleFrame(rdRenderBounds);
								if (_dstPartsBounds.Count == 0)
								{
									_dstPartsBounds.Add(rdBounds);
									_dstPartsRenderBounds.Add(rdNewBounds);
								}
								else
								{
									_dstPartsBounds.RemoveAt(num);
									_dstPartsBounds.Insert(num, rdBounds);
									_dstPartsRenderBounds.RemoveAt(num);
									_dstPartsRenderBounds.Insert(num, rdNewBounds);
								}
							}
							// Normal preview moves the clone, and EndUpdateToolParts below
							// triggers the redraw.
							if (!UserSettings.Current.ViewFrameOnly)
							{
								dstParts.Location = PointD.Add(srcParts.Location, sizeD);
							}
						}
						// From now on each move erases the frame drawn by the previous one.
						_startMoving = false;
						// Frame-only mode never opened BeginUpdateToolParts, so it leaves without
						// the matching end call.
						if (UserSettings.Current.ViewFrameOnly)
						{
							break;
						}
						Manager.EndUpdateToolParts(this, false);
					}
					break;
				// Rotation snaps to quarter turns. The angle from the part's center to the press
				// point is subtracted from the angle to the pointer, the difference is added to
				// the current angle, and the magnitude is rounded to 0, 90, 180 or 270 with the
				// sign kept. Example: 0 plus a 100 degree turn gives 90, -50 gives -90, and 320
				// gives 0.
				case ToolAction.Rotate:
					if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
					{
						break;
					}
					Manager.TrackMouseMove(e.Location);
					if (_dstPartsList.Count == 0)
					{
						try
						{
							_dstPartsList.CloneCopy(_srcPartsList);
						}
						catch
						{
							Cancel();
							MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
							break;
						}
						if (UserSettings.Current.ViewFrameOnly)
						{
							_startMoving = true;
							_dstPartsBounds.Clear();
							foreach (PartsBase parts in _dstPartsList)
							{
								parts.Temporary = true;
							}
						}
						Manager.UpdateToolPartsList(this, _dstPartsList);
						if (UserSettings.Current.ViewFrameOnly)
						{
							// 以降は、MouseUp時のみ、 _dstPartsList の配置座標をキャンバスに反映
							Manager.CancelPartsChangedToolPartsList();
							_reqAddPartsChangedToToolPartsList = true;
						}
					}
					for (int num = 0; num < _srcPartsList.Count; num++)
					{
						PartsBase srcParts = _srcPartsList[num];
						PartsBase dstParts = _dstPartsList[num];
						PointD pdCenter = ConvertToSpecifiedUnit(srcParts.Unit, _beginPoint);
						PointD pdTarget = ConvertToSpecifiedUnit(srcParts.Unit, e.Location);
						PointD pdCtrl = srcParts.Bounds.Center;
                        double degCtrl = Angles.CalculateLineDegree(pdCtrl, pdCenter);
						double degNew = Angles.CalculateLineDegree(pdCtrl, pdTarget) - degCtrl;
						//反転時は、マウスでの回転移動回りに逆回し
						if (srcParts.FlipType == FlipType.FlipX || srcParts.FlipType == FlipType.FlipY)
						{
							// Only a single flip reverses the direction; a FlipType with both bits
							// set matches neither test and turns normally.
							degNew *= -1;
						}
						double vp = srcParts.RotationAngle + degNew;
						bool dr = vp < 0;
						vp = Math.Abs(vp);
						if (45 <= vp && vp < 135)
						{
							vp = 90;
						}
						else if (135 <= vp && vp < 225)
						{
							vp = 180;
						}
						else if (225 <= vp && vp < 315)
						{
							vp = 270;
						}
						else
						{
							vp = 0;
						}
						if (dr)
						{
							vp *= -1;
						}
						// Normal mode sets the clone's angle directly. Frame-only mode draws only
						// when the snapped angle changes: the old frame is erased and the recorded
						// bounds cleared, the angle is set, and the new render box is drawn and
						// recorded.
						if (!UserSettings.Current.ViewFrameOnly)
						{
							dstParts.RotationAngle = vp;
						}
						else
						{
							if (!_startMoving && _dstPartsBounds.Count > 0)
							{
								RectD rectangle = dstParts.RenderBounds;
								if (dstParts.RotationAngle != vp)
								{
									Manager.DrawReversibleFrame(rectangle);
									_dstPartsBounds.Clear();
								}
							}
							bool sf = (dstParts.RotationAngle != vp);
							dstParts.RotationAngle = vp;
							RectD rectangle2 = dstParts.RenderBounds;
							if (sf)
							{
								Manager.DrawReversibleFrame(rectangle2);
								_dstPartsBounds.Add(dstParts.Bounds);
							}
						}
					}
					_startMoving = false;
					break;
				case ToolAction.Resize:
					{
						if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
						{
							break;
						}
						Manager.TrackMouseMove(e.Location);
						// Outside the client area the current handle cursor is saved and replaced
						// by No; back inside, the saved cursor is restored.
						RectangleF r3 = Manager.GetClientRect(1);
						if (r3.X > e.Location.X || e.Location.X > r3.X + r3.Width
							|| r3.Y > e.Location.Y || e.Location.Y > r3.Y + r3.Height)
						{
							if (ViewControl.Cursor != ToolCursors.No)
							{
								this.tempCursor = this.ViewControl.Cursor;
								ViewControl.Cursor = ToolCursors.No;
							}
						}
						else if (tempCursor != null && ViewControl.Cursor == ToolCursors.No)
						{
							ViewControl.Cursor = tempCursor;
						}
						// As in Move, the first resize movement clones the sources and, in
						// frame-only mode, records their starting frames.
						if (this._dstPartsList.Count == 0)
						{
							try
							{
								_dstPartsList.CloneCopy(_srcPartsList);
							}
							catch
							{
								Cancel();
								MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
								break;
							}
							if (UserSettings.Current.ViewFrameOnly)
							{
								_startMoving = true;
								_dstPartsBounds.Clear();
								foreach (PartsBase parts in _dstPartsList)
								{
									_dstPartsBounds.Add(parts.Bounds);
									_dstPartsRenderBounds.Add(parts.RenderBounds);
									parts.Temporary = true;
								}
							}
							Manager.UpdateToolPartsList(this, _dstPartsList);
							if (UserSettings.Current.ViewFrameOnly)
							{
								// 以降は、MouseUp時のみ、 _dstPartsList の配置座標をキャンバスに反映
								Manager.CancelPartsChangedToolPartsList();
								_reqAddPartsChangedToToolPartsList = true;
							}
						}
						// Shift keeps the aspect ratio for corner handles, and ResizeParts forces
						// it for image frames in fit mode anyway.
						bool equalRatio = Control.ModifierKeys == Keys.Shift;
						PartsBase newParts = null;
						// The handle's logical index is turned into a physical side or corner
						// separately for each part by GetPhysicalHandle.
						int iLogicalHandle = _handle.GetLogicalHandle();
						if (!UserSettings.Current.ViewFrameOnly)
						{
							Manager.BeginUpdateToolParts(this);
						}
						for (int num = 0; num < _srcPartsList.Count; num++)
						{
							PartsBase srcParts = _srcPartsList[num];
							PartsBase dstParts = _dstPartsList[num];

							// 一部の部品の比率を維持できるように対応
							if (!AppShareCommand.IsExistHandleLimitter(dstParts))
							{
								// Only parts without a handle limiter get here; the others keep
								// their clone unchanged.
								HandleTypes hType = GetPhysicalHandle(srcParts, iLogicalHandle);
								PointD ptBegin = ConvertToSpecifiedUnit(srcParts.Unit, this._beginPoint);
								PointD ptEnd = ConvertToSpecifiedUnit(srcParts.Unit, e.Location);
								// szOriginal keeps the drag in view orientation, in part units,
								// for snapping. szOffset is mapped through the inverse render
								// matrix into the part's own frame, so ResizeParts works on
								// unrotated bounds.
								SizeD szOffset = PointD.Subtract(ptEnd, ptBegin);
								SizeD szOriginal = szOffset;
								// フレームに対するマグネット効果
								Matrix matrix = srcParts.RenderMatrix;
								matrix.Invert();
								szOffset = PointD.Subtract(matrix.Transform(ptEnd), matrix.Transform(ptBegin));

								try
								{
									// Each move resizes a fresh clone of the preview clone, so a
									// failed attempt leaves dstParts untouched.
									newParts = dstParts.Clone();
								}
								catch
								{
									if (null != newParts)
									{
										newParts.Dispose();
									}
									Cancel();
									MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName,
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
									break;
								}

								// type is the handle after any flip-over; dragging a left edge
								// past the right edge reports BoundsRight.
								HandleTypes type = ResizeParts(srcParts, hType, equalRatio, szOffset, ref newParts);

								RectD newBounds = newParts.Bounds;
								// Bounds of a part at 90 or 270 degrees are swapped about their
								// center and converted to output units, giving a box in view
								// orientation from which the snap corner is taken.
								if ((90 == newParts.RotationAngle) || (270 == newParts.RotationAngle))
								{
									newBounds = new RectD(
										newBounds.Center.X - (newBounds.Height / 2),
										newBounds.Center.Y - (newBounds.Width / 2),
										newBounds.Height, newBounds.Width
									);
								}
								RectangleF rectOutputUnit = ConvertToOutputUnit(newParts.Unit, newBounds);
								RectD rectDoutputUnit = new RectD(rectOutputUnit.Left, rectOutputUnit.Top, rectOutputUnit.Width, rectOutputUnit.Height);
								PointD target = PointD.Empty;
								int updown = 0;
								// Picks the corner of that box that the dragged handle moves,
								// using the rotation and bits 1 and 2 of FlipType, and sets
								// updown. Value 1 searches Horizontal, 2 searches Vertical, and 3,
								// used for corners, searches both.
								switch (type)
								{
									// A left edge unrotated uses its top-left, or top-right when
									// bit 1 is set; at 180 degrees the opposite corner. At 90 or
									// 270 degrees the edge lies along the other axis, so updown
									// becomes 2 and bit 2 decides.
									case HandleTypes.BoundsLeft:
										if (newParts.RotationAngle == 0 || newParts.RotationAngle == 180)
										{
											updown = 1;
											if (newParts.RotationAngle == 0)
											{
												target = rectDoutputUnit.TopLeft;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target = rectDoutputUnit.TopRight;
												}
											}
											else
											{
												target = rectDoutputUnit.BottomRight;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target = rectDoutputUnit.BottomLeft;
												}
											}
										}
										else
										{
											updown = 2;
											if (newParts.RotationAngle == 90)
											{
												target = rectDoutputUnit.TopRight;
												if (((int)newParts.FlipType & 2) > 0)
												{
													target = rectDoutputUnit.BottomRight;
												}
											}
											else
											{
												target = rectDoutputUnit.BottomLeft;
												if (((int)newParts.FlipType & 2) > 0)
												{
													target = rectDoutputUnit.TopLeft;
												}
											}
										}
										break;
									case HandleTypes.BoundsTop:
										if (newParts.RotationAngle == 0 || newParts.RotationAngle == 180)
										{
											updown = 2;
											if (newParts.RotationAngle == 0)
											{
												target = rectDoutputUnit.TopLeft;
												if (((int)newParts.FlipType & 2) > 0)
												{
													target = rectDoutputUnit.BottomLeft;
												}
											}
											else
											{
												target = rectDoutputUnit.BottomRight;
												if (((int)newParts.FlipType & 2) > 0)
												{
													target = rectDoutputUnit.TopRight;
												}
											}
										}
										else
										{
											updown = 1;
											if (newParts.RotationAngle == 90)
											{
												target = rectDoutputUnit.TopRight;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target = rectDoutputUnit.TopLeft;
												}
											}
											else
											{
												target = rectDoutputUnit.BottomLeft;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target = rectDoutputUnit.BottomRight;
												}
											}
										}
										break;
									case HandleTypes.BoundsRight:
										if (newParts.RotationAngle == 0 || newParts.RotationAngle == 180)
										{
											updown = 1;
											if (newParts.RotationAngle == 0)
											{
												target = rectDoutputUnit.TopRight;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target = rectDoutputUnit.TopLeft;
												}
											}
											else
											{
												target = rectDoutputUnit.BottomLeft;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target = rectDoutputUnit.BottomRight;
												}
											}
										}
										else
										{
											updown = 2;
											if (newParts.RotationAngle == 90)
											{
												target = rectDoutputUnit.BottomRight;
												if (((int)newParts.FlipType & 2) > 0)
												{
													target = rectDoutputUnit.TopRight;
												}
											}
											else
											{
												target = rectDoutputUnit.TopLeft;
												if (((int)newParts.FlipType & 2) > 0)
												{
													target = rectDoutputUnit.BottomLeft;
												}
											}
										}
										break;
									case HandleTypes.BoundsBottom:
										if (newParts.RotationAngle == 0 || newParts.RotationAngle == 180)
										{
											updown = 2;
											if (newParts.RotationAngle == 0)
											{
												target = rectDoutputUnit.BottomLeft;
												if (((int)newParts.FlipType & 2) > 0)
												{
													target = rectDoutputUnit.TopLeft;
												}
											}
											else
											{
												target = rectDoutputUnit.TopRight;
												if (((int)newParts.FlipType & 2) > 0)
												{
													target = rectDoutputUnit.BottomRight;
												}
											}
										}
										else
										{
											updown = 1;
											if (newParts.RotationAngle == 90)
											{
												target = rectDoutputUnit.TopLeft;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target = rectDoutputUnit.TopRight;
												}
											}
											else
											{
												target = rectDoutputUnit.BottomRight;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target = rectDoutputUnit.BottomLeft;
												}
											}
										}
										break;
									// Corner handles snap on both axes; each flip bit moves the
									// target to the opposite side on its own axis only.
									case HandleTypes.BoundsTopLeft:
										updown = 3;
										if (newParts.RotationAngle == 0 || newParts.RotationAngle == 180)
										{
											if (newParts.RotationAngle == 0)
											{
												target = rectDoutputUnit.TopLeft;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target.X = rectDoutputUnit.Right;
												}
												if (((int)newParts.FlipType & 2) > 0)
												{
													target.Y = rectDoutputUnit.Bottom;
												}
											}
											else
											{
												target = rectDoutputUnit.BottomRight;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target.X = rectDoutputUnit.Left;
												}
												if (((int)newParts.FlipType & 2) > 0)
												{
													target.Y = rectDoutputUnit.Top;
												}
											}
										}
										else if (newParts.RotationAngle == 90)
	                                    {
	                                        target = rectDoutputUnit.TopRight;
											if (((int)newParts.FlipType & 1) > 0)
											{
												target.X = rectDoutputUnit.Left;
											}
											if (((int)newParts.FlipType & 2) > 0)
											{
												target.Y = rectDoutputUnit.Bottom;
											}
										}
										else
										{
											target = rectDoutputUnit.BottomLeft;
											if (((int)newParts.FlipType & 1) > 0)
											{
												target.X = rectDoutputUnit.Right;
											}
											if (((int)newParts.FlipType & 2) > 0)
											{
												target.Y = rectDoutputUnit.Top;
											}
										}
										break;
									case HandleTypes.BoundsTopRight:
										updown = 3;
										if (newParts.RotationAngle == 0 || newParts.RotationAngle == 180)
										{
											if (newParts.RotationAngle == 0)
											{
												target = rectDoutputUnit.TopRight;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target.X = rectDoutputUnit.Left;
												}
												if (((int)newParts.FlipType & 2) > 0)
												{
													target.Y = rectDoutputUnit.Bottom;
												}
											}
											else
											{
												target = rectDoutputUnit.BottomLeft;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target.X = rectDoutputUnit.Right;
												}
												if (((int)newParts.FlipType & 2) > 0)
												{
													target.Y = rectDoutputUnit.Top;
												}
											}
										}
										else if (newParts.RotationAngle == 90)
	                                    {
											target = rectDoutputUnit.BottomRight;
											if (((int)newParts.FlipType & 1) > 0)
											{
												target.X = rectDoutputUnit.Left;
											}
											if (((int)newParts.FlipType & 2) > 0)
											{
												target.Y = rectDoutputUnit.Top;
											}
	                                    }
	                                    else
	                                    {
											target = rectDoutputUnit.TopLeft;
											if (((int)newParts.FlipType & 1) > 0)
											{
												target.X = rectDoutputUnit.Right;
											}
											if (((int)newParts.FlipType & 2) > 0)
											{
												target.Y = rectDoutputUnit.Bottom;
											}
	                                    }
										break;
									case HandleTypes.BoundsBottomLeft:
										updown = 3;
										if (newParts.RotationAngle == 0 || newParts.RotationAngle == 180)
	                                    {
	                                        if (newParts.RotationAngle == 0)
											{
												target = rectDoutputUnit.BottomLeft;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target.X = rectDoutputUnit.Right;
												}
												if (((int)newParts.FlipType & 2) > 0)
												{
													target.Y = rectDoutputUnit.Top;
												}
	                                        }
	                                        else
	                                        {
												target = rectDoutputUnit.TopRight;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target.X = rectDoutputUnit.Left;
												}
												if (((int)newParts.FlipType & 2) > 0)
												{
													target.Y = rectDoutputUnit.Bottom;
												}
	                                        }
	                                    }
	                                    else if (newParts.RotationAngle == 90)
	                                    {
											target = rectDoutputUnit.TopLeft;
											if (((int)newParts.FlipType & 1) > 0)
											{
												target.X = rectDoutputUnit.Right;
											}
											if (((int)newParts.FlipType & 2) > 0)
											{
												target.Y = rectDoutputUnit.Bottom;
											}
	                                    }
	                                    else
	                                    {
											target = rectDoutputUnit.BottomRight;
											if (((int)newParts.FlipType & 1) > 0)
											{
												target.X = rectDoutputUnit.Left;
											}
											if (((int)newParts.FlipType & 2) > 0)
											{
												target.Y = rectDoutputUnit.Top;
											}
	                                    }
										break;
									case HandleTypes.BoundsBottomRight:
										updown = 3;
										if (newParts.RotationAngle == 0 || newParts.RotationAngle == 180)
	                                    {
	                                        if (newParts.RotationAngle == 0)
											{
												target = rectDoutputUnit.BottomRight;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target.X = rectDoutputUnit.Left;
												}
												if (((int)newParts.FlipType & 2) > 0)
												{
													target.Y = rectDoutputUnit.Top;
												}
	                                        }
	                                        else
	                                        {
												target = rectDoutputUnit.TopLeft;
												if (((int)newParts.FlipType & 1) > 0)
												{
													target.X = rectDoutputUnit.Right;
												}
												if (((int)newParts.FlipType & 2) > 0)
												{
													target.Y = rectDoutputUnit.Bottom;
												}
	                                        }
	                                    }
	                                    else if (newParts.RotationAngle == 90)
	                                    {
											target = rectDoutputUnit.BottomLeft;
											if (((int)newParts.FlipType & 1) > 0)
											{
												target.X = rectDoutputUnit.Right;
											}
											if (((int)newParts.FlipType & 2) > 0)
											{
												target.Y = rectDoutputUnit.Top;
											}
	                                    }
	                                    else
	                                    {
											target = rectDoutputUnit.TopRight;
											if (((int)newParts.FlipType & 1) > 0)
											{
												target.X = rectDoutputUnit.Left;
											}
											if (((int)newParts.FlipType & 2) > 0)
											{
												target.Y = rectDoutputUnit.Bottom;
											}
	                                    }
										break;
								}
								// When a snap is found, its offset is added to the view-space
								// drag, mapped into the part frame with the inverse render matrix,
								// and the resize is redone on a new clone, so the snapped edge
								// replaces the raw one.
								bool aligned = false;
								SizeD paroffset = SizeD.Empty;
								PointD[] ChkPos = new PointD[1] { target };
								if (updown == 1)
								{
									if (Manager.FindNearestPos(ChkPos, Orientation.Horizontal, out paroffset))
									{
										szOriginal += paroffset;
										aligned = true;
									}
								}
								else if (updown == 2)
								{
									if (Manager.FindNearestPos(ChkPos, Orientation.Vertical, out paroffset))
									{
										szOriginal += paroffset;
										aligned = true;
									}
								}
								else if (updown == 3)
								{
									if (Manager.FindNearestPos(ChkPos, Orientation.Horizontal, out paroffset))
									{
										szOriginal += paroffset;
										aligned = true;
									}
									if (Manager.FindNearestPos(ChkPos, Orientation.Vertical, out paroffset))
									{
										szOriginal += paroffset;
										aligned = true;
									}
								}
								if (aligned)
								{
									Matrix mx = srcParts.RenderMatrix;
									mx.Invert();
									szOriginal = mx.Transform(szOriginal);
									newParts.Dispose();
									newParts = dstParts.Clone();
									ResizeParts(srcParts, hType, equalRatio, szOriginal, ref newParts);
								}
								// TypeAlign and TableAtl clones resize themselves from the source,
								// the new bounds and the modifier keys, in both modes. Other parts
								// take the new bounds directly in normal mode, while frame-only
								// mode just draws and records a frame.
								if (dstParts is EvvoDex.Core.Parts.Text.TypeAlign)
								{
									((EvvoDex.Core.Parts.Text.TypeAlign)dstParts).Resize(
										(uint)type,
										srcParts, newParts.Bounds, (int)Control.ModifierKeys
									);
								}
								else if (dstParts is EvvoDex.Template.Parts.TableAtl)
								{
									((EvvoDex.Template.Parts.TableAtl)dstParts).Resize(
										(uint)type,
										srcParts, newParts, (int)Control.ModifierKeys
									);
								}
								else if (!UserSettings.Current.ViewFrameOnly)
								{
									dstParts.Bounds = newParts.Bounds;
								}
								else
								{
									// Erases this part's previous frame unless this is the first
									// move after cloning, then draws the new frame and stores its
									// bounds and render bounds at index num for the next erase and
									// for MouseUp.
									if (!_startMoving && this._dstPartsBounds.Count > 0)
									{
										RectD old = _dstPartsRenderBounds[num];
										Manager.DrawReversibleFrame(old);
									}
									RectD rdBounds = newParts.Bounds;
									RectD rdRenderBounds = newParts.RenderBounds;
									Manager.DrawReversibleFrame(rdRenderBounds);
									if (_dstPartsBounds.Count == 0)
									{
										_dstPartsBounds.Add(rdBounds);
										_dstPartsRenderBounds.Add(rdRenderBounds);
									}
									else
									{
										_dstPartsBounds.RemoveAt(num);
										_dstPartsBounds.Insert(num, rdBounds);
										_dstPartsRenderBounds.RemoveAt(num);
										_dstPartsRenderBounds.Insert(num, rdRenderBounds);
									}
								}
								// The working clone is always disposed; only its bounds were used.
								newParts.Dispose();
							}
						}
						_startMoving = false;
						if (UserSettings.Current.ViewFrameOnly)
						{
							break;
						}
						Manager.EndUpdateToolParts(this, false);
					}
					break;
				case ToolAction.MovePoints:
					if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
					{
						break;
					}
					Manager.TrackMouseMove(e.Location);
					// Outside the client area the No cursor is shown, and MouseUp then skips
					// applying the points.
					RectangleF r4 = Manager.GetClientRect(1);
					if (r4.X > e.Location.X || e.Location.X > r4.X + r4.Width
						|| r4.Y > e.Location.Y || e.Location.Y > r4.Y + r4.Height)
					{
						this.ViewControl.Cursor = ToolCursors.No;
					}
					else
					{
						this.ViewControl.Cursor = ToolCursors.Move;
					}
					if (_dstPartsList.Count == 0)
					{
						try
						{
							this._dstPartsList.CloneCopy(this._srcPartsList);
						}
						catch
						{
							Cancel();
							MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
							break;
						}
						// ResetMatrix is called on each point-shape clone, and the preview below
						// writes render-transformed points into it.
						foreach (PartsBase parts in _dstPartsList)
						{
							if (parts is PointBase)
							{
								(parts as PointBase).ResetMatrix();
							}
						}
						Manager.UpdateToolPartsList(this, _dstPartsList);
					}
					for (int num = 0; num < this._srcPartsList.Count; num++)
					{
						PartsBase srcParts = this._srcPartsList[num];
						PartsBase dstParts = this._dstPartsList[num];
						PointD ptBegin = this.ConvertToSpecifiedUnit(srcParts.Unit, this._beginPoint);
						PointD ptEnd = this.ConvertToSpecifiedUnit(srcParts.Unit, e.Location);
						//単一矩形フレーム以外で移動できなくする(仕様)
						bool equalRatio = false;
						// A straight line's end point moves relative to the line's other end; with
						// Shift, GetAdjustPoint keeps it horizontal or vertical from that end, and
						// equalRatio records that Shift is held.
						if(this._handle.Type == HandleTypes.LinePoint)
						{
							PointBase basePoints = srcParts as PointBase;
							ptBegin = basePoints.Points[_pointsIndex];
							PointD targetPoint = basePoints.Points[(_pointsIndex == 0) ? 1 : 0];
							ptEnd = GetAdjustPoint(targetPoint, ptEnd);
							equalRatio = (System.Windows.Forms.Control.ModifierKeys == Keys.Shift);
						}
						// Without that Shift constraint, a point handle takes the point's render
						// position as its start and the pointer snapped by Manager.SnapPoint as
						// its end, so the moved point lands on the snapped position. Radius and
						// arc handles skip this.
						if (this._handle.Type != HandleTypes.Radius && this._handle.Type != HandleTypes.ArcPoint && !equalRatio && _pointsIndex >= 0)
						{
							PointBase basePoints = this._srcPartsList[num] as PointBase;
							PointD switchPoint = basePoints.Points[_pointsIndex];
							Matrix mtx = basePoints.RenderMatrix;
							ptBegin = mtx.Transform(switchPoint);
							PointF velocityMovePoint = e.Location;
							Manager.SnapPoint(ref velocityMovePoint);
							ptEnd = this.ConvertToSpecifiedUnit(srcParts.Unit, velocityMovePoint);
						}
						SizeD pointOffset = PointD.Subtract(ptEnd, ptBegin);

						Matrix matrix = srcParts.RenderMatrix;
						matrix.Invert();
						// The difference is taken in the part's own frame through the inverse
						// render matrix, so it can be added to the stored points.
						pointOffset = PointD.Subtract(matrix.Transform(ptEnd), matrix.Transform(ptBegin));
						switch (this._handle.Type)
						{
							case HandleTypes.LinePoint:
							case HandleTypes.PolylinePoint:
							case HandleTypes.BezierAnchor:
							case HandleTypes.BezierControl1:
							case HandleTypes.BezierControl2:
								{
									if (_pointsIndex < 0)
									{
										break;
									}
									PointBase pb1 = srcParts as PointBase;
									PointBase pb2 = dstParts as PointBase;
									if (null == pb1 || null == pb2)
									{
										break;
									}
									//ここのサイズ変更を行うところが、部品ごとに微妙な値のずれが発生する原因
									PointD target = PointD.Add(pb1.Points[_pointsIndex], pointOffset);
									Matrix mtx = pb1.RenderMatrix;
									// The moved point is transformed back to render space and
									// stored in the clone. For a closed shape, moving point 0 also
									// moves the last point, which repeats it.
									target = mtx.Transform(target);
									pb2.Points[_pointsIndex] = target;
									if (_pointsIndex == 0 && pb1.Closed)
									{
										pb2.Points[pb2.Points.LastIndex] = target;
									}
								}
								break;

							case HandleTypes.Radius:
								{
									EvvoDex.Core.Parts.Figures.Rectangle rect1 = srcParts as EvvoDex.Core.Parts.Figures.Rectangle;
									EvvoDex.Core.Parts.Figures.Rectangle rect2 = dstParts as EvvoDex.Core.Parts.Figures.Rectangle;
									if (null == rect1 || null == rect2)
									{
										break;
									}
									// Without Shift each radius component grows by the drag on its
									// own axis. With Shift both become the smaller component,
									// capped at half the source's shorter side. Example: radius
									// (4,6) dragged by (2,1) gives (6,7), so 6; bounds of 10 by 30
									// cap it at 5, giving (5,5).
									SizeD rectangleSize = new SizeD(rect1.RadiusSize.Width, rect1.RadiusSize.Height);

									//sizeOffsetを半径へ加算したときに、もっとも値が short なものに制限する
									if(Control.ModifierKeys != Keys.Shift)
									{
										rect2.RadiusSize = SizeD.Add(rectangleSize, pointOffset);
									}
									else	//フレームの最小辺に制限して比率を維持する
									{
										rectangleSize = SizeD.Add(rectangleSize, pointOffset);
										//幅・高さから値が short なものを拾う
										double shortside = Math.Min(rectangleSize.Width, rectangleSize.Height);
										//元のパーツ（srcParts）の縦と横の短い方
										double maxSz = Math.Min(srcParts.Bounds.Width, srcParts.Bounds.Height);
										//最小値から中心値の間のどこまでに納めるか制御
										double retSize = Math.Min(shortside, (maxSz / 2.0));
										rect2.RadiusSize = new SizeD(retSize, retSize);
									}
								}
								break;

							case HandleTypes.ArcPoint:
								{
									EvvoDex.Core.Parts.Figures.Arc arc1 = srcParts as EvvoDex.Core.Parts.Figures.Arc;
									EvvoDex.Core.Parts.Figures.Arc arc2 = dstParts as EvvoDex.Core.Parts.Figures.Arc;
									if (null == arc1 || null == arc2)
									{
										break;
									}
									// The arc end whose render position lies inside the grabbed
									// handle moves by the drag; the start point is checked first.
									Matrix m = arc1.RenderMatrix;
									PointD startPoint = arc1.StartPoint;
									PointD endPoint = arc1.EndPoint;
									if (_handle.Bounds.Contains(m.Transform(startPoint)))
									{
										arc2.StartPoint = PointD.Add(startPoint, pointOffset);
									}
									else if (_handle.Bounds.Contains(m.Transform(endPoint)))
									{
										arc2.EndPoint = PointD.Add(endPoint, pointOffset);
									}
								}
								break;

							default:
								break;
						}
					}
					break;
				case ToolAction.LineMove:
					if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
					{
						break;
					}
					Manager.TrackMouseMove(e.Location);
					RectangleF r5 = Manager.GetClientRect(1);
					if (r5.X > e.Location.X || e.Location.X > r5.X + r5.Width
						|| r5.Y > e.Location.Y || e.Location.Y > r5.Y + r5.Height)
					{
						ViewControl.Cursor = ToolCursors.No;
					}
					else
					{
						// The split cursor follows the line's direction as drawn; other
						// combinations keep the current cursor.
						PartsBase basePart = _srcPartsList[0];
						if (_lineType == 1)
						{
							if (basePart.RotationAngle == 0 || basePart.RotationAngle == 180)
							{
								ViewControl.Cursor = ToolCursors.MoveH;
							}
						}
						else if (_lineType == 2)
						{
							if (basePart.RotationAngle == 90 || basePart.RotationAngle == 270)
							{
								ViewControl.Cursor = ToolCursors.MoveH;
							}
						}
					}
					if (_dstPartsList.Count == 0)
					{
						try
						{
							_dstPartsList.CloneCopy(_srcPartsList);
						}
						catch
						{
							Cancel();
							MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
							break;
						}
						Manager.UpdateToolPartsList(this, _dstPartsList);
					}
					// The drag offset is applied to a fresh clone of the source table. Only the
					// affected line list, horizontal for kind 2 and vertical otherwise, is copied
					// into the preview table, so each move starts from the original line
					// positions.
					double x1 = _beginPoint.X;
					double y1 = _beginPoint.Y;
					PointD startPointPL = new PointD(x1, y1);
					PointD ptl = new PointD(e.Location.X, e.Location.Y);
					SizeD offsetPL = PointD.Subtract(ptl, startPointPL);
					SizeF offsetPointPL = new SizeF((float)offsetPL.Width, (float)offsetPL.Height);

					//アドホックによる表罫線処理：オブジェクト移動

					PartsBase sbase = _srcPartsList[0];
					PartsBase dbase = _dstPartsList[0];
					SizeD sizeDoffset = ConvertToSpecifiedUnit(sbase.Unit, offsetPointPL);
					TableAtl sarget = (TableAtl)sbase.Clone();
					sarget.MoveLine(this._lineType, this._lineIndex, sizeDoffset);
					TableAtl tarbase = (TableAtl)dbase;
					if (_lineType == 2)
					{
						tarbase.HorzLineInfos = sarget.HorzLineInfos;
					}
					else
					{
						tarbase.VertLineInfos = sarget.VertLineInfos;
					}
					sarget.Dispose();
					break;
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
				case ToolAction.GuideImport:
				case ToolAction.GuideMove:
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// マウスボタン解放
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">マウスイベントクラス</param>
		public override void MouseUp(object sender, MousePointFEventArgs e)
		{
			PartsCollection PartsList = Manager.PartsList;
			//マウス移動中
			switch (_toolAction)
			{
				case ToolAction.Move:
					// Only a left-button release finishes a move, except after a right-button
					// press, where any release does.
					if (e.Button != MouseButtons.Left && !rightClick) break;
					// A release with the No cursor, outside the client area, applies nothing, so
					// the parts stay where they were.
					if (this.ViewControl.Cursor != ToolCursors.No)
					{
						if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
						{
							// Ctrl at release duplicates instead of moving. Each editable source
							// is deselected, and a clone of its preview, placed at the recorded
							// frame position in frame-only mode, is added with regroup id 0. Clone
							// failures are gathered into a single message.
							bool copyMove = System.Windows.Forms.Control.ModifierKeys == Keys.Control;
							if (copyMove)
							{
								PartsList.BeginUpdateCollection();
								PartsList.BeginUpdatePartsSelected();
							}
							else
							{
								PartsList.BeginUpdateParts();
							}
							bool errorFlag = false;
							for (int num = 0; num < _srcPartsList.Count; num++)
							{
								PartsBase srcParts = _srcPartsList[num];
								PartsBase dstParts = _dstPartsList[num];
								if (copyMove)
								{
									if (Editables.Editable == srcParts.Editables)
									{
										srcParts.Selected = false;
										PartsBase newParts = null;
										try
										{
											newParts = dstParts.Clone();
											if (UserSettings.Current.ViewFrameOnly)
											{
												newParts.Location = _dstPartsBounds[num].Location;
												newParts.Temporary = false;
											}
											newParts.ReGroupID = 0;
											Manager.AddParts(this, newParts);
										}
										catch
										{
											errorFlag = true;
											if (newParts != null)
											{
												newParts.Dispose();
											}
										}
									}
								}
								else
								{
									// A plain move writes the preview location back to each
									// editable source. In frame-only mode the location recorded by
									// MouseMove is used, because the clone itself was not moved.
									if (Editables.Editable != srcParts.Editables)
									{
										continue;
									}
									if (!UserSettings.Current.ViewFrameOnly)
									{
										srcParts.Location = dstParts.Location;
									}
									else
									{
										if (this._dstPartsBounds.Count > 0)
										{
											srcParts.Location = _dstPartsBounds[num].Location;
										}
										else
										{
											srcParts.Location = dstParts.Location;
										}
									}
								}
							}
							if (errorFlag)
							{
								MessageBox.Show("メモリ不足のため、複製できないオブジェクトがありました。", Application.ProductName,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							if (copyMove && this.ViewControl.Cursor != ToolCursors.No)
							{
								PartsList.EndUpdatePartsSelected();
								PartsList.EndUpdateCollection(false);
							}
							else
							{
								PartsList.EndUpdateParts(false);
							}
						}
						else if (!rightClick && !this._soonSelected && this._srcPartsList.Count == 1 && this._dstPartsList.Count == 0)
						{
							// A single click without a drag on one selected table selects the cell
							// under the point, mapped into the table's unrotated frame.
							PartsBase parts = this._srcPartsList[0];
							if (e.Clicks == 1 && IsContains(parts, e.Location))
							{
								if (parts is TableAtl)
								{
									PointD clickPoint = ConvertToSpecifiedUnit(parts.Unit, e.Location);
									Matrix m = parts.RenderMatrix;
									m.Invert();
									(parts as TableAtl).SelectCell(m.Transform(clickPoint), 0.0);
								}
							}
						}
					}
					// Every finished gesture ends in Cancel, which disposes the clones and returns
					// to None; rightClick is cleared afterwards.
					_soonSelected = false;
					Cancel();
					rightClick = false;
					break;
				case ToolAction.Rotate:
					if (e.Button != MouseButtons.Left && !rightClick) break;
					// Copies the snapped preview angle back to each source.
					if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
					{
						PartsList.BeginUpdateParts();
						for (int num = 0; num < _srcPartsList.Count; num++)
						{
							PartsBase srcParts = _srcPartsList[num];
							PartsBase dstParts = _dstPartsList[num];
							srcParts.RotationAngle = dstParts.RotationAngle;
						}
						PartsList.EndUpdateParts(false);
					}
					Cancel();
					rightClick = false;
					break;
				case ToolAction.Resize:
					if (e.Button != MouseButtons.Left && !rightClick) break;
					// TypeAlign and TableAtl sources take their final state from the clone through
					// Resized. Other parts copy the clone's bounds, or the recorded frame bounds
					// in frame-only mode unless the cursor ended as No.
					if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
					{
						PartsList.BeginUpdateParts();
						for (int num = 0; num < _srcPartsList.Count; num++)
						{
							PartsBase srcParts = _srcPartsList[num];
							PartsBase dstParts = _dstPartsList[num];
							if (srcParts is EvvoDex.Core.Parts.Text.TypeAlign)
							{
								EvvoDex.Core.Parts.Text.TypeAlign tmpParts = (EvvoDex.Core.Parts.Text.TypeAlign)srcParts;
								EvvoDex.Core.Parts.Text.TypeAlign toParts = (EvvoDex.Core.Parts.Text.TypeAlign)dstParts;
								tmpParts.Resized(toParts);
							}
							else if (srcParts is TableAtl)
							{
								TableAtl tmpParts = (TableAtl)srcParts;
								TableAtl toParts = (TableAtl)dstParts;
								tmpParts.Resized(toParts);
							}
							else if (!UserSettings.Current.ViewFrameOnly)
							{
								srcParts.Bounds = dstParts.Bounds;
							}
							else
							{
								if (_dstPartsBounds.Count > 0
								&& this.ViewControl.Cursor != ToolCursors.No)
								{
									srcParts.Bounds = (RectD)_dstPartsBounds[num];
								}
								else
								{
									srcParts.Bounds = dstParts.Bounds;
								}
							}
						}
						PartsList.EndUpdateParts(false);
					}
					Cancel();
					rightClick = false;
					break;
				case ToolAction.MovePoints:
					if (e.Button != MouseButtons.Left && !rightClick) break;
					// Copies the moved point, radius or arc end from the clone to the source,
					// skipped when the release happens with the No cursor.
					if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
					{
						PartsList.BeginUpdateParts();
						for (int num = 0; num < _srcPartsList.Count; num++)
						{
							PartsBase srcParts = _srcPartsList[num];
							PartsBase dstParts = _dstPartsList[num];
							if (ViewControl.Cursor != ToolCursors.No)
							{
								switch (_handle.Type)
								{
									case HandleTypes.LinePoint:
									case HandleTypes.PolylinePoint:
									case HandleTypes.BezierAnchor:
									case HandleTypes.BezierControl1:
									case HandleTypes.BezierControl2:
										{
											PointBase pb1 = srcParts as PointBase;
											PointBase pb2 = dstParts as PointBase;
											if (null == pb1 || null == pb2)
											{
												break;
											}
											// The point is copied between two ResetMatrix calls
											// inside one BeginUpdate and EndUpdate pair; for a
											// closed shape moved at point 0, the last point is
											// copied as well.
											pb1.BeginUpdate();
											pb1.ResetMatrix();
											pb1.Points[_pointsIndex] = pb2.Points[_pointsIndex];
											if (_pointsIndex == 0 && pb1.Closed)
											{
												pb1.Points[pb1.Points.LastIndex] = pb2.Points[pb2.Points.LastIndex];
											}
											pb1.ResetMatrix();
											pb1.EndUpdate(false);
										}
										break;
									case HandleTypes.Radius:
										{
											EvvoDex.Core.Parts.Figures.Rectangle rect1 = srcParts as EvvoDex.Core.Parts.Figures.Rectangle;
											EvvoDex.Core.Parts.Figures.Rectangle rect2 = dstParts as EvvoDex.Core.Parts.Figures.Rectangle;
											if (null == rect1 || null == rect2)
											{
												break;
											}
											rect1.RadiusSize = rect2.RadiusSize;
										}
										break;

									case HandleTypes.ArcPoint:
										{
											EvvoDex.Core.Parts.Figures.Arc arc1 = srcParts as EvvoDex.Core.Parts.Figures.Arc;
											EvvoDex.Core.Parts.Figures.Arc arc2 = dstParts as EvvoDex.Core.Parts.Figures.Arc;
											if (null == arc1 || null == arc2)
											{
												break;
											}
											// Whichever arc end differs between clone and source
											// decides which angle is copied; a drag moves only one
											// end.
											if (arc2.StartPoint != arc1.StartPoint)
											{
												arc1.StartAngle = arc2.StartAngle;
											}
											else if (arc2.EndPoint != arc1.EndPoint)
											{
												arc1.EndAngle = arc2.EndAngle;
											}
										}
										break;

									default:
										break;
								}
							}
						}
						PartsList.EndUpdateParts(false);
					}
					Cancel();
					rightClick = false;
					break;
				case ToolAction.LineMove:
					if (e.Button != MouseButtons.Left && !rightClick) break;
					// UpdateLinePosition writes the preview table's line into the source for the
					// recorded line kind and index.
					if (this.ViewControl.Cursor != ToolCursors.No)
					{
						if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
						{
							PartsList.BeginUpdateParts();
							PartsBase sbase = _srcPartsList[0];
							PartsBase dbase = _dstPartsList[0];
							(sbase as TableAtl).UpdateLinePosition(dbase, _lineType, _lineIndex);
							PartsList.EndUpdateParts(false);
						}
					}
					Cancel();
					rightClick = false;
					break;
				// Idle and drag-and-drop states only clear the right-click flag here; their work
				// is done in DragDrop and QueryContinueDrag.
				case ToolAction.None:
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
				case ToolAction.GuideImport:
				case ToolAction.GuideMove:
					rightClick = false;
					break;
				default:
					throw new NotSupportedException();
			}
		}
		/// <summary>
		/// size から bounds の比率を保った可能な限り大きなサイズを返す
		/// ただし、元の幅や高さが0の場合はそれを維持する
		/// </summary>
		/// <param name="isEqualRatio">比率を維持するかどうか</param>
		/// <param name="bounds">元の矩形</param>
		/// <param name="size">現在のサイズ</param>
		/// <returns>比率を維持する場合は、bounds の縦横比を保って size に内接するサイズを返し、
		/// そうでなければ size をそのまま返す。
		/// bounds の幅・高さが共に 0 の場合は、size の小さい方の辺で正方形にする。</returns>
		private SizeD GetEqualRatioSize(bool isEqualRatio, RectD bounds, SizeD size)
		{
			// Scales the original bounds by the smaller of the two size ratios, so the result fits
			// inside size with the original proportions. Example: bounds of 40 by 20 and a size of
			// 60 by 50 give ratios 1.5 and 2.5, so the result is 60 by 30.
			SizeD result = size;
			if (!isEqualRatio)
			{
				return result;
			}
			//幅・高さが共に0でない場合
			if (bounds.Width != 0 && bounds.Height != 0)
			{
				//比を出します
				double yHRatio = size.Width / bounds.Width;
				double yWRatio = size.Height / bounds.Height;
				double ret = ((yHRatio <= yWRatio) ? yHRatio : yWRatio);
				result = new SizeD(
					bounds.Width * ret, bounds.Height * ret
				);
			}
			//Boundsの Width,Heightが0
			else if (bounds.Width == 0 && bounds.Height == 0)
			{
				// When both sides are zero, the result is a square on the smaller side of size.
				// When only one side is zero, that side stays zero and the other comes from size
				// unchanged.
				double ret
					= (size.Width <= size.Height) ?
						size.Width : size.Height;
				result = new SizeD(ret, ret);
			}
			//Boundsの幅が無いとき
			else if (bounds.Width == 0)
			{
				result.Width = 0;
			}
			//Boundsの高さが無いとき
			else
			{
				result.Height = 0;
			}
			return result;
		}
		/// <summary>
		/// 部品を指定されたハンドルでリサイズ
		/// </summary>
		/// <param name="srcParts">リサイズされる前の部品</param>
		/// <param name="srcHType">選択されているハンドル</param>
		/// <param name="isEqualRatio">Shift が押されている</param>
		/// <param name="offset">移動位置</param>
		/// <param name="tmpParts">リサイズされた部品</param>
		/// <returns>実際に適用される<see cref="HandleTypes">リサイズハンドルの種類</see></returns>
		private HandleTypes ResizeParts(PartsBase srcParts,
			HandleTypes srcHType, bool isEqualRatio, SizeD offset, ref PartsBase tmpParts
		)
		{
			// Computes new bounds in the part's own frame for one handle, switching to the
			// opposite handle when the drag crosses the far edge. It then shifts the part so that
			// the point opposite the handle keeps its render position: dstSideOpposite is that
			// point on the source after its render matrix, dstSideActual the matching point on the
			// resized part, and their difference is added to Location.
			HandleTypes fixedHandle = srcHType;

			// Image frames with a fixed image and a fit mode always keep their aspect ratio.
			if (CheckImagFrameMode(srcParts))
			{
				isEqualRatio = true;
			}
			PointD dstSideOpposite, dstSideActual;

			//前の座標情報を所持
			RectD originalPartsBounds = srcParts.Bounds;
			PointD position = originalPartsBounds.Location;
			SizeD size = originalPartsBounds.Size;
			//反転を考慮して、
			Matrix matrix;
			switch (srcHType)
			{
				// Example: bounds from x=10 to 50 (width 40) with the left handle dragged by +60
				// give position.X 70, past the right edge at 50. The box becomes x 50 to 70 with
				// width 20, and BoundsRight is reported.
				case HandleTypes.BoundsLeft:
					//position.X は更新されるので注意
					position.X += offset.Width;
					//右サイド越え存在？
					if (position.X > originalPartsBounds.Right)
					{
						size.Width = position.X - originalPartsBounds.Right;
						position.X = originalPartsBounds.Right;
						fixedHandle = HandleTypes.BoundsRight;
					}
					else
					{
						size.Width -= offset.Width;
					}
					// Only the upper limit is applied; PartsSizeCheck never raises a size.
					PartsSizeCheck(0, ref size);
					tmpParts.Bounds = new RectD(position, size);
					matrix = srcParts.RenderMatrix;
					dstSideOpposite = matrix.Transform(srcParts.Bounds.TopRight);
					// After crossing, the new left side sits where the source's right edge was, so
					// TopLeft is compared instead of TopRight.
					if (position.X == originalPartsBounds.Right)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopLeft);
					}
					else
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopRight);
					}
					tmpParts.Location += PointD.Subtract(dstSideOpposite, dstSideActual);
					break;

				case HandleTypes.BoundsTop:
					position.Y += offset.Height;
					if (position.Y > originalPartsBounds.Bottom)
					{
						size.Height = position.Y - originalPartsBounds.Bottom;
						position.Y = originalPartsBounds.Bottom;
						fixedHandle = HandleTypes.BoundsBottom;
					}else{
						size.Height -= offset.Height;
					}
					PartsSizeCheck(1, ref size);
					tmpParts.Bounds = new RectD(position, size);
					matrix = srcParts.RenderMatrix;
					dstSideOpposite = matrix.Transform(srcParts.Bounds.BottomRight);
					if (position.Y == originalPartsBounds.Bottom)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopRight);
					}
					else
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomRight);
					}
					tmpParts.Location += PointD.Subtract(dstSideOpposite, dstSideActual);
					break;

				// A negative width means the right edge passed the left one: the box is moved left
				// by that amount and the width made positive. Example: width 40 at x=10 dragged by
				// -60 gives -20, so x becomes -10 with width 20, and BoundsLeft is reported.
				case HandleTypes.BoundsRight:
					size.Width += offset.Width;
					if (size.Width < 0)
					{
						position.X += size.Width;
						size.Width = Math.Abs(size.Width);
						fixedHandle = HandleTypes.BoundsLeft;
					}
					PartsSizeCheck(0, ref size);
					tmpParts.Bounds = new RectD(position, size);
					matrix = srcParts.RenderMatrix;
					dstSideOpposite = matrix.Transform(srcParts.Bounds.BottomLeft);
					if (position.X < originalPartsBounds.Left)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomRight);
					}
					else
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomLeft);
					}
					tmpParts.Location += PointD.Subtract(dstSideOpposite, dstSideActual);
					break;

				case HandleTypes.BoundsBottom:
					size.Height += offset.Height;
					if (size.Height < 0)
					{
						position.Y += size.Height;
						size.Height = Math.Abs(size.Height);
						fixedHandle = HandleTypes.BoundsTop;
					}
					PartsSizeCheck(1, ref size);
					tmpParts.Bounds = new RectD(position, size);
					matrix = srcParts.RenderMatrix;
					dstSideOpposite = matrix.Transform(srcParts.Bounds.TopLeft);
					if (position.Y < originalPartsBounds.Top)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomLeft);
					}
					else
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopLeft);
					}
					tmpParts.Location += PointD.Subtract(dstSideOpposite, dstSideActual);
					break;

				// Corner handles combine the two edge rules, and the reported handle changes for
				// each crossed axis. The aspect ratio is applied after clamping, so it is fitted
				// inside the clamped size.
				case HandleTypes.BoundsTopLeft:
					position.X += offset.Width;
					if (position.X > originalPartsBounds.Right)
					{
						size.Width = position.X - originalPartsBounds.Right;
						position.X = originalPartsBounds.Right;
						fixedHandle = HandleTypes.BoundsTopRight;
					}else{
						size.Width -= offset.Width;
					}
					position.Y += offset.Height;
					if (position.Y > originalPartsBounds.Bottom)
					{
						size.Height = position.Y - originalPartsBounds.Bottom;
						position.Y = originalPartsBounds.Bottom;
						if (fixedHandle == HandleTypes.BoundsTopLeft)
						{
							fixedHandle = HandleTypes.BoundsBottomLeft;
						}
						else
						{
							fixedHandle = HandleTypes.BoundsBottomRight;
						}
					}else{
						size.Height -= offset.Height;
					}
					PartsSizeCheck(2, ref size);
					size = GetEqualRatioSize(isEqualRatio, originalPartsBounds, size);
					tmpParts.Bounds = new RectD(position, size);
					matrix = srcParts.RenderMatrix;
					dstSideOpposite = matrix.Transform(srcParts.Bounds.BottomRight);
					// The anchor is the source's bottom-right; which corner of the new box
					// corresponds to it depends on which axes crossed over.
					if (position.X == originalPartsBounds.Right && position.Y == originalPartsBounds.Bottom)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopLeft);
					}
					else if (position.X == originalPartsBounds.Right)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomLeft);
					}
					else if (position.Y == originalPartsBounds.Bottom)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopRight);
					}
					else
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomRight);
					}
					tmpParts.Location += PointD.Subtract(dstSideOpposite, dstSideActual);
					break;

				case HandleTypes.BoundsTopRight:
					position.Y += offset.Height;
					if (position.Y > originalPartsBounds.Bottom)
					{
						size.Height = position.Y - originalPartsBounds.Bottom;
						position.Y = originalPartsBounds.Bottom;
						fixedHandle = HandleTypes.BoundsBottomRight;
					}else{
						size.Height -= offset.Height;
					}
					size.Width += offset.Width;
					if (size.Width < 0)
					{
						position.X += size.Width;
						size.Width= Math.Abs(size.Width);
						if (fixedHandle == HandleTypes.BoundsTopRight)
						{
							fixedHandle = HandleTypes.BoundsTopLeft;
						}
						else
						{
							fixedHandle = HandleTypes.BoundsBottomLeft;
						}
					}
					PartsSizeCheck(2, ref size);
					size = GetEqualRatioSize(isEqualRatio, originalPartsBounds, size);
					tmpParts.Bounds = new RectD(position, size);
					matrix = srcParts.RenderMatrix;
					dstSideOpposite = matrix.Transform(srcParts.Bounds.BottomLeft);
					if (position.X < originalPartsBounds.Left && position.Y == originalPartsBounds.Bottom)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopRight);
					}
					else if (position.X < originalPartsBounds.Left)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomRight);
					}
					else if (position.Y == originalPartsBounds.Bottom)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopLeft);
					}
					else
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomLeft);
					}
					tmpParts.Location += PointD.Subtract(dstSideOpposite, dstSideActual);
					break;

				case HandleTypes.BoundsBottomLeft:
					position.X += offset.Width;
					if (position.X > originalPartsBounds.Right)
					{
						size.Width = position.X - originalPartsBounds.Right;
						position.X = originalPartsBounds.Right;
						fixedHandle = HandleTypes.BoundsBottomRight;
					}else{
						size.Width -= offset.Width;
					}
					size.Height += offset.Height;
					if (size.Height < 0)
					{
						position.Y += size.Height;
						size.Height = Math.Abs(size.Height);
						if (fixedHandle == HandleTypes.BoundsBottomLeft)
						{
							fixedHandle = HandleTypes.BoundsTopLeft;
						}
						else
						{
							fixedHandle = HandleTypes.BoundsTopRight;
						}
					}
					PartsSizeCheck(2, ref size);
					size = GetEqualRatioSize(isEqualRatio, originalPartsBounds, size);
					tmpParts.Bounds = new RectD(position, size);
					matrix = srcParts.RenderMatrix;
					dstSideOpposite = matrix.Transform(srcParts.Bounds.TopRight);
					if (position.X == originalPartsBounds.Right && position.Y < originalPartsBounds.Top)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomLeft);
					}
					else if (position.X == originalPartsBounds.Right)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopLeft);
					}
					else if (position.Y < originalPartsBounds.Top)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomRight);
					}
					else
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopRight);
					}
					tmpParts.Location += PointD.Subtract(dstSideOpposite, dstSideActual);
					break;

				case HandleTypes.BoundsBottomRight:
					size.Width += offset.Width;
					if (size.Width < 0)
					{
						position.X += size.Width;
						size.Width = Math.Abs(size.Width);
						fixedHandle = HandleTypes.BoundsBottomLeft;
					}
					size.Height += offset.Height;
					if (size.Height < 0)
					{
						position.Y += size.Height;
						size.Height = Math.Abs(size.Height);
						if (fixedHandle == HandleTypes.BoundsBottomRight)
						{
							fixedHandle = HandleTypes.BoundsTopRight;
						}
						else
						{
							fixedHandle = HandleTypes.BoundsTopLeft;
						}
					}
					PartsSizeCheck(2, ref size);
					size = GetEqualRatioSize(isEqualRatio, originalPartsBounds, size);
					tmpParts.Bounds = new RectD(position, size);
					matrix = srcParts.RenderMatrix;
					dstSideOpposite = matrix.Transform(srcParts.Bounds.TopLeft);
					if (position.X < originalPartsBounds.Left && position.Y < originalPartsBounds.Top)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomRight);
					}
					else if (position.X < originalPartsBounds.Left)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopRight);
					}
					else if (position.Y < originalPartsBounds.Top)
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.BottomLeft);
					}
					else
					{
						matrix = tmpParts.RenderMatrix;
						dstSideActual = matrix.Transform(tmpParts.Bounds.TopLeft);
					}
					tmpParts.Location += PointD.Subtract(dstSideOpposite, dstSideActual);
					break;
			}
			return fixedHandle;
		}
		/// <summary>
		/// 部品サイズリミット
		/// </summary>
		/// <param name="mode">モード（０：幅、１：高さ、２：幅＆高さ）</param>
		/// <param name="size">固定サイズオブジェクト</param>
		private void PartsSizeCheck(int mode, ref SizeD size)
		{
			// Clamps only upward: mode 0 the width, 1 the height, any other value both. Zero or
			// negative sizes pass through unchanged.
			if (mode == 0)
			{
				if (size.Width > _partsSizeMax.Width)
				{
					size.Width = this._partsSizeMax.Width;
				}
			}
			else if (mode == 1)
			{
				if (size.Height > _partsSizeMax.Height)
				{
					size.Height = _partsSizeMax.Height;
				}
			}
			else
			{
				if (size.Width > _partsSizeMax.Width)
				{
					size.Width = _partsSizeMax.Width;
				}
				if (size.Height > _partsSizeMax.Height)
				{
					size.Height = _partsSizeMax.Height;
				}
			}
		}
		/// <summary>
		/// 論理選択ハンドルから、物理選択ハンドルを返す
		/// 論理選択ハンドル：部品矩形の左上基準で左右上下に拡大させるもの
		/// 部品の回転・反転に応じて変換されたハンドルが返る
		/// </summary>
		/// <param name="parts">部品</param>
		/// <param name="logicalHandle">論理選択ハンドル</param>
		/// <returns>物理選択ハンドル</returns>
		private HandleTypes GetPhysicalHandle(PartsBase parts, int logicalHandle)
		{
			// The array from Handle.GetTransformedHandlePosition is indexed by the logical handle
			// number, so an index outside it throws.
			HandleTypes[] trHandlePosition = Handle.GetTransformedHandlePosition(parts);
			return trHandlePosition[logicalHandle];
		}
		#endregion
		#region 画像フレーム判定
		/// <summary>
		/// DataFrame の DataType が Fix（固定文字列）で、
		/// Source.Width≠0,Source.Height≠0, FitFrame≠off
		/// のすべてを満たす状態のとき true
		/// </summary>
		/// <param name="parts"></param>
		/// <returns></returns>
		private bool CheckImagFrameMode(PartsBase parts)
		{
			// Only a DataFrame directly holding a FieldImage is checked; the members of groups are
			// not examined.
			bool ret = false;
			if (parts is DataFrame)
			{
				DataFrame frm = parts as DataFrame;

				if (frm.InternalParts is FieldImage)
				{
					FieldImage fld = frm.InternalParts as FieldImage;

					if (fld.DataType == DataTypes.Fix
						&& fld.Source.Width != 0 && fld.Source.Height != 0
						&& (int)fld.FitFrame != (int)FitFrameMode.off)
					{
						ret = true;
					}
				}
			}
			return ret;
		}
		#endregion
		#region 補助処理
		/// <summary>
		/// Draws the recorded preview frames once more and drops the clones. With recorded render
		/// boxes each one is redrawn; with only plain bounds, each rotated part's box is rotated
		/// about its center and its bounding box drawn instead. The clones are then disposed and
		/// the list cleared, so a later ResetTool finds nothing left to dispose.
		/// </summary>
		public void DrawMovingPartsFrame()
		{
			if (this._dstPartsRenderBounds.Count == 0)
			{
				if (this._dstPartsBounds.Count > 0)
				{
					for (int num = 0; num < this._dstPartsList.Count; num++)
					{
						RectD old = _dstPartsBounds[num];
						PartsBase part = this._dstPartsList[num];
						if (part.RotationAngle != 0)
						{
							old = MathLib.GetBounds(MathLib.RotateRect(old, old.Center, part.RotationAngle));
						}
						Manager.DrawReversibleFrame(old);
					}
				}
			}
			else
			{
				for (int num = 0; num < this._dstPartsList.Count; num++)
				{
					RectD old = _dstPartsRenderBounds[num];
					Manager.DrawReversibleFrame(old);
				}
			}
			foreach (PartsBase part in _dstPartsList)
			{
				part.Dispose();
			}
			_dstPartsList.Clear();
		}
		/// <summary>
		/// Shift押下時は、基準点から水平または垂直方向にのみ移動させる。
		/// </summary>
		/// <param name="basePoint"></param>
		/// <param name="point"></param>
		protected PointD GetAdjustPoint(PointD basePoint, PointD point)
		{
			// With Shift, the shorter side of the box between the two points collapses, so the
			// result lies on a horizontal or vertical line through basePoint. Example: base (0,0)
			// and point (10,3) give (10,0), while point (2,8) gives (0,8). Without Shift the point
			// is returned unchanged.
			PointD result = point;
			RectD r = new RectD(basePoint, point);
			if (Control.ModifierKeys == Keys.Shift)
			{
				if (r.Width < r.Height)
				{
					result.X = basePoint.X;
				}
				else
				{
					result.Y = basePoint.Y;
				}
			}
			return result;
		}
		#endregion
	}
}
