/*
 * Event arguments that hand one TemplateFile to handlers; the constructor refuses null.
 */
using System;

namespace ZENVAREL.CoreInterface
{
    public class TemplateFileArgs : EventArgs
    {
        public TemplateFile Template { get; }

        public TemplateFileArgs(TemplateFile tf)
        {
            Template = tf ?? throw new ArgumentNullException(nameof(tf));
        }
    }
}
