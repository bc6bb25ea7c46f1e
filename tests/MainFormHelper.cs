using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SatsuMemo.Properties;

namespace SatsuMemo.Tests {
	/// <summary>
	/// Creates frmMain as Program.Main does and loads it without showing or activating it, so
	/// the trial dialogs stay behind their check; reaches its private members by name.
	/// </summary>
	public static class MainFormHelper {
		// inSaveFolder comes from TestEnv, which has pointed the settings at the test's own folder.
		public static frmMain Create(string inSaveFolder) {
			Product.Default.SaveFolder = inSaveFolder;
			frmMain form = new frmMain();
			CreateHandles(form);
			Call(form, "OnLoad", EventArgs.Empty);
			Idle(form);
			return form;
		}

		// The form is never shown, so its controls get their windows here (the list needs one to
		// keep a selection).
		static void CreateHandles(Control inControl) {
			GC.KeepAlive(inControl.Handle);
			foreach (Control child in inControl.Controls) {
				CreateHandles(child);
			}
		}

		/// <summary>
		/// One pass of the program's idle work: the list reloads when it needs to.
		/// </summary>
		public static void Idle(frmMain inForm) {
			Call(inForm, "Application_Idle", null, EventArgs.Empty);
		}

		/// <summary>
		/// Closes the form as the user would (its closing handler saves the settings).
		/// </summary>
		public static void Close(frmMain inForm) {
			if (inForm.IsDisposed) {
				return;
			}
			Call(inForm, "frmMain_FormClosing", inForm, new FormClosingEventArgs(CloseReason.UserClosing, false));
			inForm.Dispose();
		}

		public static object Call(object inTarget, string inName, params object[] inArgs) {
			MethodInfo method = inTarget.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.First(m => m.Name == inName && m.GetParameters().Length == inArgs.Length);
			try {
				return method.Invoke(inTarget, inArgs);
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
		}

		public static void Click(object inTarget, string inHandler) {
			Call(inTarget, inHandler, inTarget, EventArgs.Empty);
		}

		public static T Get<T>(object inTarget, string inName) {
			Type type = inTarget.GetType();
			FieldInfo field = type.GetField(inName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (field != null) {
				return (T)field.GetValue(inTarget);
			}
			return (T)type.GetProperty(inName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(inTarget);
		}
	}
}
