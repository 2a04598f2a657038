/*
 * Contract for a viewer handed a selection as an untyped collection.
 */
using System.Collections.Generic;
using System.Collections;

namespace InterfaceDesigner
{
    interface ICodeViewer
    {
        void View(ICollection Selection);
    }
}
