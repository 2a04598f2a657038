using System;
using System.Windows.Forms;

namespace InterfaceDesigner.Host
{
    /// <summary>
    /// The control a design window shows: it holds the design surface's view.
    /// </summary>
    public class ccHost : UserControl
    {
        public ccHost(HostSurface Surface)
        {
            HostSurface = Surface ?? throw new ArgumentNullException(nameof(Surface));
            var View = (Control)Surface.View;
            View.Dock = DockStyle.Fill;
            View.Parent = this;
        }

        public HostSurface HostSurface { get; }
    }
}
