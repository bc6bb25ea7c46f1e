using System;
using System.Runtime.InteropServices;

namespace SatsuMemoLib {
	/// <summary>
	/// Windows の API。
	/// </summary>
	public static class Native {
		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);
	}
}
