/*
 * Runs an external command-line tool at a given path to create a note from an image file, hiding
 * its window and waiting for it to exit.
 */
using System;
using System.Diagnostics;

namespace ENLib {
	/// <summary>
	/// Evernote クライアントのコマンドラインツール ENScript の呼び出し。
	/// </summary>
	public class ENScript {
		private readonly string mPath;

		public ENScript(string inPath) {
			mPath = inPath;
		}

		/// <summary>
		/// 画像ファイル inFile とタイトル inTitle のノートを作る。ツールが失敗すれば例外。
		/// </summary>
		public void CreateNote(string inFile, string inTitle) {
			// Double quotes in the title are backslash-escaped so that the title stays one quoted
			// argument.
			ProcessStartInfo info = new ProcessStartInfo(mPath, string.Format("createNote /s \"{0}\" /n \"{1}\"", inFile, inTitle.Replace("\"", "\\\"")));
			info.UseShellExecute = false;
			info.CreateNoWindow = true;
			using (Process process = Process.Start(info)) {
				process.WaitForExit();
				if (process.ExitCode != 0) {
					throw new ApplicationException(string.Format("ENScript createNote failed ({0})", process.ExitCode));
				}
			}
		}
	}
}
