/*
 * Creates a new file source interactively. The user picks a file in an open-file dialog, and on OK
 * a SharedStreamSource is created through the source manager with its Path set to the chosen file.
 * Cancelling returns null and creates nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ZENVAREL.Persistence;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI.Editors;

using ZENVAREL.Properties;

namespace ZENVAREL.Visualizers.Sources
{
    class SharedStreamCreator : SourceCreator
    {
        public SharedStreamCreator() : base(Resources.File_Default) { Label = Resources.DefaultFileSourceName; }
        public override SerialSource Create(SerialSourceManager SourceManager, ISite Site)
        {
            if (Site is null)
            {
                throw new System.ArgumentNullException("Site");
            }

            using (OpenFileDialog fb = new OpenFileDialog())
            {
                // The filter lists .txt first, but "All files" lets the user pick a file of any
                // type. DefaultExt only applies to names typed without an extension.
                fb.DefaultExt = "txt";
                fb.Filter = @"Text file (*.txt)|*.txt|All files|*.*";
                if (fb.ShowDialog() == DialogResult.OK)
                {
                    SharedStreamSource source = SourceManager.CreateSource<SharedStreamSource>();
                    source.Path = new FilePath(fb.FileName, false);

                    return source;
                }

                return null;
            }
        }
    }
}
