using System;

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// カラーテーブルの組（InsertColorTable の 5 つのテーブル A～E）。
	/// </summary>
	[Serializable]
	public enum TableSetItem
	{
		/// <summary>テーブル A</summary>
		_a,
		/// <summary>テーブル B</summary>
		_b,
		/// <summary>テーブル C</summary>
		_c,
		/// <summary>テーブル D</summary>
		_d,
		/// <summary>テーブル E</summary>
		_e,
	}
}
