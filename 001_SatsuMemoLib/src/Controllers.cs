/*
 * Carries calls between the main program and the capture agent over .NET Remoting IPC channels. A
 * program publishes an implementation with ManagerController.RegisterController, which calls
 * RemoteChannel.Serve. Other programs get a proxy from RemoteChannel.Connect through the
 * GetController and BringToFront helpers. The agent reports finished captures back through
 * IManagerController.NotifyCaptureResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

namespace SatsuMemoLib {
	/// <summary>
	/// 名前で呼び出せるプログラムの窓口。
	/// </summary>
	public interface IInstanceController {
		void BringToFront();
	}

	/// <summary>
	/// キャプチャエージェントの窓口。
	/// </summary>
	public interface IAgentController : IInstanceController {
		void NotifyCopyToClipboard();

		void NotifyMessage(string inMessage);

		// inMode は "Desktop", "Active", "Select"。できたキャプチャのフォルダは本体の
		// NotifyCaptureResult に届く
		void Capture(string inMode, string inSaveFolder);

		List<SatsuMemoAPI.APIUserClient> GetAPIClients();

		void SendImage(SatsuMemoAPI.APIUserClient inClient, string inImageFile);
	}

	/// <summary>
	/// 本体(撮メモ)の窓口。
	/// </summary>
	public interface IManagerController {
		void NotifyCaptureResult(string inCaptureFolder);
	}

	/// <summary>
	/// プログラム間の呼び出しは .NET Remoting の IpcChannel で、名前をポート名とオブジェクトの URI にする
	/// (URI はプロセスで共通なので、名前ごとに分ける)。
	/// </summary>
	internal static class RemoteChannel {
		static RemoteChannel() {
			ChannelServices.RegisterChannel(new IpcClientChannel(), false);
		}

		/// <summary>
		/// inType のオブジェクトを名前 inName で公開する。同じ名前の古いチャネルは先に閉じ、
		/// プログラムの終了時にも閉じるので、次の起動で同じ名前を使える。
		/// </summary>
		public static void Serve(string inName, Type inType) {
			// A leftover channel with the same name is closed first, because RegisterChannel
			// rejects a second channel registered under a name already in use.
			Close(ChannelServices.GetChannel(inName));
			IDictionary props = new Hashtable();
			props["name"] = inName;
			props["portName"] = inName;
			BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
			// Full lets arguments and results of any serializable type, such as the APIUserClient
			// list, be deserialized on the serving side.
			server.TypeFilterLevel = TypeFilterLevel.Full;
			IpcChannel channel = new IpcChannel(props, new BinaryClientFormatterSinkProvider(), server);
			ChannelServices.RegisterChannel(channel, false);
			// 同じ URI の二度目の登録は例外になる。登録済みのオブジェクトは新しいチャネルからも届く
			if (!Array.Exists(RemotingConfiguration.GetRegisteredWellKnownServiceTypes(), x => x.ObjectUri == inName)) {
				RemotingConfiguration.RegisterWellKnownServiceType(inType, inName, WellKnownObjectMode.Singleton);
			}
			// Each served channel hooks its own close handler. Close checks that the channel is
			// still the registered one, so an older handler does not close a channel served later
			// under the same name.
			EventHandler close = delegate { Close(channel); };
			AppDomain.CurrentDomain.ProcessExit += close;
			AppDomain.CurrentDomain.DomainUnload += close;
		}

		private static void Close(IChannel inChannel) {
			IpcChannel channel = inChannel as IpcChannel;
			// Only a channel still registered under its own name is stopped and unregistered, so a
			// second Close of the same channel does nothing.
			if (channel != null && ChannelServices.GetChannel(channel.ChannelName) == channel) {
				channel.StopListening(null);
				ChannelServices.UnregisterChannel(channel);
			}
		}

		/// <summary>
		/// 名前 inName のプログラムの窓口。呼び出すまで相手には繋がない。
		/// </summary>
		public static object Connect(Type inType, string inName) {
			return Activator.GetObject(inType, "ipc://" + inName + "/" + inName);
		}
	}

	public static class ManagerController {
		public static void RegisterController(string inName, Type inType) {
			RemoteChannel.Serve(inName, inType);
		}

		/// <summary>
		/// 名前 inName の本体の窓口(エージェントが使う)。
		/// </summary>
		public static IManagerController GetController(string inName) {
			return (IManagerController)RemoteChannel.Connect(typeof(IManagerController), inName);
		}

		/// <summary>
		/// 名前 inName で誰かが答えるか。窓口のメソッドは呼ばず、相手に何も起こさない。
		/// </summary>
		public static bool IsAnswering(string inName) {
			bool answered = false;
			Common.IgnoreError(delegate {
				// ToString is forwarded to the remote object, so it fails when nobody listens on
				// inName; the exception is swallowed and answered stays false.
				RemoteChannel.Connect(typeof(IManagerController), inName).ToString();
				answered = true;
			});
			return answered;
		}
	}

	public static class AgentController {
		public static IAgentController GetController(string inName) {
			return (IAgentController)RemoteChannel.Connect(typeof(IAgentController), inName);
		}
	}

	public static class InstanceController {
		/// <summary>
		/// 名前 inName のプログラムを前面に出す。誰もその名前で待っていなければ例外になる。
		/// </summary>
		public static void BringToFront(string inName) {
			((IInstanceController)RemoteChannel.Connect(typeof(IInstanceController), inName)).BringToFront();
		}
	}
}
