/*
 * Describes how a visualizer class docks: its starting dock state and allowed docking areas are
 * given to the constructor, and the optional portion sizes are set by name. Only one may be
 * applied per class, and derived classes inherit it.
 */
using WeifenLuo.WinFormsUI.Docking;

using System;
using System.Drawing.Design;
using System.Windows.Forms;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Shell;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// This attribute describes the initial dock state, the allowed docking areas and the
    /// preferred dock portions of a visualizer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DockingAttribute : System.Attribute
    {
        public DockState InitialDockState { get; set; }
        public DockAreas AllowedDockingAreas { get; set; }

        /// <summary>
        /// Each portion starts as Double.NaN, so a size that was never set can be told apart from
        /// any real value.
        /// </summary>
        public double AutoHidePortion { get; set; } = Double.NaN;
        public double DockLeftPorition { get; set; } = Double.NaN;
        public double DockRightPorition { get; set; } = Double.NaN;
        public double DockTopPorition { get; set; } = Double.NaN;
        public double DockBottomPorition { get; set; } = Double.NaN;

        /// <summary>
        /// Both arguments are required, while the portions are only set through named arguments in
        /// the attribute usage.
        /// </summary>
        public DockingAttribute(DockState Initial, DockAreas Allowed)
        {
            InitialDockState = Initial;
            AllowedDockingAreas = Allowed;
        }
    }
}
