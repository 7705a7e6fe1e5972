/*
 * Names the barcode start code choices, including an Auto option.
 */
namespace EvvoDex.Library.Barcode {
	public enum StartCode {
		/// <summary>
		/// Being first, Auto is this enum's default value.
		/// </summary>
		Auto,
		CodeA,
		CodeB,
		CodeC,
	}
}
