// Stand-in for the QRmaker ActiveX control (type library QRMAKERADLib): an option enum of the
// control AxQRMAKERADLib.AxQRmakerAd, which encodes with ZXing.Net. Only the member names the
// callers use are defined.
namespace QRMAKERADLib
{
	/// <summary>
	/// Code 128 code set choice.
	/// </summary>
	public enum enumOptCODE128
	{
		/// <summary>Code sets chosen from the data.</summary>
		enumOptCODE128AUTO = 0,
	}
}
