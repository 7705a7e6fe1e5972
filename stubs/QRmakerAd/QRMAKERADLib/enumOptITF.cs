// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// ITF bearer bars.
	/// </summary>
	public enum enumOptITF
	{
		NO_BEARER_BAR = 0,
		/// <summary>Bars of two modules above and below the symbol.</summary>
		BEARER_BAR = 1,
	}
}
