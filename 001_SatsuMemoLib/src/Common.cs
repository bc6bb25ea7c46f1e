/*
 * Holds small shared helpers for geometry, file handling and cleanup, used by the drawing and
 * capture code. The geometry helpers turn sizes, corner pairs and device points into logical sizes
 * and rectangles, and ToLogicalRect builds on ToLogicalPoint and RectFromPoint. Temporary files go
 * under one folder in the system temp path. Files handed to DeleteFileOnTerminate share one locked
 * list, and they are deleted when the process exits or the domain unloads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;

namespace SatsuMemoLib {
	/// <summary>
	/// ライブラリとプログラムが共通に使う小さな関数群。
	/// </summary>
	public static class Common {
		public delegate void Action();

		// 出力用の一時ファイルを置くフォルダ
		public static readonly string TemporaryFolder = Path.Combine(Path.GetTempPath(), "SatsuMemo");

		// 終了時に削除するファイル
		private static List<string> mDeleteOnTerminate;

		/// <summary>
		/// 例外を握りつぶして実行する。
		/// </summary>
		public static void IgnoreError(Action inAction) {
			// Any exception is caught and dropped. A caller that needs the outcome sets a flag
			// inside the delegate, as ManagerController.IsAnswering does.
			try {
				inAction();
			} catch {
			}
		}

		public static bool IsEmptyString(string s) {
			return string.IsNullOrEmpty(s);
		}

		public static string GetValueDef(Dictionary<string, string> inDic, string inKey, string inDef) {
			string result;
			// A null dictionary or a null key returns the default instead of throwing; a key that
			// is present with a null value returns that null.
			if (inDic == null || inKey == null || !inDic.TryGetValue(inKey, out result)) {
				result = inDef;
			}
			return result;
		}

		/// <summary>
		/// inSize の縦横比のまま inMax に収まる最大の大きさ。1024x512 を 256x256 に収めると 256x128。
		/// </summary>
		public static SizeF InscribedSize(SizeF inSize, SizeF inMax) {
			// The smaller scale factor wins so that both sides fit, and the result can also grow:
			// 100x50 fitted into 400x400 gives a rate of 4 and a size of 400x200.
			float rate = Math.Min(inMax.Width / inSize.Width, inMax.Height / inSize.Height);
			return new SizeF(inSize.Width * rate, inSize.Height * rate);
		}

		public static Size InscribedSize(Size inSize, Size inMax) {
			SizeF sz = InscribedSize((SizeF)inSize, (SizeF)inMax);
			// Rounds rather than truncates, so a width of 1023.6 becomes 1024.
			return new Size((int)Math.Round(sz.Width), (int)Math.Round(sz.Height));
		}

		public static RectangleF RectFromPoint(PointF p1, PointF p2) {
			return RectangleF.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
		}

		public static Rectangle RectFromPoint(Point p1, Point p2) {
			return Rectangle.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
		}

		/// <summary>
		/// デバイス座標を mtx の逆変換で論理座標に戻す。mtx そのものは変えない。
		/// </summary>
		public static PointF ToLogicalPoint(Matrix mtx, Point inPoint) {
			PointF[] pts = new PointF[] { inPoint };
			// Works on a clone, disposed afterwards, because Invert changes the matrix it is
			// called on.
			using (Matrix inv = mtx.Clone()) {
				inv.Invert();
				inv.TransformPoints(pts);
			}
			return pts[0];
		}

		public static RectangleF ToLogicalRect(Matrix mtx, Rectangle inRect) {
			// Mapping both corners and normalising them with RectFromPoint keeps width and height
			// positive even when the transform flips an axis.
			return RectFromPoint(ToLogicalPoint(mtx, inRect.Location), ToLogicalPoint(mtx, new Point(inRect.Right, inRect.Bottom)));
		}

		public static void FileDelete(string inFile) {
			if (File.Exists(inFile)) {
				File.Delete(inFile);
			}
		}

		public static void FolderDelete(string inFolder) {
			if (Directory.Exists(inFolder)) {
				Directory.Delete(inFolder, true);
			}
		}

		/// <summary>
		/// 一時フォルダの中の重複しないパス。inFormat は "{0}.png" のような書式。
		/// </summary>
		public static string MakeTemporaryFilename(string inFormat) {
			Directory.CreateDirectory(TemporaryFolder);
			// A fresh GUID in N form (hex digits, no hyphens) fills the {0} slot, so each call
			// gives a different name; only the folder is created, not the file.
			return Path.Combine(TemporaryFolder, string.Format(inFormat, Guid.NewGuid().ToString("N")));
		}

		public static void DeleteFileOnTerminate(string inFile) {
			// The lock guards both the one-time hook registration and the shared list.
			lock (typeof(Common)) {
				if (mDeleteOnTerminate == null) {
					mDeleteOnTerminate = new List<string>();
					// Registered once, on the first call, and the same handler serves both process
					// exit and domain unload. Errors are ignored per file, so one failure does not
					// stop the rest. If both events fire, the second pass finds the files gone and
					// FileDelete skips them.
					EventHandler delete = delegate {
						mDeleteOnTerminate.ForEach(delegate(string f) { IgnoreError(() => FileDelete(f)); });
					};
					AppDomain.CurrentDomain.ProcessExit += delete;
					AppDomain.CurrentDomain.DomainUnload += delete;
				}
				mDeleteOnTerminate.Add(inFile);
			}
		}

		private const int MOVEFILE_DELAY_UNTIL_REBOOT = 0x4;

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, int dwFlags);

		public static void DeleteFileOnReboot(string inFile) {
			// With a null target and the delay flag, the file is queued for deletion at the next
			// restart; the boolean result and any exception are discarded.
			IgnoreError(() => MoveFileEx(inFile, null, MOVEFILE_DELAY_UNTIL_REBOOT));
		}

		/// <summary>
		/// ライセンスが登録されていない間は宣伝モード(透かし入り)。
		/// </summary>
		public static bool IsPRMode() {
			return !ProductLicense.IsRegistered();
		}
	}
}
