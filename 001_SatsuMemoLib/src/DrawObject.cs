/*
 * Defines the annotation shapes drawn over a capture. DrawObject declares hit testing, drawing,
 * bounds and moving. RectStyleDrawObject implements these from one Frame rectangle for text, boxes
 * and masks. DOLine works from two end points, and DOArrow adds a filled head. The XmlInclude list
 * on the base names every concrete subtype so that a DrawObject array can be serialized. Each
 * ignored Color or Font property is paired with a string property that round-trips through the
 * invariant TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace SatsuMemoLib {
	/// <summary>
	/// キャプチャの上に描く図形。座標は画像の中心を原点とした論理座標で、XmlSerializer で保存する
	/// (Font と Color は文字列のプロパティを通す)。
	/// </summary>
	[XmlInclude(typeof(DOText)), XmlInclude(typeof(DOFigure)), XmlInclude(typeof(DOMask)), XmlInclude(typeof(DOLine)), XmlInclude(typeof(DOArrow))]
	public abstract class DrawObject {
		public abstract bool Contains(PointF inPoint);

		public abstract void Draw(Graphics inGraphics);

		/// <summary>
		/// Computed from the saved position fields and has no setter, so it is never written out.
		/// </summary>
		[XmlIgnore]
		public abstract RectangleF Bounds { get; }

		public abstract void Offset(float dx, float dy);

		protected static string ColorToString(Color inColor) {
			// The invariant form keeps saved colors the same regardless of the UI culture when
			// reading or writing.
			return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(inColor);
		}

		protected static Color ColorFromString(string s) {
			return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(s);
		}
	}

	/// <summary>
	/// 矩形の枠で位置と大きさが決まる図形。
	/// </summary>
	public abstract class RectStyleDrawObject : DrawObject {
		public RectangleF Frame { get; set; }

		public override bool Contains(PointF inPoint) {
			return Frame.Contains(inPoint);
		}

		public override RectangleF Bounds {
			get { return Frame; }
		}

		public override void Offset(float dx, float dy) {
			// RectangleF is a struct, so the frame is copied, offset and assigned back; calling
			// Offset on Frame itself would move only a temporary copy.
			RectangleF r = Frame;
			r.Offset(dx, dy);
			Frame = r;
		}
	}

	/// <summary>
	/// 文字。背景色は透明度つきで枠を塗る。
	/// </summary>
	public class DOText : RectStyleDrawObject {
		public string Text { get; set; } = string.Empty;

		[XmlIgnore]
		public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 20f, FontStyle.Regular, GraphicsUnit.Pixel);

		[XmlIgnore]
		public Color ForeColor { get; set; } = Color.Black;

		[XmlIgnore]
		public Color BackColor { get; set; } = Color.Transparent;

		[XmlElement("Font")]
		public string FontString {
			get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(Font); }
			set { Font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value); }
		}

		[XmlElement("ForeColor")]
		public string ForeColorString {
			get { return ColorToString(ForeColor); }
			set { ForeColor = ColorFromString(value); }
		}

		[XmlElement("BackColor")]
		public string BackColorString {
			get { return ColorToString(BackColor); }
			set { BackColor = ColorFromString(value); }
		}

		public override void Draw(Graphics inGraphics) {
			// A back color with zero alpha skips the fill entirely, letting the image show
			// through; any alpha above 0 tints the frame.
			if (BackColor.A > 0) {
				using (Brush back = new SolidBrush(BackColor)) {
					inGraphics.FillRectangle(back, Frame);
				}
			}
			using (Brush fore = new SolidBrush(ForeColor)) {
				// Passing Frame as the layout rectangle wraps lines at the frame's width.
				inGraphics.DrawString(Text, Font, fore, Frame);
			}
		}
	}

	/// <summary>
	/// 四角または楕円の囲み。
	/// </summary>
	public class DOFigure : RectStyleDrawObject {
		public enum FigureShape { Box, Ellipse }

		public FigureShape Shape { get; set; }

		public float LineWidth { get; set; } = 1f;

		[XmlIgnore]
		public Color ForeColor { get; set; } = Color.Black;

		[XmlElement("ForeColor")]
		public string ForeColorString {
			get { return ColorToString(ForeColor); }
			set { ForeColor = ColorFromString(value); }
		}

		public override void Draw(Graphics inGraphics) {
			using (Pen pen = new Pen(ForeColor, LineWidth)) {
				if (Shape == FigureShape.Ellipse) {
					inGraphics.DrawEllipse(pen, Frame);
				} else {
					// DrawRectangle has no RectangleF overload, so the frame's four floats are
					// passed one by one.
					inGraphics.DrawRectangle(pen, Frame.X, Frame.Y, Frame.Width, Frame.Height);
				}
			}
		}
	}

	/// <summary>
	/// 枠の下の画像をモザイクにする。モザイクは DrawObjectUtils.MaskingAll が画像から描くので、
	/// Draw では何も描かない。
	/// </summary>
	public class DOMask : RectStyleDrawObject {
		// モザイクの升目の大きさ(画素)
		private const int cCellSize = 8;

		public override void Draw(Graphics inGraphics) {
		}

		/// <summary>
		/// 画像は原点を中心に置かれるので、枠を画素の座標に直して縮小し、升目のまま拡大して戻す。
		/// </summary>
		internal void DrawMosaic(Graphics inGraphics, Image inImage) {
			RectangleF src = Frame;
			// Shifts from centred logical coordinates to pixel coordinates: for a 200x100 image,
			// the logical point (-100,-50) becomes pixel (0,0).
			src.Offset(inImage.Width / 2f, inImage.Height / 2f);
			// Clipping to the image stops a frame that hangs off the edge from sampling outside
			// it. A frame wholly outside the image ends up under one pixel wide and draws nothing.
			src.Intersect(new RectangleF(PointF.Empty, inImage.Size));
			if (src.Width < 1 || src.Height < 1) {
				return;
			}
			// Cell counts round up, so partial cells at the edge still get their own colour: a
			// 20x9 area gives a 3x2 small bitmap.
			int w = (int)Math.Ceiling(src.Width / cCellSize);
			int h = (int)Math.Ceiling(src.Height / cCellSize);
			using (Bitmap small = new Bitmap(w, h)) {
				using (Graphics g = Graphics.FromImage(small)) {
					g.InterpolationMode = InterpolationMode.HighQualityBilinear;
					// Bilinear scaling down blends each cell's pixels into roughly one colour.
					g.DrawImage(inImage, new RectangleF(0, 0, w, h), src, GraphicsUnit.Pixel);
				}
				GraphicsState state = inGraphics.Save();
				// Nearest-neighbour scaling with a half-pixel offset enlarges each small pixel
				// into a hard-edged block instead of blending neighbours. The saved state brings
				// back the caller's settings afterwards.
				inGraphics.InterpolationMode = InterpolationMode.NearestNeighbor;
				inGraphics.PixelOffsetMode = PixelOffsetMode.Half;
				// Moves the area back to logical coordinates, so the blocks land where the
				// Graphics transform maps the frame.
				src.Offset(-inImage.Width / 2f, -inImage.Height / 2f);
				inGraphics.DrawImage(small, src);
				inGraphics.Restore(state);
			}
		}
	}

	/// <summary>
	/// 直線。始点と終点は引いた向きのまま持つ。
	/// </summary>
	public class DOLine : DrawObject {
		// 線が細くてもこの距離(論理座標)までは線に当たったとみなす
		private const float cHitMargin = 4f;

		public PointF StartPoint { get; set; }

		public PointF EndPoint { get; set; }

		public float LineWidth { get; set; } = 1f;

		[XmlIgnore]
		public Color ForeColor { get; set; } = Color.Black;

		[XmlElement("ForeColor")]
		public string ForeColorString {
			get { return ColorToString(ForeColor); }
			set { ForeColor = ColorFromString(value); }
		}

		public override bool Contains(PointF inPoint) {
			float dx = EndPoint.X - StartPoint.X;
			float dy = EndPoint.Y - StartPoint.Y;
			float len2 = dx * dx + dy * dy;
			// Projects the point onto the line: t is its position along it, 0 at StartPoint and 1
			// at EndPoint, and a zero-length line uses StartPoint.
			float t = len2 == 0 ? 0 : ((inPoint.X - StartPoint.X) * dx + (inPoint.Y - StartPoint.Y) * dy) / len2;
			// Clamping t makes a point beyond either end measure its distance to that end, which
			// matches the round caps.
			t = Math.Max(0, Math.Min(1, t));
			float px = StartPoint.X + t * dx - inPoint.X;
			float py = StartPoint.Y + t * dy - inPoint.Y;
			// The hit radius is half the line width but at least cHitMargin: width 2 gives 4, and
			// width 12 gives 6.
			float margin = Math.Max(LineWidth / 2, cHitMargin);
			return px * px + py * py <= margin * margin;
		}

		public override RectangleF Bounds {
			get {
				RectangleF r = Common.RectFromPoint(StartPoint, EndPoint);
				// Inflating by half the width covers the stroke's thickness, and the round caps
				// reach the same distance past each end.
				r.Inflate(LineWidth / 2, LineWidth / 2);
				return r;
			}
		}

		public override void Offset(float dx, float dy) {
			StartPoint = new PointF(StartPoint.X + dx, StartPoint.Y + dy);
			EndPoint = new PointF(EndPoint.X + dx, EndPoint.Y + dy);
		}

		public override void Draw(Graphics inGraphics) {
			using (Pen pen = new Pen(ForeColor, LineWidth)) {
				pen.StartCap = LineCap.Round;
				pen.EndCap = LineCap.Round;
				inGraphics.DrawLine(pen, StartPoint, EndPoint);
			}
		}
	}

	/// <summary>
	/// 終点に矢じりのある直線。
	/// </summary>
	public class DOArrow : DOLine {
		public override void Draw(Graphics inGraphics) {
			base.Draw(inGraphics);
			float dx = EndPoint.X - StartPoint.X;
			float dy = EndPoint.Y - StartPoint.Y;
			float len = (float)Math.Sqrt(dx * dx + dy * dy);
			// A zero-length line has no direction, so only the round-capped dot from base.Draw is
			// shown.
			if (len == 0) {
				return;
			}
			// 矢じりの長さは線の太さに比例させ、短い矢印でも見えるように下限を持つ
			float head = Math.Max(LineWidth * 4, 10f);
			float ux = dx / len;
			float uy = dy / len;
			// back is the point head units behind the tip along the line. The two base corners sit
			// head/2 on either side of it along the perpendicular (-uy, ux). For example, width 3
			// gives head 12, a triangle 12 long and 12 wide.
			PointF back = new PointF(EndPoint.X - ux * head, EndPoint.Y - uy * head);
			PointF[] pts = new PointF[] {
				EndPoint,
				new PointF(back.X - uy * head / 2, back.Y + ux * head / 2),
				new PointF(back.X + uy * head / 2, back.Y - ux * head / 2),
			};
			using (Brush brush = new SolidBrush(ForeColor)) {
				inGraphics.FillPolygon(brush, pts);
			}
		}
	}
}
