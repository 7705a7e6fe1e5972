/*
 * Holds the print option settings, a mouse event argument type that keeps float coordinates, and a
 * fixed table of mouse cursors for the editing tools. PrintOption is a plain settings holder: each
 * property reads and writes its own backing field, with no validation and no links between flags.
 * MousePointFEventArgs gives the base event rounded integer coordinates and keeps the exact float
 * position for callers that use the derived type. ToolCursors builds all of its cursors once, when
 * the type is first used, and many tools share the same stock cursor.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Template.Common;
namespace EvvoDex.Template.Tools
{
    /// <summary>
    /// 印字オプション情報を管理します
    /// </summary>
	public class PrintOption
	{
		/// <summary>
		/// No initializer is given, so this and the overlay mode start at their enum's default
		/// value until a caller sets them.
		/// </summary>
		private PrintMode _printMode;
		private OverlayMode _overlayMode;
		/// <summary>
		/// The overlay type is the one enum setting given an explicit starting value: Mask.
		/// </summary>
		private OverlayType _overlayType = OverlayType.Mask;
		/// <summary>
		/// The flag defaults differ: this one and ContinueNext start true, and the other continue
		/// flags start false. No code here ties one flag to another, so each must be set on its
		/// own.
		/// </summary>
		private bool _continueFrame = true;
		private bool _continueFrameChecked = false;
		private bool _continueNumbering = false;
		private bool _continueCount = false;
		private bool _continueNext = true;
		/// <summary>
		/// These are pure pass-through properties, so any value is stored as given, including an
		/// enum value that is not defined.
		/// </summary>
		public PrintMode PrintMode { get { return _printMode; } set { _printMode = value; } }

		public OverlayMode OverlayMode { get { return _overlayMode; } set { _overlayMode = value; } }
		public OverlayType OverlayType { get { return _overlayType; } set { _overlayType = value; } }

		public bool ContinueFrame { get { return _continueFrame; } set { _continueFrame = value; } }
		public bool ContinueFrameChecked { get { return _continueFrameChecked; } set { _continueFrameChecked = value; } }
		public bool ContinueNumbering { get { return _continueNumbering; } set { _continueNumbering = value; } }
		public bool ContinueCount { get { return _continueCount; } set { _continueCount = value; } }
		public bool ContinueNext { get { return _continueNext; } set { _continueNext = value; } }

		/// <summary>
		/// No initializer or constructor sets this, so it holds EDGELESS's default value until
		/// assigned.
		/// </summary>
		private EDGELESS _edgeless;
		/// <summary>
		/// エッジレスモード
		/// </summary>
		public EDGELESS Edgeless { get { return _edgeless; } set { _edgeless = value; } }
	}

	/// <summary>
    /// 座標指定のマウスイベント情報を管理します
    /// </summary>
	public class MousePointFEventArgs : MouseEventArgs
	{
        /// <summary>
        /// This stores the unrounded position. The Location, X and Y members below hide the
        /// inherited integer members of the same names, so code that holds this type sees floats,
        /// while code that holds a MouseEventArgs sees the rounded integers.
        /// </summary>
        private System.Drawing.PointF _location = System.Drawing.PointF.Empty;
        /// <summary>
        /// 座標
        /// </summary>
        public System.Drawing.PointF Location { get { return _location; } }
        /// <summary>
        /// X座標
        /// </summary>
        public float X { get { return _location.X; } }
        /// <summary>
        /// Y座標
        /// </summary>
        public float Y { get { return _location.Y; } }

        /// <summary>
        /// 座標指定のマウスイベント情報を初期化します
        /// </summary>
        /// <param name="button">マウスボタン</param>
        /// <param name="clicks">クリック回数</param>
        /// <param name="x">x座標</param>
        /// <param name="y">y座標</param>
        /// <param name="delta">マウスホイールの回転イベント中にマウスホイールが回転した距離</param>
        public MousePointFEventArgs(MouseButtons button, int clicks, float x, float y, int delta) : base(button, clicks, System.Convert.ToInt32(x), System.Convert.ToInt32(y), delta)
        {
            // Convert.ToInt32 in the base call rounds to the nearest integer with ties to even, so
            // x = 2.5 gives a base X of 2 and x = 3.5 gives 4. The exact floats are kept here. A
            // NaN or out-of-range value makes the base call throw OverflowException before these
            // lines run.
            _location.X = x;
            // Setting the members one at a time works because _location is a field, not a
            // property, so the PointF struct is changed in place.
            _location.Y = y;
        }
    }

    /// <summary>
    /// 編集ツールのマウスカーソルを管理します
    /// </summary>
	public class ToolCursors
	{
        /// <summary>
        /// 選択ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Select = Cursors.Arrow;
        /// <summary>
        /// 移動ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Move = Cursors.SizeAll;
        /// <summary>
        /// コピーツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Copy = Cursors.Hand;
        /// <summary>
        /// Static field initializers run in textual order, so this icon must stay above Rotate,
        /// which builds its cursor from ico.Handle. If Rotate were moved above it, ico would still
        /// be null and type initialization would fail. The field also keeps the icon referenced for
        /// as long as the type is loaded.
        /// </summary>
        public static readonly System.Drawing.Icon ico = Properties.Resources.rotate_cursor;
        /// <summary>
        /// 回転ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Rotate = new Cursor(ico.Handle); 
        /// <summary>
        /// 半径変更ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Radius = Cursors.Cross;
        /// <summary>
        /// 文字ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Text = Cursors.Hand;
        /// <summary>
        /// 画像ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Image = Cursors.Hand;
        /// <summary>
        /// 枠ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Frame = Cursors.Hand;
        /// <summary>
        /// バーコードツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Barcode = Cursors.Hand;
        /// <summary>
        /// 連番ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Number1 = Cursors.Hand;
        /// <summary>
        /// カウントツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Number2 = Cursors.Hand;
        /// <summary>
        /// 日時ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Date = Cursors.Hand;
        /// <summary>
        /// 直線ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Line = Cursors.Hand;
        /// <summary>
        /// 四角ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Rect = Cursors.Hand;
        /// <summary>
        /// 楕円ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Ellipse = Cursors.Hand;
        /// <summary>
        /// 多角形ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Polygon = Cursors.Hand;
        /// <summary>
        /// 円弧1ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Arc1 = Cursors.Hand;
        /// <summary>
        /// 円弧2ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Arc2 = Cursors.Hand;
        /// <summary>
        /// ポリラインツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Polyline = Cursors.Hand;
        /// <summary>
        /// フリーラインツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor FreeLine = Cursors.Hand;
        /// <summary>
        /// ベジェツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Bezier = Cursors.Hand;
        /// <summary>
        /// タイプアライメントツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor TypeAlign = Cursors.Hand;
        /// <summary>
        /// 表ツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor Table = Cursors.Hand;

        /// <summary>
        /// 水平方向に移動するツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor MoveH = Cursors.SizeWE;
        /// <summary>
        /// 垂直方向に移動するツールのマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor MoveV = Cursors.SizeNS;

        /// <summary>
        /// 操作できないツールを使用時のマウスカーソル書式を示します
        /// </summary>
        public static readonly Cursor No = Cursors.No;
	}
}
