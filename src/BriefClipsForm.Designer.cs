namespace BriefClips
{
    partial class BriefClipsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                notifyIcon.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BriefClipsForm));
          this.stsMain = new System.Windows.Forms.StatusStrip();
          this.stlCurClipbook = new System.Windows.Forms.ToolStripStatusLabel();
          this.stlCurClip = new System.Windows.Forms.ToolStripStatusLabel();
          this.stlClipCount = new System.Windows.Forms.ToolStripStatusLabel();
          this.stlClipDataType = new System.Windows.Forms.ToolStripStatusLabel();
          this.stlSize = new System.Windows.Forms.ToolStripStatusLabel();
          this.stlMsg = new System.Windows.Forms.ToolStripStatusLabel();
          this.mnuMain = new System.Windows.Forms.MenuStrip();
          this.mniClipbook = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipbookNew = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipbookOpen = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipbookSave = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipbookSaveas = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipbookCloseclipbook = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
          this.mniClipbookRecentClipbooks = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
          this.mniClipbookExitBriefClips = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClip = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipDelete = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipSendasemail = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
          this.mniClipMoveUp = new System.Windows.Forms.ToolStripMenuItem();
          this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
          this.mniClipText = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipRichText = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipHtml = new System.Windows.Forms.ToolStripMenuItem();
          this.mniClipImage = new System.Windows.Forms.ToolStripMenuItem();
          this.mniTools = new System.Windows.Forms.ToolStripMenuItem();
          this.mniToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
          this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
          this.checkForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
          this.mniHelpOnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
          this.mniHelpRegisterBriefClips = new System.Windows.Forms.ToolStripMenuItem();
          this.mniHelpBriteFenContactForm = new System.Windows.Forms.ToolStripMenuItem();
          this.mniHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
          this.mniBriteFenOnline = new System.Windows.Forms.ToolStripMenuItem();
          this.sctMain = new System.Windows.Forms.SplitContainer();
          this.treClips = new System.Windows.Forms.TreeView();
          this.cmnuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
          this.cmnuTreeCopyClip = new System.Windows.Forms.ToolStripMenuItem();
          this.cmnuTreeDeleteClip = new System.Windows.Forms.ToolStripMenuItem();
          this.cmnuTreeEmailClip = new System.Windows.Forms.ToolStripMenuItem();
          this.cmnuTreeDiv1 = new System.Windows.Forms.ToolStripSeparator();
          this.cmnuTreeMoveUp = new System.Windows.Forms.ToolStripMenuItem();
          this.cmnuTreeMoveDown = new System.Windows.Forms.ToolStripMenuItem();
          this.cmnuTreeDiv2 = new System.Windows.Forms.ToolStripSeparator();
          this.cmnuTreeSaveClipbook = new System.Windows.Forms.ToolStripMenuItem();
          this.iltNodeImages = new System.Windows.Forms.ImageList(this.components);
          this.rtbClip = new System.Windows.Forms.RichTextBox();
          this.webClip = new System.Windows.Forms.WebBrowser();
          this.pbxClip = new System.Windows.Forms.PictureBox();
          this.cmnuImage = new System.Windows.Forms.ContextMenuStrip(this.components);
          this.cmnuImageSave = new System.Windows.Forms.ToolStripMenuItem();
          this.txtClip = new System.Windows.Forms.TextBox();
          this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
          this.cmnuSysTray = new System.Windows.Forms.ContextMenuStrip(this.components);
          this.cmnuSysTrayTOP = new System.Windows.Forms.ToolStripMenuItem();
          this.cmnuSysTrayMonitorClipboard = new System.Windows.Forms.ToolStripMenuItem();
          this.cmnuSysTrayScreenshot = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
          this.cmnuSysTrayOptions = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
          this.cmnuSysTrayExit = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
          this.toolStrip1 = new System.Windows.Forms.ToolStrip();
          this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
          this.ddbClips = new System.Windows.Forms.ToolStripDropDownButton();
          this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
          this.btnUnicodeText = new System.Windows.Forms.ToolStripButton();
          this.btnRtf = new System.Windows.Forms.ToolStripButton();
          this.btnHtml = new System.Windows.Forms.ToolStripButton();
          this.btnBmp = new System.Windows.Forms.ToolStripButton();
          this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
          this.toolStrip2 = new System.Windows.Forms.ToolStrip();
          this.btnTopMost = new System.Windows.Forms.ToolStripButton();
          this.btnMonitorClipboard = new System.Windows.Forms.ToolStripButton();
          this.btnScreenshot = new System.Windows.Forms.ToolStripButton();
          this.toolStrip3 = new System.Windows.Forms.ToolStrip();
          this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
          this.tsbMoveClipUp = new System.Windows.Forms.ToolStripButton();
          this.tsbMoveClipDown = new System.Windows.Forms.ToolStripButton();
          this.timerSysTray = new System.Windows.Forms.Timer(this.components);
          this.toolTipClips = new System.Windows.Forms.ToolTip(this.components);
          this.stsMain.SuspendLayout();
          this.mnuMain.SuspendLayout();
          this.sctMain.Panel1.SuspendLayout();
          this.sctMain.Panel2.SuspendLayout();
          this.sctMain.SuspendLayout();
          this.cmnuTree.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.pbxClip)).BeginInit();
          this.cmnuImage.SuspendLayout();
          this.cmnuSysTray.SuspendLayout();
          this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
          this.toolStripContainer1.ContentPanel.SuspendLayout();
          this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
          this.toolStripContainer1.SuspendLayout();
          this.toolStrip1.SuspendLayout();
          this.toolStrip2.SuspendLayout();
          this.toolStrip3.SuspendLayout();
          this.SuspendLayout();
          // 
          // stsMain
          // 
          this.stsMain.Dock = System.Windows.Forms.DockStyle.None;
          this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stlCurClipbook,
            this.stlCurClip,
            this.stlClipCount,
            this.stlClipDataType,
            this.stlSize,
            this.stlMsg});
          this.stsMain.Location = new System.Drawing.Point(0, 0);
          this.stsMain.Name = "stsMain";
          this.stsMain.ShowItemToolTips = true;
          this.stsMain.Size = new System.Drawing.Size(747, 22);
          this.stsMain.TabIndex = 0;
          this.stsMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.stsMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          // 
          // stlCurClipbook
          // 
          this.stlCurClipbook.AutoToolTip = true;
          this.stlCurClipbook.BackColor = System.Drawing.SystemColors.Control;
          this.stlCurClipbook.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
          this.stlCurClipbook.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
          this.stlCurClipbook.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.stlCurClipbook.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
          this.stlCurClipbook.Name = "stlCurClipbook";
          this.stlCurClipbook.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
          this.stlCurClipbook.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
          this.stlCurClipbook.Size = new System.Drawing.Size(8, 17);
          this.stlCurClipbook.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.stlCurClipbook.ToolTipText = "Selected Clipbook\'s name.";
          // 
          // stlCurClip
          // 
          this.stlCurClip.AutoToolTip = true;
          this.stlCurClip.BackColor = System.Drawing.SystemColors.Control;
          this.stlCurClip.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
          this.stlCurClip.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
          this.stlCurClip.Name = "stlCurClip";
          this.stlCurClip.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
          this.stlCurClip.Size = new System.Drawing.Size(8, 17);
          this.stlCurClip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.stlCurClip.ToolTipText = "Selected Clip\'s name.";
          // 
          // stlClipCount
          // 
          this.stlClipCount.AutoToolTip = true;
          this.stlClipCount.BackColor = System.Drawing.SystemColors.Control;
          this.stlClipCount.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
          this.stlClipCount.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
          this.stlClipCount.Name = "stlClipCount";
          this.stlClipCount.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
          this.stlClipCount.Size = new System.Drawing.Size(8, 17);
          this.stlClipCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.stlClipCount.ToolTipText = "Number of Clips in this Clipbook.";
          // 
          // stlClipDataType
          // 
          this.stlClipDataType.BackColor = System.Drawing.SystemColors.Control;
          this.stlClipDataType.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
          this.stlClipDataType.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
          this.stlClipDataType.Name = "stlClipDataType";
          this.stlClipDataType.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
          this.stlClipDataType.RightToLeftAutoMirrorImage = true;
          this.stlClipDataType.Size = new System.Drawing.Size(8, 17);
          this.stlClipDataType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.stlClipDataType.ToolTipText = "Clip\'s primary data type.";
          // 
          // stlSize
          // 
          this.stlSize.AutoToolTip = true;
          this.stlSize.BackColor = System.Drawing.SystemColors.Control;
          this.stlSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
          this.stlSize.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
          this.stlSize.Name = "stlSize";
          this.stlSize.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
          this.stlSize.Size = new System.Drawing.Size(8, 17);
          this.stlSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.stlSize.ToolTipText = "Clip size.";
          // 
          // stlMsg
          // 
          this.stlMsg.Name = "stlMsg";
          this.stlMsg.Size = new System.Drawing.Size(0, 17);
          // 
          // mnuMain
          // 
          this.mnuMain.AllowDrop = true;
          this.mnuMain.Dock = System.Windows.Forms.DockStyle.None;
          this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniClipbook,
            this.mniClip,
            this.mniTools,
            this.mnuHelp});
          this.mnuMain.Location = new System.Drawing.Point(0, 0);
          this.mnuMain.Name = "mnuMain";
          this.mnuMain.Size = new System.Drawing.Size(747, 24);
          this.mnuMain.TabIndex = 1;
          this.mnuMain.Text = "menuMain";
          this.mnuMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.mnuMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          // 
          // mniClipbook
          // 
          this.mniClipbook.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniClipbookNew,
            this.mniClipbookOpen,
            this.mniClipbookSave,
            this.mniClipbookSaveas,
            this.mniClipbookCloseclipbook,
            this.toolStripSeparator2,
            this.mniClipbookRecentClipbooks,
            this.toolStripSeparator1,
            this.mniClipbookExitBriefClips});
          this.mniClipbook.Name = "mniClipbook";
          this.mniClipbook.Size = new System.Drawing.Size(59, 20);
          this.mniClipbook.Text = "Clip&book";
          this.mniClipbook.Click += new System.EventHandler(this.mniClipbook_Click);
          // 
          // mniClipbookNew
          // 
          this.mniClipbookNew.Name = "mniClipbookNew";
          this.mniClipbookNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
          this.mniClipbookNew.Size = new System.Drawing.Size(167, 22);
          this.mniClipbookNew.Text = "&New";
          this.mniClipbookNew.Click += new System.EventHandler(this.mniClipbookCloseclipbook_Click);
          // 
          // mniClipbookOpen
          // 
          this.mniClipbookOpen.Name = "mniClipbookOpen";
          this.mniClipbookOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
          this.mniClipbookOpen.Size = new System.Drawing.Size(167, 22);
          this.mniClipbookOpen.Text = "&Open";
          this.mniClipbookOpen.Click += new System.EventHandler(this.mniClipbookOpen_Click);
          // 
          // mniClipbookSave
          // 
          this.mniClipbookSave.Name = "mniClipbookSave";
          this.mniClipbookSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
          this.mniClipbookSave.Size = new System.Drawing.Size(167, 22);
          this.mniClipbookSave.Text = "&Save";
          this.mniClipbookSave.Click += new System.EventHandler(this.mniClipbookSave_Click);
          // 
          // mniClipbookSaveas
          // 
          this.mniClipbookSaveas.Name = "mniClipbookSaveas";
          this.mniClipbookSaveas.ShortcutKeyDisplayString = "";
          this.mniClipbookSaveas.ShortcutKeys = System.Windows.Forms.Keys.F12;
          this.mniClipbookSaveas.Size = new System.Drawing.Size(167, 22);
          this.mniClipbookSaveas.Text = "Save &As...";
          this.mniClipbookSaveas.Click += new System.EventHandler(this.mniClipbookSaveas_Click);
          // 
          // mniClipbookCloseclipbook
          // 
          this.mniClipbookCloseclipbook.Name = "mniClipbookCloseclipbook";
          this.mniClipbookCloseclipbook.Size = new System.Drawing.Size(167, 22);
          this.mniClipbookCloseclipbook.Text = "&Close Clipbook";
          this.mniClipbookCloseclipbook.Click += new System.EventHandler(this.mniClipbookCloseclipbook_Click);
          // 
          // toolStripSeparator2
          // 
          this.toolStripSeparator2.Name = "toolStripSeparator2";
          this.toolStripSeparator2.Size = new System.Drawing.Size(164, 6);
          // 
          // mniClipbookRecentClipbooks
          // 
          this.mniClipbookRecentClipbooks.Name = "mniClipbookRecentClipbooks";
          this.mniClipbookRecentClipbooks.Size = new System.Drawing.Size(167, 22);
          this.mniClipbookRecentClipbooks.Text = "Recent Clipbooks";
          // 
          // toolStripSeparator1
          // 
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          this.toolStripSeparator1.Size = new System.Drawing.Size(164, 6);
          // 
          // mniClipbookExitBriefClips
          // 
          this.mniClipbookExitBriefClips.Name = "mniClipbookExitBriefClips";
          this.mniClipbookExitBriefClips.Size = new System.Drawing.Size(167, 22);
          this.mniClipbookExitBriefClips.Text = "Exit BriefClips";
          this.mniClipbookExitBriefClips.Click += new System.EventHandler(this.mniClipbookExitBriefClips_Click);
          // 
          // mniClip
          // 
          this.mniClip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniClipDelete,
            this.mniClipSendasemail,
            this.toolStripSeparator4,
            this.mniClipMoveUp,
            this.moveDownToolStripMenuItem,
            this.toolStripSeparator9,
            this.mniClipText,
            this.mniClipRichText,
            this.mniClipHtml,
            this.mniClipImage});
          this.mniClip.Name = "mniClip";
          this.mniClip.Size = new System.Drawing.Size(36, 20);
          this.mniClip.Text = "&Clip";
          // 
          // mniClipDelete
          // 
          this.mniClipDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.mniClipDelete.Name = "mniClipDelete";
          this.mniClipDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
          this.mniClipDelete.Size = new System.Drawing.Size(199, 22);
          this.mniClipDelete.Text = "&Delete";
          this.mniClipDelete.Click += new System.EventHandler(this.mniClipDelete_Click);
          // 
          // mniClipSendasemail
          // 
          this.mniClipSendasemail.Image = global::BriefClips.Properties.Resources.letter;
          this.mniClipSendasemail.Name = "mniClipSendasemail";
          this.mniClipSendasemail.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
          this.mniClipSendasemail.Size = new System.Drawing.Size(199, 22);
          this.mniClipSendasemail.Text = "Send as &email";
          this.mniClipSendasemail.Click += new System.EventHandler(this.mniClipSendasemail_Click);
          // 
          // toolStripSeparator4
          // 
          this.toolStripSeparator4.Name = "toolStripSeparator4";
          this.toolStripSeparator4.Size = new System.Drawing.Size(196, 6);
          // 
          // mniClipMoveUp
          // 
          this.mniClipMoveUp.Name = "mniClipMoveUp";
          this.mniClipMoveUp.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space)));
          this.mniClipMoveUp.Size = new System.Drawing.Size(199, 22);
          this.mniClipMoveUp.Text = "Move up";
          this.mniClipMoveUp.Click += new System.EventHandler(this.mniClipMoveUp_Click);
          // 
          // moveDownToolStripMenuItem
          // 
          this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
          this.moveDownToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Space)));
          this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
          this.moveDownToolStripMenuItem.Text = "Move down";
          this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
          // 
          // toolStripSeparator9
          // 
          this.toolStripSeparator9.Name = "toolStripSeparator9";
          this.toolStripSeparator9.Size = new System.Drawing.Size(196, 6);
          // 
          // mniClipText
          // 
          this.mniClipText.Name = "mniClipText";
          this.mniClipText.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
          this.mniClipText.Size = new System.Drawing.Size(199, 22);
          this.mniClipText.Text = "Text";
          this.mniClipText.Click += new System.EventHandler(this.btnUnicodeText_Click);
          // 
          // mniClipRichText
          // 
          this.mniClipRichText.Name = "mniClipRichText";
          this.mniClipRichText.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
          this.mniClipRichText.Size = new System.Drawing.Size(199, 22);
          this.mniClipRichText.Text = "Rich Text";
          this.mniClipRichText.Click += new System.EventHandler(this.btnRtf_Click);
          // 
          // mniClipHtml
          // 
          this.mniClipHtml.Name = "mniClipHtml";
          this.mniClipHtml.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
          this.mniClipHtml.Size = new System.Drawing.Size(199, 22);
          this.mniClipHtml.Text = "Html";
          this.mniClipHtml.Click += new System.EventHandler(this.btnHtml_Click);
          // 
          // mniClipImage
          // 
          this.mniClipImage.Name = "mniClipImage";
          this.mniClipImage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
          this.mniClipImage.Size = new System.Drawing.Size(199, 22);
          this.mniClipImage.Text = "Image";
          this.mniClipImage.Click += new System.EventHandler(this.btnBmp_Click);
          // 
          // mniTools
          // 
          this.mniTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniToolsOptions});
          this.mniTools.Name = "mniTools";
          this.mniTools.Size = new System.Drawing.Size(44, 20);
          this.mniTools.Text = "&Tools";
          // 
          // mniToolsOptions
          // 
          this.mniToolsOptions.Image = global::BriefClips.Properties.Resources.tools;
          this.mniToolsOptions.Name = "mniToolsOptions";
          this.mniToolsOptions.ShortcutKeys = System.Windows.Forms.Keys.F3;
          this.mniToolsOptions.Size = new System.Drawing.Size(141, 22);
          this.mniToolsOptions.Text = "Options";
          this.mniToolsOptions.Click += new System.EventHandler(this.mniToolsOptions_Click);
          // 
          // mnuHelp
          // 
          this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkForUpdateToolStripMenuItem,
            this.toolStripSeparator3,
            this.mniHelpOnlineHelp,
            this.mniHelpRegisterBriefClips,
            this.mniHelpBriteFenContactForm,
            this.mniHelpAbout,
            this.mniBriteFenOnline});
          this.mnuHelp.Name = "mnuHelp";
          this.mnuHelp.Size = new System.Drawing.Size(40, 20);
          this.mnuHelp.Text = "&Help";
          // 
          // checkForUpdateToolStripMenuItem
          // 
          this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
          this.checkForUpdateToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
          this.checkForUpdateToolStripMenuItem.Text = "Check for updates...";
          this.checkForUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
          // 
          // toolStripSeparator3
          // 
          this.toolStripSeparator3.Name = "toolStripSeparator3";
          this.toolStripSeparator3.Size = new System.Drawing.Size(188, 6);
          // 
          // mniHelpOnlineHelp
          // 
          this.mniHelpOnlineHelp.Name = "mniHelpOnlineHelp";
          this.mniHelpOnlineHelp.Size = new System.Drawing.Size(191, 22);
          this.mniHelpOnlineHelp.Text = "Online help";
          this.mniHelpOnlineHelp.Click += new System.EventHandler(this.mniHelpOnlineHelp_Click);
          // 
          // mniHelpRegisterBriefClips
          // 
          this.mniHelpRegisterBriefClips.Image = global::BriefClips.Properties.Resources.key;
          this.mniHelpRegisterBriefClips.Name = "mniHelpRegisterBriefClips";
          this.mniHelpRegisterBriefClips.Size = new System.Drawing.Size(191, 22);
          this.mniHelpRegisterBriefClips.Text = "Register BriefClips";
          this.mniHelpRegisterBriefClips.Click += new System.EventHandler(this.mniHelpRegisterBriefClips_Click);
          // 
          // mniHelpBriteFenContactForm
          // 
          this.mniHelpBriteFenContactForm.Name = "mniHelpBriteFenContactForm";
          this.mniHelpBriteFenContactForm.Size = new System.Drawing.Size(191, 22);
          this.mniHelpBriteFenContactForm.Text = "BriteFen contact form";
          this.mniHelpBriteFenContactForm.Click += new System.EventHandler(this.mniHelpBriteFenContactForm_Click);
          // 
          // mniHelpAbout
          // 
          this.mniHelpAbout.BackColor = System.Drawing.SystemColors.Control;
          this.mniHelpAbout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
          this.mniHelpAbout.Image = global::BriefClips.Properties.Resources.BriefClipsLogo20x20;
          this.mniHelpAbout.Name = "mniHelpAbout";
          this.mniHelpAbout.Size = new System.Drawing.Size(191, 22);
          this.mniHelpAbout.Text = "About BriefClips";
          this.mniHelpAbout.Click += new System.EventHandler(this.mniHelpAboutItem_Click);
          // 
          // mniBriteFenOnline
          // 
          this.mniBriteFenOnline.Image = global::BriefClips.Properties.Resources.BriteFenLogo20x20;
          this.mniBriteFenOnline.Name = "mniBriteFenOnline";
          this.mniBriteFenOnline.Size = new System.Drawing.Size(191, 22);
          this.mniBriteFenOnline.Text = "BriteFen online";
          this.mniBriteFenOnline.Click += new System.EventHandler(this.mniBriteFenOnline_Click);
          // 
          // sctMain
          // 
          this.sctMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.sctMain.Dock = System.Windows.Forms.DockStyle.Fill;
          this.sctMain.Location = new System.Drawing.Point(0, 0);
          this.sctMain.Name = "sctMain";
          // 
          // sctMain.Panel1
          // 
          this.sctMain.Panel1.AutoScroll = true;
          this.sctMain.Panel1.Controls.Add(this.treClips);
          this.sctMain.Panel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.sctMain.Panel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          this.sctMain.Panel1MinSize = 100;
          // 
          // sctMain.Panel2
          // 
          this.sctMain.Panel2.AutoScroll = true;
          this.sctMain.Panel2.Controls.Add(this.rtbClip);
          this.sctMain.Panel2.Controls.Add(this.webClip);
          this.sctMain.Panel2.Controls.Add(this.pbxClip);
          this.sctMain.Panel2.Controls.Add(this.txtClip);
          this.sctMain.Panel2.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.sctMain.Panel2.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          this.sctMain.Panel2MinSize = 120;
          this.sctMain.Size = new System.Drawing.Size(747, 382);
          this.sctMain.SplitterDistance = 239;
          this.sctMain.SplitterWidth = 5;
          this.sctMain.TabIndex = 2;
          // 
          // treClips
          // 
          this.treClips.AccessibleName = "Clips";
          this.treClips.AllowDrop = true;
          this.treClips.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
          this.treClips.ContextMenuStrip = this.cmnuTree;
          this.treClips.Dock = System.Windows.Forms.DockStyle.Fill;
          this.treClips.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.treClips.ForeColor = System.Drawing.Color.Navy;
          this.treClips.HideSelection = false;
          this.treClips.HotTracking = true;
          this.treClips.ImageIndex = 0;
          this.treClips.ImageList = this.iltNodeImages;
          this.treClips.LabelEdit = true;
          this.treClips.LineColor = System.Drawing.Color.Blue;
          this.treClips.Location = new System.Drawing.Point(0, 0);
          this.treClips.Name = "treClips";
          this.treClips.SelectedImageIndex = 0;
          this.treClips.ShowNodeToolTips = true;
          this.treClips.Size = new System.Drawing.Size(235, 378);
          this.treClips.TabIndex = 0;
          this.toolTipClips.SetToolTip(this.treClips, "Clipbook explorer.");
          this.treClips.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treClips_AfterLabelEdit);
          this.treClips.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.treClips.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treClips_AfterSelect);
          this.treClips.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          this.treClips.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treClips_NodeMouseClick);
          this.treClips.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treClips_KeyDown);
          // 
          // cmnuTree
          // 
          this.cmnuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuTreeCopyClip,
            this.cmnuTreeDeleteClip,
            this.cmnuTreeEmailClip,
            this.cmnuTreeDiv1,
            this.cmnuTreeMoveUp,
            this.cmnuTreeMoveDown,
            this.cmnuTreeDiv2,
            this.cmnuTreeSaveClipbook});
          this.cmnuTree.Name = "cmnuTree";
          this.cmnuTree.Size = new System.Drawing.Size(153, 148);
          this.cmnuTree.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuTree_Opening);
          // 
          // cmnuTreeCopyClip
          // 
          this.cmnuTreeCopyClip.Name = "cmnuTreeCopyClip";
          this.cmnuTreeCopyClip.Size = new System.Drawing.Size(152, 22);
          this.cmnuTreeCopyClip.Text = "Copy Clip";
          this.cmnuTreeCopyClip.Click += new System.EventHandler(this.cmnuTreeCopyClip_Click);
          // 
          // cmnuTreeDeleteClip
          // 
          this.cmnuTreeDeleteClip.Name = "cmnuTreeDeleteClip";
          this.cmnuTreeDeleteClip.Size = new System.Drawing.Size(152, 22);
          this.cmnuTreeDeleteClip.Text = "Delete Clip";
          this.cmnuTreeDeleteClip.Click += new System.EventHandler(this.cmnuTreeDeleteClip_Click);
          // 
          // cmnuTreeEmailClip
          // 
          this.cmnuTreeEmailClip.Name = "cmnuTreeEmailClip";
          this.cmnuTreeEmailClip.Size = new System.Drawing.Size(152, 22);
          this.cmnuTreeEmailClip.Text = "Email Clip";
          this.cmnuTreeEmailClip.Click += new System.EventHandler(this.cmnuTreeEmailClip_Click);
          // 
          // cmnuTreeDiv1
          // 
          this.cmnuTreeDiv1.Name = "cmnuTreeDiv1";
          this.cmnuTreeDiv1.Size = new System.Drawing.Size(149, 6);
          // 
          // cmnuTreeMoveUp
          // 
          this.cmnuTreeMoveUp.Name = "cmnuTreeMoveUp";
          this.cmnuTreeMoveUp.Size = new System.Drawing.Size(152, 22);
          this.cmnuTreeMoveUp.Text = "Move up";
          this.cmnuTreeMoveUp.Click += new System.EventHandler(this.cmnuTreeMoveUp_Click);
          // 
          // cmnuTreeMoveDown
          // 
          this.cmnuTreeMoveDown.Name = "cmnuTreeMoveDown";
          this.cmnuTreeMoveDown.Size = new System.Drawing.Size(152, 22);
          this.cmnuTreeMoveDown.Text = "Move down";
          this.cmnuTreeMoveDown.Click += new System.EventHandler(this.cmnuTreeMoveDown_Click);
          // 
          // cmnuTreeDiv2
          // 
          this.cmnuTreeDiv2.Name = "cmnuTreeDiv2";
          this.cmnuTreeDiv2.Size = new System.Drawing.Size(149, 6);
          // 
          // cmnuTreeSaveClipbook
          // 
          this.cmnuTreeSaveClipbook.Name = "cmnuTreeSaveClipbook";
          this.cmnuTreeSaveClipbook.Size = new System.Drawing.Size(152, 22);
          this.cmnuTreeSaveClipbook.Text = "Save Clipbook";
          this.cmnuTreeSaveClipbook.Click += new System.EventHandler(this.cmnuTreeSaveClipbook_Click);
          // 
          // iltNodeImages
          // 
          this.iltNodeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltNodeImages.ImageStream")));
          this.iltNodeImages.TransparentColor = System.Drawing.Color.Transparent;
          this.iltNodeImages.Images.SetKeyName(0, "ClipbookNode.png");
          this.iltNodeImages.Images.SetKeyName(1, "TextClip.png");
          this.iltNodeImages.Images.SetKeyName(2, "RichTextClip.png");
          this.iltNodeImages.Images.SetKeyName(3, "HtmlClip.png");
          this.iltNodeImages.Images.SetKeyName(4, "ImageClip.png");
          // 
          // rtbClip
          // 
          this.rtbClip.BackColor = System.Drawing.Color.White;
          this.rtbClip.DetectUrls = false;
          this.rtbClip.Dock = System.Windows.Forms.DockStyle.Fill;
          this.rtbClip.EnableAutoDragDrop = true;
          this.rtbClip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.rtbClip.Location = new System.Drawing.Point(0, 0);
          this.rtbClip.Name = "rtbClip";
          this.rtbClip.ReadOnly = true;
          this.rtbClip.Size = new System.Drawing.Size(499, 378);
          this.rtbClip.TabIndex = 0;
          this.rtbClip.Text = "";
          this.rtbClip.Visible = false;
          // 
          // webClip
          // 
          this.webClip.Dock = System.Windows.Forms.DockStyle.Fill;
          this.webClip.Location = new System.Drawing.Point(0, 0);
          this.webClip.MinimumSize = new System.Drawing.Size(20, 20);
          this.webClip.Name = "webClip";
          this.webClip.ScriptErrorsSuppressed = true;
          this.webClip.Size = new System.Drawing.Size(499, 378);
          this.webClip.TabIndex = 2;
          this.webClip.Visible = false;
          // 
          // pbxClip
          // 
          this.pbxClip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.pbxClip.ContextMenuStrip = this.cmnuImage;
          this.pbxClip.Location = new System.Drawing.Point(0, 0);
          this.pbxClip.Name = "pbxClip";
          this.pbxClip.Size = new System.Drawing.Size(499, 378);
          this.pbxClip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
          this.pbxClip.TabIndex = 1;
          this.pbxClip.TabStop = false;
          this.pbxClip.Visible = false;
          this.pbxClip.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.pbxClip.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          // 
          // cmnuImage
          // 
          this.cmnuImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuImageSave});
          this.cmnuImage.Name = "cmnuImage";
          this.cmnuImage.Size = new System.Drawing.Size(141, 26);
          // 
          // cmnuImageSave
          // 
          this.cmnuImageSave.AutoToolTip = true;
          this.cmnuImageSave.Name = "cmnuImageSave";
          this.cmnuImageSave.Size = new System.Drawing.Size(140, 22);
          this.cmnuImageSave.Text = "Save image";
          this.cmnuImageSave.ToolTipText = "Save image as a file";
          this.cmnuImageSave.Click += new System.EventHandler(this.cmnuImageSave_Click);
          // 
          // txtClip
          // 
          this.txtClip.AllowDrop = true;
          this.txtClip.BackColor = System.Drawing.Color.White;
          this.txtClip.Dock = System.Windows.Forms.DockStyle.Fill;
          this.txtClip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.txtClip.Location = new System.Drawing.Point(0, 0);
          this.txtClip.Multiline = true;
          this.txtClip.Name = "txtClip";
          this.txtClip.ReadOnly = true;
          this.txtClip.ScrollBars = System.Windows.Forms.ScrollBars.Both;
          this.txtClip.Size = new System.Drawing.Size(499, 378);
          this.txtClip.TabIndex = 3;
          this.txtClip.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.txtClip.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          // 
          // notifyIcon
          // 
          this.notifyIcon.ContextMenuStrip = this.cmnuSysTray;
          this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
          this.notifyIcon.Text = "BriefClips";
          this.notifyIcon.Visible = true;
          this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_Click);
          // 
          // cmnuSysTray
          // 
          this.cmnuSysTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuSysTrayTOP,
            this.cmnuSysTrayMonitorClipboard,
            this.cmnuSysTrayScreenshot,
            this.toolStripSeparator7,
            this.cmnuSysTrayOptions,
            this.toolStripSeparator8,
            this.cmnuSysTrayExit});
          this.cmnuSysTray.Name = "cmnuSysTray";
          this.cmnuSysTray.ShowCheckMargin = true;
          this.cmnuSysTray.ShowImageMargin = false;
          this.cmnuSysTray.Size = new System.Drawing.Size(170, 126);
          this.cmnuSysTray.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuSysTray_Opening);
          // 
          // cmnuSysTrayTOP
          // 
          this.cmnuSysTrayTOP.CheckOnClick = true;
          this.cmnuSysTrayTOP.Name = "cmnuSysTrayTOP";
          this.cmnuSysTrayTOP.Size = new System.Drawing.Size(169, 22);
          this.cmnuSysTrayTOP.Text = "TOP";
          this.cmnuSysTrayTOP.Click += new System.EventHandler(this.cmnuSysTrayTOP_Click);
          // 
          // cmnuSysTrayMonitorClipboard
          // 
          this.cmnuSysTrayMonitorClipboard.CheckOnClick = true;
          this.cmnuSysTrayMonitorClipboard.Name = "cmnuSysTrayMonitorClipboard";
          this.cmnuSysTrayMonitorClipboard.Size = new System.Drawing.Size(169, 22);
          this.cmnuSysTrayMonitorClipboard.Text = "Monitor Clipboard";
          this.cmnuSysTrayMonitorClipboard.Click += new System.EventHandler(this.cmnuSysTrayMonitorClipboard_Click);
          // 
          // cmnuSysTrayScreenshot
          // 
          this.cmnuSysTrayScreenshot.Name = "cmnuSysTrayScreenshot";
          this.cmnuSysTrayScreenshot.Size = new System.Drawing.Size(169, 22);
          this.cmnuSysTrayScreenshot.Text = "Screenshot";
          this.cmnuSysTrayScreenshot.Click += new System.EventHandler(this.cmnuSysTrayScreenshot_Click);
          // 
          // toolStripSeparator7
          // 
          this.toolStripSeparator7.Name = "toolStripSeparator7";
          this.toolStripSeparator7.Size = new System.Drawing.Size(166, 6);
          // 
          // cmnuSysTrayOptions
          // 
          this.cmnuSysTrayOptions.Name = "cmnuSysTrayOptions";
          this.cmnuSysTrayOptions.Size = new System.Drawing.Size(169, 22);
          this.cmnuSysTrayOptions.Text = "Options";
          this.cmnuSysTrayOptions.Click += new System.EventHandler(this.cmnuSysTrayOptions_Click);
          // 
          // toolStripSeparator8
          // 
          this.toolStripSeparator8.Name = "toolStripSeparator8";
          this.toolStripSeparator8.Size = new System.Drawing.Size(166, 6);
          // 
          // cmnuSysTrayExit
          // 
          this.cmnuSysTrayExit.Name = "cmnuSysTrayExit";
          this.cmnuSysTrayExit.Size = new System.Drawing.Size(169, 22);
          this.cmnuSysTrayExit.Text = "Exit";
          this.cmnuSysTrayExit.Click += new System.EventHandler(this.mniClipbookExitBriefClips_Click);
          // 
          // toolStripContainer1
          // 
          this.toolStripContainer1.AllowDrop = true;
          // 
          // toolStripContainer1.BottomToolStripPanel
          // 
          this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.stsMain);
          // 
          // toolStripContainer1.ContentPanel
          // 
          this.toolStripContainer1.ContentPanel.AutoScroll = true;
          this.toolStripContainer1.ContentPanel.Controls.Add(this.sctMain);
          this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(747, 382);
          this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
          this.toolStripContainer1.Name = "toolStripContainer1";
          this.toolStripContainer1.Size = new System.Drawing.Size(747, 453);
          this.toolStripContainer1.TabIndex = 3;
          this.toolStripContainer1.Text = "toolStripContainer1";
          // 
          // toolStripContainer1.TopToolStripPanel
          // 
          this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuMain);
          this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
          this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
          this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip3);
          this.toolStripContainer1.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.toolStripContainer1.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          // 
          // toolStrip1
          // 
          this.toolStrip1.AllowDrop = true;
          this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
          this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator,
            this.ddbClips,
            this.toolStripSeparator5,
            this.btnUnicodeText,
            this.btnRtf,
            this.btnHtml,
            this.btnBmp,
            this.toolStripSeparator6});
          this.toolStrip1.Location = new System.Drawing.Point(3, 24);
          this.toolStrip1.Name = "toolStrip1";
          this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
          this.toolStrip1.Size = new System.Drawing.Size(356, 25);
          this.toolStrip1.TabIndex = 2;
          this.toolStrip1.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.toolStrip1.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          // 
          // newToolStripButton
          // 
          this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Image")));
          this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.newToolStripButton.Name = "newToolStripButton";
          this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
          this.newToolStripButton.Text = "&New";
          this.newToolStripButton.ToolTipText = "New Clipbook";
          this.newToolStripButton.Click += new System.EventHandler(this.mniClipbookCloseclipbook_Click);
          // 
          // openToolStripButton
          // 
          this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
          this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.openToolStripButton.Name = "openToolStripButton";
          this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
          this.openToolStripButton.Text = "&Open";
          this.openToolStripButton.ToolTipText = "Open Clipbook";
          this.openToolStripButton.Click += new System.EventHandler(this.mniClipbookOpen_Click);
          // 
          // saveToolStripButton
          // 
          this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
          this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.saveToolStripButton.Name = "saveToolStripButton";
          this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
          this.saveToolStripButton.Text = "&Save";
          this.saveToolStripButton.ToolTipText = "Save Clipbook";
          this.saveToolStripButton.Click += new System.EventHandler(this.mniClipbookSave_Click);
          // 
          // printToolStripButton
          // 
          this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
          this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.printToolStripButton.Name = "printToolStripButton";
          this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
          this.printToolStripButton.Text = "&Print";
          this.printToolStripButton.Visible = false;
          // 
          // toolStripSeparator
          // 
          this.toolStripSeparator.Name = "toolStripSeparator";
          this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
          // 
          // ddbClips
          // 
          this.ddbClips.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.ddbClips.Name = "ddbClips";
          this.ddbClips.Size = new System.Drawing.Size(97, 22);
          this.ddbClips.Text = "&Quick Clip select";
          this.ddbClips.ToolTipText = "Quickly select a Clip you want to go to.";
          this.ddbClips.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddbClips_DropDownItemClicked);
          // 
          // toolStripSeparator5
          // 
          this.toolStripSeparator5.Name = "toolStripSeparator5";
          this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
          // 
          // btnUnicodeText
          // 
          this.btnUnicodeText.CheckOnClick = true;
          this.btnUnicodeText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this.btnUnicodeText.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
          this.btnUnicodeText.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
          this.btnUnicodeText.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.btnUnicodeText.Name = "btnUnicodeText";
          this.btnUnicodeText.Size = new System.Drawing.Size(33, 22);
          this.btnUnicodeText.Text = "Text";
          this.btnUnicodeText.ToolTipText = "Display Clip as Unicode text";
          this.btnUnicodeText.Click += new System.EventHandler(this.btnUnicodeText_Click);
          // 
          // btnRtf
          // 
          this.btnRtf.CheckOnClick = true;
          this.btnRtf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this.btnRtf.Image = ((System.Drawing.Image)(resources.GetObject("btnRtf.Image")));
          this.btnRtf.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.btnRtf.Name = "btnRtf";
          this.btnRtf.Size = new System.Drawing.Size(54, 22);
          this.btnRtf.Text = "Rich text";
          this.btnRtf.ToolTipText = "Display Clip as Rich text";
          this.btnRtf.Click += new System.EventHandler(this.btnRtf_Click);
          // 
          // btnHtml
          // 
          this.btnHtml.CheckOnClick = true;
          this.btnHtml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this.btnHtml.Image = ((System.Drawing.Image)(resources.GetObject("btnHtml.Image")));
          this.btnHtml.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.btnHtml.Name = "btnHtml";
          this.btnHtml.Size = new System.Drawing.Size(32, 22);
          this.btnHtml.Text = "Html";
          this.btnHtml.ToolTipText = "Display Clip as Html";
          this.btnHtml.Click += new System.EventHandler(this.btnHtml_Click);
          // 
          // btnBmp
          // 
          this.btnBmp.CheckOnClick = true;
          this.btnBmp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this.btnBmp.Image = ((System.Drawing.Image)(resources.GetObject("btnBmp.Image")));
          this.btnBmp.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.btnBmp.Name = "btnBmp";
          this.btnBmp.Size = new System.Drawing.Size(41, 22);
          this.btnBmp.Text = "Image";
          this.btnBmp.ToolTipText = "Display Clip as Image";
          this.btnBmp.Click += new System.EventHandler(this.btnBmp_Click);
          // 
          // toolStripSeparator6
          // 
          this.toolStripSeparator6.Name = "toolStripSeparator6";
          this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
          // 
          // toolStrip2
          // 
          this.toolStrip2.AllowDrop = true;
          this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
          this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTopMost,
            this.btnMonitorClipboard,
            this.btnScreenshot});
          this.toolStrip2.Location = new System.Drawing.Point(362, 24);
          this.toolStrip2.Name = "toolStrip2";
          this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
          this.toolStrip2.Size = new System.Drawing.Size(203, 25);
          this.toolStrip2.TabIndex = 3;
          this.toolStrip2.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.toolStrip2.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          // 
          // btnTopMost
          // 
          this.btnTopMost.CheckOnClick = true;
          this.btnTopMost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this.btnTopMost.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.btnTopMost.Name = "btnTopMost";
          this.btnTopMost.Size = new System.Drawing.Size(31, 22);
          this.btnTopMost.Text = "T&OP";
          this.btnTopMost.ToolTipText = "When checked, the main window will float on top of other windows.";
          this.btnTopMost.Click += new System.EventHandler(this.btnTopMost_Click);
          // 
          // btnMonitorClipboard
          // 
          this.btnMonitorClipboard.CheckOnClick = true;
          this.btnMonitorClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this.btnMonitorClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.btnMonitorClipboard.Name = "btnMonitorClipboard";
          this.btnMonitorClipboard.Size = new System.Drawing.Size(95, 22);
          this.btnMonitorClipboard.Text = "&Monitor Clipboard";
          this.btnMonitorClipboard.ToolTipText = "Monitor Clipboard, add a Clip on copy.";
          this.btnMonitorClipboard.Click += new System.EventHandler(this.btnMonitorClipboard_Click);
          // 
          // btnScreenshot
          // 
          this.btnScreenshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this.btnScreenshot.Image = ((System.Drawing.Image)(resources.GetObject("btnScreenshot.Image")));
          this.btnScreenshot.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.btnScreenshot.Name = "btnScreenshot";
          this.btnScreenshot.Size = new System.Drawing.Size(65, 22);
          this.btnScreenshot.Text = "&Screenshot";
          this.btnScreenshot.ToolTipText = "Click and select a rectangular area to take a screenshot.";
          this.btnScreenshot.Click += new System.EventHandler(this.btnScreenshot_Click);
          // 
          // toolStrip3
          // 
          this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
          this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbMoveClipUp,
            this.tsbMoveClipDown});
          this.toolStrip3.Location = new System.Drawing.Point(566, 24);
          this.toolStrip3.Name = "toolStrip3";
          this.toolStrip3.Size = new System.Drawing.Size(146, 25);
          this.toolStrip3.TabIndex = 4;
          // 
          // toolStripLabel1
          // 
          this.toolStripLabel1.Name = "toolStripLabel1";
          this.toolStripLabel1.Size = new System.Drawing.Size(57, 22);
          this.toolStripLabel1.Text = "Move Clip:";
          // 
          // tsbMoveClipUp
          // 
          this.tsbMoveClipUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.tsbMoveClipUp.Image = global::BriefClips.Properties.Resources.up;
          this.tsbMoveClipUp.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.tsbMoveClipUp.Name = "tsbMoveClipUp";
          this.tsbMoveClipUp.Size = new System.Drawing.Size(23, 22);
          this.tsbMoveClipUp.Text = "Up";
          this.tsbMoveClipUp.ToolTipText = "Move Clip one position up";
          this.tsbMoveClipUp.Click += new System.EventHandler(this.tsbMoveClipUp_Click);
          // 
          // tsbMoveClipDown
          // 
          this.tsbMoveClipDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.tsbMoveClipDown.Image = ((System.Drawing.Image)(resources.GetObject("tsbMoveClipDown.Image")));
          this.tsbMoveClipDown.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.tsbMoveClipDown.Name = "tsbMoveClipDown";
          this.tsbMoveClipDown.Size = new System.Drawing.Size(23, 22);
          this.tsbMoveClipDown.Text = "Down";
          this.tsbMoveClipDown.ToolTipText = "Move Clip one position down";
          this.tsbMoveClipDown.Click += new System.EventHandler(this.tsbMoveClipDown_Click);
          // 
          // timerSysTray
          // 
          this.timerSysTray.Interval = 1000;
          this.timerSysTray.Tick += new System.EventHandler(this.timerSysTray_Tick);
          // 
          // BriefClipsForm
          // 
          this.AllowDrop = true;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
          this.ClientSize = new System.Drawing.Size(747, 453);
          this.Controls.Add(this.toolStripContainer1);
          this.DoubleBuffered = true;
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.KeyPreview = true;
          this.MainMenuStrip = this.mnuMain;
          this.Name = "BriefClipsForm";
          this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
          this.Text = "BriteFen BriefClips 3.1";
          this.Deactivate += new System.EventHandler(this.BriefClips_Deactivate);
          this.Shown += new System.EventHandler(this.BriefClipsForm_Shown);
          this.Activated += new System.EventHandler(this.BriefClips_Activated);
          this.DragDrop += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragDrop);
          this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BriefClips_FormClosed);
          this.DragEnter += new System.Windows.Forms.DragEventHandler(this.BriefClipsForm_DragEnter);
          this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BriefClipsForm_FormClosing);
          this.Resize += new System.EventHandler(this.frmBriefClips_Resize);
          this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BriefClipsForm_KeyDown);
          this.stsMain.ResumeLayout(false);
          this.stsMain.PerformLayout();
          this.mnuMain.ResumeLayout(false);
          this.mnuMain.PerformLayout();
          this.sctMain.Panel1.ResumeLayout(false);
          this.sctMain.Panel2.ResumeLayout(false);
          this.sctMain.Panel2.PerformLayout();
          this.sctMain.ResumeLayout(false);
          this.cmnuTree.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.pbxClip)).EndInit();
          this.cmnuImage.ResumeLayout(false);
          this.cmnuSysTray.ResumeLayout(false);
          this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
          this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
          this.toolStripContainer1.ContentPanel.ResumeLayout(false);
          this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
          this.toolStripContainer1.TopToolStripPanel.PerformLayout();
          this.toolStripContainer1.ResumeLayout(false);
          this.toolStripContainer1.PerformLayout();
          this.toolStrip1.ResumeLayout(false);
          this.toolStrip1.PerformLayout();
          this.toolStrip2.ResumeLayout(false);
          this.toolStrip2.PerformLayout();
          this.toolStrip3.ResumeLayout(false);
          this.toolStrip3.PerformLayout();
          this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.StatusStrip stsMain;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mniClipbook;
        private System.Windows.Forms.ToolStripMenuItem mniClipbookOpen;
        private System.Windows.Forms.ToolStripMenuItem mniClipbookSave;
        private System.Windows.Forms.ToolStripMenuItem mniClipbookSaveas;
        private System.Windows.Forms.ToolStripMenuItem mniClipbookCloseclipbook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mniClipbookExitBriefClips;
        private System.Windows.Forms.ToolStripMenuItem mniClip;
        private System.Windows.Forms.ToolStripMenuItem mniClipSendasemail;
        private System.Windows.Forms.ToolStripMenuItem mniTools;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mniHelpOnlineHelp;
        private System.Windows.Forms.ToolStripMenuItem mniHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem mniHelpRegisterBriefClips;
        private System.Windows.Forms.SplitContainer sctMain;
        private System.Windows.Forms.RichTextBox rtbClip;
        private System.Windows.Forms.TreeView treClips;
        private System.Windows.Forms.ToolStripMenuItem mniClipbookNew;
        private System.Windows.Forms.ToolStripMenuItem mniClipbookRecentClipbooks;
        private System.Windows.Forms.ToolStripMenuItem mniToolsOptions;
        private System.Windows.Forms.PictureBox pbxClip;
        private System.Windows.Forms.ToolStripStatusLabel stlCurClipbook;
        private System.Windows.Forms.ToolStripStatusLabel stlCurClip;
        private System.Windows.Forms.ToolStripMenuItem mniClipDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripStatusLabel stlClipCount;
        private System.Windows.Forms.WebBrowser webClip;
        private System.Windows.Forms.ToolStripStatusLabel stlClipDataType;
        private System.Windows.Forms.ToolStripStatusLabel stlSize;
        private System.Windows.Forms.TextBox txtClip;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ToolStripMenuItem mniBriteFenOnline;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripDropDownButton ddbClips;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnUnicodeText;
        private System.Windows.Forms.ToolStripButton btnRtf;
        private System.Windows.Forms.ToolStripButton btnHtml;
        private System.Windows.Forms.ToolStripButton btnBmp;
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnTopMost;
        private System.Windows.Forms.ToolStripButton btnMonitorClipboard;
        private System.Windows.Forms.ToolStripButton btnScreenshot;
        private System.Windows.Forms.ContextMenuStrip cmnuImage;
        private System.Windows.Forms.ToolStripMenuItem cmnuImageSave;
        private System.Windows.Forms.ContextMenuStrip cmnuSysTray;
        private System.Windows.Forms.ToolStripMenuItem cmnuSysTrayExit;
        private System.Windows.Forms.ToolStripMenuItem cmnuSysTrayTOP;
        private System.Windows.Forms.ToolStripMenuItem cmnuSysTrayMonitorClipboard;
        private System.Windows.Forms.ToolStripMenuItem cmnuSysTrayScreenshot;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem cmnuSysTrayOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ImageList iltNodeImages;
        private System.Windows.Forms.Timer timerSysTray;
        private System.Windows.Forms.ToolTip toolTipClips;
        private System.Windows.Forms.ToolStripMenuItem mniHelpBriteFenContactForm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mniClipText;
        private System.Windows.Forms.ToolStripMenuItem mniClipRichText;
        private System.Windows.Forms.ToolStripMenuItem mniClipHtml;
        private System.Windows.Forms.ToolStripMenuItem mniClipImage;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tsbMoveClipUp;
        private System.Windows.Forms.ToolStripButton tsbMoveClipDown;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripStatusLabel stlMsg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mniClipMoveUp;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmnuTree;
        private System.Windows.Forms.ToolStripMenuItem cmnuTreeDeleteClip;
        private System.Windows.Forms.ToolStripMenuItem cmnuTreeEmailClip;
        private System.Windows.Forms.ToolStripMenuItem cmnuTreeMoveUp;
        private System.Windows.Forms.ToolStripMenuItem cmnuTreeMoveDown;
        private System.Windows.Forms.ToolStripMenuItem cmnuTreeSaveClipbook;
        private System.Windows.Forms.ToolStripMenuItem cmnuTreeCopyClip;
        private System.Windows.Forms.ToolStripSeparator cmnuTreeDiv1;
        private System.Windows.Forms.ToolStripSeparator cmnuTreeDiv2;
    }
}
