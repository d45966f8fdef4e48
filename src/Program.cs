using System;
using System.Windows.Forms;

namespace BriefClips
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// Arguments come from the BriefClips applications - BriefClips.exe "complete path to file or folder"
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // When the shell opens a .cbk or .cli file, its path arrives as the first argument.
            // Otherwise the form gets null.
            Application.Run(new BriefClipsForm(args.Length > 0 ? args[0] : null));
        }
    }
}
