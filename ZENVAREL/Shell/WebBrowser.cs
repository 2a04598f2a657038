using System;

namespace ZENVAREL.Shell
{
    public static class WebBrowser
    {
        /// <summary>
        /// Opens the address in the user's web browser. strContext names the place in the program
        /// the link was followed from; it is not part of the address opened.
        /// </summary>
        public static void ShowUrl(Uri uriDestination, string strContext = null)
        {
            WindowsExplorer.OpenItem(uriDestination.AbsoluteUri);
        }
    }
}
