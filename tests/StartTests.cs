/*
 * Checks what the program holds when it starts: an empty new clipbook, the clips of a given
 * clipbook file, an error for a missing file, options that load for an unprivileged user, and how
 * stored and typed registration keys are refused. Each test first clears the stored registry
 * state, either through Harness.Start or by calling FreshRegistry directly.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BriefClips.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartHoldsAnEmptyNewClipbook()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                TreeView tree = Harness.Tree(form);
                Assert.Equal("New Clipbook", tree.Nodes[0].Text);
                Assert.Empty(tree.Nodes[0].Nodes);
                // The clip count label reads "Empty" when the clipbook has no clips.
                Assert.Equal("Empty", Harness.Get<ToolStripStatusLabel>(form, "stlClipCount").Text);
            }
        }

        [Fact]
        public void StartWithAClipbookFileHoldsItsClips()
        {
            string file = Path.Combine(Harness.TempDir(), "work.cbk");
            Harness.FreshRegistry();
            Clipbook saved = new Clipbook();
            saved.setLabel("Work", true);
            saved.addClip(new DataObject(DataFormats.UnicodeText, "first"));
            saved.addClip(new DataObject(DataFormats.UnicodeText, "second"));
            // The file is saved with default options before the form opens it.
            saved.saveClipbook(file, new AppOptions());

            using (BriefClipsForm form = Harness.Start(file))
            {
                TreeNode root = Harness.Tree(form).Nodes[0];
                Assert.Equal("Work", root.Text);
                Assert.Equal(2, root.Nodes.Count);
                // The text box shows the last added clip once the file has loaded.
                Assert.Equal("second", Harness.Get<TextBox>(form, "txtClip").Text);
            }
        }

        [Fact]
        public void StartWithAMissingFileShowsTheError()
        {
            string file = Path.Combine(Harness.TempDir(), "missing.cbk");
            // Armed before Start because the error box appears during startup, inside
            // initBriefClips.
            System.Func<string> caption = Harness.CloseNextMessageBox();
            using (BriefClipsForm form = Harness.Start(file))
            {
                Assert.Equal("Error opening file", caption());
                // After the error the form falls back to a new clipbook.
                Assert.Equal("New Clipbook", Harness.Tree(form).Nodes[0].Text);
            }
            // A clipbook made for a file that does not exist yet starts as a new one and saves.
            Clipbook book = new Clipbook(file);
            book.addClip(new DataObject(DataFormats.UnicodeText, "kept"));
            Assert.True(book.saveClipbook(file, new AppOptions()));
            // Loading the file again finds the one clip, so the save created the file.
            Assert.Equal(1, new Clipbook(file).Count());
        }

        [Fact]
        public void OptionsLoadForAUserWithoutAdministratorRights()
        {
            // An ordinary user (nobody) can't write the machine hive that holds the file types.
            string dir = Harness.TempDir();
            // Copying the assembly into the temp folder makes it readable by the other user.
            string exe = Path.Combine(dir, "BriefClips.exe");
            File.Copy(typeof(AppOptions).Assembly.Location, exe);
            // Opening the folder to all users lets nobody read the copy and write under the HOME
            // set below.
            Process.Start("chmod", "-R a+rwx " + dir).WaitForExit();
            // setpriv runs the C# shell as nobody with HOME in the temp folder, and the shell only
            // constructs AppOptions.
            ProcessStartInfo psi = new ProcessStartInfo("setpriv", "--reuid=nobody --regid=nogroup --clear-groups env HOME=" + dir + " csharp -r:" + exe + " -e \"new BriefClips.AppOptions();\"");
            psi.UseShellExecute = false;
            Process user = Process.Start(psi);

            Assert.True(user.WaitForExit(60000));
            // An exit code of 0 is taken to mean that the constructor ran without failing.
            Assert.Equal(0, user.ExitCode);
        }

        [Fact]
        public void StoredPlaceholderKeyIsRefused()
        {
            Harness.FreshRegistry();
            AppSecurity.checkLicense();     // the first run stores the trial key and its time

            // Once a key and its time are stored, the check refuses the license.
            Assert.False(AppSecurity.checkLicense());
            // Building a License from the stored key and time gives the reason for the refusal.
            License license = new License(AppSecurity.getRK(), AppSecurity.getFUT());
            Assert.False(license.LicenseValid);
            Assert.Equal("The registration key is not valid.", license.invalidLicenseReason);
        }

        [Fact]
        public void RegistrationKeyBoxesTakeLettersAndDigitsAndRegisterNeedsAllFive()
        {
            Harness.FreshRegistry();
            AppSecurity.checkLicense();
            using (RegistrationDialog dialog = new RegistrationDialog())
            {
                dialog.Show();
                // On opening, the dialog shows the same reason as the License object.
                Assert.Equal("The registration key is not valid.", Harness.Get<Label>(dialog, "lblMessage").Text);
                TextBox[] boxes = new TextBox[5];
                for (int i = 0; i < 5; i++)
                {
                    boxes[i] = Harness.Get<TextBox>(dialog, "txtKey" + (i + 1));
                }
                Button register = Harness.Get<Button>(dialog, "btnRegister");

                boxes[0].Text = "AB1";
                boxes[0].Text = "AB1-";
                // Setting the text to "AB1-" leaves "AB1", so the dash is not taken.
                Assert.Equal("AB1", boxes[0].Text);

                for (int i = 0; i < 5; i++)
                {
                    boxes[i].Text = i < 4 ? "XXXXX" : "XXXX";
                }
                // Register stays disabled while the fifth box holds four characters and the other
                // four hold five.
                Assert.False(register.Enabled);
                boxes[4].Text = "XXXXX";
                Assert.True(register.Enabled);

                register.PerformClick();
                // After a refused key the status picture is visible.
                Assert.True(Harness.Get<PictureBox>(dialog, "pbxKeyValid").Visible);
                Assert.Equal("The Registration Key you entered is invalid. Please check it and try again.", Harness.Get<Label>(dialog, "lblMessage").Text);

                // A mistyped key that mixes letters and digits is refused the same way.
                Harness.Get<Label>(dialog, "lblMessage").Text = "";
                // Clearing the image lets the check below prove that the second attempt sets it
                // again.
                Harness.Get<PictureBox>(dialog, "pbxKeyValid").Image = null;
                string[] mixed = "ABCDE-F1234-5ABCD-E9876-5ZZZZ".Split('-');
                for (int i = 0; i < 5; i++)
                {
                    boxes[i].Text = mixed[i];
                }
                register.PerformClick();
                Assert.NotNull(Harness.Get<PictureBox>(dialog, "pbxKeyValid").Image);
                Assert.Equal("The Registration Key you entered is invalid. Please check it and try again.", Harness.Get<Label>(dialog, "lblMessage").Text);
                // A refused key leaves the dialog open for another try.
                Assert.True(dialog.Visible);
            }
        }
    }
}
