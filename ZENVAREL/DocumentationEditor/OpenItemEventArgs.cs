/*
 * Carries the content item for an open-item event; the constructor rejects null, so handlers can
 * read Item unchecked.
 */
using System;
using ZENVAREL.Visualizers;

namespace ZENVAREL.DocumentationEditor
{
    public class OpenItemEventArgs : EventArgs
    {
        public OpenItemEventArgs(IContent ec)
        {
            if ( ec == null )
                throw new ArgumentNullException( nameof( ec ) );
            this.Item = ec;
        }
        public IContent Item { get; }
    }
}
