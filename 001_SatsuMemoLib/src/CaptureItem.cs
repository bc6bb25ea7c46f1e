/*
 * Keeps one capture as a folder holding the source image (named after the folder plus .png),
 * thumb.png, composed.png and info.xml, which holds a properties list and a shapes node. Image,
 * Thumbnail, ComposedImage, Info and Shapes each load from their file on first read and cache the
 * result. The composed image is drawn from the source image, its shapes, its clip area and a
 * watermark, and the thumbnail is scaled from the composed image. Changing the image, clip area or
 * shapes clears both derived images and deletes their files so the next read rebuilds them. Folder
 * must be set before any read, because every file name is derived from it. Info edits reach the
 * disk only through SaveInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace SatsuMemoLib {
	public class CaptureItem : IDisposable {


		/// <summary>
		/// Key names used both in the Info dictionary and as property names in info.xml; they are
		/// static fields, not constants.
		/// </summary>
		public class InfoKey {
			public static string Title = "Title";
			public static string Application = "Application";
			public static string TextCapture = "TextCapture";
			public static string URL = "URL";
			public static string UserMemo= "Memo";
			public static string Date = "Date";
			public static string Width = "Width";
			public static string Height = "Height";
			public static string Locked = "Locked";
			public static string ClipArea = "ClipArea";
		}

		public class SortKey : InfoKey {
			public static string Modified = "Modified";
		}

		// 画像
		private Image mImage;

		// サムネイル
		private Image mThumbnail;
		/// <summary>
		/// Passed as a 256 by 256 bounding box to Common.InscribedSize when the thumbnail size is
		/// chosen.
		/// </summary>
		private const int cThumbSize = 256;

		// 描画後画像
		private Image mComposedImage;
		/// <summary>
		/// The short logo area takes the right half of the width and the bottom fifth of the
		/// height; the wide logo area spans the full width over the bottom fifth.
		/// </summary>
		private const float cLogoAreaWidthRatio = 0.5f;
		private const float cLogoAreaHeightRatio = 0.2f;
		private const float cLogoAreaHeightRatioW = 0.2f;

		// 付加情報
		private Dictionary<string, string> mInfo;

		// 図形
		protected XmlNode mShapes;

		// フォルダ
		private string mFolder = string.Empty;

		// 最終更新日時
		private DateTime mLastUpdateModified = DateTime.MinValue;
		/// <summary>
		/// Cached result of LastModified; mLastUpdateModified records when it was last refreshed
		/// from disk.
		/// </summary>
		private DateTime mLastModified = DateTime.MinValue;

		public CaptureItem() {
		}

		/// <summary>
		/// Runs Dispose so cached images are released even when Dispose was never called.
		/// </summary>
		~CaptureItem() {
			Dispose();
		}

		public string Folder {
			get { return mFolder; }
			// Only a changed value reaches PrepareFolder, which creates the directory if it is
			// missing.
			set {
				if (mFolder != value) {
					mFolder = value;
					PrepareFolder();
				}
			}
		}
		private void PrepareFolder() {
			if (!Directory.Exists(mFolder)) Directory.CreateDirectory(mFolder);
		}




		/// <summary>
		/// Image.FromFile keeps the file open for as long as the image lives, which is why
		/// DeleteFiles releases images before deleting.
		/// </summary>
		public Image Image {
			get {
				if (mImage == null) {
					Common.IgnoreError(() => {
						string f = GetImageFilename(mFolder);
						if (File.Exists(f)) {
							mImage = Image.FromFile(f);
						}
					});
				}
				return mImage;
			}
			set {
				if (mImage != value) {
					// A using block on the old image disposes it and does nothing when it is null.
					using (mImage) { }
					mImage = value;
					// The new image is saved before the thumbnail and composed image are cleared,
					// so their next reads rebuild from the new image file's content; setting null
					// saves nothing and leaves the old file in place.
					SaveImage();
					ClearThumbnail();
					ClearComposedImage();
					// These Info values stay in memory until SaveInfo writes them out.
					if (mImage != null) {
						Info[InfoKey.Width] = MakeDefaultWidthInfo(mImage);
						Info[InfoKey.Height] = MakeDefaultHeightInfo(mImage);
						Info[InfoKey.Date] = MakeDefaultDateInfo(DateTime.Now);
					} else {
						Info[InfoKey.Width] = string.Empty;
						Info[InfoKey.Height] = string.Empty;
						Info[InfoKey.Date] = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Drops the cached thumbnail and deletes thumb.png, so the next Thumbnail read has to
		/// rebuild it from ComposedImage.
		/// </summary>
		public void ClearThumbnail() {
			Thumbnail = null;
			string f = GetThumbnailFilename(mFolder);
			Common.FileDelete(f);
		}

		private void SaveImage() {
			Common.IgnoreError(() => {
				if (mImage != null) {
					string f = GetImageFilename(mFolder);
					mImage.Save(f);
				}
			});
		}




		/// <summary>
		/// The getter tries thumb.png first; if that is missing, it scales ComposedImage and saves
		/// the result as thumb.png.
		/// </summary>
		public Image Thumbnail {
			get {
				if (mThumbnail == null) {
					Common.IgnoreError(() => {
						string f = GetThumbnailFilename(mFolder);
						if (File.Exists(f)) {
							mThumbnail = Image.FromFile(f);
						}
					});
					// Reading Image here may load the source image from disk as a side effect.
					if (mThumbnail == null && Image != null) {
						MakeThumbnail();
						SaveThumbnail();
					}
				}
				return mThumbnail;
			}
			set {
				if (mThumbnail != value) {
					using (mThumbnail) { }
					mThumbnail = value;
				}
			}
		}

		private void SaveThumbnail() {
			Common.IgnoreError(() => {
				string f = GetThumbnailFilename(mFolder);
				mThumbnail.Save(f);
			});
		}

		/// <summary>
		/// Scales the composed image to the size that Common.InscribedSize returns within the 256
		/// by 256 box; assigning through the property disposes any previous thumbnail.
		/// </summary>
		private void MakeThumbnail() {
			Size sz = this.ComposedImage.Size;
			Size max = new Size(cThumbSize,cThumbSize);
			Size thumbSize = Common.InscribedSize(sz, max);
			this.Thumbnail = new Bitmap(this.ComposedImage, thumbSize);
		}





		/// <summary>
		/// The getter tries composed.png first. With no shapes, an empty clip area and
		/// Common.IsPRMode() false, it returns the Image object itself, without caching or saving
		/// it, so no composed.png is written for such captures.
		/// </summary>
		public Image ComposedImage {
			get {
				if (mComposedImage == null) {
					Common.IgnoreError(() => {
						string f = GetComposedImageFilename(mFolder);
						if (File.Exists(f)) {
							mComposedImage = Image.FromFile(f);
						}
					});
					if (mComposedImage == null && Image != null) {
						if (ShapesEmpty()) {
							if (ClipArea.IsEmpty) {
								if (! Common.IsPRMode()) {
									return Image;
								}
							}
						}
						MakeComposedImage();
						SaveComposedImage();
					}
				}
				return mComposedImage;
			}
			set {
				if (mComposedImage != value) {
					using (mComposedImage) { }
					mComposedImage = value;
				}
			}
		}

		private void MakeComposedImage() {
			bool imageMade = false;
			if (! ShapesEmpty() ) {
				// Shapes are deserialized from the inner XML of the shapes node each time a
				// composed image is built.
				DrawObject[] objArray = DrawObjectUtils.LoadObjectsFromString(Shapes.InnerXml);
				List<DrawObject> objList = new List<DrawObject>(objArray);
				// 図形の幅を求める
				RectangleF rectMin = DrawObjectUtils.GetMinimumBounds(objList);
				// The source image is placed centred on the origin; for an 800x600 image,
				// rectImage becomes (-400,-300,800,600).
				RectangleF rectImage = new RectangleF(PointF.Empty, Image.Size);
				rectImage.Offset(-rectImage.Width/2, -rectImage.Height/2);
				// The union widens the canvas to take in shapes lying outside the image; a
				// non-empty ClipArea, in the same centred coordinates, replaces that rectangle
				// entirely.
				RectangleF rect = RectangleF.Union(rectImage, rectMin);
				RectangleF rectArea = (RectangleF) ClipArea;
				if (! rectArea.IsEmpty) {
					rect = rectArea;
				}
				Size sz = Size.Round(rect.Size);
				// 描画
				ComposedImage = new Bitmap(sz.Width, sz.Height);
				using (Graphics grp = Graphics.FromImage(ComposedImage)) {
					grp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					// Shifting by the negated corner maps the rectangle's top-left to pixel (0,0);
					// for rect (-400,-300), drawing is moved by +400,+300.
					grp.TranslateTransform(-rect.X, -rect.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
					grp.DrawImage(Image, rectImage);
					// The order is image, then masks, then shapes, then watermark, so each step
					// paints over the ones before it.
					DrawObjectUtils.MaskingAll(grp, Image, objList);
					DrawObjectUtils.DrawAllObjects(grp, objList);
					// 透かし
					DrawWatermark(grp);
				}
				imageMade = true;
			} else {
				// With no shapes, only a non-empty clip area leads to a cropped canvas, using the
				// same centring and offset as above.
				if (! ClipArea.IsEmpty) {
					RectangleF rectImage = new RectangleF(PointF.Empty, Image.Size);
					rectImage.Offset(-rectImage.Width/2, -rectImage.Height/2);
					RectangleF rect = (RectangleF) ClipArea;
					Size sz = Size.Round(rect.Size);
					ComposedImage = new Bitmap(sz.Width, sz.Height);
					using (Graphics grp = Graphics.FromImage(ComposedImage)) {
						grp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
						grp.TranslateTransform(-rect.X, -rect.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
						grp.DrawImage(Image, rectImage);
						// 透かし
						DrawWatermark(grp);
					}
					imageMade = true;
				}
			}
			// From the ComposedImage getter, this branch is reached only when shapes and clip area
			// are empty and Common.IsPRMode() was true, so the copy gets a watermark.
			if (! imageMade) {
				// 複製画像を作る
				this.ComposedImage = new Bitmap(this.Image, Image.Size);
				// 透かし
				if (Common.IsPRMode()) {
					using (Graphics grp = Graphics.FromImage(ComposedImage)) {
						DrawWatermark(grp);
					}
				}
			}
		}

		/// <summary>
		/// The target area is the right half of the width and the bottom fifth of the height; on an
		/// 800x600 canvas, that is x 400 to 800 and y 480 to 600.
		/// </summary>
		private void DrawTextWatermark(Graphics grp) {
			RectangleF rectArea = grp.VisibleClipBounds;
			rectArea.X += rectArea.Width/2;
			rectArea.Y += rectArea.Height*4/5;
			rectArea.Width /= 2;
			rectArea.Height /= 5;
			Brush brushStr = new SolidBrush(Color.FromArgb(255, Color.Black));
			using (Brush brushBack = new SolidBrush(Color.FromArgb(100, Color.DeepSkyBlue))) {
				using (brushStr) {
					grp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
					string message = "Powered by " + Application.ProductName;
					using (Font baseFont = new Font("メイリオ", 14, FontStyle.Bold)) {
						using (Font f = CreateFontForFitArea(grp, message, baseFont, rectArea)) {
							SizeF sz = grp.MeasureString(message, f);

							// The text box is set one text height in from the area's right edge
							// and 1.5 heights above its bottom; the two half-pies then add rounded
							// caps that reach half a height past each end.
							rectArea.X = rectArea.Right - sz.Width - sz.Height;
							rectArea.Y = rectArea.Bottom - sz.Height - sz.Height*0.5F;
							rectArea.Size = sz;
							grp.FillRectangle(brushBack, rectArea);
							grp.FillPie(brushBack, rectArea.Right - rectArea.Height/2, rectArea.Top, rectArea.Height, rectArea.Height, -90, 180);
							grp.FillPie(brushBack, rectArea.Left - rectArea.Height/2, rectArea.Top, rectArea.Height, rectArea.Height, 90, 180);
							grp.DrawString(message, f, brushStr, rectArea);
						}
					}
				}
			}
		}

		/// <summary>
		/// The short logo is kept unless its fitted height times 32, divided by the logo's pixel
		/// height, falls below 10; in that case it is kept only if that value is at least the wide
		/// logo's fitted height times 45 over its pixel height.
		/// </summary>
		private bool IsShortLogoFine(Graphics grp) {
			bool result = true;
			RectangleF rectArea = grp.VisibleClipBounds;
			rectArea.X += rectArea.Width*cLogoAreaWidthRatio;
			rectArea.Y += rectArea.Height*(1-cLogoAreaHeightRatio);
			rectArea.Width *= cLogoAreaWidthRatio;
			rectArea.Height *= cLogoAreaHeightRatio;
			Image imgLogo = Properties.Resources.LogoS;
			SizeF sz = Common.InscribedSize(imgLogo.Size, rectArea.Size);
			float actualH = sz.Height*32/imgLogo.Height;
			imgLogo.Dispose();
			if (actualH < 10 /*pixel*/) {
				RectangleF rectAreaW = grp.VisibleClipBounds;
				rectAreaW.Y += rectAreaW.Height*(1-cLogoAreaHeightRatioW);
				rectAreaW.Height *= cLogoAreaHeightRatioW;
				Image imgLogoW = Properties.Resources.LogoW;
				SizeF szW = Common.InscribedSize(imgLogoW.Size, rectAreaW.Size);
				float actualHS = szW.Height*45/imgLogoW.Height;
				imgLogoW.Dispose();
				result = actualH >= actualHS;
			}
			return result;
		}

		/// <summary>
		/// The short logo is fitted inside the right half by bottom fifth area and anchored to that
		/// area's bottom-right corner.
		/// </summary>
		private void DrawImageWatermarkShort(Graphics grp) {
			//透かし画像の表示
			RectangleF rectArea = grp.VisibleClipBounds;
			rectArea.X += rectArea.Width/2;
			rectArea.Y += rectArea.Height*4/5;
			rectArea.Width /= 2;
			rectArea.Height /= 5;
			Image imgLogo = Properties.Resources.LogoS;
			SizeF sz = Common.InscribedSize(imgLogo.Size, rectArea.Size);
			rectArea = new RectangleF(rectArea.Right - sz.Width, rectArea.Bottom - sz.Height, sz.Width, sz.Height);
			DrawLogo(grp, rectArea, imgLogo);
			imgLogo.Dispose();
		}

		/// <summary>
		/// The color matrix multiplies alpha by 0.5, so the logo is drawn at half its opacity; the
		/// caller's interpolation mode is restored afterwards.
		/// </summary>
		private static void DrawLogo(Graphics grp, RectangleF rect, Image imgLogo) {
			float[][] matrixItems = { 
				new float[] {1, 0, 0, 0, 0},
				new float[] {0, 1, 0, 0, 0},
				new float[] {0, 0, 1, 0, 0},
				new float[] {0, 0, 0, 0.5f, 0}, 
				new float[] {0, 0, 0, 0, 1}};
			System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(matrixItems);
			using (System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes()) {
				imgAttributes.SetColorMatrix(clrMatrix);
				var prevMode = grp.InterpolationMode;
				grp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				grp.DrawImage(imgLogo,
					Rectangle.Round(rect),
					0, 0, imgLogo.Width, imgLogo.Height,
					GraphicsUnit.Pixel, imgAttributes);
				grp.InterpolationMode = prevMode;
			}
		}

		/// <summary>
		/// The wide logo is fitted inside a full-width strip covering the bottom fifth, anchored
		/// bottom-right.
		/// </summary>
		private void DrawImageWatermarkWide(Graphics grp) {
			//透かし画像の表示
			RectangleF rectArea = grp.VisibleClipBounds;
			rectArea.Y += rectArea.Height*(1-cLogoAreaHeightRatioW);
			rectArea.Height *= cLogoAreaHeightRatioW;
			Image imgLogo = Properties.Resources.LogoW;
			SizeF sz = Common.InscribedSize(imgLogo.Size, rectArea.Size);
			rectArea = new RectangleF(rectArea.Right - sz.Width, rectArea.Bottom - sz.Height, sz.Width, sz.Height);
			DrawLogo(grp, rectArea, imgLogo);
			imgLogo.Dispose();
		}

		/// <summary>
		/// Nothing is drawn unless Common.IsPRMode() is true; IsShortLogoFine then chooses the
		/// short or the wide logo.
		/// </summary>
		private void DrawWatermark(Graphics grp) {
			if (Common.IsPRMode()) {
				if (IsShortLogoFine(grp)) {
					this.DrawImageWatermarkShort(grp);
				} else {
					this.DrawImageWatermarkWide(grp);
				}
			}
		}

		/// <summary>
		/// Scales the font by the smaller of the height and width ratios, so the text fits both
		/// ways. For example, text measuring 200x20 at 14pt in a 100x30 area gives h=1.5 and w=0.5,
		/// so the font becomes 7pt. The caller disposes the returned font.
		/// </summary>
		private Font CreateFontForFitArea(Graphics grp, string theStr, Font baseFont, RectangleF rect) {
			SizeF sz = grp.MeasureString(theStr, baseFont);
			float h = rect.Height/sz.Height;
			float w = rect.Width/sz.Width;
			float rate = h < w ? h : w;
			float fontSize = baseFont.Size*rate;
			Font f = new Font(baseFont.FontFamily, fontSize, baseFont.Style);
			return f;
		}

		/// <summary>
		/// The shapes count as empty when the node is null or childless, or when its first child
		/// has no children, as in &lt;shapes&gt;&lt;objects/&gt;&lt;/shapes&gt;.
		/// </summary>
		private bool ShapesEmpty() {
			if (Shapes == null || ! Shapes.HasChildNodes) {
				return true;
			}
			return ! Shapes.FirstChild.HasChildNodes;
		}





		/// <summary>
		/// Drops the cached composed image and deletes composed.png; the next read rebuilds it.
		/// </summary>
		public void ClearComposedImage() {
			ComposedImage = null;
			string f = GetComposedImageFilename(mFolder);
			Common.FileDelete(f);
		}

		private void SaveComposedImage() {
			Common.IgnoreError(() => {
				string f = GetComposedImageFilename(mFolder);
				mComposedImage.Save(f);
			});
		}







		/// <summary>
		/// Sums the lengths of the files directly in Folder; subfolders are not counted.
		/// </summary>
		public long UsedSize {
			get {
				long result = 0;
				DirectoryInfo di = new DirectoryInfo(Folder);
				FileInfo[] files = di.GetFiles();
				Array.ForEach<FileInfo>(files, delegate(FileInfo file) { result += file.Length; });
				return result;
			}
		}




		/// <summary>
		/// A missing or unparsable value reads as false; the setter writes "True" or "False" only
		/// when the value changes.
		/// </summary>
		public bool Locked {
			get {
				bool result = false;
				string s = Common.GetValueDef(this.Info, InfoKey.Locked, string.Empty);
				if (!bool.TryParse(s, out result)) {
					result = false;
				}
				return result;
			}
			set {
				if (this.Locked != value) {
					this.Info[InfoKey.Locked] = value.ToString();
				}
			}
		}


		/// <summary>
		/// Refreshes from disk at most once every 3 seconds, using info.xml's write time, else the
		/// image file's, else the folder's. When none of them exists, the refresh time is not
		/// updated, so the next call tries again and the old value, MinValue at first, is returned.
		/// </summary>
		public DateTime LastModified {
			get {
				if ((DateTime.Now - mLastUpdateModified).TotalSeconds >= 3) {
					FileInfo fi = new FileInfo(GetInfoFilename(Folder));
					if (fi.Exists) {
						mLastModified = fi.LastWriteTime;
						mLastUpdateModified = DateTime.Now;

					} else {
						fi = new FileInfo(GetImageFilename(Folder));
						if (fi.Exists) {
							mLastModified = fi.LastWriteTime;
							mLastUpdateModified = DateTime.Now;

						} else {
							DirectoryInfo di = new DirectoryInfo(Folder);
							if (di.Exists) {
								mLastModified = di.LastWriteTime;
								mLastUpdateModified = DateTime.Now;
							}
						}
					}
				}
				return mLastModified;		
			}
		}



		//キャプチャ日時
		public DateTime CaptureDate {
			// A missing or unparsable Date reads as DateTime.MinValue. The setter writes
			// value.ToString(), while the Image setter uses MakeDefaultDateInfo; TryParse reads
			// both forms back.
			get {
				DateTime result = DateTime.MinValue;
				string s = Common.GetValueDef(this.Info, InfoKey.Date, string.Empty);
				if (!DateTime.TryParse(s, out result)) {
					result = DateTime.MinValue;
				}
				return (result);
			}
			set {
				if (this.CaptureDate != value) {
					this.Info[InfoKey.Date] = value.ToString();
				}
			}
		}




		//切り出し範囲
		public Rectangle ClipArea {
			// Stored as a RectangleConverter string; an empty or unconvertible value reads as
			// Rectangle.Empty, and a changed value clears both derived images.
			get {
				Rectangle result = Rectangle.Empty;
				string val = Common.GetValueDef(Info, InfoKey.ClipArea, string.Empty);
				if (val.Length > 0) {
					RectangleConverter conv = new RectangleConverter();
					Common.IgnoreError(() => {
						result = (Rectangle) conv.ConvertFromString(val);
					});
				}
				return result;
			}
			set {
				if (! ClipArea.Equals(value)) {
					RectangleConverter conv = new RectangleConverter();
					string val = conv.ConvertToString(value);
					Info[InfoKey.ClipArea] = val;
					ClearComposedImage();
					ClearThumbnail();
				}
			}
		}

		/// <summary>
		/// A missing or empty Title entry falls back to the folder's last path segment.
		/// </summary>
		public string Title {
			get {
				string result = "";
				if (Info.ContainsKey(InfoKey.Title)) {
					result = Info[InfoKey.Title];
				}
				if (result.Length == 0) {
					result = Path.GetFileName(Folder);
				}
				return result;
			}
		}



		/// <summary>
		/// Loads every property element from info.xml into a new dictionary on first read.
		/// Dictionary.Add throws on a duplicate name, which ends the loop at that entry. Assigning
		/// null makes the next read load again from the file.
		/// </summary>
		public Dictionary<string, string> Info {
			get {
				if (mInfo == null) {
					mInfo = new Dictionary<string, string>();
					Common.IgnoreError(() => {
						string f = GetInfoFilename(mFolder);
						if (File.Exists(f)) {
							XmlDocument doc = new XmlDocument();
							doc.Load(f);
							XmlNodeList nodes = doc.SelectNodes("//property");
							foreach (XmlNode node in nodes) {
								XmlNode nodeName = node.SelectSingleNode("name");
								XmlNode nodeValue = node.SelectSingleNode("value");
								mInfo.Add(nodeName.InnerText, nodeValue.InnerText);
							}
						}
					});
				}
				return mInfo;
			}
			set {
				mInfo = value;
			}
		}


		/// <summary>
		/// Loads /root/shapes from info.xml; if the file or the node is missing, a new empty shapes
		/// element is created, so the getter does not return null.
		/// </summary>
		public XmlNode Shapes {
			get {
				if (mShapes == null) {
					XmlDocument xmldoc = new XmlDocument();
					Common.IgnoreError(() => {
						string f = GetInfoFilename(mFolder);
						if (File.Exists(f)) {						
							xmldoc.Load(f);
							mShapes = xmldoc.SelectSingleNode("/root/shapes");
						}
					});
					if (mShapes == null) mShapes = xmldoc.CreateElement("shapes");
				}
				return mShapes;
			}
			set {
				mShapes = value;
			}
		}

		public string ID { get; set; }

		/// <summary>
		/// Fields are set to null after disposing, so a repeated call has nothing left to dispose.
		/// </summary>
		public void Dispose() {
			using (mImage) { }
			using (mThumbnail) { }
			using (mComposedImage) { }
			mThumbnail = null;
			mImage = null;
			mComposedImage = null;
		}

		/// <summary>
		/// Derives the name from the folder's last segment; for a folder caps\item1, the result is
		/// caps\item1\item1.png.
		/// </summary>
		private static string GetImageFilename(string inFolder) {
			string n = Path.GetFileName(inFolder);
			string f = Path.Combine(inFolder, n + ".png");
			return f;
		}

		/// <summary>
		/// The thumbnail, composed image and info file use fixed names inside the folder.
		/// </summary>
		private static string GetThumbnailFilename(string inFolder) {
			string n = Path.GetFileName(inFolder);
			string f = Path.Combine(inFolder, "thumb.png");
			return f;
		}

		private static string GetComposedImageFilename(string inFolder) {
			string n = Path.GetFileName(inFolder);
			string f = Path.Combine(inFolder, "composed.png");
			return f;
		}

		private static string GetInfoFilename(string inFolder) {
			string n = Path.GetFileName(inFolder);
			string f = Path.Combine(inFolder, "info.xml");
			return f;
		}

		/// <summary>
		/// Image, thumbnail and composed image are released first so their files are not held open
		/// when deleted.
		/// </summary>
		internal void DeleteFiles() {
			this.Image = null;
			this.Thumbnail = null;
			this.ComposedImage = null;
			string imageFile = GetImageFilename(Folder);
			string thumbFile = GetThumbnailFilename(Folder);
			string composedImageFile = GetComposedImageFilename(Folder);
			string infoFile = GetInfoFilename(Folder);
			Common.FileDelete(imageFile);
			Common.FileDelete(thumbFile);
			Common.FileDelete(composedImageFile);
			Common.FileDelete(infoFile);
			// The folder is removed last, after the files in it have been deleted.
			Common.FolderDelete(this.Folder);
		}

		/// <summary>
		/// A folder counts as a capture only if both its image file and info.xml exist.
		/// </summary>
		internal static bool IsValidFolder(string folder) {
			return File.Exists(GetImageFilename(folder)) && File.Exists(GetInfoFilename(folder));
		}

		/// <summary>
		/// Starts from the existing info.xml or from an empty skeleton. Each Info entry updates the
		/// value of the property with the same name, or is appended as a new property; properties
		/// missing from Info stay in the file.
		/// </summary>
		public void SaveInfo() {

			Common.IgnoreError(() => {
				XmlDocument xmldoc = new XmlDocument();
				string f = GetInfoFilename(mFolder);
				if (File.Exists(f)) {
					xmldoc.Load(f);
				} else {
					xmldoc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><root><properties/><shapes/></root>");
				}

				XmlNode nodeProperties = xmldoc.SelectSingleNode("/root/properties");
				foreach (KeyValuePair<string, string> pair in Info) {
					XmlNode nodeName = nodeProperties.SelectSingleNode(string.Format("property/name[text()=\"{0}\"]", pair.Key));
					if (nodeName != null) {
						XmlNode nodeValue = nodeName.SelectSingleNode("../value");
						if (nodeValue == null) {
							nodeValue = xmldoc.CreateElement("value");
							nodeName.ParentNode.AppendChild(nodeValue);
						}
						nodeValue.InnerText = pair.Value;
					} else {
						nodeName = xmldoc.CreateElement("name");
						nodeName.InnerText = pair.Key;
						XmlNode nodeValue = xmldoc.CreateElement("value");
						nodeValue.InnerText = pair.Value;
						XmlNode nodeProperty = xmldoc.CreateElement("property");
						nodeProperty.AppendChild(nodeName);
						nodeProperty.AppendChild(nodeValue);
						nodeProperties.AppendChild(nodeProperty);
					}
				}

				XmlNode nodeShapes = xmldoc.SelectSingleNode("/root/shapes");
				// The shapes are compared as serialized XML text; only a difference rewrites them
				// and clears both derived images.
				if (nodeShapes.InnerXml != Shapes.InnerXml) {
					nodeShapes.InnerXml = Shapes.InnerXml;
					ClearComposedImage();
					ClearThumbnail();
				}

				xmldoc.Save(f);
			});
		}
		
		/// <summary>
		/// The custom format gives a four-digit year and a 24-hour clock; the "/" separators follow
		/// the current culture's date separator.
		/// </summary>
		public static string MakeDefaultDateInfo(DateTime date) {
			return date.ToString("yyyy/MM/dd HH:mm:ss");
		}

		public static string MakeDefaultWidthInfo(Image image) {
			return image.Width.ToString();
		}

		public static string MakeDefaultHeightInfo(Image image) {
			return image.Height.ToString();
		}

		public string ImageFileName {
			get {
				return GetImageFilename(mFolder);
			}
		}

		/// <summary>
		/// Saves the composed image under a name from Common.MakeTemporaryFilename, schedules that
		/// file for deletion on reboot and returns its path.
		/// </summary>
		public string CreateImageFileForOutput() {
			string save = Common.MakeTemporaryFilename("{0}.png");
			this.ComposedImage.Save(save);
			Common.DeleteFileOnReboot(save);
			return save;
		}

		/// <summary>
		/// The image and info are dropped; a loaded image goes through the Image setter, which
		/// clears the thumbnail and composed image too, so their next reads rebuild them.
		/// </summary>
		public void ReleaseCache() {
			Image = null;
			// Unsaved Info changes are lost here; the next read loads them again from info.xml.
			Info = null;
		}
	}
}
