/*
 * Tests the main window of BriefClips end to end: screen capture into clips, tray icon clicks,
 * saving an image in five formats, the always-on-top option, closing behaviour, registry entries,
 * online help and the about box. Each test opens the form through Harness.Start and reaches
 * private controls and methods by their names. Where a click opens a modal window, the callback
 * that drives that window is registered with Harness.WhenOpen before the click. Several tests
 * depend on real system state: another process's window, the registry, the BROWSER variable and
 * temporary folders.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace BriefClips.Tests
{
    public class WindowTests
    {
        [Fact]
        public void ScreenshotCopiesTheChosenRegion()
        {
            Bitmap screen = new Bitmap(100, 80);
            screen.SetPixel(20, 30, Color.Blue);

            Bitmap region = Screenshot.CopyBmpRect(screen, new Rectangle(20, 30, 10, 5));

            Assert.Equal(new Size(10, 5), region.Size);
            Assert.Equal(Color.Blue.ToArgb(), region.GetPixel(0, 0).ToArgb());
            // A rectangle of zero width gives null rather than an empty bitmap.
            Assert.Null(Screenshot.CopyBmpRect(screen, new Rectangle(20, 30, 0, 5)));
        }

        [Fact]
        public void DraggedRegionBecomesAnImageClipAndEscapeAddsNone()
        {
            // Another program's window of a known colour, which paints itself when uncovered,
            // fills the screen under BriefClips.
            const string lime = "var f = new System.Windows.Forms.Form(); f.BackColor = System.Drawing.Color.Lime; f.StartPosition = System.Windows.Forms.FormStartPosition.Manual; f.Bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds; System.Windows.Forms.Application.Run(f);";
            Process behind = Process.Start("csharp", "-r:System.Windows.Forms -r:System.Drawing -e \"" + lime + "\"");
            try
            {
                // Waits up to 20000 ms until pixel (600, 500) of a full-screen grab is lime. This
                // makes sure the background window has painted before anything is captured.
                Assert.True(Harness.PumpUntil(() => { using (Bitmap screen = Screenshot.grabFullScreen()) { return screen.GetPixel(600, 500).ToArgb() == Color.Lime.ToArgb(); } }, 20000));
                using (BriefClipsForm form = Harness.Start())
                {
                    // A drag from one screen point to another, whatever the window's border.
                    Harness.WhenOpen<Screenshot>(shot => {
                        Harness.PumpUntil(() => false, 300);    // the window manager places it
                        Point start = new Point(form.Left + 100, form.Top + 100);
                        // The drag start is converted to the screenshot window's client
                        // coordinates, so the event arguments match the cursor position whatever
                        // border the window manager adds.
                        Point down = shot.PointToClient(start);
                        Cursor.Position = start;
                        // The cursor is moved before each mouse event, so the handler sees the
                        // same point through Cursor.Position and through the event arguments.
                        Harness.Call(shot, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, down.X, down.Y, 0));
                        Cursor.Position = new Point(start.X + 40, start.Y + 30);
                        Harness.Call(shot, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, down.X + 40, down.Y + 30, 0));
                    });
                    Harness.Get<ToolStripButton>(form, "btnScreenshot").PerformClick();

                    // Exactly one clip node under the first clipbook node means the drag added a
                    // single clip.
                    Assert.Single(Harness.Tree(form).Nodes[0].Nodes);
                    Bitmap clip = (Bitmap)Harness.Get<PictureBox>(form, "pbxClip").Image;
                    // The size comes from the drag offsets: +40 horizontally and +30 vertically
                    // give a 40×30 clip.
                    Assert.Equal(new Size(40, 30), clip.Size);
                    // The centre pixel (20, 15) must be the background's lime. This shows
                    // BriefClips' own window was not in the captured pixels, even though it is
                    // visible again afterwards.
                    Assert.Equal(Color.Lime.ToArgb(), clip.GetPixel(20, 15).ToArgb());
                    Assert.True(form.Visible);

                    // Pressing Escape in the screenshot window cancels it, so the tray command
                    // that follows must leave the clip count at one.
                    Harness.WhenOpen<Screenshot>(shot => Harness.Call(shot, "Screenshot_KeyDown", shot, new KeyEventArgs(Keys.Escape)));
                    Harness.Get<ToolStripMenuItem>(form, "cmnuSysTrayScreenshot").PerformClick();
                    Assert.Single(Harness.Tree(form).Nodes[0].Nodes);
                }
            }
            finally
            {
                behind.Kill();
            }
        }

        [Fact]
        public void TrayIconLeftClickRestoresTheMinimisedWindowAndRightClickOnlyOpensTheMenu()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                form.WindowState = FormWindowState.Minimized;
                Assert.True(Harness.PumpUntil(() => !form.Visible), "minimised to the tray");
                // The icon's own window gets the button as the runtime hands it a click.
                Form icon = Harness.Get<Form>(Harness.Get<NotifyIcon>(form, "notifyIcon"), "window");
                ContextMenuStrip menu = Harness.Get<ContextMenuStrip>(form, "cmnuSysTray");
                bool menuOpened = false;
                menu.Opened += (s, e) => menuOpened = true;

                // A right-button release must open the tray menu and leave the window minimised.
                TrayButtonUp(icon, 0x0205);     // WM_RBUTTONUP
                Assert.True(menuOpened, "tray menu opened");
                Assert.Equal(FormWindowState.Minimized, form.WindowState);
                // The menu is closed so that the left click reaches an icon with no menu still
                // open.
                menu.Close();

                TrayButtonUp(icon, 0x0202);     // WM_LBUTTONUP
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.True(form.Visible);
            }
        }

        static void TrayButtonUp(Form icon, int message)
        {
            // Zero wParam and lParam are passed because only the message number is meant to
            // matter. The message goes straight to the icon window's WndProc rather than through
            // the message queue.
            object[] args = { Message.Create(icon.Handle, message, IntPtr.Zero, IntPtr.Zero) };
            Harness.Call(icon, "WndProc", args);
            // Pumps for 300 ms so that work queued by the message runs before the caller asserts.
            Harness.PumpUntil(() => false, 300);
        }

        [Fact]
        public void SaveImageWritesEachFormatByItsExtension()
        {
            string dir = Harness.TempDir();
            using (BriefClipsForm form = Harness.Start())
            {
                // A plain 24×16 bitmap is added to the clipbook and then to the tree, so the save
                // command has a selected image clip.
                ClipInfo clip = Harness.Book(form).addClip(new DataObject(DataFormats.Bitmap, new Bitmap(24, 16)));
                Harness.Call(form, "addNodeToTree", clip);
                ImageFormat[] formats = { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Png, ImageFormat.Tiff };
                string[] extensions = { ".bmp", ".jpg", ".gif", ".png", ".tiff" };
                // The two arrays are parallel. Index i pairs an extension with the format the
                // saved file must decode as, compared by RawFormat.Guid.
                for (int i = 0; i < extensions.Length; i++)
                {
                    // Each dialog opens on an empty folder: Mono's file dialog can hang on closing
                    // while it still makes thumbnails of the images it lists.
                    string folder = Directory.CreateDirectory(Path.Combine(dir, extensions[i].Substring(1))).FullName;
                    // LastDir is given with a trailing separator, so the dialog opens in this
                    // empty folder.
                    form.AppOpts.LastDir = folder + Path.DirectorySeparatorChar;
                    string file = Path.Combine(folder, "picture" + extensions[i]);
                    // The dialog is recognised by its type name alone.
                    Harness.WhenOpen(f => f.GetType().Name == "DialogForm", dialog => ChooseFile(dialog, file));
                    Harness.Get<ToolStripMenuItem>(form, "cmnuImageSave").PerformClick();

                    using (Image saved = Image.FromFile(file))
                    {
                        Assert.Equal(formats[i].Guid, saved.RawFormat.Guid);
                        Assert.Equal(new Size(24, 16), saved.Size);
                    }
                }
            }
        }

        /// <summary>Types the file name into a file dialog and presses its Save button.</summary>
        static void ChooseFile(Form dialog, string file)
        {
            // Runs in two passes. Every editable combo box first gets the full path, and only then
            // is Save pressed; pressing first would save before any name is typed.
            foreach (Control control in AllControls(dialog))
            {
                ComboBox box = control as ComboBox;
                if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown) { box.Text = file; }
            }
            foreach (Control control in AllControls(dialog))
            {
                // The ampersand mnemonic marker is removed, so that "&Save" also matches.
                if (control is Button && control.Text.Replace("&", "") == "Save") { ((Button)control).PerformClick(); }
            }
        }

        /// <summary>
        /// Walks the tree depth first, yielding each control before its descendants.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in AllControls(control)) { yield return child; }
            }
        }

        [Fact]
        public void AlwaysOnTopIsSetAndStored()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                Harness.Get<ToolStripButton>(form, "btnTopMost").PerformClick();
                Assert.True(form.TopMost);
                // A fresh AppOptions must read true, which shows the option was stored and not
                // only set on the form.
                Assert.True(new AppOptions().TopMost);

                // The tray menu item flips the same option back, and the stored value follows.
                Harness.Get<ToolStripMenuItem>(form, "cmnuSysTrayTOP").PerformClick();
                Assert.False(form.TopMost);
                Assert.False(new AppOptions().TopMost);
            }
        }

        [Fact]
        public void WithMinOnXClickTheCloseBoxKeepsTheWindowWhileExitAndAltF4Close()
        {
            // The form is not in a using block, because exiting is expected to dispose it.
            BriefClipsForm form = Harness.Start();
            form.AppOpts.MinOnXClick = true;
            form.Close();
            // With MinOnXClick set, Close must leave the form alive.
            Assert.False(form.IsDisposed);

            bool iconReleased = false;
            Harness.Get<NotifyIcon>(form, "notifyIcon").Disposed += (s, e) => iconReleased = true;
            Harness.Get<ToolStripMenuItem>(form, "mniClipbookExitBriefClips").PerformClick();
            Assert.True(form.IsDisposed);
            // Exiting from the menu must also dispose the tray icon, which the Disposed handler
            // records.
            Assert.True(iconReleased, "tray icon released with the window");

            form = Harness.Restart();
            form.AppOpts.MinOnXClick = true;
            // Alt+F4 is sent to the key handler first. Because of this, the Close that follows
            // disposes the form even though MinOnXClick is set.
            Harness.Call(form, "BriefClipsForm_KeyDown", form, new KeyEventArgs(Keys.Alt | Keys.F4));
            form.Close();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void StartRegistersTheFileTypesAndOpenAtStartupWritesTheRunValue()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                // An empty value name reads the key's default value. The null default makes a
                // missing entry fail the assertion.
                Assert.Equal("ClipbookFile", Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\.cbk", "", null));
                Assert.Equal("ClipFile", Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\.cli", "", null));
                Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"", Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\ClipbookFile\shell\Open\Command", "", null));

                const string run = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Run";
                form.AppOpts.OpenAtStartup = true;
                form.AppOpts.writeOptsToReg();
                // The Run value holds the bare executable path, without the quoting and %1
                // argument used by the open command.
                Assert.Equal(Application.ExecutablePath, Registry.GetValue(run, "BriefClips", null));
                form.AppOpts.OpenAtStartup = false;
                form.AppOpts.writeOptsToReg();
                // Writing the options with OpenAtStartup false must remove the Run value, not
                // leave it empty.
                Assert.Null(Registry.GetValue(run, "BriefClips", null));
            }
        }

        [Fact]
        public void OnlineHelpHandsItsAddressToTheDesktopOpener()
        {
            // With no desktop running, xdg-open hands the address to the program in BROWSER.
            string dir = Harness.TempDir();
            string opened = Path.Combine(dir, "opened");
            string browser = Path.Combine(dir, "browser");
            // The script writes its first argument into the file "opened", which the test then
            // reads.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            using (BriefClipsForm form = Harness.Start())
            {
                Harness.Get<ToolStripMenuItem>(form, "mniHelpOnlineHelp").PerformClick();

                // Trim removes the newline that echo adds. The wait allows up to 10000 ms, because
                // the opener runs as a separate process.
                Assert.True(Harness.PumpUntil(() => File.Exists(opened) && File.ReadAllText(opened).Trim() == Properties.Resources.HelpURL, 10000));
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void AboutBoxShowsTheVersion()
        {
            using (BriefClipsForm form = Harness.Start())
            {
                string version = null;
                Harness.WhenOpen<AboutBox>(about => {
                    version = Harness.Get<Label>(about, "lblVersion").Text;
                    about.Close();
                });
                Harness.Get<ToolStripMenuItem>(form, "mniHelpAbout").PerformClick();
                // The label must read "Version " followed by the version resource.
                Assert.Equal("Version " + Properties.Resources.Version, version);
            }
        }
    }
}
