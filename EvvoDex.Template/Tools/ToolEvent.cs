namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// ビュー上で選ばれているツールを表します。
	/// </summary>
	public enum ToolEvent
	{
		/// <summary>
		/// ツールなし
		/// </summary>
		None,
		/// <summary>
		/// 選択・編集（ラベル）
		/// </summary>
		Editing,
		/// <summary>
		/// 選択（シート）
		/// </summary>
		EditingSheet,
		/// <summary>
		/// 文字の挿入
		/// </summary>
		ImportText,
		/// <summary>
		/// OpenType 文字の挿入
		/// </summary>
		ImportOtfText,
		/// <summary>
		/// 文字配置の挿入
		/// </summary>
		ImportTypeAlign,
		/// <summary>
		/// 画像の挿入
		/// </summary>
		ImportImage,
		/// <summary>
		/// バーコードの挿入
		/// </summary>
		ImportBarcode,
		/// <summary>
		/// CFT バーコードの挿入
		/// </summary>
		ImportBarcodeCFT,
		/// <summary>
		/// GS1 バーコードの挿入
		/// </summary>
		ImportBarcodeGS1,
		/// <summary>
		/// 2 次元バーコードの挿入
		/// </summary>
		ImportBarcodeAd,
		/// <summary>
		/// データ枠の挿入
		/// </summary>
		ImportFrame,
		/// <summary>
		/// 連番の挿入
		/// </summary>
		ImportNumber,
		/// <summary>
		/// 連番バーコードの挿入
		/// </summary>
		ImportNumberBarcode,
		/// <summary>
		/// 日時の挿入
		/// </summary>
		ImportDate,
		/// <summary>
		/// 表の挿入
		/// </summary>
		ImportTable,
		/// <summary>
		/// 直線の挿入
		/// </summary>
		ImportLine,
		/// <summary>
		/// 四角形の挿入
		/// </summary>
		ImportRect,
		/// <summary>
		/// 楕円の挿入
		/// </summary>
		ImportEllipse,
		/// <summary>
		/// 多角形の挿入
		/// </summary>
		ImportPolygon,
		/// <summary>
		/// 円弧の挿入
		/// </summary>
		ImportArc,
		/// <summary>
		/// 折れ線の挿入
		/// </summary>
		ImportPolyLine,
		/// <summary>
		/// フリーラインの挿入
		/// </summary>
		ImportFreeLine,
		/// <summary>
		/// ベジェ曲線の挿入
		/// </summary>
		ImportBezier,
		/// <summary>
		/// 背景画像の挿入
		/// </summary>
		ImportBackGround,
	}
}
