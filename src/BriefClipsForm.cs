/*
 * Main window of a clipboard collector. It joins the Windows clipboard viewer chain, and each
 * clipboard change it accepts, along with dropped text and screenshots, becomes a clip in the
 * current Clipbook. That clipbook is mirrored in two places: a tree with one root node and one
 * child per clip, and a quick-select drop-down whose items are keyed by clip name. Selecting a
 * node fills the text, rich text, HTML and image viewers, and the primary format's viewer is the
 * one shown. The constructor only stores the start path; Shown runs initBriefClips, which must
 * create AppOpts and a clipbook before applyOptions joins the chain, because WndProc and the tree
 * handlers use both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
namespace BriefClips {
	public partial class BriefClipsForm : Form {
		/// <summary>
		/// Smallest gap, in the units Timestamp.TimeDiff returns, between the last accepted clip
		/// and a new clipboard notification. Closer notifications are forwarded but not captured.
		/// </summary>
		public const double MINCOPYINTERVAL = 150;

		/// <summary>
		/// Windows message ids for "clipboard contents changed" and "viewer chain changed"; WndProc
		/// handles both itself.
		/// </summary>
		const int WM_DRAWCLIPBOARD = 776;
		const int WM_CHANGECBCHAIN = 781;
		/// <summary>
		/// The open clipbook. It stays null only until initBriefClips opens one; SetWindowTitle,
		/// updateStatusStrip and the handlers assume it is set.
		/// </summary>
		private Clipbook _clipbook;
		/// <summary>
		/// Handle of the window after this one in the clipboard viewer chain, as returned by
		/// SetClipboardViewer. Both chain messages are forwarded to it.
		/// </summary>
		private int _ClipboardViewerNext;
		public AppOptions AppOpts;
		/// <summary>
		/// True while this window is in the viewer chain; WatchClipboard compares against it so it
		/// never joins or leaves twice.
		/// </summary>
		public bool isClipboardMonitored;
		/// <summary>
		/// True only while another window is active (set by Deactivate, cleared by Activated), so
		/// copies made inside BriefClips are not captured. Drag-drop and screenshots clear it for a
		/// while.
		/// </summary>
		private bool _boolGetNewClips;
		/// <summary>
		/// One-shot switch: addNodeToTree clears it before selecting a new node so that selection
		/// does not write the clip back to the clipboard, and AfterSelect sets it again.
		/// </summary>
		private bool _CopyClipToClipboard;
		public TreeNode SelectedNode;
		public ClipInfo SelectedClipInfo;
		/// <summary>
		/// Time of the last accepted clip. It starts at today's midnight, so the first notification
		/// always passes the interval check.
		/// </summary>
		public DateTime lastCopyTimestamp;
		internal License license;
		/// <summary>
		/// Start path handed to the constructor and opened from Shown. It may be null or name a
		/// missing file.
		/// </summary>
		private string ClipbookFile;
		/// <summary>
		/// Full-screen capture, held only between GrabFullScreen and the crop in TakeScreenshot,
		/// then disposed and nulled.
		/// </summary>
		private Bitmap bmpFullScreen;
		/// <summary>
		/// Format last chosen with a view button; updateStatusStripClipSize uses it to find that
		/// format's size.
		/// </summary>
		private string SelectedFormat;
		/// <summary>
		/// Set by Exit and Alt+F4 so FormClosing lets the window really close instead of minimising
		/// it under MinOnXClick.
		/// </summary>
		private bool boolForceClose;

		/// <summary>
		/// Adds the window to the clipboard viewer chain and returns the previous first viewer,
		/// which becomes our next. Handles pass as 32-bit ints to match these declarations.
		/// </summary>
		[DllImport("User32.dll")]
		static extern int SetClipboardViewer(int windowHandle);
		[DllImport("User32.dll")]
		private static extern IntPtr SendMessage(int hWnd, int Msg, IntPtr wParam, IntPtr lParam);
		[DllImport("User32.dll")]
		static extern bool ChangeClipboardChain(int hWndRemove,int hWndNext);

		/// <summary>
		/// Only stores the path. All other set-up waits for Shown, when the window handle exists
		/// for SetClipboardViewer.
		/// </summary>
		public BriefClipsForm(string clipBookFile) {
			InitializeComponent();
			ClipbookFile = clipBookFile;
		}

		/// <summary>
		/// Creates the license, the options and a clipbook, in that order, and only then applies
		/// options. The order matters because joining the chain lets WM_DRAWCLIPBOARD reach
		/// WndProc, which reads AppOpts and _clipbook.
		/// </summary>
		private void initBriefClips(string clipBookFile) {
			AppSecurity.checkLicense();
			license = new License(AppSecurity.getRK(), AppSecurity.getFUT());
			lastCopyTimestamp = DateTime.Today;
			AppOpts = new AppOptions();
			isClipboardMonitored = false;
			ddbClips.DropDown.AutoSize = true;
			// On the first call _clipbook is still null, so closeClipbook returns at once and
			// nothing is prompted.
			openClipbookFromFile(clipBookFile);
			// A start file that does not exist leaves no clipbook, so an empty one is started.
			if (_clipbook == null) { openClipbookFromFile(null); }
			// Runs after a clipbook exists, since WatchClipboard may start capture and
			// ManageRecentClipbooks rebuilds the menu.
			applyOptions();
			treClips.Focus();
		}
		/// <summary>
		/// Empties the same Clipbook object in place rather than replacing it. The tree shrinks to
		/// its root and the Clip menu is hidden. openClipbookFromFile calls this first and then
		/// swaps in a new object.
		/// </summary>
		private void closeClipbook() {
			if (_clipbook == null) { return; }
			SaveClipbookPrompt();
			_clipbook.Clear();
			buildTreeFromClipbook(_clipbook);
			mniClip.Visible = false;
			updateStatusStrip();
			SetWindowTitle(null);
		}
		/// <summary>
		/// Asks only when the clipbook has unsaved changes. Yes goes through the normal save, which
		/// may open Save As; cancelling that dialog leaves the changes unsaved while the caller
		/// goes on. No and Yes both return without stopping the caller.
		/// </summary>
		private void SaveClipbookPrompt() {
			if (_clipbook.isChanged()) {
				DialogResult saveAnswer = MessageBox.Show(this, "Would you like to save \"" + _clipbook.getLabel() + "\"?", "Save Clipbook?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (saveAnswer == DialogResult.Yes) { mniClipbookSave_Click(null, null); }
			}
		}

		/// <summary>
		/// Pushes every option into the window: chain membership, on-top state, tray icon, taskbar,
		/// text viewer font and colour, and opacity. Called at start-up, after the Options dialog
		/// and after each toolbar toggle.
		/// </summary>
		private void applyOptions() {	//If the monitor clipboard option is set turn monitoring on
		  WatchClipboard(AppOpts.MonitorClipboard);
		  btnMonitorClipboard.Checked = AppOpts.MonitorClipboard;
			TopMost = AppOpts.TopMost;
			btnTopMost.Checked = AppOpts.TopMost;
			// Without the tray option the icon is removed, and SysTrayNewClipNotification does
			// nothing.
			if (AppOpts.SysTrayIcon) {
				notifyIcon.Icon = Properties.Resources.BriefClipsLogo32x32;
			} else {
				notifyIcon.Icon = null;
			}
			ShowInTaskbar = AppOpts.ShowInTaskbar;
			txtClip.Font = AppOpts.TextFont;
			txtClip.ForeColor = AppOpts.TextColor;
			Opacity = AppOpts.Opacity;
			txtClip.Font = AppOpts.TextFont;
			txtClip.ForeColor = AppOpts.TextColor;
			// Passing null rebuilds the recent-clipbook menu without adding an entry.
			ManageRecentClipbooks(null);
		}

		/// <summary>
		/// Does nothing when the requested state matches isClipboardMonitored, so callers can pass
		/// the option value freely. Leaving hands Windows our handle and our saved next handle so
		/// the chain can be relinked around us.
		/// </summary>
		private void WatchClipboard(bool watch) {
			//Make sure we are not already watching the clipboard
			if (watch != isClipboardMonitored) {
				//if we are watching the clipboard lets stop
				if (watch == false) {
					ChangeClipboardChain(Handle.ToInt32(), _ClipboardViewerNext);
				} else if (watch == true) {
					_ClipboardViewerNext = SetClipboardViewer(Handle.ToInt32());
				}
				isClipboardMonitored = watch;
			}
		}


		/// <summary>
		/// This method is called when the clipboard contents change, and is monitored
		/// </summary>
		protected override void WndProc(ref Message msg) {
			// The two chain messages are handled here and never reach base.WndProc. Every other
			// message goes to the base unchanged.
			switch (msg.Msg) {
				case WM_DRAWCLIPBOARD:
					//Skip double messages that arrive too quickly, in case the other program has not released the clipboard yet
					if ((AppOpts.MonitorClipboard == true) && (_boolGetNewClips == true)) {
						// Capture needs the monitor option, an inactive window and an elapsed
						// interval. With a last clip at time t and a notification whose TimeDiff
						// is 100, which is not above 150, the copy is skipped.
						DateTime now = DateTime.Now;
						double diff = Timestamp.TimeDiff(lastCopyTimestamp,now);
						// Short-circuit order keeps getNewClip from running inside the interval.
						// The timestamp moves only when a clip was really added, so a rejected
						// copy does not restart the interval.
						if ((diff > MINCOPYINTERVAL) && (getNewClip() == true)) {
							this.lastCopyTimestamp = now;
						}
					}
					//Pass the message to the next control.
					SendMessage(_ClipboardViewerNext, msg.Msg, msg.WParam, msg.LParam);
					break;
				// When our own next viewer leaves, we adopt its successor and do not forward. Any
				// other removal is passed down the chain for the window that links to it.
				case WM_CHANGECBCHAIN:
					//When a clipboard viewer is removed, Windows sends the
					//WM_CHANGECBCHAIN message to the first viewer in the chain.
					//The wParam parameter identifies the window being removed.
					if (msg.WParam == (IntPtr)_ClipboardViewerNext) {
						//If the next window is closing, repair the chain.
						//lParam is the next viewer's handle.
						_ClipboardViewerNext = (int)msg.LParam;
					} else {
						// Otherwise, pass the message to the next viewer.
						SendMessage(_ClipboardViewerNext, msg.Msg, msg.WParam, msg.LParam);
					}
					break;
				default:
					//If it's any other message don't mess with it no matter how pro we think we are.
					base.WndProc(ref msg);
					break;
			}
		}

		/// <summary>
		/// Asks the clipbook for a clip with no data argument; DragDrop relies on this path after
		/// putting the dropped data on the clipboard. A null result changes nothing in the window
		/// and returns false, so WndProc keeps its old timestamp. On success the label that
		/// addNodeToTree settles on is written back to the clipbook.
		/// </summary>
		private bool getNewClip() {
			ClipInfo newClipInfo = _clipbook.addClip();
			if (newClipInfo != null) {
				string newLabel = addNodeToTree(newClipInfo);
				_clipbook.setClipLabel(newClipInfo.Name, newLabel);
				updateStatusStrip();
				SysTrayNewClipNotification(newClipInfo.Formats[0]);
				SetWindowTitle(_clipbook.getClipbookInfo().PathFileNameExt);
				return true;
			}
			return false;
		}

		//This method takes the Clip's primary format and displays it in the systemtray with a balloon
		private void SysTrayNewClipNotification(string format) {
			if (AppOpts.SysTrayIcon) {
				string baloonTitle = "New Clip";
				string baloonMsg = "";
				if (format == DataFormats.UnicodeText) {
					notifyIcon.Icon = BriefClips.Properties.Resources.icoTextClip;
					baloonMsg = "Unicode text";
				} else if (format == DataFormats.Rtf) {
					notifyIcon.Icon = Properties.Resources.icoRichTextClip;
					baloonMsg = "Rich text";
				} else if (format == DataFormats.Html) {
					notifyIcon.Icon = Properties.Resources.icoHtmlClip;
					baloonMsg = "Html";
				} else if (format == DataFormats.Bitmap) {
					notifyIcon.Icon = Properties.Resources.icoImageClip;
					baloonMsg = "Image";
				}
				if (AppOpts.BalloonOnNewClip) {
					notifyIcon.ShowBalloonTip(1, baloonTitle, baloonMsg + " clip added", ToolTipIcon.Info);
				}
				timerSysTray.Start();
			}
		}

		private void timerSysTray_Tick(object sender, EventArgs e) {
			// Stopping on the first tick makes the timer one-shot; each new clip starts it again.
			timerSysTray.Stop();
			notifyIcon.Icon = Properties.Resources.BriefClipsLogo32x32;
		}

		//Takes clipinfo and adds it to the tree.
		private string addNodeToTree(ClipInfo clipInfo) {
			string clipLabel = "";
			int nodeImageIndex = 0;
			int nodeSelectedImageIndex = 0;
			if (clipInfo.Label == "") {
				clipLabel = clipInfo.Formats[0] + " Clip";
				clipInfo.Label = clipLabel;
			} else {
				clipLabel = clipInfo.Label;
			}
			nodeImageIndex = nodeSelectedImageIndex = GetNodeImageIndex(clipInfo.Formats[0]);
			TreeNode newNode = new TreeNode(clipLabel, nodeImageIndex, nodeSelectedImageIndex); //New TreeNode's Text is ClipLabel
			newNode.Name = clipInfo.Name;
			treClips.Nodes[0].Nodes.Add(newNode);
			// Cleared just before the selection below, which raises AfterSelect. This keeps a clip
			// that was just captured from being copied back to the clipboard.
			_CopyClipToClipboard = false;
			treClips.SelectedNode = treClips.Nodes[0].Nodes[treClips.Nodes[0].Nodes.Count - 1];
			addClipToQuickSelect(clipInfo);
			return newNode.Text;
		}

		/// <summary>
		/// Indices match the node ImageList order: 0 clipbook, 1 text, 2 rich text, 3 HTML, 4
		/// image. An unknown format gets the clipbook icon.
		/// </summary>
		private int GetNodeImageIndex(string format) {
			if (format == DataFormats.UnicodeText) {
				return 1;
			}
			if (format == DataFormats.Rtf) {
				return 2;
			}
			if (format == DataFormats.Html) {
				return 3;
			}
			if (format == DataFormats.Bitmap) {
				return 4;
			}
			return 0;
		}

		private void addClipToQuickSelect(ClipInfo ci) {
			// The item's Name is the clip name, so RemoveByKey in deleteTreeNode and Find in
			// AfterLabelEdit reach it.
			ToolStripMenuItem tsi = new ToolStripMenuItem(ci.Label, null, null, ci.Name);
			ddbClips.DropDown.Items.Add(tsi);
			if (ddbClips.DropDown.Items.Count == 1) {
				ToolStripItem tsiDummy = ddbClips.DropDown.Items.Add("Dummy");
				ddbClips.DropDown.Items.Remove(tsiDummy);
			}
		}

		//Displays a SaveAsDialog and returns the selected filename.
		private string getSaveAsFileName(string filter) {
			SaveFileDialog sfd = new SaveFileDialog();
			DialogResult dr;
			sfd.InitialDirectory = this.AppOpts.LastDir;
			sfd.Filter = filter;
			sfd.ValidateNames = true;
			dr = sfd.ShowDialog();
			if (dr != DialogResult.OK) { return ""; }
			AppOpts.LastDir = Path.GetDirectoryName(sfd.FileName) + Path.DirectorySeparatorChar;
			return sfd.FileName;
		}
		/// <summary>
		/// Rebuilds both the tree and the quick-select list from scratch, with clips in the
		/// clipbook's order under a root keyed by the clipbook name. A clipbook without a label
		/// gets "New Clipbook" as both its node text and its label.
		/// </summary>
		private void buildTreeFromClipbook(Clipbook cb) {
			//buildTreeFromClipbook: takes a Clipbook and builds the display tree from it.
			treClips.Nodes.Clear();
			ddbClips.DropDown.Items.Clear();
			ClipInfo[] clips = cb.getClipsInfo();
			if (string.IsNullOrEmpty(_clipbook.getLabel())) {
				treClips.Nodes.Add(_clipbook.getName(), "New Clipbook");
				_clipbook.setLabel("New Clipbook", false);
			} else {
				treClips.Nodes.Add(_clipbook.getName(), _clipbook.getLabel());
			}
			treClips.Nodes[0].Expand();
			for (int i = 0; i < clips.Length; i++) {
				int nodeImageIndex = GetNodeImageIndex(clips[i].Formats[0]);
				treClips.Nodes[0].Nodes.Add(clips[i].Name, clips[i].Label, nodeImageIndex, nodeImageIndex);
				addClipToQuickSelect(clips[i]);
			}
			// Selecting the last clip, or the root of an empty clipbook, raises AfterSelect, which
			// fills the viewers and the status strip.
			if (clips.Length > 0) {
				treClips.SelectedNode = treClips.Nodes[0].Nodes[treClips.Nodes[0].Nodes.Count - 1];
			} else {
				treClips.SelectedNode = treClips.Nodes[0];
			}
		}
		/// <summary>
		/// For the root, SelectedClipInfo is null and the clip fields are blanked. The count reads,
		/// for example, "1 clip", "3 clips" or "Empty"; N0 adds group separators such as 1,234.
		/// </summary>
		private void updateStatusStrip() {
			stlCurClipbook.Text = treClips.Nodes[0].Text;
			if ((treClips.SelectedNode != null) && (SelectedClipInfo != null)) {
				stlCurClip.Text = treClips.SelectedNode.Text;
				stlClipDataType.Text = SelectedClipInfo.Formats[0];
				updateStatusStripClipSize(null);
			} else {
				stlCurClip.Text = "";
				stlClipDataType.Text = "";
				stlSize.Text = "";
			}
			int cnt = _clipbook.Count();
			if (cnt > 0) {
				stlClipCount.Text = cnt.ToString("N0") + " clip" + (cnt > 1 ? "s" : "");
			} else if (cnt == 0) {
				stlClipCount.Text = "Empty";
			}
		}
		/// <summary>
		/// Sizes runs parallel to Formats. An empty argument means the primary format at index 0.
		/// Otherwise the stored SelectedFormat is looked up: with Formats {Html, UnicodeText},
		/// choosing Text gives i = 1 and the character count in Sizes[1].
		/// </summary>
		private void updateStatusStripClipSize(string format) {
			int i = 0;
			if (string.IsNullOrEmpty(format)) {
				format = SelectedClipInfo.Formats[0];
			} else {
				format = SelectedFormat;
				for (i = 0; i < SelectedClipInfo.Formats.Length; i++) {
					if (SelectedClipInfo.Formats[i] == format) { break; }
				}
			}
			if (format == DataFormats.Bitmap) {
				// Bitmap size is shown as width x height.
				stlSize.Text = SelectedClipInfo.Sizes[i].bmpDimentions.Width + @"x" + SelectedClipInfo.Sizes[i].bmpDimentions.Height + @" pixels.";
			} else if (format == DataFormats.Html) {
				// For example, 2560 bytes shows as "2.5 KB (2,560 bytes)".
				stlSize.Text = (SelectedClipInfo.Sizes[i].dataSize / 1024.0).ToString("F1") + @" KB (" + SelectedClipInfo.Sizes[i].dataSize.ToString("N0") + @" bytes)";
			} else if (format == DataFormats.Rtf) {
				stlSize.Text = (SelectedClipInfo.Sizes[i].dataSize / 1024.0).ToString("F1") + @" KB (" + SelectedClipInfo.Sizes[i].dataSize.ToString("N0") + @" bytes)";
			} else if (format == DataFormats.UnicodeText) {
				// The plural applies to every count but one: "1 character", "0 characters".
				stlSize.Text = SelectedClipInfo.Sizes[i].chars.ToString("N0") + @" character" + (SelectedClipInfo.Sizes[i].chars != 1 ? "s" : "");
			}
		}
		/// <summary>
		/// The root has no parent and is never deleted. The clip leaves the clipbook, then the
		/// tree, then the quick-select list, and in every case it is keyed by its name.
		/// </summary>
		private void deleteTreeNode() {
			//DeleteTreeNode: Make selected node's parent the
			// SelectedNode and delete the selected node
			// from the tree.
			string name = treClips.SelectedNode.Name;
			if ((name != null) && (treClips.SelectedNode.Parent != null)) {
				_clipbook.removeClip(name, AppOpts);
				TreeNode newSelNode = null;
				// The next selection is the previous sibling. The first clip hands over to the
				// next one, and the only clip hands over to the root.
				if (treClips.SelectedNode != treClips.Nodes[0].FirstNode) {
					newSelNode = treClips.SelectedNode.PrevNode;
				} else if (treClips.SelectedNode == treClips.Nodes[0].FirstNode) {
					if (treClips.Nodes[0].Nodes.Count > 1) {
						newSelNode = treClips.SelectedNode.NextNode;
					} else {
						newSelNode = treClips.Nodes[0];
					}
				}
				treClips.SelectedNode.Remove();
				// Assigning the selection raises AfterSelect for the new node before the status
				// strip and title are refreshed.
				treClips.SelectedNode = newSelNode;
				ddbClips.DropDown.Items.RemoveByKey(name);
				updateStatusStrip();
				SetWindowTitle(_clipbook.getClipbookInfo().PathFileNameExt);
			}
			// With no clip left selected, all four viewers are emptied and hidden so the removed
			// clip's content is no longer shown.
			if ((treClips.SelectedNode == null) || (treClips.SelectedNode.Parent == null)) {
			  txtClip.Text = "";
			  rtbClip.Text = "";
			  rtbClip.Rtf = "";
			  pbxClip.Image = null;
			  webClip.DocumentText = "";
			  txtClip.Visible = false;
			  rtbClip.Visible = false;
			  pbxClip.Visible = false;
				webClip.Visible = false;
			}
		}
		/// <summary>
		/// Every viewer and format button starts hidden, disabled and unchecked. For a clip, each
		/// format it has enables its button and menu item and loads its viewer, but only the format
		/// at index 0 is shown and checked. Formats is read up to Clip.NUMSUPPORTEDFORMATS, and
		/// entries that match no known format are skipped.
		/// </summary>
		private void treClips_AfterSelect(object sender, TreeViewEventArgs e) {
			SelectedNode = e.Node;
			SelectedClipInfo = _clipbook.getClipInfo(SelectedNode.Name);
			webClip.Visible = false;
			txtClip.Visible = false;
			rtbClip.Visible = false;
			pbxClip.Visible = false;
			btnUnicodeText.Enabled = false;
			btnUnicodeText.Checked = false;
			btnRtf.Enabled = false;
			btnRtf.Checked = false;
			btnHtml.Enabled = false;
			btnHtml.Checked = false;
			btnBmp.Enabled = false;
			btnBmp.Checked = false;
			mniClipText.Enabled = false;
			mniClipText.Checked = false;
			mniClipRichText.Enabled = false;
			mniClipRichText.Checked = false;
			mniClipHtml.Enabled = false;
			mniClipHtml.Checked = false;
			mniClipImage.Enabled = false;
			mniClipImage.Checked = false;

			if (SelectedNode.Parent != null) {
				mniClip.Visible = true;
				ClipInfo clp = _clipbook.getClipInfo(SelectedNode.Name);
				for (int i = 0; i < Clip.NUMSUPPORTEDFORMATS; i++) {
					if (clp.Formats[i] == DataFormats.Html) {
						string html = (string)_clipbook.getClipData(SelectedNode.Name, DataFormats.Html);
						// Encoding to UTF-8 and back returns the same text, except that unpaired
						// surrogates become replacement characters.
						webClip.DocumentText = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(html));
						btnHtml.Enabled = true;
						mniClipHtml.Enabled = true;
						if (i == 0) {
							webClip.Visible = true;
							btnHtml.Checked = true;
							mniClipHtml.Checked = true;
						}
					}
					if (clp.Formats[i] == DataFormats.Rtf) {
						rtbClip.Rtf = (string)_clipbook.getClipData(SelectedNode.Name, DataFormats.Rtf);
						btnRtf.Enabled = true;
						mniClipRichText.Enabled = true;
						if (i == 0) {
							rtbClip.Visible = true;
							btnRtf.Checked = true;
							mniClipRichText.Checked = true;
						}
					}
					if (clp.Formats[i] == DataFormats.UnicodeText) {
						txtClip.Text = (string)_clipbook.getClipData(SelectedNode.Name, DataFormats.UnicodeText);
						btnUnicodeText.Enabled = true;
						mniClipText.Enabled = true;
						if (i == 0) {
							txtClip.Visible = true;
							btnUnicodeText.Checked = true;
							mniClipText.Checked = true;
						}
					}
					if (clp.Formats[i] == DataFormats.Bitmap) {
						pbxClip.Image = (Bitmap)_clipbook.getClipData(SelectedNode.Name, DataFormats.Bitmap);
						btnBmp.Enabled = true;
						mniClipImage.Enabled = true;
						if (i == 0) {
							pbxClip.Visible = true;
							btnBmp.Checked = true;
							mniClipImage.Checked = true;
						}
					}
				}//for
				//if Copy Selected Option is on, copy the clip to the clipboaed
				if ((AppOpts.CopySelectedClip) && (_CopyClipToClipboard)) {
					CopyClipToClipboard();
				}
				_CopyClipToClipboard = true;
			} else {
				txtClip.Text = "";
				rtbClip.Rtf = "";
				pbxClip.Image = null;
				webClip.DocumentText = "";
				mniClip.Visible = false;
			}
			updateStatusStrip();
		}//SelectTreeNode

		/// <summary>
		/// Leaves the viewer chain while writing, so our own clipboard write does not come back as
		/// WM_DRAWCLIPBOARD and become a duplicate clip. It rejoins only if monitoring is switched
		/// on.
		/// </summary>
		private void CopyClipToClipboard() {
			WatchClipboard(false);
			_clipbook.copyClipToClipboard(SelectedNode.Name);
			WatchClipboard(AppOpts.MonitorClipboard);
		}

		private void treClips_KeyDown(object sender, KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Delete:
					deleteTreeNode();
					break;
				case Keys.F2:
					// F2 starts a rename, which ends in treClips_AfterLabelEdit.
					treClips.SelectedNode.BeginEdit();
					break;
				case Keys.Back:
					// The root is the only top-level node, so it has no previous sibling, and
					// Backspace in practice moves from a clip up to the root.
					if (treClips.Nodes[0].PrevNode != null) {
						treClips.SelectedNode = treClips.Nodes[0].PrevNode;
					} else if (treClips.SelectedNode.Parent != null) {
						treClips.SelectedNode = treClips.SelectedNode.Parent;
					}
					break;
			}
		}

		private void treClips_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
			// A null label means the edit ended without a new text, and an empty one is refused;
			// both keep the old name.
			if ((e.Label == null) || (e.Label.Length == 0)) {
				e.CancelEdit = true;
				return;
			} else {
				// The node text is set by hand because the tree applies the new label only after
				// this event, and updateStatusStrip below reads the node text.
				SelectedNode.Text = e.Label;
				if (e.Node.Parent == null) {
					// Renaming the root renames the clipbook. Renaming a clip updates the
					// clipbook, the cached ClipInfo and the quick-select item found by clip name.
					_clipbook.setLabel(e.Label, true);
					SetWindowTitle(_clipbook.getClipbookInfo().PathFileNameExt);
				} else {
					_clipbook.setClipLabel(e.Node.Name, e.Label);
					SelectedClipInfo.Label = e.Label;
					ToolStripItem[] tsi = ddbClips.DropDown.Items.Find(e.Node.Name, true);
					if (tsi != null) { tsi[0].Text = e.Label;}
				}
				updateStatusStrip();
				SetWindowTitle(_clipbook.getClipbookInfo().PathFileNameExt);
			}
		}
		private void mniClipDelete_Click(object sender, EventArgs e) {
			deleteTreeNode();
		}
		private void mniClipbookSave_Click(object sender, EventArgs e) {
			SaveClipbook();
		}

		/// <summary>
		/// A clipbook that was never saved has an empty path and goes to Save As. Otherwise it is
		/// written in place, moved to the top of the recent list, and the title is refreshed.
		/// </summary>
		private void SaveClipbook() {
			ClipbookInfo cbInfo = _clipbook.getClipbookInfo();
			if (cbInfo.PathFileNameExt == "") {
				ClipbookSaveAs();
				return;
			}
			_clipbook.saveClipbook(cbInfo.PathFileNameExt, AppOpts);
			ManageRecentClipbooks(_clipbook.getClipbookInfo().PathFileNameExt);
			SetWindowTitle(_clipbook.getClipbookInfo().PathFileNameExt);
		}
		private void mniClipbookSaveas_Click(object sender, EventArgs e) {
			ClipbookSaveAs();
		}
		private void ClipbookSaveAs() {
			string fileName = getSaveAsFileName(Properties.Resources.ExtensionFilterClipbookFile);
			if (fileName == "") { return; } //User Cancelled the save dialog
			if (File.Exists(fileName)) {
				// When an existing file is overwritten, a folder beside it named after the file
				// without its extension is removed first (C:\x\work.cbk gives C:\x\work\). Any
				// failure, such as the folder not existing, is ignored.
				string tempDir = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + Path.DirectorySeparatorChar;
				try {
					Directory.Delete(tempDir, true);
				} catch (Exception) {
				}
			}
			_clipbook.saveClipbook(fileName, AppOpts);
			ManageRecentClipbooks(_clipbook.getClipbookInfo().PathFileNameExt);
			SetWindowTitle(_clipbook.getClipbookInfo().PathFileNameExt);
		}
		/// <summary>
		/// Once a file is chosen, the clipbook is marked unchanged so closeClipbook does not ask a
		/// second time. Cancelling the dialog keeps the current clipbook open, changes and all.
		/// </summary>
		private void mniClipbookOpen_Click(object sender, EventArgs e) {
			SaveClipbookPrompt();
			OpenFileDialog dlgOpenClipbook = new OpenFileDialog();
			DialogResult dr;
			dlgOpenClipbook.InitialDirectory = this.AppOpts.LastDir;
			// Only .cbk files are offered, and only one can be chosen.
			dlgOpenClipbook.Filter = "Clipbook files (*.cbk)|*.cbk";
			dlgOpenClipbook.Multiselect = false;
			dr = dlgOpenClipbook.ShowDialog();
			if (dr != DialogResult.OK) { return; }
			_clipbook.setChanged(false);
			openClipbookFromFile(dlgOpenClipbook.FileName);
		}

		/// <summary>
		/// Drops entries whose files no longer exist, then moves the given file to the front.
		/// Remove then AddFirst keeps each path listed once. For example, [a, b, c] with b opened
		/// becomes [b, a, c], and a limit of 2 cuts it to [b, a]. The menu is rebuilt with item
		/// names equal to the paths, and the list is written back.
		/// </summary>
		private void ManageRecentClipbooks(string CBFileName) {
			CleanRecentList();
			if (!string.IsNullOrEmpty(CBFileName)) {
				AppOpts.RecentClipbooks.Remove(CBFileName);
				AppOpts.RecentClipbooks.AddFirst(CBFileName);
			}
			while (AppOpts.RecentClipbooks.Count > AppOpts.NumOfRecentClipbooks) { AppOpts.RecentClipbooks.RemoveLast(); }
			mniClipbookRecentClipbooks.DropDownItems.Clear();

			ToolStripMenuItem[] tsmi = new ToolStripMenuItem[AppOpts.RecentClipbooks.Count];
			LinkedList<string>.Enumerator rcEnum = AppOpts.RecentClipbooks.GetEnumerator();
			int i = 0;
			while (rcEnum.MoveNext() == true) {
				tsmi[i] = new ToolStripMenuItem(rcEnum.Current, null, mniClipbookRecentClipbooks_Click, rcEnum.Current);

				mniClipbookRecentClipbooks.DropDownItems.Add(tsmi[i]);
				i++;
			}
			AppOpts.WriteRecentClipbooks();
		}

		/// <summary>
		/// Missing paths are collected first and removed afterwards, because a LinkedList cannot
		/// change while its enumerator runs. Removal stops at the first empty slot of the
		/// MAXRECENTCLIPBOOKS-sized array.
		/// </summary>
		private void CleanRecentList() {
			LinkedList<string>.Enumerator rcEnum = AppOpts.RecentClipbooks.GetEnumerator();
			string[] delnames = new string[AppOptions.MAXRECENTCLIPBOOKS];
			int counter = 0;
			while (rcEnum.MoveNext() == true) {
				if (!File.Exists(rcEnum.Current)) { delnames[counter] = rcEnum.Current; counter++; }
			}
			counter = 0;
			while (counter < delnames.Length && delnames[counter] != null) { AppOpts.RecentClipbooks.Remove(delnames[counter]); counter++; }
		}

		private void mniClipbookRecentClipbooks_Click(object sender, EventArgs e) {
			ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
			// The item's Name holds the full path, as set in ManageRecentClipbooks.
			openClipbookFromFile(tsmi.Name);
		}
		/// <summary>
		/// A null or empty name starts a new empty clipbook. A name that does not exist shows an
		/// error and leaves the current clipbook untouched, before any save prompt. Otherwise the
		/// old clipbook is closed, with a prompt, and the file is loaded, added to the recent list
		/// and its folder remembered.
		/// </summary>
		private void openClipbookFromFile(string fileName) {
			if ((string.IsNullOrEmpty(fileName) == false) && (File.Exists(fileName) == false)) {
				MessageBox.Show(fileName + " cannot be opened, it does not exist.", "Error opening file", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			closeClipbook();
			if (string.IsNullOrEmpty(fileName)) {
				_clipbook = new Clipbook();
			} else {
				_clipbook = new Clipbook(fileName);
				AppOpts.LastDir = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar;
			}
			buildTreeFromClipbook(_clipbook);
			ManageRecentClipbooks(fileName);
			SetWindowTitle(fileName);
		}

		/// <summary>
		/// For example "C:\x\work.cbk" with changes gives "work.cbk* - BriteFen BriefClips". No file
		/// and no changes gives "BriteFen BriefClips".
		/// </summary>
		private void SetWindowTitle(string fileName) {
			// Reads _clipbook, so it must be called only once a clipbook exists.
			string cs = _clipbook.isChanged() ? "*" : "";
			this.Text = (string.IsNullOrEmpty(fileName) ? string.IsNullOrEmpty(cs) ? "" : cs + " - " : Path.GetFileName(fileName) + cs + " - ") + "BriteFen BriefClips";
		}
		private void mniClipbookExitBriefClips_Click(object sender, EventArgs e) {
			// Forcing skips the MinOnXClick minimise in FormClosing.
			boolForceClose = true; Close();
		}
		private void mniClipSendasemail_Click(object sender, EventArgs e) {
			SendClipAsEmail();
		}

		/// <summary>
		/// Uses the last configured email account and shows a message when there is none. The body
		/// is built from the viewers that AfterSelect filled for the selected clip, so it reflects
		/// the current selection. The subject is "name, label".
		/// </summary>
		private void SendClipAsEmail() {
			if (AppOpts.EmailAccounts.Last == null) {
				MessageBox.Show("Please set up the Email information under Tools->Options!", "Email cannot be sent", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			SendEmailDialog sendEmailDialog = new SendEmailDialog();
			sendEmailDialog.TopMost = this.TopMost;
			sendEmailDialog.Location = this.sctMain.PointToScreen(new Point(sctMain.Location.X + sctMain.Panel1.Width + sctMain.SplitterWidth, sctMain.Location.Y - SystemInformation.CaptionHeight));
			sendEmailDialog.StartPosition = FormStartPosition.Manual;
			// A password box appears only when the server needs authentication and no password is
			// stored. A typed password lasts for this send only, unless the account remembers it.
			if ((AppOpts.EmailAccounts.Last.Value.SMTPReqAuth) && string.IsNullOrEmpty(AppOpts.EmailAccounts.Last.Value.SMTPPassword)) {
				sendEmailDialog.lblPWD.Visible = true;
				sendEmailDialog.txtPWD.Visible = true;
			}
			if (sendEmailDialog.ShowDialog() != DialogResult.OK) { return; }
			if ((AppOpts.EmailAccounts.Last.Value.SMTPReqAuth) && !AppOpts.EmailAccounts.Last.Value.SMTPRememberPassword) {
				AppOpts.EmailAccounts.Last.Value.SMTPPassword = sendEmailDialog.txtPWD.Text;
			}
			Email email = new Email(AppOpts.EmailAccounts.Last.Value);
			email.TO = sendEmailDialog.txtTo.Text;
			email.subject = SelectedNode.Name + ", " + SelectedNode.Text;
			StringBuilder sbEmailNote = new StringBuilder(sendEmailDialog.txtNote.Text);
			string tmpFilename = "";
			ClipInfo clp = _clipbook.getClipInfo(SelectedNode.Name);
			if (clp.Formats[0] == DataFormats.Html) {
				sbEmailNote.AppendFormat("{0}{1}", "<br />---------<br />", webClip.DocumentText);
				email.ContentType = EmailBodyContentType.HTML;
			} else if (clp.Formats[0] == DataFormats.Rtf) {
				sbEmailNote.AppendFormat("{0}{1}{2}{3}{4}{5}", "<br />---------<br />"
				  , "<p style=\"color:rgb(52,52,255);font-size:12pt;\">The contents of the Clip \""
				  , SelectedNode.Text
				  , "\" are in the attached file "
				  , SelectedNode.Name
				  , ".rtf.</p>");
				email.ContentType = EmailBodyContentType.Rtf;
				// Rich text and images travel as temp files named after the clip (name.rtf or
				// name.jpg) and are deleted after sending, with any failure ignored. Text and HTML
				// are appended to the body instead.
				tmpFilename = Path.GetTempPath() + SelectedNode.Name + ".rtf";
				FileStream fileStream = new FileStream(tmpFilename, FileMode.Create, FileAccess.Write);
				rtbClip.SaveFile(fileStream, RichTextBoxStreamType.RichText);
				fileStream.Close();
				fileStream.Dispose();
				email.AttachedFiles.AddLast(tmpFilename);
			} else if (clp.Formats[0] == DataFormats.UnicodeText) {
				sbEmailNote.AppendFormat("{0}{1}", "\n---------\n", txtClip.Text);
				email.ContentType = EmailBodyContentType.PlainText;
			} else if (clp.Formats[0] == DataFormats.Bitmap) {
				tmpFilename = Path.GetTempPath() + SelectedNode.Name + ".jpg";
				ImageProcessing.SaveImageAsJpeg((Bitmap)pbxClip.Image, tmpFilename, AppOpts.JpegQuality, AppOpts.JpegInterlaced);
				email.AttachedFiles.AddLast(tmpFilename);
			}
			email.body = sbEmailNote.ToString();
			email.sendEmail();
			if (AppOpts.EmailAccounts.Last.Value.SMTPReqAuth && !AppOpts.EmailAccounts.Last.Value.SMTPRememberPassword) {
				AppOpts.EmailAccounts.Last.Value.SMTPPassword = "";
			}
			if (tmpFilename != "") {
				try {
					File.Delete(tmpFilename);
				} catch (Exception) {
				}
			}
		}
		private void mniHelpAboutItem_Click(object sender, EventArgs e) {
			AboutBox ab = new AboutBox();
			ab.TopMost = this.TopMost;
			ab.Location = this.sctMain.PointToScreen(new Point(sctMain.Location.X, sctMain.Location.Y - SystemInformation.CaptionHeight));
			ab.ShowDialog(this);
		}
		private void mniToolsOptions_Click(object sender, EventArgs e) {
			DisplayOptionsDialog();
		}
		/// <summary>
		/// The dialog edits its own options object, which replaces AppOpts only on OK; it is then
		/// applied and written by writeOptsToReg. While minimised, the dialog keeps its default
		/// position.
		/// </summary>
		private void DisplayOptionsDialog() {
			OptionsDialog dlgOptions = new OptionsDialog(AppOpts);
			dlgOptions.TopMost = this.TopMost;
			if (this.WindowState != FormWindowState.Minimized) {
				dlgOptions.Location = this.sctMain.PointToScreen(new Point(sctMain.Location.X, sctMain.Location.Y - SystemInformation.CaptionHeight));
			}
			dlgOptions.ShowDialog(this);
			if (dlgOptions.DialogResult != DialogResult.OK) { dlgOptions.Dispose(); return; }
			AppOpts = dlgOptions.opts;
			applyOptions();
			dlgOptions.Dispose();
			AppOpts.writeOptsToReg();
		}
		private void BriefClips_Activated(object sender, EventArgs e) {
			// While this window is active, clipboard changes come from the user working in
			// BriefClips and are not captured.
			_boolGetNewClips = false;
		}
		private void BriefClips_Deactivate(object sender, EventArgs e) {
			_boolGetNewClips = true;
		}
		private void BriefClips_FormClosed(object sender, FormClosedEventArgs e) {
			// Leaves the viewer chain on close so Windows can relink the windows on either side of
			// it.
			WatchClipboard(false);
		}
		private void notifyIcon_Click(object sender, MouseEventArgs e) {
			// NotifyIcon.MouseClick passes the button. Only a left click restores the window, and
			// Show undoes the Hide done in Resize, which is held off meanwhile: under Mono the
			// window still reads as minimised while Show runs.
			if (WindowState == FormWindowState.Minimized && e.Button == MouseButtons.Left) {
				this.Resize -= frmBriefClips_Resize;
				this.Show();
				WindowState = FormWindowState.Normal;
				this.Resize += frmBriefClips_Resize;
			}
		}
		private void frmBriefClips_Resize(object sender, EventArgs e) {
			// With a tray icon, minimising hides the window entirely; a left click on the icon
			// restores it.
			if ((WindowState == FormWindowState.Minimized) && (AppOpts.SysTrayIcon == true)) {
				this.Hide();
			}
		}
		private void ddbClips_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			// Quick-select items and tree nodes share the clip name, so Find locates the node, and
			// selecting it raises AfterSelect.
			TreeNode[] tnSelectClip = treClips.Nodes.Find(e.ClickedItem.Name, true);
			if (tnSelectClip != null) {
				treClips.SelectedNode = tnSelectClip[0];
			}
		}

		/// <summary>
		/// The Text button and menu item share this handler, as do the other three view pairs
		/// below. Checked is set by hand because CheckOnClick would otherwise uncheck an already
		/// checked button. The toolbar and menu checks are kept in step, and the status size
		/// switches to the chosen format.
		/// </summary>
		private void btnUnicodeText_Click(object sender, EventArgs e) {
		  btnUnicodeText.Checked = true;
			btnRtf.Checked = false;
			btnHtml.Checked = false;
			btnBmp.Checked = false;
			mniClipText.Checked = true;
			mniClipRichText.Checked = false;
			mniClipHtml.Checked = false;
			mniClipImage.Checked = false;
			rtbClip.Visible = false;
			webClip.Visible = false;
			pbxClip.Visible = false;
			txtClip.Visible = true;
			SelectedFormat = DataFormats.UnicodeText;
			updateStatusStripClipSize(SelectedFormat);
		}
		private void btnRtf_Click(object sender, EventArgs e) {
			btnRtf.Checked = true;
			btnUnicodeText.Checked = false;
			btnHtml.Checked = false;
			btnBmp.Checked = false;
			mniClipRichText.Checked = true;
			mniClipHtml.Checked = false;
			mniClipImage.Checked = false;
			mniClipText.Checked = false;
			txtClip.Visible = false;
			webClip.Visible = false;
			pbxClip.Visible = false;
			rtbClip.Visible = true;
			SelectedFormat = DataFormats.Rtf;
			updateStatusStripClipSize(SelectedFormat);
		}
		private void btnHtml_Click(object sender, EventArgs e) {
			btnHtml.Checked = true;
			btnUnicodeText.Checked = false;
			btnRtf.Checked = false;
			btnBmp.Checked = false;
			mniClipHtml.Checked = true;
			mniClipRichText.Checked = false;
			mniClipImage.Checked = false;
			mniClipText.Checked = false;
			txtClip.Visible = false;
			rtbClip.Visible = false;
			pbxClip.Visible = false;
			webClip.Visible = true;
			SelectedFormat = DataFormats.Html;
			updateStatusStripClipSize(SelectedFormat);
		}
		private void btnBmp_Click(object sender, EventArgs e) {
		  btnBmp.Checked = true;
			btnUnicodeText.Checked = false;
			btnRtf.Checked = false;
			btnHtml.Checked = false;
			mniClipImage.Checked = true;
			mniClipRichText.Checked = false;
			mniClipHtml.Checked = false;
			mniClipText.Checked = false;
			txtClip.Visible = false;
			rtbClip.Visible = false;
			webClip.Visible = false;
			pbxClip.Visible = true;
			SelectedFormat = DataFormats.Bitmap;
			updateStatusStripClipSize(SelectedFormat);
		}
		private void BriefClipsForm_DragEnter(object sender, DragEventArgs e) {
			// Only drags that carry Unicode text get the Copy effect; anything else is refused.
			if (e.Data.GetDataPresent(DataFormats.UnicodeText)) {
				e.Effect = DragDropEffects.Copy;
			}
		}
		/// <summary>
		/// Places the dropped data on the clipboard, with copy set to true, and reuses the
		/// clipboard capture path. The flag is cleared meanwhile so the notification caused by
		/// SetDataObject is not captured a second time, and its old value is then restored.
		/// </summary>
		private void BriefClipsForm_DragDrop(object sender, DragEventArgs e) {
			bool boolOldGetNewClips = _boolGetNewClips;
			_boolGetNewClips = false;
			Clipboard.SetDataObject(e.Data, true);
			if (getNewClip() == true) { this.lastCopyTimestamp = DateTime.Now; }
			_boolGetNewClips = boolOldGetNewClips;
		}
		/// <summary>
		/// New and Close both end here, so "New" means closing to an empty clipbook.
		/// </summary>
		private void mniClipbookCloseclipbook_Click(object sender, EventArgs e) {
		  closeClipbook();
			SetWindowTitle(null);
		}
		private void btnTopMost_Click(object sender, EventArgs e) {
			SetTopmost();
		}
		/// <summary>
		/// Reads the button state that CheckOnClick already toggled, saves the options and applies
		/// them. SetMonitorClipboard below works the same way for monitoring.
		/// </summary>
		private void SetTopmost() {
			AppOpts.TopMost = btnTopMost.Checked;
			AppOpts.writeOptsToReg();
			applyOptions();
		}
		private void btnMonitorClipboard_Click(object sender, EventArgs e) {
			SetMonitorClipboard();
		}
		private void SetMonitorClipboard() {
			AppOpts.MonitorClipboard = btnMonitorClipboard.Checked;
			AppOpts.writeOptsToReg();
			applyOptions();
		}
		private void btnScreenshot_Click(object sender, EventArgs e) {
			TakeScreenshot();
		}

		/// <summary>
		/// The window is hidden, its messages handled so the hide reaches the screen, and given
		/// 250 ms to vanish so it is left out of the capture. The full screen is grabbed before the
		/// selection dialog opens, so the dialog is not in the image.
		/// </summary>
		private void TakeScreenshot() {
			if (this.WindowState != FormWindowState.Minimized) { this.Visible = false; Application.DoEvents(); Thread.Sleep(250);}
			GrabFullScreen();
			Screenshot sshot = new Screenshot();
			sshot.ShowDialog(this);
			Rectangle rect = sshot.rect;
			sshot.Cleanup();
			Bitmap bmpClip = Screenshot.CopyBmpRect(bmpFullScreen, rect);
			bmpFullScreen.Dispose();
			bmpFullScreen = null;
			if (bmpClip != null) {
				// Capture stays off while the image is added and copied to the clipboard, so that
				// copy does not come back as a second clip.
				_boolGetNewClips = false;
				DataObject data = new DataObject(DataFormats.Bitmap, bmpClip);
				// The crop is disposed right after being added and copied, so nothing the clipbook
				// keeps may depend on that Bitmap.
				ClipInfo newClipInfo = _clipbook.addClip(data);
				if (newClipInfo != null) {
					string newLabel = addNodeToTree(newClipInfo);
					_clipbook.setClipLabel(newClipInfo.Name, newLabel);
					updateStatusStrip();
					_clipbook.copyClipToClipboard(newClipInfo.Name);
					SysTrayNewClipNotification(newClipInfo.Formats[0]);
					SetWindowTitle(_clipbook.getClipbookInfo().PathFileNameExt);
				}
				bmpClip.Dispose();
				bmpClip = null;
			}
			if (this.WindowState != FormWindowState.Minimized) {
				this.Visible = true;
			} else {
				// A minimised window receives no Deactivate later, so capture is switched back on
				// here. A visible window gets it back at its next Deactivate.
				_boolGetNewClips = true;
			}
		}
		private void GrabFullScreen() {
			bmpFullScreen = Screenshot.grabFullScreen();
		}
		private void mniHelpOnlineHelp_Click(object sender, EventArgs e) {
			Online.goToURL(Properties.Resources.HelpURL);
		}
		private void mniHelpRegisterBriefClips_Click(object sender, EventArgs e) {
			RegistrationDialog regDialog = new RegistrationDialog();
			regDialog.TopMost = this.TopMost;
			regDialog.Location = this.sctMain.PointToScreen(new Point(sctMain.Location.X, sctMain.Location.Y - SystemInformation.CaptionHeight));
			regDialog.ShowDialog(this);
			// The license is checked again after the dialog. A failure ends the application, and a
			// pass rebuilds the License object.
			if (!AppSecurity.checkLicense()) {
				Application.Exit();
				return;
			}
			license = new License(AppSecurity.getRK(), AppSecurity.getFUT());
		}
		/// <summary>
		/// Start-up runs here, after the handle exists. For a missing or invalid license, or any
		/// period other than -1, monitoring is paused while the registration dialog is open. The
		/// application exits if the license is still invalid; otherwise monitoring resumes as
		/// configured. The saved window state is applied last.
		/// </summary>
		private void BriefClipsForm_Shown(object sender, EventArgs e) {
			initBriefClips(ClipbookFile);
			if ((license == null) || (license.LicenseValid == false) || (license.LicensePeriod != -1)) {
				WatchClipboard(false);
				mniHelpRegisterBriefClips_Click(null, null);
				if ((license == null) || (license.LicenseValid == false)) { Application.Exit(); } else { WatchClipboard(AppOpts.MonitorClipboard); }
			}
			this.WindowState = AppOpts.WindowState;
		}
		private void mniBriteFenOnline_Click(object sender, EventArgs e) {
			Online.goToURL(Properties.Resources.HomePageURL);
		}
		private void BriefClipsForm_FormClosing(object sender, FormClosingEventArgs e) {
			// With MinOnXClick, a user's close becomes a minimise unless Exit or Alt+F4 forced it.
			// Any other close asks to save first, and that prompt cannot stop the close.
			if ((AppOpts.MinOnXClick == true) && (boolForceClose == false) && (e.CloseReason == CloseReason.UserClosing)) {
				e.Cancel = true;
				this.WindowState = FormWindowState.Minimized;
				return;
			} else {
				SaveClipbookPrompt();
			}
		}
		private void mniClipbook_Click(object sender, EventArgs e) {
			// Each time the menu is opened the recent list is cleaned, so files deleted since are
			// dropped.
			ManageRecentClipbooks(null);
		}

		private void cmnuImageSave_Click(object sender, EventArgs e) {
			// The file type follows the chosen extension. A cancelled dialog gives an empty name
			// and extension, which matches no case, so nothing is written. The image is saved from
			// a copy that is disposed afterwards.
			string filename = getSaveAsFileName(Properties.Resources.ExtensionFilterImageFile);
			Bitmap bmp = new Bitmap(pbxClip.Image);
			string extension = Path.GetExtension(filename);
			switch (extension) {
				case ".bmp":
					bmp.Save(filename, System.Drawing.Imaging.ImageFormat.Bmp);
					break;
				case ".jpg":
					ImageProcessing.SaveImageAsJpeg(bmp, filename, AppOpts.JpegQuality, AppOpts.JpegInterlaced);
					break;
				case ".gif":
					bmp.Save(filename, System.Drawing.Imaging.ImageFormat.Gif);
					break;
				case ".png":
					ImageProcessing.SaveImageAsPng(bmp, filename, AppOpts.PngInterlaced);
					break;
				case ".tiff":
					bmp.Save(filename, System.Drawing.Imaging.ImageFormat.Tiff);
					break;
			}
			bmp.Dispose();
		}

		private void cmnuSysTray_Opening(object sender, CancelEventArgs e) {
			// The tray menu reads the toolbar buttons, which hold the current state.
			cmnuSysTrayTOP.Checked = btnTopMost.Checked;
			cmnuSysTrayMonitorClipboard.Checked = btnMonitorClipboard.Checked;
		}

		private void cmnuSysTrayTOP_Click(object sender, EventArgs e) {
			// The toolbar button is flipped by hand because SetTopmost reads it rather than the
			// tray item; the monitor item below works the same way.
			btnTopMost.Checked = !btnTopMost.Checked;
			SetTopmost();
		}

		private void cmnuSysTrayMonitorClipboard_Click(object sender, EventArgs e) {
			btnMonitorClipboard.Checked = !btnMonitorClipboard.Checked;
			SetMonitorClipboard();
		}

		private void cmnuSysTrayScreenshot_Click(object sender, EventArgs e) {
			TakeScreenshot();
		}

		private void cmnuSysTrayOptions_Click(object sender, EventArgs e) {
			DisplayOptionsDialog();
		}

		private void mniHelpBriteFenContactForm_Click(object sender, EventArgs e) {
			Online.goToURL(Properties.Resources.URLContactForm);
		}

		private void tsbMoveClipUp_Click(object sender, EventArgs e) {
			MoveClip(-1);
		}

		private void tsbMoveClipDown_Click(object sender, EventArgs e) {
			MoveClip(1);
		}

		/// <summary>
		/// The tree is moved first, and the clipbook is told only when that move succeeded, so both
		/// orders stay in step. The move marks the clipbook changed and adds the title asterisk.
		/// </summary>
		private void MoveClip(int offset) {
			if (MoveTreeNode(offset)) {
				_clipbook.moveClip(offset);
				_clipbook.setChanged(true);
				SetWindowTitle(_clipbook.getClipbookInfo().PathFileNameExt);
			}
		}

		/// <summary>
		/// The root cannot move. A move that would leave the sibling range is refused: with 3
		/// clips, index 2 plus 1 gives 3, which is above 2, so it returns false. Removing the node
		/// drops the selection, so it is selected again after reinsertion.
		/// </summary>
		private bool MoveTreeNode(int posOffset) {
			TreeNode currNode = treClips.SelectedNode;
			TreeNode parentNode = currNode.Parent;
			if (parentNode == null) { return false; }
			if (currNode.Index + posOffset < 0) { return false; }
			if (currNode.Index + posOffset > parentNode.Nodes.Count - 1) { return false; }
			int newIndex = currNode.Index + posOffset;
			currNode.Remove();
			parentNode.Nodes.Insert(newIndex, currNode);
			treClips.SelectedNode = currNode;
			return true;
		}

		private void BriefClipsForm_KeyDown(object sender, KeyEventArgs e) {
			// KeyPreview lets the form see Alt+F4 first. Marking the close as forced keeps
			// MinOnXClick from turning it into a minimise.
			if ((e.Alt == true) && (e.KeyCode == Keys.F4)) {
				boolForceClose = true;
			}
		}

		private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e) {
			XmlDocument xmldoc = new XmlDocument();
			string version = "";
			string downloadPage = "";
			try {
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// DTDs are refused when parsing the server reply. Failure to load at all gives the
				// "could not connect" message.
				readerSettings.DtdProcessing = DtdProcessing.Prohibit;
				using (XmlReader reader = XmlReader.Create("https://vendor.example/briefclips/updatecheck.aspx", readerSettings)) {
					xmldoc.Load(reader);
				}
			} catch (Exception) {
				MessageBox.Show("Could not connect to server. Please make sure you are online and that BriefClips are allowed to connect by your firewall.");
				return;
			}
			try {
				// A missing element throws on index 0 and leads to the second message, as does a
				// download page that is not an absolute http or https address. That page is what
				// Online.goToURL opens later.
				version = xmldoc.GetElementsByTagName("Version_Full")[0].InnerText;
				downloadPage = xmldoc.GetElementsByTagName("Download_Page")[0].InnerText;
				Uri downloadPageUri;
				if (!Uri.TryCreate(downloadPage, UriKind.Absolute, out downloadPageUri)
					|| (downloadPageUri.Scheme != Uri.UriSchemeHttps && downloadPageUri.Scheme != Uri.UriSchemeHttp)) {
					throw new FormatException();
				}
				string downloadURL = xmldoc.GetElementsByTagName("Download_URL")[0].InnerText;
				string releaseDate = xmldoc.GetElementsByTagName("Release_Date")[0].InnerText;
			} catch (Exception) {
				MessageBox.Show("Could not download the update information file. Please go to vendor.example to check if an update exists. Your version is " + Properties.Resources.Version);
				return;
			}
			// Versions are compared part by part, e.g. 3.1 < 3.1.5 < 3.2. When the server reports an
			// older version, no message is shown.
			if (new Version(Properties.Resources.Version) < new Version(version)) {
				if (MessageBox.Show("A newer version - " + version + " - is now available. Would you like to download it?", "Update available", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
					Online.goToURL(downloadPage);
				}
			} else if (new Version(Properties.Resources.Version) == new Version(version)) {
				MessageBox.Show("Your version - " + Properties.Resources.Version + " - is the most current. Thank you for checking!");
			}
		}

		private void mniClipMoveUp_Click(object sender, EventArgs e) {
			MoveClip(-1);
		}

		private void moveDownToolStripMenuItem_Click(object sender, EventArgs e) {
			MoveClip(1);
		}

		private void cmnuTreeDeleteClip_Click(object sender, EventArgs e) {
			deleteTreeNode();
		}

		private void cmnuTreeEmailClip_Click(object sender, EventArgs e) {
			SendClipAsEmail();
		}

		private void cmnuTreeMoveUp_Click(object sender, EventArgs e) {
			MoveClip(-1);
		}

		private void cmnuTreeMoveDown_Click(object sender, EventArgs e) {
			MoveClip(1);
		}

		private void cmnuTreeSaveClipbook_Click(object sender, EventArgs e) {
			SaveClipbook();
		}

		/// <summary>
		/// Copies the selected clip while out of the viewer chain, as CopyClipToClipboard does.
		/// </summary>
		private void cmnuTreeCopyClip_Click(object sender, EventArgs e) {
			CopyClipToClipboard();
		}

		/// <summary>
		/// On the root, only Save Clipbook stays. On a clip, all items show except Copy Clip when
		/// CopySelectedClip is on, since selecting the clip already copies it.
		/// </summary>
		private void cmnuTree_Opening(object sender, CancelEventArgs e) {
			if (SelectedNode.Parent == null) {
				cmnuTreeCopyClip.Visible = false;
				cmnuTreeDeleteClip.Visible = false;
				cmnuTreeEmailClip.Visible = false;
				cmnuTreeDiv1.Visible = false;
				cmnuTreeMoveUp.Visible = false;
				cmnuTreeMoveDown.Visible = false;
				cmnuTreeDiv2.Visible = false;
			} else {
				cmnuTreeCopyClip.Visible = true;
				cmnuTreeDeleteClip.Visible = true;
				cmnuTreeEmailClip.Visible = true;
				cmnuTreeDiv1.Visible = true;
				cmnuTreeMoveUp.Visible = true;
				cmnuTreeMoveDown.Visible = true;
				cmnuTreeDiv2.Visible = true;
				if (AppOpts.CopySelectedClip) {
					cmnuTreeCopyClip.Visible = false;
				} else {
					cmnuTreeCopyClip.Visible = true;
				}
			}
		}

		private void treClips_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
			// A right click moves the selection to the clicked node, so the tree menu's commands
			// act on that clip.
			if (e.Button == MouseButtons.Right) {
				treClips.SelectedNode = e.Node;
			}
		}
	}

}
