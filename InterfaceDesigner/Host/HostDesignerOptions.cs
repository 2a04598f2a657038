/*
 * Gives the designer fixed defaults through plain auto-properties: an 8 by 8 grid that is shown
 * and snapped to, smart tags off though set to auto-show, and snap lines off.
 */
using System.Drawing;
using System.Windows.Forms.Design;

namespace InterfaceDesigner.Host
{
    /// <summary>
    /// The designer's options, kept here: Mono's DesignerOptions throws NotImplementedException
    /// from every property.
    /// </summary>
    class HostDesignerOptions : DesignerOptions
    {
        public override bool EnableInSituEditing { get; set; }
        public override Size GridSize { get; set; } = new Size(8, 8);
        public override bool ObjectBoundSmartTagAutoShow { get; set; } = true;
        public override bool ShowGrid { get; set; } = true;
        public override bool SnapToGrid { get; set; } = true;
        public override bool UseOptimizedCodeGeneration { get; set; }
        public override bool UseSmartTags { get; set; }
        public override bool UseSnapLines { get; set; }
    }
}
