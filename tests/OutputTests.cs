/*
 * Checks the ways frmMain sends a capture out: saving one capture or several to disk, mail,
 * Evernote, posting an image, and the update check. Select marks captures in the list and adds a
 * box to the edited one. Answer, queued before the handler that opens the dialogs, fills them from
 * a timer and collects message box texts in mMessages. Composed reads back the image with shapes,
 * which each output is compared against. Programs found through Stub and a local picture server
 * take the external side.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;
using Xunit;
using static SatsuMemo.Tests.MainFormHelper;

namespace SatsuMemo.Tests {
	public class OutputTests : IDisposable {
		readonly string mRoot = TestEnv.NewFolder("save");
		readonly frmMain mForm;
		/// <summary>
		/// A WinForms timer ticks on the UI thread even while a handler waits in a modal dialog;
		/// every Answer call of a test adds its handler to this one timer.
		/// </summary>
		readonly Timer mTimer = new Timer { Interval = 100 };
		readonly List<string> mMessages = new List<string>();

		public OutputTests() {
			CaptureCollectionTests.WriteCapture(mRoot, "a", TestEnv.Noise(120, 80), DateTime.Now.AddDays(-1), "First capture");
			CaptureCollectionTests.WriteCapture(mRoot, "b", TestEnv.Noise(60, 40), DateTime.Now, "Second a/b");
			Settings.Default.ListSortKey = CaptureItem.InfoKey.Date;
			Settings.Default.ListSortAscending = true;
			mForm = Create(mRoot);
		}

		public void Dispose() {
			mTimer.Dispose();
			Close(mForm);
		}

		ListView List {
			get { return Get<ListView>(mForm, "listView1"); }
		}

		/// <summary>
		/// Selects the captures at those list places; the first gets the focus (it is edited).
		/// A box that reaches past the image's corner is drawn on it, so its output is larger than
		/// the image only when the shapes were saved before the output.
		/// </summary>
		void Select(params int[] inIndexes) {
			List.FocusedItem = List.Items[inIndexes[0]];
			foreach (int i in inIndexes) {
				List.SelectedIndices.Add(i);
			}
			// Box 40..100 across and 20..60 down goes past the bottom-right corner of a's 120 by
			// 80 image.
			Get<List<DrawObject>>(mForm, "mObjects").Add(new DOFigure { Frame = new RectangleF(40, 20, 60, 40), ForeColor = Color.Red, LineWidth = 3 });
		}

		static Image Composed(string inFolder) {
			return new CaptureItem { Folder = inFolder }.ComposedImage;
		}

		static void AssertSameImage(Image inExpected, string inFile) {
			using (Bitmap expected = new Bitmap(inExpected))
			using (Bitmap actual = new Bitmap(inFile)) {
				Assert.Equal(expected.Size, actual.Size);
				// Pixel by pixel after the size check, so a changed or lossy image fails at the
				// first pixel that differs.
				for (int y = 0; y < expected.Height; y++)
					for (int x = 0; x < expected.Width; x++)
						Assert.Equal(expected.GetPixel(x, y), actual.GetPixel(x, y));
			}
		}

		/// <summary>
		/// Answers the modal dialogs the next handler opens, one answer each in turn; a message
		/// box's text is kept in mMessages and the box is closed with OK.
		/// </summary>
		void Answer(params Action<Form>[] inAnswers) {
			HashSet<Form> answered = new HashSet<Form>();
			// Each call adds another handler; one whose answers are all used returns at once and
			// leaves later dialogs to the handlers added after it.
			mTimer.Tick += delegate {
				// The newest visible form that is not the main form and not yet answered; each
				// tick does nothing until the handler has opened such a form.
				Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !(f is frmMain) && !answered.Contains(f));
				if (dlg == null || answered.Count == inAnswers.Length) {
					return;
				}
				answered.Add(dlg);
				// A form with a private msgbox_text field is taken for a message box: its text is
				// kept and it is closed with OK, so the answer queued in its place is never
				// called.
				FieldInfo text = dlg.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				if (text != null) {
					mMessages.Add((string)text.GetValue(dlg));
					dlg.DialogResult = DialogResult.OK;
				} else {
					// The answer at this dialog's turn runs, so the second dialog gets the second
					// answer.
					inAnswers[answered.Count - 1](dlg);
				}
			};
			mTimer.Start();
		}

		// Holds a message box's place among the answers (message boxes are answered by Answer).
		static readonly Action<Form> MessageBoxOK = null;

		/// <summary>
		/// Fills Mono's save dialog: the file type, then the file name, then Save.
		/// </summary>
		Action<Form> SaveAs(int inFilterIndex, string inFile, List<string> inOffered) {
			return delegate {
				SaveFileDialog sfd = Get<SaveFileDialog>(mForm, "saveFileDialog1");
				// Reads FileDialog's private controls by name, so this works only where the dialog
				// has those fields.
				Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sfd);
				// Keeps the name the dialog offered before it is replaced; the filter index is
				// 1-based, while the combo box index is 0-based.
				inOffered.Add(((ComboBox)field("fileNameComboBox")).Text);
				((ComboBox)field("fileTypeComboBox")).SelectedIndex = inFilterIndex - 1;
				((ComboBox)field("fileNameComboBox")).Text = inFile;
				((Button)field("openSaveButton")).PerformClick();
			};
		}

		static string Stub(string inName) {
			// tests/bin/<configuration>/net48 -> stubs/<name>/bin/<configuration>/net48
			DirectoryInfo bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
			string root = bin.Parent.Parent.Parent.Parent.FullName;
			return Path.Combine(root, "stubs", inName, "bin", bin.Parent.Name, "net48", inName + ".exe");
		}

		[Fact]
		public void SaveToDiskWritesTheChosenFormatWithTheComposedSize() {
			string folder = TestEnv.NewFolder("out");
			List<string> offered = new List<string>();
			Select(0);
			Answer(SaveAs(1, Path.Combine(folder, "one"), offered));
			Click(mForm, "menuSavetoDisk_Click");
			Answer(SaveAs(2, Path.Combine(folder, "two"), offered));
			Click(mForm, "menuSavetoDisk_Click");

			Size composed = Composed(Path.Combine(mRoot, "a")).Size;
			// About the image centre a spans -60..60 by -40..40; the box reaches 100 across and 60
			// down, so the union is 160 by 100.
			Assert.Equal(new Size(160, 100), composed);
			// Both times the save dialog offered the capture title as the file name.
			Assert.Equal(new[] { "First capture", "First capture" }, offered);
			using (Image png = Image.FromFile(Path.Combine(folder, "one.png")))
			using (Image jpeg = Image.FromFile(Path.Combine(folder, "two.jpg"))) {
				Assert.Equal(ImageFormat.Png, png.RawFormat);
				Assert.Equal(composed, png.Size);
				Assert.Equal(ImageFormat.Jpeg, jpeg.RawFormat);
				Assert.Equal(composed, jpeg.Size);
			}
			AssertSameImage(Composed(Path.Combine(mRoot, "a")), Path.Combine(folder, "one.png"));
			// The type chosen last, JPEG at index 2, is the one remembered.
			Assert.Equal(2, Settings.Default.SaveFileType);
		}

		[Fact]
		public void SaveToDiskOfSeveralCapturesWritesOneFileEachInTheLastType() {
			string folder = TestEnv.NewFolder("out");
			// The several-captures save uses the remembered type, 3 here, which the files below
			// show to be GIF.
			Settings.Default.SaveFileType = 3;
			File.WriteAllText(Path.Combine(folder, "First capture.gif"), "kept");
			Select(0, 1);
			// With several captures only a folder is asked for, and it is answered here.
			Answer(delegate(Form dlg) {
				Get<FolderBrowserDialog>(mForm, "folderBrowserDialog1").SelectedPath = folder;
				dlg.DialogResult = DialogResult.OK;
			});
			Click(mForm, "menuSavetoDisk_Click");

			// A file already there is not overwritten; a '/' of a title cannot be in a file name.
			Assert.Equal("kept", File.ReadAllText(Path.Combine(folder, "First capture.gif")));
			// The taken name gets " (2)" added instead of replacing the file.
			using (Image first = Image.FromFile(Path.Combine(folder, "First capture (2).gif")))
			using (Image second = Image.FromFile(Path.Combine(folder, "Second a_b.gif"))) {
				Assert.Equal(ImageFormat.Gif, first.RawFormat);
				Assert.Equal(new Size(160, 100), first.Size);
				Assert.Equal(Composed(Path.Combine(mRoot, "b")).Size, second.Size);
			}
			// The kept file plus the two new ones, and no others.
			Assert.Equal(3, Directory.GetFiles(folder).Length);
		}

		[Fact]
		public void MailLeavesAnOutboxEntryWithTheComposedImage() {
			string outbox = TestEnv.NewFolder("outbox");
			// With this variable set, sending is expected to leave one folder per mail here,
			// holding message.txt and the attachment.
			Environment.SetEnvironmentVariable("SATSUMEMO_MAPI_OUTBOX", outbox);
			Select(0);
			Click(mForm, "menuSendMail_Click");

			string mail = Directory.GetDirectories(outbox).Single();
			string[] message = File.ReadAllLines(Path.Combine(mail, "message.txt"));
			Assert.Equal("Subject: First capture", message[0]);
			// The attachment is written in the program's temporary folder; the outbox copy has the
			// same file name.
			Assert.StartsWith("Attachment: " + Common.TemporaryFolder, message[1]);
			string attachment = Directory.GetFiles(mail, "*.png").Single();
			Assert.Equal(Path.GetFileName(message[1]), Path.GetFileName(attachment));
			AssertSameImage(Composed(Path.Combine(mRoot, "a")), attachment);
		}

		[Fact]
		public void EvernoteStoresANoteWithTheTitleAndImageAndAFailingToolIsReported() {
			string notes = TestEnv.NewFolder("notes");
			Environment.SetEnvironmentVariable("SATSUMEMO_ENSCRIPT_NOTES", notes);
			// The ENScript program built under stubs is expected to write each note into a folder
			// under the one named by the variable above.
			Settings.Default.ENScriptPath = Stub("ENScript");
			Select(1);
			Click(mForm, "menuSavetoEvernote_Click");

			string note = Directory.GetDirectories(notes).Single();
			Assert.Equal("Second a/b", File.ReadAllText(Path.Combine(note, "title.txt")));
			AssertSameImage(Composed(Path.Combine(mRoot, "b")), Directory.GetFiles(note, "*.png").Single());

			// A path to no program: the failure must come as a message box, and no second note is
			// made.
			Settings.Default.ENScriptPath = Path.Combine(notes, "missing", "ENScript.exe");
			Answer(MessageBoxOK);
			Click(mForm, "menuSavetoEvernote_Click");
			Assert.StartsWith("Evernote にノートを作れませんでした。", mMessages.Single());
			Assert.Single(Directory.GetDirectories(notes));
		}

		[Fact]
		public void TwitterPostsMessageAndImageAndTheURLReachesTheClipboardOrTheErrorIsReported() {
			string uploads = TestEnv.NewFolder("uploads");
			// Port 0 lets the system pick a free port, which is read and then released for the
			// server to take.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			ProcessStartInfo info = new ProcessStartInfo(Stub("PictureServer"), string.Format("{0} \"{1}\"", port, uploads));
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process server = Process.Start(info)) {
				try {
					// Waits for the server's first line so the upload is not tried before the
					// server listens.
					Assert.StartsWith("Listening", server.StandardOutput.ReadLine());
					string upload = string.Format("http://127.0.0.1:{0}/upload", port);
					Settings.Default.UploadURL = upload;
					Select(0);
					Answer(delegate(Form dlg) {
						// The post dialog's only text box must be filled with the capture title;
						// it is replaced with the message to post.
						TextBox text = dlg.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().Single();
						Assert.Equal("First capture", text.Text);
						text.Text = "見てください";
						dlg.DialogResult = DialogResult.OK;
					}, MessageBoxOK);
					Click(mForm, "menuSaveToTwitPic_Click");

					string url = string.Format("http://127.0.0.1:{0}/1.png", port);
					// The server is expected to name the first upload 1.png; its URL reaches the
					// clipboard and ends the message box text.
					Assert.Equal(url, Clipboard.GetText());
					Assert.EndsWith(url, mMessages.Single());
					Assert.Equal("見てください", File.ReadAllText(Path.Combine(uploads, "1.txt")));
					AssertSameImage(Composed(Path.Combine(mRoot, "a")), Path.Combine(uploads, "1.png"));

					// The server answers 404 to an upload anywhere else.
					Settings.Default.UploadURL = upload + "/none";
					Clipboard.Clear();
					// The post dialog is accepted as it is, and the message box that follows is
					// the failure report.
					Answer(dlg => dlg.DialogResult = DialogResult.OK, MessageBoxOK);
					Click(mForm, "menuSaveToTwitPic_Click");
					Assert.StartsWith("画像を投稿できませんでした。", mMessages[1]);
					Assert.Contains("404", mMessages[1]);
					// After a failure the clipboard stays as it was cleared.
					Assert.Equal(string.Empty, Clipboard.GetText());
				} finally {
					server.Kill();
				}
			}
		}

		[Fact]
		public void UpdateCheckTellsANewerVersionFromTheSameAndNoAnswer() {
			string folder = TestEnv.NewFolder("update");
			string version = Path.Combine(folder, "version.txt");
			// The update URL is a file URI to a local text file that holds a version.
			Settings.Default.UpdateURL = new Uri(version).AbsoluteUri;
			// An old last-check time, which the checks are expected to move to the present.
			Settings.Default.LastUpdateCheck = new DateTime(2000, 1, 1);
			File.WriteAllText(version, "99.1\n");
			// Three checks and three message boxes: newer version, same version, and no file at
			// all.
			Answer(MessageBoxOK, MessageBoxOK, MessageBoxOK);
			Call(mForm, "UpdateCheck");
			// The running program's version (under the test runner, the runner's).
			string current = Application.ProductVersion.Split('+')[0];
			// Anything after '+' in the product version is dropped, so the file holds the plain
			// version.
			File.WriteAllText(version, current + "\n");
			Call(mForm, "UpdateCheck");
			File.Delete(version);
			Call(mForm, "UpdateCheck");

			Assert.StartsWith("新しいバージョン 99.1 が公開されています", mMessages[0]);
			Assert.StartsWith("お使いのバージョン " + current + " は最新です", mMessages[1]);
			Assert.StartsWith("更新を確認できませんでした", mMessages[2]);
			Assert.True(Settings.Default.LastUpdateCheck > DateTime.Now.AddMinutes(-1));
		}
	}
}
