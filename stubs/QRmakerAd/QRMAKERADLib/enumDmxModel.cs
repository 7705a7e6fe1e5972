// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// Data Matrix model.
	/// </summary>
	public enum enumDmxModel
	{
		/// <summary>ECC 200, size chosen from the data.</summary>
		enumDMXECC0 = 0,
	}
}
