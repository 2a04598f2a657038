/*
 * Event data whose State is the project file object whose path or dirty flag changed.
 */
using System;

namespace ZENVAREL.Project
{
    public class ProjectStateChangedEventArgs : EventArgs
    {
        public IProjectFile State { get; set; }
    }
}
