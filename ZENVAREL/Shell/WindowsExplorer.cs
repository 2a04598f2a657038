using System;
using System.Diagnostics;
using System.IO;

namespace ZENVAREL.Shell
{
    public static class WindowsExplorer
    {
        /// <summary>
        /// Shows the folder in the file manager.
        /// </summary>
        public static void ExploreFolder(string strFolder)
        {
            OpenItem(strFolder);
        }

        /// <summary>
        /// Shows the folder holding the item, with the item selected where the file manager
        /// (Windows Explorer) can do that.
        /// </summary>
        public static void ExploreItem(string strItem)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start("explorer.exe", "/select,\"" + strItem + "\"");
            else
                ExploreFolder(Path.GetDirectoryName(strItem));
        }

        /// <summary>
        /// Opens the item with the program associated with it.
        /// </summary>
        public static void OpenItem(string strItem)
        {
            // Mono's shell execute runs a file or folder itself rather than its associated program:
            // the desktop's opener does that there.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + strItem + "\"");
            else
                Process.Start(strItem);
        }
    }
}
