using System;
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
			SetStyle(ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			Focus();
			base.OnMouseDown(e);
		}
	}

	/// <summary>
	/// 図形の文字を入力するエディタ。
	/// </summary>
	public class RichTextBoxEx : RichTextBox {
	}

	/// <summary>
	/// ツールバーに置くトラックバー。中の TrackBar を NumericUpDown として見せる。
	/// </summary>
	public class ToolStripTrackBar : ToolStripControlHost {
		public ToolStripTrackBar() : base(new TrackBar()) {
		}

		public TrackBar NumericUpDown {
			get { return (TrackBar)Control; }
		}
	}

	/// <summary>
	/// ツールバーに置く NumericUpDown。Text と TextChanged は中のコントロールのもの。
	/// </summary>
	public class ToolStripNumericUpDown : ToolStripControlHost {
		public new event EventHandler TextChanged;

		public ToolStripNumericUpDown() : base(new NumericUpDown()) {
			Control.TextChanged += delegate(object sender, EventArgs e) {
				if (TextChanged != null) {
					TextChanged(this, e);
				}
			};
		}
	}
}
