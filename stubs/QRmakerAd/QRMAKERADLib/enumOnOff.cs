// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// A switch. enumYes is another name of ON.
	/// </summary>
	public enum enumOnOff
	{
		OFF = 0,
		ON = 1,
		enumYes = ON,
	}
}
