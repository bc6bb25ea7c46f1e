// Stand-in for the capture agent SatsuMemoAgent.exe, a separate program that the main program
// starts from its own folder (frmMain.StartAgent) and that can't be had here. It serves
// IAgentController under the agent's name until no main program answers any more (checked
// every 3 seconds, the first time 10 seconds after its start):
// - Capture grabs the X screen with Graphics.CopyFromScreen. Every mode ("Desktop", "Active",
//   "Select") takes the whole screen: this stand-in has no window or area to choose from.
//   The image goes into a new capture folder (CaptureItem) in the save folder it is given, and
//   the main program is told through NotifyCaptureResult.
// - The API clients are given on the command line, an app name and a folder each:
//   SatsuMemoAgent.exe [APP FOLDER]...  SendImage copies the image file into that client's folder.
// - NotifyCopyToClipboard and NotifyMessage print what they get.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SatsuMemoLib;

namespace SatsuMemoAgent {
	public class Agent : MarshalByRefObject, IAgentController {
		private const string cAgentName = "jp.co.bravonix.SatsuMemoAgent";
		private const string cManagerName = "jp.co.bravonix.SatsuMemo";

		// 連携アプリと、その送り先フォルダ(同じ順)
		private static List<SatsuMemoAPI.APIUserClient> mClients = new List<SatsuMemoAPI.APIUserClient>();
		private static List<string> mClientFolders = new List<string>();

		public static void Main(string[] args) {
			for (int i = 0; i + 1 < args.Length; i += 2) {
				SatsuMemoAPI.APIUserClient client = new SatsuMemoAPI.APIUserClient();
				client.AppName = args[i];
				// 窓の代わりに、コマンドラインでの順番(1 から)
				client.WindowHandle = new IntPtr(mClients.Count + 1);
				mClients.Add(client);
				mClientFolders.Add(args[i + 1]);
			}
			ManagerController.RegisterController(cAgentName, typeof(Agent));
			Console.WriteLine("SatsuMemoAgent: serving {0} with {1} client(s)", cAgentName, mClients.Count);
			// 本体が起動を終えるまで(手で本体の直前に起動したときも)待ってから、本体が答えるかを
			// 数秒ごとに確かめる
			Thread.Sleep(10000);
			while (ManagerController.IsAnswering(cManagerName)) {
				Thread.Sleep(3000);
			}
			Console.WriteLine("SatsuMemoAgent: no main program answers, exiting");
			Environment.Exit(0);
		}

		public void BringToFront() {
			Console.WriteLine("BringToFront");
		}

		public void NotifyCopyToClipboard() {
			Console.WriteLine("NotifyCopyToClipboard");
		}

		public void NotifyMessage(string inMessage) {
			Console.WriteLine("NotifyMessage: " + inMessage);
		}

		// 窓の管理プログラムが最小化を描き終えるまでの待ち (ミリ秒)
		private const int cMinimizeWait = 700;

		/// <summary>
		/// 本体が最小化を終えられるよう、撮影は別のスレッドで少し待ってから行い、すぐに戻る。
		/// </summary>
		public void Capture(string inMode, string inSaveFolder) {
			Console.WriteLine("Capture: {0} into {1}", inMode, inSaveFolder);
			ThreadPool.QueueUserWorkItem(delegate {
				try {
					Thread.Sleep(cMinimizeWait);
					string folder = CaptureScreen(inMode, inSaveFolder);
					ManagerController.GetController(cManagerName).NotifyCaptureResult(folder);
				} catch (Exception e) {
					Console.Error.WriteLine(e);
				}
			});
		}

		private static string CaptureScreen(string inMode, string inSaveFolder) {
			Rectangle bounds = Screen.PrimaryScreen.Bounds;
			Bitmap image = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics g = Graphics.FromImage(image)) {
				g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			}
			using (CaptureItem item = new CaptureItem()) {
				item.Folder = Path.Combine(inSaveFolder, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
				item.Image = image;
				item.Info[CaptureItem.InfoKey.Title] = "画面全体 (" + inMode + ")";
				item.Info[CaptureItem.InfoKey.Application] = "デスクトップ";
				item.SaveInfo();
				return item.Folder;
			}
		}

		public List<SatsuMemoAPI.APIUserClient> GetAPIClients() {
			return mClients;
		}

		public void SendImage(SatsuMemoAPI.APIUserClient inClient, string inImageFile) {
			int index = mClients.FindIndex(c => c.IsSameClient(inClient));
			Console.WriteLine("SendImage: {0} to {1}", inImageFile, index < 0 ? "(unknown client)" : inClient.AppName);
			if (index >= 0) {
				File.Copy(inImageFile, Path.Combine(mClientFolders[index], Path.GetFileName(inImageFile)), true);
			}
		}
	}
}
