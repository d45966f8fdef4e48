namespace BriefClips
{
    public class Online
    {
        /// <summary>
        /// Process.Start hands the string to the Windows shell, so a URL opens in the default
        /// browser. Mono's shell-execute does not reach the opener, so there xdg-open gets it.
        /// </summary>
        public static void goToURL(string URL)
        {
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
            {
                System.Diagnostics.Process.Start("xdg-open", URL);
            }
            else
            {
                System.Diagnostics.Process.Start(URL);
            }
        }
    }
}
