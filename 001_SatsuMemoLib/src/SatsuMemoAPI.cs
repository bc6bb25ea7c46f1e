/*
 * Describes an application window that works with the program, identified by its app name plus its
 * window handle.
 */
using System;

namespace SatsuMemoLib {
	/// <summary>
	/// 撮メモと連携するアプリケーション(API クライアント)。
	/// </summary>
	public class SatsuMemoAPI {
		[Serializable]
		public class APIUserClient {
			public string AppName { get; set; }

			public IntPtr WindowHandle { get; set; }

			public bool IsSameClient(APIUserClient inOther) {
				// A null other is never the same client; the name and the handle must both match.
				return inOther != null && inOther.AppName == AppName && inOther.WindowHandle == WindowHandle;
			}
		}

		/// <summary>
		/// 送り先のメニュー項目の文字。同じアプリの窓はウインドウハンドルで見分ける。
		/// </summary>
		public static string GetClientTitle(APIUserClient inClient) {
			return string.Format("{0} ({1})", inClient.AppName, inClient.WindowHandle);
		}
	}
}
