/*
 * Checks that each capture searcher's Compare accepts a capture matching its query and rejects one
 * that does not. All cases run against one capture written with a known size, date, title, URL and
 * info-file time.
 */
using System;
using System.Drawing;
using System.IO;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests {
	public class CaptureSearcherTests {
		[Fact]
		public void EachSearcherMatchesAndMisses() {
			string root = TestEnv.NewFolder("root");
			CaptureItem item = CaptureCollectionTests.WriteCapture(root, "cap", new Bitmap(640, 480), new DateTime(2024, 5, 6, 7, 8, 9), "Meeting Notes");
			item.Info[CaptureItem.InfoKey.URL] = "http://Example.org/page";
			// The modified searcher is expected to go by this file time (2024/06/01) and not by
			// the capture date (2024/05/06), which the last two asserts tell apart.
			File.SetLastWriteTime(Path.Combine(item.Folder, "info.xml"), new DateTime(2024, 6, 1, 12, 0, 0));

			Assert.True(new CSTitleSearcher("notes").Compare(item));
			Assert.False(new CSTitleSearcher("minutes").Compare(item));
			Assert.True(new CSStrInfoSearcher(CaptureItem.InfoKey.URL, "example.ORG").Compare(item));
			Assert.False(new CSStrInfoSearcher(CaptureItem.InfoKey.UserMemo, "example").Compare(item));
			Assert.True(new CSIntInfoSearcher(CaptureItem.InfoKey.Width, "640").Compare(item));
			// The number must equal the width, not merely appear in it: "64" misses 640, and text
			// that is no number misses as well.
			Assert.False(new CSIntInfoSearcher(CaptureItem.InfoKey.Width, "64").Compare(item));
			Assert.False(new CSIntInfoSearcher(CaptureItem.InfoKey.Width, "abc").Compare(item));
			Assert.True(new CSDateInfoSearcher(CaptureItem.InfoKey.Date, "2024/05/06").Compare(item));
			// A date alone matches anywhere in that day; a date with a time must match to the
			// second, so 07:08:10 misses 07:08:09.
			Assert.True(new CSDateInfoSearcher(CaptureItem.InfoKey.Date, "2024/05/06 07:08:09").Compare(item));
			Assert.False(new CSDateInfoSearcher(CaptureItem.InfoKey.Date, "2024/05/06 07:08:10").Compare(item));
			Assert.False(new CSDateInfoSearcher(CaptureItem.InfoKey.Date, "2024/05/07").Compare(item));
			Assert.True(new CSModifiedSearcher("2024/06/01").Compare(item));
			Assert.False(new CSModifiedSearcher("2024/05/06").Compare(item));
		}
	}
}
