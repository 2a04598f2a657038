/*
 * Control designer for visualizers that reports no associated components, returning a new empty
 * collection on each request.
 */
using System.Collections;
using System.Windows.Forms.Design;

namespace ZENVAREL.Visualizers.Designer
{
    public class VisualizerDesigner
        : ControlDesigner
    {
        public override ICollection AssociatedComponents
        {
            get { return new ICollection[0]; }
        }
    }
}
