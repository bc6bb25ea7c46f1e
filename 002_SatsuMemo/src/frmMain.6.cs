/*
 * Keeps the editor's style toolbar and the shapes drawn on the current capture in step, and turns
 * mouse, key and menu input into changes to those shapes. The font, colors and line width live in
 * the toolbar controls themselves. Changing them updates the selected objects that can use them;
 * with no such object selected, the value becomes the default for new ones. Each mouse gesture
 * gets its own MouseHandlerSet, whose OnDown/OnMove/OnUp delegates keep their own start state.
 * Rubber bands work in panel coordinates and convert once on release, while drags convert to
 * logical deltas on each move. Edits push an undo point before changing anything, and open text
 * input is committed before tool changes, presses, undo and redo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SatsuMemoLib;

namespace SatsuMemo
{
    /// <summary>
    /// 図形の編集とスタイルのツールバー。
    /// </summary>
    public partial class frmMain
    {
        /// <summary>
        /// 今のドラッグの意味。スクロールとトリミングのボタンで決まる。
        /// </summary>
        private DragMode CurrentDragMode
        {
            get
            {
                // The pressed draw-tool button decides the mode; any other tool, or none, gives
                // Normal.
                if (mDownDrawButton == btnDragScroll)
                {
                    return DragMode.Scroll;
                }
                if (mDownDrawButton == btnTrimming)
                {
                    return DragMode.Trimming;
                }
                return DragMode.Normal;
            }
        }

        /// <summary>
        /// ツールバーのフォント。読むたびに新しい Font を返す(単位は画素)。
        /// </summary>
        private Font CurrentFont
        {
            get
            {
                float size;
                // A size that is not a number, or is zero or negative, falls back to the default;
                // e.g. "abc" or "0" gives mDefaultFont.Size.
                if (!float.TryParse(cmbFontSize.Text, out size) || size <= 0)
                {
                    size = mDefaultFont.Size;
                }
                // An empty name box falls back to the default font family.
                string name = cmbFontName.Text.Length > 0 ? cmbFontName.Text : mDefaultFont.Name;
                FontStyle style = (btnBold.Checked ? FontStyle.Bold : FontStyle.Regular) | (btnItalic.Checked ? FontStyle.Italic : FontStyle.Regular) | (btnUnderline.Checked ? FontStyle.Underline : FontStyle.Regular);
                // A new Font is built on each read, so each caller gets its own instance; the size
                // is taken as pixels whatever unit the source font used.
                return new Font(name, size, style, GraphicsUnit.Pixel);
            }
            set
            {
                // Only the name, the size number and the three style flags are copied; strikeout
                // and the unit of value are not kept on the toolbar.
                cmbFontName.Text = value.Name;
                cmbFontSize.Text = value.Size.ToString();
                btnBold.Checked = value.Bold;
                btnItalic.Checked = value.Italic;
                btnUnderline.Checked = value.Underline;
            }
        }

        // 文字色・線色はボタンの「■」の色で見せる
        private Color CurrentFrontColor
        {
            // The color lives in the button's ForeColor, so the swatch the user sees and the
            // stored value are one and the same.
            get { return btnForeColor.ForeColor; }
            set { btnForeColor.ForeColor = value; }
        }

        // 文字の背景色(透明度つき)
        private Color CurrentBackColor
        {
            // Kept the same way, including alpha; the alpha slider reads and writes through this
            // property.
            get { return btnBackColor.ForeColor; }
            set { btnBackColor.ForeColor = value; }
        }

        private float CurrentLineWidth
        {
            // The combo box hosts a NumericUpDown; the setter needs a value within that control's
            // Minimum and Maximum, which NumericUpDown enforces.
            get { return (float)((NumericUpDown)cmbLineWidth.Control).Value; }
            set { ((NumericUpDown)cmbLineWidth.Control).Value = (decimal)value; }
        }

        /// <summary>
        /// 新しい図形に使う既定のスタイルをツールバーに出す。
        /// </summary>
        private void DefaultPropertiesToToolbar()
        {
            // Runs inside DoInternalChange because these toolbar changes are for display only; the
            // change handlers below skip their work while mInternalChanging is set.
            DoInternalChange(delegate
            {
                CurrentFont = mDefaultFont;
                CurrentFrontColor = mDefaultForeColor;
                CurrentBackColor = mDefaultBackColor;
                CurrentLineWidth = mDefaultLineWidth;
            });
        }

        /// <summary>
        /// 最後に選んだ図形のスタイルをツールバーに出す。
        /// </summary>
        private void SelectPropertiesToToolbar()
        {
            // Takes the last selected object, so mSelected must not be empty when this is called.
            DrawObject obj = mSelected[mSelected.Count - 1];
            DoInternalChange(delegate
            {
                // Text sets the font and both colors, figures and lines set fore color and width,
                // and any other kind leaves the toolbar unchanged.
                if (obj is DOText)
                {
                    DOText text = (DOText)obj;
                    CurrentFont = text.Font;
                    CurrentFrontColor = text.ForeColor;
                    CurrentBackColor = text.BackColor;
                }
                else if (obj is DOFigure)
                {
                    CurrentFrontColor = ((DOFigure)obj).ForeColor;
                    CurrentLineWidth = ((DOFigure)obj).LineWidth;
                }
                else if (obj is DOLine)
                {
                    CurrentFrontColor = ((DOLine)obj).ForeColor;
                    CurrentLineWidth = ((DOLine)obj).LineWidth;
                }
            });
        }

        #region スタイルのツールバー

        /// <summary>
        /// 選んだ図形のうち inTarget に当てはまるものを inApply で変える(元に戻せる)。ツールバーを
        /// 図形に合わせている間は何も変えない。当てはまる図形が無ければ false。
        /// </summary>
        private bool ApplyToSelection(Predicate<DrawObject> inTarget, Action<DrawObject> inApply)
        {
            // Only matching objects count; with none, no undo point is pushed, and false tells the
            // caller to store the value as a default instead.
            List<DrawObject> targets = mSelected.FindAll(inTarget);
            if (targets.Count == 0)
            {
                return false;
            }
            // The undo point is taken before any change, so undo returns to the state from before
            // this whole apply.
            PushToUndoListAndClearRedoList();
            targets.ForEach(inApply);
            pnlObjectEditor.Invalidate();
            return true;
        }

        /// <summary>
        /// フォントは選んだ文字に、文字を選んでいなければ既定に。入力中の文字にも反映する。
        /// </summary>
        private void ApplyFontFromToolbar()
        {
            // Skips changes made while the toolbar is being filled from an object or from
            // defaults; otherwise those would be written back with a needless undo point.
            if (mInternalChanging)
            {
                return;
            }
            // The font is read once and the same instance is assigned to each text target, so the
            // selected texts share it.
            Font font = CurrentFont;
            if (!ApplyToSelection(obj => obj is DOText, obj => ((DOText)obj).Font = font))
            {
                mDefaultFont = font;
            }
            if (textEditor.Visible)
            {
                // The editor shows text at screen scale, so the size is multiplied by Zoom; e.g.
                // 12 at Zoom 2 gives 24.
                textEditor.Font = new Font(font.FontFamily, font.Size * Zoom, font.Style, font.Unit);
            }
        }

        /// <summary>
        /// Any font control change rebuilds the complete font from all toolbar fields rather than
        /// changing one property.
        /// </summary>
        private void cmbFontName_TextChanged(object sender, EventArgs e)
        {
            ApplyFontFromToolbar();
        }

        private void cmbFontSize_TextChanged(object sender, EventArgs e)
        {
            ApplyFontFromToolbar();
        }

        private void toolStripButton1_CheckStateChanged(object sender, EventArgs e)
        {
            ApplyFontFromToolbar();
        }

        private void toolStripButton2_CheckStateChanged(object sender, EventArgs e)
        {
            ApplyFontFromToolbar();
        }

        private void btnUnderline_CheckStateChanged(object sender, EventArgs e)
        {
            ApplyFontFromToolbar();
        }

        /// <summary>
        /// 文字色・線色を選んだ図形(マスク以外)に、選んでいなければ既定に。
        /// </summary>
        private void btnForeColor_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current color; cancelling changes nothing.
            colorDialog1.Color = CurrentFrontColor;
            if (colorDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The toolbar swatch takes the new color before it is applied.
            Color color = CurrentFrontColor = colorDialog1.Color;
            // Targets are all selected objects except masks; the delegate handles text and figures
            // and treats every other target as a DOLine.
            bool applied = ApplyToSelection(obj => !(obj is DOMask), delegate(DrawObject obj)
            {
                if (obj is DOText)
                {
                    ((DOText)obj).ForeColor = color;
                }
                else if (obj is DOFigure)
                {
                    ((DOFigure)obj).ForeColor = color;
                }
                else
                {
                    ((DOLine)obj).ForeColor = color;
                }
            });
            if (!applied)
            {
                mDefaultForeColor = color;
            }
            // The text editor's color is set regardless of its visibility and of whether anything
            // was applied.
            textEditor.ForeColor = color;
        }

        /// <summary>
        /// 文字の背景色を選んだ文字に、選んでいなければ既定に。
        /// </summary>
        private void ApplyBackColor(Color inColor)
        {
            // The swatch is updated first, so CurrentBackColor already holds the new alpha for
            // later slider moves.
            CurrentBackColor = inColor;
            if (!ApplyToSelection(obj => obj is DOText, obj => ((DOText)obj).BackColor = inColor))
            {
                mDefaultBackColor = inColor;
            }
        }

        /// <summary>
        /// 色は色ダイアログで、透明度はスライダーの値。透明のときに選んだ色は不透明にする。
        /// </summary>
        private void btnBackColor_Click(object sender, EventArgs e)
        {
            // The dialog is given the color at full alpha; the alpha is decided separately below.
            colorDialog1.Color = Color.FromArgb(255, CurrentBackColor);
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // If the current alpha is 0 the new color gets 255, so a freshly picked color is
                // visible; otherwise the slider's value is used, which
                // btnBackColor_DropDownOpening set to the current alpha.
                int alpha = CurrentBackColor.A == 0 ? 255 : sliderBackAlpha.NumericUpDown.Value;
                ApplyBackColor(Color.FromArgb(alpha, colorDialog1.Color));
            }
        }

        private void btnBackColor_DropDownOpening(object sender, EventArgs e)
        {
            // Syncs the slider to the current alpha inside DoInternalChange so that
            // sliderBackAlphaChanged, which checks mInternalChanging, does not apply it back.
            DoInternalChange(delegate { sliderBackAlpha.NumericUpDown.Value = CurrentBackColor.A; });
        }

        private void sliderBackAlphaChanged(object sender, EventArgs e)
        {
            if (!mInternalChanging)
            {
                // Keeps the RGB of the current back color and replaces only its alpha.
                ApplyBackColor(Color.FromArgb(sliderBackAlpha.NumericUpDown.Value, CurrentBackColor));
            }
        }

        /// <summary>
        /// 線の太さを選んだ直線・矢印・囲みに、選んでいなければ既定に。
        /// </summary>
        private void toolStripComboBox1_TextChanged(object sender, EventArgs e)
        {
            if (mInternalChanging)
            {
                return;
            }
            // The width comes from the NumericUpDown value, not from the combo text.
            float width = CurrentLineWidth;
            // Lines (and any class deriving from DOLine) and figures take the width; text and
            // other kinds are left out.
            bool applied = ApplyToSelection(obj => obj is DOLine || obj is DOFigure, delegate(DrawObject obj)
            {
                if (obj is DOLine)
                {
                    ((DOLine)obj).LineWidth = width;
                }
                else
                {
                    ((DOFigure)obj).LineWidth = width;
                }
            });
            if (!applied)
            {
                mDefaultLineWidth = width;
            }
        }

        #endregion

        /// <summary>
        /// 入力中の文字を図形に書き戻してエディタを閉じる。既存の文字を直していたときはその図形の
        /// 文字と枠をエディタに合わせ、新しい文字なら図形を足す(どちらも元に戻せる)。
        /// </summary>
        private void EndTextInput()
        {
            // Returns at once when no input is open, so callers can call this freely.
            if (!textEditor.Visible)
            {
                return;
            }
            // Hidden and untagged before the write-back, so a second call finds nothing to commit.
            textEditor.Visible = false;
            DOText editing = textEditor.Tag as DOText;
            textEditor.Tag = null;
            if (editing != null)
            {
                // Unchanged text adds no undo point and keeps the frame as it was.
                if (editing.Text != textEditor.Text)
                {
                    PushToUndoListAndClearRedoList();
                    editing.Text = textEditor.Text;
                    using (Matrix mtx = GetCurrentPaintMatrix())
                    {
                        if (mtx != null)
                        {
                            // The frame follows the editor's screen bounds converted back to
                            // logical coordinates; without a capture matrix only the text changes.
                            editing.Frame = Common.ToLogicalRect(mtx, textEditor.Bounds);
                            ObjSelectionChanged();
                        }
                    }
                }
            }
            else if (textEditor.Text.Length > 0)
            {
                // New input is added only when it holds text; an empty editor is just closed.
                using (Matrix mtx = GetCurrentPaintMatrix())
                {
                    if (mtx != null)
                    {
                        AddTextObject(mtx, textEditor);
                    }
                }
            }
            pnlObjectEditor.Invalidate();
        }

        #region マウスの処理

        // ドラッグ中の輪ゴム(新しい図形・範囲選択・保存範囲)。デバイス座標
        private bool mRubberBand;
        /// <summary>
        /// Draws the band as a line between the two points instead of a rectangle.
        /// </summary>
        private bool mRubberBandIsLine;
        /// <summary>
        /// Both ends are in panel coordinates; mDragEnd follows the mouse while it moves.
        /// </summary>
        private Point mDragStart;
        private Point mDragEnd;

        // 最後にマウスを押した場所。ダブルクリックした文字を探すのに使う
        private Point mMouseDownPoint;

        /// <summary>
        /// 今のキャプチャの画像を画面に写す行列。キャプチャが無ければ null。
        /// </summary>
        private Matrix GetCurrentPaintMatrix()
        {
            // Null when there is no capture item or it has no image; callers check for null and
            // dispose the matrix.
            CaptureItem item = GetCurrentCaptureItem();
            if (item == null || item.Image == null)
            {
                return null;
            }
            return GetImageToPaintMatrix(item.Image.Size);
        }

        /// <summary>
        /// 押した所から離した所まで輪ゴムを描き、離したら inDone に両端を渡す。inNeedDrag なら
        /// 動かさずに離したときは何もしない。
        /// </summary>
        private MouseHandlerSet GetRubberBandMHS(bool inLine, bool inNeedDrag, Action<Matrix, Point, Point> inDone)
        {
            MouseHandlerSet mhs = new MouseHandlerSet();
            mhs.OnDown = delegate(Matrix mtx, MouseEventArgs e)
            {
                // Both ends start at the press point, so a band painted before any move has no
                // size.
                mDragStart = mDragEnd = e.Location;
                mRubberBandIsLine = inLine;
                mRubberBand = true;
            };
            mhs.OnMove = delegate(Matrix mtx, MouseEventArgs e)
            {
                mDragEnd = e.Location;
                pnlObjectEditor.Invalidate();
            };
            mhs.OnUp = delegate(Matrix mtx, MouseEventArgs e)
            {
                mRubberBand = false;
                pnlObjectEditor.Invalidate();
                // Figure, line, arrow, mask and first-trim bands need a drag, while text and
                // selection bands also fire on a plain click.
                if (!inNeedDrag || mDragStart != e.Location)
                {
                    // The release point, not mDragEnd, is passed as the second end.
                    inDone(mtx, mDragStart, e.Location);
                }
            };
            return mhs;
        }

        /// <summary>
        /// 押した所からの移動量(論理座標)を動くたびに inApply に渡す。最初に動いたときに元に戻す
        /// 点を積み、動かすたびにつまみを作り直す。
        /// </summary>
        private MouseHandlerSet GetDragMHS(Action<float, float> inApply)
        {
            MouseHandlerSet mhs = new MouseHandlerSet();
            // start and moved are captured per handler set, so each gesture starts fresh.
            Point start = Point.Empty;
            bool moved = false;
            mhs.OnDown = delegate(Matrix mtx, MouseEventArgs e) { start = e.Location; };
            mhs.OnMove = delegate(Matrix mtx, MouseEventArgs e)
            {
                if (!moved)
                {
                    // A move event at the press point changes nothing and pushes no undo point, so
                    // a plain click leaves the history alone.
                    if (e.Location == start)
                    {
                        return;
                    }
                    // One undo point for the whole drag is pushed just before the first real
                    // change.
                    PushToUndoListAndClearRedoList();
                    moved = true;
                }
                // Deltas are totals from the press point, not steps since the last move; e.g.
                // moves to +3 and then +7 pass 3 and then 7, so inApply must add them to a base
                // captured at the start.
                PointF p0 = Common.ToLogicalPoint(mtx, start);
                PointF p1 = Common.ToLogicalPoint(mtx, e.Location);
                inApply(p1.X - p0.X, p1.Y - p0.Y);
                ObjSelectionChanged();
            };
            return mhs;
        }

        /// <summary>
        /// つまみの種類に応じて矩形の辺を動かす。保存範囲のつまみ(SATopLeft など)も名前に同じ辺の
        /// 名前を持つので同じように扱える。
        /// </summary>
        private static RectangleF ResizeRect(RectangleF inRect, ObjectHandle.Kind inKind, float dx, float dy)
        {
            // Edges are picked by substrings of the enum name. E.g. TopLeft with dx 5 and dy -3
            // moves the left edge by +5 and the top edge by -3, leaving right and bottom as they
            // were. A kind whose name holds none of the four words leaves the rectangle unchanged.
            string name = inKind.ToString();
            float left = inRect.Left + (name.Contains("Left") ? dx : 0);
            float right = inRect.Right + (name.Contains("Right") ? dx : 0);
            float top = inRect.Top + (name.Contains("Top") ? dy : 0);
            float bottom = inRect.Bottom + (name.Contains("Bottom") ? dy : 0);
            return Common.RectFromPoint(new PointF(left, top), new PointF(right, bottom));
        }

        /// <summary>
        /// 保存範囲を変える(画素単位に丸める)。幅か高さが無くなる範囲にはしない。
        /// </summary>
        private void SetClipArea(RectangleF inArea, bool inPushUndo)
        {
            CaptureItem item = GetCurrentCaptureItem();
            // X, Y, Width and Height are each rounded; e.g. a height of 0.4 rounds to 0 and the
            // change is dropped. An area equal to the current one is also dropped, with no undo
            // point.
            Rectangle area = Rectangle.Round(inArea);
            if (area.Width <= 0 || area.Height <= 0 || area == item.ClipArea)
            {
                return;
            }
            // Drag callers pass false because GetDragMHS has already pushed the undo point.
            if (inPushUndo)
            {
                PushToUndoListAndClearRedoList();
            }
            item.ClipArea = area;
            mClipAreaChanged = true;
            ObjSelectionChanged();
        }

        /// <summary>
        /// 押した所を掴んで画像を動かす。動かした画素数をスクロールバーの目盛りに直す。
        /// </summary>
        private MouseHandlerSet GetScrollCanvasMHS()
        {
            MouseHandlerSet mhs = new MouseHandlerSet();
            Point start = Point.Empty;
            int startH = 0;
            int startV = 0;
            mhs.OnDown = delegate(Matrix mtx, MouseEventArgs e)
            {
                // Scroll values are captured at the press, so each move is applied against them
                // instead of accumulating.
                start = e.Location;
                startH = hScrollBar1.Value;
                startV = vScrollBar1.Value;
            };
            mhs.OnMove = delegate(Matrix mtx, MouseEventArgs e)
            {
                Size size = GetCurrentCaptureItem().Image.Size;
                // Horizontal drag moves the horizontal bar and vertical drag the vertical bar;
                // each span is the panel size plus the zoomed image size, less 32.
                ScrollByPixels(hScrollBar1, startH, e.X - start.X, pnlObjectEditor.Width + size.Width * Zoom - 32f);
                ScrollByPixels(vScrollBar1, startV, e.Y - start.Y, pnlObjectEditor.Height + size.Height * Zoom - 32f);
            };
            return mhs;
        }

        // 一目盛りの画素数は GetImageToPaintMatrix と同じ(inSpan を使える範囲で割る)
        private static void ScrollByPixels(ScrollBar inBar, int inStartValue, int inPixels, float inSpan)
        {
            // Example: a span of 1000 with Maximum 110, Minimum 0 and LargeChange 10 gives 10
            // pixels per step, so dragging 30 pixels right lowers the value by 3.
            float pixelsPerStep = inSpan / (inBar.Maximum - inBar.Minimum - inBar.LargeChange);
            int value = inStartValue - (int)Math.Round(inPixels / pixelsPerStep);
            // Clamped to Minimum..Maximum because ScrollBar.Value rejects values outside that
            // range.
            inBar.Value = Math.Max(inBar.Minimum, Math.Min(inBar.Maximum, value));
        }

        /// <summary>
        /// トリミング: 保存範囲がまだ無ければドラッグした範囲を保存範囲にし、あれば範囲の中を
        /// 掴んで動かす。
        /// </summary>
        private MouseHandlerSet GetMoveSaveAreaMHS()
        {
            // The area is read once when the handler is made and serves as the base for the total
            // drag delta.
            RectangleF area = GetCurrentCaptureItem().ClipArea;
            // With no clip area yet, the gesture draws a new one as a rubber band, and SetClipArea
            // pushes its own undo point.
            if (area.IsEmpty)
            {
                return GetRubberBandMHS(false, true, delegate(Matrix mtx, Point p1, Point p2)
                {
                    SetClipArea(Common.ToLogicalRect(mtx, Common.RectFromPoint(p1, p2)), true);
                });
            }
            return GetDragMHS(delegate(float dx, float dy)
            {
                RectangleF moved = area;
                moved.Offset(dx, dy);
                SetClipArea(moved, false);
            });
        }

        private MouseHandlerSet GetSaveAreaResizeMHS(ObjectHandle.Kind inKind)
        {
            // Resizes the area GetClipArea returns at press time by the total drag delta; the undo
            // point comes from GetDragMHS.
            RectangleF area = GetClipArea(GetCurrentCaptureItem());
            return GetDragMHS(delegate(float dx, float dy) { SetClipArea(ResizeRect(area, inKind, dx, dy), false); });
        }

        private MouseHandlerSet GetCreateFigureMHS()
        {
            // The Add…Object callbacks receive the panel matrix and the two panel points of the
            // band.
            return GetRubberBandMHS(false, true, AddFigureObject);
        }

        // 文字と記号はクリックだけでも始める
        private MouseHandlerSet GetCreateTextMHS()
        {
            return GetRubberBandMHS(false, false, StartTextInput);
        }

        private MouseHandlerSet GetCreateLineMHS()
        {
            return GetRubberBandMHS(true, true, AddLineObject);
        }

        private MouseHandlerSet GetCreateArrowMHS()
        {
            return GetRubberBandMHS(true, true, AddArrowObject);
        }

        private MouseHandlerSet GetCreateMaskMHS()
        {
            return GetRubberBandMHS(false, true, AddMaskObject);
        }

        private MouseHandlerSet GetMoveObjectMHS()
        {
            // doneX and doneY hold the delta already applied, so each move offsets by only the new
            // part; e.g. totals 3 and then 7 offset by 3 and then 4.
            float doneX = 0;
            float doneY = 0;
            return GetDragMHS(delegate(float dx, float dy)
            {
                mSelected.ForEach(obj => obj.Offset(dx - doneX, dy - doneY));
                doneX = dx;
                doneY = dy;
            });
        }

        /// <summary>
        /// 範囲選択: 輪ゴムの中にすっかり入る図形を選ぶ。トリミング中なら輪ゴムが新しい保存範囲。
        /// </summary>
        private MouseHandlerSet GetSelectMHS()
        {
            return GetRubberBandMHS(false, false, delegate(Matrix mtx, Point p1, Point p2)
            {
                // The band is converted to logical coordinates once; in trimming mode it becomes
                // the clip area with an undo point, otherwise it selects the objects whose bounds
                // lie wholly inside it.
                RectangleF area = Common.ToLogicalRect(mtx, Common.RectFromPoint(p1, p2));
                if (CurrentDragMode == DragMode.Trimming)
                {
                    SetClipArea(area, true);
                }
                else
                {
                    SelectObjects(mObjects.FindAll(obj => area.Contains(obj.Bounds)));
                }
            });
        }

        private MouseHandlerSet GetResizeMHS(ObjectHandle.Kind inKind)
        {
            // Uses the first selected object, which must be a RectStyleDrawObject; its frame at
            // press is the base for the total delta.
            RectStyleDrawObject obj = (RectStyleDrawObject)mSelected[0];
            RectangleF frame = obj.Frame;
            return GetDragMHS(delegate(float dx, float dy) { obj.Frame = ResizeRect(frame, inKind, dx, dy); });
        }

        // 矢印の端点は直線と同じに動かす(矢じりは終点に付いていく)
        private MouseHandlerSet GetArrowReposMHS(ObjectHandle.Kind inKind)
        {
            return GetLineReposMHS(inKind);
        }

        /// <summary>
        /// つまみの端(Point1 は始点、Point2 は終点)だけを動かす。
        /// </summary>
        private MouseHandlerSet GetLineReposMHS(ObjectHandle.Kind inKind)
        {
            // The first selected object must be a DOLine; both end points are captured at press,
            // and the total delta is added to the captured point.
            DOLine line = (DOLine)mSelected[0];
            PointF start = line.StartPoint;
            PointF end = line.EndPoint;
            return GetDragMHS(delegate(float dx, float dy)
            {
                // Any kind other than Point1 moves the end point.
                if (inKind == ObjectHandle.Kind.Point1)
                {
                    line.StartPoint = new PointF(start.X + dx, start.Y + dy);
                }
                else
                {
                    line.EndPoint = new PointF(end.X + dx, end.Y + dy);
                }
            });
        }

        /// <summary>
        /// 左ボタンはツールに応じたドラッグを始める。他のボタンは下の図形を選ぶだけ(右ボタンなら
        /// メニューが開く)。入力中の文字はここで確定する。
        /// </summary>
        private void pnlObjectEditor_MouseDown(object sender, MouseEventArgs e)
        {
            // Focus goes to the panel so arrow keys reach pnlObjectEditor_PreviewKeyDown.
            pnlObjectEditor.Focus();
            EndTextInput();
            // Stored for the DoubleClick handler, whose EventArgs carries no location.
            mMouseDownPoint = e.Location;
            using (Matrix mtx = GetCurrentPaintMatrix())
            {
                if (mtx == null)
                {
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    DoMouseDown(mtx, e);
                }
                else
                {
                    SelectObjectFromPoint(mtx, e.Location);
                }
            }
        }

        private void pnlObjectEditor_MouseMove(object sender, MouseEventArgs e)
        {
            using (Matrix mtx = GetCurrentPaintMatrix())
            {
                if (mtx != null)
                {
                    DoMouseMove(mtx, e);
                }
            }
        }

        private void pnlObjectEditor_MouseUp(object sender, MouseEventArgs e)
        {
            using (Matrix mtx = GetCurrentPaintMatrix())
            {
                if (mtx != null)
                {
                    DoMouseUp(mtx, e);
                }
            }
        }

        /// <summary>
        /// ダブルクリックした文字をエディタで直す(Tag にその図形)。直した文字は EndTextInput が
        /// 書き戻す。
        /// </summary>
        private void pnlObjectEditor_DoubleClick(object sender, EventArgs e)
        {
            using (Matrix mtx = GetCurrentPaintMatrix())
            {
                if (mtx == null)
                {
                    return;
                }
                PointF point = Common.ToLogicalPoint(mtx, mMouseDownPoint);
                // FindLast takes the last matching text in mObjects; null when no text contains
                // the point.
                DOText text = (DOText)mObjects.FindLast(obj => obj is DOText && obj.Contains(point));
                if (text == null)
                {
                    return;
                }
                // ダブルクリックの後の MouseUp でツールのドラッグ(新しい文字など)を終えないようにする
                mMouseHandlerSet = null;
                mRubberBand = false;
                // Commits any other open input before the editor is reused for this text.
                EndTextInput();
                // The frame's two corners are mapped to panel coordinates and rebuilt as a
                // rectangle, so the editor covers the text on screen.
                PointF[] corners = new PointF[] { text.Frame.Location, new PointF(text.Frame.Right, text.Frame.Bottom) };
                mtx.TransformPoints(corners);
                textEditor.Bounds = Rectangle.Round(Common.RectFromPoint(corners[0], corners[1]));
                // The font size is scaled by Zoom to match the screen, as in ApplyFontFromToolbar.
                textEditor.Font = new Font(text.Font.FontFamily, text.Font.Size * Zoom, text.Font.Style, text.Font.Unit);
                textEditor.ForeColor = text.ForeColor;
                textEditor.Text = text.Text;
                textEditor.Tag = text;
                textEditor.Visible = true;
                textEditor.Focus();
                pnlObjectEditor.Invalidate();
            }
        }

        /// <summary>
        /// 矢印キーは入力キーとして受け、選んだ図形を 1 画素動かす(元に戻せる)。
        /// </summary>
        private void pnlObjectEditor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            Size step;
            switch (e.KeyCode)
            {
                case Keys.Left: step = new Size(-1, 0); break;
                case Keys.Right: step = new Size(1, 0); break;
                case Keys.Up: step = new Size(0, -1); break;
                case Keys.Down: step = new Size(0, 1); break;
                default: return;
            }
            // Marks arrows as input keys so they are not used to move focus between controls.
            e.IsInputKey = true;
            // Without a selection the key is still taken, but nothing moves and no undo point is
            // pushed.
            if (mSelected.Count > 0)
            {
                PushToUndoListAndClearRedoList();
                // Offset gets 1 or -1 on one axis; e.g. Up gives (0, -1).
                mSelected.ForEach(obj => obj.Offset(step.Width, step.Height));
                ObjSelectionChanged();
            }
        }

        /// <summary>
        /// 画像、マスク、図形、保存範囲(外側を暗く)、つまみ、ドラッグ中の輪ゴムの順に描く。
        /// </summary>
        private void pnlObjectEditor_Paint(object sender, PaintEventArgs e)
        {
            CaptureItem item = GetCurrentCaptureItem();
            if (item == null || item.Image == null)
            {
                return;
            }
            Graphics g = e.Graphics;
            using (Matrix mtx = GetImageToPaintMatrix(item.Image.Size))
            {
                // Up to the clip shading, drawing uses the image-to-panel matrix, with the image
                // centered on the origin; e.g. a 200 by 100 image spans -100..100 and -50..50.
                g.Transform = mtx;
                RectangleF imageRect = new RectangleF(new PointF(-item.Image.Width / 2f, -item.Image.Height / 2f), item.Image.Size);
                g.DrawImage(item.Image, imageRect);
                DrawObjectUtils.MaskingAll(g, item.Image, mObjects);
                DrawAllObjects(g);
                // The shaded region covers the image and the bounds of all objects, so objects
                // outside the image are darkened too when they lie outside the clip area.
                using (Region outside = new Region(RectangleF.Union(imageRect, DrawObjectUtils.GetMinimumBounds(mObjects))))
                using (Brush dark = new SolidBrush(Color.FromArgb(128, Color.Black)))
                {
                    // Cutting out the clip area leaves only what lies outside it, which is filled
                    // with black at alpha 128.
                    outside.Exclude(GetClipArea(item));
                    g.FillRegion(dark, outside);
                }
                // Handles and the band are drawn untransformed, in panel coordinates; DrawHandles
                // gets the matrix to place the handles.
                g.ResetTransform();
                DrawHandles(mtx, g);
            }
            // 輪ゴムは白の上に黒の破線で、明るい画像の上でも暗い画像の上でも見えるように
            if (mRubberBand)
            {
                foreach (Pen pen in new Pen[] { new Pen(Color.White), new Pen(Color.Black) { DashStyle = DashStyle.Dash } })
                {
                    if (mRubberBandIsLine)
                    {
                        g.DrawLine(pen, mDragStart, mDragEnd);
                    }
                    else
                    {
                        g.DrawRectangle(pen, Common.RectFromPoint(mDragStart, mDragEnd));
                    }
                    // Each pen is disposed after its own pass.
                    pen.Dispose();
                }
            }
        }

        #endregion

        #region ツールと編集メニュー

        // ツールを替える前に入力中の文字を確定する
        private void SelectTool(ToolStripItem inButton)
        {
            EndTextInput();
            DownToolButtonGroup(inButton);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectTool(btnSelect);
        }

        private void btnDragScroll_Click(object sender, EventArgs e)
        {
            SelectTool(btnDragScroll);
        }

        private void btnTrimming_Click(object sender, EventArgs e)
        {
            SelectTool(btnTrimming);
        }

        private void btnText_Click(object sender, EventArgs e)
        {
            SelectTool(btnText);
        }

        private void btnArrow_Click(object sender, EventArgs e)
        {
            SelectTool(btnArrow);
        }

        private void btnShape_Click(object sender, EventArgs e)
        {
            SelectTool(btnShape);
        }

        private void btnMark_Click(object sender, EventArgs e)
        {
            SelectTool(btnMark);
        }

        private void btnLine_Click(object sender, EventArgs e)
        {
            SelectTool(btnLine);
        }

        private void btnMask_Click(object sender, EventArgs e)
        {
            SelectTool(btnMask);
        }

        private void pdmRectangle_Click(object sender, EventArgs e)
        {
            // Rectangle and ellipse are kept mutually exclusive, and then the shape tool is
            // chosen.
            pdmRectangle.Checked = true;
            pdmEllipse.Checked = false;
            SelectTool(btnShape);
        }

        private void pdmEllipse_Click(object sender, EventArgs e)
        {
            pdmEllipse.Checked = true;
            pdmRectangle.Checked = false;
            SelectTool(btnShape);
        }

        // 次に付ける記号に印を付ける
        private void btnMark_DropDownOpening(object sender, EventArgs e)
        {
            // The index wraps every 20 items, so the drop-down needs at least 20; e.g. mMarkCount
            // 23 checks item 3.
            CheckMarkPullDown((ToolStripMenuItem)btnMark.DropDownItems[mMarkCount % 20]);
        }

        private void menuUndo_Click(object sender, EventArgs e)
        {
            // Input is committed first, so its text change is already on the undo list when undo
            // runs.
            EndTextInput();
            DoUndo();
        }

        private void menuRedo_Click(object sender, EventArgs e)
        {
            EndTextInput();
            DoRedo();
        }

        // 編集中は図形に、一覧ではコピーだけがキャプチャに働く
        private void menuCut_Click(object sender, EventArgs e)
        {
            if (IsEditMode)
            {
                CutObjects();
            }
        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            if (IsEditMode)
            {
                CopyObjects();
            }
            else
            {
                ListItemToClipboard(true, true);
            }
        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            if (IsEditMode)
            {
                PasteObjects();
            }
        }

        private void menuClear_Click(object sender, EventArgs e)
        {
            if (IsEditMode)
            {
                ClearObjects();
            }
        }

        // 編集画面の右クリックメニューは図形だけに働く
        private void cmCutObject_Click(object sender, EventArgs e)
        {
            CutObjects();
        }

        private void cmCopyObject_Click(object sender, EventArgs e)
        {
            CopyObjects();
        }

        private void cmPasteObject_Click(object sender, EventArgs e)
        {
            PasteObjects();
        }

        private void cmClearObject_Click(object sender, EventArgs e)
        {
            ClearObjects();
        }

        private void menuSelectAll_Click(object sender, EventArgs e)
        {
            if (IsEditMode)
            {
                // Passes a copy of mObjects, so the selection list stays separate from the object
                // list.
                SelectObjects(new List<DrawObject>(mObjects));
            }
            else
            {
                // In list mode each row index is added to the list view's selection.
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    listView1.SelectedIndices.Add(i);
                }
            }
        }

        private void menuEdit_DropDownOpening(object sender, EventArgs e)
        {
            // Cut and Clear need edit mode with a selection; Copy also works in list mode with a
            // list selection; Paste needs edit mode and the "SatsuMemo" clipboard format.
            bool selected = IsEditMode && mSelected.Count > 0;
            menuUndo.Enabled = mUndoList.Count > 0;
            menuRedo.Enabled = mRedoList.Count > 0;
            menuCut.Enabled = selected;
            menuCopy.Enabled = selected || (IsListMode && IsListSelected);
            menuPaste.Enabled = IsEditMode && Clipboard.ContainsData("SatsuMemo");
            menuClear.Enabled = selected;
        }

        /// <summary>
        /// 四角・楕円の切り替えは囲みを選んでいるときだけ見せる。
        /// </summary>
        private void contextMenuForEdit_Opening(object sender, CancelEventArgs e)
        {
            bool selected = mSelected.Count > 0;
            cmCutObject.Enabled = selected;
            cmCopyObject.Enabled = selected;
            cmClearObject.Enabled = selected;
            cmPasteObject.Enabled = Clipboard.ContainsData("SatsuMemo");
            // The shape switch shows when at least one selected object is a figure.
            bool figure = mSelected.Exists(obj => obj is DOFigure);
            sepItemShape.Visible = figure;
            cmRectangle.Visible = figure;
            cmEllipse.Visible = figure;
        }

        private void cmRectangle_Click(object sender, EventArgs e)
        {
            // Changes only the selected figures, as one undo step; with none selected nothing
            // happens.
            ApplyToSelection(obj => obj is DOFigure, obj => ((DOFigure)obj).Shape = DOFigure.FigureShape.Box);
        }

        private void cmEllipse_Click(object sender, EventArgs e)
        {
            ApplyToSelection(obj => obj is DOFigure, obj => ((DOFigure)obj).Shape = DOFigure.FigureShape.Ellipse);
        }

        /// <summary>
        /// 保存範囲を無くす(画像と図形の全体に戻る)。元に戻せる。
        /// </summary>
        private void menuSaveAreaAll_Click(object sender, EventArgs e)
        {
            CaptureItem item = GetCurrentCaptureItem();
            if (item == null)
            {
                return;
            }
            // An undo point is pushed even when the area is already empty.
            PushToUndoListAndClearRedoList();
            // An empty ClipArea is the state in which GetMoveSaveAreaMHS draws a new area instead
            // of moving one.
            item.ClipArea = Rectangle.Empty;
            mClipAreaChanged = true;
            ObjSelectionChanged();
        }

        #endregion
    }
}
