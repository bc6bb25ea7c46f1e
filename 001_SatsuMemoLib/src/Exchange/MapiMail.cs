/*
 * Opens the default mail program's compose window through Simple MAPI, with a given subject, body
 * and attachments. SendMail lays out one MapiFileDesc per file in a single unmanaged block and
 * points the MapiMessage at it. Afterwards it frees every marshalled string and the block,
 * whatever the outcome.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SatsuMemoLib.Exchange {
	/// <summary>
	/// Simple MAPI で新しいメールを作る(既定のメールソフトの作成画面が開く)。
	/// </summary>
	public static class MapiMail {
		private const int MAPI_LOGON_UI = 0x1;
		private const int MAPI_DIALOG = 0x8;
		private const int SUCCESS_SUCCESS = 0;
		private const int MAPI_USER_ABORT = 1;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class MapiMessage {
			public int Reserved;
			public string Subject;
			public string NoteText;
			public string MessageType;
			public string DateReceived;
			public string ConversationID;
			public int Flags;
			public IntPtr Originator;
			public int RecipCount;
			public IntPtr Recips;
			public int FileCount;
			public IntPtr Files;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class MapiFileDesc {
			public int Reserved;
			public int Flags;
			public int Position = -1;
			public string PathName;
			public string FileName;
			public IntPtr FileType;
		}

		[DllImport("mapi32.dll", CharSet = CharSet.Ansi)]
		private static extern int MAPISendMail(IntPtr lhSession, IntPtr ulUIParam, MapiMessage lpMessage, int flFlags, int ulReserved);

		/// <summary>
		/// inFiles を添付したメールを作る。送らずに閉じたときは false、失敗は例外。
		/// </summary>
		public static bool SendMail(IntPtr inOwner, string inSubject, string inText, params string[] inFiles) {
			int size = Marshal.SizeOf(typeof(MapiFileDesc));
			// One block holds all descriptors back to back, size bytes apart; with no files it
			// allocates zero bytes and FileCount stays 0.
			IntPtr files = Marshal.AllocHGlobal(size * inFiles.Length);
			try {
				for (int i = 0; i < inFiles.Length; i++) {
					MapiFileDesc desc = new MapiFileDesc();
					desc.PathName = inFiles[i];
					desc.FileName = Path.GetFileName(inFiles[i]);
					// Passes false because the block is fresh, so there is no old structure to
					// free before writing.
					Marshal.StructureToPtr(desc, (IntPtr)((long)files + i * size), false);
				}
				MapiMessage msg = new MapiMessage();
				msg.Subject = inSubject;
				msg.NoteText = inText;
				msg.FileCount = inFiles.Length;
				msg.Files = files;
				// MAPI_DIALOG shows the compose window instead of sending directly, and
				// MAPI_LOGON_UI lets MAPI ask for a logon when one is needed.
				int result = MAPISendMail(IntPtr.Zero, inOwner, msg, MAPI_LOGON_UI | MAPI_DIALOG, 0);
				if (result != SUCCESS_SUCCESS && result != MAPI_USER_ABORT) {
					throw new IOException(string.Format("MAPISendMail failed ({0})", result));
				}
				return result == SUCCESS_SUCCESS;
			} finally {
				for (int i = 0; i < inFiles.Length; i++) {
					// DestroyStructure frees the ANSI strings that StructureToPtr allocated for
					// each path and name; FreeHGlobal alone would leave them allocated.
					Marshal.DestroyStructure((IntPtr)((long)files + i * size), typeof(MapiFileDesc));
				}
				Marshal.FreeHGlobal(files);
			}
		}
	}
}
