using System;

namespace EvvoDex.Template.Printing
{
	/// <summary>
	/// 印刷機能に関する例外処理
	/// </summary>
	public class PrintCommonExeption : Exception
	{
		/// <summary>
		/// 例外を生むエラーコード
		/// </summary>
		public enum ErrorCode
		{
			/// <summary>
			/// Code values follow declaration order, so inserting or reordering members renumbers
			/// every later code.
			/// </summary>
			Error_RecordRangeOver, //レコード範囲外エラー
			Error_RecordNotInputed, //レコード未選択エラー
			Error_PaperLandscape, //用紙縦横の設定違いエラー
			Error_ContinuePrintStartIndex, //部分印刷開始レコードエラー
			Error_ContinuePrintStartForm, //部分印刷開始フォームエラー
			Error_NotSelectedForm, //フォーム未選択エラー

			/// <summary>
			/// These codes carry no message of their own.
			/// </summary>
			Error_NotSetCopies, //部数未設定エラー（メッセージ無し）
			Error_RecordRangeInvalide, //レコード範囲指定不正エラー（メッセージ無し）
			Error_OnlyCopiesSetPrint, //部数指定で印刷は不可（メッセージ無し）
			Error_NotSetCopiesRecordExist, //部数未設定または、印刷不可択がエラー

			//印刷指定エラーコード
			Error_NotExistPrintTarget, //印刷対象がない
			Error_NotPrintableRecordFromDB, //DBのレコードから印刷可能アイテムが見つからない
			Error_SomePrintableRecordFromDB, //DBのレコードから印刷できないアイテムがあった場合
			Error_NotPrintableData, //DBのレコードから印刷可能アイテムが見つからない
			Error_SameDataNotPrintable //一斉印刷時に、フォームに必要なオブジェクトの数に対し
		}

		#region プロパティ

		private ErrorCode errorCodeValue;
		public ErrorCode ErrorCodeValue {
			get { return errorCodeValue; }
			set { errorCodeValue = value; }
		}

		#endregion //プロパティ

		#region 生成

		/// <summary>
		/// コンストラクタ（エラーメッセージリソースから検索して格納）
		/// </summary>
		/// <param name="_errorCode">エラーコード</param>
		public PrintCommonExeption(ErrorCode _errorCode) {
			// Base Exception message stays the default here. Text must come from the code or the
			// other constructor.
			ErrorCodeValue = _errorCode;
		}
		/// <summary>
		/// コンストラクタ（格納するエラーメッセージ文字列使用）
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="errorCode">エラーコード</param>
		public PrintCommonExeption(string message, ErrorCode errorCode)
			: base(message) {
			ErrorCodeValue = errorCode;
		}

		#endregion //生成

	}
}
