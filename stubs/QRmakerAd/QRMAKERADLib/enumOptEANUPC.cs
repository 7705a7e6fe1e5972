// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// EAN/UPC guard bars.
	/// </summary>
	public enum enumOptEANUPC
	{
		/// <summary>Guard bars as tall as the others.</summary>
		NO_EXPAND = 0,
		/// <summary>Guard bars drawn five modules longer.</summary>
		EXPAND = 1,
	}
}
