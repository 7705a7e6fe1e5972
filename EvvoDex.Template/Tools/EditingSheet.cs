using System;
using System.Windows.Forms;

namespace EvvoDex.Template.Tools{
	/// <summary>
	/// ラベルシート上での編集操作を扱うツールたち
	/// </summary>
	public class EditingSheet:ToolBase{

		#region ToolAction

		protected enum ToolAction{
			None,
			Move
		}

		#endregion

		#region フィールド

		protected ToolAction _toolAction;

		#endregion

		#region コンストラクタ

		public EditingSheet(ToolManager manager):base(manager){
		}

		#endregion

		#region ToolBaseの実装

		public override void MouseDown(object sender,MousePointFEventArgs e){
			if(e.Button!=MouseButtons.Left){
				return;
			}
			switch(_toolAction){
				case ToolAction.None:
					// A double click (Clicks above 1) passes true, a single click false.
					Manager.ChangeLabelSelection(e.Location,(e.Clicks==1?false:true));
					break;
				// Only the None action is handled; any other action value throws.
				default:throw new NotSupportedException();
			}
		}
		/// <summary>
		/// マウスムーブ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void MouseMove(object sender,MousePointFEventArgs e){
		}
		/// <summary>
		/// マウスアップ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void MouseUp(object sender,MousePointFEventArgs e){
		}

		public override void KeyDown(object sender,KeyEventArgs e){
			base.KeyDown (sender, e);
		}
		
		public override void KeyUp(object sender, KeyEventArgs e){
			base.KeyUp (sender, e);
		}
		
		public override void PreviewKeyDown(object sender,PreviewKeyDownEventArgs e){
			base.PreviewKeyDown (sender, e);
			// Arrow-key label switching is skipped for the LABEL_CREATE_LITE product type.
			if(Program.pType==PRODUCT_TYPE.LABEL_CREATE_LITE)return;
			if(e.KeyCode==Keys.Up || e.KeyCode==Keys.Down){
				// Down arrow passes true and Up passes false; the value is handed on as the toNext
				// argument unchanged.
				bool toNext=(e.KeyCode==Keys.Down)?true:false;
				this.Manager.ChangeLabelSelection(toNext);
			}
		}
		#endregion
	}

}
