/*
 * Event data carrying a content name, stored exactly as given with no null check.
 */
using System;

namespace ZENVAREL.Visualizers
{
    public class ContentNameChangedEventArgs : EventArgs
    {
        public string ContentName { get; }
        public ContentNameChangedEventArgs(string strNewName)
        {
            ContentName = strNewName;
        }
    }
}
