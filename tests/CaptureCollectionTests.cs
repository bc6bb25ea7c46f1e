/*
 * Tests CaptureCollection over a root folder. Only subfolders with saved info count as captures.
 * Sorting by width, date, title and modified time works both ways. Reload's auto-delete removes
 * the oldest unlocked captures until the total fits the limit. WriteCapture creates each capture
 * on disk through CaptureItem and SaveInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests {
	public class CaptureCollectionTests {
		/// <summary>
		/// Writes the image and its info through SaveInfo. The title is set only when given,
		/// otherwise the item's default is kept.
		/// </summary>
		internal static CaptureItem WriteCapture(string inRoot, string inName, Image inImage, DateTime inDate, string inTitle = null) {
			CaptureItem item = new CaptureItem();
			item.Folder = Path.Combine(inRoot, inName);
			item.Image = inImage;
			item.CaptureDate = inDate;
			if (inTitle != null) item.Info[CaptureItem.InfoKey.Title] = inTitle;
			item.SaveInfo();
			return item;
		}

		static string[] Names(CaptureCollection c) {
			return c.Select(x => Path.GetFileName(x.Folder)).ToArray();
		}

		[Fact]
		public void LoadsOnlyTheCaptureFolders() {
			string root = TestEnv.NewFolder("root");
			WriteCapture(root, "a", new Bitmap(10, 10), DateTime.Now);
			WriteCapture(root, "b", new Bitmap(10, 10), DateTime.Now);
			Directory.CreateDirectory(Path.Combine(root, "empty"));
			// An image without info.xml is no capture.
			Directory.CreateDirectory(Path.Combine(root, "c"));
			// This folder holds only an image and no info, so Reload must skip it, as it skips the
			// empty folder.
			new Bitmap(10, 10).Save(Path.Combine(root, "c", "c.png"));
			CaptureCollection c = new CaptureCollection();
			c.RootFolder = root;
			c.Reload();
			Assert.Equal(2, c.Length);
			Assert.Equal(new[] { "a", "b" }, Names(c).OrderBy(x => x));
			// Valid indices run from 0 to Length - 1, here 0 and 1.
			Assert.True(c.IsValidIndex(1));
			Assert.False(c.IsValidIndex(2));
		}

		[Fact]
		public void SortsByNumberDateTextAndModifiedBothWays() {
			string root = TestEnv.NewFolder("root");
			DateTime now = DateTime.Now;
			// Widths are 30, 5 and 200, dates are 1, 3 and 2 days back, and modified times below
			// are 5, 1 and 9 hours back.
			WriteCapture(root, "x", new Bitmap(30, 5), now.AddDays(-1), "beta");
			WriteCapture(root, "y", new Bitmap(5, 5), now.AddDays(-3), "Gamma");
			WriteCapture(root, "z", new Bitmap(200, 5), now.AddDays(-2), "alpha");
			File.SetLastWriteTime(Path.Combine(root, "x", "info.xml"), now.AddHours(-5));
			File.SetLastWriteTime(Path.Combine(root, "y", "info.xml"), now.AddHours(-1));
			File.SetLastWriteTime(Path.Combine(root, "z", "info.xml"), now.AddHours(-9));
			CaptureCollection c = new CaptureCollection();
			c.RootFolder = root;
			c.Reload();
			// Width order y, x, z (5, 30, 200) is numeric, since text order would put "200" before
			// "30". Title order alpha, beta, Gamma ignores case. Modified order follows the file
			// times set above.
			var expected = new Dictionary<string, string[]> {
				{ CaptureItem.InfoKey.Width, new[] { "y", "x", "z" } },
				{ CaptureItem.InfoKey.Date, new[] { "y", "z", "x" } },
				{ CaptureItem.InfoKey.Title, new[] { "z", "x", "y" } },
				{ CaptureItem.SortKey.Modified, new[] { "z", "x", "y" } },
			};
			foreach (var pair in expected) {
				c.SortKey = pair.Key;
				c.Ascending = true;
				c.Sort();
				Assert.Equal(pair.Value, Names(c));
				c.Ascending = false;
				c.Sort();
				// Descending must be the exact reverse of ascending.
				Assert.Equal(pair.Value.Reverse(), Names(c));
			}
		}

		[Fact]
		public void AutoDeleteRemovesTheOldestUnlockedUntilItFits() {
			string root = TestEnv.NewFolder("root");
			// Each noise image takes about 1 MB on disk.
			Bitmap big = TestEnv.Noise(600, 600);
			DateTime now = DateTime.Now;
			CaptureItem locked = WriteCapture(root, "locked", big, now.AddDays(-3));
			// Locked is set after the first save, so SaveInfo runs again to store it.
			locked.Locked = true;
			locked.SaveInfo();
			WriteCapture(root, "old", big, now.AddDays(-2));
			WriteCapture(root, "new", big, now.AddDays(-1));
			long total = new[] { "locked", "old", "new" }.Sum(n => new CaptureItem { Folder = Path.Combine(root, n) }.UsedSize);
			// Three captures of roughly 1 MB each total between 3 MiB (3,145,728 bytes) and 4 MiB.
			Assert.InRange(total, 3L << 20, 4L << 20);
			CaptureCollection c = new CaptureCollection();
			c.RootFolder = root;
			// Against this limit, deleting one capture is enough. "locked" is older but exempt, so
			// "old" goes and "new" stays.
			c.AutoDeleteLimit = 3;
			c.Reload();
			Assert.False(Directory.Exists(Path.Combine(root, "old")));
			Assert.True(Directory.Exists(Path.Combine(root, "locked")));
			Assert.True(Directory.Exists(Path.Combine(root, "new")));
			Assert.Equal(2, c.Length);
		}
	}
}
