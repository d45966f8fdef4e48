/*
 * Tests the clipbook side of the main form. Most tests build a saved clipbook file from
 * DataObjects, open it with Harness.Start and act through menu items, toolbar buttons or handler
 * calls. They then check the tree, the viewers, the quick-select list, the status labels, the
 * title and the files on disk. Restart reopens a file to show what a save kept. One test writes an
 * HTML clip file and a clipbook file by hand with BinaryWriter, and another checks the
 * recent-clipbook menu against NumOfRecentClipbooks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BriefClips.Tests
{
    public class ClipbookTests
    {
        /// <summary>
        /// A small RTF document whose plain text contains "rich", used both for the viewer check
        /// and as a value that must round-trip unchanged.
        /// </summary>
        const string Rtf = @"{\rtf1\ansi rich \b text\b0}";

        static DataObject Text(string text)
        {
            return new DataObject(DataFormats.UnicodeText, text);
        }

        /// <summary>Saves a clipbook of the given clips, as a session of the program would leave it.</summary>
        static string SavedClipbook(params DataObject[] clips)
        {
            // The recent-clipbook test keeps three files from separate calls apart by path, so
            // each call must get its own directory from TempDir.
            string file = Path.Combine(Harness.TempDir(), "book.cbk");
            Harness.FreshRegistry();
            Clipbook book = new Clipbook();
            foreach (DataObject clip in clips)
            {
                System.Threading.Thread.Sleep(5);   // clipbook and clip names are times to the millisecond
                ClipInfo info = book.addClip(clip);
                // The label is the first format name plus " Clip", such as "UnicodeText Clip", the
                // text that a refused rename must leave in place.
                book.setClipLabel(info.Name, info.Formats[0] + " Clip");
            }
            book.saveClipbook(file, new AppOptions());
            return file;
        }

        /// <summary>Writes an HTML clip file in the layout that Clip.saveClip uses.</summary>
        static void WriteHtmlClip(string file, string name, string html)
        {
            // With Encoding.Unicode every string gets a length prefix; the fields go in order:
            // marker, clip name, label, a time string, a format count of 1, the format name and
            // then the page, written twice.
            using (BinaryWriter bw = new BinaryWriter(File.Create(file), Encoding.Unicode))
            {
                bw.Write("CLIPFILE");
                bw.Write(name);
                bw.Write("Page");
                bw.Write(DateTime.Now.ToString());
                bw.Write(1);
                bw.Write(DataFormats.Html);
                bw.Write(html);
                bw.Write(html);
            }
        }

        /// <summary>
        /// The snapshot array keeps the node order of this moment, so later changes to the tree can
        /// be compared against it.
        /// </summary>
        static TreeNode[] Clips(BriefClipsForm form)
        {
            TreeNodeCollection nodes = Harness.Tree(form).Nodes[0].Nodes;
            TreeNode[] clips = new TreeNode[nodes.Count];
            nodes.CopyTo(clips, 0);
            return clips;
        }

        [Fact]
        public void SelectedClipShowsItsPrimaryFormatAndTheButtonsSwitch()
        {
            DataObject data = new DataObject();
            data.SetData(DataFormats.Rtf, Rtf);
            data.SetData(DataFormats.UnicodeText, "rich text");
            data.SetData(DataFormats.Bitmap, new Bitmap(30, 20));
            using (BriefClipsForm form = Harness.Start(SavedClipbook(data)))
            {
                Assert.True(Harness.Get<RichTextBox>(form, "rtbClip").Visible);
                Assert.Contains("rich", Harness.Get<RichTextBox>(form, "rtbClip").Text);
                // The clip carries a bitmap but no HTML, so only the bitmap button is enabled.
                Assert.True(Harness.Get<ToolStripButton>(form, "btnBmp").Enabled);
                Assert.False(Harness.Get<ToolStripButton>(form, "btnHtml").Enabled);

                Harness.Get<ToolStripButton>(form, "btnUnicodeText").PerformClick();
                Assert.True(Harness.Get<TextBox>(form, "txtClip").Visible);
                Assert.False(Harness.Get<RichTextBox>(form, "rtbClip").Visible);
                // "rich text" has 9 characters.
                Assert.Equal("9 characters", Harness.Get<ToolStripStatusLabel>(form, "stlSize").Text);

                Harness.Get<ToolStripMenuItem>(form, "mniClipImage").PerformClick();
                Assert.True(Harness.Get<PictureBox>(form, "pbxClip").Visible);
                Assert.Equal(new Size(30, 20), Harness.Get<PictureBox>(form, "pbxClip").Image.Size);
                Assert.Equal("30x20 pixels.", Harness.Get<ToolStripStatusLabel>(form, "stlSize").Text);
            }
        }

        /// <summary>
        /// Renames a node: F2 opens the edit box, and the typed label reaches the form's
        /// AfterLabelEdit handler when the edit ends.
        /// </summary>
        static void Rename(BriefClipsForm form, TreeNode node, string label)
        {
            TreeView tree = Harness.Tree(form);
            tree.SelectedNode = node;
            // F2 goes through the KeyDown handler to start editing, and the label is then passed
            // straight to AfterLabelEdit, as the edit box would pass it.
            Harness.Call(form, "treClips_KeyDown", tree, new KeyEventArgs(Keys.F2));
            NodeLabelEditEventArgs edit = new NodeLabelEditEventArgs(node, label);
            Harness.Call(form, "treClips_AfterLabelEdit", tree, edit);
            // EndEdit with cancel set closes the box without the control applying a label itself,
            // so the node text shows only what the handler did.
            if (!edit.CancelEdit) { node.EndEdit(true); }
        }

        [Fact]
        public void RenamingChangesTheClipAndTheClipbookButAnEmptyLabelIsRefused()
        {
            using (BriefClipsForm form = Harness.Start(SavedClipbook(Text("a"))))
            {
                TreeNode clip = Clips(form)[0];
                TreeNode root = Harness.Tree(form).Nodes[0];

                // An empty label is refused, so the default label stays.
                Rename(form, clip, "");
                Assert.Equal("UnicodeText Clip", clip.Text);

                Rename(form, clip, "Shopping list");
                Assert.Equal("Shopping list", clip.Text);
                Assert.Equal("Shopping list", Harness.Book(form).getClipInfo(clip.Name).Label);
                Assert.Equal("Shopping list", Harness.Get<ToolStripDropDownButton>(form, "ddbClips").DropDown.Items[0].Text);

                // The root node stands for the clipbook, so renaming it sets the book's label, and
                // the title gains an asterisk after the file name.
                Rename(form, root, "Errands");
                Assert.Equal("Errands", Harness.Book(form).getLabel());
                Assert.Equal("book.cbk* - BriteFen BriefClips", form.Text);
            }
        }

        [Fact]
        public void DeleteRemovesTheClipAndItsFilesOnlyUnderDeleteFile()
        {
            string file = SavedClipbook(Text("kept files"), Text("deleted files"));
            // Clip files live in a folder beside the clipbook file, named after it without the
            // extension, with one .cli file per clip name.
            string clipDir = Path.Combine(Path.GetDirectoryName(file), "book");
            using (BriefClipsForm form = Harness.Start(file))
            {
                TreeNode[] clips = Clips(form);
                form.AppOpts.OnClipDelete = DeleteBehavior.DeleteFile;
                // Delete acts on the selected node, the last clip after opening, and the selection
                // then moves to the remaining clip.
                Harness.Call(form, "treClips_KeyDown", form, new KeyEventArgs(Keys.Delete));

                Assert.Single(Clips(form));
                Assert.False(File.Exists(Path.Combine(clipDir, clips[1].Name + ".cli")));
                Assert.Null(Harness.Book(form).getClipInfo(clips[1].Name));
                Assert.Single(Harness.Get<ToolStripDropDownButton>(form, "ddbClips").DropDown.Items);
                Assert.Equal(clips[0], Harness.Tree(form).SelectedNode);

                form.AppOpts.OnClipDelete = DeleteBehavior.LeaveFile;
                Harness.Get<ToolStripMenuItem>(form, "mniClipDelete").PerformClick();
                Assert.Empty(Clips(form));
                Assert.Null(Harness.Book(form).getClipInfo(clips[0].Name));
                // Under LeaveFile the clip leaves the book and the tree, but its .cli file stays
                // on disk.
                Assert.True(File.Exists(Path.Combine(clipDir, clips[0].Name + ".cli")));
                // With no clips left, the text viewer is hidden.
                Assert.False(Harness.Get<TextBox>(form, "txtClip").Visible);
            }
        }

        [Fact]
        public void MovedClipsKeepTheirOrderThroughASave()
        {
            string file = SavedClipbook(Text("one"), Text("two"), Text("three"));
            using (BriefClipsForm form = Harness.Start(file))
            {
                TreeNode[] clips = Clips(form);
                Harness.Tree(form).SelectedNode = clips[0];

                // Two moves down from the first place give [0,1,2] to [1,0,2] to [1,2,0], and the
                // selection follows the moved clip.
                Harness.Get<ToolStripButton>(form, "tsbMoveClipDown").PerformClick();
                Harness.Get<ToolStripMenuItem>(form, "cmnuTreeMoveDown").PerformClick();
                Assert.Equal(new[] { clips[1], clips[2], clips[0] }, Clips(form));
                Assert.Equal(clips[0], Harness.Tree(form).SelectedNode);

                // Moving the last clip down changes nothing, and moving it up then gives [1,0,2].
                Harness.Get<ToolStripButton>(form, "tsbMoveClipDown").PerformClick();    // already last
                Harness.Get<ToolStripMenuItem>(form, "mniClipMoveUp").PerformClick();
                Assert.Equal(new[] { clips[1], clips[0], clips[2] }, Clips(form));
                Assert.Equal("book.cbk* - BriteFen BriefClips", form.Text);

                Harness.Get<ToolStripMenuItem>(form, "mniClipbookSave").PerformClick();
                // Saving removes the asterisk.
                Assert.Equal("book.cbk - BriteFen BriefClips", form.Text);
            }
            using (BriefClipsForm form = Harness.Restart(file))
            {
                // The reloaded texts come back as two, one, three, so the moves were saved.
                Assert.Equal(new[] { "two", "one", "three" }, Array.ConvertAll(Clips(form), n => (string)Harness.Book(form).getClipData(n.Name, DataFormats.UnicodeText)));
            }
        }

        [Fact]
        public void QuickSelectSelectsTheClip()
        {
            using (BriefClipsForm form = Harness.Start(SavedClipbook(Text("one"), Text("two"))))
            {
                ToolStripDropDownButton quickSelect = Harness.Get<ToolStripDropDownButton>(form, "ddbClips");
                ToolStripItem first = quickSelect.DropDown.Items[0];

                // Each quick-select item has the Name of its clip's node, and clicking it selects
                // that node.
                first.PerformClick();

                Assert.Equal(first.Name, Harness.Tree(form).SelectedNode.Name);
                Assert.Equal("one", Harness.Get<TextBox>(form, "txtClip").Text);
            }
        }

        [Fact]
        public void EveryKindOfClipRoundTripsAndImagesAreAlsoWrittenInTheChosenFormats()
        {
            DataObject rich = new DataObject();
            rich.SetData(DataFormats.Rtf, Rtf);
            Bitmap picture = new Bitmap(12, 8);
            picture.SetPixel(3, 4, Color.Red);
            string file = SavedClipbook(Text("plain"), rich, new DataObject(DataFormats.Bitmap, picture));
            string clipDir = Path.Combine(Path.GetDirectoryName(file), "book");
            using (BriefClipsForm form = Harness.Start(file))
            {
                // An HTML clip as the Windows build writes it, added to the clipbook's file.
                Clipbook book = Harness.Book(form);
                // A page with header lines; after loading, it must start at the html tag, with a
                // base element built from SourceURL placed in the head.
                string html = "Version:0.9\r\nSourceURL:http://example.com/\r\n<html><head></head><body>Hi</body></html>";
                WriteHtmlClip(Path.Combine(clipDir, "20200101000000000.cli"), "20200101000000000", html);
                // The clipbook file is rewritten by hand: marker, book name, label "Kinds" and a
                // count of 4, then name, label and path for each clip, the three loaded ones first
                // and the HTML clip last, and finally two empty strings.
                using (BinaryWriter bw = new BinaryWriter(File.Create(file), Encoding.Unicode))
                {
                    bw.Write("CLIPBOOK"); bw.Write(book.getName()); bw.Write("Kinds"); bw.Write(4);
                    foreach (TreeNode n in Clips(form))
                    {
                        bw.Write(n.Name); bw.Write(n.Text); bw.Write(Path.Combine(clipDir, n.Name + ".cli"));
                    }
                    bw.Write("20200101000000000"); bw.Write("Page"); bw.Write(Path.Combine(clipDir, "20200101000000000.cli"));
                    bw.Write(""); bw.Write("");
                }
            }
            string copy = Path.Combine(Harness.TempDir(), "copy.cbk");
            using (BriefClipsForm form = Harness.Restart(file))
            {
                Assert.Equal(4, Clips(form).Length);
                // Only the flags at indices 0, 1 and 3 change here, and the clipbook is then saved
                // under a new name.
                form.AppOpts.ImageClipFileFormatSave[0] = false;   // .bmp, which the clip file names
                form.AppOpts.ImageClipFileFormatSave[1] = true;    // .jpg
                form.AppOpts.ImageClipFileFormatSave[3] = true;    // .png
                Harness.Book(form).saveClipbook(copy, form.AppOpts);
            }
            using (BriefClipsForm form = Harness.Restart(copy))
            {
                TreeNode[] clips = Clips(form);
                Clipbook book = Harness.Book(form);
                Assert.Equal("plain", book.getClipData(clips[0].Name, DataFormats.UnicodeText));
                Assert.Equal(Rtf, book.getClipData(clips[1].Name, DataFormats.Rtf));
                Bitmap image = (Bitmap)book.getClipData(clips[2].Name, DataFormats.Bitmap);
                Assert.Equal(new Size(12, 8), image.Size);
                // The single red pixel at (3, 4) must come back with the exact ARGB value.
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(3, 4).ToArgb());
                string page = (string)book.getClipData(clips[3].Name, DataFormats.Html);
                Assert.StartsWith("<html><head><base href=\"http://example.com/", page);
                Assert.EndsWith("</head><body>Hi</body></html>", page);
                Assert.Equal(3, Harness.Tree(form).Nodes[0].Nodes[3].ImageIndex);

                string copyDir = Path.Combine(Path.GetDirectoryName(copy), "copy");
                // The .bmp file must exist even with its flag off, since the clip file names it,
                // and no .gif is expected.
                foreach (string ext in new[] { ".bmp", ".jpg", ".png" })
                {
                    Assert.True(File.Exists(Path.Combine(copyDir, clips[2].Name + ext)), ext);
                }
                Assert.False(File.Exists(Path.Combine(copyDir, clips[2].Name + ".gif")));
            }
        }

        [Fact]
        public void ClosingAChangedClipbookAsksToSaveAndLeavesANewOne()
        {
            using (BriefClipsForm form = Harness.Start(SavedClipbook(Text("one"))))
            {
                Rename(form, Clips(form)[0], "Renamed");
                // Declining the save and then cancelling Open leaves the changes unsaved.
                Harness.WhenOpen(f => f.GetType().Name == "MessageBoxForm", box => {
                    Harness.WhenOpen(f => f.GetType().Name == "DialogForm", dialog => dialog.Close());
                    box.Close();
                });
                Harness.Get<ToolStripMenuItem>(form, "mniClipbookOpen").PerformClick();
                // The caption is read through a function after the click, because it is known only
                // once the next message box has shown and been closed.
                Func<string> caption = Harness.CloseNextMessageBox();

                // The changes are still unsaved, so closing asks again; once that box closes, the
                // form holds an empty new clipbook and the plain title.
                Harness.Get<ToolStripMenuItem>(form, "mniClipbookCloseclipbook").PerformClick();

                Assert.Equal("Save Clipbook?", caption());
                Assert.Equal("New Clipbook", Harness.Tree(form).Nodes[0].Text);
                Assert.Empty(Clips(form));
                Assert.Equal("BriteFen BriefClips", form.Text);
            }
        }

        [Fact]
        public void RecentClipbooksDropMissingFilesKeepAtMostNAndOpen()
        {
            string[] files = { SavedClipbook(Text("a")), SavedClipbook(Text("b")), SavedClipbook(Text("c")) };
            using (BriefClipsForm form = Harness.Start())
            {
                // With a limit of 2, opening three files keeps only the newest two, newest first.
                form.AppOpts.NumOfRecentClipbooks = 2;
                foreach (string file in files)
                {
                    Harness.Call(form, "openClipbookFromFile", file);
                }
                ToolStripMenuItem recent = Harness.Get<ToolStripMenuItem>(form, "mniClipbookRecentClipbooks");
                Assert.Equal(new[] { files[2], files[1] }, new[] { recent.DropDownItems[0].Name, recent.DropDownItems[1].Name });

                File.Delete(files[2]);
                // Opening the Clipbook menu rebuilds the recent list and drops files that no
                // longer exist.
                Harness.Get<ToolStripMenuItem>(form, "mniClipbook").PerformClick();
                Assert.Single(recent.DropDownItems);

                recent.DropDownItems[0].PerformClick();
                Assert.Equal("b", Harness.Get<TextBox>(form, "txtClip").Text);
                // Opening a file from the recent list puts it at the front of the stored list,
                // which a fresh AppOptions reads back.
                Assert.Equal(files[1], new AppOptions().RecentClipbooks.First.Value);

                // A full list of files that are all gone empties the menu.
                form.AppOpts.NumOfRecentClipbooks = AppOptions.MAXRECENTCLIPBOOKS;
                form.AppOpts.RecentClipbooks.Clear();
                // The list is filled to MAXRECENTCLIPBOOKS with copies of one missing path,
                // duplicates included.
                for (int i = 0; i < AppOptions.MAXRECENTCLIPBOOKS; i++)
                {
                    form.AppOpts.RecentClipbooks.AddLast(Path.Combine(Harness.TempDir(), "gone.cbk"));
                }
                Harness.Get<ToolStripMenuItem>(form, "mniClipbook").PerformClick();
                // Every entry is missing, so the menu ends up empty.
                Assert.Empty(recent.DropDownItems);
            }
        }
    }
}
