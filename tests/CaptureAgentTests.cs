/*
 * Integration tests that run the capture agent as a separate process under mono and drive the main
 * form through its handlers, reached by name through MainFormHelper. StartAgent returns once the
 * agent answers remote calls, and WaitFor keeps pumping the form's message loop, since the agent's
 * calls reach the form through it. Dispose stops the agent by unregistering the main program's IPC
 * channel so the agent exits by itself, then closes the form. The tests cover capturing into the
 * list, sending a composed image to a listed client, and a send button with no agent running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;
using Xunit;
using static SatsuMemo.Tests.MainFormHelper;

namespace SatsuMemo.Tests {
	public class CaptureAgentTests : IDisposable {
		/// <summary>
		/// Must equal the name the agent registers its controller under, or no call reaches it.
		/// </summary>
		const string cAgentName = "jp.co.bravonix.SatsuMemoAgent";
		/// <summary>
		/// Each test gets its own save folder, since xUnit creates a new instance for every test.
		/// </summary>
		readonly string mRoot = TestEnv.NewFolder("save");
		frmMain mForm;
		Process mAgent;
		/// <summary>
		/// Lines are added on the process's output-reading thread, so every access goes through a
		/// lock on this list.
		/// </summary>
		readonly List<string> mAgentOutput = new List<string>();

		public void Dispose() {
			if (mAgent != null) {
				StopAgent();
			}
			if (mForm != null) {
				Close(mForm);
			}
		}

		// The stand-in as the build puts it beside SatsuMemo.exe, started with the clients given.
		void StartAgent(params string[] inClients) {
			string dir = Path.GetDirectoryName(typeof(CaptureAgentTests).Assembly.Location);
			// Found four folders above the test assembly and then in the main program's build
			// output, so the test depends on that build layout.
			string exe = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "002_SatsuMemo", "bin", "Debug", "net48", "SatsuMemoAgent.exe"));
			// Each argument is quoted so that folders with spaces stay one argument. The clients
			// come as pairs of app name and folder.
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", inClients.Select(a => "\"" + a + "\"")));
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			mAgent = Process.Start(info);
			// A null Data marks the end of the output stream and is not stored.
			mAgent.OutputDataReceived += (s, e) => { lock (mAgentOutput) { if (e.Data != null) mAgentOutput.Add(e.Data); } };
			mAgent.BeginOutputReadLine();
			// The agent is ready once a remote GetAPIClients call stops throwing. The test fails
			// if that takes more than 15 seconds.
			Assert.True(WaitFor(() => {
				try {
					AgentController.GetController(cAgentName).GetAPIClients();
					return true;
				} catch {
					return false;
				}
			}));
		}

		// The agent leaves by itself once the main program's name no longer answers, as when the
		// program exits; killing it would leave its socket behind.
		void StopAgent() {
			// Once this channel is gone, the agent's IsAnswering check fails. The agent checks 10
			// seconds after start and then every 3 seconds, which fits in the 15-second wait, and
			// Kill is only the last resort.
			IpcChannel channel = ChannelServices.GetChannel("jp.co.bravonix.SatsuMemo") as IpcChannel;
			if (channel != null) {
				channel.StopListening(null);
				ChannelServices.UnregisterChannel(channel);
			}
			if (!mAgent.WaitForExit(15000)) {
				mAgent.Kill();
			}
			mAgent = null;
		}

		/// <summary>
		/// Returns a copy taken under the lock, so callers can enumerate it while the agent keeps
		/// printing.
		/// </summary>
		string[] AgentOutput() {
			lock (mAgentOutput) {
				return mAgentOutput.ToArray();
			}
		}

		// The remote calls reach the form through its message loop, so it is pumped while waiting.
		static bool WaitFor(Func<bool> inDone) {
			// The condition is polled every 20 ms for up to 15 seconds, with the form's messages
			// handled between polls.
			DateTime end = DateTime.Now.AddSeconds(15);
			while (!inDone()) {
				if (DateTime.Now > end) {
					return false;
				}
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return true;
		}

		ListView List {
			get { return Get<ListView>(mForm, "listView1"); }
		}

		/// <summary>
		/// Sets both selection and focus on the item, so handlers reading either one find it.
		/// </summary>
		void Focus(int inIndex) {
			List.SelectedIndices.Add(inIndex);
			List.Items[inIndex].Focused = true;
		}

		/// <summary>
		/// The handler must minimize the form at once. mNeedNormalize turning false marks the
		/// capture's return, after which the form must be back to Normal.
		/// </summary>
		void CaptureAndWait(string inHandler) {
			Click(mForm, inHandler);
			Assert.Equal(FormWindowState.Minimized, mForm.WindowState);
			Assert.True(WaitFor(() => !Get<bool>(mForm, "mNeedNormalize")));
			Assert.Equal(FormWindowState.Normal, mForm.WindowState);
		}

		[Fact]
		public void CaptureHandlersLeadToANewCaptureInTheList() {
			mForm = Create(mRoot);
			StartAgent();
			Assert.Equal(0, List.VirtualListSize);
			CaptureAndWait("menuCaptureDesktop_Click");
			CaptureCollection captures = new CaptureCollection();
			captures.RootFolder = mRoot;
			captures.Reload();
			Assert.Equal(1, captures.Length);
			// The new capture holds the whole primary screen.
			Assert.Equal(Screen.PrimaryScreen.Bounds.Size, captures[0].Image.Size);
			Assert.False(string.IsNullOrEmpty(captures[0].Info[CaptureItem.InfoKey.Date]));
			Idle(mForm);
			Assert.Equal(1, List.VirtualListSize);

			// Copying the capture tells the agent.
			Focus(0);
			Click(mForm, "menuSaveToClipboard_Click");
			Assert.True(WaitFor(() => AgentOutput().Contains("NotifyCopyToClipboard")));

			// A mode from the button's menu becomes the button's mode and is remembered.
			CaptureAndWait("pdmSelect_Click");
			Assert.True(Get<ToolStripMenuItem>(mForm, "pdmSelect").Checked);
			Assert.False(Get<ToolStripMenuItem>(mForm, "pdmDesktop").Checked);
			Assert.Equal("Select", Settings.Default.LastCaptureMode);
			CaptureAndWait("btnCapture_ButtonClick");
			// Each agent line reads "Capture: MODE into FOLDER", so the second word is the mode.
			// The button's capture repeats "Select", the mode last chosen from its menu.
			Assert.Equal(new[] { "Desktop", "Select", "Select" }, AgentOutput().Where(l => l.StartsWith("Capture: ")).Select(l => l.Split(' ')[1]));
			Idle(mForm);
			Assert.Equal(3, List.VirtualListSize);
		}

		[Fact]
		public void SendToAppListsTheClientsAndSendsTheComposedImage() {
			// One 40×30 noise capture titled "A" in folder "a".
			CaptureCollectionTests.WriteCapture(mRoot, "a", TestEnv.Noise(40, 30), DateTime.Now, "A");
			string editor = TestEnv.NewFolder("editor");
			string viewer = TestEnv.NewFolder("viewer");
			mForm = Create(mRoot);
			// The agent numbers the clients 1 and 2 in this order and copies images into the
			// matching folder.
			StartAgent("Editor", editor, "Viewer", viewer);
			Focus(0);
			ToolStripSplitButton button = Get<ToolStripSplitButton>(mForm, "btnSendToApp");
			Call(mForm, "btnSendToApp_DropDownOpening", button, EventArgs.Empty);
			ToolStripItem[] items = button.DropDown.Items.Cast<ToolStripItem>().ToArray();
			// One item per client in the agent's order, each labelled with the app name followed
			// by "に送る".
			Assert.Equal(new[] { "Editorに送る", "Viewerに送る" }, items.Select(i => i.Text));

			Call(mForm, "menuitem_Click", items[1], EventArgs.Empty);
			string sent = Directory.GetFiles(viewer).Single();
			Assert.Empty(Directory.GetFiles(editor));
			// The sent file must match, pixel by pixel, the composed image of a fresh item reading
			// the same folder.
			using (Bitmap expected = new Bitmap(new CaptureItem { Folder = Path.Combine(mRoot, "a") }.ComposedImage))
			using (Bitmap actual = new Bitmap(sent)) {
				Assert.Equal(expected.Size, actual.Size);
				for (int y = 0; y < actual.Height; y++)
					for (int x = 0; x < actual.Width; x++)
						Assert.Equal(expected.GetPixel(x, y), actual.GetPixel(x, y));
			}

			// The button sends to the client chosen last, which the menu now checks.
			Click(mForm, "btnSendToApp_ButtonClick");
			// A second file appears in the viewer's folder. The agent keeps the source file's
			// name, so the second send wrote under a new name.
			Assert.Equal(2, Directory.GetFiles(viewer).Length);
			Assert.Empty(Directory.GetFiles(editor));
			Call(mForm, "btnSendToApp_DropDownOpening", button, EventArgs.Empty);
			Assert.True(((ToolStripMenuItem)button.DropDown.Items[1]).Checked);
		}

		[Fact]
		public void WithoutAnAgentThereAreNoClientsAndTheButtonExplains() {
			mForm = Create(mRoot);
			// With no agent running, asking for clients yields an empty list rather than an
			// exception.
			Assert.Empty((List<SatsuMemoAPI.APIUserClient>)Call(mForm, "GetAPIClients", AgentController.GetController(cAgentName)));

			// The message box is closed (Cancel) as soon as it shows.
			string shown = null;
			// The timer ticks on the UI thread while the modal message box pumps messages. The
			// first open form that is not frmMain is the box, and its caption is recorded before
			// it is closed.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate {
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is frmMain));
				if (box != null) {
					timer.Stop();
					shown = box.Text;
					box.Close();
				}
			};
			timer.Start();
			Click(mForm, "btnSendToApp_ButtonClick");
			timer.Dispose();
			Assert.Equal(mForm.ProductName, shown);
		}
	}
}
