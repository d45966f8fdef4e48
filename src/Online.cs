namespace BriefClips
{
    public class Online
    {
        /// <summary>
        /// Process.Start hands the string to the Windows shell, so a URL opens in the default
        /// browser.
        /// </summary>
        public static void goToURL(string URL)
        {
            System.Diagnostics.Process.Start(URL);
        }
    }
}
