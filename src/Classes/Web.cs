using System.Diagnostics;

namespace MyMCBBS.Classes
{
    public static class Web
    {
        /// <summary>
        /// Opens the address in the default browser.
        /// </summary>
        public static void OpenPage(string url)
        {
            Process.Start(url);
        }
    }
}
