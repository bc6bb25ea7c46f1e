/*
 * Tests CaptureItem against its folder on disk. Image, info, date, default title and the locked
 * flag read back. An item that never read its info still saves shapes without losing that info.
 * ComposedImage grows for shapes past the edge, follows the clip area, changes pixels only under a
 * mask, and carries a watermark in unregistered mode. The thumbnail fits its bound, and the
 * derived files can be cleared. Shape and clip coordinates are centred on the image's middle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests {
	public class CaptureItemTests {
		/// <summary>
		/// Each call uses a new folder, so captures never share files.
		/// </summary>
		static CaptureItem NewCapture(Image inImage, string inName = "cap") {
			CaptureItem item = new CaptureItem();
			item.Folder = TestEnv.NewFolder(inName);
			item.Image = inImage;
			item.SaveInfo();
			return item;
		}

		/// <summary>
		/// Shapes are given as an element whose inner XML holds the serialized objects.
		/// </summary>
		static void SetShapes(CaptureItem item, params DrawObject[] objs) {
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<shapes/>");
			doc.DocumentElement.InnerXml = DrawObjectUtils.SaveObjectsToString(new List<DrawObject>(objs));
			item.Shapes = doc.DocumentElement;
		}

		[Fact]
		public void CaptureWrittenToFolderIsReadBack() {
			CaptureItem item = NewCapture(new Bitmap(200, 100));
			item.Locked = true;
			item.SaveInfo();

			CaptureItem read = new CaptureItem();
			read.Folder = item.Folder;
			Assert.Equal(new Size(200, 100), read.Image.Size);
			Assert.Equal("200", read.Info[CaptureItem.InfoKey.Width]);
			Assert.Equal("100", read.Info[CaptureItem.InfoKey.Height]);
			Assert.True((DateTime.Now - read.CaptureDate).TotalMinutes < 1);
			// With no title stored, the title is the folder's name.
			Assert.Equal(Path.GetFileName(item.Folder), read.Title);
			Assert.True(read.Locked);

			// An item whose info was never read still saves its shapes and keeps the info.
			CaptureItem edited = new CaptureItem();
			edited.Folder = item.Folder;
			SetShapes(edited, new DOFigure { Frame = new RectangleF(-10, -10, 20, 20) });
			edited.SaveInfo();
			CaptureItem reread = new CaptureItem();
			reread.Folder = item.Folder;
			Assert.Single(DrawObjectUtils.LoadObjectsFromString(reread.Shapes.InnerXml));
			Assert.True(reread.Locked);
		}

		[Fact]
		public void ComposedImageGrowsToShapesPastTheEdge() {
			CaptureItem item = NewCapture(new Bitmap(200, 100));
			// The image covers -100..100; the box reaches 150.
			SetShapes(item, new DOFigure { Frame = new RectangleF(50, -20, 100, 40) });
			// The image spans x -100..100 and the box spans 50..150, giving 250 wide. The box's y
			// -20..20 stays inside -50..50, so the height stays 100.
			Assert.Equal(new Size(250, 100), item.ComposedImage.Size);
		}

		[Fact]
		public void ComposedImageTakesTheClipAreaSize() {
			CaptureItem item = NewCapture(new Bitmap(200, 100));
			// The clip spans x -50..10 and y -25..5, which is 60 by 30.
			item.ClipArea = new Rectangle(-50, -25, 60, 30);
			Assert.Equal(new Size(60, 30), item.ComposedImage.Size);
		}

		[Fact]
		public void MaskChangesOnlyThePixelsUnderIt() {
			Bitmap src = TestEnv.Noise(200, 100);
			CaptureItem item = NewCapture(new Bitmap(src));
			// Image pixels 20..60 x 10..50.
			SetShapes(item, new DOMask { Frame = new RectangleF(-80, -40, 40, 40) });
			Bitmap composed = new Bitmap(item.ComposedImage);
			Assert.Equal(src.Size, composed.Size);
			bool changedInside = false;
			// The left half holds no watermark, so only the mask may change it.
			for (int y = 0; y < 100; y++) {
				for (int x = 0; x < 100; x++) {
					// The mask frame shifted by the half sizes 100 and 50 gives x 20..60 and y
					// 10..50.
					bool inside = x >= 20 && x < 60 && y >= 10 && y < 50;
					bool same = src.GetPixel(x, y) == composed.GetPixel(x, y);
					if (inside) changedInside |= !same;
					else Assert.True(same, string.Format("pixel {0},{1} changed", x, y));
				}
			}
			Assert.True(changedInside);
		}

		[Fact]
		public void UnregisteredComposedImageIsTheImageWithWatermark() {
			Bitmap src = TestEnv.Noise(400, 200);
			CaptureItem item = NewCapture(new Bitmap(src));
			// The watermark is drawn only while no licence is registered, so the test first checks
			// that mode.
			Assert.True(Common.IsPRMode());
			Bitmap composed = new Bitmap(item.ComposedImage);
			Assert.Equal(src.Size, composed.Size);
			// The top-left pixel is unchanged and the bottom-right one differs, which puts the
			// watermark at the lower right.
			Assert.Equal(src.GetPixel(5, 5), composed.GetPixel(5, 5));
			Assert.NotEqual(src.GetPixel(395, 195), composed.GetPixel(395, 195));
		}

		[Fact]
		public void ThumbnailFitsAndDerivedFilesAreCleared() {
			CaptureItem item = NewCapture(new Bitmap(1024, 512));
			// 1024×512 shrinks by 4 to 256×128, keeping the aspect ratio. 512×512 gives 256×256.
			Assert.Equal(new Size(256, 128), item.Thumbnail.Size);
			string thumb = Path.Combine(item.Folder, "thumb.png");
			string composed = Path.Combine(item.Folder, "composed.png");
			// Both derived images already exist as files after NewCapture.
			Assert.True(File.Exists(thumb));
			Assert.True(File.Exists(composed));
			// A new image makes both derived images anew.
			item.Image = new Bitmap(512, 512);
			Assert.Equal(new Size(512, 512), item.ComposedImage.Size);
			Assert.Equal(new Size(256, 256), item.Thumbnail.Size);
			item.ClearThumbnail();
			item.ClearComposedImage();
			Assert.False(File.Exists(thumb));
			Assert.False(File.Exists(composed));
		}
	}
}
