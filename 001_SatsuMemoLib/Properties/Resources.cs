/*
 * Each property reads an embedded resource, named by prefixing the file name, into a new Bitmap on
 * every access.
 */
using System.Drawing;

namespace SatsuMemoLib.Properties {
	/// <summary>
	/// ライブラリの画像。絵はまだ無いので、Resources フォルダの各 PNG は単色の仮の画像。
	/// </summary>
	internal class Resources {
		internal static Bitmap LogoS {
			get { return Load("LogoS.png"); }
		}

		internal static Bitmap LogoW {
			get { return Load("LogoW.png"); }
		}

		private static Bitmap Load(string inName) {
			return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("SatsuMemoLib.Resources." + inName));
		}
	}
}
