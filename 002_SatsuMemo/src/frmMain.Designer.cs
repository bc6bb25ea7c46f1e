namespace SatsuMemo
{
    public partial class frmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator sepItem14;
            System.Windows.Forms.ToolStripSeparator sepItem15;
            System.Windows.Forms.ToolStripSeparator sepItem01;
            System.Windows.Forms.ToolStripSeparator sepItem02;
            System.Windows.Forms.ToolStripSeparator sepItem03;
            System.Windows.Forms.ToolStripSeparator sepItem04;
            System.Windows.Forms.ToolStripSeparator sepItem05;
            System.Windows.Forms.ToolStripSeparator sepItem06;
            System.Windows.Forms.ToolStripSeparator sepItem07;
            System.Windows.Forms.ToolStripSeparator sepItem08;
            System.Windows.Forms.ToolStripSeparator sepItem09;
            System.Windows.Forms.ToolStripSeparator sepItem10;
            System.Windows.Forms.ToolStripSeparator sepItem11;
            System.Windows.Forms.ToolStripSeparator sepItem12;
            System.Windows.Forms.ToolStripSeparator sepItem13;
            System.Windows.Forms.ToolStripSeparator sepItem16;
            System.Windows.Forms.ToolStripSeparator sepItem18;
            System.Windows.Forms.ToolStripSeparator sepItem17;
            this.toolMenu = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveArea = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAreaSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavetoDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavetoEvernote = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToTwitPic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToTwitDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToFTP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToSMTP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAreaAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShape = new System.Windows.Forms.ToolStripMenuItem();
            this.menuArrow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMark = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFigure = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMozaic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menu25 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu50 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu100 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu200 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu400 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFitWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFitAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOverLargeIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLargeIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSmallIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortAppName = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortDate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortTextCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortURL = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortModified = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCaptureDesktop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCaptureActiveWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCaptureSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCaptureInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAutoDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteUnlocked = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteLocked = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContents = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHomePage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUserReg = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRegisterLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.trackZoom = new SatsuMemoLib.ToolStripTrackBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listView1 = new SatsuMemoLib.ListViewEx();
            this.clmTitle = new System.Windows.Forms.ColumnHeader();
            this.clmAppName = new System.Windows.Forms.ColumnHeader();
            this.clmMemo = new System.Windows.Forms.ColumnHeader();
            this.clmDate = new System.Windows.Forms.ColumnHeader();
            this.clmImageWidth = new System.Windows.Forms.ColumnHeader();
            this.clmImageHeight = new System.Windows.Forms.ColumnHeader();
            this.clmTextCapture = new System.Windows.Forms.ColumnHeader();
            this.clmURL = new System.Windows.Forms.ColumnHeader();
            this.clmModified = new System.Windows.Forms.ColumnHeader();
            this.contextMenuForList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmSaveToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.形式を選択してコピーSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopyAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopySourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopyAsBitmap = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSavetoDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSavetoEvernote = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveToTwitPic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTD = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveToFTP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveSMT = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOpenSourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRenameCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.cmEditCaptureInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.cmAutoDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteUnlocked = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteLocked = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.ilCheckMark = new System.Windows.Forms.ImageList(this.components);
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.pnlObjectEditor = new SatsuMemoLib.PanelEx();
            this.contextMenuForEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmCutObject = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopyObject = new System.Windows.Forms.ToolStripMenuItem();
            this.cmPasteObject = new System.Windows.Forms.ToolStripMenuItem();
            this.cmClearObject = new System.Windows.Forms.ToolStripMenuItem();
            this.sepItemShape = new System.Windows.Forms.ToolStripSeparator();
            this.cmRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.cmEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmSaveAreaAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSendToApp = new System.Windows.Forms.ToolStrip();
            this.btnSendToApp = new System.Windows.Forms.ToolStripSplitButton();
            this.toolCapture = new System.Windows.Forms.ToolStrip();
            this.btnCapture = new System.Windows.Forms.ToolStripSplitButton();
            this.pdmDesktop = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmActive = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolShape = new System.Windows.Forms.ToolStrip();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.btnDragScroll = new System.Windows.Forms.ToolStripButton();
            this.btnTrimming = new System.Windows.Forms.ToolStripButton();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRedo = new System.Windows.Forms.ToolStripButton();
            this.btnText = new System.Windows.Forms.ToolStripButton();
            this.btnArrow = new System.Windows.Forms.ToolStripButton();
            this.btnShape = new System.Windows.Forms.ToolStripSplitButton();
            this.pdmRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMark = new System.Windows.Forms.ToolStripSplitButton();
            this.btnLine = new System.Windows.Forms.ToolStripButton();
            this.btnMask = new System.Windows.Forms.ToolStripButton();
            this.textEditor = new SatsuMemoLib.RichTextBoxEx();
            this.toolOutput = new System.Windows.Forms.ToolStrip();
            this.btnSaveToClipboard = new System.Windows.Forms.ToolStripButton();
            this.btnSendMail = new System.Windows.Forms.ToolStripButton();
            this.btnEvernote = new System.Windows.Forms.ToolStripButton();
            this.btnSaveToTwitPic = new System.Windows.Forms.ToolStripButton();
            this.btnSaveToFTP = new System.Windows.Forms.ToolStripButton();
            this.btnSavetoDisk = new System.Windows.Forms.ToolStripButton();
            this.toolStyle = new System.Windows.Forms.ToolStrip();
            this.cmbFontName = new System.Windows.Forms.ToolStripComboBox();
            this.cmbFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.btnBold = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.btnForeColor = new System.Windows.Forms.ToolStripButton();
            this.btnBackColor = new System.Windows.Forms.ToolStripSplitButton();
            this.sliderBackAlpha = new SatsuMemoLib.ToolStripTrackBar();
            this.cmbLineWidth = new SatsuMemoLib.ToolStripNumericUpDown();
            this.toolSearch = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.textSearch = new System.Windows.Forms.ToolStripComboBox();
            this.btnSearch = new System.Windows.Forms.ToolStripSplitButton();
            this.pdmSearchAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchTextCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchURL = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchDate = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchModified = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClearSearchResult = new System.Windows.Forms.ToolStripButton();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.workerListupDeletableTempFiles = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            sepItem14 = new System.Windows.Forms.ToolStripSeparator();
            sepItem15 = new System.Windows.Forms.ToolStripSeparator();
            sepItem16 = new System.Windows.Forms.ToolStripSeparator();
            sepItem01 = new System.Windows.Forms.ToolStripSeparator();
            sepItem02 = new System.Windows.Forms.ToolStripSeparator();
            sepItem03 = new System.Windows.Forms.ToolStripSeparator();
            sepItem04 = new System.Windows.Forms.ToolStripSeparator();
            sepItem05 = new System.Windows.Forms.ToolStripSeparator();
            sepItem06 = new System.Windows.Forms.ToolStripSeparator();
            sepItem07 = new System.Windows.Forms.ToolStripSeparator();
            sepItem08 = new System.Windows.Forms.ToolStripSeparator();
            sepItem09 = new System.Windows.Forms.ToolStripSeparator();
            sepItem10 = new System.Windows.Forms.ToolStripSeparator();
            sepItem11 = new System.Windows.Forms.ToolStripSeparator();
            sepItem12 = new System.Windows.Forms.ToolStripSeparator();
            sepItem13 = new System.Windows.Forms.ToolStripSeparator();
            sepItem18 = new System.Windows.Forms.ToolStripSeparator();
            sepItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMenu.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuForList.SuspendLayout();
            this.pnlObjectEditor.SuspendLayout();
            this.contextMenuForEdit.SuspendLayout();
            this.toolSendToApp.SuspendLayout();
            this.toolCapture.SuspendLayout();
            this.toolShape.SuspendLayout();
            this.toolOutput.SuspendLayout();
            this.toolStyle.SuspendLayout();
            this.toolSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // sepItem14
            // 
            sepItem14.Name = "sepItem14";
            sepItem14.Size = new System.Drawing.Size(248, 6);
            // 
            // sepItem15
            // 
            sepItem15.Name = "sepItem15";
            sepItem15.Size = new System.Drawing.Size(223, 6);
            // 
            // sepItem16
            // 
            sepItem16.Name = "sepItem16";
            sepItem16.Size = new System.Drawing.Size(248, 6);
            // 
            // sepItem01
            // 
            sepItem01.Name = "sepItem01";
            sepItem01.Size = new System.Drawing.Size(235, 6);
            // 
            // sepItem02
            // 
            sepItem02.Name = "sepItem02";
            sepItem02.Size = new System.Drawing.Size(205, 6);
            // 
            // sepItem03
            // 
            sepItem03.Name = "sepItem03";
            sepItem03.Size = new System.Drawing.Size(198, 6);
            // 
            // sepItem04
            // 
            sepItem04.Name = "sepItem04";
            sepItem04.Size = new System.Drawing.Size(198, 6);
            // 
            // sepItem05
            // 
            sepItem05.Name = "sepItem05";
            sepItem05.Size = new System.Drawing.Size(163, 6);
            // 
            // sepItem06
            // 
            sepItem06.Name = "sepItem06";
            sepItem06.Size = new System.Drawing.Size(163, 6);
            // 
            // sepItem07
            // 
            sepItem07.Name = "sepItem07";
            sepItem07.Size = new System.Drawing.Size(205, 6);
            // 
            // sepItem08
            // 
            sepItem08.Name = "sepItem08";
            sepItem08.Size = new System.Drawing.Size(248, 6);
            // 
            // sepItem09
            // 
            sepItem09.ForeColor = System.Drawing.SystemColors.ControlText;
            sepItem09.Name = "sepItem09";
            sepItem09.Size = new System.Drawing.Size(223, 6);
            // 
            // sepItem10
            // 
            sepItem10.Name = "sepItem10";
            sepItem10.Size = new System.Drawing.Size(6, 31);
            // 
            // sepItem11
            // 
            sepItem11.Name = "sepItem11";
            sepItem11.Size = new System.Drawing.Size(6, 31);
            // 
            // sepItem12
            // 
            sepItem12.Name = "sepItem12";
            sepItem12.Size = new System.Drawing.Size(6, 31);
            // 
            // sepItem13
            // 
            sepItem13.Name = "sepItem13";
            sepItem13.Size = new System.Drawing.Size(6, 31);
            // 
            // sepItem18
            // 
            sepItem18.Name = "sepItem18";
            sepItem18.Size = new System.Drawing.Size(223, 6);
            // 
            // sepItem17
            // 
            sepItem17.Name = "sepItem17";
            sepItem17.Size = new System.Drawing.Size(205, 6);
            // 
            // toolMenu
            // 
            this.toolMenu.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarColor;
            this.toolMenu.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolMenu.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.toolMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuShape,
            this.menuView,
            this.menuTool,
            this.menuHelp});
            this.toolMenu.Location = new System.Drawing.Point(0, 0);
            this.toolMenu.Name = "toolMenu";
            this.toolMenu.Size = new System.Drawing.Size(639, 26);
            this.toolMenu.TabIndex = 4;
            this.toolMenu.Text = "Menu";
            this.toolMenu.MenuActivate += new System.EventHandler(this.menuStrip1_MenuActivate);
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveArea,
            this.menuOutput,
            this.menuSendMail,
            sepItem02,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(85, 22);
            this.menuFile.Text = "ファイル(&F)";
            // 
            // menuSaveArea
            // 
            this.menuSaveArea.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveAreaSelect});
            this.menuSaveArea.Name = "menuSaveArea";
            this.menuSaveArea.Size = new System.Drawing.Size(208, 22);
            this.menuSaveArea.Text = "保存範囲(&S)";
            this.menuSaveArea.Visible = false;
            // 
            // menuSaveAreaSelect
            // 
            this.menuSaveAreaSelect.Name = "menuSaveAreaSelect";
            this.menuSaveAreaSelect.Size = new System.Drawing.Size(118, 22);
            this.menuSaveAreaSelect.Text = "選択(&S)";
            // 
            // menuOutput
            // 
            this.menuOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveToClipboard,
            this.menuSavetoDisk,
            this.menuSavetoEvernote,
            this.menuSaveToTwitPic,
            this.menuSaveToTwitDoc,
            this.menuSaveToFTP,
            this.menuSaveToSMTP,
            sepItem01,
            this.menuSaveAreaAll});
            this.menuOutput.Name = "menuOutput";
            this.menuOutput.Size = new System.Drawing.Size(208, 22);
            this.menuOutput.Text = "出力(&O)";
            // 
            // menuSaveToClipboard
            // 
            this.menuSaveToClipboard.Image = global::SatsuMemo.Properties.Resources.クリップボード保存;
            this.menuSaveToClipboard.Name = "menuSaveToClipboard";
            this.menuSaveToClipboard.Size = new System.Drawing.Size(238, 22);
            this.menuSaveToClipboard.Text = "クリップボード(&C)";
            this.menuSaveToClipboard.Click += new System.EventHandler(this.menuSaveToClipboard_Click);
            // 
            // menuSavetoDisk
            // 
            this.menuSavetoDisk.Image = global::SatsuMemo.Properties.Resources.保存_別バージョン;
            this.menuSavetoDisk.Name = "menuSavetoDisk";
            this.menuSavetoDisk.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuSavetoDisk.Size = new System.Drawing.Size(238, 22);
            this.menuSavetoDisk.Text = "ディスク(&D)";
            this.menuSavetoDisk.Click += new System.EventHandler(this.menuSavetoDisk_Click);
            // 
            // menuSavetoEvernote
            // 
            this.menuSavetoEvernote.Image = global::SatsuMemo.Properties.Resources.Evernote;
            this.menuSavetoEvernote.Name = "menuSavetoEvernote";
            this.menuSavetoEvernote.Size = new System.Drawing.Size(238, 22);
            this.menuSavetoEvernote.Text = "Evernote(&E)";
            this.menuSavetoEvernote.Click += new System.EventHandler(this.menuSavetoEvernote_Click);
            // 
            // menuSaveToTwitPic
            // 
            this.menuSaveToTwitPic.Image = global::SatsuMemo.Properties.Resources.Twitter;
            this.menuSaveToTwitPic.Name = "menuSaveToTwitPic";
            this.menuSaveToTwitPic.Size = new System.Drawing.Size(238, 22);
            this.menuSaveToTwitPic.Text = "Twitter(&T)";
            this.menuSaveToTwitPic.Click += new System.EventHandler(this.menuSaveToTwitPic_Click);
            // 
            // menuSaveToTwitDoc
            // 
            this.menuSaveToTwitDoc.Name = "menuSaveToTwitDoc";
            this.menuSaveToTwitDoc.Size = new System.Drawing.Size(238, 22);
            this.menuSaveToTwitDoc.Text = "TwitDoc(&O)";
            this.menuSaveToTwitDoc.Visible = false;
            // 
            // menuSaveToFTP
            // 
            this.menuSaveToFTP.Image = global::SatsuMemo.Properties.Resources.ftp;
            this.menuSaveToFTP.Name = "menuSaveToFTP";
            this.menuSaveToFTP.Size = new System.Drawing.Size(238, 22);
            this.menuSaveToFTP.Text = "FTP(&F)";
            this.menuSaveToFTP.Visible = false;
            // 
            // menuSaveToSMTP
            // 
            this.menuSaveToSMTP.Image = global::SatsuMemo.Properties.Resources.メール送信_別バージョン;
            this.menuSaveToSMTP.Name = "menuSaveToSMTP";
            this.menuSaveToSMTP.Size = new System.Drawing.Size(238, 22);
            this.menuSaveToSMTP.Text = "SMTP(&M)";
            this.menuSaveToSMTP.Visible = false;
            // 
            // menuSaveAreaAll
            // 
            this.menuSaveAreaAll.Name = "menuSaveAreaAll";
            this.menuSaveAreaAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.menuSaveAreaAll.Size = new System.Drawing.Size(238, 22);
            this.menuSaveAreaAll.Text = "出力範囲リセット(&A)";
            this.menuSaveAreaAll.Click += new System.EventHandler(this.menuSaveAreaAll_Click);
            // 
            // menuSendMail
            // 
            this.menuSendMail.Image = global::SatsuMemo.Properties.Resources.メール送信;
            this.menuSendMail.Name = "menuSendMail";
            this.menuSendMail.Size = new System.Drawing.Size(208, 22);
            this.menuSendMail.Text = "電子メールの送信(&M)";
            this.menuSendMail.Click += new System.EventHandler(this.menuSendMail_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(208, 22);
            this.menuExit.Text = "$(AppName) の終了(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUndo,
            this.menuRedo,
            sepItem03,
            this.menuCut,
            this.menuCopy,
            this.menuPaste,
            this.menuClear,
            sepItem04,
            this.menuSelectAll});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(61, 22);
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.DropDownOpening += new System.EventHandler(this.menuEdit_DropDownOpening);
            // 
            // menuUndo
            // 
            this.menuUndo.Image = global::SatsuMemo.Properties.Resources.Undo;
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuUndo.Size = new System.Drawing.Size(201, 22);
            this.menuUndo.Text = "取り消し(&U)";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.Image = global::SatsuMemo.Properties.Resources.Redo;
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.menuRedo.Size = new System.Drawing.Size(201, 22);
            this.menuRedo.Text = "やり直し(&R)";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // menuCut
            // 
            this.menuCut.Image = global::SatsuMemo.Properties.Resources.cut;
            this.menuCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuCut.Name = "menuCut";
            this.menuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.menuCut.Size = new System.Drawing.Size(201, 22);
            this.menuCut.Text = "切り取り(&T)";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.Image = global::SatsuMemo.Properties.Resources.copy;
            this.menuCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuCopy.Size = new System.Drawing.Size(201, 22);
            this.menuCopy.Text = "コピー(&C)";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.Image = global::SatsuMemo.Properties.Resources.paste;
            this.menuPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.menuPaste.Size = new System.Drawing.Size(201, 22);
            this.menuPaste.Text = "貼り付け(&P)";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuClear
            // 
            this.menuClear.Image = global::SatsuMemo.Properties.Resources.delete;
            this.menuClear.Name = "menuClear";
            this.menuClear.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.menuClear.Size = new System.Drawing.Size(201, 22);
            this.menuClear.Text = "削除(&D)";
            this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuSelectAll.Size = new System.Drawing.Size(201, 22);
            this.menuSelectAll.Text = "すべて選択(&A)";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // menuShape
            // 
            this.menuShape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuArrow,
            this.menuLine,
            this.menuText,
            this.menuMark,
            this.menuFigure,
            this.menuMozaic});
            this.menuShape.Name = "menuShape";
            this.menuShape.Size = new System.Drawing.Size(62, 22);
            this.menuShape.Text = "図形(&S)";
            // 
            // menuArrow
            // 
            this.menuArrow.Image = global::SatsuMemo.Properties.Resources.矢印;
            this.menuArrow.Name = "menuArrow";
            this.menuArrow.Size = new System.Drawing.Size(154, 22);
            this.menuArrow.Text = "矢印(&A)";
            this.menuArrow.Click += new System.EventHandler(this.btnArrow_Click);
            // 
            // menuLine
            // 
            this.menuLine.Image = global::SatsuMemo.Properties.Resources.直線;
            this.menuLine.Name = "menuLine";
            this.menuLine.Size = new System.Drawing.Size(154, 22);
            this.menuLine.Text = "直線(&L)";
            this.menuLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // menuText
            // 
            this.menuText.Image = global::SatsuMemo.Properties.Resources.文字;
            this.menuText.Name = "menuText";
            this.menuText.Size = new System.Drawing.Size(154, 22);
            this.menuText.Text = "文字(&T)";
            this.menuText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // menuMark
            // 
            this.menuMark.Image = global::SatsuMemo.Properties.Resources.記号;
            this.menuMark.Name = "menuMark";
            this.menuMark.Size = new System.Drawing.Size(154, 22);
            this.menuMark.Text = "記号(&M)";
            this.menuMark.Click += new System.EventHandler(this.btnMark_Click);
            // 
            // menuFigure
            // 
            this.menuFigure.Image = global::SatsuMemo.Properties.Resources.囲み_別バージョン;
            this.menuFigure.Name = "menuFigure";
            this.menuFigure.Size = new System.Drawing.Size(154, 22);
            this.menuFigure.Text = "四角・楕円(&S)";
            this.menuFigure.Click += new System.EventHandler(this.btnShape_Click);
            // 
            // menuMozaic
            // 
            this.menuMozaic.Image = global::SatsuMemo.Properties.Resources.マスキング;
            this.menuMozaic.Name = "menuMozaic";
            this.menuMozaic.Size = new System.Drawing.Size(154, 22);
            this.menuMozaic.Text = "マスキング(&B)";
            this.menuMozaic.Click += new System.EventHandler(this.btnMask_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu25,
            this.menu50,
            this.menu100,
            this.menu200,
            this.menu400,
            this.menuFitWidth,
            this.menuFitAll,
            sepItem05,
            this.menuOverLargeIcon,
            this.menuLargeIcon,
            this.menuSmallIcon,
            this.menuDetail,
            sepItem06,
            this.menuSortOrder});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(62, 22);
            this.menuView.Text = "表示(&V)";
            this.menuView.DropDownOpened += new System.EventHandler(this.menuView_DropDownOpened);
            // 
            // menu25
            // 
            this.menu25.Name = "menu25";
            this.menu25.Size = new System.Drawing.Size(166, 22);
            this.menu25.Text = "25%";
            this.menu25.Click += new System.EventHandler(this.menu25_Click);
            // 
            // menu50
            // 
            this.menu50.Name = "menu50";
            this.menu50.Size = new System.Drawing.Size(166, 22);
            this.menu50.Text = "50%";
            this.menu50.Click += new System.EventHandler(this.menu50_Click);
            // 
            // menu100
            // 
            this.menu100.Name = "menu100";
            this.menu100.Size = new System.Drawing.Size(166, 22);
            this.menu100.Text = "100%";
            this.menu100.Click += new System.EventHandler(this.menu100_Click);
            // 
            // menu200
            // 
            this.menu200.Name = "menu200";
            this.menu200.Size = new System.Drawing.Size(166, 22);
            this.menu200.Text = "200%";
            this.menu200.Click += new System.EventHandler(this.menu200_Click);
            // 
            // menu400
            // 
            this.menu400.Name = "menu400";
            this.menu400.Size = new System.Drawing.Size(166, 22);
            this.menu400.Text = "400%";
            this.menu400.Click += new System.EventHandler(this.menu400_Click);
            // 
            // menuFitWidth
            // 
            this.menuFitWidth.Name = "menuFitWidth";
            this.menuFitWidth.Size = new System.Drawing.Size(166, 22);
            this.menuFitWidth.Text = "幅に合わせる";
            this.menuFitWidth.Visible = false;
            // 
            // menuFitAll
            // 
            this.menuFitAll.Name = "menuFitAll";
            this.menuFitAll.Size = new System.Drawing.Size(166, 22);
            this.menuFitAll.Text = "全体表示";
            this.menuFitAll.Click += new System.EventHandler(this.menuFitAll_Click);
            // 
            // menuOverLargeIcon
            // 
            this.menuOverLargeIcon.Name = "menuOverLargeIcon";
            this.menuOverLargeIcon.Size = new System.Drawing.Size(166, 22);
            this.menuOverLargeIcon.Text = "特大アイコン(&X)";
            this.menuOverLargeIcon.Click += new System.EventHandler(this.特大アイコンToolStripMenuItem_Click);
            // 
            // menuLargeIcon
            // 
            this.menuLargeIcon.Name = "menuLargeIcon";
            this.menuLargeIcon.Size = new System.Drawing.Size(166, 22);
            this.menuLargeIcon.Text = "大アイコン(&R)";
            this.menuLargeIcon.Click += new System.EventHandler(this.大アイコンToolStripMenuItem_Click);
            // 
            // menuSmallIcon
            // 
            this.menuSmallIcon.Name = "menuSmallIcon";
            this.menuSmallIcon.Size = new System.Drawing.Size(166, 22);
            this.menuSmallIcon.Text = "小アイコン(&N)";
            this.menuSmallIcon.Click += new System.EventHandler(this.小アイコンToolStripMenuItem_Click);
            // 
            // menuDetail
            // 
            this.menuDetail.Name = "menuDetail";
            this.menuDetail.Size = new System.Drawing.Size(166, 22);
            this.menuDetail.Text = "詳細(&D)";
            this.menuDetail.Click += new System.EventHandler(this.詳細DToolStripMenuItem_Click);
            // 
            // menuSortOrder
            // 
            this.menuSortOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSortTitle,
            this.menuSortAppName,
            this.menuSortDate,
            this.menuSortMemo,
            this.menuSortWidth,
            this.menuSortHeight,
            this.menuSortTextCapture,
            this.menuSortURL,
            this.menuSortModified});
            this.menuSortOrder.Name = "menuSortOrder";
            this.menuSortOrder.Size = new System.Drawing.Size(166, 22);
            this.menuSortOrder.Text = "並べ替え(&O)";
            this.menuSortOrder.DropDownOpened += new System.EventHandler(this.menuSortOrder_DropDownOpened);
            // 
            // menuSortTitle
            // 
            this.menuSortTitle.Name = "menuSortTitle";
            this.menuSortTitle.Size = new System.Drawing.Size(208, 22);
            this.menuSortTitle.Text = "タイトル";
            this.menuSortTitle.Click += new System.EventHandler(this.menuSortTitle_Click);
            // 
            // menuSortAppName
            // 
            this.menuSortAppName.Name = "menuSortAppName";
            this.menuSortAppName.Size = new System.Drawing.Size(208, 22);
            this.menuSortAppName.Text = "アプリケーション名";
            this.menuSortAppName.Click += new System.EventHandler(this.menuSortAppName_Click);
            // 
            // menuSortDate
            // 
            this.menuSortDate.Name = "menuSortDate";
            this.menuSortDate.Size = new System.Drawing.Size(208, 22);
            this.menuSortDate.Text = "撮影日時";
            this.menuSortDate.Click += new System.EventHandler(this.menuSortDate_Click);
            // 
            // menuSortMemo
            // 
            this.menuSortMemo.Name = "menuSortMemo";
            this.menuSortMemo.Size = new System.Drawing.Size(208, 22);
            this.menuSortMemo.Text = "メモ";
            this.menuSortMemo.Click += new System.EventHandler(this.menuSortMemo_Click);
            // 
            // menuSortWidth
            // 
            this.menuSortWidth.Name = "menuSortWidth";
            this.menuSortWidth.Size = new System.Drawing.Size(208, 22);
            this.menuSortWidth.Text = "幅";
            this.menuSortWidth.Click += new System.EventHandler(this.menuSortWidth_Click);
            // 
            // menuSortHeight
            // 
            this.menuSortHeight.Name = "menuSortHeight";
            this.menuSortHeight.Size = new System.Drawing.Size(208, 22);
            this.menuSortHeight.Text = "高さ";
            this.menuSortHeight.Click += new System.EventHandler(this.menuSortHeight_Click);
            // 
            // menuSortTextCapture
            // 
            this.menuSortTextCapture.Name = "menuSortTextCapture";
            this.menuSortTextCapture.Size = new System.Drawing.Size(208, 22);
            this.menuSortTextCapture.Text = "テキストキャプチャ情報";
            this.menuSortTextCapture.Click += new System.EventHandler(this.menuSortTextCapture_Click);
            // 
            // menuSortURL
            // 
            this.menuSortURL.Name = "menuSortURL";
            this.menuSortURL.Size = new System.Drawing.Size(208, 22);
            this.menuSortURL.Text = "URL";
            this.menuSortURL.Click += new System.EventHandler(this.menuSortURL_Click);
            // 
            // menuSortModified
            // 
            this.menuSortModified.Name = "menuSortModified";
            this.menuSortModified.Size = new System.Drawing.Size(208, 22);
            this.menuSortModified.Text = "更新日時";
            this.menuSortModified.Click += new System.EventHandler(this.menuSortModified_Click);
            // 
            // menuTool
            // 
            this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCapture,
            this.menuEditCaptureInfo,
            this.menuAutoDelete,
            sepItem07,
            this.menuOption});
            this.menuTool.Name = "menuTool";
            this.menuTool.Size = new System.Drawing.Size(74, 22);
            this.menuTool.Text = "ツール(&T)";
            // 
            // menuCapture
            // 
            this.menuCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCaptureDesktop,
            this.menuCaptureActiveWindow,
            this.menuCaptureSelect});
            this.menuCapture.Name = "menuCapture";
            this.menuCapture.Size = new System.Drawing.Size(208, 22);
            this.menuCapture.Text = "キャプチャ(&C)";
            // 
            // menuCaptureDesktop
            // 
            this.menuCaptureDesktop.Name = "menuCaptureDesktop";
            this.menuCaptureDesktop.Size = new System.Drawing.Size(226, 22);
            this.menuCaptureDesktop.Text = "デスクトップ全体(&D)...";
            this.menuCaptureDesktop.Click += new System.EventHandler(this.menuCaptureDesktop_Click);
            // 
            // menuCaptureActiveWindow
            // 
            this.menuCaptureActiveWindow.Name = "menuCaptureActiveWindow";
            this.menuCaptureActiveWindow.Size = new System.Drawing.Size(226, 22);
            this.menuCaptureActiveWindow.Text = "アクティブウィンドウ(&A)...";
            this.menuCaptureActiveWindow.Click += new System.EventHandler(this.menuCaptureActiveWindow_Click);
            // 
            // menuCaptureSelect
            // 
            this.menuCaptureSelect.Name = "menuCaptureSelect";
            this.menuCaptureSelect.Size = new System.Drawing.Size(226, 22);
            this.menuCaptureSelect.Text = "選択(&S)...";
            this.menuCaptureSelect.Click += new System.EventHandler(this.menuCaptureSelect_Click);
            // 
            // menuEditCaptureInfo
            // 
            this.menuEditCaptureInfo.Name = "menuEditCaptureInfo";
            this.menuEditCaptureInfo.Size = new System.Drawing.Size(208, 22);
            this.menuEditCaptureInfo.Text = "キャプチャ情報の修正...";
            this.menuEditCaptureInfo.Click += new System.EventHandler(this.キャプチャ情報の修正ToolStripMenuItem_Click);
            // 
            // menuAutoDelete
            // 
            this.menuAutoDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDeleteUnlocked,
            this.menuDeleteLocked});
            this.menuAutoDelete.Name = "menuAutoDelete";
            this.menuAutoDelete.Size = new System.Drawing.Size(208, 22);
            this.menuAutoDelete.Text = "自動削除";
            this.menuAutoDelete.DropDownOpened += new System.EventHandler(this.menuAutoDelete_DropDownOpened);
            // 
            // menuDeleteUnlocked
            // 
            this.menuDeleteUnlocked.Image = global::SatsuMemo.Properties.Resources.UnProtect;
            this.menuDeleteUnlocked.Name = "menuDeleteUnlocked";
            this.menuDeleteUnlocked.Size = new System.Drawing.Size(160, 22);
            this.menuDeleteUnlocked.Text = "自動削除する";
            this.menuDeleteUnlocked.Click += new System.EventHandler(this.自動削除するToolStripMenuItem_Click);
            // 
            // menuDeleteLocked
            // 
            this.menuDeleteLocked.Image = global::SatsuMemo.Properties.Resources.Protect;
            this.menuDeleteLocked.Name = "menuDeleteLocked";
            this.menuDeleteLocked.Size = new System.Drawing.Size(160, 22);
            this.menuDeleteLocked.Text = "自動削除しない";
            this.menuDeleteLocked.Click += new System.EventHandler(this.自動削除しないToolStripMenuItem_Click);
            // 
            // menuOption
            // 
            this.menuOption.Image = global::SatsuMemo.Properties.Resources.設定;
            this.menuOption.Name = "menuOption";
            this.menuOption.Size = new System.Drawing.Size(208, 22);
            this.menuOption.Text = "オプション(&O)...";
            this.menuOption.Click += new System.EventHandler(this.menuOption_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuContents,
            this.menuIndex,
            this.menuSearch,
            sepItem16,
            this.menuHomePage,
            this.menuUserReg,
            sepItem14,
            this.menuBuy,
            this.menuRegisterLicense,
            this.menuCheckUpdate,
            sepItem08,
            this.menuVersion});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(75, 22);
            this.menuHelp.Text = "ヘルプ(&H)";
            // 
            // menuContents
            // 
            this.menuContents.Name = "menuContents";
            this.menuContents.Size = new System.Drawing.Size(251, 22);
            this.menuContents.Text = "ヘルプ(&H)";
            this.menuContents.Click += new System.EventHandler(this.menuContents_Click);
            // 
            // menuIndex
            // 
            this.menuIndex.Name = "menuIndex";
            this.menuIndex.Size = new System.Drawing.Size(251, 22);
            this.menuIndex.Text = "インデックス(&I)";
            this.menuIndex.Visible = false;
            this.menuIndex.Click += new System.EventHandler(this.menuIndex_Click);
            // 
            // menuSearch
            // 
            this.menuSearch.Name = "menuSearch";
            this.menuSearch.Size = new System.Drawing.Size(251, 22);
            this.menuSearch.Text = "検索(&S)";
            this.menuSearch.Visible = false;
            this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
            // 
            // menuHomePage
            // 
            this.menuHomePage.Name = "menuHomePage";
            this.menuHomePage.Size = new System.Drawing.Size(251, 22);
            this.menuHomePage.Text = "サンプルソフトのホームページ(&H)";
            this.menuHomePage.Click += new System.EventHandler(this.menuHomePage_Click);
            // 
            // menuUserReg
            // 
            this.menuUserReg.Name = "menuUserReg";
            this.menuUserReg.Size = new System.Drawing.Size(251, 22);
            this.menuUserReg.Text = "インターネットユーザー登録(&R)";
            this.menuUserReg.Click += new System.EventHandler(this.menuUserReg_Click);
            // 
            // menuBuy
            // 
            this.menuBuy.Name = "menuBuy";
            this.menuBuy.Size = new System.Drawing.Size(251, 22);
            this.menuBuy.Text = "製品版の購入ページ(&B)";
            this.menuBuy.Click += new System.EventHandler(this.menuBuy_Click);
            // 
            // menuRegisterLicense
            // 
            this.menuRegisterLicense.Name = "menuRegisterLicense";
            this.menuRegisterLicense.Size = new System.Drawing.Size(251, 22);
            this.menuRegisterLicense.Text = "ライセンスキーの登録(&L)";
            this.menuRegisterLicense.Click += new System.EventHandler(this.menuRegisterLicense_Click);
            // 
            // menuCheckUpdate
            // 
            this.menuCheckUpdate.Name = "menuCheckUpdate";
            this.menuCheckUpdate.Size = new System.Drawing.Size(251, 22);
            this.menuCheckUpdate.Text = "アップデートをチェック(&U)";
            this.menuCheckUpdate.Click += new System.EventHandler(this.menuCheckUpdate_Click);
            // 
            // menuVersion
            // 
            this.menuVersion.Name = "menuVersion";
            this.menuVersion.Size = new System.Drawing.Size(251, 22);
            this.menuVersion.Text = "$(AppName) について(&A)...";
            this.menuVersion.Click += new System.EventHandler(this.menuVersion_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarBackColor;
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.BottomToolStripPanel.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(639, 253);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanel.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarBackColor;
            this.toolStripContainer1.LeftToolStripPanel.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolStripContainer1.Location = new System.Drawing.Point(8, 30);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanel.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarBackColor;
            this.toolStripContainer1.RightToolStripPanel.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolStripContainer1.Size = new System.Drawing.Size(639, 303);
            this.toolStripContainer1.TabIndex = 5;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarBackColor;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolMenu);
            this.toolStripContainer1.TopToolStripPanel.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusCount,
            this.trackZoom});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(639, 24);
            this.statusStrip1.TabIndex = 0;
            // 
            // statusCount
            // 
            this.statusCount.Name = "statusCount";
            this.statusCount.Size = new System.Drawing.Size(520, 19);
            this.statusCount.Spring = true;
            this.statusCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackZoom
            // 
            this.trackZoom.AutoSize = false;
            this.trackZoom.Name = "ToolStripTrackBarC";
            this.trackZoom.Size = new System.Drawing.Size(104, 22);
            this.trackZoom.Text = "toolStripTrackBar1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.splitContainer1.Location = new System.Drawing.Point(3, 15);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listView1);
            this.splitContainer1.Panel1MinSize = 50;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.hScrollBar1);
            this.splitContainer1.Panel2.Controls.Add(this.vScrollBar1);
            this.splitContainer1.Panel2.Controls.Add(this.pnlObjectEditor);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(633, 222);
            this.splitContainer1.SplitterDistance = 117;
            this.splitContainer1.TabIndex = 6;
            this.splitContainer1.DoubleClick += new System.EventHandler(this.splitContainer1_DoubleClick);
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmTitle,
            this.clmAppName,
            this.clmMemo,
            this.clmDate,
            this.clmImageWidth,
            this.clmImageHeight,
            this.clmTextCapture,
            this.clmURL,
            this.clmModified});
            this.listView1.ContextMenuStrip = this.contextMenuForList;
            this.listView1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.LabelEdit = true;
            this.listView1.LargeImageList = this.imageListLarge;
            this.listView1.Location = new System.Drawing.Point(3, 6);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(111, 213);
            this.listView1.SmallImageList = this.imageListSmall;
            this.listView1.StateImageList = this.ilCheckMark;
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.VirtualMode = true;
            this.listView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView1_ItemChecked);
            this.listView1.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView1_DrawItem);
            this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView1_RetrieveVirtualItem);
            this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
            // 
            // clmTitle
            // 
            this.clmTitle.Text = "タイトル";
            this.clmTitle.Width = 184;
            // 
            // clmAppName
            // 
            this.clmAppName.Text = "アプリケーション名";
            this.clmAppName.Width = 184;
            // 
            // clmMemo
            // 
            this.clmMemo.DisplayIndex = global::SatsuMemo.Properties.Settings.Default.ListMemoIndex;
            this.clmMemo.Text = "メモ";
            this.clmMemo.Width = 184;
            // 
            // clmDate
            // 
            this.clmDate.DisplayIndex = global::SatsuMemo.Properties.Settings.Default.ListDateIndex;
            this.clmDate.Text = "撮影日時";
            this.clmDate.Width = 70;
            // 
            // clmImageWidth
            // 
            this.clmImageWidth.DisplayIndex = global::SatsuMemo.Properties.Settings.Default.ListWidthIndex;
            this.clmImageWidth.Text = "幅";
            this.clmImageWidth.Width = 36;
            // 
            // clmImageHeight
            // 
            this.clmImageHeight.DisplayIndex = global::SatsuMemo.Properties.Settings.Default.ListHeightIndex;
            this.clmImageHeight.Text = "高さ";
            this.clmImageHeight.Width = 36;
            // 
            // clmTextCapture
            // 
            this.clmTextCapture.Text = "テキストキャプチャ情報";
            // 
            // clmURL
            // 
            this.clmURL.Text = "URL";
            // 
            // clmModified
            // 
            this.clmModified.Text = "更新日時";
            // 
            // contextMenuForList
            // 
            this.contextMenuForList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmSaveToClipboard,
            this.形式を選択してコピーSToolStripMenuItem,
            this.cmSavetoDisk,
            this.cmSavetoEvernote,
            this.cmSaveToTwitPic,
            this.menuTD,
            this.cmSaveToFTP,
            this.menuSaveSMT,
            sepItem18,
            this.cmOpenSourceURL,
            sepItem15,
            this.cmRenameCapture,
            this.cmEditCaptureInfo,
            sepItem09,
            this.cmAutoDelete});
            this.contextMenuForList.Name = "contextMenuStrip1";
            this.contextMenuForList.Size = new System.Drawing.Size(227, 286);
            this.contextMenuForList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuForList_Opening);
            // 
            // cmSaveToClipboard
            // 
            this.cmSaveToClipboard.Image = global::SatsuMemo.Properties.Resources.クリップボード保存;
            this.cmSaveToClipboard.Name = "cmSaveToClipboard";
            this.cmSaveToClipboard.Size = new System.Drawing.Size(226, 22);
            this.cmSaveToClipboard.Text = "クリップボードに出力(&C)";
            this.cmSaveToClipboard.Click += new System.EventHandler(this.menuSaveToClipboard_Click);
            // 
            // 形式を選択してコピーSToolStripMenuItem
            // 
            this.形式を選択してコピーSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmCopyAsText,
            this.cmCopySourceURL,
            this.cmCopyAsBitmap});
            this.形式を選択してコピーSToolStripMenuItem.Name = "形式を選択してコピーSToolStripMenuItem";
            this.形式を選択してコピーSToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.形式を選択してコピーSToolStripMenuItem.Text = "形式を選択してコピー(&S)";
            // 
            // cmCopyAsText
            // 
            this.cmCopyAsText.Name = "cmCopyAsText";
            this.cmCopyAsText.Size = new System.Drawing.Size(304, 22);
            this.cmCopyAsText.Text = "テキスト形式（イメージファイルのパス）";
            this.cmCopyAsText.Click += new System.EventHandler(this.cmCopyAsText_Click);
            // 
            // cmCopySourceURL
            // 
            this.cmCopySourceURL.Name = "cmCopySourceURL";
            this.cmCopySourceURL.Size = new System.Drawing.Size(304, 22);
            this.cmCopySourceURL.Text = "テキスト形式（ソースURL）";
            this.cmCopySourceURL.Click += new System.EventHandler(this.cmCopySourceURL_Click);
            // 
            // cmCopyAsBitmap
            // 
            this.cmCopyAsBitmap.Name = "cmCopyAsBitmap";
            this.cmCopyAsBitmap.Size = new System.Drawing.Size(304, 22);
            this.cmCopyAsBitmap.Text = "ビットマップ形式";
            this.cmCopyAsBitmap.Click += new System.EventHandler(this.cmCopyAsBitmap_Click);
            // 
            // cmSavetoDisk
            // 
            this.cmSavetoDisk.Image = global::SatsuMemo.Properties.Resources.保存_別バージョン;
            this.cmSavetoDisk.Name = "cmSavetoDisk";
            this.cmSavetoDisk.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.cmSavetoDisk.Size = new System.Drawing.Size(226, 22);
            this.cmSavetoDisk.Text = "ディスクに出力(&D)";
            this.cmSavetoDisk.Click += new System.EventHandler(this.menuSavetoDisk_Click);
            // 
            // cmSavetoEvernote
            // 
            this.cmSavetoEvernote.Image = global::SatsuMemo.Properties.Resources.Evernote;
            this.cmSavetoEvernote.Name = "cmSavetoEvernote";
            this.cmSavetoEvernote.Size = new System.Drawing.Size(226, 22);
            this.cmSavetoEvernote.Text = "Evernoteに送信(&E)";
            this.cmSavetoEvernote.Click += new System.EventHandler(this.menuSavetoEvernote_Click);
            // 
            // cmSaveToTwitPic
            // 
            this.cmSaveToTwitPic.Image = global::SatsuMemo.Properties.Resources.Twitter;
            this.cmSaveToTwitPic.Name = "cmSaveToTwitPic";
            this.cmSaveToTwitPic.Size = new System.Drawing.Size(226, 22);
            this.cmSaveToTwitPic.Text = "Twitterに送信(&T)";
            this.cmSaveToTwitPic.Click += new System.EventHandler(this.menuSaveToTwitPic_Click);
            // 
            // menuTD
            // 
            this.menuTD.Name = "menuTD";
            this.menuTD.Size = new System.Drawing.Size(226, 22);
            this.menuTD.Text = "TwitDoc(&O)";
            this.menuTD.Visible = false;
            // 
            // cmSaveToFTP
            // 
            this.cmSaveToFTP.Image = global::SatsuMemo.Properties.Resources.ftp;
            this.cmSaveToFTP.Name = "cmSaveToFTP";
            this.cmSaveToFTP.Size = new System.Drawing.Size(226, 22);
            this.cmSaveToFTP.Text = "FTP(&F)";
            this.cmSaveToFTP.Visible = false;
            // 
            // menuSaveSMT
            // 
            this.menuSaveSMT.Image = global::SatsuMemo.Properties.Resources.メール送信_別バージョン;
            this.menuSaveSMT.Name = "menuSaveSMT";
            this.menuSaveSMT.Size = new System.Drawing.Size(226, 22);
            this.menuSaveSMT.Text = "SMTP(&M)";
            this.menuSaveSMT.Visible = false;
            // 
            // cmOpenSourceURL
            // 
            this.cmOpenSourceURL.Name = "cmOpenSourceURL";
            this.cmOpenSourceURL.Size = new System.Drawing.Size(226, 22);
            this.cmOpenSourceURL.Text = "ソースURLを開く(&J)";
            this.cmOpenSourceURL.Click += new System.EventHandler(this.cmOpenSourceURL_Click);
            // 
            // cmRenameCapture
            // 
            this.cmRenameCapture.Name = "cmRenameCapture";
            this.cmRenameCapture.Size = new System.Drawing.Size(226, 22);
            this.cmRenameCapture.Text = "名前を変更する(&R)";
            this.cmRenameCapture.Click += new System.EventHandler(this.cmRenameCapture_Click);
            // 
            // cmEditCaptureInfo
            // 
            this.cmEditCaptureInfo.Name = "cmEditCaptureInfo";
            this.cmEditCaptureInfo.Size = new System.Drawing.Size(226, 22);
            this.cmEditCaptureInfo.Text = "キャプチャ情報の修正(&I)...";
            this.cmEditCaptureInfo.Click += new System.EventHandler(this.cmEditCaptureInfo_Click);
            // 
            // cmAutoDelete
            // 
            this.cmAutoDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmDeleteUnlocked,
            this.cmDeleteLocked});
            this.cmAutoDelete.Name = "cmAutoDelete";
            this.cmAutoDelete.Size = new System.Drawing.Size(226, 22);
            this.cmAutoDelete.Text = "自動削除";
            this.cmAutoDelete.DropDownOpened += new System.EventHandler(this.cmAutoDelete_DropDownOpened);
            // 
            // cmDeleteUnlocked
            // 
            this.cmDeleteUnlocked.Image = global::SatsuMemo.Properties.Resources.UnProtect;
            this.cmDeleteUnlocked.Name = "cmDeleteUnlocked";
            this.cmDeleteUnlocked.Size = new System.Drawing.Size(160, 22);
            this.cmDeleteUnlocked.Text = "自動削除する";
            this.cmDeleteUnlocked.Click += new System.EventHandler(this.自動削除するToolStripMenuItem_Click);
            // 
            // cmDeleteLocked
            // 
            this.cmDeleteLocked.Image = global::SatsuMemo.Properties.Resources.Protect;
            this.cmDeleteLocked.Name = "cmDeleteLocked";
            this.cmDeleteLocked.Size = new System.Drawing.Size(160, 22);
            this.cmDeleteLocked.Text = "自動削除しない";
            this.cmDeleteLocked.Click += new System.EventHandler(this.自動削除しないToolStripMenuItem_Click);
            // 
            // imageListLarge
            // 
            this.imageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListLarge.ImageSize = new System.Drawing.Size(128, 128);
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListSmall
            // 
            this.imageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListSmall.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ilCheckMark
            // 
            this.ilCheckMark.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilCheckMark.ImageSize = new System.Drawing.Size(16, 16);
            this.ilCheckMark.TransparentColor = System.Drawing.Color.Black;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBar1.Location = new System.Drawing.Point(7, 202);
            this.hScrollBar1.Maximum = 110;
            this.hScrollBar1.Minimum = -100;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(483, 17);
            this.hScrollBar1.TabIndex = 0;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.Location = new System.Drawing.Point(493, 3);
            this.vScrollBar1.Maximum = 105;
            this.vScrollBar1.Minimum = -105;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 197);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // pnlObjectEditor
            // 
            this.pnlObjectEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlObjectEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
            this.pnlObjectEditor.ContextMenuStrip = this.contextMenuForEdit;
            this.pnlObjectEditor.Controls.Add(this.toolSendToApp);
            this.pnlObjectEditor.Controls.Add(this.toolCapture);
            this.pnlObjectEditor.Controls.Add(this.toolShape);
            this.pnlObjectEditor.Controls.Add(this.textEditor);
            this.pnlObjectEditor.Controls.Add(this.toolOutput);
            this.pnlObjectEditor.Controls.Add(this.toolStyle);
            this.pnlObjectEditor.Controls.Add(this.toolSearch);
            this.pnlObjectEditor.Location = new System.Drawing.Point(7, 3);
            this.pnlObjectEditor.Name = "pnlObjectEditor";
            this.pnlObjectEditor.Size = new System.Drawing.Size(483, 196);
            this.pnlObjectEditor.TabIndex = 5;
            this.pnlObjectEditor.TabStop = true;
            this.pnlObjectEditor.DoubleClick += new System.EventHandler(this.pnlObjectEditor_DoubleClick);
            this.pnlObjectEditor.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlObjectEditor_Paint);
            this.pnlObjectEditor.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pnlObjectEditor_PreviewKeyDown);
            this.pnlObjectEditor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlObjectEditor_MouseMove);
            this.pnlObjectEditor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlObjectEditor_MouseDown);
            this.pnlObjectEditor.Resize += new System.EventHandler(this.panel1_Resize);
            this.pnlObjectEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlObjectEditor_MouseUp);
            // 
            // contextMenuForEdit
            // 
            this.contextMenuForEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmCutObject,
            this.cmCopyObject,
            this.cmPasteObject,
            this.cmClearObject,
            this.sepItemShape,
            this.cmRectangle,
            this.cmEllipse,
            this.toolStripMenuItem1,
            this.cmSaveAreaAll});
            this.contextMenuForEdit.Name = "contextMenuForEdit";
            this.contextMenuForEdit.Size = new System.Drawing.Size(239, 170);
            this.contextMenuForEdit.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuForEdit_Opening);
            // 
            // cmCutObject
            // 
            this.cmCutObject.Image = global::SatsuMemo.Properties.Resources.cut;
            this.cmCutObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmCutObject.Name = "cmCutObject";
            this.cmCutObject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cmCutObject.Size = new System.Drawing.Size(238, 22);
            this.cmCutObject.Text = "切り取り(&T)";
            this.cmCutObject.Click += new System.EventHandler(this.cmCutObject_Click);
            // 
            // cmCopyObject
            // 
            this.cmCopyObject.Image = global::SatsuMemo.Properties.Resources.copy;
            this.cmCopyObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmCopyObject.Name = "cmCopyObject";
            this.cmCopyObject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.cmCopyObject.Size = new System.Drawing.Size(238, 22);
            this.cmCopyObject.Text = "コピー(&C)";
            this.cmCopyObject.Click += new System.EventHandler(this.cmCopyObject_Click);
            // 
            // cmPasteObject
            // 
            this.cmPasteObject.Image = global::SatsuMemo.Properties.Resources.paste;
            this.cmPasteObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmPasteObject.Name = "cmPasteObject";
            this.cmPasteObject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.cmPasteObject.Size = new System.Drawing.Size(238, 22);
            this.cmPasteObject.Text = "貼り付け(&P)";
            this.cmPasteObject.Click += new System.EventHandler(this.cmPasteObject_Click);
            // 
            // cmClearObject
            // 
            this.cmClearObject.Image = global::SatsuMemo.Properties.Resources.delete;
            this.cmClearObject.Name = "cmClearObject";
            this.cmClearObject.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.cmClearObject.Size = new System.Drawing.Size(238, 22);
            this.cmClearObject.Text = "削除(&D)";
            this.cmClearObject.Click += new System.EventHandler(this.cmClearObject_Click);
            // 
            // sepItemShape
            // 
            this.sepItemShape.Name = "sepItemShape";
            this.sepItemShape.Size = new System.Drawing.Size(235, 6);
            // 
            // cmRectangle
            // 
            this.cmRectangle.Name = "cmRectangle";
            this.cmRectangle.Size = new System.Drawing.Size(238, 22);
            this.cmRectangle.Text = "四角(&R)";
            this.cmRectangle.Click += new System.EventHandler(this.cmRectangle_Click);
            // 
            // cmEllipse
            // 
            this.cmEllipse.Name = "cmEllipse";
            this.cmEllipse.Size = new System.Drawing.Size(238, 22);
            this.cmEllipse.Text = "楕円(&E)";
            this.cmEllipse.Click += new System.EventHandler(this.cmEllipse_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(235, 6);
            // 
            // cmSaveAreaAll
            // 
            this.cmSaveAreaAll.Name = "cmSaveAreaAll";
            this.cmSaveAreaAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.cmSaveAreaAll.Size = new System.Drawing.Size(238, 22);
            this.cmSaveAreaAll.Text = "出力範囲リセット(&A)";
            this.cmSaveAreaAll.Click += new System.EventHandler(this.menuSaveAreaAll_Click);
            // 
            // toolSendToApp
            // 
            this.toolSendToApp.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolSendToApp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolSendToApp.Dock = System.Windows.Forms.DockStyle.None;
            this.toolSendToApp.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolSendToApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSendToApp});
            this.toolSendToApp.Location = new System.Drawing.Point(112, 20);
            this.toolSendToApp.Name = "toolSendToApp";
            this.toolSendToApp.Padding = new System.Windows.Forms.Padding(0);
            this.toolSendToApp.Size = new System.Drawing.Size(99, 31);
            this.toolSendToApp.TabIndex = 9;
            this.toolSendToApp.Text = "SendToApp";
            // 
            // btnSendToApp
            // 
            this.btnSendToApp.AutoSize = false;
            this.btnSendToApp.Font = new System.Drawing.Font("メイリオ", 12F);
            this.btnSendToApp.Image = global::SatsuMemo.Properties.Resources.SendToApp;
            this.btnSendToApp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSendToApp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendToApp.Name = "btnSendToApp";
            this.btnSendToApp.Size = new System.Drawing.Size(88, 28);
            this.btnSendToApp.Text = "送る";
            this.btnSendToApp.ButtonClick += new System.EventHandler(this.btnSendToApp_ButtonClick);
            this.btnSendToApp.MouseEnter += new System.EventHandler(this.btnSendToApp_MouseEnter);
            this.btnSendToApp.DropDownOpening += new System.EventHandler(this.btnSendToApp_DropDownOpening);
            // 
            // toolCapture
            // 
            this.toolCapture.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolCapture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolCapture.Dock = System.Windows.Forms.DockStyle.None;
            this.toolCapture.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolCapture.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCapture});
            this.toolCapture.Location = new System.Drawing.Point(13, 20);
            this.toolCapture.Name = "toolCapture";
            this.toolCapture.Padding = new System.Windows.Forms.Padding(0);
            this.toolCapture.Size = new System.Drawing.Size(99, 31);
            this.toolCapture.TabIndex = 7;
            this.toolCapture.Text = "Capture";
            // 
            // btnCapture
            // 
            this.btnCapture.AutoSize = false;
            this.btnCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmDesktop,
            this.pdmActive,
            this.pdmSelect});
            this.btnCapture.Image = global::SatsuMemo.Properties.Resources.Capture;
            this.btnCapture.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(88, 28);
            this.btnCapture.Text = "撮影";
            this.btnCapture.ButtonClick += new System.EventHandler(this.btnCapture_ButtonClick);
            // 
            // pdmDesktop
            // 
            this.pdmDesktop.Checked = true;
            this.pdmDesktop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pdmDesktop.Font = new System.Drawing.Font("メイリオ", 9F);
            this.pdmDesktop.Name = "pdmDesktop";
            this.pdmDesktop.Size = new System.Drawing.Size(196, 22);
            this.pdmDesktop.Text = "デスクトップ全体";
            this.pdmDesktop.Click += new System.EventHandler(this.pdmDesktop_Click);
            // 
            // pdmActive
            // 
            this.pdmActive.Font = new System.Drawing.Font("メイリオ", 9F);
            this.pdmActive.Name = "pdmActive";
            this.pdmActive.Size = new System.Drawing.Size(196, 22);
            this.pdmActive.Text = "アクティブウィンドウ";
            this.pdmActive.Click += new System.EventHandler(this.pdmActive_Click);
            // 
            // pdmSelect
            // 
            this.pdmSelect.Font = new System.Drawing.Font("メイリオ", 9F);
            this.pdmSelect.Name = "pdmSelect";
            this.pdmSelect.Size = new System.Drawing.Size(196, 22);
            this.pdmSelect.Text = "選択";
            this.pdmSelect.Click += new System.EventHandler(this.pdmSelect_Click);
            // 
            // toolShape
            // 
            this.toolShape.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarColor;
            this.toolShape.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolShape.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolShape.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolShape.Dock = System.Windows.Forms.DockStyle.None;
            this.toolShape.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolShape.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelect,
            this.btnDragScroll,
            this.btnTrimming,
            sepItem10,
            this.btnUndo,
            this.btnRedo,
            sepItem11,
            this.btnText,
            this.btnArrow,
            this.btnShape,
            this.btnMark,
            this.btnLine,
            this.btnMask});
            this.toolShape.Location = new System.Drawing.Point(11, 51);
            this.toolShape.Name = "toolShape";
            this.toolShape.Padding = new System.Windows.Forms.Padding(0);
            this.toolShape.Size = new System.Drawing.Size(355, 31);
            this.toolShape.TabIndex = 5;
            this.toolShape.Text = "Tool";
            // 
            // btnSelect
            // 
            this.btnSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSelect.Image = global::SatsuMemo.Properties.Resources.マウスカーソル;
            this.btnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(28, 28);
            this.btnSelect.Text = "選択";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnDragScroll
            // 
            this.btnDragScroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDragScroll.Image = global::SatsuMemo.Properties.Resources.DragScroll;
            this.btnDragScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDragScroll.Name = "btnDragScroll";
            this.btnDragScroll.Size = new System.Drawing.Size(28, 28);
            this.btnDragScroll.Text = "ドラッグスクロール";
            this.btnDragScroll.Click += new System.EventHandler(this.btnDragScroll_Click);
            // 
            // btnTrimming
            // 
            this.btnTrimming.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTrimming.Image = global::SatsuMemo.Properties.Resources.Trimming;
            this.btnTrimming.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTrimming.Name = "btnTrimming";
            this.btnTrimming.Size = new System.Drawing.Size(28, 28);
            this.btnTrimming.Text = "出力範囲の設定";
            this.btnTrimming.Click += new System.EventHandler(this.btnTrimming_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUndo.Image = global::SatsuMemo.Properties.Resources.Undo;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(28, 28);
            this.btnUndo.Text = "取り消し";
            this.btnUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRedo.Image = global::SatsuMemo.Properties.Resources.Redo;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(28, 28);
            this.btnRedo.Text = "やり直し";
            this.btnRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // btnText
            // 
            this.btnText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnText.Image = global::SatsuMemo.Properties.Resources.文字;
            this.btnText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnText.Name = "btnText";
            this.btnText.Size = new System.Drawing.Size(28, 28);
            this.btnText.Text = "文字";
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // btnArrow
            // 
            this.btnArrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnArrow.Image = global::SatsuMemo.Properties.Resources.矢印;
            this.btnArrow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnArrow.Name = "btnArrow";
            this.btnArrow.Size = new System.Drawing.Size(28, 28);
            this.btnArrow.Text = "矢印";
            this.btnArrow.Click += new System.EventHandler(this.btnArrow_Click);
            // 
            // btnShape
            // 
            this.btnShape.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnShape.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnShape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmRectangle,
            this.pdmEllipse});
            this.btnShape.Image = global::SatsuMemo.Properties.Resources.囲み_別バージョン;
            this.btnShape.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShape.Name = "btnShape";
            this.btnShape.Size = new System.Drawing.Size(40, 28);
            this.btnShape.Text = "四角・楕円";
            this.btnShape.ToolTipText = "四角・楕円";
            this.btnShape.ButtonClick += new System.EventHandler(this.btnShape_Click);
            // 
            // pdmRectangle
            // 
            this.pdmRectangle.Checked = true;
            this.pdmRectangle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pdmRectangle.Name = "pdmRectangle";
            this.pdmRectangle.Size = new System.Drawing.Size(100, 22);
            this.pdmRectangle.Text = "四角";
            this.pdmRectangle.Click += new System.EventHandler(this.pdmRectangle_Click);
            // 
            // pdmEllipse
            // 
            this.pdmEllipse.Name = "pdmEllipse";
            this.pdmEllipse.Size = new System.Drawing.Size(100, 22);
            this.pdmEllipse.Text = "楕円";
            this.pdmEllipse.Click += new System.EventHandler(this.pdmEllipse_Click);
            // 
            // btnMark
            // 
            this.btnMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMark.Image = global::SatsuMemo.Properties.Resources.記号;
            this.btnMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMark.Name = "btnMark";
            this.btnMark.Size = new System.Drawing.Size(40, 28);
            this.btnMark.Text = "記号";
            this.btnMark.ButtonClick += new System.EventHandler(this.btnMark_Click);
            this.btnMark.DropDownOpening += new System.EventHandler(this.btnMark_DropDownOpening);
            // 
            // btnLine
            // 
            this.btnLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLine.Image = global::SatsuMemo.Properties.Resources.直線;
            this.btnLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(28, 28);
            this.btnLine.Text = "直線";
            this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // btnMask
            // 
            this.btnMask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMask.Image = global::SatsuMemo.Properties.Resources.マスキング;
            this.btnMask.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMask.Name = "btnMask";
            this.btnMask.Size = new System.Drawing.Size(28, 28);
            this.btnMask.Text = "マスキング";
            this.btnMask.Click += new System.EventHandler(this.btnMask_Click);
            // 
            // textEditor
            // 
            this.textEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textEditor.Location = new System.Drawing.Point(63, 20);
            this.textEditor.Name = "textEditor";
            this.textEditor.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.textEditor.Size = new System.Drawing.Size(150, 54);
            this.textEditor.TabIndex = 0;
            this.textEditor.Text = "";
            this.textEditor.Visible = false;
            // 
            // toolOutput
            // 
            this.toolOutput.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarColor;
            this.toolOutput.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolOutput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolOutput.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolOutput.Dock = System.Windows.Forms.DockStyle.None;
            this.toolOutput.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolOutput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveToClipboard,
            this.btnSendMail,
            this.btnEvernote,
            this.btnSaveToTwitPic,
            this.btnSaveToFTP,
            this.btnSavetoDisk});
            this.toolOutput.Location = new System.Drawing.Point(260, 20);
            this.toolOutput.Name = "toolOutput";
            this.toolOutput.Size = new System.Drawing.Size(152, 31);
            this.toolOutput.TabIndex = 6;
            this.toolOutput.Text = "Save";
            // 
            // btnSaveToClipboard
            // 
            this.btnSaveToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveToClipboard.Image = global::SatsuMemo.Properties.Resources.クリップボード保存;
            this.btnSaveToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveToClipboard.Name = "btnSaveToClipboard";
            this.btnSaveToClipboard.Size = new System.Drawing.Size(28, 28);
            this.btnSaveToClipboard.Text = "クリップボードに出力";
            this.btnSaveToClipboard.Click += new System.EventHandler(this.menuSaveToClipboard_Click);
            // 
            // btnSendMail
            // 
            this.btnSendMail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSendMail.Image = global::SatsuMemo.Properties.Resources.メール送信;
            this.btnSendMail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendMail.Name = "btnSendMail";
            this.btnSendMail.Size = new System.Drawing.Size(28, 28);
            this.btnSendMail.Text = "電子メールの送信";
            this.btnSendMail.Click += new System.EventHandler(this.menuSendMail_Click);
            // 
            // btnEvernote
            // 
            this.btnEvernote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEvernote.Image = global::SatsuMemo.Properties.Resources.Evernote;
            this.btnEvernote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEvernote.Name = "btnEvernote";
            this.btnEvernote.Size = new System.Drawing.Size(28, 28);
            this.btnEvernote.Text = "Evernote";
            this.btnEvernote.ToolTipText = "Evernoteに送信";
            this.btnEvernote.Click += new System.EventHandler(this.menuSavetoEvernote_Click);
            // 
            // btnSaveToTwitPic
            // 
            this.btnSaveToTwitPic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveToTwitPic.Image = global::SatsuMemo.Properties.Resources.Twitter;
            this.btnSaveToTwitPic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveToTwitPic.Name = "btnSaveToTwitPic";
            this.btnSaveToTwitPic.Size = new System.Drawing.Size(28, 28);
            this.btnSaveToTwitPic.Text = "twitter";
            this.btnSaveToTwitPic.ToolTipText = "twitterに送信";
            this.btnSaveToTwitPic.Click += new System.EventHandler(this.menuSaveToTwitPic_Click);
            // 
            // btnSaveToFTP
            // 
            this.btnSaveToFTP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveToFTP.Image = global::SatsuMemo.Properties.Resources.ftp;
            this.btnSaveToFTP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveToFTP.Name = "btnSaveToFTP";
            this.btnSaveToFTP.Size = new System.Drawing.Size(28, 28);
            this.btnSaveToFTP.Text = "ftpにアップロード";
            this.btnSaveToFTP.Visible = false;
            // 
            // btnSavetoDisk
            // 
            this.btnSavetoDisk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSavetoDisk.Image = global::SatsuMemo.Properties.Resources.保存_別バージョン;
            this.btnSavetoDisk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSavetoDisk.Name = "btnSavetoDisk";
            this.btnSavetoDisk.Size = new System.Drawing.Size(28, 28);
            this.btnSavetoDisk.Text = "ディスクに出力";
            this.btnSavetoDisk.Click += new System.EventHandler(this.menuSavetoDisk_Click);
            // 
            // toolStyle
            // 
            this.toolStyle.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarColor;
            this.toolStyle.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolStyle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStyle.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolStyle.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStyle.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbFontName,
            this.cmbFontSize,
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            sepItem12,
            this.btnForeColor,
            this.btnBackColor,
            sepItem13,
            this.cmbLineWidth});
            this.toolStyle.Location = new System.Drawing.Point(13, 82);
            this.toolStyle.Name = "toolStyle";
            this.toolStyle.Padding = new System.Windows.Forms.Padding(0);
            this.toolStyle.Size = new System.Drawing.Size(412, 31);
            this.toolStyle.TabIndex = 0;
            this.toolStyle.Text = "Style";
            // 
            // cmbFontName
            // 
            this.cmbFontName.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.cmbFontName.Name = "cmbFontName";
            this.cmbFontName.Size = new System.Drawing.Size(121, 27);
            this.cmbFontName.ToolTipText = "フォント名";
            this.cmbFontName.TextChanged += new System.EventHandler(this.cmbFontName_TextChanged);
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.Items.AddRange(new object[] {
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "24",
            "36",
            "48",
            "72"});
            this.cmbFontSize.Name = "cmbFontSize";
            this.cmbFontSize.Size = new System.Drawing.Size(75, 31);
            this.cmbFontSize.ToolTipText = "フォントサイズ";
            this.cmbFontSize.TextChanged += new System.EventHandler(this.cmbFontSize_TextChanged);
            // 
            // btnBold
            // 
            this.btnBold.CheckOnClick = true;
            this.btnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBold.Image = global::SatsuMemo.Properties.Resources.Bold;
            this.btnBold.ImageTransparentColor = System.Drawing.Color.White;
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(28, 28);
            this.btnBold.Text = "B";
            this.btnBold.ToolTipText = "太字";
            this.btnBold.CheckStateChanged += new System.EventHandler(this.toolStripButton1_CheckStateChanged);
            // 
            // btnItalic
            // 
            this.btnItalic.CheckOnClick = true;
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnItalic.Image = global::SatsuMemo.Properties.Resources.Italic;
            this.btnItalic.ImageTransparentColor = System.Drawing.Color.White;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(28, 28);
            this.btnItalic.Text = "I";
            this.btnItalic.ToolTipText = "斜体";
            this.btnItalic.CheckStateChanged += new System.EventHandler(this.toolStripButton2_CheckStateChanged);
            // 
            // btnUnderline
            // 
            this.btnUnderline.CheckOnClick = true;
            this.btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUnderline.Image = global::SatsuMemo.Properties.Resources.Underline;
            this.btnUnderline.ImageTransparentColor = System.Drawing.Color.White;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(28, 28);
            this.btnUnderline.Text = "U";
            this.btnUnderline.ToolTipText = "下線";
            this.btnUnderline.CheckStateChanged += new System.EventHandler(this.btnUnderline_CheckStateChanged);
            // 
            // btnForeColor
            // 
            this.btnForeColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnForeColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnForeColor.Name = "btnForeColor";
            this.btnForeColor.Size = new System.Drawing.Size(24, 28);
            this.btnForeColor.Text = "■";
            this.btnForeColor.ToolTipText = "文字色・線色";
            this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
            // 
            // btnBackColor
            // 
            this.btnBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBackColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sliderBackAlpha});
            this.btnBackColor.ForeColor = System.Drawing.Color.Silver;
            this.btnBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(36, 28);
            this.btnBackColor.Text = "■";
            this.btnBackColor.ToolTipText = "文字の背景色";
            this.btnBackColor.ButtonClick += new System.EventHandler(this.btnBackColor_Click);
            this.btnBackColor.DropDownOpening += new System.EventHandler(this.btnBackColor_DropDownOpening);
            // 
            // sliderBackAlpha
            // 
            this.sliderBackAlpha.AutoSize = false;
            this.sliderBackAlpha.Name = "ToolStripTrackBarC";
            this.sliderBackAlpha.Size = new System.Drawing.Size(104, 24);
            this.sliderBackAlpha.Text = "toolStripTrackBar2";
            // 
            // cmbLineWidth
            // 
            this.cmbLineWidth.Name = "cmbLineWidth";
            this.cmbLineWidth.Size = new System.Drawing.Size(45, 28);
            this.cmbLineWidth.Text = "1";
            this.cmbLineWidth.ToolTipText = "線の太さ";
            this.cmbLineWidth.TextChanged += new System.EventHandler(this.toolStripComboBox1_TextChanged);
            // 
            // toolSearch
            // 
            this.toolSearch.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolSearch.Dock = System.Windows.Forms.DockStyle.None;
            this.toolSearch.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.textSearch,
            this.btnSearch,
            this.btnClearSearchResult});
            this.toolSearch.Location = new System.Drawing.Point(13, 113);
            this.toolSearch.Name = "toolSearch";
            this.toolSearch.Size = new System.Drawing.Size(323, 31);
            this.toolSearch.TabIndex = 8;
            this.toolSearch.Text = "Search";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(68, 28);
            this.toolStripLabel1.Text = "検索文字列";
            // 
            // textSearch
            // 
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(121, 31);
            this.textSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textSearch_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmSearchAll,
            sepItem17,
            this.pdmSearchTitle,
            this.pdmSearchApplication,
            this.pdmSearchTextCapture,
            this.pdmSearchURL,
            this.pdmSearchMemo,
            this.pdmSearchHeight,
            this.pdmSearchWidth,
            this.pdmSearchDate,
            this.pdmSearchModified});
            this.btnSearch.Image = global::SatsuMemo.Properties.Resources.search;
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.White;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(72, 28);
            this.btnSearch.Text = "検索";
            this.btnSearch.ButtonClick += new System.EventHandler(this.btnSearch_ButtonClick);
            // 
            // pdmSearchAll
            // 
            this.pdmSearchAll.Checked = true;
            this.pdmSearchAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pdmSearchAll.Name = "pdmSearchAll";
            this.pdmSearchAll.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchAll.Text = "すべて";
            this.pdmSearchAll.CheckStateChanged += new System.EventHandler(this.pdmSearchAll_CheckStateChanged);
            this.pdmSearchAll.Click += new System.EventHandler(this.pdmSearchAll_Click);
            // 
            // pdmSearchTitle
            // 
            this.pdmSearchTitle.CheckOnClick = true;
            this.pdmSearchTitle.Name = "pdmSearchTitle";
            this.pdmSearchTitle.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchTitle.Text = "タイトル";
            this.pdmSearchTitle.CheckStateChanged += new System.EventHandler(this.pdmSearchTitle_CheckStateChanged);
            // 
            // pdmSearchApplication
            // 
            this.pdmSearchApplication.CheckOnClick = true;
            this.pdmSearchApplication.Name = "pdmSearchApplication";
            this.pdmSearchApplication.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchApplication.Text = "アプリケーション名";
            this.pdmSearchApplication.CheckStateChanged += new System.EventHandler(this.pdmSearchApplication_CheckStateChanged);
            // 
            // pdmSearchTextCapture
            // 
            this.pdmSearchTextCapture.CheckOnClick = true;
            this.pdmSearchTextCapture.Name = "pdmSearchTextCapture";
            this.pdmSearchTextCapture.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchTextCapture.Text = "テキストキャプチャ情報";
            this.pdmSearchTextCapture.CheckStateChanged += new System.EventHandler(this.pdmSearchTextCapture_CheckStateChanged);
            // 
            // pdmSearchURL
            // 
            this.pdmSearchURL.CheckOnClick = true;
            this.pdmSearchURL.Name = "pdmSearchURL";
            this.pdmSearchURL.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchURL.Text = "URL";
            this.pdmSearchURL.CheckStateChanged += new System.EventHandler(this.pdmSearchURL_CheckStateChanged);
            // 
            // pdmSearchMemo
            // 
            this.pdmSearchMemo.CheckOnClick = true;
            this.pdmSearchMemo.Name = "pdmSearchMemo";
            this.pdmSearchMemo.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchMemo.Text = "メモ";
            this.pdmSearchMemo.CheckStateChanged += new System.EventHandler(this.pdmSearchMemo_CheckStateChanged);
            // 
            // pdmSearchHeight
            // 
            this.pdmSearchHeight.CheckOnClick = true;
            this.pdmSearchHeight.Name = "pdmSearchHeight";
            this.pdmSearchHeight.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchHeight.Text = "高さ";
            this.pdmSearchHeight.CheckStateChanged += new System.EventHandler(this.pdmSearchHeight_CheckStateChanged);
            // 
            // pdmSearchWidth
            // 
            this.pdmSearchWidth.CheckOnClick = true;
            this.pdmSearchWidth.Name = "pdmSearchWidth";
            this.pdmSearchWidth.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchWidth.Text = "幅";
            this.pdmSearchWidth.CheckStateChanged += new System.EventHandler(this.pdmSearchWidth_CheckStateChanged);
            // 
            // pdmSearchDate
            // 
            this.pdmSearchDate.CheckOnClick = true;
            this.pdmSearchDate.Name = "pdmSearchDate";
            this.pdmSearchDate.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchDate.Text = "撮影日時";
            this.pdmSearchDate.CheckStateChanged += new System.EventHandler(this.pdmSearchDate_CheckStateChanged);
            // 
            // pdmSearchModified
            // 
            this.pdmSearchModified.CheckOnClick = true;
            this.pdmSearchModified.Name = "pdmSearchModified";
            this.pdmSearchModified.Size = new System.Drawing.Size(208, 22);
            this.pdmSearchModified.Text = "更新日時";
            this.pdmSearchModified.CheckStateChanged += new System.EventHandler(this.pdmSearchModified_CheckStateChanged);
            // 
            // btnClearSearchResult
            // 
            this.btnClearSearchResult.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClearSearchResult.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearSearchResult.Name = "btnClearSearchResult";
            this.btnClearSearchResult.Size = new System.Drawing.Size(48, 28);
            this.btnClearSearchResult.Text = "クリア";
            this.btnClearSearchResult.Click += new System.EventHandler(this.btnClearSearchResult_Click);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Deleted);
            this.fileSystemWatcher1.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Created);
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PNG形式(*.png)|*.png|JPEG形式(*.jpg)|*.jpg|GIF形式(*.gif)|*.gif|TIFF形式(*.tif)|" +
    "*.tif|ビットマップ形式(*.bmp)|*.bmp";
            this.saveFileDialog1.FilterIndex = global::SatsuMemo.Properties.Settings.Default.SaveFileType;
            // 
            // workerListupDeletableTempFiles
            // 
            this.workerListupDeletableTempFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerListupDeletableTempFiles_DoWork);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BorderColor1 = global::SatsuMemo.Properties.Settings.Default.BorderColor1;
            this.BorderColor2 = global::SatsuMemo.Properties.Settings.Default.BorderColor2;
            this.BorderColorAngle = global::SatsuMemo.Properties.Settings.Default.BorderAngle;
            this.ClientColor1 = global::SatsuMemo.Properties.Settings.Default.ClientColor1;
            this.ClientColor2 = global::SatsuMemo.Properties.Settings.Default.ClientColor2;
            this.ClientColorAngle = global::SatsuMemo.Properties.Settings.Default.ClientAngle;
            this.ClientSize = new System.Drawing.Size(655, 341);
            this.Controls.Add(this.toolStripContainer1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientColor1", global::SatsuMemo.Properties.Settings.Default, "ClientColor1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientColor2", global::SatsuMemo.Properties.Settings.Default, "ClientColor2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientColorAngle", global::SatsuMemo.Properties.Settings.Default, "ClientAngle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("BorderColor1", global::SatsuMemo.Properties.Settings.Default, "BorderColor1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("BorderColor2", global::SatsuMemo.Properties.Settings.Default, "BorderColor2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("BorderColorAngle", global::SatsuMemo.Properties.Settings.Default, "BorderAngle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DoubleBuffered = false;
            this.KeyPreview = true;
            this.MainMenuStrip = this.toolMenu;
            this.MinimumSize = new System.Drawing.Size(260, 300);
            this.Name = "frmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.AppearanceChanged += new System.EventHandler(this.frmMain_AppearanceChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
            this.Controls.SetChildIndex(this.toolStripContainer1, 0);
            this.Controls.SetChildIndex(this.labelCaption, 0);
            this.toolMenu.ResumeLayout(false);
            this.toolMenu.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuForList.ResumeLayout(false);
            this.pnlObjectEditor.ResumeLayout(false);
            this.pnlObjectEditor.PerformLayout();
            this.contextMenuForEdit.ResumeLayout(false);
            this.toolSendToApp.ResumeLayout(false);
            this.toolSendToApp.PerformLayout();
            this.toolCapture.ResumeLayout(false);
            this.toolCapture.PerformLayout();
            this.toolShape.ResumeLayout(false);
            this.toolShape.PerformLayout();
            this.toolOutput.ResumeLayout(false);
            this.toolOutput.PerformLayout();
            this.toolStyle.ResumeLayout(false);
            this.toolStyle.PerformLayout();
            this.toolSearch.ResumeLayout(false);
            this.toolSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
