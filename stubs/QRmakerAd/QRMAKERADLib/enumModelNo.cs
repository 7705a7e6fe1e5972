// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// QR code model.
	/// </summary>
	public enum enumModelNo
	{
		/// <summary>Model 2.</summary>
		enumModelSymbol = 0,
	}
}
