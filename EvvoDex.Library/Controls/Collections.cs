using System;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls{
    #region 列挙
    /// <summary>
    /// グリッドの表示スタイルを定義します。
    /// </summary>
    public enum GridStyles{
		/// <summary>
		/// テーブル型
		/// </summary>
		Line,
		/// <summary>
		/// クロス型
		/// </summary>
		Cross,
		/// <summary>
		/// ドット型
		/// </summary>
		Dot,
		/// <summary>
		/// メッシュ型
		/// </summary>
		Mesh,
	}
	/// <summary>
	/// ルーラーの種別を定義します。
	/// </summary>
	public enum RulerType {
		/// <summary>
		/// コーナー
		/// </summary>
		Corner,
		/// <summary>
		/// 水平方向
		/// </summary>
		Horizontal,
		/// <summary>
		/// 垂直方向
		/// </summary>
		Vertical
	}
	/// <summary>
	/// ラインキャップの表示位置を定義します。
	/// </summary>
	public enum LineCapPosition {
		/// <summary>
		/// 破線
		/// </summary>
		Dash,
		/// <summary>
		/// 始点
		/// </summary>
		Start,
		/// <summary>
		/// 終点
		/// </summary>
		End,
	}
    /// <summary>
    /// <see cref="GridList"/>クラスの搬入方式を定義します。
    /// </summary>
    public enum InsertCellDirection {
        /// <summary>
        /// テキストを右方向へ搬入して表示します。
        /// </summary>
        RightShift,
        /// <summary>
        /// テキストを下方向へ搬入して表示します。
        /// </summary>
        DownShift,
    }
    /// <summary>
    /// <see cref="GridList"/>クラスのセル比較方法を定義します。
    /// </summary>
    public enum ComparerMode {
        /// <summary>
        /// 文字列の順で比較します。
        /// </summary>
        String = 0,
        /// <summary>
        /// 数値順で比較します。
        /// </summary>
        Integer = 1,
        /// <summary>
        /// 日時の順で比較します。
        /// </summary>
        DateTime = 2,
    }
    /// <summary>
    /// <see cref="FileExplorer"/>クラスにて扱われるコンテナの種類を定義します。
    /// </summary>
    public enum DisplayMode {
        /// <summary>
        /// 既定の表示です。
        /// </summary>
        Normal = 0,
        /// <summary>
        /// ファイルとフォルダのみの表示です。
        /// </summary>
        FileAndFolder = 1,
        /// <summary>
        /// ファイルシステムの並びを使わない標準のリスト表示です。
        /// </summary>
        Standard = 2,
    }
	/// <summary>
	/// <see cref="SortNumericString"/>クラスの数値の並び替えを定義します。
	/// </summary>
	public enum SortNumericOrder{
		/// <summary>
		/// 自然数で昇順を定義します。
		/// </summary>
		Natural = 0,
		/// <summary>
		/// アルファベット順で降順を定義します。
		/// </summary>
		Alphabetical = 1,
	}
	/// <summary>
	/// <see cref="GridList"/>クラスのセル文字列置換え方式を定義します。
	/// </summary>
	public enum ReplaceMethod {
		/// <summary>
		/// The values are numbered explicitly, so each member keeps its number if members are
		/// reordered or new ones are added. Anything that stores or compares the numbers depends on
		/// them.
		/// </summary>
		Cell = 0,
		Substring = 1,
		/// <summary>
		/// セル内の文章のうち検索文字列に一致する部分を置換えます。
		/// </summary>
		Sentence = 2,
	}
	/// <summary>
	/// <see cref="GridList"/>クラスの検索方向を定義します。
	/// </summary>
	public enum SearchDirection{
		/// <summary>
		/// 起点側の逆方向を指定します。
		/// </summary>
		Upper = 0,
		/// <summary>
		/// 起点側の方向を指定します。
		/// </summary>
		Lower = 1,
		/// <summary>
		/// 上方向（前の行）へ検索します。
		/// </summary>
		Up = 2,
		/// <summary>
		/// 下方向（次の行）へ検索します。
		/// </summary>
		Down = 3,
	}

    #endregion
}
