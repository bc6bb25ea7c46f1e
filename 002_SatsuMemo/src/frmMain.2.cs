/*
 * Drives the object editor and the capture list of the main form. A mouse press picks one handler
 * set of optional OnDown, OnMove and OnUp delegates and stores it in mMouseHandlerSet; moves
 * forward to it and refresh the cursor, and release finishes it and clears it. Undo and redo keep
 * whole-document snapshots: the objects serialized to a string, the selection as indices and the
 * clip area of the current capture. Each new edit pushes a snapshot and empties the redo stack.
 * The list side filters mCaptures into mListTarget for a virtual ListView, and ChangeListContents
 * keeps the selection and focus by folder id while that list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Windows.Forms;

using ENLib;

using SatsuMemo.Exchange;
using SatsuMemo.Properties;

using SatsuMemoLib;
using SatsuMemoLib.Exchange;

using Common = SatsuMemoLib.Common;

namespace SatsuMemo
{
    public partial class frmMain
    {
        #region Method

        /// <summary>
        /// Picks the cursor by priority. Scroll mode wins outright: an open hand, or a closed hand
        /// while the left button is held. Next comes a handle whose kind lies between Point1 and
        /// MarkL, then the trimming cursor, then any handle when exactly one object is selected.
        /// Otherwise the cursor is a hand over an object and an arrow elsewhere.
        /// </summary>
        private System.Windows.Forms.Cursor GetMouseCursor(Matrix mtx, Point inDevicePoint)
        {
            if (CurrentDragMode == DragMode.Scroll)
            {
                if (Control.MouseButtons != MouseButtons.Left)
                {
                    return mOpenHandCursor;
                }
                else
                {
                    return mCloseHandCursor;
                }
            }

            Cursor cursor = Cursors.Arrow;
            var handle = GetObjectHandleAtDevicePoint(mtx, inDevicePoint);
            // This range test depends on the declared order of ObjectHandle.Kind, so reordering
            // that enum changes which handles reach this branch.
            if (handle != null && (ObjectHandle.Kind.Point1 <= handle.HandleKind && handle.HandleKind <= ObjectHandle.Kind.MarkL))
            {
                cursor = handle.Coursor;
            }
            else if (CurrentDragMode == DragMode.Trimming && !IgnoreTrimmingMode(handle))
            {
                cursor = mTrimmingCursor;
            }
            else if (handle != null && mSelected.Count == 1)
            {
                cursor = handle.Coursor;
            }
            else
            {
                PointF logPoint = Common.ToLogicalPoint(mtx, inDevicePoint);
                // FindLast takes the last object in mObjects that contains the point, the same
                // pick SelectObjectFromPoint makes on a press.
                DrawObject found = mObjects.FindLast(delegate(DrawObject X) { return X.Contains(logPoint); });
                if (found != null)
                {
                    cursor = Cursors.Hand;
                }
            }
            return cursor;
        }

        /// <summary>
        /// If the object is already selected, even as part of a multi-selection, the selection is
        /// kept as it is and no notification fires. Otherwise the selection becomes this one
        /// object.
        /// </summary>
        void SelectObject(DrawObject found)
        {
            if (!mSelected.Contains(found))
            {
                mSelected.Clear();
                mSelected.Add(found);
                ObjSelectionChanged();
            }
        }

        void SelectObjects(List<DrawObject> onObjects)
        {
            // List<T>.Equals compares references, so the replace-and-notify runs unless the very
            // same list instance is passed in.
            if (!mSelected.Equals(onObjects))
            {
                mSelected.Clear();
                mSelected.AddRange(onObjects);
                ObjSelectionChanged();
            }
        }

        /// <summary>
        /// Records the current state without touching redo; DoRedo uses this directly so that redo
        /// history survives.
        /// </summary>
        protected void PushToUndoList()
        {
            var data = MakeUndoData();
            mUndoList.Push(data);
        }

        /// <summary>
        /// Used before every new edit, so a redo chain left over from earlier undos is dropped once
        /// the document changes in a new way.
        /// </summary>
        protected void PushToUndoListAndClearRedoList()
        {
            this.PushToUndoList();
            mRedoList.Clear();
        }
        
        /// <summary>
        /// The selection is stored as indices into mObjects, not as references, because
        /// ApplyUndoData rebuilds fresh objects from the string. For example, with objects [A,B,C]
        /// and C then A selected, Selected becomes {2,0}. ClipArea stays Rectangle.Empty when there
        /// is no current capture.
        /// </summary>
        UndoData MakeUndoData()
        {
            UndoData saved = new UndoData();
            saved.ObjectData = DrawObjectUtils.SaveObjectsToString(mObjects);
            saved.ClipArea = Rectangle.Empty;
            saved.Selected = new int[mSelected.Count];

            int idx = 0;
            // idx is captured by the delegate and advances once per selected object, so it fills
            // the array in selection order.
            mSelected.ForEach(delegate(DrawObject obj) { saved.Selected[idx] = mObjects.IndexOf(obj); ++idx; });

            CaptureItem item = this.GetCurrentCaptureItem();
            if (item != null)
            {
                saved.ClipArea = item.ClipArea;
            }
            return saved;
        }

        /// <summary>
        /// Callers check the count first: DoUndo pops only when mUndoList is not empty.
        /// </summary>
        protected void PopFromUndoList()
        {
            var loaded = mUndoList.Pop();
            ApplyUndoData(loaded);
        }

        /// <summary>
        /// SetDrawObjects replaces the objects and clears the selection. The clip area is then
        /// written back to the current capture, and the saved indices are resolved against the
        /// newly loaded array. The indices stay valid because they were taken against the same
        /// serialized list, and a second ObjSelectionChanged reports the restored selection.
        /// </summary>
        void ApplyUndoData(UndoData loaded)
        {
            var list = DrawObjectUtils.LoadObjectsFromString(loaded.ObjectData);
            SetDrawObjects(list);

            CaptureItem item = this.GetCurrentCaptureItem();
            if (item != null)
            {
                item.ClipArea = loaded.ClipArea;
            }

            Array.ForEach(loaded.Selected, delegate(int I) { mSelected.Add(list[I]); });
            ObjSelectionChanged();
        }

        /// <summary>
        /// Replaces the whole document and leaves nothing selected, so no old selected reference
        /// survives pointing at a discarded object.
        /// </summary>
        void SetDrawObjects(DrawObject[] list)
        {
            mObjects.Clear();
            mSelected.Clear();
            mObjects.AddRange(list);
            ObjSelectionChanged();
        }

        protected void PushToRedoList()
        {
            var data = MakeUndoData();
            mRedoList.Push(data);
        }

        protected void PopFromRedoList()
        {
            var loaded = mRedoList.Pop();
            ApplyUndoData(loaded);
        }

        /// <summary>
        /// Chooses exactly one handler set by priority: scroll mode, then a move of the trimming
        /// area, then the active draw tool, then handles and hit-testing. Finally it calls that
        /// set's OnDown. btnMark reuses the text-creation handler set.
        /// </summary>
        void DoMouseDown(Matrix mtx, MouseEventArgs e)
        {
            var handle = GetObjectHandleAtDevicePoint(mtx, e.Location);

            if (CurrentDragMode == DragMode.Scroll)
            {
                mMouseHandlerSet = GetScrollCanvasMHS();

            }
            else if (IsMoveSelectAreaMode(e, handle))
            {
                mMouseHandlerSet = GetMoveSaveAreaMHS();

            }
            else if (mDownDrawButton == btnShape)
            {
                mMouseHandlerSet = GetCreateFigureMHS();

            }
            else if (mDownDrawButton == btnText)
            {
                mMouseHandlerSet = GetCreateTextMHS();

            }
            else if (mDownDrawButton == btnLine)
            {
                mMouseHandlerSet = GetCreateLineMHS();

            }
            else if (mDownDrawButton == btnArrow)
            {
                mMouseHandlerSet = GetCreateArrowMHS();

            }
            else if (mDownDrawButton == btnMask)
            {
                mMouseHandlerSet = GetCreateMaskMHS();
            }
            else if (mDownDrawButton == btnMark)
            {
                mMouseHandlerSet = GetCreateTextMHS();
            }
            else 
            {
                // 定数リストと判定
                var ResizeHandleKind = new ObjectHandle.Kind[] {
                        ObjectHandle.Kind.Top,      ObjectHandle.Kind.Bottom,      ObjectHandle.Kind.Left,       ObjectHandle.Kind.Right,
                        ObjectHandle.Kind.TopLeft,  ObjectHandle.Kind.TopRight,    ObjectHandle.Kind.BottomLeft, ObjectHandle.Kind.BottomRight,
                };
                // The SA kinds are the handles of the save (clip) area, which stand apart from the
                // handles of drawn objects.
                var SaveAreaResizeHandleKind = new ObjectHandle.Kind[] {
                        ObjectHandle.Kind.SATop,     ObjectHandle.Kind.SABottom,      ObjectHandle.Kind.SALeft,       ObjectHandle.Kind.SARight,
                        ObjectHandle.Kind.SATopLeft, ObjectHandle.Kind.SATopRight,    ObjectHandle.Kind.SABottomLeft, ObjectHandle.Kind.SABottomRight,
                };
                var LineResizeHandleKind = new ObjectHandle.Kind[] {
                        ObjectHandle.Kind.Point1,   ObjectHandle.Kind.Point2,      
                };

                // 1つの図形が選択されている、且つ図形のリサイズハンドルの場合
                if (handle != null && mSelected.Count == 1 && -1 != Array.IndexOf(ResizeHandleKind, handle.HandleKind))
                {
                    mMouseHandlerSet = GetResizeMHS(handle.HandleKind);

                } // Line限定 
                else if (handle != null && mSelected.Count == 1 && -1 != Array.IndexOf(LineResizeHandleKind, handle.HandleKind))
                {
                    // With exactly one selected object, this finds that object if it is a line.
                    // DOArrow is tested first because an arrow is also a DOLine. If the selected
                    // object is not a line, this branch assigns no handler set.
                    DOLine line = (DOLine)mSelected.FindLast(delegate(DrawObject obj) { return obj is DOLine; });
                    if (line != null)
                    {
                        if (line is DOArrow)
                        {
                            mMouseHandlerSet = GetArrowReposMHS(handle.HandleKind);
                        }
                        else if (line != null)
                        {
                            mMouseHandlerSet = GetLineReposMHS(handle.HandleKind);
                        }
                    }

                } // 保存範囲のリサイズハンドルの場合
                else if (handle != null && -1 != Array.IndexOf(SaveAreaResizeHandleKind, handle.HandleKind))
                {
                    // Unlike the object handles, save-area handles need no selection.
                    mMouseHandlerSet = GetSaveAreaResizeMHS(handle.HandleKind);

                } // 描画情報ハンドル以外をクリックした場合は、オブジェクトを選択
                else if (SelectObjectFromPoint(mtx, e.Location))
                {
                    // SelectObjectFromPoint changes the selection as a side effect before the move
                    // handler starts, so the handler sees the clicked object selected.
                    mMouseHandlerSet = GetMoveObjectMHS();

                } // Else 矩形選択
                else
                {
                    // A click on empty canvas starts a rectangle selection; the miss has already
                    // cleared the selection.
                    mMouseHandlerSet = GetSelectMHS();
                }
            }

            // A handler set may leave out any of its delegates, so each one is checked for null
            // before it is called.
            if (mMouseHandlerSet != null && mMouseHandlerSet.OnDown != null)
            {
                mMouseHandlerSet.OnDown(mtx, e);
            }
        }

        /// <summary>
        /// A miss clears the selection and notifies only if something was selected. A hit goes
        /// through SelectObject, which keeps an existing multi-selection that contains the object.
        /// </summary>
        bool SelectObjectFromPoint(Matrix mtx, Point point)
        {
            PointF logPoint = Common.ToLogicalPoint(mtx, point);
            DrawObject found = mObjects.FindLast(delegate(DrawObject X) { return X.Contains(logPoint); });
            if (found == null)
            {
                if (mSelected.Count > 0)
                {
                    mSelected.Clear();
                    ObjSelectionChanged();
                }
            }
            else
            {
                this.SelectObject(found);
            }
            return found != null;
        }

        /// <summary>
        /// True only for a left-button press in trimming mode that IgnoreTrimmingMode does not
        /// cancel, and only with a current capture. An empty ClipArea accepts any point, so a first
        /// area can be started anywhere. Otherwise the device point is mapped into image
        /// coordinates and tested against ClipArea.
        /// </summary>
        bool IsMoveSelectAreaMode(MouseEventArgs e, ObjectHandle inHandle)
        {
            bool ret = false;
            if (e.Button == MouseButtons.Left && CurrentDragMode == DragMode.Trimming)
            {
                ret = !IgnoreTrimmingMode(inHandle);
            }

            if (ret)
            {
                CaptureItem item = GetCurrentCaptureItem();
                if(item != null)
                {
                    RectangleF area = item.ClipArea;

                    if (area.IsEmpty)
                    {
                        return true;
                    }

                    if(!area.IsEmpty)
                    {
                        PointF[] pts = new PointF[] { e.Location };

                        // Invert changes the matrix in place, turning the image-to-paint transform
                        // into paint-to-image. The using block disposes this locally built matrix.
                        using(Matrix mtx = GetImageToPaintMatrix(item.Image.Size))
                        {
                            mtx.Invert();
                            mtx.TransformPoints(pts);
                        }

                        return area.Contains(pts[0]);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the pointer is on a line endpoint handle (Point1 or Point2),
        /// Shift alone is held and the pressed draw button is not btnTrimming. In that case the
        /// endpoint can be dragged instead of the trimming area. The == compares the whole modifier
        /// set, so Shift+Ctrl does not count.
        /// </summary>
        bool IgnoreTrimmingMode(ObjectHandle inHandle)
        {
            bool ret = false;
            if (inHandle != null)
            {
                if (inHandle.HandleKind == ObjectHandle.Kind.Point1 || inHandle.HandleKind == ObjectHandle.Kind.Point2)
                {
                    if (Control.ModifierKeys ==  Keys.Shift && mDownDrawButton != btnTrimming)
                    {
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The cursor is recomputed after the handler runs, so it reflects any selection or mode
        /// change the handler just made.
        /// </summary>
        void DoMouseMove(Matrix mtx, MouseEventArgs e)
        {
            if (mMouseHandlerSet != null && mMouseHandlerSet.OnMove != null)
            {
                mMouseHandlerSet.OnMove(mtx, e);
            }
            pnlObjectEditor.Cursor = GetMouseCursor(mtx, e.Location);
        }

        /// <summary>
        /// When a handler set has no OnUp, its OnMove gets one final call at the release point.
        /// Clearing mMouseHandlerSet afterwards stops moves without a pressed button from reaching
        /// the finished handler.
        /// </summary>
        void DoMouseUp(Matrix mtx, MouseEventArgs e)
        {
            if (mMouseHandlerSet != null && mMouseHandlerSet.OnUp != null)
            {
                mMouseHandlerSet.OnUp(mtx, e);
            }
            else if (mMouseHandlerSet != null && mMouseHandlerSet.OnMove != null)
            {
                mMouseHandlerSet.OnMove(mtx, e);
            }

            mMouseHandlerSet = null;
        }

        /// <summary>
        /// The current state must go onto the redo stack before the pop, because ApplyUndoData
        /// overwrites mObjects and the selection.
        /// </summary>
        protected void DoUndo()
        {
            if (0 < mUndoList.Count)
            {
                // リストにつめる
                this.PushToRedoList();

                // 最終項目をUndoして消す
                this.PopFromUndoList();
            }
        }

        /// <summary>
        /// Mirrors DoUndo. It uses PushToUndoList, not PushToUndoListAndClearRedoList, so the rest
        /// of the redo chain stays available.
        /// </summary>
        protected void DoRedo()
        {
            if (0 < mRedoList.Count)
            {
                // リストにつめる
                this.PushToUndoList();

                // 最終項目をRedoして消す
                this.PopFromRedoList();
            }
        }

        /// <summary>
        /// Copy has to run first, because ClearObjects empties mSelected.
        /// </summary>
        protected void CutObjects()
        {
            if (mSelected.Count > 0)
            {
                this.CopyObjects();
                this.ClearObjects();
            }
        }

        /// <summary>
        /// The snapshot is taken before removal, so an undo brings the deleted objects back with
        /// their selection.
        /// </summary>
        protected void ClearObjects()
        {
            if (mSelected.Count > 0)
            {
                PushToUndoListAndClearRedoList();
                mObjects.RemoveAll(delegate(DrawObject obj) { return mSelected.Contains(obj); });
                mSelected.Clear();
                ObjSelectionChanged();
            }
        }

        /// <summary>
        /// Only the selected objects are serialized, under the custom clipboard format name
        /// "SatsuMemo". The paste menu items are enabled here once data is available.
        /// </summary>
        protected void CopyObjects()
        {
            if (mSelected.Count > 0)
            {
                string data = DrawObjectUtils.SaveObjectsToString(mSelected);
                Clipboard.SetData("SatsuMemo", (object)data);
                this.menuPaste.Enabled = true;
                this.cmPasteObject.Enabled = true;
            }
        }

        /// <summary>
        /// The clipboard string is turned into new object instances, which are appended to the end
        /// of mObjects and become the whole selection. No undo snapshot is taken unless at least
        /// one object was loaded. The loaded objects are not moved here.
        /// </summary>
        protected void PasteObjects()
        {
            if (Clipboard.ContainsData("SatsuMemo"))
            {
                string data = Clipboard.GetData("SatsuMemo").ToString();
                DrawObject[] objs = DrawObjectUtils.LoadObjectsFromString(data);
                if (0 < objs.Length)
                {
                    this.PushToUndoListAndClearRedoList();
                    
                    this.mSelected.Clear();
                    this.mSelected.AddRange(objs);
                    List<DrawObject> lst = new List<DrawObject>();
                    lst.AddRange(objs);

                    this.mObjects.AddRange(lst);
                    this.ObjSelectionChanged();
                }
            }
        }
        #endregion


        #region  図形リスト

        /// <summary>
        /// Draws the image at the size returned by Common.InscribedSize, centered horizontally and
        /// aligned to the bottom of the target. For a 100x100 target and an inscribed 100x50 size,
        /// the offset is (50-50, 100-50) = (0,50). The caller owns the returned bitmap.
        /// </summary>
        private Bitmap MakeThumbnail(Image image, Size targetSize)
        {
            Bitmap ret = new Bitmap(targetSize.Width, targetSize.Height);
            using (Graphics gm = Graphics.FromImage(ret))
            {
                Rectangle rect = new Rectangle(Point.Empty, Common.InscribedSize(image.Size, targetSize));

                rect.Offset(targetSize.Width / 2 - rect.Width / 2, targetSize.Height - rect.Bottom);

                gm.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gm.DrawImage(image, rect);
            }

            return ret;
        }

        /// <summary>
        /// Runs inAction, which re-sorts or re-filters the list, while keeping selection and focus.
        /// Virtual list indices shift, so items are tracked by Folder instead. On the first call,
        /// focus comes from the saved LastFocused setting and that capture is opened in the editor.
        /// </summary>
        void ChangeListContents(SatsuMemoLib.Common.Action inAction)
        {
            string currFolder;
            if (mFirstTimeToList)
            {
                currFolder = Settings.Default.LastFocused;
            }
            else
            {
                currFolder = GetFocusedItemId();
            }

            List<string> folders = new List<string>();
            // The selected folders must be read before inAction, because these indices refer to
            // the old contents of mListTarget.
            foreach (int index in listView1.SelectedIndices)
            {
                CaptureItem item = GetCaptureItemFromListIndex(index);
                folders.Add(item.Folder);
            }

            inAction();

            foreach (string folder in folders)
            {
                // Folders that the new filter dropped are not found (-1) and are simply not
                // reselected.
                int index = mListTarget.FindIndex(delegate(CaptureItem item) { return item.Folder == folder; });
                if(index != -1)
                {
                    listView1.SelectedIndices.Add(index);
                }
            }

            int forcusIndex = mListTarget.FindIndex(delegate(CaptureItem item) { return item.Folder == currFolder; });
            if (forcusIndex != -1)
            {
                listView1.FocusedItem = listView1.Items[forcusIndex];
                listView1.EnsureVisible(forcusIndex);
            }

            // Only on the first listing is the focused item also selected and opened, after which
            // the flag is cleared.
            if (mFirstTimeToList)
            {
                mFirstTimeToList = false;
                this.ChangeEditCapture(currFolder);

                if (listView1.FocusedItem != null)
                {
                    listView1.FocusedItem.Selected = true;
                }
            }

            // ObjSelectionChanged runs only when the focused capture id differs from the one
            // recorded before the action.
            string afterFolder = GetFocusedItemId();
            if (afterFolder != currFolder)
            {
                ObjSelectionChanged();
            }
        }

        /// <summary>
        /// The fast path reuses mLastIndex only if it is in range and its entry still has the same
        /// Folder, so a re-sorted mCaptures falls back to the scan. An empty id returns -1. This
        /// method reads mLastItemId and mLastIndex but never updates them.
        /// </summary>
        int IndexOfItemIdFromAll(string inItemId)
        {
            int ret = -1;

            if (mLastItemId == inItemId && mCaptures.IsValidIndex(mLastIndex) && mCaptures[mLastIndex].Folder == inItemId)
            {
                ret = mLastIndex;
            }
            else if(!Common.IsEmptyString(inItemId))
            {
                for (int i = 0; i < mCaptures.Length; ++i)
                {
                    CaptureItem item = mCaptures[i];
                    if (item.Folder == inItemId)
                    {
                        ret = i;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// currFolder starts empty and is only replaced by the Folder of the current capture item,
        /// so the result is empty when there is no current item.
        /// </summary>
        string GetFocusedItemId()
        {
            string currFolder = string.Empty;
            Common.IgnoreError(delegate()
            {
                CaptureItem item = GetCurrentCaptureItem();
                if (item != null)
                {
                    currFolder = item.Folder;
                }
                else
                {
                    currFolder = string.Empty;
                }                    
            });

            return currFolder;
        }

        /// <summary>
        /// An empty keyword lists every capture. Otherwise each checked search menu adds one
        /// predicate, and pdmSearchAll turns on all of them. A capture is listed if any predicate
        /// matches, and the break keeps it from being added twice.
        /// </summary>
        void RefreshList()
        {
            ClearList();

            string keyword = this.mSearchString;

            mListTarget.Clear();

            if (Common.IsEmptyString(keyword))
            {
                mListTarget.AddRange(mCaptures);
            }
            else
            {
                List<Predicate<CaptureItem>> predicateLis = new List<Predicate<CaptureItem>>();

                if (pdmSearchAll.Checked || pdmSearchTitle.Checked)
                {
                    var cs = new CSTitleSearcher(keyword);
                    predicateLis.Add(cs.Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchMemo.Checked)
                {
                    var cs = new CSStrInfoSearcher(CaptureItem.InfoKey.UserMemo, keyword);
                    predicateLis.Add(cs.Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchURL.Checked)
                {
                    var cs = new CSStrInfoSearcher(CaptureItem.InfoKey.URL, keyword);
                    predicateLis.Add(cs.Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchDate.Checked)
                {
                    var cs = new CSDateInfoSearcher(CaptureItem.InfoKey.Date, keyword);
                    predicateLis.Add(cs.Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchModified.Checked)
                {
                    var cs = new CSModifiedSearcher(keyword);
                    predicateLis.Add(cs.Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchApplication.Checked)
                {
                    var cs = new CSStrInfoSearcher(CaptureItem.InfoKey.Application, keyword);
                    predicateLis.Add(cs.Compare);
                }

                if (pdmSearchAll.Checked || pdmSearchTextCapture.Checked)
                {
                    var cs = new CSStrInfoSearcher(CaptureItem.InfoKey.TextCapture, keyword);
                    predicateLis.Add(cs.Compare);
                }

                if (pdmSearchAll.Checked || pdmSearchWidth.Checked)
                {
                    var cs = new CSIntInfoSearcher(CaptureItem.InfoKey.Width, keyword);
                    predicateLis.Add(cs.Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchHeight.Checked)
                {
                    var cs = new CSIntInfoSearcher(CaptureItem.InfoKey.Height, keyword);
                    predicateLis.Add(cs.Compare);
                }
                
                foreach (CaptureItem item in mCaptures)
                {
                    foreach (Predicate<CaptureItem> Compare in predicateLis)
                    {
                        if (Compare(item))
                        {
                            mListTarget.Add(item);
                            break;
                        }
                    }
                }
            }

            // For 120 captures with 7 matches, the text reads "7件見つかりました(全120件)". Placeholder {1}
            // is the match count and {0} is the total.
            if (mCaptures.Length == mListTarget.Count)
            {
                statusCount.Text = string.Format("全{0}件", mCaptures.Length);
            }
            else
            {
                statusCount.Text = string.Format("{1}件見つかりました(全{0}件)", mCaptures.Length, mListTarget.Count);
            }

            // The size is set before VirtualMode is turned back on, so the list view asks only for
            // indices within mListTarget.
            listView1.VirtualListSize = mListTarget.Count;
            listView1.VirtualMode = true;
        }

        /// <summary>
        /// VirtualListSize is reset before mListTarget is emptied, so the list view stops asking
        /// for indices that would no longer exist.
        /// </summary>
        void ClearList()
        {
            listView1.VirtualListSize = 0;
            listView1.VirtualMode = false;
            mListTarget.Clear();
        }

        /// <summary>
        /// Choosing the current key again flips the direction, while a new key starts ascending.
        /// Sorting runs inside ChangeListContents to keep the selection, and the chosen key and
        /// direction are saved to settings.
        /// </summary>
        void SortList(string sortKey)
        {
            if (mCaptures.SortKey == sortKey)
            {
                mCaptures.Ascending = !mCaptures.Ascending;
            }
            else
            {
                mCaptures.SortKey = sortKey;
                mCaptures.Ascending = true;
            }

            ChangeListContents(delegate()
            {
                mCaptures.Sort();
                this.RefreshList();
            });

            Settings.Default.ListSortAscending = mCaptures.Ascending;
            Settings.Default.ListSortKey = mCaptures.SortKey;
            Settings.Default.Save();
        }

        /// <summary>
        /// Only the menu item of the active sort key gets an ascending or descending image; all the
        /// others are cleared.
        /// </summary>
        void UpadteSortMenu(ToolStripMenuItem item, string key)
        {
            if (mCaptures.SortKey != key)
            {
                item.Image = null;
                return;
            }

            if (mCaptures.Ascending)
            {
                item.Image = Resources.Ascending;
            }
            else
            {
                item.Image = Resources.Descending;
            }
        }

        /// <summary>
        /// Builds list rows on demand. Thumbnails are cached in the image lists under the image
        /// file name without its extension; the large list is skipped in Details view. The
        /// capture's Thumbnail is then set to null whether or not it was used. The order of the
        /// SubItems.Add calls decides which column each value lands in.
        /// </summary>
        void RetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            CaptureItem item = GetCaptureItemFromListIndex(e.ItemIndex);
            if (e.Item == null && item != null)
            {
                e.Item = new ListViewItem();
                string imageKey = Path.GetFileNameWithoutExtension(item.ImageFileName);
                if (listView1.View != View.Details && !listView1.LargeImageList.Images.ContainsKey(imageKey))
                {
                    if (item.Thumbnail != null)
                    {
                        listView1.LargeImageList.Images.Add(imageKey, MakeThumbnail(item.Thumbnail, listView1.LargeImageList.ImageSize));
                    }
                }

                if (!listView1.SmallImageList.Images.ContainsKey(imageKey))
                {
                    if (item.Thumbnail != null)
                    {
                        listView1.SmallImageList.Images.Add(imageKey, MakeThumbnail(item.Thumbnail, listView1.SmallImageList.ImageSize));
                    }
                }

                item.Thumbnail = null;

                // The index is looked up in LargeImageList. In Details view the ViewIconSize
                // setter assigns imageListSmall there, so the small thumbnail is found. A missing
                // key gives -1, which shows no image.
                e.Item.ImageIndex = listView1.LargeImageList.Images.IndexOfKey(imageKey);
                e.Item.Text = item.Title;
                e.Item.Checked = item.Locked;
                e.Item.SubItems.Add(Common.GetValueDef(item.Info, CaptureItem.InfoKey.Application, ""));
                e.Item.SubItems.Add(Common.GetValueDef(item.Info, CaptureItem.InfoKey.UserMemo, ""));
                e.Item.SubItems.Add(Common.GetValueDef(item.Info, CaptureItem.InfoKey.Date, ""));
                e.Item.SubItems.Add(Common.GetValueDef(item.Info, CaptureItem.InfoKey.Width, ""));
                e.Item.SubItems.Add(Common.GetValueDef(item.Info, CaptureItem.InfoKey.Height, ""));
                e.Item.SubItems.Add(Common.GetValueDef(item.Info, CaptureItem.InfoKey.TextCapture, ""));
                e.Item.SubItems.Add(Common.GetValueDef(item.Info, CaptureItem.InfoKey.URL, ""));
                e.Item.SubItems.Add(item.LastModified.ToString());
            }
        }

        /// <summary>
        /// Every virtual item is drawn with the list view's default rendering.
        /// </summary>
        void DrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }
        #endregion

        #region イベントハンドラー(Sort)
        /// <summary>
        /// Each sort menu handler passes its own key to SortList. Modified uses
        /// CaptureItem.SortKey.Modified instead of an InfoKey.
        /// </summary>
        private void menuSortAppName_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.InfoKey.Application);
        }

        private void menuSortDate_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.InfoKey.Date);
        }

        private void menuSortTitle_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.InfoKey.Title);
        }

        private void menuSortMemo_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.InfoKey.UserMemo);
        }

        private void menuSortWidth_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.InfoKey.Width);
        }

        private void menuSortHeight_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.InfoKey.Height);
        }

        private void menuSortTextCapture_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.InfoKey.TextCapture);
        }

        private void menuSortURL_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.InfoKey.URL);
        }

        private void menuSortModified_Click(object sender, EventArgs e)
        {
            this.SortList(CaptureItem.SortKey.Modified);
        }

        /// <summary>
        /// The direction images are refreshed each time the sort menu opens, so they reflect the
        /// sort state at that moment.
        /// </summary>
        private void menuSortOrder_DropDownOpened(object sender, EventArgs e)
        {
            UpadteSortMenu(menuSortAppName, CaptureItem.InfoKey.Application);
            UpadteSortMenu(menuSortDate, CaptureItem.InfoKey.Date);
            UpadteSortMenu(menuSortHeight, CaptureItem.InfoKey.Height);
            UpadteSortMenu(menuSortMemo, CaptureItem.InfoKey.UserMemo);
            UpadteSortMenu(menuSortTitle, CaptureItem.InfoKey.Title);
            UpadteSortMenu(menuSortWidth, CaptureItem.InfoKey.Width);
            UpadteSortMenu(menuSortURL, CaptureItem.InfoKey.URL);
            UpadteSortMenu(menuSortTextCapture, CaptureItem.InfoKey.TextCapture);
            UpadteSortMenu(menuSortModified, CaptureItem.SortKey.Modified);
        }
        #endregion
        #region Interface

        /// <summary>
        /// First restores and foregrounds the window if mNeedNormalize was set. For a capture in
        /// the filtered list, its cached thumbnails and cache are dropped and the list is redrawn.
        /// A capture only in mCaptures gets its cache released. An unknown id sets mNeedUpdateList.
        /// </summary>
        public void NotifyCaptureResult(string inCaptureId)
        {
            if(mNeedNormalize)
            {
                mNeedNormalize = false;

                this.WindowState = FormWindowState.Normal;
                Native.SetForegroundWindow(this.Handle);
            }

            if(string.IsNullOrEmpty(inCaptureId))
            {
                return;
            }

            CaptureItem item = mListTarget.Find(delegate(CaptureItem item2) { return item2.Folder.Equals(inCaptureId); });
            if(item != null)
            {
                string imageKey = Path.GetFileNameWithoutExtension(item.ImageFileName);
                // Removing the keys makes the next RetrieveVirtualItem for this capture find them
                // missing and build them again.
                imageListLarge.Images.RemoveByKey(imageKey);
                imageListSmall.Images.RemoveByKey(imageKey);
                item.ReleaseCache();
                listView1.Invalidate();
            }
            else
            {
                foreach(CaptureItem item2 in mCaptures)
                {
                    if(item2.Folder.Equals(inCaptureId))
                    {
                        item = item2;
                        break;
                    }
                }

                if(item != null)
                {
                    item.ReleaseCache();
                }
                else
                {
                    this.mNeedUpdateList = true;
                }
            }            
        }

        /// <summary>
        /// A value of 0 stands for Details view; any other value is the width of the square large
        /// icons. The setter also runs while mLoading, even when the value is unchanged, so the
        /// initial layout is applied.
        /// </summary>
        public int ViewIconSize
        {
            get
            {
                if (listView1.View == View.Details)
                {
                    return 0;
                }
                else
                {
                    return listView1.LargeImageList.ImageSize.Width;
                }
            }
            set
            {
                if (mLoading || ViewIconSize != value)
                {
                    // The state image list is detached while views and image lists are swapped,
                    // then ilCheckMark is attached again.
                    listView1.StateImageList = null;
                    if (value == 0)
                    {
                        listView1.View = View.Details;
                        listView1.LargeImageList = imageListSmall;
                        ChangeLayout(Orientation.Horizontal);
                    }
                    else
                    {
                        // A size equal to the small list's width reuses imageListSmall. Otherwise
                        // imageListLarge is resized and emptied, because its cached thumbnails
                        // have the old size. For example, a value of 96 with a 16-wide small list
                        // makes imageListLarge 96x96 and empty.
                        if (imageListSmall.ImageSize.Width == value)
                        {
                            listView1.LargeImageList = imageListSmall;
                        }
                        else
                        {
                            listView1.LargeImageList = imageListLarge;
                            imageListLarge.ImageSize = new Size(value, value);
                            imageListLarge.Images.Clear();
                        }
                        listView1.View = View.LargeIcon;
                        ChangeLayout(Orientation.Vertical);
                    }
                    listView1.StateImageList = ilCheckMark;
                }
            }
        }

        /// <summary>
        /// The scroll bars stay disabled while auto zoom is on. UpdateAutoZoom runs only when the
        /// value switches to true.
        /// </summary>
        bool AutoZoom
        {
            get
            {
                return mAutoZoom;
            }
            set
            {
                if (mAutoZoom != value)
                {
                    mAutoZoom = value;

                    hScrollBar1.Enabled = !value;
                    vScrollBar1.Enabled = !value;

                    if (mAutoZoom)
                    {
                        UpdateAutoZoom();
                    }
                }
            }
        }

        #endregion

    }
}
