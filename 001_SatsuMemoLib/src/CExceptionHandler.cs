/*
 * Shows exceptions from the Windows Forms UI thread in a message box. RegisterHandler attaches
 * OnThreadException to Application.ThreadException once per instance, keeping the delegate in
 * mHandler. OnThreadException passes the exception to ProcessException, which shows the message
 * and stack trace. The application exits when that call returns Abort, or when ProcessException
 * throws, after a fallback box.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace SatsuMemoLib {
	public class CExceptionHandler {
		// +++delegate
		protected ThreadExceptionEventHandler mHandler;

		// +++ pub
		public void RegisterHandler() {
			if (mHandler == null) {
				mHandler = new ThreadExceptionEventHandler(OnThreadException);
				Application.ThreadException += mHandler;
			}
		}

		// +++ prot
		protected void OnThreadException(object sender, ThreadExceptionEventArgs t) {
			DialogResult result = DialogResult.Cancel;
			try {
				result = ProcessException(t.Exception);
			} catch {
				try {
					MessageBox.Show("Fatal Error",
						"Fatal Error",
						MessageBoxButtons.AbortRetryIgnore,
						MessageBoxIcon.Stop);
				}
				finally {
					Application.Exit();
				}
			}
			if (result == DialogResult.Abort) {
				// アプリケーションを終了する
				Application.Exit();
			}
		}
		public static DialogResult ProcessException(Exception e) {
			string msg;
			msg = "予期しないエラーが発生しました\n\n";
			msg += e.Message + "\n\n" + e.StackTrace;

			DialogResult result = MessageBox.Show(msg, "Application Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

			return result;
		}
	}
}
