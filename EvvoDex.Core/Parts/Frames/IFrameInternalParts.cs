using System.Collections;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// フレーム（FrameBase）の中身になる部品が実装するインターフェイス。
	/// FrameBase.Regist で登録でき、FrameType が一致したときに中身として作られる。
	/// </summary>
	public interface IFrameInternalParts
	{
		/// <summary>この部品が受け持つフレームの種類。</summary>
		FrameTypes FrameType { get; }

		/// <summary>フレームの文字列（データ）を渡す。</summary>
		string Data { set; }

		/// <summary>結び付いた列の見出し。</summary>
		string ColumnTitle { set; }

		/// <summary>現在のページのフィールド名（列の見出し）。</summary>
		ArrayList FieldNames { get; set; }

		/// <summary>現在のページのフィールドの値。</summary>
		ArrayList FieldDatas { get; set; }

		/// <summary>保存せずに中身だけを渡したデータで更新する。</summary>
		void UpdateData(string data);
	}
}
