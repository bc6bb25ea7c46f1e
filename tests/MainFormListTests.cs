/*
 * Checks frmMain's capture list over three captures that differ in title, application, URL, width
 * and date. It covers the list columns, the sort menu, searching in one field or all, rename and
 * lock, and the view and zoom menus. It also checks that settings saved at close come back on a
 * second start. Date order ascending is set before the form is made, so list places 0, 1 and 2 are
 * a, b and c.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;
using Xunit;
using static SatsuMemo.Tests.MainFormHelper;

namespace SatsuMemo.Tests {
	public class MainFormListTests : IDisposable {
		readonly string mRoot = TestEnv.NewFolder("save");
		readonly frmMain mForm;

		public MainFormListTests() {
			DateTime now = DateTime.Now;
			WriteCapture("a", "Alpha report", "Editor", "http://foo.example/", 300, now.AddDays(-3));
			WriteCapture("b", "Beta foo", "Browser", "", 100, now.AddDays(-2));
			WriteCapture("c", "Gamma", "Viewer", "", 200, now.AddDays(-1));
			Settings.Default.ListSortKey = CaptureItem.InfoKey.Date;
			Settings.Default.ListSortAscending = true;
			mForm = Create(mRoot);
		}

		public void Dispose() {
			Close(mForm);
		}

		void WriteCapture(string inName, string inTitle, string inApp, string inURL, int inWidth, DateTime inDate) {
			CaptureItem item = CaptureCollectionTests.WriteCapture(mRoot, inName, new Bitmap(inWidth, 50), inDate, inTitle);
			item.Info[CaptureItem.InfoKey.Application] = inApp;
			item.Info[CaptureItem.InfoKey.URL] = inURL;
			// The info fields are set after WriteCapture, so SaveInfo writes them into the
			// capture's folder.
			item.SaveInfo();
		}

		ListView List {
			get { return Get<ListView>(mForm, "listView1"); }
		}

		string[] Titles() {
			// The list is virtual, so its length is VirtualListSize and its items are read by
			// index.
			return Enumerable.Range(0, List.VirtualListSize).Select(i => List.Items[i].Text).ToArray();
		}

		static CaptureItem Read(string inFolder) {
			return new CaptureItem { Folder = inFolder };
		}

		[Fact]
		public void ListHoldsTheCapturesWithTheirInfo() {
			Assert.Equal(3, List.VirtualListSize);
			Assert.Equal("全3件", Get<ToolStripStatusLabel>(mForm, "statusCount").Text);
			ListViewItem item = List.Items[0];
			Assert.Equal("Alpha report", item.Text);
			Assert.Equal("Editor", item.SubItems[1].Text);
			// Sub-item 4 holds the width and sub-item 7 the URL; Beta's empty URL is not shown
			// here.
			Assert.Equal("300", item.SubItems[4].Text);
			Assert.Equal("http://foo.example/", item.SubItems[7].Text);
		}

		[Fact]
		public void SortMenuOrdersAndTheSameItemReverses() {
			Click(mForm, "menuSortWidth_Click");
			// Widths 100, 200 and 300 in ascending order give Beta, Gamma, Alpha; choosing the
			// same item again switches to descending, and both the key and the direction are
			// stored in the settings.
			Assert.Equal(new[] { "Beta foo", "Gamma", "Alpha report" }, Titles());
			Assert.Equal(CaptureItem.InfoKey.Width, Settings.Default.ListSortKey);
			Assert.True(Settings.Default.ListSortAscending);
			Click(mForm, "menuSortWidth_Click");
			Assert.Equal(new[] { "Alpha report", "Gamma", "Beta foo" }, Titles());
			Assert.False(Settings.Default.ListSortAscending);
		}

		[Fact]
		public void SearchInOneFieldListsOnlyItsMatchesAndClearShowsAll() {
			Get<ToolStripMenuItem>(mForm, "pdmSearchTitle").Checked = true;
			// Checking one field unchecks the all-fields item, and unchecking that field checks
			// all-fields again.
			Assert.False(Get<ToolStripMenuItem>(mForm, "pdmSearchAll").Checked);
			Get<ToolStripComboBox>(mForm, "textSearch").Text = "FOO";
			Click(mForm, "btnSearch_ButtonClick");
			// "foo" is in one title and in another capture's URL; only the title counts.
			Assert.Equal(new[] { "Beta foo" }, Titles());
			Assert.Equal("1件見つかりました(全3件)", Get<ToolStripStatusLabel>(mForm, "statusCount").Text);
			// The search text goes to the top of the history, which is kept as one
			// newline-separated string.
			Assert.Equal("FOO", Settings.Default.SearchHistory.Split('\n')[0]);
			Get<ToolStripMenuItem>(mForm, "pdmSearchTitle").Checked = false;
			Assert.True(Get<ToolStripMenuItem>(mForm, "pdmSearchAll").Checked);
			Click(mForm, "btnSearch_ButtonClick");
			// Over all fields, "FOO" matches Beta's title and Alpha's URL regardless of case,
			// which gives two.
			Assert.Equal(2, List.VirtualListSize);
			Click(mForm, "btnClearSearchResult_Click");
			Assert.Equal(3, List.VirtualListSize);
		}

		[Fact]
		public void RenameAndLockAreWrittenToTheCapture() {
			string folder = Path.Combine(mRoot, "a");
			Call(mForm, "listView1_AfterLabelEdit", List, new LabelEditEventArgs(0, "Renamed"));
			Assert.Equal("Renamed", Read(folder).Title);
			// A title of only a space is refused: the edit is cancelled and the stored title stays
			// "Renamed".
			LabelEditEventArgs empty = new LabelEditEventArgs(0, " ");
			Call(mForm, "listView1_AfterLabelEdit", List, empty);
			Assert.True(empty.CancelEdit);
			Assert.Equal("Renamed", Read(folder).Title);

			List.SelectedIndices.Add(0);
			// The lock items act on the selected capture; the result is read back from its folder
			// by a fresh CaptureItem.
			Click(mForm, "自動削除しないToolStripMenuItem_Click");
			Assert.True(Read(folder).Locked);
			Click(mForm, "自動削除するToolStripMenuItem_Click");
			Assert.False(Read(folder).Locked);
		}

		[Fact]
		public void ViewAndZoomMenusSetTheirValues() {
			Click(mForm, "詳細DToolStripMenuItem_Click");
			// The Details view sets icon size 0, and Large Icons sets 128.
			Assert.Equal(0, mForm.ViewIconSize);
			Click(mForm, "大アイコンToolStripMenuItem_Click");
			Assert.Equal(128, mForm.ViewIconSize);
			Click(mForm, "menu200_Click");
			Assert.Equal(2.0f, Get<float>(mForm, "Zoom"));
			// A fixed zoom turns auto zoom off, and Fit All turns it back on.
			Assert.False(Get<bool>(mForm, "AutoZoom"));
			Click(mForm, "menuFitAll_Click");
			Assert.True(Get<bool>(mForm, "AutoZoom"));
		}

		[Fact]
		public void ASecondStartComesBackAsTheFirstClosed() {
			mForm.ClientSize = new Size(820, 560);
			Click(mForm, "menuSortWidth_Click");
			Click(mForm, "menu50_Click");
			// Closing saves the settings and Reload reads them back, as a new start would.
			Close(mForm);
			Settings.Default.Reload();
			frmMain second = Create(mRoot);
			try {
				Assert.Equal(new Size(820, 560), second.ClientSize);
				// The window size, the width sort and the 50% zoom chosen before closing all come
				// back.
				Assert.Equal(new[] { "Beta foo", "Gamma", "Alpha report" }, Enumerable.Range(0, 3).Select(i => Get<ListView>(second, "listView1").Items[i].Text));
				Assert.Equal(0.5f, Get<float>(second, "Zoom"));
				// Settings the run never assigned come back with their defaults, not empty.
				foreach (SettingsProperty property in Settings.Default.Properties) {
					// Every string setting with a non-empty default must not read back empty.
					if (property.PropertyType == typeof(string) && (string)property.DefaultValue != string.Empty) {
						Assert.NotEqual(string.Empty, Settings.Default[property.Name]);
					}
				}
			} finally {
				Close(second);
			}
		}
	}
}
