namespace EvvoDex.Library.Controls
{
	partial class ColorTableSelectControl
	{
		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ColorTableSelectControl
			// 
			this.ResumeLayout(false);

		}

		#endregion
	}
}
