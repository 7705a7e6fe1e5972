// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// GS1 DataBar model (DataBar is not written: reports failure).
	/// </summary>
	public enum enumRSSModel
	{
		enumRssOmni = 0,
	}
}
