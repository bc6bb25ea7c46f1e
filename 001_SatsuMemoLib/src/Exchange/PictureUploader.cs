/*
 * Posts an image file and a message as a multipart form to an upload URL, and returns the picture
 * URL read from the XML answer. The form parts are written by hand: text headers go through Write
 * as UTF-8, followed by the raw image bytes.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace SatsuMemoLib.Exchange {
	/// <summary>
	/// 画像投稿サービス(TwitPic 形式)への投稿。画像とメッセージを multipart/form-data で
	/// POST し、答えの XML の url 要素が投稿した画像の URL。
	/// </summary>
	public static class PictureUploader {
		public static string Upload(string inUploadURL, string inImageFile, string inMessage) {
			// A random GUID makes it very unlikely that the boundary appears inside the image
			// bytes or the message.
			string boundary = "----SatsuMemo" + Guid.NewGuid().ToString("N");
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(inUploadURL);
			request.Method = "POST";
			request.ContentType = "multipart/form-data; boundary=" + boundary;
			using (Stream body = request.GetRequestStream()) {
				Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"message\"\r\n\r\n{1}\r\n", boundary, inMessage));
				Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"media\"; filename=\"{1}\"\r\nContent-Type: image/png\r\n\r\n", boundary, Path.GetFileName(inImageFile)));
				byte[] image = File.ReadAllBytes(inImageFile);
				body.Write(image, 0, image.Length);
				// The closing boundary carries the trailing -- that ends the multipart body.
				Write(body, string.Format("\r\n--{0}--\r\n", boundary));
			}
			// エラーの答えは WebException になって呼び出し元に届く
			using (WebResponse response = request.GetResponse()) {
				XmlDocument doc = new XmlDocument();
				doc.Load(response.GetResponseStream());
				// The expression //url finds the first url element at any depth. A missing or
				// empty one is reported as a WebException, the same type as network errors.
				XmlNode url = doc.SelectSingleNode("//url");
				if (url == null || url.InnerText.Length == 0) {
					throw new WebException("The answer holds no picture URL.");
				}
				return url.InnerText;
			}
		}

		private static void Write(Stream inStream, string inText) {
			byte[] data = Encoding.UTF8.GetBytes(inText);
			inStream.Write(data, 0, data.Length);
		}
	}
}
