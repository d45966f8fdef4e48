/*
 * Tests the main form's clipboard capture by calling its event handlers and WndProc directly and
 * pumping messages. A copy made outside the form must become a selected clip, shown in the text
 * box, the quick-select drop-down, the clip count and the title. Raw clipboard-change notices
 * probe the three gates on capture: the minimum interval since the last copy, the form being
 * inactive, and the monitoring switch. Dropped text and HTML must also become clips.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace BriefClips.Tests
{
    public class ClipboardTests
    {
        /// <summary>
        /// The Win32 clipboard-change notice, built into Message values that the tests hand to
        /// WndProc.
        /// </summary>
        const int WM_DRAWCLIPBOARD = 776;

        /// <summary>
        /// Returns the new node at the old child count, so the captured clip is expected at the end
        /// of the root's children, and exactly one is expected: the wait fails unless the count
        /// rises by one.
        /// </summary>
        static TreeNode CaptureFromAnotherProgram(BriefClipsForm form, string text)
        {
            TreeNode root = Harness.Tree(form).Nodes[0];
            int count = root.Nodes.Count;
            // A person copies again only after the interval that the form waits out.
            Harness.PumpUntil(() => false, (int)BriefClipsForm.MINCOPYINTERVAL + 50);
            Harness.Xsel("-i", text);
            Assert.True(Harness.PumpUntil(() => root.Nodes.Count == count + 1), "no clip for " + text);
            return root.Nodes[count];
        }

        [Fact]
        public void CopyInAnotherProgramBecomesAClip()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                // Calling the Deactivate handler puts the form in the inactive state; the third
                // test shows that notices are ignored while it is active.
                Harness.Call(form, "BriefClips_Deactivate", form, EventArgs.Empty);

                TreeNode node = CaptureFromAnotherProgram(form, "copied elsewhere");

                Assert.Equal(node, Harness.Tree(form).SelectedNode);
                Assert.Equal("copied elsewhere", Harness.Get<TextBox>(form, "txtClip").Text);
                ToolStripItemCollection quickSelect = Harness.Get<ToolStripDropDownButton>(form, "ddbClips").DropDown.Items;
                // The new clip heads the quick-select list, matched by node name.
                Assert.Equal(node.Name, quickSelect[0].Name);
                Assert.Equal("1 clip", Harness.Get<ToolStripStatusLabel>(form, "stlClipCount").Text);
                // The leading asterisk marks unsaved changes on a clipbook that has no file yet.
                Assert.Equal("* - BriteFen BriefClips", form.Text);
            }
        }

        [Fact]
        public void SelectingAClipPutsItBackOnTheClipboard()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                Harness.Call(form, "BriefClips_Deactivate", form, EventArgs.Empty);
                TreeNode first = CaptureFromAnotherProgram(form, "first text");
                CaptureFromAnotherProgram(form, "second text");
                Harness.Call(form, "BriefClips_Activated", form, EventArgs.Empty);

                Harness.Tree(form).SelectedNode = first;

                // Reading the clipboard back shows that selecting the node wrote its text there.
                Assert.Equal("first text", Harness.Xsel("-o"));
            }
        }

        [Fact]
        public void NoticesTooSoonOrWhileActiveAddNothing()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                TreeNode root = Harness.Tree(form).Nodes[0];
                Harness.Call(form, "BriefClips_Deactivate", form, EventArgs.Empty);
                CaptureFromAnotherProgram(form, "once");
                Message notice = Message.Create(form.Handle, WM_DRAWCLIPBOARD, IntPtr.Zero, IntPtr.Zero);

                // This notice comes right after a capture, inside MINCOPYINTERVAL, so it adds
                // nothing.
                Harness.Call(form, "WndProc", notice);
                Assert.Single(root.Nodes);

                // Setting the last copy time to midnight removes the interval gate, so only the
                // active state blocks the next notice.
                Harness.Set(form, "lastCopyTimestamp", DateTime.Today);
                Harness.Call(form, "BriefClips_Activated", form, EventArgs.Empty);
                Harness.Call(form, "WndProc", notice);
                Assert.Single(root.Nodes);

                Harness.Call(form, "BriefClips_Deactivate", form, EventArgs.Empty);
                // Once inactive, the same notice adds a second clip, even though the clipboard
                // still holds the same text.
                Harness.Call(form, "WndProc", notice);
                Assert.Equal(2, root.Nodes.Count);
            }
        }

        [Fact]
        public void MonitorClipboardButtonSwitchesCaptureAndIsStored()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                Harness.Call(form, "BriefClips_Deactivate", form, EventArgs.Empty);
                // Monitoring starts on, so this click turns it off.
                Harness.Get<ToolStripButton>(form, "btnMonitorClipboard").PerformClick();

                Assert.False(form.isClipboardMonitored);
                // A fresh AppOptions reads the stored setting, so the click must have saved the
                // change at once.
                Assert.False(new AppOptions().MonitorClipboard);
                Harness.Call(form, "WndProc", Message.Create(form.Handle, WM_DRAWCLIPBOARD, IntPtr.Zero, IntPtr.Zero));
                Assert.Empty(Harness.Tree(form).Nodes[0].Nodes);
            }
        }

        [Fact]
        public void DroppedTextBecomesAClip()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                DataObject data = new DataObject(DataFormats.UnicodeText, "dropped text");
                // The arguments are no key state, point (10, 10), Copy allowed and no effect yet;
                // DragEnter must set Copy.
                DragEventArgs drag = new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.None);

                Harness.Call(form, "BriefClipsForm_DragEnter", form, drag);
                Harness.Call(form, "BriefClipsForm_DragDrop", form, drag);

                Assert.Equal(DragDropEffects.Copy, drag.Effect);
                Assert.Single(Harness.Tree(form).Nodes[0].Nodes);
                Assert.Equal("dropped text", Harness.Get<TextBox>(form, "txtClip").Text);

                // HTML comes from the dropped data, with or without the SourceURL header and the
                // html tag, in any case.
                string[] pages = { "Version:0.9\r\n<HTML><BODY>Hi</BODY></HTML>", "Version:0.9\r\nSourceURL:http://example.com/\r\n<b>Hi</b>" };
                foreach (string page in pages)
                {
                    // Clip names are times to the millisecond, so the pause keeps the two drops
                    // from sharing a name.
                    System.Threading.Thread.Sleep(5);
                    drag = new DragEventArgs(new DataObject(DataFormats.Html, page), 0, 10, 10, DragDropEffects.Copy, DragDropEffects.None);
                    Harness.Call(form, "BriefClipsForm_DragDrop", form, drag);
                    TreeNode node = Harness.Tree(form).SelectedNode;
                    // The stored HTML starts at the first '<', so the Version and SourceURL lines
                    // are dropped; the first page gives "<HTML><BODY>Hi</BODY></HTML>".
                    Assert.Equal(page.Substring(page.IndexOf('<')), Harness.Book(form).getClipData(node.Name, DataFormats.Html));
                }
            }
        }
    }
}
