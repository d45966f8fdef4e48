/*
 * Holds one clipboard snapshot in up to four formats (bitmap, HTML, RTF, Unicode text) as public
 * fields. SetData stores each format; for HTML it can instead read the registered "HTML Format"
 * bytes straight from the Windows clipboard through the native imports. After storing HTML it runs
 * parseHTML, which splits off the clipboard header, pulls out the source address and inserts a
 * base element. GetDataPresent and GetData look values up by format name. ToClipboard builds a
 * Windows Forms data object from a list of format names, using RawHTML rather than Html for the
 * HTML entry.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace BriefClips
{
    public class ClipData
    {
        #region Members and Declarations
        public string UnicodeText;
        public string Rtf;
        public string Html; // This is the clipboard html formatted for sources which create it: FF, IE, < ?
        public Encoding utf8;
        public string ParsedHtml; // This is actual valid parsed html, no clipboard stuff.
        public string SourceURL;
        /// <summary>
        /// SetData stores its own copy here, built from the bitmap passed in.
        /// </summary>
        public Bitmap bmp;
        /// <summary>
        /// Set by GetHtml through Windows Forms or by SetRawHtml; ToClipboard writes this, not
        /// Html, for the HTML format.
        /// </summary>
        public string RawHTML; //dumps raw info from the clipboard for furthur inspection

        /// <summary>
        /// Native clipboard and global memory calls that GetHtml and SetHtml use to move the "HTML
        /// Format" data as raw bytes.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr GetClipboardData(uint uFormat);
        [DllImport("user32.dll")]
        static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool OpenClipboard(IntPtr hWndNewOwner);
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool CloseClipboard();
        [DllImport("user32.dll", SetLastError = true)]
        static extern uint RegisterClipboardFormatA(string lpszFormat);
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool IsClipboardFormatAvailable(uint format);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr GlobalLock(IntPtr hMem);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern uint GlobalSize(IntPtr hMem);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr GlobalUnlock(IntPtr hMem);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern void FreeHGlobal(IntPtr hMem);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern double GetLastError();

        /// <summary>
        /// Keep the handle and error code from the last SetHtml call.
        /// </summary>
        IntPtr res;
        double err;
        private string[] fmts;

        #endregion

        #region Member Functions

        /// <summary>
        /// Registering the same name returns the same format id on every call. If the format is not
        /// on the clipboard, Html and RawHTML keep their old values.
        /// </summary>
        private void GetHtml()
        {
            uint format = RegisterClipboardFormatA("HTML Format");
            if (IsClipboardFormatAvailable(format))
            {
                if (OpenClipboard(IntPtr.Zero))
                {
                    IntPtr ptr = GetClipboardData(format);
                    IntPtr ptrLoc = GlobalLock(ptr);
                    uint ptrSize = GlobalSize(ptr);
                    // The buffer takes the whole global block, so the null bytes that pad it after
                    // the markup are trimmed off.
                    byte[] rawdata = new byte[ptrSize];
                    Marshal.Copy(ptrLoc, rawdata, 0, (int)ptrSize);
                    this.Html = Encoding.UTF8.GetString(rawdata).TrimEnd('\0');
                    // Unlock before closing, so the block is released while the clipboard is still
                    // open.
                    GlobalUnlock(ptr);
                    CloseClipboard();
                }

                //dumps the raw html as it comes from the clipboard.
                this.RawHTML = (string)Clipboard.GetData(DataFormats.Html);
            }
        }

        /// <summary>
        /// Requires at least one open form, whose handle becomes the clipboard owner; Html is
        /// written as UTF-8 bytes.
        /// </summary>
        private void SetHtml()
        {
            uint format = RegisterClipboardFormatA("HTML Format");
            if (OpenClipboard(Application.OpenForms[0].Handle))
            {
                byte[] raw = Encoding.UTF8.GetBytes(Html);
                IntPtr data = Marshal.AllocHGlobal(raw.Length);
                Marshal.Copy(raw, 0, data, raw.Length);
                res = SetClipboardData(format, data);
                err = GetLastError();

                CloseClipboard();
            }
        }

        /// <summary>
        /// The loop stops at the first null entry: for {UnicodeText, Html, null, Rtf}, only the
        /// first two are placed. Format names other than the four stored ones add a null value.
        /// </summary>
        public void ToClipboard(string[] formats)
        {
            DataObject d = new DataObject();
            for (int i = 0; i < formats.Length && formats[i] != null; i++)
                if (formats[i] != DataFormats.Html)
                    d.SetData(formats[i], true, GetData(formats[i]));
                else
                    d.SetData(formats[i], true, RawHTML);
            Clipboard.Clear();
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(d, true);

        }

        /// <summary>
        /// An empty string still counts as present; only null fields report false.
        /// </summary>
        public bool GetDataPresent(string format)
        {
            if (format == DataFormats.Bitmap && this.bmp != null)
                return true;
            if (format == DataFormats.Html && this.Html != null)
                return true;
            if (format == DataFormats.Rtf && this.Rtf != null)
                return true;
            if (format == DataFormats.UnicodeText && this.UnicodeText != null)
                return true;
            return false;
        }

        public object GetData(string format)
        {
            if (format == DataFormats.Bitmap && this.bmp != null)
                return this.bmp;
            if (format == DataFormats.Html && this.Html != null)
                return this.Html;
            if (format == DataFormats.Rtf && this.Rtf != null)
                return this.Rtf;
            if (format == DataFormats.UnicodeText && this.UnicodeText != null)
                return this.UnicodeText;
            return null;
        }

        /// <summary>
        /// A format name matching none of the four is ignored. For HTML, null data means read the
        /// current clipboard. Parsing runs only when the result is non-empty.
        /// </summary>
        public void SetData(string format, object data)
        {
            if (format == DataFormats.Bitmap)
            {
                this.bmp = new Bitmap((Bitmap)data);
            }
            if (format == DataFormats.Html)
            {
                if (data == null)
                    this.GetHtml();
                else
                    this.Html = (string)data;

                if (!string.IsNullOrEmpty(this.Html))
                    parseHTML();
            }
            if (format == DataFormats.Rtf)
            {
                this.Rtf = (string)data;
            }
            if (format == DataFormats.UnicodeText)
            {
                this.UnicodeText = (string)data;
            }
        }
        public void SetRawHtml(string raw)
        {
            this.RawHTML = raw;
        }

        public string GetRawHtml()
        {
            return this.RawHTML;
        }

        /// <summary>
        /// Example: "SourceURL:" at index 100 gives SourceStart 110. "&lt;html" at 130 with a
        /// two-character line break gives SourceLength 18, which is indices 110 to 127. This
        /// assumes the SourceURL line sits directly before the markup. Without the header, IndexOf
        /// returns -1, so SourceStart is 9 and the address stays empty.
        /// </summary>
        private void parseHTML()
        {
            //Clean up the HTML slightly:
            int SourceStart = (this.Html.IndexOf("SourceURL:") + "SourceURL:".Length);
            // Page markup starts at the DOCTYPE if there is one, else at the first "<html" in any
            // case, else at the first tag; everything before it is clipboard header.
            int StartIndex = ((this.Html.IndexOf("<!DOCTYPE", StringComparison.OrdinalIgnoreCase) == -1) ? this.Html.IndexOf("<html", StringComparison.OrdinalIgnoreCase) : this.Html.IndexOf("<!DOCTYPE", StringComparison.OrdinalIgnoreCase));
            // With no tag at all, the whole text is kept from index 0.
            if (StartIndex == -1)
                StartIndex = Math.Max(this.Html.IndexOf('<'), 0);
            int SourceLength = (StartIndex - Environment.NewLine.Length - SourceStart);
            // The SourceURL header is optional; without it there is no source address.
            this.SourceURL = (SourceStart < "SourceURL:".Length) ? "" : this.Html.Substring(SourceStart, SourceLength);
            this.ParsedHtml = this.Html.Substring(StartIndex, this.Html.Length - StartIndex);
         

            // The base element goes right after the '>' of the head opening tag, so relative links
            // resolve against SourceURL. With no head tag, none is inserted; an empty SourceURL
            // gives an empty href.
            int headIndex = this.ParsedHtml.IndexOf("<head", StringComparison.OrdinalIgnoreCase);
            if (headIndex != -1)
            {
                int end = this.ParsedHtml.IndexOf('>', headIndex);
                if (end != -1)
                {
                    string baseElem = "<base href=\"" + this.SourceURL + "\" />";
                    this.ParsedHtml = this.ParsedHtml.Insert(end + 1, baseElem);
                }
            }

        }
        #endregion


    }
}
