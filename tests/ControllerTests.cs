/*
 * Checks the remoting controllers and the hot-key control. A type registered under a name is
 * reached by that name from both the agent and the instance side, and an unknown name throws. The
 * hot-key control keeps a key set before it has a window handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests {
	public class ControllerTests {
		// The remoting singleton is created by the channel, so it reports through a static field.
		public class FakeAgent : MarshalByRefObject, IAgentController {
			public static List<string> Calls = new List<string>();
			public void BringToFront() { Calls.Add("front"); }
			public void NotifyCopyToClipboard() { Calls.Add("clipboard"); }
			public void NotifyMessage(string inMessage) { Calls.Add("message " + inMessage); }
			public void Capture(string inMode, string inSaveFolder) { }
			public List<SatsuMemoAPI.APIUserClient> GetAPIClients() { return null; }
			public void SendImage(SatsuMemoAPI.APIUserClient inClient, string inImageFile) { }
		}

		[Fact]
		public void ServedControllerIsReachedByNameAndNobodyThrows() {
			// A name made unique with a new GUID, so no other registration shares it.
			string name = "satsumemo.test." + Guid.NewGuid().ToString("N");
			ManagerController.RegisterController(name, typeof(FakeAgent));
			AgentController.GetController(name).NotifyMessage("hello");
			InstanceController.BringToFront(name);
			// Both calls reached the one served object, in the order made: NotifyMessage through
			// the agent side, then BringToFront through the instance side.
			Assert.Equal(new[] { "message hello", "front" }, FakeAgent.Calls);
			// A name nobody registered must fail with some exception rather than return quietly.
			Assert.ThrowsAny<Exception>(() => InstanceController.BringToFront(name + ".nobody"));
		}

		[Fact]
		public void HotKeySetBeforeTheHandleReadsBackAfterLoad() {
			using (Form form = new Form()) {
				CHotKey hotKey = new CHotKey();
				// Set while the control has no window yet; the value must survive the handle being
				// created when the form is shown, and a later set must read back too.
				hotKey.HotKey = Keys.Control | Keys.Shift | Keys.A;
				form.Controls.Add(hotKey);
				form.Show();
				Application.DoEvents();
				Assert.True(hotKey.IsHandleCreated);
				Assert.Equal(Keys.Control | Keys.Shift | Keys.A, hotKey.HotKey);
				hotKey.HotKey = Keys.Alt | Keys.F5;
				Assert.Equal(Keys.Alt | Keys.F5, hotKey.HotKey);
				form.Close();
			}
		}
	}
}
