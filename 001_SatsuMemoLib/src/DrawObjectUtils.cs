/*
 * Handles whole lists of DrawObject. It turns a list into one XML string and back through a shared
 * serializer for the DrawObject array type. It also unions, draws or mosaics the shapes in list
 * order, so later shapes paint over earlier ones.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace SatsuMemoLib {
	/// <summary>
	/// 図形の一覧の保存・読み込みと描画。
	/// </summary>
	public static class DrawObjectUtils {
		/// <summary>
		/// Built once and reused, since constructing an XmlSerializer generates its serialization
		/// code and is costly.
		/// </summary>
		private static readonly XmlSerializer mSerializer = new XmlSerializer(typeof(DrawObject[]));

		/// <summary>
		/// 図形ごとに一つの子要素を持つ、ルート要素一つの XML 断片(XML 宣言なし)。
		/// </summary>
		public static string SaveObjectsToString(List<DrawObject> inObjects) {
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(sb, settings)) {
				mSerializer.Serialize(writer, inObjects.ToArray());
			}
			return sb.ToString();
		}

		/// <summary>
		/// 呼ぶたびに新しいインスタンスを作る。
		/// </summary>
		public static DrawObject[] LoadObjectsFromString(string inData) {
			using (StringReader reader = new StringReader(inData)) {
				return (DrawObject[])mSerializer.Deserialize(reader);
			}
		}

		public static RectangleF GetMinimumBounds(List<DrawObject> inObjects) {
			RectangleF result = RectangleF.Empty;
			inObjects.ForEach(delegate(DrawObject obj) {
				// An empty result means nothing has been seen yet, so the first shape's Bounds
				// start the union, and an empty list returns RectangleF.Empty. A result with no
				// area, such as a zero-height frame, is replaced by the next shape's bounds
				// instead of joined.
				result = result.IsEmpty ? obj.Bounds : RectangleF.Union(result, obj.Bounds);
			});
			return result;
		}

		public static void DrawAllObjects(Graphics inGraphics, List<DrawObject> inObjects) {
			inObjects.ForEach(delegate(DrawObject obj) { obj.Draw(inGraphics); });
		}

		/// <summary>
		/// マスクごとに、その下の画像のモザイクを描く。
		/// </summary>
		public static void MaskingAll(Graphics inGraphics, Image inImage, List<DrawObject> inObjects) {
			// Every mask samples the same source image, so overlapping masks each mosaic the
			// original pixels, not one another's output.
			inObjects.ForEach(delegate(DrawObject obj) {
				DOMask mask = obj as DOMask;
				if (mask != null) {
					mask.DrawMosaic(inGraphics, inImage);
				}
			});
		}
	}
}
