/*
 * Decides whether the program may run. A key kept in the per-user application data folder counts
 * for as long as LicenseServer.Verify accepts it. Otherwise, the first IsAvailable call writes a
 * start time that opens a trial window of cTrialDays. Register writes a key only after Verify
 * accepts it.
 */
using System;
using System.Globalization;
using System.IO;

namespace SatsuMemoLib {
	/// <summary>
	/// 製品ライセンスと試用期間。登録はライセンスサーバーが認めたキーだけで、試用期間は最初の
	/// 起動から 30 日。
	/// </summary>
	public static class ProductLicense {
		private const int cTrialDays = 30;

		private static string Folder {
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SatsuMemo"); }
		}

		private static string TrialFile {
			get { return Path.Combine(Folder, "trial.dat"); }
		}

		private static string LicenseFile {
			get { return Path.Combine(Folder, "license.dat"); }
		}

		/// <summary>
		/// 登録済みか、試用期間内なら使える。最初の起動日はここで一度だけ記録する。
		/// </summary>
		public static bool IsAvailable() {
			if (IsRegistered()) {
				return true;
			}
			if (!File.Exists(TrialFile)) {
				Directory.CreateDirectory(Folder);
				File.WriteAllText(TrialFile, DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
			}
			// Example: a start written at 10:00 on day 0 keeps IsAvailable true until 10:00 on day
			// 30, and false from then on.
			DateTime start = DateTime.Parse(File.ReadAllText(TrialFile).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			return DateTime.Now < start.AddDays(cTrialDays);
		}

		/// <summary>
		/// 保存されたキーをライセンスサーバーが認める間だけ登録済み。
		/// </summary>
		public static bool IsRegistered() {
			return File.Exists(LicenseFile) && LicenseServer.Verify(File.ReadAllText(LicenseFile));
		}

		public static bool Register(string inKey) {
			if (!LicenseServer.Verify(inKey)) {
				return false;
			}
			Directory.CreateDirectory(Folder);
			File.WriteAllText(LicenseFile, inKey);
			return true;
		}
	}
}
