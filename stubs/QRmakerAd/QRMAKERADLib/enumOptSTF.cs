// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// Standard 2 of 5 start/stop (STF is not written: reports failure).
	/// </summary>
	public enum enumOptSTF
	{
		START_STOP = 0,
		NO_START_STOP = 1,
	}
}
