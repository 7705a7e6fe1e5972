// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// QR code error correction level.
	/// </summary>
	public enum enumEccLevel
	{
		/// <summary>M, or with a fixed QRversion the highest level the data fits.</summary>
		enumLevelAUTO = 0,
	}
}
