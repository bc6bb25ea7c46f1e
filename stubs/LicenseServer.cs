// Stand-in for the vendor's licence server, which can't be had here. It is compiled into
// SatsuMemoLib in place of the network call and refuses every key, so no licence is ever
// registered and the program stays in its trial (watermarked) mode.
namespace SatsuMemoLib {
	internal static class LicenseServer {
		/// <summary>
		/// Asks the licence server whether the key is a valid licence: always refused.
		/// </summary>
		public static bool Verify(string inKey) {
			return false;
		}
	}
}
