#region

using System;

#endregion

namespace InterfaceDesigner.Tools
{
    /// <summary>
    /// A specialized ToolboxItem class for visualizers
    /// </summary>
    class VisualizerToolboxItem : ToolboxControl
    {
        /// <summary>
        /// The name of the category to place this item under
        /// </summary>
        private const string Category = "Visualizers";

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="tVisualizer">The type of visualizer</param>
        /// <param name="Info">The attribute information for the visualizer type</param>
        public VisualizerToolboxItem(Type tVisualizer, InterfaceControlAttribute Info) : base(tVisualizer, Category)
        {
            // Set the information based on the attribute
            DisplayName = Info.LocalizedDisplayName;
            // The name and bitmap come from the attribute rather than from the type's own toolbox
            // metadata.
            Bitmap = Info.ToolboxBitmap;
        }
    }
}
