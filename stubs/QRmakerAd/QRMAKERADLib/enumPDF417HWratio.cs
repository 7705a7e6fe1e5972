// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// PDF417 height/width ratio of the symbol.
	/// </summary>
	public enum enumPDF417HWratio
	{
		enumHW20 = 0,
	}
}
