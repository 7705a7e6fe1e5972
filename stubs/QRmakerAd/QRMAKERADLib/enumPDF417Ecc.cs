// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// PDF417 error correction level. No caller names a value; ZXing's level is used.
	/// </summary>
	public enum enumPDF417Ecc
	{
	}
}
