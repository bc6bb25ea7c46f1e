/*
 * Part of the main window: startup and shutdown, the capture list, view, sort and search commands,
 * and the help and license menus. Flags carry events to the idle handler. The file watcher and the
 * options dialog set mNeedUpdateList, and shape saves set mThumbnailChanged. Application_Idle
 * consumes both, reloading the list or dropping cached thumbnails. The nested Controller passes
 * calls it receives to the form stored in OnLoad through Invoke. On closing, the current shapes
 * are saved, window, column, toolbar and drawing settings are written to Settings, and the idle
 * handler is detached.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;

namespace SatsuMemo
{
    /// <summary>
    /// 起動と終了、キャプチャの一覧、表示・並べ替え・検索、ヘルプとライセンス。
    /// </summary>
    public partial class frmMain
    {
        // サポートサイト
        private const string cSupportSite = "http://support.example/memo/";

        // 編集中のキャプチャの図形を保存したので、一覧のサムネイルを作り直す
        private bool mThumbnailChanged;

        /// <summary>
        /// 本体の窓口。エージェントからの呼び出しを UI スレッドのフォームに渡す。
        /// </summary>
        public class Controller : MarshalByRefObject, IManagerController
        {
            // 窓口が呼び出しを渡すフォーム(起動したときに設定する)
            internal static frmMain mForm;

            /// <summary>
            /// Reads the static field into a local so the null check and the call use the same
            /// form. Invoke runs the form's NotifyCaptureResult on the UI thread and waits for it.
            /// Before any form has loaded, the call does nothing.
            /// </summary>
            public void NotifyCaptureResult(string inCaptureFolder)
            {
                frmMain form = mForm;
                if (form != null)
                {
                    form.Invoke((MethodInvoker)delegate { form.NotifyCaptureResult(inCaptureFolder); });
                }
            }
        }

        #region 起動と終了

        /// <summary>
        /// Windows Forms は ToolStripContainer の各パネルに辺の名前を付けるが、Mono は空のままにする。
        /// LoadToolStripSettings はその名前の頭文字でツールバーを並べるので、Load の前に名前を揃える。
        /// 窓口(Controller)が呼び出しを渡すのもこのフォーム。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // An empty name becomes its Dock value plus a suffix, for example TopToolStripPanel,
            // which is the name the settings code relies on.
            foreach (ToolStripPanel panel in new ToolStripPanel[] { toolStripContainer1.TopToolStripPanel, toolStripContainer1.BottomToolStripPanel, toolStripContainer1.LeftToolStripPanel, toolStripContainer1.RightToolStripPanel })
            {
                if (panel.Name.Length == 0)
                {
                    panel.Name = panel.Dock + "ToolStripPanel";
                }
            }
            // Set before base.OnLoad raises Load, so calls through Controller already reach this
            // form while Load handlers run.
            Controller.mForm = this;
            base.OnLoad(e);
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Text input is ended before the current capture's shapes are saved.
            EndTextInput();
            SaveShapeObjects(mCurrentCaptureID);
            Settings settings = Settings.Default;
            // Bounds are stored only in the normal state, so closing while maximized or minimized
            // keeps the last restored position and size.
            if (WindowState == FormWindowState.Normal)
            {
                settings.MainLocation = Location;
                settings.MainClientSize = ClientSize;
            }
            // For each list column, DisplayIndex keeps the user's column order and Width its size.
            settings.ListTitleIndex = clmTitle.DisplayIndex;
            settings.ListTitleWidth = clmTitle.Width;
            settings.ListAppIndex = clmAppName.DisplayIndex;
            settings.ListAppWidth = clmAppName.Width;
            settings.ListMemoIndex = clmMemo.DisplayIndex;
            settings.ListMemoWidth = clmMemo.Width;
            settings.ListDateIndex = clmDate.DisplayIndex;
            settings.ListDateWidth = clmDate.Width;
            settings.ListWidthIndex = clmImageWidth.DisplayIndex;
            settings.ListWidthSize = clmImageWidth.Width;
            settings.ListHeightIndex = clmImageHeight.DisplayIndex;
            settings.ListHeightSize = clmImageHeight.Width;
            settings.ListTextCaptureIndex = clmTextCapture.DisplayIndex;
            settings.ListTextCaptureSize = clmTextCapture.Width;
            settings.ListURLIndex = clmURL.DisplayIndex;
            settings.ListURLSize = clmURL.Width;
            settings.ListModifiedIndex = clmModified.DisplayIndex;
            settings.ListModifiedSize = clmModified.Width;
            // Each toolbar's placement is stored under its own Name.
            foreach (ToolStrip strip in new ToolStrip[] { toolMenu, toolCapture, toolSendToApp, toolOutput, toolShape, toolStyle, toolSearch })
            {
                SaveToolStripSettings(strip.Name, toolStripContainer1, strip);
            }
            settings.ZoomRatio = Zoom;
            settings.AutoZoom = AutoZoom;
            settings.ViewIconSize = ViewIconSize;
            settings.LastFocused = GetFocusedItemId();
            settings.LastFont = mDefaultFont;
            settings.LastColor = mDefaultForeColor;
            settings.LastBackColor = mDefaultBackColor;
            settings.LastLineWidth = mDefaultLineWidth;
            // Stored as text: Active, Select, or Desktop when neither of the other two items is
            // checked.
            settings.LastCaptureMode = pdmActive.Checked ? "Active" : (pdmSelect.Checked ? "Select" : "Desktop");
            settings.Save();
            // Application.Idle は静的なイベントなので、閉じたフォームを残さない
            Application.Idle -= Application_Idle;
        }

        private void frmMain_AppearanceChanged(object sender, EventArgs e)
        {
            listView1.BackColor = ClientColor1;
            Invalidate(true);
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuStrip1_MenuActivate(object sender, EventArgs e)
        {
            EndTextInput();
        }

        /// <summary>
        /// 前回までに出力用に作った一時ファイルを消す(この起動より前のものだけ)。
        /// </summary>
        private void workerListupDeletableTempFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            // Files written before this process started come from earlier runs. Newer ones may
            // belong to output made in this run and are kept.
            DateTime started = Process.GetCurrentProcess().StartTime;
            if (Directory.Exists(Common.TemporaryFolder))
            {
                foreach (string file in Directory.GetFiles(Common.TemporaryFolder))
                {
                    if (File.GetLastWriteTime(file) < started)
                    {
                        Common.IgnoreError(delegate { File.Delete(file); });
                    }
                }
            }
        }

        /// <summary>
        /// 2 秒ごとに図形を保存し、保存したら 1 秒ごとの確認で一覧のサムネイルを作り直す。保存
        /// フォルダが変わっていれば一覧を読み直す。
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // The idle handler runs whenever the message queue empties, so timestamps throttle the
            // work. An idle at time t saves, and the next save waits until t plus 2 seconds.
            DateTime now = DateTime.Now;
            if (now >= mNextAutoSaveObjects)
            {
                mNextAutoSaveObjects = now.AddSeconds(2.0);
                // The OR keeps a pending flag set even when this save reports no change.
                mThumbnailChanged |= SaveShapeObjects(mCurrentCaptureID);
            }
            if (now >= mNextUpdateThumbnail)
            {
                mNextUpdateThumbnail = now.AddSeconds(1.0);
                if (mThumbnailChanged)
                {
                    // Cleared before the refresh, so only a save made afterwards sets it again.
                    mThumbnailChanged = false;
                    RefreshListThumbnail(GetCurrentCaptureItem());
                }
            }
            // Several watcher events between idles collapse into one reload, since each one only
            // sets this flag.
            if (mNeedUpdateList)
            {
                mNeedUpdateList = false;
                // The current auto-delete limit is applied before Reload reads the folder.
                mCaptures.AutoDeleteLimit = Product.Default.AutoDeleteLimit;
                ChangeListContents(delegate
                {
                    mCaptures.Reload();
                    RefreshList();
                });
            }
            // Undo and redo buttons follow their lists on every idle.
            btnUndo.Enabled = mUndoList.Count > 0;
            btnRedo.Enabled = mRedoList.Count > 0;
        }

        /// <summary>
        /// 一覧に残っているキャプチャの縮小画像を捨て、次に描くときに作り直させる。
        /// </summary>
        private void RefreshListThumbnail(CaptureItem inItem)
        {
            if (inItem != null)
            {
                // Both image lists key a thumbnail by the image file name without extension.
                string imageKey = Path.GetFileNameWithoutExtension(inItem.ImageFileName);
                imageListLarge.Images.RemoveByKey(imageKey);
                imageListSmall.Images.RemoveByKey(imageKey);
                listView1.Invalidate();
            }
        }

        /// <summary>
        /// The three watcher handlers only raise the flag, and the reload itself waits for
        /// Application_Idle.
        /// </summary>
        private void fileSystemWatcher1_Created(object sender, FileSystemEventArgs e)
        {
            mNeedUpdateList = true;
        }

        private void fileSystemWatcher1_Deleted(object sender, FileSystemEventArgs e)
        {
            mNeedUpdateList = true;
        }

        private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
        {
            mNeedUpdateList = true;
        }

        #endregion

        #region キャプチャの一覧

        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            RetrieveVirtualItem(e);
        }

        private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            DrawItem(e);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string id = GetFocusedItemId();
            if (id != mCurrentCaptureID)
            {
                // 前のキャプチャの図形を保存したら、一覧のその縮小画像も作り直す
                CaptureItem previous = GetCaptureFromAll(IndexOfItemIdFromAll(mCurrentCaptureID));
                if (SaveShapeObjects(mCurrentCaptureID))
                {
                    RefreshListThumbnail(previous);
                }
                ChangeEditCapture(id);
            }
            // A different capture has a different image size, so the fitted zoom is computed
            // again.
            if (AutoZoom)
            {
                UpdateAutoZoom();
            }
            pnlObjectEditor.Invalidate();
        }

        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            CaptureItem item = GetCaptureItemFromListIndex(e.Item.Index);
            // Info is written only when the lock state actually differs, so repeated events with
            // the same state cause no write.
            if (item != null && item.Locked != e.Item.Checked)
            {
                item.Locked = e.Item.Checked;
                item.SaveInfo();
            }
        }

        /// <summary>
        /// 新しい名前はキャプチャのタイトルになる。空の名前は受け付けない。
        /// </summary>
        private void listView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            CaptureItem item = GetCaptureItemFromListIndex(e.Item);
            // A null Label means the edit ended without a new name, so nothing changes.
            if (e.Label == null || item == null)
            {
                return;
            }
            // A blank or whitespace-only name cancels the edit and restores the old text. Any
            // other name is stored as typed, untrimmed.
            if (e.Label.Trim().Length == 0)
            {
                e.CancelEdit = true;
                return;
            }
            item.Info[CaptureItem.InfoKey.Title] = e.Label;
            item.SaveInfo();
        }

        private void cmRenameCapture_Click(object sender, EventArgs e)
        {
            if (listView1.FocusedItem != null)
            {
                listView1.FocusedItem.BeginEdit();
            }
        }

        /// <summary>
        /// 選んだキャプチャの出力画像をファイルとしてドラッグする。
        /// </summary>
        private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only the Value of each pair, used as the file path, goes into the drop. When no
            // files result, no drag starts.
            string[] files = CreateOutputFiles().Select(pair => pair.Value).ToArray();
            if (files.Length > 0)
            {
                DoDragDrop(new DataObject(DataFormats.FileDrop, files), DragDropEffects.Copy);
            }
        }

        private void キャプチャ情報の修正ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CaptureItem item = GetCurrentCaptureItem();
            if (item == null)
            {
                return;
            }
            // Info is saved and the list refreshed only when the dialog returns OK.
            using (dlgCaptureInfo dlg = new dlgCaptureInfo(item))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    item.SaveInfo();
                    ChangeListContents(RefreshList);
                }
            }
        }

        private void cmEditCaptureInfo_Click(object sender, EventArgs e)
        {
            キャプチャ情報の修正ToolStripMenuItem_Click(sender, e);
        }

        private void SetLockedOfSelection(bool inLocked)
        {
            ForeachSelectedCaptureItem(delegate(CaptureItem item)
            {
                // Null entries are skipped, and only items whose state differs are saved.
                if (item != null && item.Locked != inLocked)
                {
                    item.Locked = inLocked;
                    item.SaveInfo();
                }
            });
            listView1.Invalidate();
        }

        private void 自動削除するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetLockedOfSelection(false);
        }

        private void 自動削除しないToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetLockedOfSelection(true);
        }

        /// <summary>
        /// 選んだキャプチャがすべて同じ状態のときだけ、その項目に印を付ける。
        /// </summary>
        private void CheckAutoDeleteItems(ToolStripMenuItem inUnlocked, ToolStripMenuItem inLocked)
        {
            bool anyLocked = false;
            bool anyUnlocked = false;
            ForeachSelectedCaptureItem(delegate(CaptureItem item)
            {
                // With one locked and one unlocked item selected, both flags end true and neither
                // menu item is checked. With nothing selected, both stay false and both are
                // unchecked.
                anyLocked |= item.Locked;
                anyUnlocked |= !item.Locked;
            });
            inUnlocked.Checked = anyUnlocked && !anyLocked;
            inLocked.Checked = anyLocked && !anyUnlocked;
        }

        private void menuAutoDelete_DropDownOpened(object sender, EventArgs e)
        {
            CheckAutoDeleteItems(menuDeleteUnlocked, menuDeleteLocked);
        }

        private void cmAutoDelete_DropDownOpened(object sender, EventArgs e)
        {
            CheckAutoDeleteItems(cmDeleteUnlocked, cmDeleteLocked);
        }

        private string GetCurrentSourceURL()
        {
            CaptureItem item = GetCurrentCaptureItem();
            // Empty when there is no current capture or its info has no URL, which disables both
            // URL commands below.
            return item == null ? string.Empty : Common.GetValueDef(item.Info, CaptureItem.InfoKey.URL, string.Empty);
        }

        private void contextMenuForList_Opening(object sender, CancelEventArgs e)
        {
            // With no selection, the menu does not open at all.
            if (!IsListSelected)
            {
                e.Cancel = true;
                return;
            }
            bool hasURL = !Common.IsEmptyString(GetCurrentSourceURL());
            cmCopySourceURL.Enabled = hasURL;
            cmOpenSourceURL.Enabled = hasURL;
        }

        private void cmCopyAsText_Click(object sender, EventArgs e)
        {
            // The same copy routine is called with two flags: the text-only and bitmap-only
            // commands pass one each, and the menu command passes both.
            ListItemToClipboard(true, false);
        }

        private void cmCopyAsBitmap_Click(object sender, EventArgs e)
        {
            ListItemToClipboard(false, true);
        }

        private void menuSaveToClipboard_Click(object sender, EventArgs e)
        {
            ListItemToClipboard(true, true);
        }

        private void cmCopySourceURL_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(GetCurrentSourceURL());
        }

        private void cmOpenSourceURL_Click(object sender, EventArgs e)
        {
            // Hands the URL to the shell, which opens it with the default handler.
            Process.Start(GetCurrentSourceURL());
        }

        private void ChangeLayout(Orientation inOrientation)
        {
            splitContainer1.Orientation = inOrientation;
        }

        private void splitContainer1_DoubleClick(object sender, EventArgs e)
        {
            // Each double-click flips the split between side by side and stacked.
            ChangeLayout(splitContainer1.Orientation == Orientation.Vertical ? Orientation.Horizontal : Orientation.Vertical);
        }

        #endregion

        #region 表示・並べ替え・検索

        private void SetZoom(float inZoom)
        {
            // A fixed zoom turns off fitting first, so the chosen ratio stays in effect.
            AutoZoom = false;
            Zoom = inZoom;
        }

        private void menu25_Click(object sender, EventArgs e)
        {
            SetZoom(0.25f);
        }

        private void menu50_Click(object sender, EventArgs e)
        {
            SetZoom(0.5f);
        }

        private void menu100_Click(object sender, EventArgs e)
        {
            SetZoom(1.0f);
        }

        private void menu200_Click(object sender, EventArgs e)
        {
            SetZoom(2.0f);
        }

        private void menu400_Click(object sender, EventArgs e)
        {
            SetZoom(4.0f);
        }

        private void menuFitAll_Click(object sender, EventArgs e)
        {
            AutoZoom = true;
        }

        private void menuView_DropDownOpened(object sender, EventArgs e)
        {
            // Exact float comparisons match the literals that SetZoom assigns. A zoom set to any
            // other value leaves all five unchecked.
            menu25.Checked = !AutoZoom && Zoom == 0.25f;
            menu50.Checked = !AutoZoom && Zoom == 0.5f;
            menu100.Checked = !AutoZoom && Zoom == 1.0f;
            menu200.Checked = !AutoZoom && Zoom == 2.0f;
            menu400.Checked = !AutoZoom && Zoom == 4.0f;
            menuFitAll.Checked = AutoZoom;
            // An icon size of 0 stands for the details view.
            menuOverLargeIcon.Checked = ViewIconSize == 256;
            menuLargeIcon.Checked = ViewIconSize == 128;
            menuSmallIcon.Checked = ViewIconSize == 32;
            menuDetail.Checked = ViewIconSize == 0;
        }

        private void SetViewIconSize(int inSize)
        {
            ViewIconSize = inSize;
            listView1.Invalidate();
        }

        private void 特大アイコンToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewIconSize(256);
        }

        private void 大アイコンToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewIconSize(128);
        }

        private void 小アイコンToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewIconSize(32);
        }

        private void 詳細DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewIconSize(0);
        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            pnlObjectEditor.Invalidate();
        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            pnlObjectEditor.Invalidate();
        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            // A resized panel changes the fitted zoom, so it is computed again before repainting.
            if (AutoZoom)
            {
                UpdateAutoZoom();
            }
            pnlObjectEditor.Invalidate();
        }

        /// <summary>
        /// 入力した言葉で一覧を絞り込み、その言葉を履歴の先頭に置く。
        /// </summary>
        private void Search()
        {
            mSearchString = textSearch.Text;
            if (!Common.IsEmptyString(mSearchString))
            {
                // Removing the word and inserting it at position 0 moves it to the front without a
                // duplicate. With history a, b, c, searching b gives b, a, c.
                textSearch.Items.Remove(mSearchString);
                textSearch.Items.Insert(0, mSearchString);
                textSearch.Text = mSearchString;
            }
            // History is saved one word per line with empty entries dropped, even when the search
            // itself is empty.
            Settings.Default.SearchHistory = string.Join("\n", textSearch.Items.Cast<object>().Select(x => x.ToString()).Where(x => x.Length > 0));
            Settings.Default.Save();
            // An empty search still refreshes the list.
            ChangeListContents(RefreshList);
        }

        private void btnSearch_ButtonClick(object sender, EventArgs e)
        {
            Search();
        }

        private void textSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marked handled so the key goes no further once Enter starts the search.
                e.Handled = true;
                Search();
            }
        }

        private void btnClearSearchResult_Click(object sender, EventArgs e)
        {
            textSearch.Text = string.Empty;
            mSearchString = string.Empty;
            ChangeListContents(RefreshList);
        }

        private ToolStripMenuItem[] SearchFieldItems
        {
            // Lists the individual fields without the "all" item. A new array is built on every
            // read.
            get { return new ToolStripMenuItem[] { pdmSearchTitle, pdmSearchApplication, pdmSearchTextCapture, pdmSearchURL, pdmSearchMemo, pdmSearchHeight, pdmSearchWidth, pdmSearchDate, pdmSearchModified }; }
        }

        private void pdmSearchAll_Click(object sender, EventArgs e)
        {
            // Clicking "all" only ever checks it, so the user cannot clear it directly.
            pdmSearchAll.Checked = true;
        }

        private void pdmSearchAll_CheckStateChanged(object sender, EventArgs e)
        {
            if (pdmSearchAll.Checked)
            {
                // Each cleared field raises its own state change. With none checked,
                // SearchFieldCheckStateChanged sets "all" to true again, which is already true, so
                // the handlers do not loop.
                Array.ForEach(SearchFieldItems, delegate(ToolStripMenuItem item) { item.Checked = false; });
            }
        }

        /// <summary>
        /// 項目を選べば「すべて」を外し、どれも選ばれていなければ「すべて」に戻す。
        /// </summary>
        private void SearchFieldCheckStateChanged(object sender, EventArgs e)
        {
            // Checking Title unchecks "all". Unchecking the last checked field, for example Title
            // alone, checks "all" again.
            if (((ToolStripMenuItem)sender).Checked)
            {
                pdmSearchAll.Checked = false;
            }
            else if (!SearchFieldItems.Any(item => item.Checked))
            {
                pdmSearchAll.Checked = true;
            }
        }

        private void pdmSearchTitle_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        private void pdmSearchApplication_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        private void pdmSearchTextCapture_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        private void pdmSearchURL_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        private void pdmSearchMemo_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        private void pdmSearchHeight_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        private void pdmSearchWidth_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        private void pdmSearchDate_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        private void pdmSearchModified_CheckStateChanged(object sender, EventArgs e)
        {
            SearchFieldCheckStateChanged(sender, e);
        }

        #endregion

        #region ヘルプとライセンス

        private void OpenSupportPage(string inPage)
        {
            // The page name is appended to the base as is, and an empty name opens the base page
            // itself.
            Process.Start(cSupportSite + inPage);
        }

        private void menuContents_Click(object sender, EventArgs e)
        {
            OpenSupportPage("help.html");
        }

        private void menuIndex_Click(object sender, EventArgs e)
        {
            OpenSupportPage("help.html");
        }

        private void menuSearch_Click(object sender, EventArgs e)
        {
            OpenSupportPage("help.html");
        }

        private void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marked handled so the help request is not passed on further once the help page
            // opens.
            hlpevent.Handled = true;
            OpenSupportPage("help.html");
        }

        private void menuHomePage_Click(object sender, EventArgs e)
        {
            OpenSupportPage(string.Empty);
        }

        private void menuUserReg_Click(object sender, EventArgs e)
        {
            OpenSupportPage("register.html");
        }

        private void menuBuy_Click(object sender, EventArgs e)
        {
            OpenSupportPage("buy.html");
        }

        /// <summary>
        /// ライセンスキーを尋ねてライセンスサーバーに登録する。登録できなければその旨を伝える。
        /// </summary>
        private bool RegisterLicense()
        {
            // Returns true only when a key was entered and registered. Cancelling the dialog
            // returns false without a message.
            using (dlgLicenseKey dlg = new dlgLicenseKey())
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                if (ProductLicense.Register(dlg.Key))
                {
                    MessageBox.Show(this, "ライセンスを登録しました。", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                MessageBox.Show(this, "このライセンスキーは登録できませんでした。", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        private void menuRegisterLicense_Click(object sender, EventArgs e)
        {
            RegisterLicense();
        }

        private void menuCheckUpdate_Click(object sender, EventArgs e)
        {
            UpdateCheck();
        }

        private void menuVersion_Click(object sender, EventArgs e)
        {
            string license = ProductLicense.IsRegistered() ? "ライセンス登録済み" : "試用版";
            // The message box title is the menu text with its "(&A)..." suffix removed.
            MessageBox.Show(this, string.Format("{0}\nバージョン {1}\n{2}", Application.ProductName, Application.ProductVersion, license), menuVersion.Text.Replace("(&A)...", string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// オプションで保存フォルダが変わったら、一覧をそのフォルダで読み直す。
        /// </summary>
        private void menuOption_Click(object sender, EventArgs e)
        {
            using (dlgOption dlg = new dlgOption())
            {
                // Only an OK with a changed save folder acts. The current shapes are saved while
                // the old root is still set, and the list reload is left to the idle handler
                // through mNeedUpdateList.
                if (dlg.ShowDialog(this) == DialogResult.OK && mCaptures.RootFolder != Product.Default.SaveFolder)
                {
                    SaveShapeObjects(mCurrentCaptureID);
                    mCaptures.RootFolder = Product.Default.SaveFolder;
                    PrepareSaveFolder(mCaptures.RootFolder);
                    mNeedUpdateList = true;
                }
            }
        }

        #endregion
    }
}
