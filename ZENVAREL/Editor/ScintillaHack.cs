using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NLog;
using ScintillaNET;

namespace ZENVAREL.Editor
{
    public static class CodeEditorTools
    {
        public static void FixScintillaBug()
        {
            // Failures are logged and swallowed so startup continues.
            try
            {
                var folder = Path.GetDirectoryName(Application.ExecutablePath);
                string path;

                // The native DLL must match the process bitness, not the OS; a 32-bit process on
                // 64-bit Windows still needs the x86 build.
                if (Environment.Is64BitProcess)
                {
                    // x64 Path
                    path = Path.Combine(folder, "x64", "SciLexer.dll");
                }
                else
                {
                    // x86 Path
                    path = Path.Combine(folder, "x86", "SciLexer.dll");
                }

                // SetModulePath only takes effect if it runs before the first Scintilla control is
                // created, so this must be called at startup ahead of any editor window.
                Scintilla.SetModulePath(path);
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex, "Failed to set Scintilla module path");
            }
        }

        /// <summary>
        /// Sets up an editor to show code: read-only, in a fixed-width font. Callers lift ReadOnly
        /// while they set the text.
        /// </summary>
        public static void ConfigureCodeViewer(Scintilla TextArea)
        {
            TextArea.Font = new Font(FontFamily.GenericMonospace, 10f);
            TextArea.ReadOnly = true;
        }
    }
}
