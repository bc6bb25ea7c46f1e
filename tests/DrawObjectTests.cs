/*
 * Checks the drawing shapes through DrawObjectUtils and their own hit tests. A list of each kind
 * must survive a save to a string and a load with its geometry, colours and font. Each kind's
 * Contains must take points on the shape and reject points beyond it. The bounds of a list must be
 * the union of the frames, or empty for no shapes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests {
	public class DrawObjectTests {
		[Fact]
		public void ShapesSurviveSaveAndLoad() {
			var objs = new List<DrawObject> {
				new DOText { Frame = new RectangleF(1, 2, 30, 40), Text = "メモ", Font = new Font(FontFamily.GenericSerif, 12f, FontStyle.Bold, GraphicsUnit.Pixel), ForeColor = Color.Red, BackColor = Color.FromArgb(128, 0, 0, 255) },
				new DOFigure { Frame = new RectangleF(-5, -6, 7, 8), Shape = DOFigure.FigureShape.Ellipse, LineWidth = 3, ForeColor = Color.Green },
				new DOMask { Frame = new RectangleF(10, 10, 20, 20) },
				new DOLine { StartPoint = new PointF(1, 1), EndPoint = new PointF(9, 5), LineWidth = 2, ForeColor = Color.Blue },
				new DOArrow { StartPoint = new PointF(9, 9), EndPoint = new PointF(0, 0), LineWidth = 4 },
			};
			// The saved string is expected to be a single XML element holding one child per shape;
			// wrapping it in a root element checks that it parses that way.
			string s = DrawObjectUtils.SaveObjectsToString(objs);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<shapes/>");
			doc.DocumentElement.InnerXml = s;
			Assert.Equal(1, doc.DocumentElement.ChildNodes.Count);
			Assert.Equal(5, doc.DocumentElement.FirstChild.ChildNodes.Count);

			DrawObject[] loaded = DrawObjectUtils.LoadObjectsFromString(s);
			// Each load builds new objects rather than handing back the same instances.
			Assert.NotSame(loaded[0], DrawObjectUtils.LoadObjectsFromString(s)[0]);
			DOText text = Assert.IsType<DOText>(loaded[0]);
			Assert.Equal("メモ", text.Text);
			Assert.Equal(new RectangleF(1, 2, 30, 40), text.Frame);
			Assert.True(text.Font.Bold);
			Assert.Equal(12f, text.Font.Size);
			Assert.Equal(Color.Red.ToArgb(), text.ForeColor.ToArgb());
			// Colours are compared through ToArgb because Color equality also weighs whether a
			// colour is named, which a loaded colour need not keep; the back colour's alpha of 128
			// must survive too.
			Assert.Equal(128, text.BackColor.A);
			DOFigure fig = Assert.IsType<DOFigure>(loaded[1]);
			Assert.Equal(DOFigure.FigureShape.Ellipse, fig.Shape);
			Assert.Equal(3f, fig.LineWidth);
			Assert.Equal(Color.Green.ToArgb(), fig.ForeColor.ToArgb());
			Assert.IsType<DOMask>(loaded[2]);
			DOLine line = Assert.IsType<DOLine>(loaded[3]);
			Assert.Equal(new PointF(9, 5), line.EndPoint);
			Assert.Equal(Color.Blue.ToArgb(), line.ForeColor.ToArgb());
			DOArrow arrow = Assert.IsType<DOArrow>(loaded[4]);
			Assert.Equal(new PointF(9, 9), arrow.StartPoint);
			Assert.Equal(4f, arrow.LineWidth);
		}

		[Fact]
		public void ContainsHitsInsideAndMissesOutside() {
			DrawObject[] rects = { new DOText(), new DOFigure(), new DOMask() };
			// The three rectangle kinds share RectStyleDrawObject, so one 10 by 10 frame test
			// covers all of them.
			foreach (RectStyleDrawObject obj in rects) {
				obj.Frame = new RectangleF(0, 0, 10, 10);
				Assert.True(obj.Contains(new PointF(5, 5)));
				Assert.False(obj.Contains(new PointF(15, 5)));
			}
			foreach (DOLine line in new DOLine[] { new DOLine(), new DOArrow() }) {
				line.StartPoint = new PointF(0, 0);
				line.EndPoint = new PointF(100, 0);
				// A point 2 units off the line counts as on it, 20 units off does not, and neither
				// does a point on the line's extension 20 past its end.
				Assert.True(line.Contains(new PointF(50, 2)));
				Assert.False(line.Contains(new PointF(50, 20)));
				Assert.False(line.Contains(new PointF(120, 0)));
			}
		}

		[Fact]
		public void MinimumBoundsIsTheUnionOrEmpty() {
			Assert.Equal(RectangleF.Empty, DrawObjectUtils.GetMinimumBounds(new List<DrawObject>()));
			var objs = new List<DrawObject> { new DOMask { Frame = new RectangleF(0, 0, 10, 10) }, new DOFigure { Frame = new RectangleF(-20, 5, 10, 20) } };
			// Union traced: left -20 from the figure, top 0 from the mask, right max(10, -20 + 10)
			// = 10, bottom max(10, 5 + 20) = 25.
			Assert.Equal(RectangleF.FromLTRB(-20, 0, 10, 25), DrawObjectUtils.GetMinimumBounds(objs));
		}
	}
}
