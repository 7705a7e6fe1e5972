/*
 * Connects a page view control to a set of editing tools and keeps the view and the tools in step.
 * The ViewHost setter wires handlers onto the view control, the current page and the current
 * layout's parts list. Mouse, keyboard and drag input from the view is converted from pixels to
 * output units and forwarded only to the active ToolBase that SetTool picked. Tools call back
 * through guards that compare themselves with the active tool, to add parts, update in-progress
 * parts, move guides or end themselves. The manager also keeps selection handles, guide bars, grid
 * and guide snapping, undo and redo through ViewHost, sheet versus label display, and the enable
 * checks and actions a menu reads. ViewHost must be assigned before most other members are used,
 * because Page, CurLayout, PartsList and ViewControl all read through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Resources;
using System.Diagnostics;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Controls;
using EvvoDex.Core.Parts.Tables;
using System.Data;

namespace EvvoDex.Template.Tools
{
	public class ToolManager
	{
		/// <summary>
		/// Copied into the handle collection's PluralSelect on every label-mode paint, just before
		/// the handles are drawn.
		/// </summary>
		private bool pulural;
		/// <summary>
		/// Set by guide add, remove and clear; nothing in this class resets it to false, so
		/// clearing it is left to whoever writes IsModified.
		/// </summary>
		private bool isModified;					//データ更新フラグ
		private ViewHost _viewHost;
		/// <summary>
		/// True only while DoEditUndo or DoEditRedo swaps in a restored page. Page_Changing and
		/// Page_Changed test it so the swap neither records a new undo step nor clears the redo
		/// history.
		/// </summary>
		public bool doEditUndoRedo = false;			//EditUndo/EditRedo中フラグ☆
		private FrameDataGridView _gridView;
		public bool bGCIFlag = false;
		/// <summary>
		/// Current data record index. The GridCurrentIndex setter uses it to reload field names and
		/// values for rendering.
		/// </summary>
		private int gridCurrentIndex;
		private bool fromMainAction;
		private bool _isSheet;
		/// <summary>
		/// Defaults to true. Its setter also raises EditStateChanged so listeners re-read edit
		/// state.
		/// </summary>
		private bool _isSelectContain = true;
		private int _selectionLabelPos;
		/// <summary>
		/// One list object is reused. Each read of PrintReqList clears and refills it, so a
		/// reference kept from an earlier read changes on the next read.
		/// </summary>
		private List<bool> _printReqList = new List<bool>();
		private PrintOption _printOption = new PrintOption();
		private ToolEvent _toolEvent;
		/// <summary>
		/// The single tool that receives forwarded input. It stays null until the first SetTool
		/// call, which the ViewHost setter makes once a host is assigned.
		/// </summary>
		private ToolBase _tool;
		/// <summary>
		/// Each tool instance is created once in the constructor and reused. SetTool only changes
		/// which one is active and re-initializes the import tools.
		/// </summary>
		private readonly Editing _toolEditing;
		private readonly EditingSheet _toolEditingSheet;
		private readonly ImportDrag _toolImportDrag;
		private readonly ImportPolyLine _toolImportPolyLine;
		private readonly ImportFreeLine _toolImportFreeLine;
		private readonly ImportPolyBezier _toolImportPolyBezier;
		private readonly ImportBackGround _toolImportBackGround;
		/// <summary>
		/// Parts an import tool is building that are not yet in the page's parts list.
		/// EditPartsRender draws them over the page, and any change to this list triggers a view
		/// refresh.
		/// </summary>
		private PartsCollection _toolPartsList = new PartsCollection();
		/// <summary>
		/// Rebuilt from the selected parts by UpdateHandles and drawn in label mode.
		/// </summary>
		private HandleCollection _handles = new HandleCollection();
		private GuideBarCollection _guideBars;

		private ArrayList _fieldNames;
		private ArrayList _fieldDatas;

		/// <summary>
		/// Delegates are created once and kept, so every -= removes the exact instance that +=
		/// added when handlers move between pages, layouts and view controls.
		/// </summary>
		private EventHandler page_Changing_EventHandler;
		private EventHandler page_ChangingCancel_EventHandler;
		private EventHandler page_Changed_EventHandler;
		private EventHandler page_SizeChanged_EventHandler;
		private EventHandler page_LayoutTypeChanged_EventHandler;
		private EventHandler page_PaperChanged_EventHandler;
		private EventHandler partsList_PartsSelectedChanged_EventHandler;
		private PaintEventHandler viewControl_Paint_EventHandler;
		private EventHandler viewControl_MouseEnter_EventHandler;
		private EventHandler viewControl_MouseLeave_EventHandler;
		private EventHandler viewControl_MouseCaptureChanged_EventHandler;
		private MouseEventHandler viewControl_MouseDown_EventHandler;
		private MouseEventHandler viewControl_MouseMove_EventHandler;
		private MouseEventHandler viewControl_MouseUp_EventHandler;
		private KeyEventHandler viewControl_KeyDown_EventHandler;
		private KeyEventHandler viewControl_KeyUp_EventHandler;
		private PreviewKeyDownEventHandler viewControl_PreviewKeyDown_EventHandler;
		private DragEventHandler viewControl_DragEnter_EventHandler;
		private EventHandler viewControl_DragLeave_EventHandler;
		private DragEventHandler viewControl_DragOver_EventHandler;
		private DragEventHandler viewControl_DragDrop_EventHandler;
		private QueryContinueDragEventHandler viewControl_QueryContinueDrag_EventHandler;
		private GiveFeedbackEventHandler viewControl_GiveFeedback_EventHandler;
		private EventHandler pageView_ToolMouseWheel_EventHandler;

		/// <summary>
		/// Debounce timer. Page_Changed restarts it, and its tick runs one selection update after
		/// changes stop.
		/// </summary>
		private Timer timer = new Timer();

		/// <summary>
		/// Raised from the GridCurrentIndex setter when the requested record is past the last row,
		/// or for index 0 under the condition checked there.
		/// </summary>
		public event EventHandler RefreshDBField;

		/// <summary>
		/// Builds the tools, caches every handler delegate, and takes the guide bar collection from
		/// the current user settings. No view is attached until ViewHost is set.
		/// </summary>
		public ToolManager()
		{
			_toolEditing = new Editing(this);
			_toolEditingSheet = new EditingSheet(this);
			_toolImportDrag = new ImportDrag(this);
			_toolImportPolyLine = new ImportPolyLine(this);
			_toolImportFreeLine = new ImportFreeLine(this);
			_toolImportPolyBezier = new ImportPolyBezier(this);
			_toolImportBackGround = new ImportBackGround(this);

			page_Changing_EventHandler = new EventHandler(Page_Changing);
			page_ChangingCancel_EventHandler = new EventHandler(Page_ChangingCancel);
			page_Changed_EventHandler = new EventHandler(Page_Changed);
			page_SizeChanged_EventHandler = new EventHandler(Page_SizeChanged);
			page_LayoutTypeChanged_EventHandler = new EventHandler(Page_LayoutTypeChanged);
			page_PaperChanged_EventHandler = new EventHandler(Page_PaperChanged);

			// The tick handler is attached only here. Page_Changed only stops and restarts the
			// timer, so the handler is never added twice.
			timer.Tick += new EventHandler(Page_TimerEventProcessor);

			partsList_PartsSelectedChanged_EventHandler = new EventHandler(PartsList_PartsSelectedChanged);

			viewControl_Paint_EventHandler = new PaintEventHandler(ViewControl_Paint);
			viewControl_MouseEnter_EventHandler = new EventHandler(ViewControl_MouseEnter);
			viewControl_MouseLeave_EventHandler = new EventHandler(ViewControl_MouseLeave);
			viewControl_MouseCaptureChanged_EventHandler = new EventHandler(ViewControl_MouseCaptureChanged);
			viewControl_MouseDown_EventHandler = new MouseEventHandler(ViewControl_MouseDown);
			viewControl_MouseMove_EventHandler = new MouseEventHandler(ViewControl_MouseMove);
			viewControl_MouseUp_EventHandler = new MouseEventHandler(ViewControl_MouseUp);
			viewControl_KeyDown_EventHandler = new KeyEventHandler(ViewControl_KeyDown);
			viewControl_KeyUp_EventHandler = new KeyEventHandler(ViewControl_KeyUp);
			viewControl_PreviewKeyDown_EventHandler = new PreviewKeyDownEventHandler(ViewControl_PreviewKeyDown);
			viewControl_DragEnter_EventHandler = new DragEventHandler(ViewControl_DragEnter);
			viewControl_DragLeave_EventHandler = new EventHandler(ViewControl_DragLeave);
			viewControl_DragOver_EventHandler = new DragEventHandler(ViewControl_DragOver);
			viewControl_DragDrop_EventHandler = new DragEventHandler(ViewControl_DragDrop);
			viewControl_QueryContinueDrag_EventHandler = new QueryContinueDragEventHandler(ViewControl_QueryContinueDrag);
			viewControl_GiveFeedback_EventHandler = new GiveFeedbackEventHandler(ViewControl_GiveFeedback);
			pageView_ToolMouseWheel_EventHandler = new EventHandler(PageView_ToolMouseWheel);

			_toolPartsList.PartsChanged += new EventHandler(ToolPartsList_PartsChanged);

			// Guide bars come from UserSettings.Current.GuideBars rather than from the page.
			_guideBars = UserSettings.Current.GuideBars;
		}

		//==============================
		//ツールの切り替え
		//==============================
		public void SetTool(ToolEvent toolEvent, object param)
		{
			// The event is stored before the license check. When the check fails, the recursive
			// call below overwrites it with Editing.
			_toolEvent = toolEvent;
			// Starts true so the cases with no license gate (EditingSheet, ImportBackGround and
			// the default branch) always pass the check after the switch.
			bool licensed = true;
			switch (toolEvent)
			{
				// Sheet editing only swaps the tool and cursor. It needs no InitializeTool call.
				case ToolEvent.EditingSheet:
					_tool = _toolEditingSheet;
					ViewControl.Cursor = ToolCursors.Select;
					break;
				// Both text events share one license flag and both create a TextBase. The
				// toolEvent passed on is what still tells them apart inside the tool.
				case ToolEvent.ImportText:
				case ToolEvent.ImportOtfText:
					licensed = ProtectKeys.License.TextBase;
					if (licensed)
					{
						_tool = _toolImportDrag;
						// Framed parts such as text, images, barcodes, frames, dates and tables
						// pass the Rectangle figure type as the first type argument. The figure
						// tools further down pass their own figure type twice.
						_toolImportDrag.InitializeTool(ToolCursors.Text, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(TextBase), toolEvent);
					}
					break;
				case ToolEvent.ImportTypeAlign:
					licensed = ProtectKeys.License.TypeAlign;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.TypeAlign, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(TypeAlign), toolEvent);
					}
					break;
				case ToolEvent.ImportImage:
					licensed = ProtectKeys.License.ImageBase;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Image, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(ImageBase), toolEvent);
					}
					break;
				case ToolEvent.ImportBarcode:
					licensed = ProtectKeys.License.BarcodeBase;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Barcode, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(BarcodeBase), toolEvent);
					}
					break;
				// The CFT barcode is gated by the same BarcodeBase flag as the plain barcode, but
				// creates a CFTBarcodeBase.
				case ToolEvent.ImportBarcodeCFT:
					licensed = ProtectKeys.License.BarcodeBase;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Barcode, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(CFTBarcodeBase), toolEvent);
					}
					break;
				// GS1 and the other advanced barcode share the BarcodeAd license and the same part
				// type. Only the forwarded toolEvent differs.
				case ToolEvent.ImportBarcodeGS1:
				case ToolEvent.ImportBarcodeAd:
					licensed = ProtectKeys.License.BarcodeAd;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Barcode, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(EvvoDex.Library.Barcode.BarcodeAd), toolEvent);
					}
					break;
				case ToolEvent.ImportFrame:
					licensed = ProtectKeys.License.DataFrame;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Frame, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(DataFrame), toolEvent);
					}
					break;
				// Number and number-with-barcode both create a CftNumberFrame under the
				// NumberFrame license. They differ only in cursor and toolEvent.
				case ToolEvent.ImportNumber:
					licensed = ProtectKeys.License.NumberFrame;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Number1, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(CftNumberFrame), toolEvent);
					}
					break;
				case ToolEvent.ImportNumberBarcode:
					licensed = ProtectKeys.License.NumberFrame;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Number2, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(CftNumberFrame), toolEvent);
					}
					break;
				case ToolEvent.ImportDate:
					licensed = ProtectKeys.License.DateBase;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Date, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(DateBase), toolEvent);
					}
					break;
				case ToolEvent.ImportTable:
					licensed = ProtectKeys.License.Table;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Table, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(TableAtl), toolEvent);
					}
					break;
				case ToolEvent.ImportLine:
					licensed = ProtectKeys.License.Line;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Line, param, typeof(LineAtl), typeof(LineAtl), toolEvent);
					}
					break;
				case ToolEvent.ImportRect:
					licensed = ProtectKeys.License.Rectangle;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Rect, param, typeof(RectangleAtl), typeof(RectangleAtl), toolEvent);
					}
					break;
				case ToolEvent.ImportEllipse:
					licensed = ProtectKeys.License.Ellipse;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Ellipse, param, typeof(EllipseAtl), typeof(EllipseAtl), toolEvent);
					}
					break;
				case ToolEvent.ImportPolygon:
					licensed = ProtectKeys.License.Polygon;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Polygon, param, typeof(PolygonAtl), typeof(PolygonAtl), toolEvent);
					}
					break;
				case ToolEvent.ImportArc:
					licensed = ProtectKeys.License.Arc;
					if (licensed)
					{
						_tool = _toolImportDrag;
						_toolImportDrag.InitializeTool(ToolCursors.Arc1, param, typeof(ArcAtl), typeof(ArcAtl), toolEvent);
					}
					break;
				// Polyline and freehand line both build PolyLineAtl under the PolyLine license,
				// but each uses its own tool object, so the input handling differs.
				case ToolEvent.ImportPolyLine:
					licensed = ProtectKeys.License.PolyLine;
					if (licensed)
					{
						_tool = _toolImportPolyLine;
						_toolImportPolyLine.InitializeTool(ToolCursors.Polyline, param, typeof(PolyLineAtl), typeof(PolyLineAtl), toolEvent);
					}
					break;
				case ToolEvent.ImportFreeLine:
					licensed = ProtectKeys.License.PolyLine;
					if (licensed)
					{
						_tool = _toolImportFreeLine;
						_toolImportFreeLine.InitializeTool(ToolCursors.FreeLine, param, typeof(PolyLineAtl), typeof(PolyLineAtl), toolEvent);
					}
					break;
				case ToolEvent.ImportBezier:
					licensed = ProtectKeys.License.PolyBezier;
					if (licensed)
					{
						_tool = _toolImportPolyBezier;
						_toolImportPolyBezier.InitializeTool(ToolCursors.Bezier, param, typeof(PolyBezierAtl), typeof(PolyBezierAtl), toolEvent);
					}
					break;
				// Background import has no license gate. It raises BackGroundSelected at once, so
				// listeners react before any drawing starts.
				case ToolEvent.ImportBackGround:
					_tool = _toolImportBackGround;
					_toolImportBackGround.InitializeTool(ToolCursors.Select, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(BackGround), toolEvent);
					OnBackGroundSelected();
					break;
				// Covers ToolEvent.Editing and any event not listed above: the plain editing tool
				// with the select cursor.
				default:
					_tool = _toolEditing;
					ViewControl.Cursor = ToolCursors.Select;
					break;
			}

			// When unlicensed, a warning is shown and the manager falls back to Editing. It
			// returns straight away because the recursive call already raised ToolEventChanged and
			// EditStateChanged.
			if (!licensed)
			{
				MessageBox.Show(Resources.Message_ProtectKeys, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SetTool(ToolEvent.Editing, null);
				return;
			}

			// Both notifications run only after a licensed switch. Listeners see the new _tool and
			// _toolEvent.
			OnToolEventChanged();
			OnEditStateChanged();
		}

		public bool Pulural
		{
			// Passed to the handle collection on every paint, see ViewControl_Paint.
			get { return pulural; }
			set { pulural = value; }
		}

		public bool IsSelectContain
		{
			get { return _isSelectContain; }
			// Setting it, even to the same value, raises EditStateChanged.
			set { _isSelectContain = value; OnEditStateChanged(); }
		}

		public bool IsModified
		{
			get { return isModified; }
			set { isModified = value; }
		}

		//=================================================
		//表示管理クラス
		//=================================================
		public ViewHost ViewHost
		{
			get { return _viewHost; }
			// Old page, parts list and control are read before _viewHost is replaced, because
			// those getters read through the host. After the swap they are read again to attach
			// handlers to the new objects.
			set
			{
				Page curPage = Page;
				PartsCollection pages = null;
				if (CurLayout != null)
				{
					pages = CurLayout.PartsList;
				}
				Control viewControl = ViewControl;

				// Remove event
				if (curPage != null) PageDetachEvent(curPage);
				// Only the current layout's parts list is handled here. The Page setter walks
				// every layout.
				if (pages != null) pages.PartsSelectedChanged -= partsList_PartsSelectedChanged_EventHandler;
				if (viewControl != null)
				{
					ViewHostDetachEvent(viewControl);
					// The old control's cursor is reset and its auto-scroll timer stopped, so it
					// does not keep scrolling once detached.
					viewControl.Cursor = Cursors.Default;
					AutoScroll(false);
				}

				// Set member
				_viewHost = value;

				curPage = Page;
				pages = null;
				if (CurLayout != null)
				{
					pages = CurLayout.PartsList;
				}
				viewControl = ViewControl;

				// Add event
				if (curPage != null) PageAttachEvent(curPage);
				if (pages != null) pages.PartsSelectedChanged += partsList_PartsSelectedChanged_EventHandler;
				if (viewControl != null)
				{
					AttachEvent(viewControl);
					viewControl.Cursor = ToolCursors.Select;
				}

				// Update selected points
				UpdateHandles();

				// A newly assigned host always starts in Editing mode with keyboard focus on its
				// view. Assigning null only detaches.
				if (_viewHost != null)
				{
					SetTool(ToolEvent.Editing, null);
					ViewControl.Focus();
				}
			}
		}

		/// <summary>
		/// Removes the six page handlers. It must mirror PageAttachEvent, or the page keeps calling
		/// into this manager after being replaced.
		/// </summary>
		internal void PageDetachEvent(Page page)														//イベントデタッチをページ単位で管理
		{
			page.Changing -= page_Changing_EventHandler;
			page.ChangingCancel -= page_ChangingCancel_EventHandler;
			page.Changed -= page_Changed_EventHandler;
			page.SizeChanged -= page_SizeChanged_EventHandler;
			page.LayoutTypeChanged -= page_LayoutTypeChanged_EventHandler;						//ページレイアウト変更（横向き→縦向き）項目を追加（2012.07.20）
			page.PaperChanged -= page_PaperChanged_EventHandler;

		}


		/// <summary>
		/// Mirrors AttachEvent handler for handler. The view control is cast to PageView to unhook
		/// ToolMouseWheel.
		/// </summary>
		internal void ViewHostDetachEvent(Control viewControl)											//イベントデタッチをビューホスト単位で管理
		{
			viewControl.Paint -= viewControl_Paint_EventHandler;
			viewControl.MouseEnter -= viewControl_MouseEnter_EventHandler;
			viewControl.MouseLeave -= viewControl_MouseLeave_EventHandler;
			viewControl.MouseCaptureChanged -= viewControl_MouseCaptureChanged_EventHandler;
			viewControl.MouseDown -= viewControl_MouseDown_EventHandler;
			viewControl.MouseMove -= viewControl_MouseMove_EventHandler;
			viewControl.MouseUp -= viewControl_MouseUp_EventHandler;
			viewControl.KeyDown -= viewControl_KeyDown_EventHandler;
			viewControl.KeyUp -= viewControl_KeyUp_EventHandler;
			viewControl.PreviewKeyDown -= new PreviewKeyDownEventHandler(ViewControl_PreviewKeyDown);
			viewControl.DragEnter -= viewControl_DragEnter_EventHandler;
			viewControl.DragLeave -= viewControl_DragLeave_EventHandler;
			viewControl.DragOver -= viewControl_DragOver_EventHandler;
			viewControl.DragDrop -= viewControl_DragDrop_EventHandler;
			viewControl.QueryContinueDrag -= viewControl_QueryContinueDrag_EventHandler;
			viewControl.GiveFeedback -= viewControl_GiveFeedback_EventHandler;
			(viewControl as PageView).ToolMouseWheel -= pageView_ToolMouseWheel_EventHandler;
		}


		/// <summary>
		/// Subscribes to change, cancel, size, layout type and paper events. Each is routed to the
		/// matching Page_ handler below.
		/// </summary>
		internal void PageAttachEvent(Page page)
		{
			page.Changing += page_Changing_EventHandler;
			page.ChangingCancel += page_ChangingCancel_EventHandler;
			page.Changed += page_Changed_EventHandler;
			page.SizeChanged += page_SizeChanged_EventHandler;
			page.LayoutTypeChanged += page_LayoutTypeChanged_EventHandler;						//ページレイアウト変更（横向き→縦向き）項目を追加（2012.07.20）
			page.PaperChanged += page_PaperChanged_EventHandler;
		}

		/// <summary>
		/// Wires every input and drag event of the view to a ViewControl_ handler. Each handler
		/// forwards to _tool only when the sender is the current view and IsAuthority is true.
		/// </summary>
		internal void AttachEvent(Control viewControl)
		{
			viewControl.Paint += viewControl_Paint_EventHandler;
			viewControl.MouseEnter += viewControl_MouseEnter_EventHandler;
			viewControl.MouseLeave += viewControl_MouseLeave_EventHandler;
			viewControl.MouseCaptureChanged += viewControl_MouseCaptureChanged_EventHandler;
			viewControl.MouseDown += viewControl_MouseDown_EventHandler;
			viewControl.MouseMove += viewControl_MouseMove_EventHandler;
			viewControl.MouseUp += viewControl_MouseUp_EventHandler;
			viewControl.KeyDown += viewControl_KeyDown_EventHandler;
			viewControl.KeyUp += viewControl_KeyUp_EventHandler;
			viewControl.PreviewKeyDown += new PreviewKeyDownEventHandler(ViewControl_PreviewKeyDown);
			viewControl.DragEnter += viewControl_DragEnter_EventHandler;
			viewControl.DragLeave += viewControl_DragLeave_EventHandler;
			viewControl.DragOver += viewControl_DragOver_EventHandler;
			viewControl.DragDrop += viewControl_DragDrop_EventHandler;
			viewControl.QueryContinueDrag += viewControl_QueryContinueDrag_EventHandler;
			viewControl.GiveFeedback += viewControl_GiveFeedback_EventHandler;
			(viewControl as PageView).ToolMouseWheel += pageView_ToolMouseWheel_EventHandler;
		}

		public Page Page
		{
			// Any exception from the host is logged as a warning and turned into null, so callers
			// test for null rather than catch.
			get { try { if (this.ViewHost != null) { return ViewHost.Page; } return null; } catch (Exception err) { Trace.Template.TraceData(TraceEventType.Warning, 0, err); return null; } }
			set
			{
				// If there is no current page the assignment is ignored. A page can only be
				// replaced, not set when none exists.
				Page curPage = Page;
				if (curPage == null) return;

				PageDetachEvent(curPage);
				// Selection handlers are moved for every layout of the page, not only the current
				// one, so a selection change in any layout updates handles.
				foreach (Layout layout in Page.LayoutList)
				{
					PartsCollection layoutParts = layout.PartsList;
					if (layoutParts != null) layoutParts.PartsSelectedChanged -= partsList_PartsSelectedChanged_EventHandler;
				}

				// If the host rejects the page, the exception is logged and the setter returns
				// without reattaching handlers or raising TargetPageChanged.
				try
				{
					ViewHost.Page = value;
				}
				catch (Exception err)
				{
					Trace.Template.TraceData(TraceEventType.Warning, 0, err);
					return;
				}

				curPage = Page;
				if (curPage != null)
				{
					PageAttachEvent(curPage);
					foreach (Layout layout in Page.LayoutList)
					{
						PartsCollection layoutParts = layout.PartsList;
						if (layoutParts != null) layoutParts.PartsSelectedChanged += partsList_PartsSelectedChanged_EventHandler;
					}
				}

				// Raised only after handlers are attached to the new page.
				OnTargetPageChanged(EventArgs.Empty);
			}
		}

		//=================================================
		//現在のページ
		//=================================================
		public Layout CurLayout
		{
			// Same error handling as Page: exceptions are logged and turned into null.
			get { try { if (this.ViewHost != null) { return ViewHost.CurLayout; } return null; } catch (Exception err) { Trace.Template.TraceData(TraceEventType.Warning, 0, err); return null; } }
			set
			{
				// Remove event
				Layout layout = CurLayout;                       // set開始時現在のページを退避
				// The old layout and its parts list are captured before the swap so handlers can
				// be removed from the objects that actually had them.
				PartsCollection layoutParts = layout != null ? layout.PartsList : null;
				if (layout != null)
				{
					// Layout change events feed the same handlers as page events. Page_Changing
					// tells them apart with its sender-is-Page test and records undo only for the
					// page.
					layout.Changing -= page_Changing_EventHandler;
					layout.ChangingCancel -= page_ChangingCancel_EventHandler;
					layout.Changed -= page_Changed_EventHandler;
				}

				if (layoutParts != null) layoutParts.PartsSelectedChanged -= partsList_PartsSelectedChanged_EventHandler;
				// Set CurLayout

				try
				{
					// On failure the old layout's handlers stay removed and TargetLayoutChanged is
					// not raised.
					ViewHost.CurLayout = value;
				}
				catch (Exception err)
				{
					Trace.Template.TraceData(TraceEventType.Warning, 0, err);
					return;
				}

				// Add event
				layout = CurLayout;
				layoutParts = layout != null ? layout.PartsList : null;
				if (layout != null)
				{
					layout.Changing += page_Changing_EventHandler;
					layout.ChangingCancel += page_ChangingCancel_EventHandler;
					layout.Changed += page_Changed_EventHandler;
				}

				if (layoutParts != null) layoutParts.PartsSelectedChanged += partsList_PartsSelectedChanged_EventHandler;

				// OnTargetLayoutChanged also reruns the selection handler, so handles match the
				// new layout's selection.
				OnTargetLayoutChanged(EventArgs.Empty);
			}
		}

		//=================================================
		//編集対象パーツリスト
		//=================================================
		public PartsCollection PartsList
		{
			// Returns null when there is no host. A host without a current layout throws inside
			// the try, which is logged and also returns null.
			get { try { if (this.ViewHost != null) { return ViewHost.CurLayout.PartsList; } return null; } catch (Exception err) { Trace.Template.TraceData(TraceEventType.Warning, 0, err); return null; } }
		}

		//=================================================
		//編集対象ビュー
		//=================================================
		public Control ViewControl
		{
			// The view is expected to be a PageView in most of this class: several members cast it
			// and use PageView methods.
			get { try { if (this.ViewHost != null) { return ViewHost.ViewControl; } return null; } catch (Exception err) { Trace.Template.TraceData(TraceEventType.Warning, 0, err); return null; } }
		}

		public FrameDataGridView GridView { get { return _gridView; } set { _gridView = value; } }

		public int GridCurrentIndex
		{
			get
			{
				return gridCurrentIndex;
			}
			set
			{
				// Every assignment is stored, but negative values trigger no reload. For example,
				// with 3 rows a value of 5 exceeds the last index 2 and raises RefreshDBField
				// before field data is loaded for record 5.
				gridCurrentIndex = value;

				//最大レコードを超えた場合はデータベース値をリフレッシュする。(2012.08.15)
				if (value >= 0)
				{
					if (value > AppShareCommand.dbTable.Rows.Count - 1)
					{
						this.RefreshDBField(null, null);
					}
					else
					{
						// Index 0 reloads the database only for the LITE product while bGCIFlag is
						// false. Other products reuse the loaded table at index 0.
						if (value == 0)
						{
							if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE && bGCIFlag == false)
							{
								this.RefreshDBField(null, null);
							}
						}
					}

					// Runs for every non-negative index, after any refresh, so field values come
					// from the reloaded table.
					this.ChangeFieldDatas(value);
				}
			}
		}
		/// <summary>
		/// Builds fresh lists instead of filling the current ones, then swaps both properties.
		/// Rendering reads FieldNames and FieldDatas together, so they should be replaced as a
		/// pair.
		/// </summary>
		private void ChangeFieldDatas(int value)
		{
			ArrayList fieldDatas = new ArrayList();
			ArrayList fieldNames=new ArrayList();
			AppShareCommand.ChangeFieldData(value, ref fieldDatas, ref fieldNames);
			FieldNames = fieldNames;
			FieldDatas = fieldDatas;
		}




		public bool FromMainAction { get { return fromMainAction; } set { fromMainAction = value; } }

		//=================================================
		//印刷データ数
		//=================================================
		public int DataCount
		{
			get
			{
				// Counts data rows in the attached grid view. Without a grid view the count is 0,
				// which ViewControl_Paint passes on to Page.Render.
				if (GridView == null) return 0;
				return GridView.Table.Rows.Count;
			}
		}

		//=================================================
		//印刷要求リスト
		//=================================================
		public List<bool> PrintReqList
		{
			get
			{
				// The shared list is cleared and refilled with one true per grid row. For example,
				// 4 rows gives [true, true, true, true], and no grid view gives an empty list.
				_printReqList.Clear();
				// Fill list by data count
				if (GridView != null)
				{
					int req = 0;
					for (int i = 0; i < GridView.Table.Rows.Count; i++)
					{
						_printReqList.Add(true);
						req++;
					}
					if (req == 0)
					{
						for (int i = 0; i < _printReqList.Count; i++)
						{
							_printReqList[i] = true;
						}
					}
				}
				return _printReqList;
			}
		}

		public PrintOption PrintOption
		{
			get { return _printOption; }
			set { _printOption = value; }
		}

		public bool IsSheet
		{
			get { return _isSheet; }
			set
			{
				// Work happens only on a real change, so assigning the current value does not
				// reset the tool.
				if (value != _isSheet)
				{
					_isSheet = value;
					if (_isSheet)
					{
						// Sheet mode switches to the sheet editing tool and records the view type
						// in AppShareCommand.vType, which other code reads. Label mode goes back
						// to the plain editing tool.
						AppShareCommand.vType = ViewType.Sheet;
						SetTool(ToolEvent.EditingSheet, null);
					}
					else
					{
						AppShareCommand.vType = ViewType.Label;
						SetTool(ToolEvent.Editing, null);
					}
					// The host resizes its layout area for the new mode before ViewModeChanged is
					// raised.
					this._viewHost.SetLayoutSize(value == true ? true : false);
					OnViewModeChanged();
				}
			}
		}

		public int SelectionLabelPos
		{
			get { return _selectionLabelPos; }
			set
			{
				// Only a different value reloads CurLayout. Code that needs a forced reload first
				// sets _selectionLabelPos to -1, as the page and undo handlers below do.
				if (value != _selectionLabelPos)
				{
					_selectionLabelPos = value;
					//ラベル位置指定変更⇒印刷プレビュー等画面反映処理付加（2012.07.20）
					try
					{
						// Looks up the layout for the label index and makes it current, then
						// redraws. Any exception, for example with no page loaded, is ignored
						// after the new index is already stored.
						this.CurLayout = Page.GetLayout(SelectionLabelPos);

						ViewControl.Refresh();
					}
					catch {
						//何もしない
					}
				}
			}
		}

		//=================================================

		//--------------------------------------
		//ToolEvent
		//ツール状態の取得
		//--------------------------------------

		public ToolEvent ToolEvent
		{
			get { return _toolEvent; }
		}

		//--------------------------------------
		//GuideBars
		//ガイドバーの取得/設定
		//--------------------------------------
		public GuideBarCollection GuideBars
		{
			get { return _guideBars; }
			set { _guideBars = value; }
		}

		//-----------------------
		//FieldNames
		//フィールド名一覧の取得/設定
		//-----------------------
		public ArrayList FieldNames
		{
			get { return _fieldNames; }
			set { _fieldNames = value; }
		}

		//-----------------------
		//FieldDatas
		//フィールドデータの取得/設定
		//-----------------------
		public ArrayList FieldDatas
		{
			get { return _fieldDatas; }
			set { _fieldDatas = value; }
		}

		#region ガイド

		//==============================
		//ガイドバーを追加
		//==============================
		public void GuideAdd(bool horz, bool vert)
		{
			// Both new bars start at client (0,0). AddGuideBar converts that point to output units
			// and adds the bar only if the active tool is the one passed.
			Size size = ViewControl.ClientRectangle.Size;
			Point p = new Point(0, 0);
			GuideBar guide;
			if (horz)
			{
				guide = new GuideBar(Orientation.Horizontal);
				guide.ClientLocation = p;
				AddGuideBar(_tool, guide);
			}
			if (vert)
			{
				guide = new GuideBar(Orientation.Vertical);
				guide.ClientLocation = p;
				AddGuideBar(_tool, guide);
			}
			// The page is marked modified and redrawn even when neither flag was set and no bar
			// was added.
			isModified = true;
			ViewControl.Refresh();
		}

		//============================================
		//ガイドバーを全て削除
		// modifiOn  true=データ更新フラグONを行う
		//============================================
		public void GuideClear(bool modifiOn)
		{
			// The modified flag is set only when asked and when there were bars to clear, so
			// clearing an empty set leaves it unchanged.
			if (modifiOn && _guideBars.Count > 0)
			{
				isModified = true;
			}
			_guideBars.Clear();
			// The null check lets bars be cleared before any view is attached.
			if (ViewControl != null)
			{
				ViewControl.Refresh();
			}
		}

		//==============================
		//ガイドバー処理⇒ガイドバーが出ていなくても値を取得している為の処置
		//==============================
		public bool IsGuideBar
		{
			get
			{
				// True when at least one bar exists, whether or not guides are visible. The
				// snapping code also checks GuideVisible.
				if (_guideBars.Count > 0)
				{
					return true;
				}
				return false;
			}
		}

		#endregion

		#region Tool constant function

		public uint GetGroupID()
		{
			// Pre-increments the page counter, so each call returns a new ID one above the
			// previous one. For example, a stored 4 makes this call return 5.
			Page.GroupID++;
			return Page.GroupID;
		}

		#endregion

		//==============================
		//印刷禁止場所使用許可
		//==============================
		private bool _isauthority = true;
		/// <summary>
		/// When false, every view input handler ignores its event, UpdateHandles draws no handles,
		/// and CanImportParts is false.
		/// </summary>
		public bool IsAuthority
		{
			get { return _isauthority; }
			set { _isauthority = value; }
		}

		#region Event handler

		//==============================
		//SelectedPartsListView
		//==============================
		protected virtual void PartsList_PartsSelectedChanged(object sender, EventArgs e)
		{
			// Handles are rebuilt before listeners are told, so a listener that reads handles or
			// IsPropertyLink sees the new selection.
			UpdateHandles();

			OnSelectedPartsChanged(sender);
		}


		public void CancelPartsChangedToolPartsList()
		{
			// Removing a new delegate works because delegate equality compares target and method.
			// Each Cancel must be paired with one Add, since two Adds subscribe the handler twice.
			_toolPartsList.PartsChanged -= new EventHandler(ToolPartsList_PartsChanged);
		}

		public void AddPartsChangedToolPartsList()
		{
			_toolPartsList.PartsChanged += new EventHandler(ToolPartsList_PartsChanged);
		}

		//==============================
		//座標変換
		//==============================
		public RectangleF TransformRectangleToOutputUnit(object sender, Rectangle rect)
		{
			// The sender must be the current view, otherwise InvalidOperationException is thrown.
			// Input arriving from a stale control after a host swap therefore fails loudly.
			if (sender != ViewControl) throw new InvalidOperationException();
			PageView viewControl = ViewControl as PageView;
			if (viewControl != null)
			{
				// A non-PageView control gets no scaling: the pixel rectangle is returned
				// unchanged as output units.
				return viewControl.TransformRectangleToOutputUnit(rect);
			}
			return rect;
		}

		public PointF TransformPointToOutputUnit(object sender, Point point)
		{
			if (sender != ViewControl) throw new InvalidOperationException();
			PageView viewControl = ViewControl as PageView;
			if (viewControl != null)
			{
				return viewControl.TransformPointToOutputUnit(point);
			}
			return point;
		}

		public Point TransformPointToClient(object sender, PointF point)
		{
			if (sender != ViewControl) throw new InvalidOperationException();
			PageView viewControl = ViewControl as PageView;
			if (viewControl != null)
			{
				// Without a PageView the point is truncated toward zero, so (2.7, -1.5) becomes
				// (2, -1).
				return viewControl.TransformPointToClient(point);
			}
			return new Point((int)point.X, (int)point.Y);
		}

		public RectangleF GetClientRect(int deflate)
		{
			Control control = ViewControl;
			Rectangle crect = control.ClientRectangle;
			// Width and height shrink by the deflate amount before conversion, so an 800x600
			// client area with deflate 1 is converted as 799x599.
			crect.Width -= deflate;
			crect.Height -= deflate;
			return TransformRectangleToOutputUnit(control, crect);
		}

		//==============================
		//描画
		//==============================
		protected virtual void ViewControl_Paint(object sender, PaintEventArgs e)
		{
			// Nothing is drawn when there is no page.
			if (Page == null) return;

			// The page is given this manager before rendering, so its render code can reach the
			// manager's state.
			Page.TManager = this;

			Graphics g = e.Graphics;
			// All drawing runs between Save and Restore, so transforms and clips set by the page
			// renderers do not leak into other paint handlers.
			System.Drawing.Drawing2D.GraphicsState state = g.Save();

			if (IsSheet == true)
			{
				// In sheet mode the whole paper sheet is drawn: the print request list comes from
				// the grid rows, and the sheet's first label index is found by rounding the
				// selected label down to a whole sheet. For example, 12 labels per sheet and
				// SelectionLabelPos 27 gives (27/12)*12 = 24.
				Page.PrintReqList = PrintReqList;
				int labelCount = Page.Paper.GetLabelCount(false);
				int paperlabelPos = (SelectionLabelPos / labelCount) * labelCount;

				int firstLabelPos = paperlabelPos;                                                                  //SelectionLabelPosInPaperを取得する。(2012.07.14)
				// First and last label are the same index, so one sheet's starting position is
				// passed to Render.
				int lastLabelPos = firstLabelPos;                                                                  //SelectionLabelPosInPaperを取得する。(2012.07.14)
				try
				{
					// Render errors are swallowed so a bad part does not abort the paint. The
					// graphics state is still restored below.
					Page.Render(g, SelectionLabelPos, firstLabelPos, lastLabelPos, DataCount, PrintOption, FieldNames, FieldDatas);            //Renderメソッドをシート毎に分けて実装し直す。(2012.07.14)
				}
				catch { }

			}
			else
			{
				try
				{
					// Label mode draws only the current layout with the current record's field
					// data. Overlays follow in order (margin, handles, in-progress parts, grid,
					// guides), each drawn over the previous ones.
					Page.RenderLabel(g, this.ViewHost.CurLayout,SelectionLabelPos,FieldNames,FieldDatas, PrintOption);
				}
				catch { }

				// The margin area is drawn only for SurfacesType 0 and only when the user setting
				// turns it on.
				if (Page.Paper.SurfacesType == 0)
				{
					if (UserSettings.Current.MarginAreaVisible == true)
					{
						Page.RenderMargin(g);
					}
				}

				// The selection flag is refreshed on every paint because handles are drawn from
				// the collection UpdateHandles last built.
				_handles.PluralSelect = pulural;
				_handles.Render(g);

				//描画処理
				EditPartsRender(g);

				if (UserSettings.Current.GridVisible)
				{
					Control viewControl = ViewControl;
					Grid.Render(g, Page.PaperUnit, Page.PaperSize);
				}

				if (UserSettings.Current.GuideVisible)
				{
					Control clientControl = ViewControl;
					// Guides are drawn against the visible client area converted to output units.
					_guideBars.Render(g, this.TransformRectangleToOutputUnit(clientControl, clientControl.ClientRectangle));
				}
			}

			g.Restore(state);
		}

		//編集中パーツ描画
		private void EditPartsRender(Graphics g)
		{
			// Draws the in-progress parts. Each figure type first receives the current field names
			// and values, then renders. The type checks run in order and the first match wins. Any
			// exception stops the remaining parts silently.
			try
			{
				foreach (PartsBase parts in _toolPartsList)
				{
					if (parts is ArcAtl)
					{
						(parts as ArcAtl).FieldDatas = FieldDatas;
						(parts as ArcAtl).FieldNames = FieldNames;
						(parts as ArcAtl).Render(g);
					}
					else
						if (parts is EllipseAtl)
						{
							(parts as EllipseAtl).FieldDatas = FieldDatas;
							(parts as EllipseAtl).FieldNames = FieldNames;
							(parts as EllipseAtl).Render(g);
						}
						else
							if (parts is LineAtl)
							{
								(parts as LineAtl).FieldDatas = FieldDatas;
								(parts as LineAtl).FieldNames = FieldNames;
								(parts as LineAtl).Render(g);
							}
							else
								if (parts is PolyBezierAtl)
								{
									(parts as PolyBezierAtl).FieldDatas = FieldDatas;
									(parts as PolyBezierAtl).FieldNames = FieldNames;
									(parts as PolyBezierAtl).Render(g);
								}
								else
									if (parts is PolygonAtl)
									{
										(parts as PolygonAtl).FieldDatas = FieldDatas;
										(parts as PolygonAtl).FieldNames = FieldNames;
										(parts as PolygonAtl).Render(g);
									}
									else
										if (parts is PolyLineAtl)
										{
											(parts as PolyLineAtl).FieldDatas = FieldDatas;
											(parts as PolyLineAtl).FieldNames = FieldNames;
											(parts as PolyLineAtl).Render(g);
										}
										else
											if (parts is RectangleAtl)
											{
												(parts as RectangleAtl).FieldDatas = FieldDatas;
												(parts as RectangleAtl).FieldNames = FieldNames;
												(parts as RectangleAtl).Render(g);
											}
											else
												if (parts is BackGround)
												{
													(parts as BackGround).FieldDatas = FieldDatas;
													(parts as BackGround).FieldNames = FieldNames;
													(parts as BackGround).Render(g);
												}
												else
													if (parts is CftNumberFrame)
													{
														// A number frame copies its own Text into its inner
														// FieldText as a fixed value, so the preview shows
														// the frame's text rather than database data.
														CftNumberFrame cftframe = parts as CftNumberFrame;

														if (cftframe.InternalParts != null)
														{
															FieldText text = cftframe.InternalParts as FieldText;

															text.FixText = cftframe.Text;

															text.DataType = DataTypes.Fix;
															text.FieldDatas = FieldDatas;
															text.FieldNames = FieldNames;
														}
														cftframe.Render(g);
													}
													else
														if (parts is DataFrame)
														{
															((DataFrame)parts).Render(g);
															// After a data frame renders, the barcode error box
															// is drawn over it in the paper's unit.
															BarcodeFunctions.DrawBarcodeErrorBox(g, parts, Page.Paper.Unit);
														}
														else
															parts.Render(g);
				}
			}
			catch
			{
			}
		}

		//==============================
		//ビューイベント
		//==============================
		protected virtual void ViewControl_MouseEnter(object sender, EventArgs e)
		{
			// Each view handler below forwards only when the event comes from the current view and
			// IsAuthority is true. Otherwise the event is dropped.
			if (sender == ViewControl && IsAuthority)
			{
				_tool.MouseEnter(sender, e);
			}
		}

		protected virtual void ViewControl_MouseLeave(object sender, EventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.MouseLeave(sender, e);
			}
		}

		protected virtual void ViewControl_MouseCaptureChanged(object sender, EventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.MouseCaptureChanged(sender, e);
			}
		}

		protected virtual void ViewControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				// Mouse down, move and up are converted from pixels to output units before the
				// tool sees them, so tools work in page coordinates.
				DoMouseDown(sender, e);
			}
		}

		private void DoMouseDown(object sender, MouseEventArgs e)
		{
			// Only the location is converted. Button, clicks and delta pass through unchanged.
			PointF p = TransformPointToOutputUnit(sender, e.Location);
			_tool.MouseDown(sender, new MousePointFEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
		}

		public void VirtualMouseDown()
		{
			// Synthesizes a single left click at client (0,0) and sends it straight to the tool,
			// skipping the sender and IsAuthority checks used for real clicks.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
			DoMouseDown(ViewControl, e);
		}

		protected virtual void ViewControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				PointF p = TransformPointToOutputUnit(sender, e.Location);
				_tool.MouseMove(sender, new MousePointFEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
			}
		}

		protected virtual void ViewControl_MouseUp(object sender, MouseEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				PointF p = TransformPointToOutputUnit(sender, e.Location);
				_tool.MouseUp(sender, new MousePointFEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
			}
		}

		protected virtual void ViewControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.KeyDown(sender, e);
			}
		}

		protected virtual void ViewControl_KeyUp(object sender, KeyEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.KeyUp(sender, e);
			}
		}

		protected virtual void ViewControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				// The tool sees the key first. The view then scrolls, told whether any selected
				// part is editable so the key can be handled accordingly.
				_tool.PreviewKeyDown(sender, e);

				bool isEditable = false;
				// Stops at the first part that is both selected and Editable.
				foreach (PartsBase parts in PartsList)
				{
					if (parts.Selected == true && parts.Editables == Editables.Editable)
					{
						isEditable = true;
						break;
					}
				}

				(sender as PageView).ScrollView(e.KeyCode, isEditable);
			}
		}

		protected virtual void ViewControl_DragEnter(object sender, DragEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.DragEnter(sender, e);
			}
		}

		protected virtual void ViewControl_DragLeave(object sender, EventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.DragLeave(sender, e);
			}
		}

		protected virtual void ViewControl_DragOver(object sender, DragEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.DragOver(sender, e);
			}
		}

		protected virtual void ViewControl_DragDrop(object sender, DragEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.DragDrop(sender, e);
			}
		}

		protected virtual void ViewControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.QueryContinueDrag(sender, e);
			}
		}

		protected virtual void ViewControl_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			if (sender == ViewControl && IsAuthority)
			{
				_tool.GiveFeedback(sender, e);
			}
		}

		public void DrawReversibleFrame(RectD rect)
		{
			// Drawn only when the frame-only view setting is on.
			if (UserSettings.Current.ViewFrameOnly)
			{
				this._viewHost.DrawReversibleFrame(rect);
			}
		}

		public SizeD TransformSizeToOutputUnit(SizeD size)
		{
			PageView viewControl = ViewControl as PageView;
			if (viewControl != null)
			{
				// The size is truncated to whole pixels before conversion, so 10.9 pixels is
				// treated as 10. Without a PageView the input is returned unchanged.
				Size ssize = new Size((int)size.Width, (int)size.Height);
				SizeF fsize = viewControl.TransformSizeToOutputUnit(ssize);
				size = new SizeD(fsize.Width, fsize.Height);
			}
			return size;
		}

		protected virtual void PageView_ToolMouseWheel(object sender, EventArgs e)
		{
			// On wheel scrolling the editing tool redraws its moving-parts frame, so the outline
			// follows the new scroll position.
			if (sender == ViewControl && IsAuthority)
			{
				this._toolEditing.DrawMovingPartsFrame();
			}
		}

		#endregion

		#region Guide

		public void AddGuideBar(ToolBase tool, GuideBar guideBar)
		{
			// Only the active tool may add guides. The bar's page location comes from its client
			// location, and adding a bar turns guide display on.
			if (_tool.Equals(tool))
			{
				guideBar.Location = TransformPointToOutputUnit(ViewControl, guideBar.ClientLocation);
				_guideBars.Add(guideBar);
				UserSettings.Current.GuideVisible = true;
			}
		}

		public void UpdateGuideBar(ToolBase tool, GuideBar guideBar)
		{
			if (_tool.Equals(tool))
			{
				// Recomputes the page location after the client location changed, for example
				// while dragging.
				guideBar.Location = TransformPointToOutputUnit(ViewControl, guideBar.ClientLocation);
			}
		}

		public void RemoveGuideBar(ToolBase tool, GuideBar guideBar)
		{
			if (_tool.Equals(tool))
			{
				// Removal marks the document modified but does not redraw here.
				_guideBars.Remove(guideBar);
				isModified = true;
			}
		}

		public void UpdateGuideBarPos(ToolBase tool, GuideBar guideBar)
		{
			// Unlike the other guide methods this one also accepts a null tool, so code outside
			// any tool can resync a bar. It maps the page location to client pixels and updates
			// only the axis the bar lies on: Y for a horizontal bar, X for a vertical one.
			if (_tool.Equals(tool) || tool == null)
			{
				PointF p = guideBar.Location;
				Point c = TransformPointToClient(ViewControl, p);
				Point l = guideBar.ClientLocation;
				if (guideBar.Orientation == Orientation.Horizontal)
					l.Y = c.Y;
				else
					l.X = c.X;
				guideBar.ClientLocation = l;
			}
		}

		public GuideBar HitTestGuideBar(ToolBase tool, PointF point)
		{
			// Hit testing needs the active tool and visible guides. A point inside the label
			// rectangle from (0,0) to the label size returns null, so guides can only be grabbed
			// outside the label.
			if (_tool.Equals(tool) && UserSettings.Current.GuideVisible)
			{
				if (Page == null)
				{
					return null;
				}

				SizeD s = Page.GetLabelSize(this._viewHost.CurLayout, null);
				RectD r = new RectD(PointD.Empty, s);
				PointD p = new PointD(point.X, point.Y);
				if (r.Contains(p))
				{
					return null;
				}
				return _guideBars.HitTest(point);
			}
			return null;
		}

		/// <summary>
		/// 最も近いガイドバーを探します
		/// </summary>
		/// <param name="points"></param>
		/// <param name="orientation"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public bool FindNearestGuideBar(PointD[] points, Orientation orientation, out SizeD offset)
		{
			// Multi-point guide snap: each point is tested on its own, and the smallest offset on
			// the requested axis among the points that snapped wins.
			offset = SizeD.Empty;
			bool snap = IsGuideBar && UserSettings.Current.GuideVisible && UserSettings.Current.GuideSnap;
			if (snap)
			{
				SizeD[] minOffsets = new SizeD[points.Length];
				for (int i = 0; i < minOffsets.Length; i++)
					minOffsets[i] = SizeD.Empty;
				int movedCount = 0;
				for (int i = 0; i < points.Length; i++)
				{
					// Offsets are packed: a failed point's out value lands in slot movedCount and
					// is overwritten by the next success. Slots 0..movedCount-1 therefore hold
					// only hits.
					snap = FindNearestGuideBar(points[i], orientation, out minOffsets[movedCount]);
					if (snap)
						movedCount++;
				}
				// For example, points with hits -0.8 and 0.3 on the X axis give offset.Width 0.3,
				// since |0.3| < |-0.8|. No hits keeps the offset empty and returns false.
				if (movedCount > 0)
				{
					if (orientation == Orientation.Horizontal)
					{
						//水平ガイドバー => 垂直線
						offset.Width = minOffsets[0].Width;
						for (int i = 0; i < movedCount; i++)
						{
							if (Math.Abs(minOffsets[i].Width) < Math.Abs(offset.Width))
							{
								offset.Width = minOffsets[i].Width;
							}
						}
					}
					else
					{
						//垂直ガイドバー => 水平線
						offset.Height = minOffsets[0].Height;
						for (int i = 0; i < movedCount; i++)
						{
							if (Math.Abs(minOffsets[i].Height) < Math.Abs(offset.Height))
							{
								offset.Height = minOffsets[i].Height;
							}
						}
					}
				}
				snap = movedCount > 0;
			}
			return snap;
		}

		public bool FindNearestGuideBar(PointD point, Orientation orientation, out SizeD offset)
		{
			PageView view = ViewControl as PageView;
			// Snap tolerance is 5 pixels in each direction, converted to output units, so it
			// shrinks in page units as the view zooms in. The view must be a PageView here, as no
			// null check is made.
			Size size = new Size(5, 5);
			SizeF fsize = view.TransformSizeToOutputUnit(size);
			SizeD tolerance = new SizeD(fsize.Width, fsize.Height);
			offset = SizeD.Empty;
			bool snap = IsGuideBar && UserSettings.Current.GuideVisible && UserSettings.Current.GuideSnap;
			if (snap)
			{
				snap = false;
				for (int i = 0; i < _guideBars.Count; i++)
				{
					GuideBar guide = _guideBars[i];
					// Horizontal movement snaps to vertical bars by X, and vertical movement snaps
					// to horizontal bars by Y. For example, with tolerance 1.0 and point.X 10,
					// bars at X 10.6 and 9.2 give offsets 0.6 and -0.8, and 0.6 wins. On equal
					// distances the first bar found is kept.
					if (orientation == Orientation.Horizontal && guide.Orientation == Orientation.Vertical)
					{
						//水平ガイドバー => 垂直線
						double toleranceX = guide.Location.X - point.X;
						if (Math.Abs(toleranceX) <= tolerance.Width)
						{
							if (!snap)
							{
								offset.Width = toleranceX;
								snap = true;
							}
							else
							{
								if (Math.Abs(toleranceX) < Math.Abs(offset.Width))
								{
									offset.Width = toleranceX;
								}
							}
						}
					}
					else
						if (orientation == Orientation.Vertical && guide.Orientation == Orientation.Horizontal)
						{
							//垂直ガイドバー => 水平線
							double toleranceY = guide.Location.Y - point.Y;
							if (Math.Abs(toleranceY) <= tolerance.Height)
							{
								if (!snap)
								{
									offset.Height = toleranceY;
									snap = true;
								}
								else
								{
									if (Math.Abs(toleranceY) < Math.Abs(offset.Height))
									{
										offset.Height = toleranceY;
									}
								}
							}
						}
				}
			}
			return snap;
		}

		/// <summary>
		/// グリッドの移動量。多数なら最小域へ。確定時はこちらを利用
		/// </summary>
		/// <param name="points"></param>
		/// <param name="orientation"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public bool FindNearestGrid(PointD[] points, Orientation orientation, out SizeD offset)
		{
			offset = SizeD.Empty;
			// Grid snap needs only the GridSnap setting. The return value is that setting, because
			// each single-point call returns it unchanged.
			bool snap = UserSettings.Current.GridSnap;
			if (snap)
			{
				SizeD[] minOffsets = new SizeD[points.Length];
				for (int i = 0; i < minOffsets.Length; i++)
					minOffsets[i] = SizeD.Empty;
				for (int i = 0; i < points.Length; i++)
				{
					// Unlike the guide version, every point's offset is kept in its own slot,
					// since grid snapping always produces an offset.
					snap = FindNearestGrid(points[i], orientation, out minOffsets[i]);
				}

				// The smallest absolute offset on the requested axis among all points is chosen,
				// so the point closest to a grid line decides the shift for the whole set.
				if (orientation == Orientation.Horizontal)
				{
					offset.Width = minOffsets[0].Width;
					for (int i = 0; i < points.Length; i++)
					{
						if (Math.Abs(minOffsets[i].Width) < Math.Abs(offset.Width))
						{
							offset.Width = minOffsets[i].Width;
						}
					}
				}
				else
				{
					offset.Height = minOffsets[0].Height;
					for (int i = 0; i < points.Length; i++)
					{
						if (Math.Abs(minOffsets[i].Height) < Math.Abs(offset.Height))
						{
							offset.Height = minOffsets[i].Height;
						}
					}
				}
			}
			return snap;
		}
		public bool FindNearestGridKey(PointD[] points, Orientation orientation, out SizeD offset, Keys key)
		{
			offset = SizeD.Empty;
			bool snap = UserSettings.Current.GridSnap;
			if (snap)
			{
				SizeD[] minOffsets = new SizeD[points.Length];
				for (int i = 0; i < minOffsets.Length; i++)
					minOffsets[i] = SizeD.Empty;
				for (int i = 0; i < points.Length; i++)
				{
					snap = FindNearestGridKey(points[i], orientation, out minOffsets[i],key);
				}

				// Arrow-key grid stepping: Right and Down use the second point's offset and Left
				// and Up the first, so Right and Down need at least two points. Keys that don't
				// match the orientation leave the offset at zero.
				if (orientation == Orientation.Horizontal)
				{
					if (key == Keys.Right)
						offset.Width = minOffsets[1].Width;
					else if (key == Keys.Left)
						offset.Width = minOffsets[0].Width;
				}
				else
				{
					if(key == Keys.Down)
						offset.Height = minOffsets[1].Height;
					else if(key == Keys.Up)
						offset.Height = minOffsets[0].Height;
				}
			}
			return snap;
		}

		/// <summary>
		/// 最も近いグリッドの移動量を取得します
		/// </summary>
		/// <param name="point"></param>
		/// <param name="orientation"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public bool FindNearestGrid(PointD point, Orientation orientation, out SizeD offset)
		{
			offset = SizeD.Empty;
			bool snap = UserSettings.Current.GridSnap;
			if (snap)
			{
				// Grid spacing comes from user settings. It is used as a divisor, so a zero
				// interval gives infinite or NaN offsets.
				double grid = UserSettings.Current.GridInterval;
				if (orientation == Orientation.Horizontal)
				{
					// Finds the two nearest grid lines and keeps the smaller shift. For example,
					// interval 5 and X 12: index 2, next 3, offsets 10-12=-2 and 15-12=3, so -2.
					// On a tie the lower line wins.
					int index = (int)(point.X / grid);
					int nextIndex = index + 1;
					// The cast truncates toward zero, so for negative coordinates the second line
					// is one step further negative. For example, X -7: index -1, next -2, offsets
					// 2 and -3, so 2.
					if (point.X < 0)
						nextIndex = index - 1;
					double offsetWidth = grid * index - point.X;
					double offsetNextWidth = grid * nextIndex - point.X;
					offset.Width = Math.Abs(offsetWidth) <= Math.Abs(offsetNextWidth) ? offsetWidth : offsetNextWidth;
				}
				else
				{
					int index = (int)(point.Y / grid);
					int nextIndex = index + 1;
					if (point.Y < 0)
						nextIndex = index - 1;
					double offsetHeight = grid * index - point.Y;
					double offsetNextHeight = grid * nextIndex - point.Y;
					offset.Height = Math.Abs(offsetHeight) <= Math.Abs(offsetNextHeight) ? offsetHeight : offsetNextHeight;
				}
			}
			return snap;
		}

		public bool FindNearestGridKey(PointD point, Orientation orientation, out SizeD offset,Keys key)
		{
			offset = SizeD.Empty;
			bool snap = UserSettings.Current.GridSnap;
			if (snap)
			{
				// Computes the shift to the grid line on each side and picks one by key instead of
				// by distance. For example, interval 5 and X 12: Left gives -2, Right gives 3. A
				// point already on a line, X 10, gives Left 0 and Right 5.
				double grid = UserSettings.Current.GridInterval;
				if (orientation == Orientation.Horizontal)
				{
					int index = (int)(point.X / grid);
					int nextIndex = index + 1;
					double offsetMinWidth = 0;
					double offsetMaxWidth = 0;

					// Negative coordinates swap roles because truncation rounds toward zero. For
					// example, X -7 gives index -1 and next -2, so Left gives -10+7=-3 and Right
					// gives -5+7=2.
					if (point.X < 0)
					{
						nextIndex = index - 1;
						offsetMinWidth = grid * nextIndex - point.X;
						offsetMaxWidth = grid * index - point.X;
					}
					else
					{
						offsetMinWidth = grid * index - point.X;
						offsetMaxWidth = grid * nextIndex - point.X;
					}
					if (key == Keys.Right)
						offset.Width = offsetMaxWidth;
					else if (key == Keys.Left)
						offset.Width = offsetMinWidth;
				}
				else
				{
					int index = (int)(point.Y / grid);
					int nextIndex = index + 1;

					double offsetMinHeight=0;
					double offsetMaxHeight=0;

					if (point.Y < 0)
					{
						nextIndex = index - 1;
						offsetMinHeight = grid * nextIndex - point.Y;
						offsetMaxHeight = grid * index - point.Y;
					}
					else
					{
						offsetMinHeight = grid * index - point.Y;
						offsetMaxHeight = grid * nextIndex - point.Y;
					}
					if (key == Keys.Up)
						offset.Height = offsetMinHeight;
					else if (key == Keys.Down)
						offset.Height = offsetMaxHeight;
				}
			}
			return snap;
		}
		
		public bool FindNearestPos(PointD[] points, Orientation orientation, out SizeD offset)
		{
			//グリッド・ガイドバーのうち移動量の小さい方を返す
			SizeD guideBarOffset;
			// Both snap searches always run. The result is whichever applies, or the smaller of
			// the two.
			bool guideSnap = FindNearestGuideBar(points, orientation, out guideBarOffset);
			SizeD gridOffset;
			bool gridSnap = FindNearestGrid(points, orientation, out gridOffset);
			offset = SizeD.Empty;

			// When both snap, the guide offset is kept unless the grid offset is strictly smaller
			// on this axis, so equal distances favour the guide. For example, guide -0.4 and grid
			// 0.3 picks the grid.
			if (guideSnap && gridSnap)
			{
				//グリッド、ガイドバー末端ともにヒット
				offset = guideBarOffset;
				if (orientation == Orientation.Horizontal)
				{
					if (Math.Abs(gridOffset.Width) < Math.Abs(guideBarOffset.Width))
					{
						offset = gridOffset;
					}
				}
				else
				{
					if (Math.Abs(gridOffset.Height) < Math.Abs(guideBarOffset.Height))
					{
						offset = gridOffset;
					}
				}
			}
			else if (guideSnap)
			{
				//ガイドバー末端ヒット
				offset = guideBarOffset;
			}
			else if (gridSnap)
			{
				//グリッドヒット
				offset = gridOffset;
			}
			return guideSnap || gridSnap;
		}

		public bool SnapPoint(ref PointF point)
		{
			//点の吸着処理
			PointD p = new PointD(point.X, point.Y);
			// The point is snapped one axis at a time, and only the component of each result on
			// that axis is applied. An X snap cannot disturb Y.
			PointD[] ps = new PointD[] { p };
			SizeD s = SizeD.Empty;
			SizeD offset = SizeD.Empty;

			bool snapX = this.FindNearestPos(ps, Orientation.Horizontal, out s);
			if (snapX == true)
			{
				offset.Width = s.Width;
			}
			bool snapY = this.FindNearestPos(ps, Orientation.Vertical, out s);
			if (snapY == true)
			{
				offset.Height = s.Height;
			}

			point.X = (float)(point.X + offset.Width);
			point.Y = (float)(point.Y + offset.Height);
			// Non-short-circuit OR, true when either axis moved. The point is updated in place
			// through ref even when only one axis snapped.
			return snapX | snapY;
		}

		#endregion

		#region ToolEvent

		public void EndTool(ToolBase tool)
		{
			if (_tool.Equals(tool))
			{
				// A finished tool goes back to the editing tool that fits the current view mode. A
				// tool that is no longer active cannot end someone else's.
				ToolEvent toolEvent = IsSheet == false ? ToolEvent.Editing : ToolEvent.EditingSheet;
				SetTool(toolEvent, null);
			}
		}

		public void SelectParts(ToolBase tool, PartsBase parts)
		{
			if (_tool.Equals(tool))
			{
				// The part itself is the event sender. Only the active tool can report a
				// selection.
				OnSelectedPartsChanged(parts);
			}
		}

		public void DeSelectParts()
		{
			OnSelectedPartsChanged(null);
		}

		//==============================
		//パーツ選択を解除
		//==============================
		public void SelectionFree()
		{
			// Deselects every part, rebuilds handles, then notifies with a null sender to mean
			// nothing is selected.
			foreach (PartsBase parts in PartsList)
			{
				parts.Selected = false;
			}

			UpdateHandles();
			OnSelectedPartsChanged(null);
		}

		#endregion

		/// <summary>
		/// Static, so the flag is shared by every ToolManager instance. Page_Changing records no
		/// undo while it is false.
		/// </summary>
		private static bool undoFontFlag = true;		//テキストボックスを開いていてゴミ箱マークでレイアウト変更しクリアを押した場合,falseとしアンドゥ動作をキャンセルする。(2012.11.04)

		#region ツールアクション処理

		public bool DoUndo
		{
			get
			{
				return doUndo;
			}
			set
			{
				// When false, Page_Changing records no undo step for page changes.
				doUndo = value;
			}
		}

		public static bool UndoFontFlag
		{
			get
			{
				return undoFontFlag;
			}
			set
			{
				undoFontFlag = value;
			}
		}

		protected virtual void Page_Changing(object sender, EventArgs e)
		{
			//セットへの設定回数を減らすため
			if (sender is Page && doEditUndoRedo == false && DoUndo == true && undoFontFlag == true)	//テキストボックスを開いていてゴミ箱マークでレイアウト変更しクリアを押した場合,falseとしアンドゥ動作をキャンセルする。(2012.11.04)
			{
				this.ViewHost.MakeUndo();
			}

			OnEditStateChanged();
		}

		protected virtual void Page_ChangingCancel(object sender, EventArgs e)
		{
			// A cancelled change throws away the undo snapshot Page_Changing took.
			this.ViewHost.CancelUndo();
		}

		bool doUndo = true;	//Fontアンドゥ 動作フラグ 2012.08.07

		protected virtual void Page_TimerEventProcessor(Object sender, EventArgs e)
		{
			// Stop the Timer. 
			timer.Stop();
			// Runs once the debounce timer fires. The timer is stopped first so the tick doesn't
			// repeat, and the selection update runs with bDoPropInit forced false. The finally
			// block restores the saved value and clears timerStart even if the update throws.
			bool bDoPropInit = AppShareCommand.bDoPropInit;
			try
			{
				AppShareCommand.bDoPropInit = false;
				PartsList_PartsSelectedChanged(Page, EventArgs.Empty);
			}
			catch
			{
				//何もしない
			}
			finally
			{
				timerStart = false;
				AppShareCommand.bDoPropInit = bDoPropInit;
			}
		}



		protected virtual void Page_Changed(object sender, EventArgs e)
		{
			// Nothing runs while undo or redo installs a page, so restoring a page keeps the redo
			// history.
			if ((doEditUndoRedo == false))//EditUndo/EditRedo中は処理しない☆
			{
				// Any real edit invalidates redo.
				this.ViewHost.ResetRedo();

				// Type 0 paper has no sheet view, so the display falls back to label mode.
				if (this.ViewHost.Page.Paper.SurfacesType == 0)
				{
					IsSheet = false;
				}
				//エラー色変更による処理　背景入力エラーはチェックしない
				if (!(this._tool is ImportBackGround))
				{
					// Many changes in quick succession restart the same 10 ms timer, so selection
					// handles and properties update once after the last change instead of on every
					// change.
					if (timerStart)
					{
						timer.Stop();
					}

					timer.Enabled = true;
					timer.Interval = waitTime;
					timerStart = true;
					timer.Start();
				}
				else
				{
					// With the background tool active, the debounce is skipped: the view redraws
					// at once and BackGroundSelected is raised again.
					ViewControl.Refresh();


					OnBackGroundSelected();
				}
			}
		}

		/// <summary>
		/// True from when Page_Changed starts the timer until its tick finishes. It tells
		/// Page_Changed to stop a pending timer before restarting it.
		/// </summary>
		bool timerStart = false;
		static int waitTime = 10; //10(ms)待ってからPartsList_PartsSelectedChangedを実行するようにする。(2012.12.04 通常の処理でキー押下したときの２重描画問題）
		protected virtual void Page_SizeChanged(object sender, EventArgs e)
		{
			// The host resizes its layout area for the current mode.
			OnPageSizeChanged();
		}

		protected virtual void Page_LayoutTypeChanged(object sender, EventArgs e)
		{
			//ユーザーがラベル単位で操作する物で、シートタイプにした上で
			//Editingモードに移行するとレイアウトできなくなる不具合を修正
			if (!IsSheet)
			{
				//ページレイアウト変更（横向き→縦向き）項目を追加（2012.07.20）
				SelectionFree();
			}
			this.ViewHost.ResetRedo();
			// The layout list is rebuilt, not just updated, after an orientation change. Resetting
			// the position to -1 before assigning 0 forces the SelectionLabelPos setter to load
			// layout 0 and redraw, even when 0 was already selected.
			Page.ReconstructLayoutList();
			this._selectionLabelPos = -1;
			this.SelectionLabelPos = 0;
		}

		protected virtual void Page_PaperChanged(object sender, EventArgs e)
		{
			//ユーザーがラベル単位で操作する物で、シートタイプにした上で
			//Editingモードに移行するとレイアウトできなくなる不具合を修正
			if (!IsSheet)
			{
				SelectionFree();
			}
			// Paper changes call UpdateLayoutList rather than ReconstructLayoutList, then reset to
			// label 0 the same way and raise PaperChanged last.
			Page.UpdateLayoutList();
			this._selectionLabelPos = -1;
			this.SelectionLabelPos = 0;
			OnPaperChanged(e);
		}

		#endregion	

		//==============================
		//ハンドルの更新
		//==============================
		public void UpdateHandles()
		{
			// A global switch skips the whole rebuild, leaving the old handles and IsPropertyLink
			// flags as they were.
			if (EvvoDex.Template.Common.AppShareCommand.bHandleRenderStop)
			{
				return;
			}

			// One handle set is added per selected part, and only while IsAuthority is true.
			_handles.Clear();
			if (PartsList != null)
			{
				foreach (PartsBase parts in PartsList)
				{
					if (parts.Selected && IsAuthority)
					{
						_handles.AddHandle(parts);
					}
				}
			}

			if (PartsList != null)
			{
				PartsCollection selectedPartsCol = new PartsCollection();
				foreach (PartsBase parts in PartsList)
				{
					// IsPropertyLink is cleared on every part, then set on one selected part only.
					// For example, with A, B and C selected in list order, only C is linked.
					parts.IsPropertyLink = false;

					if (parts.Selected && IsAuthority)
					{
						selectedPartsCol.Add(parts);
					}
				}

				if (selectedPartsCol.Count > 0)
				{
					foreach (PartsBase parts in selectedPartsCol)
					{
						if (IsPartsEditObject(selectedPartsCol, parts))
						{
							parts.IsPropertyLink = true;
						}
					}
				}
			}

			// The sender is the handle collection, and the default implementation just redraws the
			// view.
			OnHandlesChanged(_handles);
		}


		public Handle HitTestHandles(PartsBase parts, PointD point)
		{
			return _handles.HitTest(parts, point);
		}

		public bool IsPartsEditObject(PartsCollection selectedList, PartsBase parts)
		{
			// True only when parts is the last entry of selectedList, so the most recently ordered
			// selected part becomes the edit target. An empty list gives false.
			bool isPartsEditObject = false;

			if (selectedList.Count > 0)
			{
				PartsBase targetParts = selectedList[selectedList.Count - 1] as PartsBase;
				if (parts == targetParts)
				{
					isPartsEditObject = true;
				}
			}
			return isPartsEditObject;
		}

		public void UpdateToolParts(ToolBase tool, PartsBase toolParts)
		{
			if (_tool.Equals(tool))
			{
				// A null part means the tool is done: in-progress parts are disposed, the list is
				// cleared and the cursor returns to select. A non-null part is appended. Either
				// way the view redraws, and only the active tool is allowed to do this.
				if (toolParts == null)
				{
					ViewControl.Cursor = ToolCursors.Select;
					foreach (PartsBase parts in _toolPartsList)
					{
						parts.Dispose();
					}
					if (_toolPartsList.Count > 0) _toolPartsList.Clear();
				}
				else
				{
					_toolPartsList.Add(toolParts);
				}
				OnToolPartsChanged(this);
			}
		}

		public void UpdateToolPartsList(ToolBase tool, PartsCollection partsList)
		{
			if (_tool.Equals(tool))
			{
				// Same contract as UpdateToolParts, for several parts at once: null disposes and
				// clears, otherwise each part is appended.
				if (partsList == null)
				{
					ViewControl.Cursor = ToolCursors.Select;
					foreach (PartsBase parts in _toolPartsList)
					{
						parts.Dispose();
					}
					_toolPartsList.Clear();
				}
				else
				{
					foreach (PartsBase parts in partsList)
					{
						_toolPartsList.Add(parts);
					}
				}
				OnToolPartsChanged(this);
			}
		}

		public void BeginUpdateToolParts(ToolBase tool)
		{
			if (_tool.Equals(tool))
			{
				// Begin and End must be called in pairs by the same active tool so batched changes
				// to the tool parts list redraw once at the end.
				_toolPartsList.BeginUpdateParts();
			}
		}

		public void EndUpdateToolParts(ToolBase tool, bool refresh)
		{
			if (_tool.Equals(tool))
			{
				_toolPartsList.EndUpdateParts(refresh);
			}
		}

		protected virtual void ToolPartsList_PartsChanged(object sender, EventArgs e)
		{
			OnToolPartsChanged(sender);
		}

		public void AddParts(ToolBase tool, PartsBase parts)
		{
			if (_tool.Equals(tool))
			{
				// The new part is selected before it is added, and the selection handler runs
				// right away with the page as sender, so handles appear without waiting for the
				// list's own events.
				parts.Selected = true;
				PartsList.Add(parts);
				PartsList_PartsSelectedChanged(Page, EventArgs.Empty);
			}
		}

		public void RemoveParts(ToolBase tool, PartsBase parts)
		{
			if (_tool.Equals(tool))
			{
				PartsList.Remove(parts);
			}
		}

		public void AddUngroupingParts(ToolBase tool, PartsCollection grpPartsList)
		{
			if (_tool.Equals(tool))
			{
				// Runs inside a selection-update bracket so the deselections and additions are
				// reported as one selection change at EndUpdatePartsSelected.
				PartsCollection partsList = PartsList;
				partsList.BeginUpdatePartsSelected();
				for (int i = 0; i < partsList.Count; i++)
				{
					partsList[i].Selected = false;
				}
				for (int i = 0; i < grpPartsList.Count; i++)
				{
					partsList.Add(grpPartsList[i]);
				}
				// Leaves only the last part of the list selected. That is the last group member
				// when grpPartsList has entries.
				partsList[partsList.Count - 1].Selected = true;
				//UpdateParts退避処理のために
				partsList.EndUpdatePartsSelected();
			}
		}

		public event EventHandler ToolEventChanged;

		protected virtual void OnToolEventChanged()
		{
			if (ToolEventChanged != null)
			{
				// The sender is the boxed ToolEvent value, not this manager.
				ToolEventChanged(_toolEvent, EventArgs.Empty);
			}
		}

		protected virtual void OnToolPartsChanged(object sender)
		{
			// The default just redraws, so in-progress parts and z-order changes become visible.
			ViewControl.Refresh();
		}
		public event EventHandler SelectedPartsChanged;

		protected virtual void OnSelectedPartsChanged(object sender)
		{
			if (SelectedPartsChanged != null)
			{
				SelectedPartsChanged(sender, EventArgs.Empty);
			}
		}

		protected virtual void OnHandlesChanged(object sender)
		{
			try
			{
				// Redraw failures are logged and ignored, so rebuilding handles never throws out
				// of UpdateHandles.
				if (ViewControl != null)
				{
					ViewControl.Refresh();
				}
			}
			catch (Exception err)
			{
				Trace.Template.TraceData(TraceEventType.Warning, 0, err);
			}
		}

		public event EventHandler EditStateChanged;

		protected void OnEditStateChanged()
		{
			if (EditStateChanged != null)
			{
				EditStateChanged(this, EventArgs.Empty);
			}
		}

		public EventHandler TargetPageChanged;

		protected void OnTargetPageChanged(EventArgs e)
		{
			if (TargetPageChanged != null)
			{
				TargetPageChanged(this, e);
			}
		}

		protected virtual void OnPageSizeChanged()
		{
			try
			{
				// Handles the case where the host is gone by doing nothing, and logs any exception
				// from the resize.
				if (this.ViewHost != null)
				{
					this.ViewHost.SetLayoutSize(IsSheet);
				}
			}
			catch (Exception err)
			{
				Trace.Template.TraceData(TraceEventType.Warning, 0, err);
			}
		}


		public EventHandler TargetLayoutChanged;

		protected void OnTargetLayoutChanged(EventArgs e)
		{
			if (TargetLayoutChanged != null)
			{
				TargetLayoutChanged(this, e);
			}

			// Handles are rebuilt after every layout switch even when nobody listens to
			// TargetLayoutChanged.
			PartsList_PartsSelectedChanged(this, e);
		}


		public event EventHandler BackGroundSelected;

		protected virtual void OnBackGroundSelected()
		{
			if (BackGroundSelected != null)
			{
				BackGroundSelected(this, EventArgs.Empty);
			}
		}

		#region オーバーライドプロパティ

		public bool IsExistParts
		{
			get
			{
				bool isExistParts = false;
				// The checks below report true only while the plain editing tool is active. Sheet
				// editing and import tools disable them all.
				if (_tool is Editing)
				{
					if (_toolEditing.PartsCount > 0)
					{
						isExistParts = true;
					}
				}
				return isExistParts;
			}
		}

		public bool IsSelectingParts
		{
			get
			{
				if (_tool is Editing)
				{
					return _toolEditing.IsSelectingParts;
				}
				return false;
			}
		}

		public bool CanEditUndo
		{
			get { return this.ViewHost.CanUndo; }
		}

		public bool CanEditRedo
		{
			get { return this.ViewHost.CanRedo; }
		}

		/// <summary>
		/// Cut, copy, delete, rotate, flip and centring all use one rule: at least one editable
		/// part is selected and no locked part is.
		/// </summary>
		public bool CanEditCut
		{
			get
			{
				bool canEditCut = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canEditCut = true;
					}
				}
				return canEditCut;
			}
		}

		public bool CanEditCopy
		{
			get
			{
				bool canEditCopy = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canEditCopy = true;
					}
				}
				return canEditCopy;
			}
		}

		public bool CanEditPaste
		{
			get
			{
				bool canEditPaste = false;
				if (_tool is Editing)
				{
					// Paste is possible when the clipboard holds this program's own parts format,
					// named from the PartsCollection type name plus the product name, or when it
					// holds any image.
					if (Clipboard.ContainsData(DataFormats.GetFormat(typeof(PartsCollection).FullName + ":" + Application.ProductName).Name))
					{
						canEditPaste = true;
					}
					//クリップボードの画像 Mar.29.2013
					else if (Clipboard.ContainsImage())
					{
						canEditPaste = true;
					}
				}
				return canEditPaste;
			}
		}

		public bool CanEditDelete
		{
			get
			{
				bool canEditDelete = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canEditDelete = true;
					}
				}
				return canEditDelete;
			}
		}

		public bool CanEditSelectAll
		{
			get
			{
				bool canEditSelectAll = false;
				if (_tool is Editing)
				{
					// Select-all is offered only while fewer parts are selected than are visible.
					if (_toolEditing.SelectingPartsCount < _toolEditing.VisiblePartsCount)
					{
						canEditSelectAll = true;
					}
				}
				return canEditSelectAll;
			}
		}

		public bool CanEditSelectCancel
		{
			get
			{
				bool canEditSelectCancel = false;
				if (_tool is Editing)
				{
					if (_toolEditing.SelectingPartsCount > 0)
					{
						canEditSelectCancel = true;
					}
				}
				return canEditSelectCancel;
			}
		}

		public bool CanCellProperty
		{
			get
			{
				bool canCellProperty = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						if (_toolEditing.IsSlectedCellInTableParts)
						{
							canCellProperty = true;
						}
					}
				}
				return canCellProperty;
			}
		}

		public bool CanLineProperty
		{
			get
			{
				bool canLineProperty = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						if (_toolEditing.IsRightClickedOnLine)
						{
							canLineProperty = true;
						}
					}
				}
				return canLineProperty;
			}
		}

		public int SelectdLine(ref int lineIndex)
		{
			// The editing tool's list holds the line ID at index 0 and the line index at index 1,
			// so it needs at least two entries. The list is cleared afterwards, which consumes the
			// pick.
			List<int> lineIndexs = _toolEditing.SelectedLine;
			int lineID = lineIndexs[0];
			lineIndex = lineIndexs[1];
			lineIndexs.Clear();
			return lineID;
		}


		public void DoEditUndo()
		{
			// The flag stays set for the whole swap so the page events raised while installing the
			// restored page record no new undo and keep redo. It is cleared on both exit paths.
			doEditUndoRedo = true;//EditUndo→CurLayoutChange時のUndoを防止☆
			Page wPage = this.ViewHost.DoEditUndo();
			// A null result means there is nothing to undo, and the current page is left alone.
			if (wPage == null)
			{
				doEditUndoRedo = false;
				return;
			}
			// The current page is disposed before the restored one is installed through the Page
			// setter, which moves every event handler.
			Page.Dispose();
			Page = wPage;
			ResetUndoProperty(Page);                        //Undo時に取得しておいた小片用紙サイズ・余白を戻す。(2012.07.06)
			// The label position is forced back to 0 as in Page_LayoutTypeChanged, so the restored
			// page's first layout is loaded and redrawn.
			this._selectionLabelPos = -1;
			this.SelectionLabelPos = 0;
			doEditUndoRedo = false;
		}

		public void DoEditRedo()
		{
			doEditUndoRedo = true;//EditUndo→CurLayoutChange時のUndoを防止☆
			// Mirrors DoEditUndo with the host's redo stack.
			Page wPage = this.ViewHost.DoEditRedo();
			if (wPage == null)
			{
				doEditUndoRedo = false;
				return;
			}
			Page.Dispose();
			Page = wPage;
			ResetUndoProperty(Page);                        //Undo時に取得しておいた小片用紙サイズ・余白を戻す。(2012.07.06)
			this._selectionLabelPos = -1;
			this.SelectionLabelPos = 0;
			doEditUndoRedo = false;
		}
		//Undo時に取得しておいた小片用紙サイズ・余白を戻す処理 2012.07.05
		private void ResetUndoProperty(Page page)
		{
			// After undo or redo, every image data frame in every layout gets IsUndo cleared and
			// its image source rebuilt. Groups are searched recursively.
			foreach (Layout layout in page.LayoutList)
			{
				foreach (PartsBase parts in layout.PartsList)
				{
					if (parts is DataFrame)
					{
						DataFrame dataFrame = parts as DataFrame;
						if (dataFrame != null)
						{
							if (dataFrame.FrameType == FrameTypes.Image)
							{
								(dataFrame.InternalParts as FieldImage).IsUndo = false;
								dataFrame.UpdateImageSource();
							}
						}
					}
					else if (parts is GroupBase)			//Undo時に取得しておいた小片用紙サイズ・余白を戻す処理 2012.07.05 グループ時の対応
					{
						ResetGroupUndoProperty(parts);
					}
				}
			}

		}



		//Undo時に取得しておいた小片用紙サイズ・余白を戻す処理 2012.07.05 グループ時の対応
		private void ResetGroupUndoProperty(PartsBase parts)
		{
			// Inside groups, nested groups are searched recursively, but image frames only get
			// IsUndo cleared; UpdateImageSource is not called for them here.
			foreach (PartsBase subParts in (parts as GroupBase).PartsList)
			{
				if (subParts is GroupBase)
				{
					ResetGroupUndoProperty(subParts);
				}
				else
					if (subParts is DataFrame)
					{
						DataFrame dataFrame = subParts as DataFrame;
						if (dataFrame != null)
						{
							if (dataFrame.FrameType == FrameTypes.Image)
							{
								(dataFrame.InternalParts as FieldImage).IsUndo = false;
							}
						}
					}
			}
		}


		public void DoEditCut()
		{
			if (_tool is Editing)
			{
				bool isCut = false;
				// A failed cut and a thrown exception both end up in the warning dialog. Only a
				// successful cut raises EditStateChanged.
				try
				{
					isCut = _toolEditing.Cut();
				}
				catch
				{
					isCut = false;
				}
				if (isCut == true)
				{
					OnEditStateChanged();
				}
				else
				{
					MessageBox.Show("メモリ不足のため、切り取り操作に失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		public void DoEditCopy()
		{
			if (_tool is Editing)
			{
				bool isCopy = false;
				try
				{
					isCopy = _toolEditing.Copy();
				}
				catch
				{
					isCopy = false;
				}
				if (isCopy == true)
				{
					OnEditStateChanged();
					// After a successful copy the stored paste point is removed.
					_viewHost.DeletePastePoint();
				}
				else
				{
					MessageBox.Show("メモリ不足のため、コピー操作に失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		public void DoEditPaste(object param)
		{
			if (_tool is Editing)
			{
				// Paste has no try/catch, so exceptions from the tool reach the caller. A false
				// result shows the warning dialog.
				if (_toolEditing.Paste(param) == true)
				{
					OnEditStateChanged();
					_viewHost.DeletePastePoint();
				}
				else
				{
					MessageBox.Show("メモリ不足のため、貼り付け操作に失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		public void DoEditDelete()
		{
			if (_tool is Editing)
			{
				if (_toolEditing.Delete() == true)
				{
					OnEditStateChanged();
				}
			}
		}

		public void DoEditSelectAll()
		{
			if (_tool is Editing)
			{
				if (_toolEditing.SelectAll() == true)
				{
					OnEditStateChanged();
				}
			}
		}

		public bool DoEditSelectCancel()
		{
			bool newIsChange = true;					//選択後、未入力データダイアログを開放するようにする（2012.07.20)
			if (_tool is Editing)
			{
				// Empty selected data frames are handled first, which may delete parts or ask the
				// user. DeleteEmptyParts never writes the flag, so it stays true and the selection
				// is always cancelled.
				DeleteEmptyParts(ref newIsChange);
				if (newIsChange == true)
				{
					_toolEditing.SelectCancel();
					OnEditStateChanged();
				}
			}
			return newIsChange;
		}

		//==============================
		//イメージインポート
		//==============================
		public bool CanImportParts
		{
			get
			{
				// Import is allowed by default and blocked while sheet editing is active, while
				// the background tool is active in sheet mode, or without IsAuthority.
				bool canLayoutImport = true;
				if (_tool is EditingSheet)
				{
					canLayoutImport = false;
				}
				if (IsSheet && _tool is ImportBackGround)
				{
					canLayoutImport = false;
				}
				//印刷可能不可能の場所使用権限（2012.07.20）
				if (false == IsAuthority)
				{
					canLayoutImport = false;
				}
				return canLayoutImport;
			}
		}

		public bool CanLayoutZOrderFront
		{
			get
			{
				bool canLayoutZOrderFront = false;
				if (_tool is Editing)
				{
					// Z-order moves need at least two parts, some selected and not all selected,
					// since moving every part changes nothing. All four z-order checks share this
					// rule.
					if ((_toolEditing.PartsCount >= 2) && (_toolEditing.IsSelectingParts) && (_toolEditing.SelectingPartsCount < _toolEditing.PartsCount))
					{
						if (_toolEditing.IsSelectUneditableParts == false)
						{
							canLayoutZOrderFront = true;
						}
					}
				}
				return canLayoutZOrderFront;
			}
		}

		public bool CanLayoutZOrderForward
		{
			get
			{
				bool canLayoutZOrderForward = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.PartsCount >= 2) && (_toolEditing.IsSelectingParts) && (_toolEditing.SelectingPartsCount < _toolEditing.PartsCount))
					{
						if (_toolEditing.IsSelectUneditableParts == false)
						{
							canLayoutZOrderForward = true;
						}
					}
				}
				return canLayoutZOrderForward;
			}
		}

		public bool CanLayoutZOrderBackward
		{
			get
			{
				bool canLayoutZOrderBackward = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.PartsCount >= 2) && (_toolEditing.IsSelectingParts) && (_toolEditing.SelectingPartsCount < _toolEditing.PartsCount))
					{
						if (_toolEditing.IsSelectUneditableParts == false)
						{
							canLayoutZOrderBackward = true;
						}
					}
				}
				return canLayoutZOrderBackward;
			}
		}

		public bool CanLayoutZOrderBack
		{
			get
			{
				bool canLayoutZOrderBack = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.PartsCount >= 2) && (_toolEditing.IsSelectingParts) && (_toolEditing.SelectingPartsCount < _toolEditing.PartsCount))
					{
						if (_toolEditing.IsSelectUneditableParts == false)
						{
							canLayoutZOrderBack = true;
						}
					}
				}
				return canLayoutZOrderBack;
			}
		}

		public bool CanLayoutRotateRight
		{
			get
			{
				bool canLayoutRotateRight = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutRotateRight = true;
					}
				}
				return canLayoutRotateRight;
			}
		}

		public bool CanLayoutRotateLeft
		{
			get
			{
				bool canLayoutRotateLeft = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutRotateLeft = true;
					}
				}
				return canLayoutRotateLeft;
			}
		}

		public bool CanLayoutRotateCancel
		{
			get
			{
				bool canLayoutRotateCancel = false;
				if (_tool is Editing)
				{
					// Unlike plain rotation, cancelling rotation needs a rotated part in the
					// selection.
					if ((_toolEditing.IsSelectRotatedParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutRotateCancel = true;
					}
				}
				return canLayoutRotateCancel;
			}
		}

		public bool CanLayoutFlipX
		{
			get
			{
				bool canLayoutFlipX = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutFlipX = true;
					}
				}
				return canLayoutFlipX;
			}
		}

		public bool CanLayoutFlipY
		{
			get
			{
				bool canLayoutFlipY = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutFlipY = true;
					}
				}
				return canLayoutFlipY;
			}
		}

		public bool CanLayoutCenterX
		{
			get
			{
				bool canLayoutCenterX = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutCenterX = true;
					}
				}
				return canLayoutCenterX;
			}
		}

		public bool CanLayoutCenterY
		{
			get
			{
				bool canLayoutCenterY = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutCenterY = true;
					}
				}
				return canLayoutCenterY;
			}
		}

		public bool CanLayoutMoveLeft
		{
			get
			{
				bool canLayoutMoveLeft = false;
				if (_tool is Editing)
				{
					// Aligning edges or centres needs at least two editable selected parts.
					if ((_toolEditing.SelectingEditablePartsCount >= 2) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutMoveLeft = true;
					}
				}
				return canLayoutMoveLeft;
			}
		}

		public bool CanLayoutMoveCenter
		{
			get
			{
				bool canLayoutMoveCenter = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.SelectingEditablePartsCount >= 2) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutMoveCenter = true;
					}
				}
				return canLayoutMoveCenter;
			}
		}

		public bool CanLayoutMoveRight
		{
			get
			{
				bool canLayoutMoveRight = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.SelectingEditablePartsCount >= 2) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutMoveRight = true;
					}
				}
				return canLayoutMoveRight;
			}
		}

		public bool CanLayoutMoveSpaceX
		{
			get
			{
				bool canLayoutMoveSpaceX = false;
				if (_tool is Editing)
				{
					// Even spacing needs at least three editable selected parts, since two parts
					// have only one gap.
					if ((_toolEditing.SelectingEditablePartsCount >= 3) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutMoveSpaceX = true;
					}
				}
				return canLayoutMoveSpaceX;
			}
		}

		public bool CanLayoutMoveTop
		{
			get
			{
				bool canLayoutMoveTop = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.SelectingEditablePartsCount >= 2) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutMoveTop = true;
					}
				}
				return canLayoutMoveTop;
			}
		}

		public bool CanLayoutMoveMiddle
		{
			get
			{
				bool canLayoutMoveMiddle = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.SelectingEditablePartsCount >= 2) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutMoveMiddle = true;
					}
				}
				return canLayoutMoveMiddle;
			}
		}

		public bool CanLayoutMoveBottom
		{
			get
			{
				bool canLayoutMoveBottom = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.SelectingEditablePartsCount >= 2) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutMoveBottom = true;
					}
				}
				return canLayoutMoveBottom;
			}
		}

		public bool CanLayoutMoveSpaceY
		{
			get
			{
				bool canLayoutMoveSpaceY = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.SelectingEditablePartsCount >= 3) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutMoveSpaceY = true;
					}
				}
				return canLayoutMoveSpaceY;
			}
		}

		public bool CanLayoutGroup
		{
			get
			{
				bool canLayoutGroup = false;
				if (_tool is Editing)
				{
					// Grouping needs at least two selected parts, all editable.
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts) && (_toolEditing.SelectingPartsCount >= 2))
					{
						canLayoutGroup = true;
					}
				}
				return canLayoutGroup;
			}
		}

		public bool CanLayoutUngroup
		{
			get
			{
				bool canLayoutUngroup = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts) && (_toolEditing.IsSelectGroupParts))
					{
						canLayoutUngroup = true;
					}
				}
				return canLayoutUngroup;
			}
		}

		public bool CanLayoutRegroup
		{
			get
			{
				bool canLayoutRegroup = false;
				if (_tool is Editing)
				{
					// Regrouping needs a non-zero group ID remembered by the editing tool.
					if ((_toolEditing.ReGroupID != 0) && (_toolEditing.IsSelectEditableParts) && (!_toolEditing.IsSelectUneditableParts))
					{
						canLayoutRegroup = true;
					}
				}
				return canLayoutRegroup;
			}
		}

		public bool CanLayoutLockPosition
		{
			get
			{
				bool canLayoutLockPosition = false;
				if (_tool is Editing)
				{
					// Position locking and full locking each depend on their own tool query, not
					// on the editable and uneditable selection rule used above.
					if ((_toolEditing.IsSelectNoPosLockParts))
					{
						canLayoutLockPosition = true;
					}
				}
				return canLayoutLockPosition;
			}
		}

		public bool CanLayoutLock
		{
			get
			{
				bool canLayoutLock = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectNoEditableParts))
					{
						canLayoutLock = true;
					}
				}
				return canLayoutLock;
			}
		}

		public bool CanLayoutUnlock
		{
			get
			{
				bool canLayoutUnlock = false;
				if (_tool is Editing)
				{
					if ((_toolEditing.IsSelectUneditableParts))
					{
						canLayoutUnlock = true;
					}
				}
				return canLayoutUnlock;
			}
		}

		#endregion

		#region オーバーライドメソッド

		public void DoLayoutLockPosition()
		{
			if (_tool is Editing)
			{
				_toolEditing.LockPosition();
				OnEditStateChanged();
			}
		}

		public void DoLayoutLock()
		{
			if (_tool is Editing)
			{
				_toolEditing.Lock();
				OnEditStateChanged();
			}
		}

		public void DoLayoutUnlock()
		{
			if (_tool is Editing)
			{
				_toolEditing.Unlock();
				OnEditStateChanged();
			}
		}

		public void DoLayoutGroup()
		{
			if (_tool is Editing)
			{
				_toolEditing.Grouping();
				OnEditStateChanged();
			}
		}

		public void DoLayoutUngroup()
		{
			if (_tool is Editing)
			{
				_toolEditing.Ungrouping();
				OnEditStateChanged();
			}
		}

		public void DoLayoutRegroup()
		{
			if (_tool is Editing)
			{
				_toolEditing.ReGrouping();
				OnEditStateChanged();
			}
		}

		public void DoLayoutZOrderFront()
		{
			if (_tool is Editing)
			{
				// Z-order actions redraw the view straight away through OnToolPartsChanged before
				// EditStateChanged is raised.
				_toolEditing.ZOrderFront();
				OnToolPartsChanged(this);
				OnEditStateChanged();
			}
		}

		public void DoLayoutZOrderForward()
		{
			if (_tool is Editing)
			{
				_toolEditing.ZOrderForward();
				OnToolPartsChanged(this);
				OnEditStateChanged();
			}
		}

		public void DoLayoutZOrderBackward()
		{
			if (_tool is Editing)
			{
				_toolEditing.ZOrderBackward();
				OnToolPartsChanged(this);
				OnEditStateChanged();
			}
		}

		public void DoLayoutZOrderBack()
		{
			if (_tool is Editing)
			{
				_toolEditing.ZOrderBack();
				OnToolPartsChanged(this);
				OnEditStateChanged();
			}
		}

		public void DoLayoutRotateRight()
		{
			if (_tool is Editing)
			{
				_toolEditing.RotateRight();
				OnEditStateChanged();
			}
		}

		public void DoLayoutRotateLeft()
		{
			if (_tool is Editing)
			{
				_toolEditing.RotateLeft();
				OnEditStateChanged();
			}
		}

		public void DoLayoutRotateCancel()
		{
			if (_tool is Editing)
			{
				_toolEditing.RotateCancel();
				OnEditStateChanged();
			}
		}

		public void DoLayoutFlipX()
		{
			if (_tool is Editing)
			{
				_toolEditing.FlipX();
				OnEditStateChanged();
			}
		}

		public void DoLayoutFlipY()
		{
			if (_tool is Editing)
			{
				_toolEditing.FlipY();
				OnEditStateChanged();
			}
		}

		public void DoLayoutCenterX(RectD rect)
		{
			if (_tool is Editing)
			{
				//裏面横向き指定を反映する。
				if ((Page.Paper.SurfacesType == 1) && (Page.Landscape))
				{
					_toolEditing.CenterXReverse(rect);
				}
				else
				{
					_toolEditing.CenterX(rect);
				}
				OnEditStateChanged();
			}
		}

		public void DoLayoutCenterY(RectD rect)
		{
			if (_tool is Editing)
			{
				//裏面横向き指定を反映する。
				if ((Page.Paper.SurfacesType == 1) && (Page.Landscape))
				{
					_toolEditing.CenterYReverse(rect);
				}
				else
				{
					_toolEditing.CenterY(rect);
				}
				OnEditStateChanged();
			}
		}

		internal void DoLayoutCenterXY(RectD rect)
		{
			if (_tool is Editing)
			{
				// Same choice as the single-axis centring, applied to both axes in one call.
				if ((Page.Paper.SurfacesType == 1) && (Page.Landscape))
				{
					_toolEditing.CenterXYReverse(rect);
				}
				else
				{
					_toolEditing.CenterXY(rect);
				}
				OnEditStateChanged();
			}

		}
		
		public void DoLayoutMoveLeft()
		{
			if (_tool is Editing)
			{
				_toolEditing.MoveLeft();
				OnEditStateChanged();
			}
		}

		public void DoLayoutMoveCenter()
		{
			if (_tool is Editing)
			{
				_toolEditing.MoveCenter();
				OnEditStateChanged();
			}
		}

		public void DoLayoutMoveRight()
		{
			if (_tool is Editing)
			{
				_toolEditing.MoveRight();
				OnEditStateChanged();
			}
		}

		public void DoLayoutMoveSpaceX()
		{
			if (_tool is Editing)
			{
				_toolEditing.MoveSpaceX();
				OnEditStateChanged();
			}
		}

		public void DoLayoutMoveTop()
		{
			if (_tool is Editing)
			{
				_toolEditing.MoveTop();
				OnEditStateChanged();
			}
		}

		public void DoLayoutMoveMiddle()
		{
			if (_tool is Editing)
			{
				_toolEditing.MoveMiddle();
				OnEditStateChanged();
			}
		}

		public void DoLayoutMoveBottom()
		{
			if (_tool is Editing)
			{
				_toolEditing.MoveBottom();
				OnEditStateChanged();
			}
		}

		public void DoLayoutMoveSpaceY()
		{
			if (_tool is Editing)
			{
				_toolEditing.MoveSpaceY();
				OnEditStateChanged();
			}
		}

		#endregion

		#region 貼り付け処理

		public void SetPastePoint(PointD point, bool isPastePoint)
		{
			// Both paste point methods pass straight through to the host, which keeps the point.
			_viewHost.SetPastePoint(point, isPastePoint);
		}

		public bool GetPastePoint(ref PointD point)
		{
			return (_viewHost.GetPastePoint(ref point));
		}

		#endregion

		#region 未整理

		public void TrackMouseMove(PointF point)
		{
			Control viewControl = this.ViewControl;
			// When the pointer, in output units, leaves the visible client area, the view scrolls
			// one step per axis toward it and the auto-scroll timer starts. A pointer inside stops
			// the timer.
			RectangleF crect = this.TransformRectangleToOutputUnit(viewControl, viewControl.ClientRectangle);
			if (!crect.Contains(point))
			{
				//自動スクロール
				PageView pageView = viewControl as PageView;
				// In frame-only mode, scroll amounts are looked up first. The moving frame is
				// redrawn only when some axis will actually scroll.
				if (UserSettings.Current.ViewFrameOnly)
				{

					Size moveSze = Size.Empty;
					if (point.X <= crect.Left)
					{
						moveSze.Width = pageView.GetScrollSize(Keys.Left, false).Width;
					}
					else if (point.X >= crect.Right)
					{
						moveSze.Width = pageView.GetScrollSize(Keys.Right, false).Width;
					}
					if (point.Y <= crect.Top)
					{
						moveSze.Height = pageView.GetScrollSize(Keys.Up, false).Height;
					}
					else if (point.Y >= crect.Bottom)
					{
						moveSze.Height = pageView.GetScrollSize(Keys.Down, false).Height;
					}
					if (moveSze.Width != 0 || moveSze.Height != 0)
					{
						//2013/7/2　【接合型】枠内の移動時枠の場合枠が復帰するのが遅い
						_toolEditing.DrawMovingPartsFrame();
					}

				}
				// Left or right and up or down are tested separately, so a pointer past a corner
				// scrolls diagonally.
				if (point.X <= crect.Left)
				{
					pageView.ScrollView(Keys.Left, false);
				}
				else if (point.X >= crect.Right)
				{
					pageView.ScrollView(Keys.Right, false);
				}
				if (point.Y <= crect.Top)
				{
					pageView.ScrollView(Keys.Up, false);
				}
				else if (point.Y >= crect.Bottom)
				{
					pageView.ScrollView(Keys.Down, false);
				}
				AutoScroll(true);
			}
			else
			{
				AutoScroll(false);
			}
		}
		/// <summary>
		/// Starts or stops the PageView scroll timer. Without a PageView the cast gives null and
		/// the call throws.
		/// </summary>
		private void AutoScroll(bool start)
		{
			(this.ViewControl as PageView).SetScrollTimer(start);
		}
		public void MousePotionChanged(Object sender, MouseEventArgs e)
		{
			// Feeds a mouse move to the active tool from outside the view's own events, without
			// the sender and IsAuthority checks the view handlers use.
			PointF p = this.TransformPointToOutputUnit(sender, e.Location);
			_tool.MouseMove(sender, new MousePointFEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
		}
		/// <summary>
		/// FieldBarなどで、なぜかDoubleClickが押せない為
		/// </summary>
		public void DoDoubleClickInParts()
		{
			(this.ViewControl as PageView).DoDoubleClickInParts();
		}

		public void ToolCancel()
		{
			// Only a tool that has been set is cancelled. The active tool does not change.
			if (this._tool != null)
			{
				this._tool.Cancel();
			}
		}

		#endregion

		#region ラベル選択機能追加
		/// <summary>ラベル選択（横の選択）時のラベル枠切り替え処理
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="toLabelView">true: ラベル編集画面に入る</param>
		public void ChangeLabelSelection(PointF pos, bool toLabelView)
		{
			//ラベル選択モードは,SEETモードの時のみONの処理
			if (!IsSheet) { return; }
			//ブランク(SelectionLabelPos) ... 編集中のラベルの位置
			if (Page.Paper.SurfacesType != 0)
			{
				// Works only in sheet mode on paper whose SurfacesType is not 0. The label index
				// is split into sheet number and position on the sheet. For example, 12 labels per
				// sheet and label 27 gives sheet 2, position 3.
				int pageLabelCount = Page.Paper.GetLabelCount(false);
				int pageNo = SelectionLabelPos / pageLabelCount;
				int currentPos = SelectionLabelPos % pageLabelCount;

				//複製して、形式変更してから処理確認
				//この時に片面・両面・連続といった種類によって、変える処理も行う
				Paper paper = Page.Paper.Clone();
				if (Page.Landscape)
				{
					paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
				}

				//クリックした位置をラベル枠からSelectionLabelPosを探す(ブランクラベルの)
				PointD clickPosD = new PointD(pos.X, pos.Y);

				// Labels are numbered by walking every label type and each of its locations in
				// order. The first rectangle containing the click gives the index.
				int labelPosIdx = 0;
				int selectLabelPos = -1;
				foreach (SheetLabel podLabel in paper.LabelList)
				{
					foreach (var pos2 in podLabel.Locations)
					{
						RectD rect = new RectD(pos2, podLabel.Size);
						if (rect.Contains(clickPosD))
						{
							selectLabelPos = labelPosIdx; break;	//位置発見
						}
						labelPosIdx++;
					}
					if (selectLabelPos >= 0) { break; }	//位置を見つけたら脱出
				}
				// The clone is disposed before the result is used, and it is not needed
				// afterwards.
				paper.Dispose();	//作成した方を開放

				//ラベル枠からSelectionLabelPosを見つけられたら
				if (selectLabelPos >= 0)
				{
					// A hit on a new position moves to the same sheet, at the clicked index. A hit
					// on the current position changes nothing, but toLabelView still switches to
					// label view.
					if (selectLabelPos != currentPos)
					{
						//位置が変わったら、描画し直す
						SelectionLabelPos = pageNo * pageLabelCount + selectLabelPos;
						OnSelectedLabelChanged(EventArgs.Empty);
					}

					if (toLabelView)
					{
						//ラベル単位での表示に切り替える。
						IsSheet = false;
					}
				}
			}

		}
		/// <summary>ラベル選択（縦の選択）時のラベル枠切り替え処理
		/// </summary>
		/// <param name="toNext">true:右へ, false:左へ</param>
		public void ChangeLabelSelection(bool toNext)
		{
			// Steps to the next or previous label on the same sheet and wraps at the ends. For
			// example, 12 labels per sheet and label 23 gives position 11, next 12, which wraps to
			// 0, so the new index is 12.
			if (!IsSheet) { return; }


			//ブランク(SelectionLabelPos) ... 編集中のラベルの位置
			if (Page.Paper.SurfacesType != 0)
			{
				int pageLabelCount = Page.Paper.GetLabelCount(false);
				int pageNo = SelectionLabelPos / pageLabelCount;
				int currentPos = SelectionLabelPos % pageLabelCount;
				int nextPos = currentPos + (toNext ? 1 : -1);
				if (nextPos < 0)
				{
					nextPos = pageLabelCount - 1;   //端なら反対側に
				}
				else if (nextPos >= pageLabelCount)
				{
					nextPos = 0;
				}

				// With one label per sheet the wrap lands back on the current position, so nothing
				// changes and no event is raised.
				if (nextPos != currentPos)
				{					//位置が変わったら、描画し直す
					SelectionLabelPos = pageNo * pageLabelCount + nextPos;
					OnSelectedLabelChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>ラベル位置操作切り替え
		/// </summary>
		public EventHandler SelectedLabelChanged;
		protected void OnSelectedLabelChanged(EventArgs e)
		{
			// This and the similar delegates below are public fields rather than events, so any
			// holder can replace or invoke them.
			if (SelectedLabelChanged != null)
			{
				SelectedLabelChanged(this, e);
			}
		}

		#endregion
		/// <summary>用紙変更
		/// </summary>
		public EventHandler PaperChanged;
		protected void OnPaperChanged(EventArgs e)
		{
			if (PaperChanged != null)
			{
				PaperChanged(this, e);
			}
		}


		/// <summary>表示切り替え
		/// </summary>
		public EventHandler ViewModeChanged;
		protected void OnViewModeChanged()
		{
			if (ViewModeChanged != null)
			{
				ViewModeChanged(this, EventArgs.Empty);
			}
		}

		//==============================
		//空パーツの判定&削除
		//==============================
		/// <summary>パーツ情報が削除されているデータベースフィールド/オブジェクトフィールドを除去
		/// </summary>
		/// <param name="isChange">呼び出し元の変更フラグ</param>
		/// <returns>除去または確認が行われた要素が存在するか</returns>
		public bool DeleteEmptyParts(ref bool isChange)
		{
			// Skipped for the LITE product or with no parts list. Otherwise only selected
			// DataFrames are examined, by frame type.
			if (PartsList == null || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) { return false; }
			PartsCollection deleteParts = new PartsCollection();
			bool isDelete = false;
			// Parts are collected first and removed after the loop, because removing from
			// PartsList while enumerating it would break the foreach.
			foreach (PartsBase pb in PartsList)
			{
				if (pb.Selected == false) { continue; }
				//データフレーム系の選択しているもののみ
				if (!(pb is DataFrame)) { continue; }
				DataFrame dataFrame = pb as DataFrame;
				if (dataFrame == null) { continue; }

				//データフレームの元が何なのかをここで整理する
				FrameTypes frameTypes = dataFrame.FrameType;

				// For each frame type, empty data in NonDisplay mode is deleted without asking. In
				// Confirm mode the user is asked: Yes deletes, No switches the mode to Fixed so
				// the same frame won't ask again. Both count as handled.
				switch (frameTypes)
				{
					case FrameTypes.Text://文字
						FieldText fieldText = dataFrame.InternalParts as FieldText;
						//固定値が空
						if (fieldText.DataType == DataTypes.Fix && string.IsNullOrEmpty(fieldText.FixText))
						{
							// Text frames check the empty mode that matches the data type: fixed
							// text uses FixEmptyMode, macro text uses MacroEmptyMode. Other data
							// types are never removed here.
							if (fieldText.FixEmptyMode == EmptyModes.NonDisplay)
							{
								//非表示
								deleteParts.Add(pb);
								isDelete = true;
							}
							else if (fieldText.FixEmptyMode == EmptyModes.Confirm)
							{
								//確認して
								if (ConfirmDelete("入力データがありません。"))
								{
									deleteParts.Add(pb);
								}
								else
								{
									fieldText.FixEmptyMode = EmptyModes.Fixed;
								}
								// Handled even when the user kept the part, so the return value
								// means handled, not deleted.
								isDelete = true;
							}
						}
						//マクロが空
						else if (fieldText.DataType == DataTypes.Macro && string.IsNullOrEmpty(fieldText.MacroText))
						{
							if (fieldText.MacroEmptyMode == EmptyModes.NonDisplay)
							{
								//非表示
								deleteParts.Add(pb);
								isDelete = true;
							}
							else if (fieldText.MacroEmptyMode == EmptyModes.Confirm)
							{
								//確認して
								if (ConfirmDelete("入力データがありません。"))
								{
									deleteParts.Add(pb);
								}
								else
								{
									fieldText.MacroEmptyMode = EmptyModes.Fixed;
								}
								isDelete = true;
							}
						}

						break;
					case FrameTypes.Image://イメージ
						FieldImage fieldImage = dataFrame.InternalParts as FieldImage;

						// Image and one-dimensional barcode frames are checked only for fixed
						// data.
						if (fieldImage.DataType == DataTypes.Fix && fieldImage.IsDataEmpty())
						{
							if (fieldImage.EmptyMode == EmptyModes.NonDisplay)
							{
								//非表示
								deleteParts.Add(pb);
								isDelete = true;
							}
							else if (fieldImage.EmptyMode == EmptyModes.Confirm)
							{
								//確認して
								if (ConfirmDelete("イメージデータがありません。"))
								{
									deleteParts.Add(pb);
								}
								else
								{
									fieldImage.EmptyMode = EmptyModes.Fixed;
								}
								isDelete = true;
							}
						}
						break;
					case FrameTypes.Barcode://1次元
						FieldBarcode fieldBarcode = dataFrame.InternalParts as FieldBarcode;
						if (fieldBarcode.DataType == DataTypes.Fix && fieldBarcode.IsDataEmpty())
						{
							if (fieldBarcode.EmptyMode == EmptyModes.NonDisplay)
							{
								//非表示
								deleteParts.Add(pb);
								isDelete = true;
							}
							else if (fieldBarcode.EmptyMode == EmptyModes.Confirm)
							{
								//確認して
								if (ConfirmDelete("コードデータがありません。"))
								{
									deleteParts.Add(pb);
								}
								else
								{
									fieldBarcode.EmptyMode = EmptyModes.Fixed;
								}
								isDelete = true;
							}
						}
						break;
					case FrameTypes.CftBarcode://2次元
						FieldBarcodeCft fieldBarcodeCft = dataFrame.InternalParts as FieldBarcodeCft;

						// Two-dimensional frames test emptiness first, then pick the fixed or
						// macro empty mode by data type.
						if (fieldBarcodeCft.IsDataEmpty())
						{
							if (fieldBarcodeCft.DataType == DataTypes.Fix)
							{
								if (fieldBarcodeCft.EmptyMode == EmptyModes.NonDisplay)
								{
									//非表示
									deleteParts.Add(pb);
									isDelete = true;
								}
								else if (fieldBarcodeCft.EmptyMode == EmptyModes.Confirm)
								{
									//確認して
									if (ConfirmDelete("コードデータがありません。"))
									{
										deleteParts.Add(pb);
									}
									else
									{
										fieldBarcodeCft.EmptyMode = EmptyModes.Fixed;
									}
									isDelete = true;
								}
							}
							else if (fieldBarcodeCft.DataType == DataTypes.Macro)
							{
								if (fieldBarcodeCft.MacroEmptyMode == EmptyModes.NonDisplay)
								{
									//非表示
									deleteParts.Add(pb);
									isDelete = true;
								}
								else if (fieldBarcodeCft.MacroEmptyMode == EmptyModes.Confirm)
								{
									//確認して
									if (ConfirmDelete("コードデータがありません。"))
									{
										deleteParts.Add(pb);
									}
									else
									{
										fieldBarcodeCft.MacroEmptyMode = EmptyModes.Fixed;
									}
									isDelete = true;
								}
							}
						}
						break;
					case FrameTypes.Ad://2次元2
						FieldBarcodeAd fieldBarcodeAd = dataFrame.InternalParts as FieldBarcodeAd;
						if (fieldBarcodeAd.IsDataEmpty())
						{
							if (fieldBarcodeAd.DataType == DataTypes.Fix)
							{
								if (fieldBarcodeAd.EmptyMode == EmptyModes.NonDisplay)
								{
									//非表示
									deleteParts.Add(pb);
									isDelete = true;
								}
								else if (fieldBarcodeAd.EmptyMode == EmptyModes.Confirm)
								{
									//確認して
									if (ConfirmDelete("コードデータがありません。"))
									{
										deleteParts.Add(pb);
									}
									else
									{
										fieldBarcodeAd.EmptyMode = EmptyModes.Fixed;
									}
									isDelete = true;
								}
							}
							else if (fieldBarcodeAd.DataType == DataTypes.Macro)
							{
								if (fieldBarcodeAd.MacroEmptyMode == EmptyModes.NonDisplay)
								{
									//非表示
									deleteParts.Add(pb);
									isDelete = true;
								}
								else if (fieldBarcodeAd.MacroEmptyMode == EmptyModes.Confirm)
								{
									//確認して
									if (ConfirmDelete("コードデータがありません。"))
									{
										deleteParts.Add(pb);
									}
									else
									{
										fieldBarcodeAd.MacroEmptyMode = EmptyModes.Fixed;
									}
									isDelete = true;
								}
							}
						}
						break;
				}
			}

			// Every collected part is removed here. The return value still comes from isDelete, so
			// a part the user chose to keep also makes it true.
			if (deleteParts.Count > 0)
			{
				//存在した場合、消す。
				foreach (PartsBase pb in deleteParts)
				{
					PartsList.Remove(pb);
				}
			}

			//--- 削除が行われた場合 ---
			return isDelete;
		}

		/// <summary>Empty値の際に表示するダイアログ
		/// </summary>
		/// <param name="msgText"></param>
		/// <returns></returns>
		private bool ConfirmDelete(string msgText)
		{
			//[Empty値の時の扱いを選択]機能においてYESNOメッセージボックスを表示する

			string message = msgText;
			// A question line is added under the reason text. Only a Yes answer counts as
			// confirmation.
			message += "\n"
						+ "このオブジェクトを削除しますか？";
			return (DialogResult.Yes == MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
		}
		internal void MoveGuide(float value, GuideBar guide)
		{
			// The bar's client location is converted by the host. Only the coordinate across the
			// bar is replaced: Y for horizontal, X for vertical.
			PointF l = ViewHost.GetPF(guide.ClientLocation);
			if (guide.Orientation == Orientation.Horizontal)
				guide.Location = new PointF(l.X, value);
			else if (guide.Orientation == Orientation.Vertical)
				guide.Location = new PointF(value, l.Y);
		}

		internal void HandleFocusRender(bool focus)
		{
			// The focus state is stored on the handles, and UpdateHandles rebuilds and redraws
			// them.
			_handles.Focus = focus;
			UpdateHandles();
		}
	}
}
