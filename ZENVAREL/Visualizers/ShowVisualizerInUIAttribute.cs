/*
 * Attribute whose flag VisualizerDescription copies into ShowOnMenus; with no argument it means
 * true.
 */
using System;

namespace ZENVAREL.Visualizers
{
    public class ShowVisualizerInUIAttribute : Attribute
    {
        public bool ShowInUI { get; set; }

        public ShowVisualizerInUIAttribute(bool bShowInUI = true)
        {
            ShowInUI = bShowInUI;
        }
    }
}
