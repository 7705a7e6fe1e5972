// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// PDF417 model.
	/// </summary>
	public enum enumPDF417Model
	{
		/// <summary>Standard PDF417.</summary>
		enumModel1 = 0,
	}
}
