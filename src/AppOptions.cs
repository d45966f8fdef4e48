/*
 * Keeps the application's user settings in public fields and moves them between those fields and
 * the current user's registry hive. Loading starts from hard-coded defaults, then overlays each
 * stored value, and writes the default back for any value that is missing. It then reads the
 * recent-clipbook list, the text font and colour, the custom colours and a single email account.
 * Saving writes the same values under the same names, adds or removes a startup entry in the Run
 * key, and hands the recent list and the email account to their own methods. Value names and array
 * indexes are paired by hand, so the read and write sides must change together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Collections;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Security.Principal;

namespace BriefClips
{
    /// <summary>
    /// Holds every user setting, loads it from the current user's registry hive when built, and
    /// writes it back on demand. Building one also re-registers the .cbk and .cli file types every
    /// time an administrator runs it.
    /// </summary>
    public class AppOptions
    {
        /// <summary>
        /// Lets the shell refresh icons and Open commands for the extensions at once, without
        /// waiting for a restart or logoff.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = true)]
        static extern void SHChangeNotify(Int32 wEventId, UInt32 uFlags, IntPtr dwItem1, IntPtr dwItem2);
        /// <summary>
        /// Shell event code that says a file-type association changed; regFileTypes passes it as
        /// wEventId.
        /// </summary>
        const Int32 SHCNE_ASSOCCHANGED = 0x8000000;
        /// <summary>
        /// Flag that says dwItem1 and dwItem2 are item ID lists; both are passed as IntPtr.Zero
        /// here, which this event allows.
        /// </summary>
        const Int32 SHCNF_IDLIST = 0;

        public const int MAXRECENTCLIPBOOKS = 25;

        public bool TopMost; // true if form should be always on top
        public bool ShowInTaskbar; // true if form should be displayed in the taskbar
        public FormWindowState WindowState; // The current state of the form window: minimized, maximized, normal
        public double Opacity; // value specified must be between 0.0 (transparent) and 1.0 (opaque)
        public bool SysTrayIcon; // true if system tray icon should be displayed (must be true if form is minimized)
        public bool BalloonOnNewClip; // true if balloon should be displayed in systray when a new clip is added to the clipbook
        public bool MinOnXClick; // true if app should be minimized instead of closed when X is clicked on the form
        public bool OpenAtStartup; // true if app should be opened at start up
        public string DefaultClipbookDir; // Path to the default clipbook directory
        public bool MonitorClipboard; // true if clipboard should be monitored for new clips
        public bool CopySelectedClip; // true if selected clip items should be copied to the clipboard
        public DeleteBehavior OnClipDelete; // one of the DeleteBehavior values that indicates what to do with a clip file when its clip is deleted
        /// <summary>
        /// Parallel to ImageClipFileFormatSave: index i of both arrays refers to the same format,
        /// and the registry names BMP through ICO map to indexes 0 to 8.
        /// </summary>
        public ImageFormat[] ImageClipFileFormat; // Array of ImageFormat values identifyiing the image file formats supported for image clip files
        public bool[] ImageClipFileFormatSave; // Array of boolean values identifying if the corresponding member of ImageClipFileFormat should be saved
        public long JpegQuality; // Jpeg Image Quality (0-100)
        public bool JpegInterlaced; // is a jpeg image interlaced or progressive
        public bool PngInterlaced; // is a png image interlaced or not
        /// <summary>
        /// Can hold any number of accounts, but only the first is written to the registry and at
        /// most one is read back.
        /// </summary>
        public LinkedList<EmailAcct> EmailAccounts; // LinkedList of EmailAcct objects
        public EmailClipFormat EmailClipAs; // one of the EmailClipFormat values that indicates how to attach a clip file
        public string CCEmailAddress; // email address to cc to
        public Font TextFont; // the Font to use when saving and displaying text clips
        public Color TextColor; // the Color to use when saving and displaying text clips
        public int[] CustomColors; // array of custom colors to be used by the ColorDialog control
        /// <summary>
        /// Caps how many numbered values readOptsFromReg reads from the Recent subkey; a byte, so a
        /// stored number above 255 wraps when cast.
        /// </summary>
        public byte NumOfRecentClipbooks; // Maximum number of recent clipbooks to store
        public LinkedList<string> RecentClipbooks; // list of Recent Clipbooks

        public string LastDir; // Last directory used in a File Open/Save or folder browser dialog box       
        
        /// <summary>
        /// readOptsFromReg runs initSettings first, so every field has a default before any stored
        /// value replaces it. regFileTypes writes under HKEY_LOCAL_MACHINE, which only an
        /// administrator can write, so for any other user the options are used without it.
        /// </summary>
        public AppOptions()
        {
            readOptsFromReg();
            // Checks the token of the running process, so an administrator account running without
            // elevated rights can fail this test under User Account Control.
            if (new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
            {
                regFileTypes();
            }
        }

        private void initSettings()
        {
            TopMost = false;
            ShowInTaskbar = true;
            WindowState = System.Windows.Forms.FormWindowState.Normal;
            Opacity = 1.0;
            SysTrayIcon = true;
            BalloonOnNewClip = true;
            MinOnXClick = false;
            OpenAtStartup = false;
            DefaultClipbookDir = "";
            LastDir = DefaultClipbookDir;
            MonitorClipboard = true;
            CopySelectedClip = true;
            OnClipDelete = DeleteBehavior.DeleteFile;
            
            // The length and order of this array decide the size and meaning of
            // ImageClipFileFormatSave, which the registry code indexes from 0 to 8.
            ImageClipFileFormat = Clip.GetSupportedImageFileFormats();
            ImageClipFileFormatSave = new bool[ImageClipFileFormat.Length];
            // Only the first format (paired with the BMP registry value) is saved by default; the
            // others start false.
            ImageClipFileFormatSave[0] = true;
            for (int i = 1; i < ImageClipFileFormat.Length; i++)
            {
                ImageClipFileFormatSave[i] = false;
            }
            JpegQuality = 80;
            JpegInterlaced = false;
            PngInterlaced = false;

            EmailAccounts = new LinkedList<EmailAcct>();
            EmailClipAs = EmailClipFormat.Attached; // default is to send email as an attachment
            CCEmailAddress = "";
            
            // Also serves as the fallback for each font part (family, size, style) that
            // readOptsFromReg does not find in the registry.
            TextFont = new Font(FontFamily.GenericSansSerif, 12);
            // Alpha is 255, so ToArgb gives -16777216, the int stored under TextColor.
            TextColor = Color.FromArgb(0, 0, 0); // The default text color is black
            NumOfRecentClipbooks = 4;
            RecentClipbooks = new LinkedList<string>();

            // DefaultClipbookDir was set to "" just above, so this branch runs on every call and
            // creates or finds the My Clipbooks folder. createClipbooksDir returns null if
            // creation fails, and then both fields become null.
            if (DefaultClipbookDir == null || DefaultClipbookDir == "") // if the default clip book directory is not already set
            {
                DefaultClipbookDir = createClipbooksDir(DefaultClipbookDir); // create default clipboard directory                
                LastDir = DefaultClipbookDir;
            }            
        }

        public void writeOptsToReg()
        {
            RegistryKey RegK = null;
            // CreateSubKey opens the key if it exists and creates it otherwise, so saving works on
            // a first run.
            RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips", RegistryKeyPermissionCheck.ReadWriteSubTree);
            // first save the new options in the registry
            RegK.SetValue("MonitorClipboard", MonitorClipboard, RegistryValueKind.DWord);
            RegK.SetValue("CopySelectedClip", CopySelectedClip, RegistryValueKind.DWord);
            // The enum is stored as its integer value and cast straight back to DeleteBehavior
            // when read.
            RegK.SetValue("OnClipDelete", OnClipDelete, RegistryValueKind.DWord);

            RegK.SetValue("OpenAtStartup", OpenAtStartup, RegistryValueKind.DWord);
            // The Run key under the current user lists programs started at logon; the value holds
            // the executable path.
            RegistryKey RegOpenAtStartup = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (OpenAtStartup)
            {
                RegOpenAtStartup.SetValue("BriefClips", Application.ExecutablePath, RegistryValueKind.String);
            }
            else
            {
                // Passing false makes DeleteValue do nothing when the value is absent, so turning
                // the option off twice does not throw.
                RegOpenAtStartup.DeleteValue("BriefClips", false);
            }
            RegOpenAtStartup.Close();
            RegK.SetValue("SysTrayIcon", SysTrayIcon, RegistryValueKind.DWord);
            RegK.SetValue("BalloonOnNewClip", BalloonOnNewClip, RegistryValueKind.DWord);
            RegK.SetValue("MinOnXClick", MinOnXClick, RegistryValueKind.DWord);
            RegK.SetValue("TopMost", TopMost, RegistryValueKind.DWord);
            RegK.SetValue("ShowInTaskbar", ShowInTaskbar, RegistryValueKind.DWord);
            // FormWindowState is stored as its integer value and cast straight back on read.
            RegK.SetValue("WindowState", WindowState, RegistryValueKind.DWord);
            RegK.SetValue("DefaultClipbookDir", DefaultClipbookDir, RegistryValueKind.String);

            // Indexes 0 to 8 must match the order returned by Clip.GetSupportedImageFileFormats,
            // and the same name-to-index pairs are used in readOptsFromReg.
            RegK.SetValue("BMP", ImageClipFileFormatSave[0], RegistryValueKind.DWord);
            RegK.SetValue("JPG", ImageClipFileFormatSave[1], RegistryValueKind.DWord);
            RegK.SetValue("JpegQuality", JpegQuality, RegistryValueKind.DWord);
            RegK.SetValue("JpegInterlaced", JpegInterlaced, RegistryValueKind.DWord);
            RegK.SetValue("GIF", ImageClipFileFormatSave[2], RegistryValueKind.DWord);
            RegK.SetValue("PNG", ImageClipFileFormatSave[3], RegistryValueKind.DWord);
            RegK.SetValue("PngInterlaced", PngInterlaced, RegistryValueKind.DWord);
            RegK.SetValue("TIFF", ImageClipFileFormatSave[4], RegistryValueKind.DWord);
            RegK.SetValue("WMF", ImageClipFileFormatSave[5], RegistryValueKind.DWord);
            RegK.SetValue("EXIF", ImageClipFileFormatSave[6], RegistryValueKind.DWord);
            RegK.SetValue("EMF", ImageClipFileFormatSave[7], RegistryValueKind.DWord);
            RegK.SetValue("ICO", ImageClipFileFormatSave[8], RegistryValueKind.DWord);

            // Written before WriteRecentClipbooks, so the count stored here can differ from the
            // number of entries the recent list holds.
            RegK.SetValue("NumOfRecentClipbooks", NumOfRecentClipbooks, RegistryValueKind.DWord);
            RegK.Close();

            // Called after the main key is closed; it opens its own Recent subkey.
            WriteRecentClipbooks();

            // Font and colour settings live in their own subkey; the size is written as a string,
            // so readers must accept both text and DWord forms.
            RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips\TextFont", RegistryKeyPermissionCheck.ReadWriteSubTree);
            RegK.SetValue("FamilyName", TextFont.FontFamily.Name, RegistryValueKind.String);
            // Stored as invariant text, so a size such as 12.75 points reads back whole.
            RegK.SetValue("emSize", TextFont.Size.ToString(CultureInfo.InvariantCulture), RegistryValueKind.String);
            RegK.SetValue("FontStyle", TextFont.Style, RegistryValueKind.DWord);
            RegK.SetValue("TextColor", TextColor.ToArgb(), RegistryValueKind.DWord);
            RegK.Close();

            RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips\TextFont\CustomColors", RegistryKeyPermissionCheck.ReadWriteSubTree);
            // CustomColors must be non-null here; the constructor ensures this through
            // readOptsFromReg, which always assigns an array, possibly empty.
            for (int i = 0; i < CustomColors.Length; i++)
            {
                RegK.SetValue(i.ToString(), CustomColors[i], RegistryValueKind.DWord);
            }
            RegK.Close();

            // The email account is saved last, into its own subkey, Email\1.
            writeEmailToReg();
        }

        /// <summary>
        /// Replaces the Recent subkey's values with RecentClipbooks in list order, numbered from 1,
        /// so readOptsFromReg can read them back in the same order.
        /// </summary>
        public void WriteRecentClipbooks()
        {
            RegistryKey RegK;
            RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips\Recent", RegistryKeyPermissionCheck.ReadWriteSubTree);
            // The count is taken before deleting. The loop assumes the values are named "1" to
            // count; for three values "1", "2" and "3", all three are removed.
            int valueCnt = RegK.ValueCount;

            // Old values are cleared first so that a shorter list leaves no stale entries under
            // higher numbers that a later read would pick up.
            for (int i = 0; i < valueCnt; i++) // delete all the current recent values
            {
                try
                {
                    RegK.DeleteValue((i + 1).ToString());
                }
                catch (Exception)
                {
                    continue;
                }
            }

            int index = 1; // recent clips are stored in the registry in an array numbered from 1
            IEnumerator<string> recentEnum = RecentClipbooks.GetEnumerator();            
            while (recentEnum.MoveNext())
            {
                RegK.SetValue(index.ToString(), recentEnum.Current, RegistryValueKind.String);
                index++;
            }
            RegK.Close();
        }

        private void writeEmailToReg()
        {
            // The enumerator is advanced once to test for an account; if one exists, Current then
            // refers to the first account, which is the only one written.
            IEnumerator<EmailAcct> acctEnum = EmailAccounts.GetEnumerator();
            if (!acctEnum.MoveNext()) // there are no email accounts so remove any stored one
            {
                // Opened only to test whether it exists: DeleteSubKey with no second argument
                // throws when the subkey is missing.
                RegistryKey oldKey = Registry.CurrentUser.OpenSubKey(@"Software\BriteFen\BriefClips\Email\1");
                if (oldKey != null)
                {
                    oldKey.Close();
                    // Deleting Email\1 clears stored account values, so readEmailFromReg finds no
                    // key and leaves EmailAccounts empty.
                    Registry.CurrentUser.DeleteSubKey(@"Software\BriteFen\BriefClips\Email\1");
                }
                acctEnum.Dispose();
                return;
            }
            // only the first email account is written
            RegistryKey RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips\Email\1", RegistryKeyPermissionCheck.ReadWriteSubTree);
            // Each field is passed through AppSecurity.tripleDESEncrypt and stored as binary;
            // readEmailFromReg reverses this with tripleDESDecrypt and casts each value to byte[].
            RegK.SetValue("YourName", AppSecurity.tripleDESEncrypt(acctEnum.Current.YourName), RegistryValueKind.Binary);
            RegK.SetValue("EmailAddress", AppSecurity.tripleDESEncrypt(acctEnum.Current.EmailAddress), RegistryValueKind.Binary);
            RegK.SetValue("OutgoingServer", AppSecurity.tripleDESEncrypt(acctEnum.Current.OutgoingServer), RegistryValueKind.Binary);            
            // The port and the bool flags are stored as their ToString text, e.g. 587 becomes
            // "587" and true becomes "True", and Convert parses them back on read.
            RegK.SetValue("OutgoingPort", AppSecurity.tripleDESEncrypt(acctEnum.Current.OutgoingPort.ToString()), RegistryValueKind.Binary);            
            RegK.SetValue("SMTPReqAuth", AppSecurity.tripleDESEncrypt(acctEnum.Current.SMTPReqAuth.ToString()), RegistryValueKind.Binary);
            RegK.SetValue("SMTPUserName", AppSecurity.tripleDESEncrypt(acctEnum.Current.SMTPUserName), RegistryValueKind.Binary);
            if (acctEnum.Current.SMTPRememberPassword)
            {
                RegK.SetValue("SMTPPassword", AppSecurity.tripleDESEncrypt(acctEnum.Current.SMTPPassword), RegistryValueKind.Binary);
            }
            else
            {
                // When the password is not to be remembered, any stored one is removed, and the
                // read side then gets "" for it.
                RegK.DeleteValue("SMTPPassword", false);
            }
            RegK.SetValue("SMTPRememberPassword", AppSecurity.tripleDESEncrypt(acctEnum.Current.SMTPRememberPassword.ToString()), RegistryValueKind.Binary);
            RegK.SetValue("AcctName", AppSecurity.tripleDESEncrypt(acctEnum.Current.AcctName), RegistryValueKind.Binary);
            RegK.SetValue("Organization", AppSecurity.tripleDESEncrypt(acctEnum.Current.Organization), RegistryValueKind.Binary);
            RegK.SetValue("ReplyEmail", AppSecurity.tripleDESEncrypt(acctEnum.Current.ReplyEmail), RegistryValueKind.Binary);               
            RegK.Close();
        }

        /// <summary>
        /// Rebuilds every setting: defaults first, then stored values on top. Each value missing
        /// from the registry is written back with its default, so after the first run the keys hold
        /// a full set.
        /// </summary>
        public void readOptsFromReg()
        {
            // initSettings also makes new, empty RecentClipbooks and EmailAccounts lists, so
            // calling this again does not append duplicate entries.
            initSettings();
            RegistryKey RegK = null;
            object tmpObj = null;

            RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips", RegistryKeyPermissionCheck.ReadWriteSubTree);
            tmpObj = RegK.GetValue("MonitorClipboard");
            if (tmpObj == null)
            {
                RegK.SetValue("MonitorClipboard", MonitorClipboard, RegistryValueKind.DWord);
            }
            else
            {
                // Only a stored 1 means true; any other integer, such as 2, gives false. The cast
                // assumes the value is a DWord, as writeOptsToReg stores it.
                MonitorClipboard = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("CopySelectedClip");
            if (tmpObj == null)
            {
                RegK.SetValue("CopySelectedClip", CopySelectedClip, RegistryValueKind.DWord);
            }
            else
            {
                CopySelectedClip = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("OnClipDelete");
            if (tmpObj == null)
            {
                RegK.SetValue("OnClipDelete", OnClipDelete, RegistryValueKind.DWord);
            }
            else
            {
                // Unboxing the stored int straight to the enum works because DeleteBehavior has an
                // int underlying type; an out-of-range number is kept as is.
                OnClipDelete = (DeleteBehavior)tmpObj;
            }

            tmpObj = RegK.GetValue("OpenAtStartup");
            if (tmpObj == null)
            {
                RegK.SetValue("OpenAtStartup", OpenAtStartup, RegistryValueKind.DWord);
            }
            else
            {
                OpenAtStartup = ((int)tmpObj == 1) ? true : false;
            }
            
            tmpObj = RegK.GetValue("SysTrayIcon");
            if (tmpObj == null)
            {
                RegK.SetValue("SysTrayIcon", SysTrayIcon, RegistryValueKind.DWord);
            }
            else
            {
                SysTrayIcon = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("BalloonOnNewClip"); 
            if (tmpObj == null)
            {
                RegK.SetValue("BalloonOnNewClip", BalloonOnNewClip, RegistryValueKind.DWord);
            }
            else
            {
                BalloonOnNewClip = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("MinOnXClick"); 
            if (tmpObj == null)
            {
                RegK.SetValue("MinOnXClick", MinOnXClick, RegistryValueKind.DWord);
            }
            else
            {
                MinOnXClick = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("TopMost");
            if (tmpObj == null)
            {
                RegK.SetValue("TopMost", TopMost, RegistryValueKind.DWord);
            }
            else
            {
                TopMost = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("ShowInTaskbar");
            if (tmpObj == null)
            {
                RegK.SetValue("ShowInTaskbar", ShowInTaskbar, RegistryValueKind.DWord);
            }
            else
            {
                ShowInTaskbar = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("WindowState");
            if (tmpObj == null)
            {
                RegK.SetValue("WindowState", WindowState, RegistryValueKind.DWord);
            }
            else {
                WindowState = (FormWindowState)tmpObj;
            }

            tmpObj = RegK.GetValue("DefaultClipbookDir");
            if (tmpObj == null)
            {
                // On a first run this stores the My Clipbooks path created by initSettings, or
                // null if that folder could not be created.
                RegK.SetValue("DefaultClipbookDir", DefaultClipbookDir, RegistryValueKind.String);
            }
            else
            {
                DefaultClipbookDir = (string)tmpObj;
            }

            tmpObj = RegK.GetValue("BMP");
            if (tmpObj == null)
            {
                RegK.SetValue("BMP", ImageClipFileFormatSave[0], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[0] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("JPG");
            if (tmpObj == null)
            {
                RegK.SetValue("JPG", ImageClipFileFormatSave[1], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[1] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("JpegQuality");
            if (tmpObj == null)
            {
                RegK.SetValue("JpegQuality", JpegQuality, RegistryValueKind.DWord);
            }
            else
            {
                // The stored DWord comes back as an int and widens to the long field; no range
                // check is done, so a stored 150 stays 150.
                JpegQuality = (int)tmpObj;
            }

            tmpObj = RegK.GetValue("JpegInterlaced");
            if (tmpObj == null)
            {
                RegK.SetValue("JpegInterlaced", JpegInterlaced, RegistryValueKind.DWord);
            }
            else
            {
                JpegInterlaced = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("GIF");
            if (tmpObj == null)
            {
                RegK.SetValue("GIF", ImageClipFileFormatSave[2], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[2] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("PNG");
            if (tmpObj == null)
            {
                RegK.SetValue("PNG", ImageClipFileFormatSave[3], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[3] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("PngInterlaced");
            if (tmpObj == null)
            {
                RegK.SetValue("PngInterlaced", PngInterlaced, RegistryValueKind.DWord);
            }
            else
            {
                PngInterlaced = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("TIFF");
            if (tmpObj == null)
            {
                RegK.SetValue("TIFF", ImageClipFileFormatSave[4], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[4] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("WMF");
            if (tmpObj == null)
            {
                RegK.SetValue("WMF", ImageClipFileFormatSave[5], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[5] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("EXIF");
            if (tmpObj == null)
            {
                RegK.SetValue("EXIF", ImageClipFileFormatSave[6], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[6] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("EMF");
            if (tmpObj == null)
            {
                RegK.SetValue("EMF", ImageClipFileFormatSave[7], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[7] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("ICO");
            if (tmpObj == null)
            {
                RegK.SetValue("ICO", ImageClipFileFormatSave[8], RegistryValueKind.DWord);
            }
            else
            {
                ImageClipFileFormatSave[8] = ((int)tmpObj == 1) ? true : false;
            }

            tmpObj = RegK.GetValue("NumOfRecentClipbooks");
            if (tmpObj == null)
            {
                RegK.SetValue("NumOfRecentClipbooks", NumOfRecentClipbooks, RegistryValueKind.DWord);
            }
            else
            {
                // Only the low byte is kept, e.g. a stored 260 becomes 4.
                NumOfRecentClipbooks = (byte)(int)tmpObj;
            }

            RegK.Close();

            // Reads values "1", "2" and so on up to NumOfRecentClipbooks and stops at the first
            // missing number. With a limit of 4 and six stored entries, only the first four are
            // read.
            RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips\Recent", RegistryKeyPermissionCheck.ReadWriteSubTree);
            int i;
            for (i = 1; i <= NumOfRecentClipbooks; i++)
            {
                tmpObj = RegK.GetValue(i.ToString());
                if (tmpObj == null)
                {
                    break;
                }
                RecentClipbooks.AddLast((string)tmpObj);
            }
            RegK.Close();

            RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips\TextFont", RegistryKeyPermissionCheck.ReadWriteSubTree);
            // These start from the default font, so a missing part keeps its default while the
            // parts that are found replace it.
            string familyName = TextFont.FontFamily.Name;
            float emSize = TextFont.Size;
            FontStyle fStyle = TextFont.Style;
            tmpObj = RegK.GetValue("FamilyName");
            if (tmpObj == null)
            {
                RegK.SetValue("FamilyName", TextFont.FontFamily.Name, RegistryValueKind.String);
            }
            else
            {
                familyName = (string)tmpObj;
            }
            tmpObj = RegK.GetValue("emSize");
            if (tmpObj == null)
            {
                // Here the size goes in as a DWord, which converts 12.0 to the integer 12; the
                // conversion below accepts either form.
                RegK.SetValue("emSize", TextFont.Size, RegistryValueKind.DWord);
            }
            else
            {
                // emSize comes back as invariant text, or as an int where it was written as a
                // DWord, so Convert is needed to turn it into a float.
                emSize = (float)Convert.ToDouble(tmpObj, CultureInfo.InvariantCulture);
            }
            tmpObj = RegK.GetValue("FontStyle");
            if (tmpObj == null)
            {
                RegK.SetValue("FontStyle", TextFont.Style, RegistryValueKind.DWord);
            }
            else
            {
                // FontStyle is a flags enum with an int underlying type, so combined styles such
                // as Bold and Italic (value 3) come back whole.
                fStyle = (FontStyle)tmpObj;
            }
            // A new Font is built from the three parts; an unknown family name makes the Font
            // constructor fall back to a default family.
            TextFont = new Font(familyName, emSize, fStyle);

            tmpObj = RegK.GetValue("TextColor");
            if (tmpObj == null)
            {
                RegK.SetValue("TextColor", TextColor.ToArgb(), RegistryValueKind.DWord);
            }
            else
            {
                // The stored int is a full ARGB value including alpha, e.g. -16777216 gives opaque
                // black.
                TextColor = Color.FromArgb((int)tmpObj);
            }
            RegK.Close();

            RegK = Registry.CurrentUser.CreateSubKey(@"Software\BriteFen\BriefClips\TextFont\CustomColors", RegistryKeyPermissionCheck.ReadWriteSubTree);
            // The array is sized from the number of stored values and filled by name "0" to
            // count-1; with no values it is empty.
            CustomColors = new int[RegK.ValueCount];
            for (i = 0; i < RegK.ValueCount; i++)
            {
                tmpObj = RegK.GetValue(i.ToString());
                if (tmpObj == null)
                {
                    // A number with no value under that name gets white written to the registry,
                    // while its array slot keeps 0.
                    RegK.SetValue(i.ToString(), Color.White.ToArgb(), RegistryValueKind.DWord);
                }
                else
                {
                    CustomColors[i] = (int)tmpObj;
                }
            }
            RegK.Close();

            // Runs after initSettings has emptied EmailAccounts, so it adds at most one account.
            readEmailFromReg();
        }

        private void readEmailFromReg()
        {
            object tmpObj;
            // OpenSubKey returns null when the key does not exist, so no email key is created
            // while reading.
            RegistryKey RegK = Registry.CurrentUser.OpenSubKey(@"Software\BriteFen\BriefClips\Email\1", RegistryKeyPermissionCheck.ReadSubTree);
            if (RegK == null) // if there are no email settings stored in the registry
            {
                return;
            }
            EmailAcct acct = new EmailAcct();
            tmpObj = RegK.GetValue("YourName");
            acct.YourName = tmpObj == null ? "" : AppSecurity.tripleDESDecrypt((byte[])tmpObj);
            tmpObj = RegK.GetValue("EmailAddress");
            acct.EmailAddress = tmpObj == null ? "" : AppSecurity.tripleDESDecrypt((byte[])tmpObj);
            tmpObj = RegK.GetValue("OutgoingServer");
            acct.OutgoingServer = tmpObj == null ? "" : AppSecurity.tripleDESDecrypt((byte[])tmpObj);
            tmpObj = RegK.GetValue("OutgoingPort");
            // A missing port defaults to 25; a stored value must decrypt to digits for
            // Convert.ToInt32, or it throws FormatException.
            acct.OutgoingPort = tmpObj == null ? 25 : Convert.ToInt32(AppSecurity.tripleDESDecrypt((byte[])tmpObj));
            tmpObj = RegK.GetValue("SMTPReqAuth");
            // Convert.ToBoolean accepts the "True" and "False" text that writeEmailToReg stores,
            // in any letter case.
            acct.SMTPReqAuth = tmpObj == null ? false : Convert.ToBoolean(AppSecurity.tripleDESDecrypt((byte[])tmpObj));
            tmpObj = RegK.GetValue("SMTPUserName");
            acct.SMTPUserName = tmpObj == null ? "" : AppSecurity.tripleDESDecrypt((byte[])tmpObj);
            tmpObj = RegK.GetValue("SMTPPassword");
            acct.SMTPPassword = tmpObj == null ? "" : AppSecurity.tripleDESDecrypt((byte[])tmpObj);
            tmpObj = RegK.GetValue("SMTPRememberPassword");
            acct.SMTPRememberPassword = tmpObj == null ? false : Convert.ToBoolean(AppSecurity.tripleDESDecrypt((byte[])tmpObj));
            tmpObj = RegK.GetValue("AcctName");
            acct.AcctName = tmpObj == null ? "" : AppSecurity.tripleDESDecrypt((byte[])tmpObj);
            tmpObj = RegK.GetValue("Organization");
            acct.Organization = tmpObj == null ? "" : AppSecurity.tripleDESDecrypt((byte[])tmpObj);
            tmpObj = RegK.GetValue("ReplyEmail");
            acct.ReplyEmail = tmpObj == null ? "" : AppSecurity.tripleDESDecrypt((byte[])tmpObj);
            // The account is added only after every field is read, so a failure while decoding a
            // field adds no account at all.
            EmailAccounts.AddLast(acct);
            RegK.Close();
        }

        /// <summary>
        /// Returns the folder to use: the given path, or My Clipbooks under the user's Documents
        /// folder when the path is null or empty, creating it if needed. Returns null if creation
        /// fails.
        /// </summary>
        public string createClipbooksDir(string path)
        {
            string ClipbooksDir = "";
            // if no path is passed into the function then use the default Clipbook directory
            if (path == null || path == "")
            {
                ClipbooksDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\My Clipbooks";
            }
            else
            {
                ClipbooksDir = path;
            }
            if (!System.IO.Directory.Exists(ClipbooksDir))
            {
                try // doesn't already exist so create the directory
                {
                    System.IO.DirectoryInfo diClipbooksDir = System.IO.Directory.CreateDirectory(ClipbooksDir);
                    // FullName makes a path created here absolute, e.g. a relative "Clips" becomes
                    // the full path under the current directory; a folder that already exists is
                    // returned as given.
                    ClipbooksDir = diClipbooksDir.FullName;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
            return ClipbooksDir;
        }

        public void regFileTypes()
        {
            // Associate the clipbook and clip file types with this application
            RegistryKey myKey = Registry.ClassesRoot.CreateSubKey(@"Applications\BriefClips.exe\shell\Open\Command");
            // The empty name sets the key's default value. Quoting both the executable path and %1
            // keeps paths with spaces whole, so Main receives the file path as args[0].
            myKey.SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.ClassesRoot.CreateSubKey(@"Applications\BriefClips.exe\SupportedTypes");
            myKey.SetValue(".cbk", "", RegistryValueKind.String);
            myKey.SetValue(".cli", "", RegistryValueKind.String);
            myKey.Close();

            // The Open commands and extension mappings go under HKEY_LOCAL_MACHINE, which is why
            // the constructor calls this only for administrators.
            myKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\ClipbookFile\shell\Open\Command");
            myKey.SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\.cbk");
            // Maps the extension to the ClipbookFile class, whose Open command was written just
            // above.
            myKey.SetValue("", "ClipbookFile", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\.cbk\DefaultIcon");
            // The ",0" suffix selects the first icon resource in the executable.
            myKey.SetValue("", Application.ExecutablePath + ",0", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.ClassesRoot.CreateSubKey(@"ClipbookFile\DefaultIcon");
            myKey.SetValue("", Application.ExecutablePath + ",0", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\ClipFile\shell\Open\Command");
            myKey.SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\.cli");
            myKey.SetValue("", "ClipFile", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\.cli\DefaultIcon");
            myKey.SetValue("", Application.ExecutablePath + ",0", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.ClassesRoot.CreateSubKey(@"ClipFile\DefaultIcon");
            myKey.SetValue("", Application.ExecutablePath + ",0", RegistryValueKind.String);
            myKey.Close();

            myKey = Registry.ClassesRoot.CreateSubKey(@".cbk\DefaultIcon");
            myKey.SetValue("", Application.ExecutablePath + ",0", RegistryValueKind.String);
            myKey.Close();
            myKey = Registry.ClassesRoot.CreateSubKey(@".cli\DefaultIcon");
            myKey.SetValue("", Application.ExecutablePath + ",0", RegistryValueKind.String);
            myKey.Close();
            // Sent last, after every key is written and closed, so the shell reads the finished
            // associations.
            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Expects a full key name that begins with a root such as HKEY_CURRENT_USER.
        /// Registry.GetValue returns null when the key is missing, and here null also when it has
        /// no default value, so true needs both.
        /// </summary>
        public static bool keyExists(string key)
        {
            return Registry.GetValue(key, "", null) != null ? true : false;
        }
    }
}
