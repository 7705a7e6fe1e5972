using System;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// フレームの中身の種類。FrameBase.FrameType に設定すると、登録された部品のうち
	/// IFrameInternalParts.FrameType が同じ値のものが中身になる。
	/// 呼び出し側が別の名前で同じ種類を指すものは、別名（= で同じ値）にしてある。
	/// </summary>
	/// <remarks>
	/// Values start at 1: a new frame holds 0 (no content yet), so the first FrameType assignment
	/// always differs from the stored value and creates the inner part.
	/// </remarks>
	[Serializable]
	public enum FrameTypes
	{
		/// <summary>文字。</summary>
		Text = 1,
		/// <summary>画像。</summary>
		Image = 2,
		/// <summary>1次元バーコード。</summary>
		Barcode = 3,
		/// <summary>CFT 2次元バーコード。</summary>
		BarcodeCft = 4,
		/// <summary>GS1/AztecCode 等のバーコード（QRmaker）。</summary>
		BarcodeAd = 5,

		/// <summary>データオブジェクト（文字の枠）。ImportParts が枠を作るときの既定の種類。</summary>
		DataObject = Text,

		/// <summary>画像の枠（画像穴埋め）。FieldImage だけを登録した枠に設定される。</summary>
		Fix = Image,
		/// <summary>画像データの枠。</summary>
		DataImage = Image,
		/// <summary>画像の枠。外枠（線）のイメージブラシもこの種類で扱う。</summary>
		Line = Image,

		/// <summary>1次元バーコードの枠。</summary>
		DataBarcode = Barcode,

		/// <summary>CFT バーコードの枠。</summary>
		CftBarcode = BarcodeCft,
		Cft_Barcode = BarcodeCft,
		DataBarcodeCFT = BarcodeCft,

		/// <summary>GS1/AztecCode バーコードの枠。</summary>
		AdBarcode = BarcodeAd,
		Ad_Barcode = BarcodeAd,
		Ad = BarcodeAd,
		DataBarcodeGS1 = BarcodeAd,
	}
}
