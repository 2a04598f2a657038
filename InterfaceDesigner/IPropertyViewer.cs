using System.Collections.Generic;
using System.Collections;

namespace InterfaceDesigner
{
    /// <summary>
    /// Viewer contract; HostSurface calls RefreshProperties after each undo or redo.
    /// </summary>
    interface IPropertyViewer
    {
        void View(ICollection Selection);
        void RefreshProperties();
    }
}
