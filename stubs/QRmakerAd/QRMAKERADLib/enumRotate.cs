// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// Rotation of the symbol; the value is the number of quarter turns clockwise. No caller names a value.
	/// </summary>
	public enum enumRotate
	{
	}
}
