/*
 * A small square grip for resizing or reshaping a shape or the save area, placed at a point in
 * logical coordinates. Given a view Matrix, GetHandleBounds maps that point to device pixels and
 * centres a fixed-size square on it. Draw paints that square with the transform reset. The Kind
 * decides both where a handle built from a rectangle sits and which resize cursor it shows.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SatsuMemoLib {
	/// <summary>
	/// 選択した図形や保存範囲を変形するためのつまみ。位置は論理座標で持ち、画面上の大きさは
	/// 倍率によらず一定。
	/// </summary>
	public class ObjectHandle {
		// Point1 から MarkL までの並びは frmMain が範囲で判定しているので変えないこと
		public enum Kind {
			TopLeft, Top, TopRight, Left, Right, BottomLeft, Bottom, BottomRight,
			/// <summary>
			/// Point1, Point2 and MarkL have no edge position or resize cursor: PointOf puts them
			/// at the centre and Coursor gives them a cross.
			/// </summary>
			Point1, Point2, MarkL,
			/// <summary>
			/// PointOf has no case for the SA kinds, so the rectangle constructor places them at
			/// the centre; Coursor gives them the same cursors as their plain counterparts.
			/// </summary>
			SATopLeft, SATop, SATopRight, SALeft, SARight, SABottomLeft, SABottom, SABottomRight
		}

		// つまみの大きさ(画素)
		private const int cSize = 7;

		private readonly PointF mPoint;
		private readonly bool mEnabled;

		public ObjectHandle(RectangleF inRect, Kind inKind, bool inEnabled) : this(PointOf(inRect, inKind), inKind, inEnabled) {
		}

		public ObjectHandle(PointF inPoint, Kind inKind, bool inEnabled) {
			mPoint = inPoint;
			HandleKind = inKind;
			mEnabled = inEnabled;
		}

		public Kind HandleKind { get; set; }

		/// <summary>
		/// 矩形の、種類に応じた場所(角か辺の中点)。
		/// </summary>
		private static PointF PointOf(RectangleF r, Kind inKind) {
			// Starts at the centre and overrides x and y separately: Top on the rectangle
			// (0,0,100,50) keeps x at 50 from the centre and takes y 0 from Top.
			float x = r.Left + r.Width / 2;
			float y = r.Top + r.Height / 2;
			if (inKind == Kind.TopLeft || inKind == Kind.Left || inKind == Kind.BottomLeft) x = r.Left;
			if (inKind == Kind.TopRight || inKind == Kind.Right || inKind == Kind.BottomRight) x = r.Right;
			if (inKind == Kind.TopLeft || inKind == Kind.Top || inKind == Kind.TopRight) y = r.Top;
			if (inKind == Kind.BottomLeft || inKind == Kind.Bottom || inKind == Kind.BottomRight) y = r.Bottom;
			return new PointF(x, y);
		}

		public Cursor Coursor {
			get {
				switch (HandleKind) {
					case Kind.TopLeft: case Kind.BottomRight: case Kind.SATopLeft: case Kind.SABottomRight:
						return Cursors.SizeNWSE;
					case Kind.TopRight: case Kind.BottomLeft: case Kind.SATopRight: case Kind.SABottomLeft:
						return Cursors.SizeNESW;
					case Kind.Top: case Kind.Bottom: case Kind.SATop: case Kind.SABottom:
						return Cursors.SizeNS;
					case Kind.Left: case Kind.Right: case Kind.SALeft: case Kind.SARight:
						return Cursors.SizeWE;
					default:
						return Cursors.Cross;
				}
			}
		}

		public Rectangle GetHandleBounds(Matrix mtx) {
			PointF[] pts = new PointF[] { mPoint };
			mtx.TransformPoints(pts);
			// cSize / 2 is the integer 3, so the 7-pixel square spans 3 pixels on either side of
			// the rounded centre pixel.
			return new Rectangle((int)Math.Round(pts[0].X) - cSize / 2, (int)Math.Round(pts[0].Y) - cSize / 2, cSize, cSize);
		}

		/// <summary>
		/// 使えるつまみは塗りつぶし、使えないものは枠だけ描く。デバイス座標で描く。
		/// </summary>
		public void Draw(Matrix mtx, Graphics inGraphics) {
			Rectangle r = GetHandleBounds(mtx);
			GraphicsState state = inGraphics.Save();
			// Resetting the transform draws the square in device pixels; the saved state restores
			// the caller's transform afterwards.
			inGraphics.ResetTransform();
			if (mEnabled) {
				inGraphics.FillRectangle(Brushes.White, r);
			}
			// The black outline is drawn for every handle, over the white fill when the handle is
			// enabled.
			inGraphics.DrawRectangle(Pens.Black, r);
			inGraphics.Restore(state);
		}
	}
}
