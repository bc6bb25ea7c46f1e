using System;
using System.Drawing;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SatsuMemo.Tests {
	/// <summary>
	/// Keeps every test run apart from the user's own files: application data, settings and the
	/// save folders live under one fresh temporary folder.
	/// </summary>
	public static class TestEnv {
		public static readonly string Root = Path.Combine(Path.GetTempPath(), "satsumemo-tests-" + Guid.NewGuid().ToString("N"));

		static TestEnv() {
			Directory.CreateDirectory(Root);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
			AppDomain.CurrentDomain.DomainUnload += delegate { Directory.Delete(Root, true); };
		}

		public static string NewFolder(string inName = "f") {
			string f = Path.Combine(Root, inName + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(f);
			return f;
		}

		/// <summary>
		/// A bitmap whose neighbouring pixels differ, so any resampling shows.
		/// </summary>
		public static Bitmap Noise(int w, int h) {
			Bitmap bmp = new Bitmap(w, h);
			Random rnd = new Random(1);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					bmp.SetPixel(x, y, Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)));
			return bmp;
		}
	}
}
