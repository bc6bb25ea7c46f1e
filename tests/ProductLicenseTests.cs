/*
 * Checks the licensing rules: a key is refused and leaves the product unregistered, a first
 * availability check creates the trial file, and a trial start 31 days old makes the product
 * unavailable.
 */
using System;
using System.Globalization;
using System.IO;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests {
	public class ProductLicenseTests {

		static string TrialFile {
			// TestEnv points XDG_CONFIG_HOME (Mono's application data) at its own folder.
			get { return Path.Combine(TestEnv.Root, "config", "SatsuMemo", "trial.dat"); }
		}

		[Fact]
		public void RegisterRefusesAKey() {
			Assert.False(ProductLicense.Register("AAAA-BBBB-CCCC-DDDD"));
			Assert.False(ProductLicense.IsRegistered());
		}

		[Fact]
		public void TrialRunsThirtyDaysFromTheFirstStart() {
			// Any existing trial file is kept so the finally block can put it back.
			string saved = File.Exists(TrialFile) ? File.ReadAllText(TrialFile) : null;
			try {
				File.Delete(TrialFile);
				Assert.True(ProductLicense.IsAvailable());
				Assert.True(File.Exists(TrialFile));
				// A round-trip timestamp from 31 days ago stands in for a stale trial start, so
				// the next check must refuse.
				File.WriteAllText(TrialFile, DateTime.Now.AddDays(-31).ToString("o", CultureInfo.InvariantCulture));
				Assert.False(ProductLicense.IsAvailable());
			} finally {
				if (saved != null) File.WriteAllText(TrialFile, saved); else File.Delete(TrialFile);
			}
		}
	}
}
