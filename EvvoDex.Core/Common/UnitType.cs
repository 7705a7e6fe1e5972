namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 長さの単位。
	/// </summary>
	public enum UnitType
	{
		Millimeter,
		Inch,
		Point,
		/// <summary>1/96 インチ。</summary>
		Pixel,
		/// <summary>1/300 インチ（GraphicsUnit.Document と同じ）。</summary>
		Document,
		/// <summary>2次元コードエンジンのセル（その画像の 1 ピクセル）。</summary>
		Cell,
	}
}
