/*
 * Copies an AppOptions into controls on four tab pages, lets the user edit them, and writes them
 * back only after OK passes validation. The constructor fills every control from the options. The
 * font and colour buttons change only the sample label and the customColors array, which hold
 * those pending choices until OK. btnOK_Click first checks the e-mail addresses and the clipbook
 * folder, returning early with the relevant tab selected if either is refused. Only then does it
 * assign every option, rebuild the account list and set DialogResult. Cancel writes nothing back.
 */
using System;
using System.Windows.Forms;

namespace BriefClips
{
    /// <summary>
    /// Edits the options, one page per OptionGroup. The AppOptions given is changed only when
    /// OK is pressed and every value is accepted.
    /// </summary>
    public class OptionsDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The options being edited; they are read in the constructor and written by btnOK_Click
        /// only after both checks pass.
        /// </summary>
        public AppOptions opts;
        /// <summary>
        /// Pending custom colours for the colour dialog, taken from the options at construction and
        /// stored back only on OK.
        /// </summary>
        private int[] customColors;
        private TabControl tabOptions;
        private TabPage tabBehavior;
        private TabPage tabSave;
        private TabPage tabVisual;
        private TabPage tabEmail;
        private CheckBox chkMonitorClipboard;
        private CheckBox chkCopySelectedClip;
        private CheckBox chkOpenAtStartup;
        private CheckBox chkMinOnXClick;
        private Label lblOnClipDelete;
        private ComboBox cboOnClipDelete;
        private Label lblNumOfRecentClipbooks;
        private NumericUpDown nudNumOfRecentClipbooks;
        private Label lblDefaultClipbookDir;
        private TextBox txtDefaultClipbookDir;
        private Button btnBrowseClipbookDir;
        private Label lblImageFormats;
        private CheckedListBox clbImageFormats;
        private Label lblJpegQuality;
        private NumericUpDown nudJpegQuality;
        private CheckBox chkJpegInterlaced;
        private CheckBox chkPngInterlaced;
        private CheckBox chkTopMost;
        private CheckBox chkShowInTaskbar;
        private CheckBox chkSysTrayIcon;
        private CheckBox chkBalloonOnNewClip;
        private Label lblOpacity;
        private NumericUpDown nudOpacity;
        private Label lblWindowState;
        private ComboBox cboWindowState;
        private Button btnTextFont;
        private Button btnTextColor;
        private Label lblTextSample;
        private Label lblAcctName;
        private TextBox txtAcctName;
        private Label lblYourName;
        private TextBox txtYourName;
        private Label lblEmailAddress;
        private TextBox txtEmailAddress;
        private Label lblOrganization;
        private TextBox txtOrganization;
        private Label lblReplyEmail;
        private TextBox txtReplyEmail;
        private Label lblOutgoingServer;
        private TextBox txtOutgoingServer;
        private Label lblOutgoingPort;
        private NumericUpDown nudOutgoingPort;
        private CheckBox chkSMTPReqAuth;
        private Label lblSMTPUserName;
        private TextBox txtSMTPUserName;
        private Label lblSMTPPassword;
        private TextBox txtSMTPPassword;
        private CheckBox chkSMTPRememberPassword;
        private Button btnOK;
        private Button btnCancel;
        private FolderBrowserDialog dlgFolder;
        private FontDialog dlgFont;
        private ColorDialog dlgColor;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// Initialize all the controls for the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabBehavior = new System.Windows.Forms.TabPage();
            this.tabSave = new System.Windows.Forms.TabPage();
            this.tabVisual = new System.Windows.Forms.TabPage();
            this.tabEmail = new System.Windows.Forms.TabPage();
            this.chkMonitorClipboard = new System.Windows.Forms.CheckBox();
            this.chkCopySelectedClip = new System.Windows.Forms.CheckBox();
            this.chkOpenAtStartup = new System.Windows.Forms.CheckBox();
            this.chkMinOnXClick = new System.Windows.Forms.CheckBox();
            this.lblOnClipDelete = new System.Windows.Forms.Label();
            this.cboOnClipDelete = new System.Windows.Forms.ComboBox();
            this.lblNumOfRecentClipbooks = new System.Windows.Forms.Label();
            this.nudNumOfRecentClipbooks = new System.Windows.Forms.NumericUpDown();
            this.lblDefaultClipbookDir = new System.Windows.Forms.Label();
            this.txtDefaultClipbookDir = new System.Windows.Forms.TextBox();
            this.btnBrowseClipbookDir = new System.Windows.Forms.Button();
            this.lblImageFormats = new System.Windows.Forms.Label();
            this.clbImageFormats = new System.Windows.Forms.CheckedListBox();
            this.lblJpegQuality = new System.Windows.Forms.Label();
            this.nudJpegQuality = new System.Windows.Forms.NumericUpDown();
            this.chkJpegInterlaced = new System.Windows.Forms.CheckBox();
            this.chkPngInterlaced = new System.Windows.Forms.CheckBox();
            this.chkTopMost = new System.Windows.Forms.CheckBox();
            this.chkShowInTaskbar = new System.Windows.Forms.CheckBox();
            this.chkSysTrayIcon = new System.Windows.Forms.CheckBox();
            this.chkBalloonOnNewClip = new System.Windows.Forms.CheckBox();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.nudOpacity = new System.Windows.Forms.NumericUpDown();
            this.lblWindowState = new System.Windows.Forms.Label();
            this.cboWindowState = new System.Windows.Forms.ComboBox();
            this.btnTextFont = new System.Windows.Forms.Button();
            this.btnTextColor = new System.Windows.Forms.Button();
            this.lblTextSample = new System.Windows.Forms.Label();
            this.lblAcctName = new System.Windows.Forms.Label();
            this.txtAcctName = new System.Windows.Forms.TextBox();
            this.lblYourName = new System.Windows.Forms.Label();
            this.txtYourName = new System.Windows.Forms.TextBox();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.txtOrganization = new System.Windows.Forms.TextBox();
            this.lblReplyEmail = new System.Windows.Forms.Label();
            this.txtReplyEmail = new System.Windows.Forms.TextBox();
            this.lblOutgoingServer = new System.Windows.Forms.Label();
            this.txtOutgoingServer = new System.Windows.Forms.TextBox();
            this.lblOutgoingPort = new System.Windows.Forms.Label();
            this.nudOutgoingPort = new System.Windows.Forms.NumericUpDown();
            this.chkSMTPReqAuth = new System.Windows.Forms.CheckBox();
            this.lblSMTPUserName = new System.Windows.Forms.Label();
            this.txtSMTPUserName = new System.Windows.Forms.TextBox();
            this.lblSMTPPassword = new System.Windows.Forms.Label();
            this.txtSMTPPassword = new System.Windows.Forms.TextBox();
            this.chkSMTPRememberPassword = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.tabOptions.SuspendLayout();
            this.tabBehavior.SuspendLayout();
            this.tabSave.SuspendLayout();
            this.tabVisual.SuspendLayout();
            this.tabEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumOfRecentClipbooks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJpegQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutgoingPort)).BeginInit();
            this.SuspendLayout();
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.tabBehavior);
            this.tabOptions.Controls.Add(this.tabSave);
            this.tabOptions.Controls.Add(this.tabVisual);
            this.tabOptions.Controls.Add(this.tabEmail);
            this.tabOptions.Location = new System.Drawing.Point(12, 12);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.Size = new System.Drawing.Size(426, 320);
            this.tabOptions.TabIndex = 0;
            // 
            // tabBehavior
            // 
            this.tabBehavior.Controls.Add(this.chkMonitorClipboard);
            this.tabBehavior.Controls.Add(this.chkCopySelectedClip);
            this.tabBehavior.Controls.Add(this.chkOpenAtStartup);
            this.tabBehavior.Controls.Add(this.chkMinOnXClick);
            this.tabBehavior.Controls.Add(this.lblOnClipDelete);
            this.tabBehavior.Controls.Add(this.cboOnClipDelete);
            this.tabBehavior.Controls.Add(this.lblNumOfRecentClipbooks);
            this.tabBehavior.Controls.Add(this.nudNumOfRecentClipbooks);
            this.tabBehavior.Controls.Add(this.lblDefaultClipbookDir);
            this.tabBehavior.Controls.Add(this.txtDefaultClipbookDir);
            this.tabBehavior.Controls.Add(this.btnBrowseClipbookDir);
            this.tabBehavior.Location = new System.Drawing.Point(4, 22);
            this.tabBehavior.Name = "tabBehavior";
            this.tabBehavior.Padding = new System.Windows.Forms.Padding(3);
            this.tabBehavior.Size = new System.Drawing.Size(418, 294);
            this.tabBehavior.TabIndex = 0;
            this.tabBehavior.Text = OptionGroup.Behavior.ToString();
            this.tabBehavior.UseVisualStyleBackColor = true;
            // 
            // tabSave
            // 
            this.tabSave.Controls.Add(this.lblImageFormats);
            this.tabSave.Controls.Add(this.clbImageFormats);
            this.tabSave.Controls.Add(this.lblJpegQuality);
            this.tabSave.Controls.Add(this.nudJpegQuality);
            this.tabSave.Controls.Add(this.chkJpegInterlaced);
            this.tabSave.Controls.Add(this.chkPngInterlaced);
            this.tabSave.Location = new System.Drawing.Point(4, 22);
            this.tabSave.Name = "tabSave";
            this.tabSave.Padding = new System.Windows.Forms.Padding(3);
            this.tabSave.Size = new System.Drawing.Size(418, 294);
            this.tabSave.TabIndex = 1;
            this.tabSave.Text = OptionGroup.Save.ToString();
            this.tabSave.UseVisualStyleBackColor = true;
            // 
            // tabVisual
            // 
            this.tabVisual.Controls.Add(this.chkTopMost);
            this.tabVisual.Controls.Add(this.chkShowInTaskbar);
            this.tabVisual.Controls.Add(this.chkSysTrayIcon);
            this.tabVisual.Controls.Add(this.chkBalloonOnNewClip);
            this.tabVisual.Controls.Add(this.lblOpacity);
            this.tabVisual.Controls.Add(this.nudOpacity);
            this.tabVisual.Controls.Add(this.lblWindowState);
            this.tabVisual.Controls.Add(this.cboWindowState);
            this.tabVisual.Controls.Add(this.btnTextFont);
            this.tabVisual.Controls.Add(this.btnTextColor);
            this.tabVisual.Controls.Add(this.lblTextSample);
            this.tabVisual.Location = new System.Drawing.Point(4, 22);
            this.tabVisual.Name = "tabVisual";
            this.tabVisual.Padding = new System.Windows.Forms.Padding(3);
            this.tabVisual.Size = new System.Drawing.Size(418, 294);
            this.tabVisual.TabIndex = 2;
            this.tabVisual.Text = OptionGroup.Visual.ToString();
            this.tabVisual.UseVisualStyleBackColor = true;
            // 
            // tabEmail
            // 
            this.tabEmail.Controls.Add(this.lblAcctName);
            this.tabEmail.Controls.Add(this.txtAcctName);
            this.tabEmail.Controls.Add(this.lblYourName);
            this.tabEmail.Controls.Add(this.txtYourName);
            this.tabEmail.Controls.Add(this.lblEmailAddress);
            this.tabEmail.Controls.Add(this.txtEmailAddress);
            this.tabEmail.Controls.Add(this.lblOrganization);
            this.tabEmail.Controls.Add(this.txtOrganization);
            this.tabEmail.Controls.Add(this.lblReplyEmail);
            this.tabEmail.Controls.Add(this.txtReplyEmail);
            this.tabEmail.Controls.Add(this.lblOutgoingServer);
            this.tabEmail.Controls.Add(this.txtOutgoingServer);
            this.tabEmail.Controls.Add(this.lblOutgoingPort);
            this.tabEmail.Controls.Add(this.nudOutgoingPort);
            this.tabEmail.Controls.Add(this.chkSMTPReqAuth);
            this.tabEmail.Controls.Add(this.lblSMTPUserName);
            this.tabEmail.Controls.Add(this.txtSMTPUserName);
            this.tabEmail.Controls.Add(this.lblSMTPPassword);
            this.tabEmail.Controls.Add(this.txtSMTPPassword);
            this.tabEmail.Controls.Add(this.chkSMTPRememberPassword);
            this.tabEmail.Location = new System.Drawing.Point(4, 22);
            this.tabEmail.Name = "tabEmail";
            this.tabEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmail.Size = new System.Drawing.Size(418, 294);
            this.tabEmail.TabIndex = 3;
            this.tabEmail.Text = OptionGroup.Email.ToString();
            this.tabEmail.UseVisualStyleBackColor = true;
            // 
            // chkMonitorClipboard
            // 
            this.chkMonitorClipboard.AutoSize = true;
            this.chkMonitorClipboard.Location = new System.Drawing.Point(12, 12);
            this.chkMonitorClipboard.Name = "chkMonitorClipboard";
            this.chkMonitorClipboard.Size = new System.Drawing.Size(250, 17);
            this.chkMonitorClipboard.TabIndex = 0;
            this.chkMonitorClipboard.Text = "Monitor the clipboard for new clips";
            this.chkMonitorClipboard.UseVisualStyleBackColor = true;
            // 
            // chkCopySelectedClip
            // 
            this.chkCopySelectedClip.AutoSize = true;
            this.chkCopySelectedClip.Location = new System.Drawing.Point(12, 38);
            this.chkCopySelectedClip.Name = "chkCopySelectedClip";
            this.chkCopySelectedClip.Size = new System.Drawing.Size(250, 17);
            this.chkCopySelectedClip.TabIndex = 1;
            this.chkCopySelectedClip.Text = "Copy the selected clip to the clipboard";
            this.chkCopySelectedClip.UseVisualStyleBackColor = true;
            // 
            // chkOpenAtStartup
            // 
            this.chkOpenAtStartup.AutoSize = true;
            this.chkOpenAtStartup.Location = new System.Drawing.Point(12, 64);
            this.chkOpenAtStartup.Name = "chkOpenAtStartup";
            this.chkOpenAtStartup.Size = new System.Drawing.Size(250, 17);
            this.chkOpenAtStartup.TabIndex = 2;
            this.chkOpenAtStartup.Text = "Open BriefClips at startup";
            this.chkOpenAtStartup.UseVisualStyleBackColor = true;
            // 
            // chkMinOnXClick
            // 
            this.chkMinOnXClick.AutoSize = true;
            this.chkMinOnXClick.Location = new System.Drawing.Point(12, 90);
            this.chkMinOnXClick.Name = "chkMinOnXClick";
            this.chkMinOnXClick.Size = new System.Drawing.Size(250, 17);
            this.chkMinOnXClick.TabIndex = 3;
            this.chkMinOnXClick.Text = "Minimize instead of closing on X";
            this.chkMinOnXClick.UseVisualStyleBackColor = true;
            // 
            // lblOnClipDelete
            // 
            this.lblOnClipDelete.AutoSize = true;
            this.lblOnClipDelete.Location = new System.Drawing.Point(12, 123);
            this.lblOnClipDelete.Name = "lblOnClipDelete";
            this.lblOnClipDelete.Size = new System.Drawing.Size(150, 13);
            this.lblOnClipDelete.TabIndex = 4;
            this.lblOnClipDelete.Text = "When a clip is deleted:";
            // 
            // cboOnClipDelete
            // 
            this.cboOnClipDelete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOnClipDelete.Location = new System.Drawing.Point(170, 120);
            this.cboOnClipDelete.Name = "cboOnClipDelete";
            this.cboOnClipDelete.Size = new System.Drawing.Size(200, 21);
            this.cboOnClipDelete.TabIndex = 5;
            // 
            // lblNumOfRecentClipbooks
            // 
            this.lblNumOfRecentClipbooks.AutoSize = true;
            this.lblNumOfRecentClipbooks.Location = new System.Drawing.Point(12, 153);
            this.lblNumOfRecentClipbooks.Name = "lblNumOfRecentClipbooks";
            this.lblNumOfRecentClipbooks.Size = new System.Drawing.Size(150, 13);
            this.lblNumOfRecentClipbooks.TabIndex = 6;
            this.lblNumOfRecentClipbooks.Text = "Recent clipbooks listed:";
            // 
            // nudNumOfRecentClipbooks
            // 
            this.nudNumOfRecentClipbooks.Location = new System.Drawing.Point(170, 150);
            this.nudNumOfRecentClipbooks.Maximum = new decimal(new int[] { AppOptions.MAXRECENTCLIPBOOKS, 0, 0, 0 });
            this.nudNumOfRecentClipbooks.Name = "nudNumOfRecentClipbooks";
            this.nudNumOfRecentClipbooks.Size = new System.Drawing.Size(60, 20);
            this.nudNumOfRecentClipbooks.TabIndex = 7;
            // 
            // lblDefaultClipbookDir
            // 
            this.lblDefaultClipbookDir.AutoSize = true;
            this.lblDefaultClipbookDir.Location = new System.Drawing.Point(12, 183);
            this.lblDefaultClipbookDir.Name = "lblDefaultClipbookDir";
            this.lblDefaultClipbookDir.Size = new System.Drawing.Size(150, 13);
            this.lblDefaultClipbookDir.TabIndex = 8;
            this.lblDefaultClipbookDir.Text = "Default clipbook folder:";
            // 
            // txtDefaultClipbookDir
            // 
            this.txtDefaultClipbookDir.Location = new System.Drawing.Point(170, 180);
            this.txtDefaultClipbookDir.Name = "txtDefaultClipbookDir";
            this.txtDefaultClipbookDir.Size = new System.Drawing.Size(200, 20);
            this.txtDefaultClipbookDir.TabIndex = 9;
            // 
            // btnBrowseClipbookDir
            // 
            this.btnBrowseClipbookDir.Location = new System.Drawing.Point(376, 179);
            this.btnBrowseClipbookDir.Name = "btnBrowseClipbookDir";
            this.btnBrowseClipbookDir.Size = new System.Drawing.Size(30, 22);
            this.btnBrowseClipbookDir.TabIndex = 10;
            this.btnBrowseClipbookDir.Text = "...";
            this.btnBrowseClipbookDir.UseVisualStyleBackColor = true;
            this.btnBrowseClipbookDir.Click += new System.EventHandler(this.btnBrowseClipbookDir_Click);
            // 
            // lblImageFormats
            // 
            this.lblImageFormats.AutoSize = true;
            this.lblImageFormats.Location = new System.Drawing.Point(12, 15);
            this.lblImageFormats.Name = "lblImageFormats";
            this.lblImageFormats.Size = new System.Drawing.Size(150, 13);
            this.lblImageFormats.TabIndex = 0;
            this.lblImageFormats.Text = "Save image clips as:";
            // 
            // clbImageFormats
            // 
            this.clbImageFormats.CheckOnClick = true;
            this.clbImageFormats.Location = new System.Drawing.Point(170, 12);
            this.clbImageFormats.Name = "clbImageFormats";
            this.clbImageFormats.Size = new System.Drawing.Size(120, 139);
            this.clbImageFormats.TabIndex = 1;
            // 
            // lblJpegQuality
            // 
            this.lblJpegQuality.AutoSize = true;
            this.lblJpegQuality.Location = new System.Drawing.Point(12, 165);
            this.lblJpegQuality.Name = "lblJpegQuality";
            this.lblJpegQuality.Size = new System.Drawing.Size(150, 13);
            this.lblJpegQuality.TabIndex = 2;
            this.lblJpegQuality.Text = "JPEG quality (0-100):";
            // 
            // nudJpegQuality
            // 
            this.nudJpegQuality.Location = new System.Drawing.Point(170, 162);
            this.nudJpegQuality.Name = "nudJpegQuality";
            this.nudJpegQuality.Size = new System.Drawing.Size(60, 20);
            this.nudJpegQuality.TabIndex = 3;
            // 
            // chkJpegInterlaced
            // 
            this.chkJpegInterlaced.AutoSize = true;
            this.chkJpegInterlaced.Location = new System.Drawing.Point(12, 190);
            this.chkJpegInterlaced.Name = "chkJpegInterlaced";
            this.chkJpegInterlaced.Size = new System.Drawing.Size(250, 17);
            this.chkJpegInterlaced.TabIndex = 4;
            this.chkJpegInterlaced.Text = "Interlaced JPEG";
            this.chkJpegInterlaced.UseVisualStyleBackColor = true;
            // 
            // chkPngInterlaced
            // 
            this.chkPngInterlaced.AutoSize = true;
            this.chkPngInterlaced.Location = new System.Drawing.Point(12, 216);
            this.chkPngInterlaced.Name = "chkPngInterlaced";
            this.chkPngInterlaced.Size = new System.Drawing.Size(250, 17);
            this.chkPngInterlaced.TabIndex = 5;
            this.chkPngInterlaced.Text = "Interlaced PNG";
            this.chkPngInterlaced.UseVisualStyleBackColor = true;
            // 
            // chkTopMost
            // 
            this.chkTopMost.AutoSize = true;
            this.chkTopMost.Location = new System.Drawing.Point(12, 12);
            this.chkTopMost.Name = "chkTopMost";
            this.chkTopMost.Size = new System.Drawing.Size(250, 17);
            this.chkTopMost.TabIndex = 0;
            this.chkTopMost.Text = "Always on top";
            this.chkTopMost.UseVisualStyleBackColor = true;
            // 
            // chkShowInTaskbar
            // 
            this.chkShowInTaskbar.AutoSize = true;
            this.chkShowInTaskbar.Location = new System.Drawing.Point(12, 38);
            this.chkShowInTaskbar.Name = "chkShowInTaskbar";
            this.chkShowInTaskbar.Size = new System.Drawing.Size(250, 17);
            this.chkShowInTaskbar.TabIndex = 1;
            this.chkShowInTaskbar.Text = "Show in the taskbar";
            this.chkShowInTaskbar.UseVisualStyleBackColor = true;
            // 
            // chkSysTrayIcon
            // 
            this.chkSysTrayIcon.AutoSize = true;
            this.chkSysTrayIcon.Location = new System.Drawing.Point(12, 64);
            this.chkSysTrayIcon.Name = "chkSysTrayIcon";
            this.chkSysTrayIcon.Size = new System.Drawing.Size(250, 17);
            this.chkSysTrayIcon.TabIndex = 2;
            this.chkSysTrayIcon.Text = "Show an icon in the system tray";
            this.chkSysTrayIcon.UseVisualStyleBackColor = true;
            // 
            // chkBalloonOnNewClip
            // 
            this.chkBalloonOnNewClip.AutoSize = true;
            this.chkBalloonOnNewClip.Location = new System.Drawing.Point(12, 90);
            this.chkBalloonOnNewClip.Name = "chkBalloonOnNewClip";
            this.chkBalloonOnNewClip.Size = new System.Drawing.Size(250, 17);
            this.chkBalloonOnNewClip.TabIndex = 3;
            this.chkBalloonOnNewClip.Text = "Show a balloon for each new clip";
            this.chkBalloonOnNewClip.UseVisualStyleBackColor = true;
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.Location = new System.Drawing.Point(12, 123);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(150, 13);
            this.lblOpacity.TabIndex = 4;
            this.lblOpacity.Text = "Opacity (%):";
            // 
            // nudOpacity
            // 
            this.nudOpacity.Location = new System.Drawing.Point(170, 120);
            this.nudOpacity.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudOpacity.Name = "nudOpacity";
            this.nudOpacity.Size = new System.Drawing.Size(60, 20);
            this.nudOpacity.TabIndex = 5;
            // 
            // lblWindowState
            // 
            this.lblWindowState.AutoSize = true;
            this.lblWindowState.Location = new System.Drawing.Point(12, 153);
            this.lblWindowState.Name = "lblWindowState";
            this.lblWindowState.Size = new System.Drawing.Size(150, 13);
            this.lblWindowState.TabIndex = 6;
            this.lblWindowState.Text = "Window at start:";
            // 
            // cboWindowState
            // 
            this.cboWindowState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWindowState.Location = new System.Drawing.Point(170, 150);
            this.cboWindowState.Name = "cboWindowState";
            this.cboWindowState.Size = new System.Drawing.Size(120, 21);
            this.cboWindowState.TabIndex = 7;
            // 
            // btnTextFont
            // 
            this.btnTextFont.Location = new System.Drawing.Point(12, 180);
            this.btnTextFont.Name = "btnTextFont";
            this.btnTextFont.Size = new System.Drawing.Size(90, 23);
            this.btnTextFont.TabIndex = 8;
            this.btnTextFont.Text = "Text font...";
            this.btnTextFont.UseVisualStyleBackColor = true;
            this.btnTextFont.Click += new System.EventHandler(this.btnTextFont_Click);
            // 
            // btnTextColor
            // 
            this.btnTextColor.Location = new System.Drawing.Point(108, 180);
            this.btnTextColor.Name = "btnTextColor";
            this.btnTextColor.Size = new System.Drawing.Size(90, 23);
            this.btnTextColor.TabIndex = 9;
            this.btnTextColor.Text = "Text colour...";
            this.btnTextColor.UseVisualStyleBackColor = true;
            this.btnTextColor.Click += new System.EventHandler(this.btnTextColor_Click);
            // 
            // lblTextSample
            // 
            this.lblTextSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTextSample.Location = new System.Drawing.Point(12, 210);
            this.lblTextSample.Name = "lblTextSample";
            this.lblTextSample.Size = new System.Drawing.Size(394, 40);
            this.lblTextSample.TabIndex = 10;
            this.lblTextSample.Text = "Sample clip text";
            // 
            // lblAcctName
            // 
            this.lblAcctName.AutoSize = true;
            this.lblAcctName.Location = new System.Drawing.Point(12, 15);
            this.lblAcctName.Name = "lblAcctName";
            this.lblAcctName.Size = new System.Drawing.Size(150, 13);
            this.lblAcctName.TabIndex = 0;
            this.lblAcctName.Text = "Account name:";
            // 
            // txtAcctName
            // 
            this.txtAcctName.Location = new System.Drawing.Point(170, 12);
            this.txtAcctName.Name = "txtAcctName";
            this.txtAcctName.Size = new System.Drawing.Size(236, 20);
            this.txtAcctName.TabIndex = 1;
            // 
            // lblYourName
            // 
            this.lblYourName.AutoSize = true;
            this.lblYourName.Location = new System.Drawing.Point(12, 39);
            this.lblYourName.Name = "lblYourName";
            this.lblYourName.Size = new System.Drawing.Size(150, 13);
            this.lblYourName.TabIndex = 2;
            this.lblYourName.Text = "Your name:";
            // 
            // txtYourName
            // 
            this.txtYourName.Location = new System.Drawing.Point(170, 36);
            this.txtYourName.Name = "txtYourName";
            this.txtYourName.Size = new System.Drawing.Size(236, 20);
            this.txtYourName.TabIndex = 3;
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoSize = true;
            this.lblEmailAddress.Location = new System.Drawing.Point(12, 63);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(150, 13);
            this.lblEmailAddress.TabIndex = 4;
            this.lblEmailAddress.Text = "E-mail address:";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.Location = new System.Drawing.Point(170, 60);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(236, 20);
            this.txtEmailAddress.TabIndex = 5;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new System.Drawing.Point(12, 87);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(150, 13);
            this.lblOrganization.TabIndex = 6;
            this.lblOrganization.Text = "Organization:";
            // 
            // txtOrganization
            // 
            this.txtOrganization.Location = new System.Drawing.Point(170, 84);
            this.txtOrganization.Name = "txtOrganization";
            this.txtOrganization.Size = new System.Drawing.Size(236, 20);
            this.txtOrganization.TabIndex = 7;
            // 
            // lblReplyEmail
            // 
            this.lblReplyEmail.AutoSize = true;
            this.lblReplyEmail.Location = new System.Drawing.Point(12, 111);
            this.lblReplyEmail.Name = "lblReplyEmail";
            this.lblReplyEmail.Size = new System.Drawing.Size(150, 13);
            this.lblReplyEmail.TabIndex = 8;
            this.lblReplyEmail.Text = "Reply address:";
            // 
            // txtReplyEmail
            // 
            this.txtReplyEmail.Location = new System.Drawing.Point(170, 108);
            this.txtReplyEmail.Name = "txtReplyEmail";
            this.txtReplyEmail.Size = new System.Drawing.Size(236, 20);
            this.txtReplyEmail.TabIndex = 9;
            // 
            // lblOutgoingServer
            // 
            this.lblOutgoingServer.AutoSize = true;
            this.lblOutgoingServer.Location = new System.Drawing.Point(12, 135);
            this.lblOutgoingServer.Name = "lblOutgoingServer";
            this.lblOutgoingServer.Size = new System.Drawing.Size(150, 13);
            this.lblOutgoingServer.TabIndex = 10;
            this.lblOutgoingServer.Text = "Outgoing (SMTP) server:";
            // 
            // txtOutgoingServer
            // 
            this.txtOutgoingServer.Location = new System.Drawing.Point(170, 132);
            this.txtOutgoingServer.Name = "txtOutgoingServer";
            this.txtOutgoingServer.Size = new System.Drawing.Size(236, 20);
            this.txtOutgoingServer.TabIndex = 11;
            // 
            // lblOutgoingPort
            // 
            this.lblOutgoingPort.AutoSize = true;
            this.lblOutgoingPort.Location = new System.Drawing.Point(12, 159);
            this.lblOutgoingPort.Name = "lblOutgoingPort";
            this.lblOutgoingPort.Size = new System.Drawing.Size(150, 13);
            this.lblOutgoingPort.TabIndex = 12;
            this.lblOutgoingPort.Text = "Outgoing port:";
            // 
            // nudOutgoingPort
            // 
            this.nudOutgoingPort.Location = new System.Drawing.Point(170, 156);
            this.nudOutgoingPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudOutgoingPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudOutgoingPort.Name = "nudOutgoingPort";
            this.nudOutgoingPort.Size = new System.Drawing.Size(60, 20);
            this.nudOutgoingPort.TabIndex = 13;
            // 
            // chkSMTPReqAuth
            // 
            this.chkSMTPReqAuth.AutoSize = true;
            this.chkSMTPReqAuth.Location = new System.Drawing.Point(12, 180);
            this.chkSMTPReqAuth.Name = "chkSMTPReqAuth";
            this.chkSMTPReqAuth.Size = new System.Drawing.Size(250, 17);
            this.chkSMTPReqAuth.TabIndex = 14;
            this.chkSMTPReqAuth.Text = "The server requires authentication";
            this.chkSMTPReqAuth.UseVisualStyleBackColor = true;
            // 
            // lblSMTPUserName
            // 
            this.lblSMTPUserName.AutoSize = true;
            this.lblSMTPUserName.Location = new System.Drawing.Point(12, 207);
            this.lblSMTPUserName.Name = "lblSMTPUserName";
            this.lblSMTPUserName.Size = new System.Drawing.Size(150, 13);
            this.lblSMTPUserName.TabIndex = 15;
            this.lblSMTPUserName.Text = "User name:";
            // 
            // txtSMTPUserName
            // 
            this.txtSMTPUserName.Location = new System.Drawing.Point(170, 204);
            this.txtSMTPUserName.Name = "txtSMTPUserName";
            this.txtSMTPUserName.Size = new System.Drawing.Size(236, 20);
            this.txtSMTPUserName.TabIndex = 16;
            // 
            // lblSMTPPassword
            // 
            this.lblSMTPPassword.AutoSize = true;
            this.lblSMTPPassword.Location = new System.Drawing.Point(12, 231);
            this.lblSMTPPassword.Name = "lblSMTPPassword";
            this.lblSMTPPassword.Size = new System.Drawing.Size(150, 13);
            this.lblSMTPPassword.TabIndex = 17;
            this.lblSMTPPassword.Text = "Password:";
            // 
            // txtSMTPPassword
            // 
            this.txtSMTPPassword.Location = new System.Drawing.Point(170, 228);
            this.txtSMTPPassword.Name = "txtSMTPPassword";
            this.txtSMTPPassword.PasswordChar = '*';
            this.txtSMTPPassword.Size = new System.Drawing.Size(236, 20);
            this.txtSMTPPassword.TabIndex = 18;
            // 
            // chkSMTPRememberPassword
            // 
            this.chkSMTPRememberPassword.AutoSize = true;
            this.chkSMTPRememberPassword.Location = new System.Drawing.Point(12, 252);
            this.chkSMTPRememberPassword.Name = "chkSMTPRememberPassword";
            this.chkSMTPRememberPassword.Size = new System.Drawing.Size(250, 17);
            this.chkSMTPRememberPassword.TabIndex = 19;
            this.chkSMTPRememberPassword.Text = "Remember the password";
            this.chkSMTPRememberPassword.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(282, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(363, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // OptionsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 375);
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "BriefClips Options";
            ((System.ComponentModel.ISupportInitialize)(this.nudNumOfRecentClipbooks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJpegQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutgoingPort)).EndInit();
            this.tabBehavior.ResumeLayout(false);
            this.tabBehavior.PerformLayout();
            this.tabSave.ResumeLayout(false);
            this.tabSave.PerformLayout();
            this.tabVisual.ResumeLayout(false);
            this.tabVisual.PerformLayout();
            this.tabEmail.ResumeLayout(false);
            this.tabEmail.PerformLayout();
            this.tabOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Shows the current values of the given options.
        /// </summary>
        public OptionsDialog(AppOptions options)
        {
            InitializeComponent();
            opts = options;

            cboOnClipDelete.Items.AddRange(new object[] { "Leave the clip files", "Ask", "Delete the clip files" });
            cboWindowState.Items.AddRange(new object[] { "Normal", "Minimized", "Maximized" });
            clbImageFormats.Items.AddRange(Clip.picext);

            chkMonitorClipboard.Checked = opts.MonitorClipboard;
            chkCopySelectedClip.Checked = opts.CopySelectedClip;
            // The enum value is used directly as the list index, so this relies on the three items
            // added above being in DeleteBehavior's order; an index outside 0..2 throws.
            cboOnClipDelete.SelectedIndex = (int)opts.OnClipDelete;
            chkOpenAtStartup.Checked = opts.OpenAtStartup;
            chkMinOnXClick.Checked = opts.MinOnXClick;
            // NumericUpDown throws if the value is outside its range, here 0 to
            // MAXRECENTCLIPBOOKS.
            nudNumOfRecentClipbooks.Value = opts.NumOfRecentClipbooks;
            txtDefaultClipbookDir.Text = opts.DefaultClipbookDir;

            // Checks one item per format by index, so Clip.picext and ImageClipFileFormatSave must
            // each have at least NUMGRAPHICFORMATS entries.
            for (int i = 0; i < Clip.NUMGRAPHICFORMATS; i++)
                clbImageFormats.SetItemChecked(i, opts.ImageClipFileFormatSave[i]);
            // The control keeps its default range of 0 to 100, so a stored quality outside that
            // throws.
            nudJpegQuality.Value = opts.JpegQuality;
            chkJpegInterlaced.Checked = opts.JpegInterlaced;
            chkPngInterlaced.Checked = opts.PngInterlaced;

            chkTopMost.Checked = opts.TopMost;
            chkShowInTaskbar.Checked = opts.ShowInTaskbar;
            chkSysTrayIcon.Checked = opts.SysTrayIcon;
            chkBalloonOnNewClip.Checked = opts.BalloonOnNewClip;
            // Opacity is stored as a fraction and shown as a percentage: 0.85 becomes 85. The
            // minimum is 10, so a stored value below 0.1 throws.
            nudOpacity.Value = (decimal)Math.Round(opts.Opacity * 100);
            // The three items follow FormWindowState's order: Normal 0, Minimized 1, Maximized 2.
            cboWindowState.SelectedIndex = (int)opts.WindowState;
            // The sample label holds the chosen font and colour until OK.
            lblTextSample.Font = opts.TextFont;
            lblTextSample.ForeColor = opts.TextColor;
            // The colour dialog reads this array and may replace it, so it travels between
            // openings without touching the options.
            customColors = opts.CustomColors;

            // Only the first account is stored, so only that one is shown.
            EmailAcct acct = opts.EmailAccounts.First == null ? new EmailAcct() : opts.EmailAccounts.First.Value;
            txtAcctName.Text = acct.AcctName;
            txtYourName.Text = acct.YourName;
            txtEmailAddress.Text = acct.EmailAddress;
            txtOrganization.Text = acct.Organization;
            txtReplyEmail.Text = acct.ReplyEmail;
            txtOutgoingServer.Text = acct.OutgoingServer;
            // The port control accepts 1 to 65535, so an account port outside that throws here.
            nudOutgoingPort.Value = acct.OutgoingPort;
            chkSMTPReqAuth.Checked = acct.SMTPReqAuth;
            txtSMTPUserName.Text = acct.SMTPUserName;
            txtSMTPPassword.Text = acct.SMTPPassword;
            chkSMTPRememberPassword.Checked = acct.SMTPRememberPassword;
        }


        private void btnBrowseClipbookDir_Click(object sender, EventArgs e) {
            // The browser starts at whatever path is typed, and the text changes only when the
            // user confirms.
            dlgFolder.SelectedPath = txtDefaultClipbookDir.Text;
            if (dlgFolder.ShowDialog(this) == DialogResult.OK)
                txtDefaultClipbookDir.Text = dlgFolder.SelectedPath;
        }


        private void btnTextFont_Click(object sender, EventArgs e) {
            // The dialog opens on the pending font, and a confirmed choice goes only to the sample
            // label.
            dlgFont.Font = lblTextSample.Font;
            if (dlgFont.ShowDialog(this) == DialogResult.OK)
                lblTextSample.Font = dlgFont.Font;
        }


        /// <summary>
        /// The custom colours made in the dialog are kept in the options with the chosen colour.
        /// </summary>
        private void btnTextColor_Click(object sender, EventArgs e) {
            dlgColor.Color = lblTextSample.ForeColor;
            // On Cancel the earlier array is kept; on OK the dialog's array replaces it.
            dlgColor.CustomColors = customColors;
            if (dlgColor.ShowDialog(this) == DialogResult.OK) {
                lblTextSample.ForeColor = dlgColor.Color;
                customColors = dlgColor.CustomColors;
            }
        }


        /// <summary>
        /// An account is kept when any of its names, its address or its server is filled in; its
        /// addresses must then be valid. A refused value or folder keeps the dialog open and
        /// leaves the options as they were.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            // Organization and reply address are left out of this test. If only Organization is
            // filled in, there is no account and that text is dropped. Text made only of spaces
            // also counts as empty.
            bool hasAccount = (txtAcctName.Text + txtYourName.Text + txtEmailAddress.Text + txtOutgoingServer.Text).Trim() != "";
            // The main address must pass whenever there is an account. The reply address is
            // checked only when it is not exactly empty, so a reply of spaces is still validated.
            if (hasAccount && (!Email.validEmailAddresses(txtEmailAddress.Text) ||
                (txtReplyEmail.Text != "" && !Email.validEmailAddresses(txtReplyEmail.Text)))) {
                tabOptions.SelectedTab = tabEmail;
                MessageBox.Show(this, "Please enter a valid e-mail address.", "Invalid address", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Runs before any option is assigned, so a refusal leaves opts untouched. A null
            // result counts as failure, and the returned path, not the typed text, is what gets
            // stored.
            string clipbookDir = opts.createClipbooksDir(txtDefaultClipbookDir.Text);
            if (clipbookDir == null) {
                tabOptions.SelectedTab = tabBehavior;
                MessageBox.Show(this, "The folder " + txtDefaultClipbookDir.Text + " cannot be created.", "Invalid folder", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            opts.MonitorClipboard = chkMonitorClipboard.Checked;
            opts.CopySelectedClip = chkCopySelectedClip.Checked;
            // Converts the list index back to the enum, relying on the same item order as in the
            // constructor.
            opts.OnClipDelete = (DeleteBehavior)cboOnClipDelete.SelectedIndex;
            opts.OpenAtStartup = chkOpenAtStartup.Checked;
            opts.MinOnXClick = chkMinOnXClick.Checked;
            // The control's Maximum of MAXRECENTCLIPBOOKS bounds the value before the byte cast.
            opts.NumOfRecentClipbooks = (byte)nudNumOfRecentClipbooks.Value;
            opts.DefaultClipbookDir = clipbookDir;

            for (int i = 0; i < Clip.NUMGRAPHICFORMATS; i++)
                opts.ImageClipFileFormatSave[i] = clbImageFormats.GetItemChecked(i);
            opts.JpegQuality = (long)nudJpegQuality.Value;
            opts.JpegInterlaced = chkJpegInterlaced.Checked;
            opts.PngInterlaced = chkPngInterlaced.Checked;

            opts.TopMost = chkTopMost.Checked;
            opts.ShowInTaskbar = chkShowInTaskbar.Checked;
            opts.SysTrayIcon = chkSysTrayIcon.Checked;
            opts.BalloonOnNewClip = chkBalloonOnNewClip.Checked;
            // Converts the percentage back to a fraction: 85 becomes 0.85.
            opts.Opacity = (double)nudOpacity.Value / 100;
            opts.WindowState = (FormWindowState)cboWindowState.SelectedIndex;
            // The sample label holds the pending font and colour, so they are copied from it.
            opts.TextFont = lblTextSample.Font;
            opts.TextColor = lblTextSample.ForeColor;
            opts.CustomColors = customColors;

            // Takes the first account before the list is cleared, so its object is refilled rather
            // than replaced. A new account is made when the list is empty.
            EmailAcct acct = opts.EmailAccounts.First == null ? new EmailAcct() : opts.EmailAccounts.First.Value;
            // Any accounts beyond the first are dropped. With no account filled in, the list stays
            // empty.
            opts.EmailAccounts.Clear();
            if (hasAccount) {
                acct.AcctName = txtAcctName.Text;
                acct.YourName = txtYourName.Text;
                acct.EmailAddress = txtEmailAddress.Text;
                acct.Organization = txtOrganization.Text;
                acct.ReplyEmail = txtReplyEmail.Text;
                acct.OutgoingServer = txtOutgoingServer.Text;
                acct.OutgoingPort = (int)nudOutgoingPort.Value;
                acct.SMTPReqAuth = chkSMTPReqAuth.Checked;
                acct.SMTPUserName = txtSMTPUserName.Text;
                acct.SMTPPassword = txtSMTPPassword.Text;
                acct.SMTPRememberPassword = chkSMTPRememberPassword.Checked;
                opts.EmailAccounts.AddLast(acct);
            }
            // btnOK has no DialogResult of its own, so the dialog closes only here; the early
            // returns above leave it open.
            this.DialogResult = DialogResult.OK;
        }
    }
}
