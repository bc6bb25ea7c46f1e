/*
 * A form painted in two layers. OnPaintBackground fills the whole client area with the border
 * gradient, then paints the DisplayRectangle (the client area minus Padding) with the client
 * gradient, so the Padding band shows as a frame. The constructor sizes the top padding to hold a
 * caption label that follows Text. Every appearance setter goes through SetAppearance, which
 * repaints and raises AppearanceChanged only when the value really changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SatsuMemoLib {
	/// <summary>
	/// 外観を色で変えられるフォーム。縁(Padding の部分)と内側をそれぞれのグラデーションで塗り、
	/// 上の縁にキャプションを出す。
	/// </summary>
	public class frmBase : Form {
		/// <summary>
		/// Width in pixels of the left, right and bottom frame; the top frame is twice this plus
		/// the caption height.
		/// </summary>
		private const int cBorder = 3;

		private Color mBorderColor1 = Color.DimGray;
		private Color mBorderColor2 = Color.Black;
		private float mBorderColorAngle = 90f;
		private Color mClientColor1 = Color.FromArgb(44, 44, 44);
		private Color mClientColor2 = Color.FromArgb(88, 88, 88);
		private float mClientColorAngle = 90f;

		protected Label labelCaption;

		public event EventHandler AppearanceChanged;

		public frmBase() {
			// ResizeRedraw is needed because both gradients depend on the form size; double
			// buffering keeps the two painted layers from flickering.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			labelCaption = new Label();
			labelCaption.AutoSize = true;
			labelCaption.BackColor = Color.Transparent;
			labelCaption.ForeColor = Color.White;
			labelCaption.Location = new Point(cBorder, cBorder);
			labelCaption.Name = "labelCaption";
			Controls.Add(labelCaption);
			// Example: with a caption PreferredHeight of 13, the top padding is 3 * 2 + 13 = 19,
			// so the caption at y = 3 ends at 16 with 3 pixels below it.
			Padding = new Padding(cBorder, cBorder * 2 + labelCaption.PreferredHeight, cBorder, cBorder);
		}

		[Category("Appearance")]
		public Color BorderColor1 {
			get { return mBorderColor1; }
			set { SetAppearance(ref mBorderColor1, value); }
		}

		[Category("Appearance")]
		public Color BorderColor2 {
			get { return mBorderColor2; }
			set { SetAppearance(ref mBorderColor2, value); }
		}

		[Category("Appearance")]
		public float BorderColorAngle {
			get { return mBorderColorAngle; }
			set { SetAppearance(ref mBorderColorAngle, value); }
		}

		[Category("Appearance")]
		public Color ClientColor1 {
			get { return mClientColor1; }
			set { SetAppearance(ref mClientColor1, value); }
		}

		[Category("Appearance")]
		public Color ClientColor2 {
			get { return mClientColor2; }
			set { SetAppearance(ref mClientColor2, value); }
		}

		[Category("Appearance")]
		public float ClientColorAngle {
			get { return mClientColorAngle; }
			set { SetAppearance(ref mClientColorAngle, value); }
		}

		private void SetAppearance<T>(ref T inField, T inValue) {
			// An equal value leaves the form unpainted and raises no event, so setting the same
			// color again costs nothing.
			if (!inField.Equals(inValue)) {
				inField = inValue;
				Invalidate();
				if (AppearanceChanged != null) {
					AppearanceChanged(this, EventArgs.Empty);
				}
			}
		}

		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			labelCaption.Text = Text;
		}

		protected override void OnPaintBackground(PaintEventArgs e) {
			FillGradient(e.Graphics, ClientRectangle, mBorderColor1, mBorderColor2, mBorderColorAngle);
			FillGradient(e.Graphics, DisplayRectangle, mClientColor1, mClientColor2, mClientColorAngle);
		}

		private static void FillGradient(Graphics inGraphics, Rectangle inRect, Color inColor1, Color inColor2, float inAngle) {
			// LinearGradientBrush rejects a rectangle with no width or height, which occurs when
			// the form is tiny or Padding takes all of it.
			if (inRect.Width > 0 && inRect.Height > 0) {
				using (Brush brush = new LinearGradientBrush(inRect, inColor1, inColor2, inAngle)) {
					inGraphics.FillRectangle(brush, inRect);
				}
			}
		}
	}
}
