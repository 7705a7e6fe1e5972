// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// MaxiCode mode (MaxiCode is not written: reports failure).
	/// </summary>
	public enum enumMaxiCodeMode
	{
		enumModeStructSapend = 0,
	}
}
