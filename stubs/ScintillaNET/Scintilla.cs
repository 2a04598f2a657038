// A stand-in for the ScintillaNET editor control (its native SciLexer is not served): a plain
// multi-line text box with the Scintilla members the program calls.
using System.Windows.Forms;

namespace ScintillaNET
{
    public partial class Scintilla : TextBox
    {
        public Scintilla()
        {
            Multiline = true;
            WordWrap = false;
            AcceptsTab = true;
            ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// Names the native SciLexer module to load. This control has no native module, so the
        /// path is not used.
        /// </summary>
        public static void SetModulePath(string strPath)
        {
        }
    }
}
