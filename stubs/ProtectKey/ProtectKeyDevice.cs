// Stand-in for the protect-key device (the hardware licence key) and its driver. This machine
// has no such device, so the stand-in always answers that no key is attached. Nothing turns it on.
namespace ProtectKey
{
	/// <summary>
	/// The protect-key device.
	/// </summary>
	public static class ProtectKeyDevice
	{
		/// <summary>
		/// Reads the licence bits from the attached key. Returns false when no key answers; then
		/// <paramref name="licenseBits"/> is 0.
		/// </summary>
		public static bool TryReadLicense(out uint licenseBits)
		{
			licenseBits = 0;
			return false;
		}
	}
}
