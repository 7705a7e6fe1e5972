// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// The symbology to encode. The default (0) is a QR code.
	/// </summary>
	public enum enumCodeType
	{
		QRCode = 0,
		/// <summary>Not written by ZXing: reports failure.</summary>
		MicroQRCode = 1,
		/// <summary>ECC 200.</summary>
		DataMatrix = 2,
		/// <summary>Not written by ZXing: reports failure.</summary>
		MaxiCode = 3,
		PDF417 = 4,
		/// <summary>Not written by ZXing: reports failure.</summary>
		MicroPDF417 = 5,
		Code128 = 6,
		/// <summary>Extended Code 128: the data may hold any byte 0-127 (given as bytes through InputDataA); encoded as Code 128.</summary>
		CT_CODE128_Ex = 7,
		/// <summary>GS1-128 (FNC1 first; AIs may be written in parentheses).</summary>
		EAN128 = 8,
		/// <summary>Another name of EAN128 (GS1-128).</summary>
		vGS1_128 = EAN128,
		EAN13 = 9,
		EAN8 = 10,
		UPCA = 11,
		UPCE = 12,
		ITF = 13,
		/// <summary>Standard 2 of 5: not written by ZXing: reports failure.</summary>
		STF = 14,
		Codabar = 15,
		Code39 = 16,
		Code93 = 17,
		/// <summary>Not written by ZXing: reports failure.</summary>
		Code11 = 18,
		MSI = 19,
		Plessey = 20,
		/// <summary>GS1 DataBar: not written by ZXing: reports failure.</summary>
		enumRSS14 = 21,
		/// <summary>GS1 DataBar stacked: not written by ZXing: reports failure.</summary>
		enumRSSSTACKED = 22,
	}
}
