/*
 * Subclasses standard WinForms controls to change their painting, focus, sizing or toolbar
 * hosting; none of them shares state with another.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SatsuMemoLib {
	/// <summary>
	/// ちらつきを抑えたリストビュー。
	/// </summary>
	public class ListViewEx : ListView {
		public ListViewEx() {
			DoubleBuffered = true;
		}
	}

	/// <summary>
	/// クリックでフォーカスを取るパネル。Focused で編集中かどうかが分かる。
	/// </summary>
	public class PanelEx : Panel {
		public PanelEx() {
			// Selectable lets Focus take effect on a panel; the two buffering styles paint through
			// an off-screen buffer inside WM_PAINT.
			SetStyle(ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			// Focus is taken before the base handler runs, so MouseDown listeners already see the
			// panel focused.
			Focus();
			base.OnMouseDown(e);
		}
	}

	/// <summary>
	/// 図形の文字を入力するエディタ。打った文字が全部見えるよう大きくなる(小さくはならない)。
	/// </summary>
	public class RichTextBoxEx : RichTextBox {
		public RichTextBoxEx() {
			// 折り返さずに広がる (Mono は広がった後に折り返しをやり直さない)
			WordWrap = false;
		}

		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			using (Graphics g = CreateGraphics()) {
				// Measures the text with the control's own Graphics and font, and rounds up so a
				// fractional width never clips the last character.
				Size size = Size.Ceiling(g.MeasureString(Text, Font));
				// 2 は行末のキャレットと、倍率を掛けて描いたときの丸めの分
				Width = Math.Max(Width, size.Width + 2);
				Height = Math.Max(Height, size.Height);
			}
		}
	}

	/// <summary>
	/// ツールバーに置くトラックバー。中の TrackBar を NumericUpDown として見せる。
	/// </summary>
	public class ToolStripTrackBar : ToolStripControlHost {
		public ToolStripTrackBar() : base(new TrackBar()) {
		}

		public TrackBar NumericUpDown {
			// Returns the hosted TrackBar despite the property name; the cast holds because the
			// constructor passes a TrackBar.
			get { return (TrackBar)Control; }
		}
	}

	/// <summary>
	/// ツールバーに置く NumericUpDown。Text と TextChanged は中のコントロールのもの。
	/// </summary>
	public class ToolStripNumericUpDown : ToolStripControlHost {
		/// <summary>
		/// Hides the inherited TextChanged so handlers fire on each change of the inner control's
		/// text, with this host as sender.
		/// </summary>
		public new event EventHandler TextChanged;

		public ToolStripNumericUpDown() : base(new NumericUpDown()) {
			Control.TextChanged += delegate(object sender, EventArgs e) {
				if (TextChanged != null) {
					TextChanged(this, e);
				}
			};
		}

		/// <summary>
		/// デザイナの大きさのまま。Mono は中の NumericUpDown の推奨サイズを数字の見えない幅で返す。
		/// </summary>
		public override Size GetPreferredSize(Size constrainingSize) {
			return Size;
		}
	}
}
