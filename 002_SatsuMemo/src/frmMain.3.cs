/*
 * Main window logic for a screen-capture list with a shape editor. The form keeps all captures in
 * mCaptures, and the list view indexes either that collection or a narrower mListTarget list.
 * Shapes for the capture in the editor live in mObjects. Switching captures saves them back as XML
 * under mCurrentCaptureID and then loads the next capture's shapes. Zoom and the two scroll bars
 * feed GetImageToPaintMatrix, which maps image coordinates to the editor panel. frmMain_Load
 * restores the saved layout and tool state, and the first activation runs the license and update
 * checks.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Web;
using System.Xml;
using System.Collections;
using SatsuMemo.Properties;

using SatsuMemoLib;
namespace SatsuMemo
{
    public partial class frmMain : frmBase
    {
        /// <summary>
        /// Drawing objects of the capture currently open in the editor; SaveShapeObjects serializes
        /// this list and LoadShapeObjects replaces it.
        /// </summary>
        private System.Collections.Generic.List<DrawObject> mObjects = new System.Collections.Generic.List<DrawObject>();
        private System.Collections.Generic.List<DrawObject> mSelected = new System.Collections.Generic.List<DrawObject>();
        private System.Collections.Generic.List<ObjectHandle> mHandles = new System.Collections.Generic.List<ObjectHandle>();
        /// <summary>
        /// Undo and redo history; LoadShapeObjects clears both, so history never spans two
        /// captures.
        /// </summary>
        private System.Collections.Generic.Stack<UndoData> mUndoList = new System.Collections.Generic.Stack<UndoData>();
        private System.Collections.Generic.Stack<UndoData> mRedoList = new System.Collections.Generic.Stack<UndoData>();
        /// <summary>
        /// Every capture item; mListTarget, when not empty, holds the subset the list view shows.
        /// </summary>
        protected SatsuMemoLib.CaptureCollection mCaptures = new SatsuMemoLib.CaptureCollection();
        private bool mFirstTimeToList = true;
        /// <summary>
        /// Search state kept across calls, starting from an empty ID, index -1 and an empty search
        /// text.
        /// </summary>
        private string mLastItemId = string.Empty;
        private int mLastIndex = -1;
        private string mSearchString = string.Empty;
        /// <summary>
        /// Scale from image pixels to panel pixels, so 1.0 is actual size.
        /// </summary>
        private float Zoom
        {
            get
            {
                return this.mZoom;
            }
            set
            {
                // Clamps to the zoom control's range divided by 100; with the 25..800 range set in
                // frmMain_Load that is 0.25..8, so 12 becomes 8.
                value = Math.Max(Math.Min(value, (float)this.trackZoom.NumericUpDown.Maximum / 100f), (float)this.trackZoom.NumericUpDown.Minimum / 100f);
                bool flag = this.mZoom != value;
                if (flag)
                {
                    this.mZoom = value;
                    // Updating the control inside DoInternalChange stops
                    // NumericUpDown_ValueChanged from treating the change as user input, turning
                    // AutoZoom off and setting Zoom again.
                    this.DoInternalChange(delegate
                    {
                        // Stores the zoom as a percentage, for example 0.5 becomes 50.
                        this.trackZoom.NumericUpDown.Value = (int)(mZoom * 100f);
                    });
                    this.pnlObjectEditor.Invalidate();
                }
            }
        }
        /// <summary>
        /// Default text font, 20 pixels high in the system font family; frmMain_Load replaces it
        /// with the last used font when one was saved.
        /// </summary>
        private Font mDefaultFont = new Font(SystemFonts.DefaultFont.FontFamily, 20f, FontStyle.Regular, GraphicsUnit.Pixel);
        private float mZoom = 0.5f;
        /// <summary>
        /// ID of the capture whose shapes are in mObjects; ChangeEditCapture saves under the old ID
        /// before changing it.
        /// </summary>
        private string mCurrentCaptureID = string.Empty;
        private Cursor mOpenHandCursor = new Cursor(new MemoryStream(Properties.Resources.CursorOpenHand));
        private Cursor mCloseHandCursor = new Cursor(new MemoryStream(Properties.Resources.CursorCloseHand));
        private Cursor mTrimmingCursor = new Cursor(new MemoryStream(Properties.Resources.CursorTrimming));
        /// <summary>
        /// When empty, list-view indices map straight into mCaptures; otherwise they index this
        /// list (see GetCaptureItemFromListIndex).
        /// </summary>
        private System.Collections.Generic.List<CaptureItem> mListTarget = new System.Collections.Generic.List<CaptureItem>();
        /// <summary>
        /// Tool buttons that behave like a radio group, each with its normal and highlighted icon.
        /// </summary>
        private System.Collections.Generic.List<ToolButtonItem> mDrawToolGroup = new System.Collections.Generic.List<ToolButtonItem>();
        /// <summary>
        /// Makes the license, update and trial checks in frmMain_Activated happen on the first
        /// activation only.
        /// </summary>
        private bool mFirstActivated = true;
        private System.DateTime mNextUpdateThumbnail = System.DateTime.Now.AddSeconds(1.0);
        private System.DateTime mNextAutoSaveObjects = System.DateTime.Now.AddSeconds(2.0);
        private bool mNeedUpdateList = true;
        public Color mDefaultForeColor = Color.Black;
        public Color mDefaultBackColor = Color.Transparent;
        private System.Collections.Generic.List<ToolStripItem> mAddedForAPIClients = new System.Collections.Generic.List<ToolStripItem>();
        public frmMain()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Restores each strip's panel and position from the settings keys "&lt;name&gt;Parent" and
        /// "&lt;name&gt;Location". It then re-adds the strips in sorted order, because a
        /// ToolStripPanel lays strips out by control order rather than only by Location.
        /// </summary>
        private void LoadToolStripSettings(ToolStripContainer inContainer, ToolStrip[] inStripList)
        {
            ToolStripData[] posData = new ToolStripData[inStripList.Length];
            int idx = 0;
            Array.ForEach<ToolStrip>(inStripList, delegate(ToolStrip ig)
            {
                // Any value other than Left, Right or Bottom, including an empty string, docks the
                // strip at the top.
                string text = (string)Settings.Default[ig.Name + "Parent"];
                if (text == "Left")
                {
                    ig.Parent = inContainer.LeftToolStripPanel;
                }
                else if (text == "Right")
                {
                    ig.Parent = inContainer.RightToolStripPanel;
                }
                else if (text == "Bottom")
                {
                    ig.Parent = inContainer.BottomToolStripPanel;
                }
                else
                {
                    ig.Parent = inContainer.TopToolStripPanel;
                }
                Point pos = (Point)Settings.Default[ig.Name + "Location"];
                ig.Location = pos;
                posData[idx].strip = ig;
                // Uses the first character of the parent panel's name as a sort key, so strips are
                // grouped by panel.
                posData[idx].parantNo = (int)ig.Parent.Name[0];
                posData[idx].pos = ig.Location;
                idx++;
            });
            // Orders by panel, then by row (Y), then left to right (X). For example, strips at
            // (0,25) and (0,0) in the same panel sort with the Y=0 strip first.
            Array.Sort<ToolStripData>(posData, delegate(ToolStripData strip1, ToolStripData strip2)
            {
                return (strip1.parantNo != strip2.parantNo) ? (strip1.parantNo - strip2.parantNo) : ((strip1.pos.Y != strip2.pos.Y) ? (strip1.pos.Y - strip2.pos.Y) : (strip1.pos.X - strip2.pos.X));
            });
            Array.ForEach<ToolStripData>(posData, delegate(ToolStripData ih)
            {
                // Re-adding in sorted order, with BringToFront on each, sets the docking order so
                // the panel places strips in the saved sequence.
                ih.strip.Parent.Controls.Add(ih.strip);
                ih.strip.BringToFront();
            });
        }
        /// <summary>
        /// Single-strip version that reads the settings under an explicit tag name instead of the
        /// strip's own name.
        /// </summary>
        private void LoadToolStripSettings(string inTagName, ToolStripContainer inContainer, ToolStrip inStrip)
        {
            string left = (string)Settings.Default[inTagName + "Parent"];
            if (left == "Left")
            {
                inStrip.Parent = inContainer.LeftToolStripPanel;
            }
            else if (left == "Right")
            {
                inStrip.Parent = inContainer.RightToolStripPanel;
            }
            else if (left == "Bottom")
            {
                inStrip.Parent = inContainer.BottomToolStripPanel;
            }
            else
            {
                inStrip.Parent = inContainer.TopToolStripPanel;
            }
            Point location = (Point)Settings.Default[inTagName + "Location"];
            inStrip.Location = location;
        }
        /// <summary>
        /// Writes the counterpart keys read by LoadToolStripSettings. If the strip is in none of
        /// the four panels, an empty string is saved, which loading maps to the top panel.
        /// </summary>
        private void SaveToolStripSettings(string inTagName, ToolStripContainer inContainer, ToolStrip inStrip)
        {
            string text = "";
            if (inContainer.LeftToolStripPanel == inStrip.Parent)
            {
                text = "Left";
            }
            else if (inContainer.TopToolStripPanel == inStrip.Parent)
            {
                text = "Top";
            }
            else if (inContainer.RightToolStripPanel == inStrip.Parent)
            {
                text = "Right";
            }
            else if (inContainer.BottomToolStripPanel == inStrip.Parent)
            {
                text = "Bottom";
            }
            Settings.Default[inTagName + "Parent"] = text;
            Point location = inStrip.Location;
            Settings.Default[inTagName + "Location"] = location;
        }
        /// <summary>
        /// Brings an already running agent to the front. The flag is only set if that call returns
        /// without throwing; otherwise the agent executable is started from the application folder,
        /// if the file exists.
        /// </summary>
        private static void StartAgent()
        {
            bool agentFound = false;
            Common.IgnoreError(delegate
            {
                InstanceController.BringToFront("jp.co.bravonix.SatsuMemoAgent");
                agentFound = true;
            });
            if (!agentFound)
            {
                string text = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SatsuMemoAgent.exe");
                bool flag = File.Exists(text);
                if (flag)
                {
                    Process.Start(text);
                }
            }
        }
        /// <summary>
        /// Lists every installed font family and selects the one matching the default font's name.
        /// The size box shows the default font's Size, 20 for the built-in default.
        /// </summary>
        private void SetupFontMenu()
        {
            FontFamily[] source = FontFamily.Families;
            foreach (FontFamily fontFamily in source)
            {
                this.cmbFontName.Items.Add(fontFamily.Name);
                bool flag = fontFamily.Name.Equals(this.mDefaultFont.Name);
                if (flag)
                {
                    this.cmbFontName.SelectedIndex = this.cmbFontName.Items.Count - 1;
                }
            }
            this.cmbFontSize.Text = this.mDefaultFont.Size.ToString();
        }
        /// <summary>
        /// Substitutes the application's product name for the "$(AppName)" placeholder in a menu
        /// caption.
        /// </summary>
        private void ReplaceMenuItemString(ToolStripMenuItem inMenuItem)
        {
            inMenuItem.Text = inMenuItem.Text.Replace("$(AppName)", Application.ProductName);
        }
        private void UpdateTitle()
        {
            this.Text = Application.ProductName;
        }
        /// <summary>
        /// Edit mode means the editor panel has focus; any other focus counts as list mode.
        /// </summary>
        private bool IsEditMode
        {
            get
            {
                return this.pnlObjectEditor.Focused;
            }
        }
        private bool IsListMode
        {
            get
            {
                return !this.IsEditMode;
            }
        }
        private bool IsListSelected
        {
            get
            {
                return this.listView1.SelectedIndices.Count > 0;
            }
        }
        /// <summary>
        /// Returns null for an index outside mCaptures instead of throwing.
        /// </summary>
        protected CaptureItem GetCaptureFromAll(int inIndex)
        {
            CaptureItem result = null;
            bool flag = this.mCaptures.IsValidIndex(inIndex);
            if (flag)
            {
                result = this.mCaptures[inIndex];
            }
            return result;
        }
        /// <summary>
        /// Maps a list-view row to its capture. With no narrowed list the row indexes all captures;
        /// otherwise it indexes mListTarget, and a row outside that list gives null.
        /// </summary>
        protected CaptureItem GetCaptureItemFromListIndex(int inIndex)
        {
            CaptureItem result = null;
            bool flag = this.mListTarget.Count == 0;
            if (flag)
            {
                result = this.GetCaptureFromAll(inIndex);
            }
            else
            {
                bool flag2 = inIndex >= 0 && inIndex < this.mListTarget.Count;
                if (flag2)
                {
                    result = this.mListTarget[inIndex];
                }
            }
            return result;
        }
        /// <summary>
        /// All selected items are resolved before any action runs, so an action that changes the
        /// list or selection does not disturb the enumeration of SelectedIndices.
        /// </summary>
        private void ForeachSelectedCaptureItem(Action<CaptureItem> inAction)
        {
            System.Collections.Generic.List<CaptureItem> list = new System.Collections.Generic.List<CaptureItem>();
            foreach (int current in this.listView1.SelectedIndices)
            {
                list.Add(this.GetCaptureItemFromListIndex(current));
            }
            foreach (CaptureItem current2 in list)
            {
                inAction.Invoke(current2);
            }
        }
        /// <summary>
        /// Only runs in list mode with at least one row selected.
        /// </summary>
        private void ListItemToClipboard(bool copyText, bool copyImage)
        {
            bool flag = this.IsListMode && this.IsListSelected;
            if (flag)
            {
                // Writes the editor's shapes back to their capture first, so the stored shapes are
                // current before the output file is created.
                this.SaveShapeObjects(this.mCurrentCaptureID);
                this.ForeachSelectedCaptureItem(delegate(CaptureItem item)
                {
                    DataObject dataObject = new DataObject();
                    // The text placed on the clipboard is the path of this output file, and the
                    // file is marked for deletion when the program ends.
                    string text = item.CreateImageFileForOutput();
                    using (Stream stream = File.OpenRead(text))
                    {
                        if (copyImage)
                        {
                            // The copy no longer needs the stream, which is closed before the
                            // clipboard takes the image.
                            using (Image image = Image.FromStream(stream))
                            {
                                dataObject.SetImage(new Bitmap(image));
                            }
                        }
                        if (copyText)
                        {
                            dataObject.SetText(text);
                        }
                        Common.DeleteFileOnTerminate(text);
                    }
                    // The clipboard is cleared and set once per item, so with several rows
                    // selected only the last item's data remains.
                    Clipboard.Clear();
                    Clipboard.SetDataObject(dataObject);
                    // The agent is told about the copy only when both text and image were
                    // requested.
                    if (copyText)
                    {
                        if (copyImage)
                        {
                            this.NotifyCopyToClipboard();
                        }
                    }
                });
            }
        }
        /// <summary>
        /// Sends a notification to the agent process; Common.IgnoreError wraps the call, so a
        /// missing agent does not stop the caller.
        /// </summary>
        private void NotifyCopyToClipboard()
        {
            Common.IgnoreError(delegate
            {
                IAgentController controller = AgentController.GetController("jp.co.bravonix.SatsuMemoAgent");
                controller.NotifyCopyToClipboard();
            });
        }
        private void NotifyMessage(string p)
        {
            Common.IgnoreError(delegate
            {
                IAgentController controller = AgentController.GetController("jp.co.bravonix.SatsuMemoAgent");
                controller.NotifyMessage(p);
            });
        }
        /// <summary>
        /// Builds the transform from image coordinates to panel pixels: scale by Zoom, move the
        /// origin to the panel centre, then shift by the scroll position.
        /// </summary>
        private Matrix GetImageToPaintMatrix(Size inImageSize)
        {
            Matrix matrix = new Matrix();
            float zoom = this.Zoom;
            matrix.Scale(zoom, zoom);
            matrix.Translate((float)this.pnlObjectEditor.Width / 2f, (float)this.pnlObjectEditor.Height / 2f, MatrixOrder.Append);
            // Total horizontal travel is the panel width plus the zoomed image width, minus a 32
            // pixel margin.
            float num = (float)this.pnlObjectEditor.Width + (float)inImageSize.Width * this.Zoom - 32f;
            // Pixels per scroll unit. With a 800 px panel, a 1000 px image at zoom 0.5, Minimum 0,
            // Maximum 110 and LargeChange 10, the travel is 1268 px, so each unit is 12.68 px.
            float num2 = num / (float)(this.hScrollBar1.Maximum - this.hScrollBar1.Minimum - this.hScrollBar1.LargeChange);
            // Scroll position relative to the middle of the usable range; in the example above the
            // middle is 50, so Value 0 gives -50 and shifts the image by +634 px.
            float num3 = (float)this.hScrollBar1.Value - (float)(this.hScrollBar1.Maximum + this.hScrollBar1.Minimum - this.hScrollBar1.LargeChange) / 2f;
            float num4 = (float)this.pnlObjectEditor.Height + (float)inImageSize.Height * this.Zoom - 32f;
            float num5 = num4 / (float)(this.vScrollBar1.Maximum - this.vScrollBar1.Minimum - this.vScrollBar1.LargeChange);
            float num6 = (float)this.vScrollBar1.Value - (float)(this.vScrollBar1.Maximum + this.vScrollBar1.Minimum - this.vScrollBar1.LargeChange) / 2f;
            matrix.Translate(-num2 * num3, -num5 * num6, MatrixOrder.Append);
            return matrix;
        }
        /// <summary>
        /// Fits the current capture into the panel by taking the fitted width over the image width.
        /// A 1600 px wide image fitted to 800 px gives zoom 0.5. It then resets both scroll bars to
        /// 0; with no focused capture nothing changes.
        /// </summary>
        private void UpdateAutoZoom()
        {
            CaptureItem currentCaptureItem = this.GetCurrentCaptureItem();
            bool flag = currentCaptureItem != null;
            if (flag)
            {
                Size size = Common.InscribedSize(currentCaptureItem.Image.Size, this.pnlObjectEditor.Size);
                float num = (float)((float)size.Width / (float)currentCaptureItem.Image.Width);
                bool flag2 = this.Zoom != num;
                if (flag2)
                {
                    this.Zoom = num;
                }
                this.hScrollBar1.Value = 0;
                this.vScrollBar1.Value = 0;
            }
        }
        /// <summary>
        /// The capture under the list view's focused item, which can differ from the selection;
        /// null when no item has focus.
        /// </summary>
        private CaptureItem GetCurrentCaptureItem()
        {
            CaptureItem result = null;
            bool flag = this.listView1.FocusedItem != null;
            if (flag)
            {
                int index = this.listView1.FocusedItem.Index;
                result = this.GetCaptureItemFromListIndex(index);
            }
            return result;
        }
        /// <summary>
        /// Places the text box over the editor where text will be typed. The font is scaled by Zoom
        /// so the on-screen text matches the size it will be drawn at.
        /// </summary>
        private void StartTextInput(Matrix mtx, Point inPoint1, Point inPoint2)
        {
            this.textEditor.Clear();
            this.textEditor.Tag = null;
            using (Font currentFont = this.CurrentFont)
            {
                this.textEditor.Font = new Font(currentFont.FontFamily, currentFont.Size * Zoom, currentFont.Style, currentFont.Unit);
            }
            // True when the mark tool is the active drawing tool.
            bool flag = this.mDownDrawButton == this.btnMark;
            RectangleF logicalRect = Common.RectFromPoint(Common.ToLogicalPoint(mtx, inPoint1), Common.ToLogicalPoint(mtx, inPoint2));
            // A drag at least 16 by 16 in image units is used as the text box rectangle, in panel
            // coordinates. A smaller drag counts as a click and only sets the position.
            bool flag2 = logicalRect.Width >= 16f && logicalRect.Height >= 16f;
            if (flag2)
            {
                this.textEditor.Bounds = Common.RectFromPoint(inPoint1, inPoint2);
            }
            else
            {
                this.textEditor.Location = inPoint1;
                if (flag)
                {
                    // Mark boxes get a fixed size from the font height; a 20 px font gives an 80
                    // by 24 box.
                    this.textEditor.Width = this.textEditor.Font.Height * 4;
                    this.textEditor.Height = this.textEditor.Font.Height * 12 / 10;
                }
            }
            this.textEditor.ForeColor = this.CurrentFrontColor;
            if (flag)
            {
                string text = string.Empty;
                // The mark text is one character counted up from code 9312 by mMarkCount modulo
                // 20, so the 21st mark reuses the first character.
                text += (char)(9312 + mMarkCount % 20);
                mMarkCount++;
                this.textEditor.Text = text;
                this.textEditor.Select(text.Length, 0);

                // Marks become text objects at once without showing the editor; plain text shows
                // the box and waits for typing.
                AddTextObject(mtx, textEditor);
                return;
            }
            this.textEditor.Visible = true;
            this.textEditor.Focus();
        }
        /// <summary>
        /// Order matters: the shapes must be saved under the old ID before mCurrentCaptureID
        /// changes, or they would be stored on the new capture.
        /// </summary>
        private void ChangeEditCapture(string inItemId)
        {
            this.SaveShapeObjects(this.mCurrentCaptureID);
            this.mCurrentCaptureID = inItemId;
            this.LoadShapeObjects(inItemId);
            this.pnlObjectEditor.Invalidate();
        }
        /// <summary>
        /// Wraps the serialized shapes in a &lt;shapes&gt; root and stores them on the capture only
        /// if that XML differs from what is stored or the clip area changed. Returns true only when
        /// it saved; an unknown ID returns false.
        /// </summary>
        private bool SaveShapeObjects(string inCaptureID)
        {
            bool result = false;
            int num = this.IndexOfItemIdFromAll(inCaptureID);
            CaptureItem captureFromAll = this.GetCaptureFromAll(num);
            bool flag = captureFromAll != null;
            if (flag)
            {
                string s = DrawObjectUtils.SaveObjectsToString(this.mObjects);
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><shapes/>");
                xmlDocument.DocumentElement.InnerXml = s;
                bool flag2 = this.mClipAreaChanged || captureFromAll.Shapes.OuterXml != xmlDocument.DocumentElement.OuterXml;
                if (flag2)
                {
                    captureFromAll.Shapes = xmlDocument.DocumentElement;
                    captureFromAll.SaveInfo();
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Resets the clip-area flag and the mark counter, then replaces mObjects with the
        /// capture's stored shapes. An empty shapes element gives an empty list. Undo and redo are
        /// cleared only when the capture is found.
        /// </summary>
        private void LoadShapeObjects(string inCaptureID)
        {
            int num = this.IndexOfItemIdFromAll(inCaptureID);
            this.mClipAreaChanged = false;
            mMarkCount = 0;
            CaptureItem captureFromAll = this.GetCaptureFromAll(num);
            bool flag = captureFromAll != null;
            if (flag)
            {
                DrawObject[] objects = new DrawObject[0];
                string innerXml = captureFromAll.Shapes.InnerXml;
                bool flag2 = !Common.IsEmptyString(innerXml);
                if (flag2)
                {
                    objects = DrawObjectUtils.LoadObjectsFromString(innerXml);
                }
                this.SetDrawObjects(objects);
                this.mUndoList.Clear();
                this.mRedoList.Clear();
            }
        }
        /// <summary>
        /// Makes a highlighted copy of each button's icon by filling the Highlight color and
        /// drawing the icon over it. The copy is shown while that button is the active tool.
        /// </summary>
        protected void PrepareDrawToolGroup(ToolStripItem[] inButtons)
        {
            foreach (ToolStripItem toolStripItem in inButtons)
            {
                ToolButtonItem toolButtonItem = default(ToolButtonItem);
                toolButtonItem.mToolItem = toolStripItem;
                toolButtonItem.mNormalImage = toolStripItem.Image;
                int width = toolStripItem.Image.Width;
                int height = toolStripItem.Image.Height;
                toolButtonItem.mSelectedImage = new Bitmap(width, height);
                Graphics graphics = Graphics.FromImage(toolButtonItem.mSelectedImage);
                try
                {
                    Rectangle rectangle = new Rectangle(0, 0, width, height);
                    graphics.FillRectangle(SystemBrushes.Highlight, rectangle);
                    graphics.DrawImage(toolStripItem.Image, rectangle);
                }
                finally
                {
                    bool flag = graphics != null;
                    if (flag)
                    {
                        graphics.Dispose();
                    }
                }
                this.mDrawToolGroup.Add(toolButtonItem);
            }
        }
        /// <summary>
        /// Shows the highlighted icon on the pressed button and normal icons on the rest, then
        /// records it as mDownDrawButton, which StartTextInput checks.
        /// </summary>
        private void DownToolButtonGroup(ToolStripItem inDownButton)
        {
            foreach (ToolButtonItem current in this.mDrawToolGroup)
            {
                bool flag = current.mToolItem != inDownButton;
                if (flag)
                {
                    current.mToolItem.Image = current.mNormalImage;
                }
                else
                {
                    current.mToolItem.Image = current.mSelectedImage;
                }
            }
            this.mDownDrawButton = inDownButton;
        }
        /// <summary>
        /// mLoading stays true for the whole setup and is reset afterwards.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            this.mLoading = true;
            Common.IgnoreError(delegate
            {
                this.Activated += new EventHandler(this.frmMain_Activated);
                // Range of the background alpha slider, up to 255.
                this.sliderBackAlpha.NumericUpDown.Maximum = 255;
                this.sliderBackAlpha.NumericUpDown.TickStyle = TickStyle.None;
                this.sliderBackAlpha.NumericUpDown.ValueChanged += new EventHandler(this.sliderBackAlphaChanged);
                // The zoom range must be set before Zoom is assigned further down, because the
                // Zoom setter clamps to it.
                this.trackZoom.NumericUpDown.Maximum = 800;
                this.trackZoom.NumericUpDown.Minimum = 25;
                this.trackZoom.NumericUpDown.TickStyle = TickStyle.None;
                this.trackZoom.NumericUpDown.ValueChanged += new EventHandler(this.NumericUpDown_ValueChanged);
                this.toolStripContainer1.TopToolStripPanelVisible = true;
                this.workerListupDeletableTempFiles.RunWorkerAsync();
                base.Icon = Properties.Resources.App;
                frmMain.StartAgent();
                this.ilCheckMark.Images.Add(Properties.Resources.UnProtect);
                this.ilCheckMark.Images.Add(Properties.Resources.ProtectColor);
                // After the first run, the saved window position is restored. On the first run the
                // window is moved by half the size difference so the saved client size stays
                // centred where the window already was.
                bool saved = Properties.Settings.Default.Saved;
                if (saved)
                {
                    base.Location = Properties.Settings.Default.MainLocation;
                }
                else
                {
                    Size mainClientSize = Properties.Settings.Default.MainClientSize;
                    base.Left += (base.Width - mainClientSize.Width) / 2;
                    base.Top += (base.Height - mainClientSize.Height) / 2;
                }
                base.ClientSize = Properties.Settings.Default.MainClientSize;
                // If the window lies wholly outside the working area shrunk by 32 px on each side,
                // for example after a monitor was removed, it is resized to fill that area.
                if (!Rectangle.Inflate(Screen.FromControl(this).WorkingArea, -32, -32).IntersectsWith(base.Bounds))
                {
                    base.Bounds = Rectangle.Inflate(Screen.FromControl(this).WorkingArea, -32, -32);
                }
                bool flag = Properties.Settings.Default.LastFont != null;
                if (flag)
                {
                    this.mDefaultFont = Properties.Settings.Default.LastFont;
                }
                this.mDefaultForeColor = Properties.Settings.Default.LastColor;
                this.mDefaultBackColor = Properties.Settings.Default.LastBackColor;
                this.mDefaultLineWidth = Properties.Settings.Default.LastLineWidth;
                // Marks that saved settings now exist, so the next start restores the position.
                Properties.Settings.Default.Saved = true;
                this.UpdateTitle();
                this.ReplaceMenuItemString(this.menuExit);
                this.ReplaceMenuItemString(this.menuVersion);
                this.SetupFontMenu();
                this.listView1.BackColor = base.ClientColor1;
                Application.Idle += new EventHandler(this.Application_Idle);
                this.mCaptures.Ascending = Properties.Settings.Default.ListSortAscending;
                this.mCaptures.SortKey = Properties.Settings.Default.ListSortKey;
                this.mCaptures.RootFolder = Properties.Product.Default.SaveFolder;
                string rootFolder = this.mCaptures.RootFolder;
                // Creates the capture folder if needed before the file watcher is pointed at it.
                this.PrepareSaveFolder(rootFolder);
                this.ViewIconSize = Properties.Settings.Default.ViewIconSize;
                this.clmTitle.DisplayIndex = Properties.Settings.Default.ListTitleIndex;
                this.clmTitle.Width = Properties.Settings.Default.ListTitleWidth;
                this.clmAppName.DisplayIndex = Properties.Settings.Default.ListAppIndex;
                this.clmAppName.Width = Properties.Settings.Default.ListAppWidth;
                this.clmMemo.DisplayIndex = Properties.Settings.Default.ListMemoIndex;
                this.clmMemo.Width = Properties.Settings.Default.ListMemoWidth;
                this.clmDate.DisplayIndex = Properties.Settings.Default.ListDateIndex;
                this.clmDate.Width = Properties.Settings.Default.ListDateWidth;
                this.clmImageWidth.DisplayIndex = Properties.Settings.Default.ListWidthIndex;
                this.clmImageWidth.Width = Properties.Settings.Default.ListWidthSize;
                this.clmImageHeight.DisplayIndex = Properties.Settings.Default.ListHeightIndex;
                this.clmImageHeight.Width = Properties.Settings.Default.ListHeightSize;
                this.clmTextCapture.DisplayIndex = Properties.Settings.Default.ListTextCaptureIndex;
                this.clmTextCapture.Width = Properties.Settings.Default.ListTextCaptureSize;
                this.clmURL.DisplayIndex = Properties.Settings.Default.ListURLIndex;
                this.clmURL.Width = Properties.Settings.Default.ListURLSize;
                this.clmModified.DisplayIndex = Properties.Settings.Default.ListModifiedIndex;
                this.clmModified.Width = Properties.Settings.Default.ListModifiedSize;
                this.Zoom = Properties.Settings.Default.ZoomRatio;
                this.AutoZoom = Properties.Settings.Default.AutoZoom;
                this.Controls.Find("toolStripContainer1.RightToolStripPanel", true);
                // The order of this array does not matter, since LoadToolStripSettings sorts the
                // strips by saved position.
                this.LoadToolStripSettings(this.toolStripContainer1, new ToolStrip[]
                {
                    this.toolMenu,
                    this.toolCapture,
                    this.toolSendToApp,
                    this.toolOutput,
                    this.toolShape,
                    this.toolStyle,
                    this.toolSearch
                });
                this.pnlObjectEditor.MouseWheel += new MouseEventHandler(this.pnlObjectEditor_MouseWheel);
                this.DefaultPropertiesToToolbar();
                string directoryName = Path.GetDirectoryName(Application.ExecutablePath);
                string path = Path.Combine(directoryName, "ToolBarBack.png");
                // An optional background image for all toolbars, used only if the file sits beside
                // the executable.
                bool flag2 = File.Exists(path);
                if (flag2)
                {
                    Image backgroundImage = Image.FromFile(path);
                    this.toolMenu.BackgroundImage = backgroundImage;
                    this.toolOutput.BackgroundImage = backgroundImage;
                    this.toolShape.BackgroundImage = backgroundImage;
                    this.toolStyle.BackgroundImage = backgroundImage;
                    this.toolCapture.BackgroundImage = backgroundImage;
                    this.toolSendToApp.BackgroundImage = backgroundImage;
                    this.toolSearch.BackgroundImage = backgroundImage;
                }
                string lastCaptureMode = Properties.Settings.Default.LastCaptureMode;
                // Restores the capture mode as a radio group; an unknown or empty value selects
                // full desktop.
                if (lastCaptureMode == "Active")
                {
                    this.pdmDesktop.Checked = false;
                    this.pdmSelect.Checked = false;
                    this.pdmActive.Checked = true;
                }
                else if (lastCaptureMode == "Select")
                {
                    this.pdmActive.Checked = false;
                    this.pdmDesktop.Checked = false;
                    this.pdmSelect.Checked = true;
                }
                else
                {
                    this.pdmActive.Checked = false;
                    this.pdmSelect.Checked = false;
                    this.pdmDesktop.Checked = true;
                }
                string searchHistory = Properties.Settings.Default.SearchHistory;
                // Search history is stored as one string with entries separated by newlines.
                this.textSearch.Items.AddRange(searchHistory.Split(new char[]
                {
                    '\n'
                }));
                this.PrepareDrawToolGroup(new ToolStripItem[]
                {
                    this.btnSelect,
                    this.btnDragScroll,
                    this.btnTrimming,
                    this.btnText,
                    this.btnArrow,
                    this.btnShape,
                    this.btnMark,
                    this.btnLine,
                    this.btnMask
                });
                // The select tool is active at start.
                this.DownToolButtonGroup(this.btnSelect);
                this.PrepareMarkButton();
                ManagerController.RegisterController("jp.co.bravonix.SatsuMemo", typeof(frmMain.Controller));
                this.UpdateSendToAppIcon();
            });
            this.mLoading = false;
        }
        /// <summary>
        /// Runs at most one of three startup checks, in priority order: license expiry, the weekly
        /// update check, then the trial alert. Whichever check runs clears mFirstActivated, so it
        /// does not run again.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            if (mFirstActivated && !ProductLicense.IsAvailable())
            {
                mFirstActivated = false;
                using (var dlg = new dlgExpired())
                {
                    dlg.RegisterAction = o => { return RegisterLicense(); };
                    // Closing the expiry dialog with anything but OK ends the application.
                    if (DialogResult.OK != dlg.ShowDialog(this))
                    {
                        Terminate();
                    }
                }
            }
            else if (mFirstActivated && Settings.Default.LastUpdateCheck.AddDays(7) < DateTime.Now)
            {
                mFirstActivated = false;
                UpdateCheck();
            }
            else if (Common.IsPRMode() && mFirstActivated)
            {
                mFirstActivated = false;
                // The trial alert repeats only when registration from it fails. Buying, a
                // successful registration or any other result leaves the loop.
                for (; ; )
                {
                    using (var dlgTrial = new dlgTrialAlert())
                    {
                        var ret = dlgTrial.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            menuBuy.PerformClick();
                            break;
                        }
                        else if (ret == DialogResult.Retry)
                        {
                            if (!RegisterLicense())
                            {
                                continue;
                            }
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets mForceExit before Application.Exit.
        /// </summary>
        private void Terminate()
        {
            mForceExit = true;
            Application.Exit();
        }
        /// <summary>
        /// Runs an action with mInternalChanging set and restores the previous value afterwards,
        /// even if the action throws. Nested calls therefore keep the flag set until the outermost
        /// call returns.
        /// </summary>
        public void DoInternalChange(Common.Action inAction)
        {
            bool flag = this.mInternalChanging;
            this.mInternalChanging = true;
            try
            {
                inAction();
            }
            finally
            {
                this.mInternalChanging = flag;
            }
        }
        /// <summary>
        /// Only user edits get here with the flag clear; they turn AutoZoom off and apply the
        /// percentage, so 150 becomes 1.5.
        /// </summary>
        private void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            bool flag = !this.mInternalChanging;
            if (flag)
            {
                this.AutoZoom = false;
                this.Zoom = (float)this.trackZoom.NumericUpDown.Value / 100f;
            }
        }
        /// <summary>
        /// Adds one menu entry for each of the 20 mark characters, tagged with its index, and
        /// checks the first.
        /// </summary>
        private void PrepareMarkButton()
        {
            for (int i = 0; i < 20; i++)
            {
                string text = new string((char)(9312 + i), 1);
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(text);
                toolStripMenuItem.Click += new EventHandler(this.btnMark_PullDownClick);
                toolStripMenuItem.Tag = i;
                this.btnMark.DropDownItems.Add(toolStripMenuItem);
            }
            this.CheckMarkPullDown((ToolStripMenuItem)this.btnMark.DropDownItems[0]);
        }
        /// <summary>
        /// Picking an entry makes the next mark start from that index, then presses the button to
        /// select the mark tool.
        /// </summary>
        private void btnMark_PullDownClick(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
            this.mMarkCount = (int)toolStripMenuItem.Tag;
            this.CheckMarkPullDown(toolStripMenuItem);
            this.btnMark.PerformButtonClick();
        }
        /// <summary>
        /// Only the chosen entry stays checked.
        /// </summary>
        private void CheckMarkPullDown(ToolStripMenuItem item)
        {
            foreach (ToolStripMenuItem toolStripMenuItem in this.btnMark.DropDownItems)
            {
                toolStripMenuItem.Checked = (toolStripMenuItem == item);
            }
        }
        /// <summary>
        /// Creation errors are ignored, so the existence check below decides whether the watcher is
        /// set.
        /// </summary>
        private void PrepareSaveFolder(string baseFolder)
        {
            bool flag = !Directory.Exists(baseFolder);
            if (flag)
            {
                Common.IgnoreError(delegate
                {
                    Directory.CreateDirectory(baseFolder);
                });
            }
            bool flag2 = Directory.Exists(baseFolder);
            if (flag2)
            {
                this.fileSystemWatcher1.Path = baseFolder;
            }
        }
        /// <summary>
        /// Ctrl+wheel zooms, Shift+wheel scrolls horizontally, and the wheel alone scrolls
        /// vertically.
        /// </summary>
        private void pnlObjectEditor_MouseWheel(object sender, MouseEventArgs e)
        {
            bool flag = e.Delta != 0;
            if (flag)
            {
                bool flag2 = Control.ModifierKeys == Keys.Control;
                if (flag2)
                {
                    // Integer division: a standard 120 notch gives 2 steps, so 0.2 zoom. Deltas
                    // below 60 give 0 and no change.
                    float num = this.Zoom + (float)(e.Delta / 60) * 0.1f;
                    // Held within 0.25..8, the same limits the zoom control gets in frmMain_Load.
                    this.Zoom = Math.Min(8f, Math.Max(0.25f, num));
                }
                else
                {
                    ScrollBar scrollBar = this.vScrollBar1;
                    bool flag3 = Control.ModifierKeys == Keys.Shift;
                    if (flag3)
                    {
                        scrollBar = this.hScrollBar1;
                    }
                    // Wheel up (positive delta) lowers the value; one 120 notch moves 2 units, and
                    // the result is clamped to the bar's Minimum and Maximum.
                    int num2 = scrollBar.Value - e.Delta / 60;
                    num2 = Math.Min(scrollBar.Maximum, num2);
                    num2 = Math.Max(scrollBar.Minimum, num2);
                    scrollBar.Value = num2;
                }
            }
        }
    }
}
