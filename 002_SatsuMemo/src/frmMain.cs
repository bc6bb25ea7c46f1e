/*
 * Edits the layer of annotation objects drawn over a capture image in the main form. The
 * Add...Object methods take device points and map them back through the inverse of the view matrix
 * into document coordinates. Each then builds a text, figure, mask, line or arrow object and hands
 * it to AddDrawObject, which records an undo state, appends the object to mObjects and selects it.
 * A selection change rebuilds mHandles, object handles first and then eight save-area handles
 * around the capture's clip rectangle, and repaints the editor panel. Painting draws every object
 * except a text object open in the inline editor, and hit testing searches mHandles from the end.
 */
#region Import

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ENLib;
using SatsuMemoLib;
using static SatsuMemoLib.SatsuMemoAPI;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.ComponentModel;

#endregion Import

#region Namespaces

namespace SatsuMemo
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class frmMain : frmBase
    {
        #region Fields and properties

        // マウスイベントのハンドラを蓄えるセット
        private MouseHandlerSet mMouseHandlerSet;

        private bool mAutoZoom = false;

        private bool mLoading = false;

        private bool mNeedNormalize = false;

        private ToolStripItem mDownDrawButton = null;

        private bool mForceExit = true;

        private bool mInternalChanging = false;

        // 線の太さの初期値
        private float mDefaultLineWidth;

        #endregion Fields and properties

        #region Internal fileds

        APIUserClient _LastSelectedAPIClient = null;

        protected int mMarkCount;

        private bool mClipAreaChanged;

        #endregion Internal fileds

        #region Designer fields

        /// <summary>
        /// Controls of the form; the drawing code below reads textEditor, pnlObjectEditor and
        /// pdmEllipse from this set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip toolMenu;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuShape;
        private ToolStripMenuItem menuArrow;
        private ToolStripMenuItem menuLine;
        private ToolStripMenuItem menuText;
        private ToolStripMenuItem menuMark;
        private ToolStripMenuItem menuFigure;
        private ToolStripMenuItem menuMozaic;
        private ToolStripMenuItem menuEdit;
        private ToolStripMenuItem menuUndo;
        private ToolStripMenuItem menuRedo;
        private ToolStripMenuItem menuCut;
        private ToolStripMenuItem menuCopy;
        private ToolStripMenuItem menuPaste;
        private ToolStripMenuItem menuSelectAll;
        private ToolStripMenuItem menuTool;
        private ToolStripMenuItem menuOption;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuContents;
        private ToolStripMenuItem menuIndex;
        private ToolStripMenuItem menuSearch;
        private ToolStripMenuItem menuVersion;
        private ToolStripMenuItem menuClear;
        private ToolStripMenuItem menuSaveArea;
        private ToolStripMenuItem menuSaveAreaSelect;
        private ToolStripMenuItem menuOutput;
        private ToolStripMenuItem menuSaveToClipboard;
        private ToolStripMenuItem menuSavetoDisk;
        private ToolStripMenuItem menuSavetoEvernote;
        private ToolStripMenuItem menuSaveToTwitPic;
        private ToolStripMenuItem menuSaveToTwitDoc;
        private ToolStripMenuItem menuSaveToFTP;
        private ToolStripMenuItem menuSaveToSMTP;
        private ToolStripMenuItem menuSendMail;
        private ToolStripMenuItem menuView;
        private ToolStripMenuItem menuSortOrder;
        private ToolStripMenuItem menu25;
        private ToolStripMenuItem menu50;
        private ToolStripMenuItem menu100;
        private ToolStripMenuItem menu200;
        private ToolStripMenuItem menu400;
        private ToolStripMenuItem menuFitWidth;
        private ToolStripMenuItem menuFitAll;
        private ToolStripMenuItem menuOverLargeIcon;
        private ToolStripMenuItem menuLargeIcon;
        private ToolStripMenuItem menuSmallIcon;
        private ToolStripMenuItem menuDetail;
        private ToolStripMenuItem menuSortAppName;
        private ToolStripMenuItem menuSortDate;
        private ToolStripMenuItem menuSortTitle;
        private ToolStripMenuItem menuSortMemo;
        private ToolStripMenuItem menuSortWidth;
        private ToolStripMenuItem menuSortHeight;
        private ToolStrip toolStyle;
        private ToolStripComboBox cmbFontName;
        private ToolStripButton btnBold;
        private ToolStripButton btnItalic;
        private ToolStripComboBox cmbFontSize;
        private ListViewEx listView1;
        private ColumnHeader clmTitle;
        private ColumnHeader clmAppName;
        private ImageList imageListSmall;
        private ImageList imageListLarge;
        private ColumnHeader clmMemo;
        private ColumnHeader clmDate;
        private ColumnHeader clmImageWidth;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private ColumnHeader clmImageHeight;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem menuCapture;
        private ToolStripMenuItem menuCaptureDesktop;
        private ToolStripMenuItem menuCaptureActiveWindow;
        private ToolStripMenuItem menuCaptureSelect;
        private ToolStripMenuItem menuEditCaptureInfo;
        private ToolStripMenuItem menuAutoDelete;
        private ToolStripMenuItem menuDeleteUnlocked;
        private ToolStripMenuItem menuDeleteLocked;
        private PanelEx pnlObjectEditor;
        private HScrollBar hScrollBar1;
        private VScrollBar vScrollBar1;
        private ImageList ilCheckMark;
        private SplitContainer splitContainer1;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolShape;
        private ToolStripButton btnSelect;
        private ToolStripButton btnText;
        private ToolStripButton btnArrow;
        private ToolStripButton btnLine;
        private ToolStripButton btnMask;
        private ToolStripButton btnUndo;
        private ToolStripButton btnRedo;
        private ContextMenuStrip contextMenuForList;
        private ToolStripMenuItem cmSaveToClipboard;
        private ToolStripMenuItem cmSavetoDisk;
        private ToolStripMenuItem cmSavetoEvernote;
        private ToolStripMenuItem cmSaveToTwitPic;
        private ToolStripMenuItem menuTD;
        private ToolStripMenuItem cmSaveToFTP;
        private ToolStripMenuItem menuSaveSMT;
        private ToolStripMenuItem cmAutoDelete;
        private ToolStripMenuItem cmDeleteUnlocked;
        private ToolStripMenuItem cmDeleteLocked;
        private ToolStrip toolOutput;
        private ToolStripButton btnSaveToClipboard;
        private ToolStripButton btnSendMail;
        private ToolStripButton btnEvernote;
        private ToolStripButton btnSaveToTwitPic;
        private ToolStripButton btnSaveToFTP;
        private RichTextBoxEx textEditor;
        private ToolStripButton btnUnderline;
        private ToolStripButton btnForeColor;
        private ColorDialog colorDialog1;
        private ToolStripMenuItem menuSaveAreaAll;
        private ToolStripButton btnSavetoDisk;
        private BackgroundWorker workerListupDeletableTempFiles;
        private ToolStripNumericUpDown cmbLineWidth;
        private ColumnHeader clmTextCapture;
        private ColumnHeader clmURL;
        private ColumnHeader clmModified;
        private ToolStripMenuItem menuSortTextCapture;
        private ToolStripMenuItem menuSortURL;
        private ToolStripMenuItem menuSortModified;
        private ToolStripButton btnDragScroll;
        private ToolStripButton btnTrimming;
        private ToolStrip toolCapture;
        private ToolStripSplitButton btnCapture;
        private ToolStripMenuItem pdmDesktop;
        private ToolStripMenuItem pdmActive;
        private ToolStripMenuItem pdmSelect;
        private ToolStripMenuItem menuRegisterLicense;
        private ToolStrip toolSearch;
        private ToolStripSplitButton btnSearch;
        private ToolStripMenuItem pdmSearchAll;
        private ToolStripMenuItem pdmSearchTitle;
        private ToolStripMenuItem pdmSearchApplication;
        private ToolStripMenuItem pdmSearchTextCapture;
        private ToolStripMenuItem pdmSearchURL;
        private ToolStripMenuItem pdmSearchMemo;
        private ToolStripMenuItem pdmSearchHeight;
        private ToolStripMenuItem pdmSearchWidth;
        private ToolStripMenuItem pdmSearchDate;
        private ToolStripMenuItem pdmSearchModified;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton btnClearSearchResult;
        private ToolStripComboBox textSearch;
        private ToolStripMenuItem cmRenameCapture;
        private ToolStripMenuItem cmEditCaptureInfo;
        private ToolStripMenuItem 形式を選択してコピーSToolStripMenuItem;
        private ToolStripMenuItem cmCopyAsText;
        private ToolStripMenuItem cmCopyAsBitmap;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusCount;
        private ToolStripSplitButton btnShape;
        private ToolStripMenuItem pdmRectangle;
        private ToolStripMenuItem pdmEllipse;
        private ContextMenuStrip contextMenuForEdit;
        private ToolStripMenuItem cmCutObject;
        private ToolStripMenuItem cmCopyObject;
        private ToolStripMenuItem cmPasteObject;
        private ToolStripMenuItem cmClearObject;
        private ToolStripMenuItem cmCopySourceURL;
        private ToolStripMenuItem cmOpenSourceURL;
        private ToolStripMenuItem menuHomePage;
        private ToolStripMenuItem menuUserReg;
        private ToolStripMenuItem menuBuy;
        private ToolStripMenuItem menuCheckUpdate;
        private ToolStripSplitButton btnMark;
        private ToolStripSplitButton btnBackColor;
        private ToolStripTrackBar sliderBackAlpha;
        private ToolStripSeparator sepItemShape;
        private ToolStripMenuItem cmRectangle;
        private ToolStripMenuItem cmEllipse;
        private ToolStripTrackBar trackZoom;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem cmSaveAreaAll;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStrip toolSendToApp;
        private ToolStripSplitButton btnSendToApp;

        #endregion Designer fields

        #region Declares

        /// <summary>
        /// Win32 call that returns the id of the thread that created the window and writes the
        /// owning process id to processId; SetLastError lets a failure code be read afterwards
        /// through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out UInt32 processId);

        #endregion Declares

        #region objEdit

        /// <summary>
        /// Paints the annotation objects onto inGraphics. It works on a copy of mObjects so that
        /// removing the edited text object from the list leaves the real object list untouched.
        /// </summary>
        private void DrawAllObjects(Graphics inGraphics) {
            List<DrawObject> lObjects = new List<DrawObject>();
            lObjects.AddRange(mObjects);
            // A DOText in the editor's Tag is being edited in place: it is left out of the painted
            // set, since the rich text box shows its text, and only its frame is outlined in
            // black.
            if (textEditor.Tag != null) {
                DOText lEditing = (DOText)textEditor.Tag;
                lObjects.Remove(lEditing);
                DrawObjectUtils.DrawAllObjects(inGraphics, lObjects);
                inGraphics.DrawRectangle(Pens.Black, lEditing.Frame.X, lEditing.Frame.Y, lEditing.Frame.Width, lEditing.Frame.Height);
            } else {
                // With no object under edit, every object is drawn from the original list.
                DrawObjectUtils.DrawAllObjects(inGraphics, mObjects);
                // The editor is shown without an existing DOText in its Tag. Its control bounds
                // are converted by Common.ToLogicalRect using the current graphics transform, and
                // the rounded result is outlined to frame the text being typed.
                if (textEditor.Visible) {
                    RectangleF lDeviceRect = Common.ToLogicalRect(inGraphics.Transform, textEditor.Bounds);
                    inGraphics.DrawRectangle(Pens.Black, Rectangle.Round(lDeviceRect));
                }
            }
        }

        #region HandleList

        private void DrawHandles(Matrix mtx, Graphics inGraphics) {
            // Each handle receives the view matrix, so handles are drawn from their own stored
            // positions with the same transform used for hit testing.
            mHandles.ForEach(delegate(ObjectHandle handle) {
                handle.Draw(mtx, inGraphics);
            });
        }

        /// <summary>
        /// Rebuilds all handles from scratch whenever the selection changes. Object handles are
        /// added first and save-area handles last, so the save-area handles sit at the end of
        /// mHandles.
        /// </summary>
        private void ObjSelectionChanged() {
            mHandles.Clear();
            mSelected.ForEach(delegate(DrawObject X) {
                CreateHandleForObject(X);
            });
            // Save-area handles are recreated even when nothing is selected, as long as a capture
            // item is current.
            CreateHandlesForSaveArea();
            pnlObjectEditor.Invalidate();
            // The toolbar shows the selected objects' style when there is a selection and falls
            // back to the default style otherwise.
            if (mSelected.Count > 0)
                SelectPropertiesToToolbar();
            else
                DefaultPropertiesToToolbar();
        }
        #endregion HandleList

        /// <summary>
        /// Adds eight always-enabled handles around the clip rectangle of the current capture item,
        /// or none when there is no current item.
        /// </summary>
        private void CreateHandlesForSaveArea() {
            CaptureItem lCapture;
            lCapture = GetCurrentCaptureItem();
            if (lCapture != null) {
                RectangleF lClipRect = GetClipArea(lCapture);
                ObjectHandle lHandle;
                // Each handle is built with an ordinary corner or edge kind and added, then
                // relabelled with the matching SA kind. This keeps it apart from the object
                // handles that use the plain kinds.
                lHandle = new ObjectHandle(lClipRect, ObjectHandle.Kind.TopLeft, true);
                mHandles.Add(lHandle);
                lHandle.HandleKind = ObjectHandle.Kind.SATopLeft;
                lHandle = new ObjectHandle(lClipRect, ObjectHandle.Kind.Top, true);
                mHandles.Add(lHandle);
                lHandle.HandleKind = ObjectHandle.Kind.SATop;
                lHandle = new ObjectHandle(lClipRect, ObjectHandle.Kind.TopRight, true);
                mHandles.Add(lHandle);
                lHandle.HandleKind = ObjectHandle.Kind.SATopRight;
                lHandle = new ObjectHandle(lClipRect, ObjectHandle.Kind.Left, true);
                mHandles.Add(lHandle);
                lHandle.HandleKind = ObjectHandle.Kind.SALeft;
                lHandle = new ObjectHandle(lClipRect, ObjectHandle.Kind.Right, true);
                mHandles.Add(lHandle);
                lHandle.HandleKind = ObjectHandle.Kind.SARight;
                lHandle = new ObjectHandle(lClipRect, ObjectHandle.Kind.BottomLeft, true);
                mHandles.Add(lHandle);
                lHandle.HandleKind = ObjectHandle.Kind.SABottomLeft;
                lHandle = new ObjectHandle(lClipRect, ObjectHandle.Kind.Bottom, true);
                mHandles.Add(lHandle);
                lHandle.HandleKind = ObjectHandle.Kind.SABottom;
                lHandle = new ObjectHandle(lClipRect, ObjectHandle.Kind.BottomRight, true);
                mHandles.Add(lHandle);
                lHandle.HandleKind = ObjectHandle.Kind.SABottomRight;
            }
        }

        /// <summary>
        /// Returns the rectangle, in document coordinates, that is treated as the save area of the
        /// capture.
        /// </summary>
        private RectangleF GetClipArea(CaptureItem item) {
            RectangleF lClipRect = (RectangleF)item.ClipArea;
            // An empty stored clip area means none has been set, so a default rectangle is derived
            // instead.
            if (lClipRect.IsEmpty) {
                RectangleF lImageRect = new RectangleF(PointF.Empty, (SizeF)item.Image.Size);
                // The image rectangle is centred on the origin. For an 800x600 image this gives
                // X=-400, Y=-300, Width=800, Height=600.
                lImageRect.Offset(-lImageRect.Width / 2, -lImageRect.Height / 2);
                lClipRect = lImageRect;
                // The default is grown to also cover the minimum bounds of all annotation objects,
                // so objects drawn outside the image stay inside the save area.
                RectangleF lBounds = DrawObjectUtils.GetMinimumBounds(mObjects);
                lClipRect = RectangleF.Union(lClipRect, lBounds);
            }
            return lClipRect;
        }

        /// <summary>
        /// Adds handles for one selected object. Rectangle-style objects get eight handles on their
        /// Frame, a DOLine gets two endpoint handles, and any other object gets none.
        /// </summary>
        private void CreateHandleForObject(DrawObject inObj) {
            // Handles are enabled only when exactly one object is selected; with a multiple
            // selection they are created but disabled.
            bool lEnabled = (mSelected.Count == 1);
            if (inObj is RectStyleDrawObject) {
                RectangleF lBounds = ((RectStyleDrawObject)inObj).Frame;
                ObjectHandle.Kind[] lKinds = new ObjectHandle.Kind[] { ObjectHandle.Kind.TopLeft, ObjectHandle.Kind.Top, ObjectHandle.Kind.TopRight, ObjectHandle.Kind.Left, ObjectHandle.Kind.Right, ObjectHandle.Kind.BottomLeft, ObjectHandle.Kind.Bottom, ObjectHandle.Kind.BottomRight };
                Array.ForEach(lKinds, delegate(ObjectHandle.Kind kind) {
                    ObjectHandle lHandle;
                    lHandle = new ObjectHandle(lBounds, kind, lEnabled);
                    mHandles.Add(lHandle);
                });
            } else {
                // Point1 and Point2 mark the start and end point of the line, in that order.
                if (inObj is DOLine) {
                    DOLine lLine = (DOLine)inObj;
                    mHandles.Add(new ObjectHandle(lLine.StartPoint, ObjectHandle.Kind.Point1, lEnabled));
                    mHandles.Add(new ObjectHandle(lLine.EndPoint, ObjectHandle.Kind.Point2, lEnabled));
                }
            }
        }
        #endregion

        #region AddDrawObject

        /// <summary>
        /// Turns the inline rich text editor into a DOText whose frame matches the editor's
        /// on-screen position, with its text and the current font and colours.
        /// </summary>
        private void AddTextObject(Matrix mtx, RichTextBoxEx editor) {
            // The matrix is cloned before Invert so the caller's view matrix is not changed; the
            // using block disposes the clone.
            using (Matrix lMtx = mtx.Clone()) {
                lMtx.Invert();
                // The editor's top-left and bottom-right corners are in control (device)
                // coordinates, and the inverted matrix maps them to document coordinates.
                PointF[] lPoints = new PointF[] { new PointF(editor.Left, editor.Top), new PointF(editor.Bounds.Right, editor.Bounds.Bottom) };
                lMtx.TransformPoints(lPoints);
                // RectFromPoint builds the frame from the two mapped corners.
                RectangleF lRect = Common.RectFromPoint(lPoints[0], lPoints[1]);
                DOText lObject = new DOText();
                lObject.Frame = lRect;
                lObject.Text = editor.Text;
                lObject.Font = CurrentFont;
                lObject.ForeColor = CurrentFrontColor;
                lObject.BackColor = CurrentBackColor;
                AddDrawObject(lObject);
            }
        }
        
        /// <summary>
        /// Common last step of every Add...Object method.
        /// </summary>
        private void AddDrawObject(DrawObject inObject) {
            // The undo snapshot is taken before the object is added, so an undo returns to the
            // state without it.
            PushToUndoListAndClearRedoList();
            mObjects.Add(inObject);
            // The new object becomes the selection, which rebuilds handles and the toolbar.
            SelectObject(inObject);
        }
        #endregion

        /// <summary>
        /// 四角か楕円の図形を追加する。
        /// </summary>
        private void AddFigureObject(Matrix mtx, Point inPoint1, Point inPoint2) {
            // Same device-to-document mapping as AddTextObject: clone, invert, then transform both
            // drag points.
            using (Matrix lMtx = mtx.Clone()) {
                lMtx.Invert();
                PointF[] lPoints = new PointF[] { new PointF(inPoint1.X, inPoint1.Y), new PointF(inPoint2.X, inPoint2.Y) };
                lMtx.TransformPoints(lPoints);
                RectangleF lRect;

                lRect = Common.RectFromPoint(lPoints[0], lPoints[1]);

                DOFigure lObject = new DOFigure();
                lObject.Frame = lRect;
                lObject.ForeColor = CurrentFrontColor;
                // Only the outline colour and line width are taken from the current settings; the
                // back colour is not set here.
                lObject.LineWidth = CurrentLineWidth;

                // The shape follows the ellipse menu item on the shape split button: an ellipse
                // when it is checked, a box otherwise.
                if (pdmEllipse.Checked)
                    lObject.Shape = DOFigure.FigureShape.Ellipse;
                else
                    lObject.Shape = DOFigure.FigureShape.Box;

                AddDrawObject(lObject);
            }
        }

        /// <summary>
        /// マスクを引く
        /// </summary>
        private void AddMaskObject(Matrix mtx, Point inPoint1, Point inPoint2) {
            // Maps the drag rectangle to document coordinates the same way; the mask gets only a
            // frame and no colour or width.
            using (Matrix lMtx = mtx.Clone()) {
                lMtx.Invert();
                PointF[] lPoints = new PointF[] { new PointF(inPoint1.X, inPoint1.Y), new PointF(inPoint2.X, inPoint2.Y) };
                lMtx.TransformPoints(lPoints);
                RectangleF lRect;

                lRect = Common.RectFromPoint(lPoints[0], lPoints[1]);

                DOMask lObject = new DOMask();
                lObject.Frame = lRect;

                AddDrawObject(lObject);
            }
        }

        /// <summary>
        /// 直線を引く
        /// </summary>
        private void AddLineObject(Matrix mtx, Point inPoint1, Point inPoint2) {
            // Maps both drag points to document coordinates without building a rectangle, so the
            // drag direction is kept.
            using (Matrix lMtx = mtx.Clone()) {
                lMtx.Invert();
                PointF[] lPoints = new PointF[] { new PointF(inPoint1.X, inPoint1.Y), new PointF(inPoint2.X, inPoint2.Y) };
                lMtx.TransformPoints(lPoints);

                DOLine lObject = new DOLine();
                // The first drag point becomes StartPoint and the second EndPoint, unchanged in
                // order.
                lObject.StartPoint = lPoints[0];
                lObject.EndPoint = lPoints[1];
                lObject.ForeColor = CurrentFrontColor;
                lObject.LineWidth = CurrentLineWidth;
                AddDrawObject(lObject);
            }
        }

        /// <summary>
        /// 矢印を引く。
        /// </summary>
        private void AddArrowObject(Matrix mtx, Point inPoint1, Point inPoint2) {
            // Built like AddLineObject; the start and end are kept as dragged, which sets the
            // arrow's direction.
            using (Matrix lMtx = mtx.Clone()) {
                lMtx.Invert();
                PointF[] lPoints = new PointF[] { new PointF(inPoint1.X, inPoint1.Y), new PointF(inPoint2.X, inPoint2.Y) };
                lMtx.TransformPoints(lPoints);

                DOArrow lObject = new DOArrow();
                lObject.StartPoint = lPoints[0];
                lObject.EndPoint = lPoints[1];
                lObject.ForeColor = CurrentFrontColor;
                lObject.LineWidth = CurrentLineWidth;

                AddDrawObject(lObject);
            }
        }

        /// <summary>
        /// マウスポインタの下にあるオブジェクトのハンドルへの参照を返す
        /// </summary>
        private ObjectHandle GetObjectHandleAtDevicePoint(Matrix mtx, Point inDevicePoint) {
            // FindLast gives priority to handles added later, so where they overlap, save-area
            // handles win over object handles. It returns null when no handle bounds, computed
            // through mtx, contain the point.
            return mHandles.FindLast(delegate(ObjectHandle H) { return H.GetHandleBounds(mtx).Contains(inDevicePoint); });
        }
    }
}

#endregion Namespaces
