/*
 * Supplies designer options with smart tags, snap lines, grid snapping and a visible 5 by 5 grid
 * all on. Those options are exposed under a WindowsFormsDesigner then General path.
 */
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace InterfaceDesigner.Host
{
    class HostSurfaceOptionsService : DesignerOptionService
    {
        public HostSurfaceOptionsService()
        {
            DesignerOptions = new HostDesignerOptions
            {
                UseSmartTags = true,
                UseSnapLines = true,
                SnapToGrid = true,
                ShowGrid = true,
                GridSize = new Size(5, 5),
                ObjectBoundSmartTagAutoShow = true
            };
        }
        public System.Windows.Forms.Design.DesignerOptions DesignerOptions { get; }

        protected override void PopulateOptionCollection(DesignerOptionCollection options)
        {
            // Only the root collection gets children, so the two-level tree is built once rather
            // than under every nested collection.
            if (options.Parent == null)
            {
                DesignerOptionCollection o2 = CreateOptionCollection(options, "WindowsFormsDesigner", null);
                DesignerOptionCollection o3 = CreateOptionCollection(o2, "General", DesignerOptions);
            }

        }
    }

}
