/*
 * Drives the options dialog through its private controls, reached by reflection, and checks both
 * the live form and what a new AppOptions reads back from the stored settings. Each test arms a
 * WhenOpen handler before clicking Tools Options, because that click opens the dialog modally and
 * returns only once it closes. One test accepts a full set of changes; the other cancels, then
 * tries OK with an invalid email address, and expects neither attempt to change anything.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace BriefClips.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// The name must match a field of the dialog exactly.
        /// </summary>
        static T Control<T>(OptionsDialog dialog, string name)
        {
            return Harness.Get<T>(dialog, name);
        }

        static void FillAccount(OptionsDialog dialog, string address)
        {
            Control<TextBox>(dialog, "txtAcctName").Text = "Work";
            Control<TextBox>(dialog, "txtYourName").Text = "Ann Smith";
            Control<TextBox>(dialog, "txtEmailAddress").Text = address;
            Control<TextBox>(dialog, "txtOutgoingServer").Text = "127.0.0.1";
            // NumericUpDown takes a decimal, and the value must lie within the control's Minimum
            // and Maximum.
            Control<NumericUpDown>(dialog, "nudOutgoingPort").Value = 2525;
            Control<CheckBox>(dialog, "chkSMTPReqAuth").Checked = true;
            Control<TextBox>(dialog, "txtSMTPUserName").Text = "ann";
            Control<TextBox>(dialog, "txtSMTPPassword").Text = "secret";
            Control<CheckBox>(dialog, "chkSMTPRememberPassword").Checked = true;
        }

        [Fact]
        public void OkAppliesTheOptionsAndStoresThem()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                Harness.WhenOpen<OptionsDialog>(dialog => {
                    Assert.Equal(4, Control<TabControl>(dialog, "tabOptions").TabPages.Count);
                    Control<CheckBox>(dialog, "chkTopMost").Checked = true;
                    Control<CheckBox>(dialog, "chkCopySelectedClip").Checked = false;
                    // The cast assumes the combo's items are in the same order as the
                    // DeleteBehavior values.
                    Control<ComboBox>(dialog, "cboOnClipDelete").SelectedIndex = (int)DeleteBehavior.Ask;
                    Control<NumericUpDown>(dialog, "nudNumOfRecentClipbooks").Value = 7;
                    // Item 3 of the image format list maps to index 3 of ImageClipFileFormatSave
                    // below.
                    Control<CheckedListBox>(dialog, "clbImageFormats").SetItemChecked(3, true);
                    Control<NumericUpDown>(dialog, "nudJpegQuality").Value = 55;
                    // Opacity is entered as a percent: 90 becomes 0.9 on the form, compared to two
                    // decimals.
                    Control<NumericUpDown>(dialog, "nudOpacity").Value = 90;
                    FillAccount(dialog, "ann@example.com");
                    Control<Button>(dialog, "btnOK").PerformClick();
                });

                Harness.Get<ToolStripMenuItem>(form, "mniToolsOptions").PerformClick();

                Assert.True(form.TopMost);
                Assert.True(Harness.Get<ToolStripButton>(form, "btnTopMost").Checked);
                Assert.Equal(0.9, form.Opacity, 2);
            }
            // Built after the form is disposed, so the values can only come from what OK stored.
            AppOptions stored = new AppOptions();
            Assert.True(stored.TopMost);
            Assert.False(stored.CopySelectedClip);
            Assert.Equal(DeleteBehavior.Ask, stored.OnClipDelete);
            Assert.Equal(7, stored.NumOfRecentClipbooks);
            Assert.True(stored.ImageClipFileFormatSave[3]);
            Assert.Equal(55, stored.JpegQuality);
            // Exactly one account is expected, the one filled in above.
            EmailAcct account = Assert.Single(stored.EmailAccounts);
            Assert.Equal("Work", account.AcctName);
            Assert.Equal("Ann Smith", account.YourName);
            Assert.Equal("ann@example.com", account.EmailAddress);
            Assert.Equal("127.0.0.1", account.OutgoingServer);
            Assert.Equal(2525, account.OutgoingPort);
            Assert.True(account.SMTPReqAuth);
            Assert.Equal("ann", account.SMTPUserName);
            Assert.Equal("secret", account.SMTPPassword);
            Assert.True(account.SMTPRememberPassword);
        }

        [Fact]
        public void CancelChangesNothingAndABadAddressIsRefused()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                ToolStripMenuItem options = Harness.Get<ToolStripMenuItem>(form, "mniToolsOptions");
                Harness.WhenOpen<OptionsDialog>(dialog => {
                    Control<CheckBox>(dialog, "chkTopMost").Checked = true;
                    // Cancel is expected to drop the TopMost change made above it.
                    Control<Button>(dialog, "btnCancel").PerformClick();
                });
                options.PerformClick();
                Assert.False(form.TopMost);

                Func<string> caption = null;
                bool stayedOpen = false;
                Harness.WhenOpen<OptionsDialog>(dialog => {
                    // TopMost is also checked, so the test shows that one bad address holds back
                    // every option, not just the account.
                    FillAccount(dialog, "not an address");
                    Control<CheckBox>(dialog, "chkTopMost").Checked = true;
                    // Armed inside the dialog so its timer closes the refusal box shown during the
                    // OK click.
                    caption = Harness.CloseNextMessageBox();
                    Control<Button>(dialog, "btnOK").PerformClick();
                    stayedOpen = dialog.Visible;
                    dialog.Close();
                });
                options.PerformClick();

                Assert.Equal("Invalid address", caption());
                Assert.True(stayedOpen);
                // TopMost stays off and no account is added, so none of the options were applied.
                Assert.False(form.TopMost);
                Assert.Empty(form.AppOpts.EmailAccounts);
            }
            // Nothing was stored either, as a new AppOptions reads TopMost as off.
            Assert.False(new AppOptions().TopMost);
        }
    }
}
