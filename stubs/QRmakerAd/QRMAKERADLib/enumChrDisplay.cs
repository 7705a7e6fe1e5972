// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// Human-readable text under a 1D symbol.
	/// </summary>
	public enum enumChrDisplay
	{
		/// <summary>Bars only, no text.</summary>
		enumBarcode = 0,
	}
}
