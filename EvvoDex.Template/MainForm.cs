/*
 * Holds the state and startup of the main editing window. The menus, tool strips, status bar,
 * document, tool manager, data window and print settings are all fields of this one form. The
 * constructor registers millimetre units and loads the colour palette, then runs
 * InitializeComponent and the setup helpers in order. That order matters: SetToolStripQueryLabel
 * reads _dataWindow, and toolStripNumeric is only used after SetToolStripNumeric has run. A path
 * from a second launch is marshalled onto the UI thread and opened here. Before switching
 * databases, CanOpenCheck refuses while any modal form or owned popup is open, and the product
 * type in Program.pType decides the tab limit and the window icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Common;
using EvvoDex.Template.CftDrawing.Fx20;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
    /// <summary>
	/// MainForm の概要の説明です。
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region 定数
        // メッセージ定数
        private const string dbImportFinish = "インポートが完了しました。";
        /// <summary>
        /// The prompt form of the import-finished message, used where the user is asked whether to
        /// open the database window after an import.
        /// </summary>
        private const string dbImportFinishViewForm = "インポートが完了しました。\r\nデータベース画面を表示しますか？";
        /// <summary>
        /// Confirmation shown before switching to the internal database when entering the
        /// management mode.
        /// </summary>
        private const string authorityDBChange = "管理モード時は内部データベースに切り替えます。宜しいですか？";
        /// <summary>
        /// Confirmation shown before switching to the internal database when the card-issuing
        /// support tool runs.
        /// </summary>
        private const string cardToolDBChange = "名刺発行支援ツール実行時には内部データベースに切り替えます。宜しいですか？";
        /// <summary>
        /// Message shown after a successful conversion; it ends by asking the user to set up the
        /// display items next.
        /// </summary>
        private const string AuthorityCombertSuccess = "コンバートが完了しました。\r\n表示項目設定を行ってください。";
        #endregion 定数

        /// <summary>
        /// Flag and count kept as fields alongside the progress thread; their meaning comes from
        /// the methods that set them.
        /// </summary>
        private bool roopIn = false;
        private const int roopCount = 1;
        /// <summary>
        /// Null until a progress thread is assigned.
        /// </summary>
        private Thread progressThread = null;
        /// <summary>メインフォームのアクティブ状態を示す</summary>
        public bool mainFocused = false;
        /// <summary>
        /// Paired flags about the window's maximised size; both start false.
        /// </summary>
        private bool beforMaxSize = false;
        private bool maxiSizeReturn = false;
        #region Member Variables
        /// <summary>
        /// Shared helper objects for binding, common settings and print history; they start null
        /// until assigned.
        /// </summary>
        private Binder binder;
        private CommonSetting commonSetting;
        private PrintHistory history;
        private PrintHistoryIO historyIO;
        #endregion

        // データベース表示モードの表示を追加
        // データベース表示モード時インナ（デフォ）、管理モード用データベースビューの選択文字列
        private const string INNNER_DB_TEXT = "データベース編集画面";
        /// <summary>
        /// Pair with INNNER_DB_TEXT: one string names the editable internal view and this one the
        /// read-only check view, so the two labels must stay distinct.
        /// </summary>
        private const string OUT_DB_TEXT = "データベース確認画面";
        #region ファイルパス属性変更
        /// <summary>ファイルパス属性変更完了待ち時間(ミリ秒)</summary>
        private const int fileAttribCheckWait = 1000;
        /// <summary>
        /// Works with fileAttribCheckWait, which gives the wait in milliseconds for an attribute
        /// change to finish.
        /// </summary>
        private FileSystemAttribChanger _fileAttribChanger;
        #endregion ファイルパス属性変更

        /// <summary>設定情報</summary>
        private PropertyManager _propertyManager;
        /// <summary>データベース情報</summary>
        private ImageFrameWindow _dataWindow = null;
        /// <summary>ラベリング情報</summary>
        private LabelPrintManager _printManager;

        /// <summary>
        /// Starts null until assigned.
        /// </summary>
        private NameBalanceTable _nameBalanceTable;

        #region バーコードFont ダウンロード
        /// <summary>
        /// Two print-setting records; the second keeps an original copy beside the working base
        /// settings.
        /// </summary>
        private CustomSettingInfo basePrintSetting;
        private CustomSettingInfo PrintSettingOrig;
        /// <summary>インデックス番号入力フィールド</summary>
        private ToolStripNumericUpDown toolStripNumeric;
        /// <summary>レコードスピンのツールチップ</summary>
        private System.Windows.Forms.ToolTip ttStripNumericTip;
        /// <summary>クエリ解除ボタン</summary>
        private System.Windows.Forms.ToolStripButton toolStripQueryOff;

        /// <summary>
        /// タブの生成上限数(ユーザ番号により決定します)
        /// </summary>
        private int tabCountLimit;
        /// <summary>
        /// Minimum width constant in pixels; FORMNAMELENGTH_MAX below limits document names to 32
        /// characters.
        /// </summary>
        private const int MininumWidthSize = 380;
        /// <summary>ドキュメント名の長さの Max</summary>
        private const int FORMNAMELENGTH_MAX = 32;

        /// <summary>
        /// デバイスモード変更のメッセージ定数
        /// </summary>
        private const int WM_DEVMODECHANGE = 27;

        /// <summary>BackUpsした時のスピンＮｏＭａｘ数値を取る</summary>
        private decimal recordSpinValue;


        /// <summary>
        /// PageCollectionの一時記憶
        /// </summary>
        private PageCollection pColTemp = null;

        /// <summary>
        /// 起動時にログイン処理を行っているかどうかを判断用
        /// </summary>
        private bool logingNow = false;

        /// <summary>
        /// 起動時にログイン処理用
        /// </summary>
        private BackgroundWorker bgWorker;
        #endregion

        /// <summary>
        /// A second background worker, separate from bgWorker, which handles the startup login.
        /// </summary>
        private BackgroundWorker ctWorker;

        /// <summary>
        /// DEVMODEの一時記憶
        /// </summary>
        private byte[] devTemp = null;
        #region Document关

        /// <summary>
        /// The Document Instance
        /// ドキュメントインスタンス
        /// </summary>
        private Document _document = null;

        /// <summary>
        /// The Tools Manager
        /// ツールマネージャ
        /// </summary>
        private ToolManager _toolManager = null;

        /// <summary>
        /// ロードされるフレームテーブルインスタンス
        /// </summary>
        private FrameTable _frameTable = new FrameTable();

        /// <summary>
        /// ロードされるフレームページインスタンス
        /// </summary>
        private FramePages _framePages = new FramePages();

        #region ViewHost Event Handler

        /// <summary>
        /// ViewHost ZoomRatioChanged ハンドラ
        /// </summary>
        private EventHandler viewHost_ZoomRatioChanged_EventHandler;

        /// <summary>
        /// ViewHost MouseLocationChanged ハンドラ
        /// </summary>
        private MouseLocationChangedEventHandler viewHost_MouseLocationChanged_EventHandler;

        /// <summary>
        /// ViewHost DragEnter ハンドラ
        /// </summary>
        private DragEventHandler viewHost_ViewDragEnter_EventHandler;

        /// <summary>
        /// ViewHost DragDrop ハンドラ
        /// </summary>
        private DragEventHandler viewHost_ViewDragDrop_EventHandler;

        /// <summary>
        /// ViewHost MousePositionChanged ハンドラ
        /// </summary>
        private MouseEventHandler viewHost_MousePositionChanged_EventHandler;

        /// <summary>
        /// ViewHost ZoomShowUpdate ハンドラ
        /// </summary>
        private EventHandler viewHost_ZoomShowUpdate_EventHandler;

        /// <summary>
        /// ViewHost ViewFocusChange ハンドラ
        /// </summary>
        private EventHandler viewHost_ViewFocusedOn_EventHandler;

        /// <summary>
        /// ViewHost ViewFocusChange ハンドラ
        /// </summary>
        private EventHandler viewHost_ViewFocusedOff_EventHandler;

        #endregion

        /// <summary>
        /// マウス ダウンが行われた時の ViewHost です。
        /// </summary>
        private ViewHost mouseDownHost = null;

        /// <summary>
        /// マウス ダウンが行われた時の Page インデックス番号です。
        /// </summary>
        private int mouseDownIndex = -1;

        /// <summary>
        /// マウス アップで出たメッセージボックスで押下したボタンの値
        /// </summary>
        private int mouseUpIndex = -1;

        /// <summary>
        /// マウス ダウンが行われた時の描画ページです。
        /// </summary>
        private Page mouseDownPage;

        #endregion
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Main split layout of the form.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer;

        // フォーム枠
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        /// <summary>
        /// File menu: new, open, recent, save, save as, print, preview and exit. Each has a
        /// matching button on mainToolStrip where one exists.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFileNew;
        private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecent;
        private System.Windows.Forms.ToolStripMenuItem menuFileSave;
        private System.Windows.Forms.ToolStripMenuItem menuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrint;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;

        /// <summary>
        /// Edit menu entries; undo, redo, cut, copy and paste are repeated as buttons on
        /// mainToolStrip.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
		private System.Windows.Forms.ToolStripMenuItem menuEditUndo;
		private System.Windows.Forms.ToolStripMenuItem menuEditRedo;
		private System.Windows.Forms.ToolStripMenuItem menuEditCut;
		private System.Windows.Forms.ToolStripMenuItem menuEditCopy;
		private System.Windows.Forms.ToolStripMenuItem menuEditPaste;
		private System.Windows.Forms.ToolStripMenuItem menuEditClear;
		private System.Windows.Forms.ToolStripMenuItem menuEditSelectAll;

		/// <summary>
		/// View menu and its sub-menu for showing or hiding the three tool strips.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBar;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBarMain;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBarLayout;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBarImport;
        /// <summary>
        /// Status bar visibility toggle.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuViewStatusBar;
        // 基準線(非表示状態を保持）
        private System.Windows.Forms.ToolStripMenuItem menuViewRuler;

        /// <summary>
        /// Grid sub-menu: one item shows the grid and the other snaps objects to it, so the two can
        /// be set independently.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuViewGrid;
        private System.Windows.Forms.ToolStripMenuItem menuViewGridVisible;
        private System.Windows.Forms.ToolStripMenuItem menuViewGridSnap;

        /// <summary>
        /// Guide line sub-menu: visibility, snapping, adding horizontal or vertical guides, and
        /// clearing them all.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideBar;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideVisible;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideSnap;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideAddH;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideAddV;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideClear;

        /// <summary>
        /// Zoom sub-menu. The numeric suffix is the ratio in percent, so 075 is 75% and 025 is 25%.
        /// The fit items size the page to the view width, height or both.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuViewZoom;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio400;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio300;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio200;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio150;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio100;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio075;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio050;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio025;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomFitWidth;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomFitHeight;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomFitBoth;

        //for CFT DLL
        private System.Windows.Forms.ToolStripMenuItem menuImport;
        private System.Windows.Forms.ToolStripMenuItem menuImportText;
        private System.Windows.Forms.ToolStripMenuItem menuImportImage;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigure;
        /// <summary>
        /// Figure shapes; each has a matching button on importToolStrip (toolLine, toolRect and so
        /// on).
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureLine;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureRectangle;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureEllipse;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigurePolygon;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureArc;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigurePolyLine;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureFreeLine;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigurePolyBezier;
        private System.Windows.Forms.ToolStripMenuItem menuImportBarcodeCFT;
        private System.Windows.Forms.ToolStripMenuItem menuImportBarcodeGS1;
        private System.Windows.Forms.ToolStripMenuItem menuImportNumber;
        /// <summary>
        /// Layout menu: stacking order, rotation, flipping, centring, alignment, grouping and
        /// locking of selected objects.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuLayout;
        /// <summary>
        /// Stacking order: front and back jump to the ends, forward and backward move one step.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrder;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrderFront;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrderForward;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrderBackward;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrderBack;

        /// <summary>
        /// Rotation right and left, and a cancel item that undoes the rotation.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRotate;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRotateRight;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRotateLeft;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRotateCancel;

        private System.Windows.Forms.ToolStripMenuItem menuLayoutFlip;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutFlipX;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutFlipY;

        private System.Windows.Forms.ToolStripMenuItem menuLayoutCenter;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutCenterX;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutCenterY;

        /// <summary>
        /// Alignment of a multiple selection: left, centre, right and top, middle, bottom, plus
        /// even spacing in X and Y.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMove;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveLeft;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveCenter;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveRight;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveSpaceX;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveTop;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveMiddle;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveBottom;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveSpaceY;

        /// <summary>
        /// Group and ungroup; regroup is a separate item further down.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuLayoutGroup;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutUngroup;

        /// <summary>
        /// Lock and unlock of objects; position-only locking is a separate item further down.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuLayoutLock;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutUnlock;
        /// <summary>
        /// Settings menu, starting with environment settings.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsEnvironment;

        /// <summary>
        /// Help menu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;

        /// <summary>
        /// Main tool strip. SetToolStripQueryLabel later appends the query-release button to the
        /// end of its items.
        /// </summary>
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton toolFileNew;
        private System.Windows.Forms.ToolStripButton toolFileOpen;
        private System.Windows.Forms.ToolStripButton toolFileSave;
        private System.Windows.Forms.ToolStripButton toolFilePrint;
        private System.Windows.Forms.ToolStripButton toolFilePreview;
        private System.Windows.Forms.ToolStripButton toolEditUndo;
        private System.Windows.Forms.ToolStripButton toolEditRedo;
        private System.Windows.Forms.ToolStripButton toolEditCut;
        private System.Windows.Forms.ToolStripButton toolEditCopy;
        private System.Windows.Forms.ToolStripButton toolEditPaste;
        /// <summary>
        /// Zoom buttons: fit all, enlarge and reduce.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolViewFitAll;
        private System.Windows.Forms.ToolStripButton toolViewEnlarge;
        private System.Windows.Forms.ToolStripButton toolViewReduce;

        /// <summary>
        /// Layout tool strip, mirroring the layout menu entries as buttons.
        /// </summary>
        private System.Windows.Forms.ToolStrip layoutToolStrip;
        private System.Windows.Forms.ToolStripButton toolLayoutZOrderFront;
        private System.Windows.Forms.ToolStripButton toolLayoutZOrderForward;
        private System.Windows.Forms.ToolStripButton toolLayoutZOrderBackward;
        private System.Windows.Forms.ToolStripButton toolLayoutZOrderBack;
        private System.Windows.Forms.ToolStripButton toolLayoutCenterX;
        private System.Windows.Forms.ToolStripButton toolLayoutCenterY;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveLeft;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveCenter;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveRight;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveSpaceX;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveTop;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveMiddle;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveBottom;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveSpaceY;
        private System.Windows.Forms.ToolStripButton toolLayoutGroup;
        private System.Windows.Forms.ToolStripButton toolLayoutUngroup;
        private System.Windows.Forms.ToolStripButton toolLayoutLock;
        private System.Windows.Forms.ToolStripButton toolLayoutUnlock;

        /// <summary>
        /// Insert tool strip; toolSelect returns to the selection tool, and the other buttons
        /// choose which object the next drag creates.
        /// </summary>
        private System.Windows.Forms.ToolStrip importToolStrip;
        private System.Windows.Forms.ToolStripButton toolSelect;
        private System.Windows.Forms.ToolStripButton toolText;
        private System.Windows.Forms.ToolStripButton toolTypeAlign;
        private System.Windows.Forms.ToolStripButton toolImage;
        private System.Windows.Forms.ToolStripButton toolBarcode;
        private System.Windows.Forms.ToolStripButton toolNumber;
        private System.Windows.Forms.ToolStripButton toolNumberBarcode;
        private System.Windows.Forms.ToolStripButton toolDate;
        /// <summary>
        /// Table insertion button; the constructor hides it together with menuImportTable.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolTable;
        private System.Windows.Forms.ToolStripButton toolLine;
        private System.Windows.Forms.ToolStripButton toolRect;
        private System.Windows.Forms.ToolStripButton toolEllipse;
        private System.Windows.Forms.ToolStripButton toolPolygon;
        private System.Windows.Forms.ToolStripButton toolArc;
        private System.Windows.Forms.ToolStripButton toolPolyLine;
        private System.Windows.Forms.ToolStripButton toolFreeLine;
        private System.Windows.Forms.ToolStripButton toolBezier;

        /// <summary>
        /// Status bar with a message label, cursor position, object location and size labels, and a
        /// zoom drop-down.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripStatusLabel cursorLabel;
        private System.Windows.Forms.ToolStripStatusLabel locationLabel;
        private System.Windows.Forms.ToolStripStatusLabel sizeLabel;
        private System.Windows.Forms.ToolStripDropDownButton zoomDropDownButton;

        /// <summary>
        /// Context menu shown on the page, with clipboard, stacking, alignment, grouping and style
        /// items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip pageContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuPageCut;
        private System.Windows.Forms.ToolStripMenuItem menuPageCopy;
        private System.Windows.Forms.ToolStripMenuItem menuPagePaste;
        private System.Windows.Forms.ToolStripMenuItem menuPageClear;

        private System.Windows.Forms.ToolStripMenuItem menuPageZOrder;
        /// <summary>
        /// Tab control holding the document's pages, with its own context menu for inserting,
        /// removing, copying and renaming tabs.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.ContextMenuStrip tabContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuTabInsert;
        private System.Windows.Forms.ToolStripMenuItem menuTabRemove;
        private System.Windows.Forms.ToolStripMenuItem menuTabCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuViewSheetView;
        private System.Windows.Forms.ToolStripButton toolViewSheetView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuImportBackGround;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolBackGround;
        private System.Windows.Forms.ToolStripMenuItem menuHelpTopics;
        private System.Windows.Forms.ToolStripMenuItem formSettoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Database menu: data view, registration view, switching to the internal database and
        /// cancelling registration.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuDataBase;
        private System.Windows.Forms.ToolStripMenuItem dataViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toInnerDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registCancelToolStripMenuItem;

        /// <summary>
        /// Palette and light-mode settings.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuSettingsPalette;
        private System.Windows.Forms.ToolStripMenuItem liteSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Extra barcode and numbering buttons on the insert tool strip.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolBarcodeCFT;
        private System.Windows.Forms.ToolStripButton toolBarcodeGS1;
        private System.Windows.Forms.ToolStripButton toolNumbering;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem menuTabRename;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// Form items: insert, rename, delete and copy. CardViewSetting disposes the rename item
        /// for the card view.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem formInscertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formNameChangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formDeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMoveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveCopyToolStripMenuItem;
        /// <summary>
        /// Colour insertion item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem insertColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuPageGroup;
        private System.Windows.Forms.ToolStripMenuItem menuPageUngroup;
        /// <summary>
        /// Print history menu: record info, output, automatic history path and clearing.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem printHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recordInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outputHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoHistoryPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        /// <summary>
        /// Barcode adjuster item. CardViewSetting removes it and toolStripSeparator13 from the
        /// Settings menu together.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem barcodeAdjusterToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolBarcodeAd;
        private System.Windows.Forms.ToolStripMenuItem menuImportBarcodeAd;
        /// <summary>
        /// Regroup entries for the layout menu and the page context menu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRegroup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem menuPageRegroup;
        /// <summary>
        /// Representative settings and their check item, used by the representative printing flow.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem representationSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkRepresenterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        /// <summary>
        /// Permission item for record editing.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem permitRecordEditToolStripMenuItem;
        /// <summary>
        /// Card import and differential import items.
        /// </summary>
        private ToolStripMenuItem cardImportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem diffImportToolStripMenuItem;
        /// <summary>
        /// Authority setting item.
        /// </summary>
        private ToolStripMenuItem authoritySettingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        /// <summary>
        /// Image quality menu.
        /// </summary>
        private ToolStripMenuItem imageQualityMenu;
        /// <summary>
        /// Two flags that both start true.
        /// </summary>
        private bool limitSave = true;
        private bool formRemove = true;
        /// <summary>
        /// Quick menu item.
        /// </summary>
        private ToolStripMenuItem quicklyMenuToolStripMenuItem;
        /// <summary>
        /// Centres the selection on both axes at once, in addition to the separate X and Y items.
        /// </summary>
        private ToolStripMenuItem menuLayoutCenterXY;
        /// <summary>
        /// Selection mode buttons: one picks objects fully inside the drag box, the other also
        /// picks objects the box crosses.
        /// </summary>
        private ToolStripButton toolSelectContain;
        private ToolStripButton toolSelectIntersect;
        /// <summary>
        /// External database: one item sets it and the other turns it off.
        /// </summary>
        private ToolStripMenuItem ExtDbSetToolStripMenuItem;
        private ToolStripMenuItem ExtDbOffToolStripMenuItem;
        /// <summary>
        /// Grid settings item.
        /// </summary>
        private ToolStripMenuItem settingGridToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        /// <summary>
        /// Tool-strip button for centring on both axes.
        /// </summary>
        private ToolStripButton toolLayoutCenterXY;
        /// <summary>
        /// Select sub-menu under Edit.
        /// </summary>
        private ToolStripMenuItem menuEditSelect;
        /// <summary>
        /// Combo box for choosing among open documents, with a close-document item next to it.
        /// </summary>
        private ToolStripComboBox docSelectToolStripComboBox;
        private ToolStripMenuItem closeDocumentToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        /// <summary>
        /// Page context stacking items, mirroring the layout menu stacking items.
        /// </summary>
        private ToolStripMenuItem menuPageZOrderFront;
        private ToolStripMenuItem menuPageZOrderForward;
        private ToolStripMenuItem menuPageZOrderBackward;
        private ToolStripMenuItem menuPageZOrderBack;
        /// <summary>
        /// Page context alignment items, mirroring the layout menu alignment items.
        /// </summary>
        private ToolStripMenuItem menuPageMove;
        private ToolStripMenuItem menuPageMoveLeft;
        private ToolStripMenuItem menuPageMoveCenter;
        private ToolStripMenuItem menuPageMoveRight;
        private ToolStripMenuItem menuPageMoveSpaceX;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem menuPageMoveTop;
        private ToolStripMenuItem menuPageMoveMiddle;
        private ToolStripMenuItem menuPageMoveBottom;
        private ToolStripMenuItem menuPageMoveSpaceY;
        /// <summary>
        /// Database update item.
        /// </summary>
        private ToolStripMenuItem updateDBToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// OpenType text insertion, offered as both a button and a menu item.
        /// </summary>
        private ToolStripButton toolOtfText;
        private ToolStripMenuItem menuImportOtfText;
        /// <summary>
        /// Table insertion item; the constructor hides it.
        /// </summary>
        private ToolStripMenuItem menuImportTable;
        

        /// <summary>
        /// Cell and line style items in the page context menu.
        /// </summary>
        private ToolStripMenuItem menuPageCellStyle;
        private ToolStripMenuItem menuPageLineStyle;
        private ToolStripSeparator toolStripSeparator400;
        /// <summary>
        /// Position lock: fixes an object's place as a separate state from a full lock.
        /// </summary>
        private ToolStripMenuItem menuLayoutLockPosition;
        private ToolStripButton toolLayoutLockPosition;
        private ToolStripSeparator toolStripSeparator24;
        /// <summary>
        /// Position lock and unlock items in the page context menu.
        /// </summary>
        private ToolStripMenuItem menuPageLockPosition;
        private ToolStripMenuItem menuPageUnlock;//位置ロックと位置ロック解除
        #region win32dll

        /// <summary>
        /// Win32 call returning the length of a window's title in characters. With SetLastError, a
        /// 0 result can be told apart from a failure through Marshal.GetLastWin32Error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// Win32 call returning a window related to hWnd as selected by uCmd, or IntPtr.Zero when
        /// there is none.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        /// <summary>
        /// Win32 call filling WINDOWINFO for hWnd; CanOpenCheck reads its dwStyle bits.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern bool GetWindowInfo(IntPtr hWnd, ref WINDOWINFO pwInfo);
        #endregion


        /// <summary>
        /// ウォーターマークを表示するメソッド
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Both the active view host and its control must be non-null before Focused is read;
            // without a view the focus rendering is skipped and only the base paint runs.
            if (this.ActiveViewHost != null && this.ActiveViewHost.ViewControl != null)
            {
                //ビューの表示状態に応じて、全体の表示を切り替えます
                _toolManager.HandleFocusRender(this.ActiveViewHost.ViewControl.Focused);
            }
            // Called after the focus rendering so that Paint subscribers draw with the focus state
            // already applied.
            base.OnPaint(e);
        }

        /// <summary>
        /// OtfSupクラス用インスタンス
        /// </summary>
        public OtfSup OtfSup
        {
            // Returns the single instance created by the field initialiser, so every caller shares
            // the same object.
            get { return _otfSup; }
        }
        /// <summary>
        /// Created with the form, so the OtfSup property is non-null from construction on.
        /// </summary>
        OtfSup _otfSup = new OtfSup();
        #region 変数定義
        /// <summary>レイアウト処理状態・クエリ追加変更状態用のＣＳＶ項目を格納しておくための変数＜配列＞</summary>
        private List<string> dbColmuns = new List<string>();
        /// <summary>レコードと代表者設定を保存するための変数＜配列＞</summary>
        private List<int> representationList = new List<int>();
        /// <summary>レコード印刷用のボタン保存リスト</summary>
        private List<bool> _printReqList = new List<bool>();
        /// <summary>代表者印刷用の画面に表示されたユーザ番号を保持しておくための変数＜配列＞</summary>
        private List<int> selectedRepUser = new List<int>();
        /// <summary>プレビューボタンに限り操作ができなくなるためのフラグ（代表者設定用）</summary>
        public bool previewButtonEnable = true;
        /// <summary>プリンタ名を保持するための情報</summary>
        private string printerNameTemp = string.Empty;
        #endregion 変数定義
        #region Constructors
        /// <summary>
        /// Initializes a new instance of MainForm class.
        /// MainForm の新しいインスタンスを初期化します。
        /// </summary>
        public MainForm()
        {
            // Registers millimetres as the drawing unit before any control exists, so controls
            // created in InitializeComponent are built after the unit is set.
            CftDrawing.Fx20.Drawing.Register(UnitType.Millimeter);
            // Loads the colour palette before the controls that may use it are built.
            ColorPalette.Load();
            InitializeComponent();
            // The demo-mode check runs only for the CARD_SE product type.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // LABEL-CREATEミニバージョンのDLL判定を取得に取得不可時にバックアップを再度試みる追加
                AppShareCommand.CheckDemoMode();
            }
            // Sets the window title from the current state.
            this.SetTitle();
            // The form receives key events before the focused control, so form-level shortcuts
            // work whichever child has focus.
            this.KeyPreview = true;
            // Sets the default icon. IconSetup later replaces it for the two LABEL_CREATE types;
            // other types keep this one.
            UtilityResource.SetIcon(this);
            // Must run before SetToolStripQueryLabel, which reads _dataWindow.QueryExecute and
            // fails if _dataWindow is still null.
            MakeInstance();
            SetStatusBar();
            SetToolStripNumeric();
            // Appends the query-release button to the end of mainToolStrip, after any items
            // present at this point.
            SetToolStripQueryLabel();
            AtachEvent();
            // For product types outside the four listed in SetTabLimit, tabCountLimit is left
            // unchanged.
            SetTabLimit();
            IconSetup();
            //各画像アイコンを大きくした際に、全体のサイズも大きくなるように調節するメソッド
            ViewToolLayoutSpace();
            //テーブルは管理モード内部オードデで使用しない
            menuImportTable.Visible = false; 
            // The tool-strip button is hidden along with the menu item, so neither entry point
            // offers tables.
            toolTable.Visible = false;
            
            // 入力フィールドをAlphaに固定
            toolStripNumeric.Control.ImeMode = ImeMode.Alpha;
            // Lets menu items that do not fit the window width move into an overflow drop-down
            // instead of being cut off.
            this.mainMenuStrip.CanOverflow = true;
        }
        #endregion Constructors
        /// <summary>
        /// ２重起動を防止するための機能，2007.09.20
        /// </summary>
        public void StartupNextInstance(string path)
        {
            // Brings the running window to the front before the file from the second launch is
            // opened.
            Activate();
            OpenDocFile del = new OpenDocFile(OpenDocumentFile);
            // Invoke runs OpenDocumentFile on the UI thread and blocks the caller until it
            // returns; it needs the form's window handle to exist.
            this.Invoke(del, new Object[] { path });
        }

        /// <summary>
        /// 管理モード切り替え時のデータベースの切り替えを行うか否かを判定するメソッド
        /// </summary>
        /// <returns></returns>
        private bool CanOpenCheck()
        {
            //アプリケーションフォーム達
            foreach (Form form in Application.OpenForms)
            {
                // Modal is true for forms shown with ShowDialog, so any open dialog stops the
                // switch at once.
                if (form.Modal) return false;
            }

            // The uCmd value 6 is the Win32 GW_ENABLEDPOPUP, giving an enabled popup owned by the
            // main form or IntPtr.Zero; a zero handle yields length 0. Only a popup with a
            // non-empty title counts here.
            int len = GetWindowTextLength(GetWindow(this.Handle, 6));
            if (0 < len) return false; //ダイアログボックスが開いている

            // Same test for popups owned by the data window; _dataWindow must be non-null because
            // its Handle is read.
            len = GetWindowTextLength(GetWindow(this._dataWindow.Handle, 6));
            if (0 < len) return false; //ダイアログボックス（データベース属性）が開いている

            // dwStyle is read from the filled structure.
            WINDOWINFO windowInfo = new WINDOWINFO();
            GetWindowInfo(this.Handle, ref windowInfo);
            // 0x8000000 is the Win32 WS_DISABLED style bit. Windows sets it on an owner while a
            // modal dialog runs, so a disabled main form also blocks the switch.
            if ((windowInfo.dwStyle & 0x8000000) != 0) return false; //メインフォームが無効になっている

            // Reached only when no modal form, titled popup or disabled state was found.
            return true;//再度切り替えるのかを確認するか、OKが出た場合は切り替え
        }

        /// <summary>
        /// toolStripQueryOffの生成、インスタンス化
        /// </summary>
        private void SetToolStripQueryLabel()
        {
            // Built in code rather than by the designer, so it exists only after this method runs.
            toolStripQueryOff = new System.Windows.Forms.ToolStripButton();
            // Uses the toolStripQueryOff image from the project resources.
            toolStripQueryOff.Image = global::EvvoDex.Template.Properties.Resources.toolStripQueryOff;
            // Draws the image at its own size instead of scaling it to the strip's image size.
            toolStripQueryOff.ImageScaling = ToolStripItemImageScaling.None;
            toolStripQueryOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripQueryOff.ToolTipText = "クリックで抽出状態を解除します";
            // Shows the button only while a query is active in the data window at the time of this
            // call. The value is copied once here and does not follow later changes to
            // QueryExecute.
            toolStripQueryOff.Visible = _dataWindow.QueryExecute;
            // Clicking the button reloads the data and asks whether to show the database window.
            toolStripQueryOff.Click += new EventHandler(toolStripQueryOff_Click);
            // Appended last, so it sits after every item already on the main tool strip.
            this.mainToolStrip.Items.Add(toolStripQueryOff);
        }

        /// <summary>
        /// クエリ解除を行うメソッド
        /// </summary>
        private void toolStripQueryOff_Click(object sender, EventArgs e)
        {
            // Reloads the data window before asking, so the extraction is cleared whatever the
            // user answers.
            _dataWindow.ReloadDB_Click(this, EventArgs.Empty);
            // The message reports that extraction was cleared and asks whether to show the
            // database window.
            if (DialogResult.Yes == MessageBox.Show("レコードの抽出を解除しました。\n" + "\r\n\r" +
                                                    "データベース画面を表示しますか？", Properties.Resources.Message_Confirmation,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // A hidden window is shown through SwitchVisibleDataWindow, and a visible one is
                // only brought to the front.
                if (!_dataWindow.Visible)
                {
                    this.SwitchVisibleDataWindow();
                }
                else
                {
                    _dataWindow.Activate();
                }
            }
            else
            {
                // Moves the grid's current cell to the record in the spinner. The spinner is
                // 1-based and rows are 0-based, so value 5 selects row 4, and the cell is column
                // index 3 of that row.
                _dataWindow.GridView.CurrentCell = _dataWindow.GridView.Rows[(int)toolStripNumeric.Value - 1].Cells[3];
            }
        }

        /// <summary>
        /// 名刺界隈の切替時の初期設定
        /// </summary>
        private void CardViewSetting()
        {
            // Hides the tab context menu item at index 1 by position, so reordering that menu
            // changes which item is hidden.
            tabContextMenuStrip.Items[1].Visible = false;
            // Adjusts the database menu for the card view.
            DataBaseMenuForCard();
            // The rename item is disposed rather than hidden, so it cannot be shown again
            // afterwards.
            formNameChangeToolStripMenuItem.Dispose();
            // Removes the barcode adjuster together with its separator so no stray separator is
            // left in the Settings menu.
            menuSettings.DropDownItems.Remove(barcodeAdjusterToolStripMenuItem);
            menuSettings.DropDownItems.Remove(toolStripSeparator13);
        }

        /// <summary>
        /// 各製品の種類に応じてタブの個数の上限を変更します。
        /// </summary>
        private void SetTabLimit()
        {
            // The limit is read from the application settings per product group, so changing it
            // needs no code change.
            switch (Program.pType)
            {
                // CARD_SE and CARD_LITE share the image tab limit.
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    // 2008/08/11 画像作成を標準版と軽量版で上限を変更
                    tabCountLimit = Properties.Settings.Default.ImageTabCountMax;
                    break;
                // LABEL_CREATE_SE and LABEL_CREATE_LITE share the label tab limit.
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    tabCountLimit = Properties.Settings.Default.LabelTabCountMax;
                    break;
                // Any other product type leaves tabCountLimit unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// 立ち上げの製品に対応したアイコンを設定する。
        /// </summary>
        private void IconSetup()
        {
            // Picks a resource icon per product type.
            switch (Program.pType)
            {
                // SE and LITE each get their own icon.
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    Icon = Properties.Resources.LabelCreate_SE;
                    break;
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    Icon = Properties.Resources.LabelCreate_Lite;
                    break;
                // Any other type keeps the icon set earlier by UtilityResource.SetIcon.
                default:
                    break;
            }
        }
    }
}
