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
                if (!float.TryParse(cmbFontSize.Text, out size) || size <= 0)
                {
                    size = mDefaultFont.Size;
                }
                string name = cmbFontName.Text.Length > 0 ? cmbFontName.Text : mDefaultFont.Name;
                FontStyle style = (btnBold.Checked ? FontStyle.Bold : FontStyle.Regular) | (btnItalic.Checked ? FontStyle.Italic : FontStyle.Regular) | (btnUnderline.Checked ? FontStyle.Underline : FontStyle.Regular);
                return new Font(name, size, style, GraphicsUnit.Pixel);
            }
            set
            {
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
            get { return btnForeColor.ForeColor; }
            set { btnForeColor.ForeColor = value; }
        }

        // 文字の背景色(透明度つき)
        private Color CurrentBackColor
        {
            get { return btnBackColor.ForeColor; }
            set { btnBackColor.ForeColor = value; }
        }

        private float CurrentLineWidth
        {
            get { return (float)((NumericUpDown)cmbLineWidth.Control).Value; }
            set { ((NumericUpDown)cmbLineWidth.Control).Value = (decimal)value; }
        }

        /// <summary>
        /// 新しい図形に使う既定のスタイルをツールバーに出す。
        /// </summary>
        private void DefaultPropertiesToToolbar()
        {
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
            DrawObject obj = mSelected[mSelected.Count - 1];
            DoInternalChange(delegate
            {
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
            List<DrawObject> targets = mSelected.FindAll(inTarget);
            if (targets.Count == 0)
            {
                return false;
            }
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
            if (mInternalChanging)
            {
                return;
            }
            Font font = CurrentFont;
            if (!ApplyToSelection(obj => obj is DOText, obj => ((DOText)obj).Font = font))
            {
                mDefaultFont = font;
            }
            if (textEditor.Visible)
            {
                textEditor.Font = new Font(font.FontFamily, font.Size * Zoom, font.Style, font.Unit);
            }
        }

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
            colorDialog1.Color = CurrentFrontColor;
            if (colorDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            Color color = CurrentFrontColor = colorDialog1.Color;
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
            textEditor.ForeColor = color;
        }

        /// <summary>
        /// 文字の背景色を選んだ文字に、選んでいなければ既定に。
        /// </summary>
        private void ApplyBackColor(Color inColor)
        {
            CurrentBackColor = inColor;
            if (!ApplyToSelection(obj => obj is DOText, obj => ((DOText)obj).BackColor = inColor))
            {
                mDefaultBackColor = inColor;
            }
        }

        /// <summary>
        /// 色は色ダイアログで、透明度はスライダーの値。
        /// </summary>
        private void btnBackColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = Color.FromArgb(255, CurrentBackColor);
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                ApplyBackColor(Color.FromArgb(sliderBackAlpha.NumericUpDown.Value, colorDialog1.Color));
            }
        }

        private void btnBackColor_DropDownOpening(object sender, EventArgs e)
        {
            DoInternalChange(delegate { sliderBackAlpha.NumericUpDown.Value = CurrentBackColor.A; });
        }

        private void sliderBackAlphaChanged(object sender, EventArgs e)
        {
            if (!mInternalChanging)
            {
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
            float width = CurrentLineWidth;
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
        /// 入力中の文字を図形に書き戻してエディタを閉じる。既存の文字を直していたときはその図形を
        /// 変え、新しい文字なら図形を足す(どちらも元に戻せる)。
        /// </summary>
        private void EndTextInput()
        {
            if (!textEditor.Visible)
            {
                return;
            }
            textEditor.Visible = false;
            DOText editing = textEditor.Tag as DOText;
            textEditor.Tag = null;
            CaptureItem item = GetCurrentCaptureItem();
            if (editing != null)
            {
                if (editing.Text != textEditor.Text)
                {
                    PushToUndoListAndClearRedoList();
                    editing.Text = textEditor.Text;
                }
            }
            else if (textEditor.Text.Length > 0 && item != null)
            {
                using (Matrix mtx = GetImageToPaintMatrix(item.Image.Size))
                {
                    AddTextObject(mtx, textEditor);
                }
            }
            pnlObjectEditor.Invalidate();
        }


        private MouseHandlerSet GetScrollCanvasMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetMoveSaveAreaMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetCreateFigureMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetCreateTextMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetCreateLineMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetCreateArrowMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetCreateMaskMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetMoveObjectMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetSelectMHS()
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetResizeMHS(ObjectHandle.Kind inKind)
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetArrowReposMHS(ObjectHandle.Kind inKind)
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetLineReposMHS(ObjectHandle.Kind inKind)
        {
            throw new NotImplementedException();
        }

        private MouseHandlerSet GetSaveAreaResizeMHS(ObjectHandle.Kind inKind)
        {
            throw new NotImplementedException();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnDragScroll_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnTrimming_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnText_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnArrow_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnShape_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnMark_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnLine_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnMask_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pdmRectangle_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pdmEllipse_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pnlObjectEditor_DoubleClick(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuUndo_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuRedo_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuCut_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuClear_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void cmCutObject_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void cmCopyObject_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void cmPasteObject_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void cmClearObject_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSelectAll_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuEdit_DropDownOpening(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void cmRectangle_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void cmEllipse_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSaveAreaAll_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnMark_DropDownOpening(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void contextMenuForEdit_Opening(object sender, CancelEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pnlObjectEditor_MouseDown(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pnlObjectEditor_MouseMove(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pnlObjectEditor_MouseUp(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 画像、マスク、図形、保存範囲(外側を暗く)、つまみの順に描く。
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
                g.Transform = mtx;
                RectangleF imageRect = new RectangleF(new PointF(-item.Image.Width / 2f, -item.Image.Height / 2f), item.Image.Size);
                g.DrawImage(item.Image, imageRect);
                DrawObjectUtils.MaskingAll(g, item.Image, mObjects);
                DrawAllObjects(g);
                using (Region outside = new Region(RectangleF.Union(imageRect, DrawObjectUtils.GetMinimumBounds(mObjects))))
                using (Brush dark = new SolidBrush(Color.FromArgb(128, Color.Black)))
                {
                    outside.Exclude(GetClipArea(item));
                    g.FillRegion(dark, outside);
                }
                g.ResetTransform();
                DrawHandles(mtx, g);
            }
        }

        private void pnlObjectEditor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
