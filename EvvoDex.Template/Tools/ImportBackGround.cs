using System;
using System.Windows.Forms;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// 背景画像挿入のツールを表すクラスです。
	/// </summary>
	public class ImportBackGround : ImportParts
	{
		#region ColtructorMethod
		/// <summary>
		/// 指定したツールマネージャを使用するインスタンスを初期化します。
		/// </summary>
		/// <param name="manager">
		/// 初期化するインスタンスで使用するツールマネージャ。
		/// </param>
		public ImportBackGround(ToolManager manager) : base(manager)
		{
		}

		#endregion
		#region MethodsForPirvateField
		/// <summary>
		/// インスタンスを開始状態に初期化します。
		/// </summary>
		/// <param name="cursor">
		/// ツールのカーソル。
		/// </param>
		/// <param name="param">
		/// 挿入オブジェクトのパラメータとして使用する任意のオブジェクト。
		/// 一般に、このメソッドの呼び出し元など、挿入の元になる情報を表すオブジェクトが使用されます。
		/// </param>
		/// <param name="importType">
		/// 挿入オブジェクトの種類を表すType。
		/// パラメータ paramType 、 param と共に、挿入を行うインスタンスを決定するために使用されます。
		/// 該当するインスタンスがない場合は、このメソッドを呼び出す前に、 partsType で指定する既定のタイプで参照を作成してください。
		/// </param>
		/// <param name="partsType">
		/// 挿入オブジェクトの種類を表すType。
		/// インスタンスを開始状態に初期化できない場合、この型から挿入を行うインスタンスを決定します。
		/// </param>
		/// <param name="toolEvent">
		/// ビュー上でのユーザーによるオーソリング操作を処理するために、ツールで発生する一連のイベントを監視するToolEventオブジェクト。
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// cursor の値が参照ではない場合に発生します。 または、 param の値がnullの場合に発生します。 または、
		/// importType の値がnullの場合に発生します。 または、 toolEvent の値が参照ではない場合に発生します。
		/// </exception>
		public override void InitializeTool(Cursor cursor, object param, Type importType, Type partsType, ToolEvent toolEvent)
		{
			base.InitializeTool(cursor, param, importType, partsType, toolEvent);
		}

		#endregion
		#region Method
		/// <summary>
		///	ツールが有効な状態でビュー上でマウスボタンが押されたときに発生します。
		/// </summary>
		/// <param name="sender">
		/// イベントの発生源。
		/// </param>
		/// <exception cref="InvalidOperationException">
		/// インスタンスが開始状態に初期化されていません。
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// sender の値がnullの場合に発生します。 または、 e の値がnullの場合に発生します。
		/// </exception>
		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			// Any click ends this tool at once without inserting anything here, so a background
			// insert never needs a drag.
			Cancel();
		}
		public override void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			base.KeyDown (sender, e);
			// The base handler runs first, so Escape is only an extra way out after any base key
			// handling.
			if(e.KeyCode == Keys.Escape)
			{
				Cancel();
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
			// The preview shown by the manager is cleared before the tool is reset, so no stale
			// preview is left on the view.
			Manager.UpdateToolParts(this, null);
			ResetTool();
		}
		/// <summary>
		/// インスタンスを初期化していない状態に戻します。
		/// </summary>
		public override void ResetTool()
		{
			// After the base reset, the manager is told the tool ended and the part selection is
			// cleared, so no part stays selected when the tool stops.
			base.ResetTool();
			Manager.EndTool(this);
			Manager.DeSelectParts();
		}

		#endregion
	}
}
