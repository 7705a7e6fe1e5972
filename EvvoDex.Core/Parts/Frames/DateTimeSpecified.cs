using System;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// DateBase が表示する日時の指定方法。
	/// </summary>
	[Serializable]
	public enum DateTimeSpecified
	{
		/// <summary>設定した日時をそのまま表示する。</summary>
		Value = 0,
		/// <summary>現在の日時（描画のたびに取り直す）。</summary>
		Now = 1,
		/// <summary>Now の別名（日付の設定画面の「現在日時」）。</summary>
		Current = Now,
		/// <summary>設定した日時に年・月・日のオフセットを加えて表示する。</summary>
		Offset = 2,
	}
}
