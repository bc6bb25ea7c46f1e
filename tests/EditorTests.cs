/*
 * Drives frmMain's shape editor through its private handlers by reflection, feeding mouse events
 * at device points from D and reading mObjects, mSelected and the current capture back. The
 * constructor writes two captures, sets zoom 2, sizes the panel and centres the scroll bars before
 * choosing A, which makes D's mapping hold. Before a text edit the text editor is taken out of the
 * panel so that its Visible follows show and hide. Each test then checks one area: tool drags,
 * undo and redo, handles, trimming, clipboard, styles, text sizing, rubber-band selection, and
 * saving shapes when the capture changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SatsuMemoLib;
using Xunit;
using static SatsuMemo.Tests.MainFormHelper;

namespace SatsuMemo.Tests {
	/// <summary>
	/// The editor of frmMain on captures of the test's own, fed mouse events as a user's would be.
	/// The panel is 400x300 at zoom 2 with both scroll bars in the middle, so a logical point (x, y)
	/// (origin at the image centre) lies at device point (200 + 2x, 150 + 2y).
	/// </summary>
	public class EditorTests : IDisposable {
		readonly string mRoot = TestEnv.NewFolder("edit");
		readonly frmMain mForm;
		readonly Panel mPanel;

		public EditorTests() {
			// Both captures are 200 by 100, the full size the trimming test expects back after a
			// reset.
			CaptureCollectionTests.WriteCapture(mRoot, "a", TestEnv.Noise(200, 100), DateTime.Now.AddDays(-1), "A");
			CaptureCollectionTests.WriteCapture(mRoot, "b", TestEnv.Noise(200, 100), DateTime.Now, "B");
			mForm = Create(mRoot);
			mPanel = Get<Panel>(mForm, "pnlObjectEditor");
			// Sets zoom 2, the factor that D's mapping assumes.
			Click(mForm, "menu200_Click");
			mPanel.Size = new Size(400, 300);
			foreach (ScrollBar bar in new ScrollBar[] { Get<ScrollBar>(mForm, "hScrollBar1"), Get<ScrollBar>(mForm, "vScrollBar1") }) {
				// Centres each bar: a value of (max + min - large change) / 2 puts the visible
				// span in the middle of the range, so logical (0, 0) falls at the panel centre
				// (200, 150).
				bar.Value = (bar.Maximum + bar.Minimum - bar.LargeChange) / 2;
			}
			Choose("A");
		}

		public void Dispose() {
			Close(mForm);
		}

		void Choose(string inTitle) {
			ListView list = Get<ListView>(mForm, "listView1");
			// The item is found by its title, and First throws if no item has it; focusing it and
			// then calling the handler directly acts as a user's pick would.
			list.FocusedItem = list.Items[Enumerable.Range(0, list.Items.Count).First(i => list.Items[i].Text == inTitle)];
			Call(mForm, "listView1_SelectedIndexChanged", list, EventArgs.Empty);
		}

		List<DrawObject> Objects {
			get { return Get<List<DrawObject>>(mForm, "mObjects"); }
		}

		CaptureItem Current {
			get { return (CaptureItem)Call(mForm, "GetCurrentCaptureItem"); }
		}

		/// <summary>
		/// Logical to device at zoom 2 around (200, 150): D(-50, -20) gives (100, 110), and D(30,
		/// 10) gives (260, 170).
		/// </summary>
		static Point D(int x, int y) {
			return new Point(200 + 2 * x, 150 + 2 * y);
		}

		void Mouse(string inEvent, Point p) {
			// Only MouseDown carries a click count of 1; moves and releases carry 0.
			Call(mForm, "pnlObjectEditor_" + inEvent, mPanel, new MouseEventArgs(MouseButtons.Left, inEvent == "MouseDown" ? 1 : 0, p.X, p.Y, 0));
		}

		void Drag(Point from, Point to) {
			Mouse("MouseDown", from);
			// A midway move comes before the final one, so the handler sees motion on the way to
			// the end point and not a single jump.
			Mouse("MouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
			Mouse("MouseMove", to);
			Mouse("MouseUp", to);
		}

		// The form is never shown, so a control inside it never reads as Visible; out of the panel
		// the text editor shows and hides as StartTextInput and EndTextInput ask.
		RichTextBox DetachTextEditor() {
			RichTextBox editor = Get<RichTextBox>(mForm, "textEditor");
			mPanel.Controls.Remove(editor);
			return editor;
		}

		[Fact]
		public void EachToolDragAddsOneObjectOfItsKindAtTheLogicalPointsOfTheDrag() {
			Click(mForm, "btnArrow_Click");
			// Device (100, 110) to (260, 170) must come back as the logical ends (-50, -20) and
			// (30, 10).
			Drag(D(-50, -20), D(30, 10));
			DOArrow arrow = Assert.IsType<DOArrow>(Objects.Last());
			Assert.Equal(new PointF(-50, -20), arrow.StartPoint);
			Assert.Equal(new PointF(30, 10), arrow.EndPoint);

			Click(mForm, "btnLine_Click");
			Drag(D(30, 10), D(-50, -20));
			DOLine line = Assert.IsType<DOLine>(Objects.Last());
			Assert.Equal(new PointF(30, 10), line.StartPoint);
			Assert.Equal(new PointF(-50, -20), line.EndPoint);

			Click(mForm, "pdmRectangle_Click");
			// Dragged from bottom-right to top-left, the frame must still come out with a positive
			// size: left -10, top -20, 20 by 40.
			Drag(D(10, 20), D(-10, -20));
			DOFigure box = Assert.IsType<DOFigure>(Objects.Last());
			Assert.Equal(DOFigure.FigureShape.Box, box.Shape);
			Assert.Equal(new RectangleF(-10, -20, 20, 40), box.Frame);

			Click(mForm, "pdmEllipse_Click");
			Drag(D(0, 0), D(40, 30));
			Assert.Equal(DOFigure.FigureShape.Ellipse, Assert.IsType<DOFigure>(Objects.Last()).Shape);

			Click(mForm, "btnMask_Click");
			Drag(D(-90, -40), D(-70, -30));
			Assert.Equal(new RectangleF(-90, -40, 20, 10), Assert.IsType<DOMask>(Objects.Last()).Frame);
			// A click without a drag adds no shape.
			Drag(D(5, 5), D(5, 5));
			// Five shapes so far: arrow, line, box, ellipse and mask; the drag of zero length
			// added none.
			Assert.Equal(5, Objects.Count);

			RichTextBox editor = DetachTextEditor();
			Click(mForm, "btnText_Click");
			Drag(D(-40, -20), D(40, 20));
			// While the text is being typed it lives in the editor box and not yet in the list, so
			// the count stays at 5.
			Assert.True(editor.Visible);
			Assert.Equal(5, Objects.Count);
			editor.Text = "memo";
			// Choosing another tool ends the edit.
			Click(mForm, "btnSelect_Click");
			Assert.False(editor.Visible);
			DOText text = Assert.IsType<DOText>(Objects.Last());
			Assert.Equal("memo", text.Text);
			Assert.Equal(new RectangleF(-40, -20, 80, 40), text.Frame);

			Click(mForm, "btnMark_Click");
			Drag(D(60, 30), D(60, 30));
			Drag(D(80, 30), D(80, 30));
			// Each click of the mark tool adds a numbered text, ① then ②, at places 6 and 7 after
			// the six earlier objects.
			Assert.Equal(new[] { "①", "②" }, Objects.Skip(6).Select(o => ((DOText)o).Text));
			// A mark's frame starts at the clicked logical point.
			Assert.Equal(new PointF(80, 30), ((DOText)Objects.Last()).Frame.Location);
			// Once removed from the panel, the editor is no longer disposed with the form, so the
			// test disposes it.
			editor.Dispose();
		}

		[Fact]
		public void UndoRemovesTheLastObjectRedoBringsItBackAndANewEditClearsRedo() {
			Click(mForm, "btnLine_Click");
			Drag(D(0, 0), D(10, 10));
			Drag(D(0, 20), D(10, 30));
			DOLine second = (DOLine)Objects[1];
			Click(mForm, "menuUndo_Click");
			Assert.Single(Objects);
			Click(mForm, "menuRedo_Click");
			Assert.Equal(2, Objects.Count);
			// Redo must restore the second line itself, checked here by its start point.
			Assert.Equal(second.StartPoint, ((DOLine)Objects[1]).StartPoint);
			Click(mForm, "menuUndo_Click");
			// A new drag after an undo clears the redo step, so the redo that follows changes
			// nothing: place 1 holds the new line at (50, 0), and there are still two lines.
			Drag(D(50, 0), D(60, 10));
			Click(mForm, "menuRedo_Click");
			Assert.Equal(new PointF(50, 0), ((DOLine)Objects[1]).StartPoint);
			Assert.Equal(2, Objects.Count);
		}

		[Fact]
		public void HandlesResizeABoxMoveOneLineEndAndDraggingMovesTheObject() {
			Click(mForm, "pdmRectangle_Click");
			Drag(D(-20, -10), D(20, 10));
			DOFigure box = (DOFigure)Objects[0];
			Click(mForm, "btnSelect_Click");
			// Dragging the bottom-right handle from (20, 10) to (40, 30) moves that corner alone:
			// the frame grows from 40 by 20 to 60 by 40 with its top-left kept.
			Drag(D(20, 10), D(40, 30));
			Assert.Equal(new RectangleF(-20, -10, 60, 40), box.Frame);

			Click(mForm, "btnLine_Click");
			Drag(D(-60, -30), D(-20, -30));
			DOLine line = (DOLine)Objects[1];
			Click(mForm, "btnSelect_Click");
			// Only the grabbed end moves; the start stays at (-60, -30).
			Drag(D(-20, -30), D(-20, 0));
			Assert.Equal(new PointF(-60, -30), line.StartPoint);
			Assert.Equal(new PointF(-20, 0), line.EndPoint);

			// A point on the line, away from its ends.
			Drag(D(-40, -15), D(-30, -10));
			// A drag of (10, 5) moves both ends by that amount: (-60, -30) becomes (-50, -25) and
			// (-20, 0) becomes (-10, 5), while the box stays put.
			Assert.Equal(new PointF(-50, -25), line.StartPoint);
			Assert.Equal(new PointF(-10, 5), line.EndPoint);
			Assert.Equal(new RectangleF(-20, -10, 60, 40), box.Frame);
			Click(mForm, "menuUndo_Click");
			// One undo reverts the whole move, bringing the start back to (-60, -30).
			Assert.Equal(new PointF(-60, -30), ((DOLine)Objects[1]).StartPoint);
		}

		[Fact]
		public void TrimmingSetsTheClipAreaTheOutputFollowsAndResetEmptiesIt() {
			Click(mForm, "btnTrimming_Click");
			Drag(D(-50, -25), D(30, 15));
			// The area from (-50, -25) to (30, 15) is 80 by 40, and the composed image takes that
			// size.
			Assert.Equal(new Rectangle(-50, -25, 80, 40), Current.ClipArea);
			Assert.Equal(new Size(80, 40), Current.ComposedImage.Size);
			// The bottom-right handle of the area resizes it; a drag inside moves it.
			Drag(D(30, 15), D(50, 25));
			Assert.Equal(new Rectangle(-50, -25, 100, 50), Current.ClipArea);
			Drag(D(0, 0), D(10, 5));
			// Dragging inside keeps the size at 100 by 50 and shifts the origin by (10, 5).
			Assert.Equal(new Rectangle(-40, -20, 100, 50), Current.ClipArea);
			Assert.Equal(new Size(100, 50), Current.ComposedImage.Size);

			Click(mForm, "menuSaveAreaAll_Click");
			// Resetting to the whole image empties the clip area, and the output goes back to the
			// full 200 by 100.
			Assert.True(Current.ClipArea.IsEmpty);
			Assert.Equal(new Size(200, 100), Current.ComposedImage.Size);
			Click(mForm, "menuUndo_Click");
			// The reset is undoable and restores the last area.
			Assert.Equal(new Rectangle(-40, -20, 100, 50), Current.ClipArea);
		}

		// The edit menu acts on shapes only while the panel has focus, which a never-shown form
		// cannot give: this goes through the context menu of the panel, which always does.
		[Fact]
		public void CopyPasteAddsAnIndependentCopyAndCutThenPasteRestores() {
			Click(mForm, "pdmRectangle_Click");
			Drag(D(-20, -10), D(20, 10));
			DOFigure box = (DOFigure)Objects[0];
			Click(mForm, "cmCopyObject_Click");
			Click(mForm, "cmPasteObject_Click");
			Assert.Equal(2, Objects.Count);
			DOFigure copy = (DOFigure)Objects[1];
			Assert.NotSame(box, copy);
			Assert.Equal(box.Frame, copy.Frame);
			// The pasted copy is selected; an arrow key moves it alone.
			Call(mForm, "pnlObjectEditor_PreviewKeyDown", mPanel, new PreviewKeyDownEventArgs(Keys.Right));
			// The Right key moves the selected copy by one unit, from -20 to -19, while the
			// original stays at -20.
			Assert.Equal(-19f, copy.Frame.X);
			Assert.Equal(-20f, box.Frame.X);

			Click(mForm, "cmCutObject_Click");
			// Cut removes the selected copy and leaves only the box.
			Assert.Equal(new[] { box }, Objects);
			Click(mForm, "cmPasteObject_Click");
			Assert.Equal(2, Objects.Count);
			// Pasting after the cut brings the copy back as it was cut, at -19.
			Assert.Equal(-19f, ((DOFigure)Objects[1]).Frame.X);
		}

		[Fact]
		public void StyleChangesApplyToTheSelectedObjectOnly() {
			Click(mForm, "btnMark_Click");
			Drag(D(0, 0), D(0, 0));
			DOText mark = (DOText)Objects[0];
			// Setting Checked alone, with no click, is expected to restyle the selected mark.
			Get<ToolStripButton>(mForm, "btnBold").Checked = true;
			Assert.True(mark.Font.Bold);

			Click(mForm, "btnLine_Click");
			Drag(D(0, 0), D(10, 10));
			Drag(D(0, 20), D(10, 30));
			Color before = ((DOLine)Objects[1]).ForeColor;
			// The newest line is the selected one, so only it turns red and the earlier line keeps
			// its colour.
			PickColor("btnForeColor_Click", Color.Red);
			Assert.Equal(Color.Red, ((DOLine)Objects[2]).ForeColor);
			Assert.Equal(before, ((DOLine)Objects[1]).ForeColor);

			// A back colour picked while it is transparent (the default) comes out opaque; one
			// picked while it has an alpha keeps that alpha.
			Call(mForm, "SelectObject", mark);
			PickColor("btnBackColor_Click", Color.Yellow);
			Assert.Equal(Color.FromArgb(255, Color.Yellow).ToArgb(), mark.BackColor.ToArgb());
			// Opening the drop-down is expected to load the slider from the current back colour,
			// whose alpha is now 255.
			Click(mForm, "btnBackColor_DropDownOpening");
			TrackBar alpha = Get<ToolStripTrackBar>(mForm, "sliderBackAlpha").NumericUpDown;
			Assert.Equal(255, alpha.Value);
			alpha.Value = 128;
			PickColor("btnBackColor_Click", Color.Blue);
			Assert.Equal(Color.FromArgb(128, Color.Blue).ToArgb(), mark.BackColor.ToArgb());
		}

		// Runs the handler that opens the colour dialog and answers the dialog with inColor.
		void PickColor(string inHandler, Color inColor) {
			ColorDialog dialog = Get<ColorDialog>(mForm, "colorDialog1");
			// ShowDialog blocks the handler, so a timer on the same message loop answers: it finds
			// the modal form, sets the colour and closes the dialog with OK.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate {
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) {
					// Stopped on the first dialog found, so later ticks answer nothing more.
					timer.Stop();
					dialog.Color = inColor;
					open.DialogResult = DialogResult.OK;
				}
			};
			timer.Start();
			Click(mForm, inHandler);
			// The handler has returned by now, so the dialog is closed and the timer is disposed.
			timer.Dispose();
		}

		[Fact]
		public void TextPlacedWithAClickGrowsToHoldEveryLineTyped() {
			RichTextBox editor = DetachTextEditor();
			// A mark leaves the editor 4 by 1.2 font heights, the size a later click keeps.
			Click(mForm, "btnMark_Click");
			Drag(D(60, 30), D(60, 30));
			Click(mForm, "btnText_Click");
			// A click rather than a drag leaves the frame to the editor's kept size; the check
			// below expects the frame to grow until it holds both typed lines.
			Drag(D(-90, -40), D(-90, -40));
			editor.Text = "Menu text\na second line that is longer than the first";
			Click(mForm, "btnSelect_Click");
			AssertFrameHoldsItsText((DOText)Objects.Last());
			editor.Dispose();
		}

		static void AssertFrameHoldsItsText(DOText text) {
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap)) {
				// The text is measured with its own font on a 1 by 1 bitmap's Graphics; the frame
				// must be at least that wide and that tall, and a failure message shows both
				// sizes.
				SizeF size = g.MeasureString(text.Text, text.Font);
				Assert.True(text.Frame.Width >= size.Width && text.Frame.Height >= size.Height, text.Frame.Size + " holds " + size);
			}
		}

		[Fact]
		public void RubberBandSelectsWhatIsInsideDoubleClickEditsAndShapeMenuSwitchesFigures() {
			Click(mForm, "pdmRectangle_Click");
			Drag(D(-80, -40), D(-60, -20));
			Drag(D(-50, -40), D(-30, -20));
			Drag(D(50, 20), D(70, 40));
			Click(mForm, "btnSelect_Click");
			// The band from (-90, -45) to (-20, -10) covers the first two boxes (-80..-60 and
			// -50..-30 across, -40..-20 down) but not the third, which starts at (50, 20).
			Drag(D(-90, -45), D(-20, -10));
			List<DrawObject> selected = Get<List<DrawObject>>(mForm, "mSelected");
			Assert.Equal(Objects.Take(2), selected);
			ContextMenuStrip menu = Get<ContextMenuStrip>(mForm, "contextMenuForEdit");
			Call(mForm, "contextMenuForEdit_Opening", menu, new System.ComponentModel.CancelEventArgs());
			// With two boxes selected the menu offers Ellipse; once a mark is selected it does
			// not.
			Assert.True(Get<ToolStripMenuItem>(mForm, "cmEllipse").Available);
			Click(mForm, "cmEllipse_Click");
			// Only the two selected boxes switch to Ellipse; the third stays a Box.
			Assert.Equal("Ellipse Ellipse Box", string.Join(" ", Objects.Select(o => ((DOFigure)o).Shape)));

			Click(mForm, "btnMark_Click");
			Drag(D(0, 0), D(0, 0));
			Click(mForm, "btnSelect_Click");
			Call(mForm, "contextMenuForEdit_Opening", menu, new System.ComponentModel.CancelEventArgs());
			Assert.False(Get<ToolStripMenuItem>(mForm, "cmEllipse").Available);

			RichTextBox editor = DetachTextEditor();
			// The double click comes between the press and the release on the mark at (2, 2), as a
			// real one would, and opens the mark in the text editor.
			Mouse("MouseDown", D(2, 2));
			Call(mForm, "pnlObjectEditor_DoubleClick", mPanel, EventArgs.Empty);
			Mouse("MouseUp", D(2, 2));
			Assert.True(editor.Visible);
			Assert.Equal("①", editor.Text);
			editor.Text = "① a note longer than its mark";
			// A press elsewhere on the panel ends the edit and writes the new text into the mark,
			// whose frame must then grow to hold it.
			Mouse("MouseDown", D(-95, 45));
			Assert.Equal("① a note longer than its mark", ((DOText)Objects.Last()).Text);
			AssertFrameHoldsItsText((DOText)Objects.Last());
			// No object was added: the list still holds three boxes and the mark.
			Assert.Equal(4, Objects.Count);
			editor.Dispose();
		}

		[Fact]
		public void ChoosingAnotherCaptureWritesTheShapesIntoTheFirstOnesInfo() {
			Click(mForm, "btnArrow_Click");
			Drag(D(-50, -20), D(30, 10));
			// Choosing B is expected to write A's shapes into A's info and load B's shapes, of
			// which there are none.
			Choose("B");
			Assert.Empty(Objects);
			// The list's thumbnail of the first capture is dropped, to be made again with the arrow.
			Assert.False(Get<ImageList>(mForm, "imageListSmall").Images.ContainsKey("a"));
			// A fresh CaptureItem on A's folder reads what reached the disk, not the form's copy.
			string shapes = new CaptureItem { Folder = Path.Combine(mRoot, "a") }.Shapes.InnerXml;
			DOArrow saved = Assert.IsType<DOArrow>(Assert.Single(DrawObjectUtils.LoadObjectsFromString(shapes)));
			Assert.Equal(new PointF(30, 10), saved.EndPoint);
			Choose("A");
			// Coming back to A loads the arrow again from its info.
			Assert.IsType<DOArrow>(Assert.Single(Objects));
		}
	}
}
