using System;
using System.Drawing;
using System.Windows.Forms;
using NLog;

namespace ZENVAREL.Shell
{
    /// <summary>
    /// Clipboard access that logs a failure (clipboard held by another program, no clipboard)
    /// instead of throwing.
    /// </summary>
    public static class ClipboardExtensions
    {
        /// <summary>
        /// Puts the text on the clipboard. An empty text leaves the clipboard unchanged.
        /// </summary>
        public static void SafelySetText(this string strText)
        {
            try
            {
                if (!string.IsNullOrEmpty(strText))
                    Clipboard.SetText(strText);
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex, "Unable to copy text to the clipboard");
            }
        }

        /// <summary>
        /// Returns true when the clipboard was read; image is then the clipboard's image, or null
        /// when it holds none. Returns false when the clipboard could not be read.
        /// </summary>
        public static bool SafelyGetImage(out Image image)
        {
            try
            {
                image = Clipboard.GetImage();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex, "Unable to read an image from the clipboard");
                image = null;
                return false;
            }
        }
    }
}
