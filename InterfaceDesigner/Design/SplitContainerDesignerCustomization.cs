/*
 * Reports a splitter drag on a SplitContainer to the design host's component change service. The
 * first SplitterMoving of a drag sets a flag and raises OnComponentChanging for the
 * SplitterDistance property. SplitterMoved then raises the matching OnComponentChanged and clears
 * the flag. The control's Disposed event detaches all three handlers.
 */
using System;
using System.Reflection;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ZENVAREL;


namespace InterfaceDesigner.Design
{
    /// <summary>
    /// Attaches to a SplitContainer so that a splitter drag is reported as a change to
    /// SplitterDistance.
    /// </summary>
    class SplitContainerDesignerCustomization
    {
        /// <summary>
        /// Private, so instances come only from CustomizeDesigner.
        /// </summary>
        SplitContainerDesignerCustomization(IDesigner StandardDesigner, SplitContainer Control)
        {
            m_StandardDesigner = StandardDesigner ?? throw new ArgumentNullException(nameof(StandardDesigner));
            m_Control = Control ?? throw new ArgumentNullException(nameof(Control));

            m_Control.SplitterMoving += Control_SplitterMoving;
            m_Control.SplitterMoved += Control_SplitterMoved;
            // The handlers keep this instance alive; they are detached when the control is
            // disposed.
            m_Control.Disposed += Control_Disposed;
        }

        private void Control_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A SplitterMoved with no SplitterMoving before it raises no notice, so each
            // OnComponentChanged pairs with an earlier OnComponentChanging.
            if (m_bMoving)
            {
                IComponentChangeService changeSvc = m_Control.GetService<IComponentChangeService>();
                if (changeSvc != null)
                {
                    var pd = System.ComponentModel.TypeDescriptor.GetProperties(m_Control)["SplitterDistance"];
                    // The old value is passed as null and the new one is the distance after the
                    // move, e.g. a drag from 100 to 150 reports 150.
                    changeSvc.OnComponentChanged(m_Control, pd, null, m_Control.SplitterDistance);
                }
            }
            // Cleared even when no change service was found, so the next drag starts fresh.
            m_bMoving = false;
        }

        private void Control_Disposed(object sender, EventArgs e)
        {
            m_Control.SplitterMoving -= Control_SplitterMoving;
            m_Control.SplitterMoved -= Control_SplitterMoved;
            m_Control.Disposed -= Control_Disposed;
        }

        private void Control_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // OnComponentChanging is raised once per drag, not on each SplitterMoving event;
            // SplitterMoved resets the flag.
            if (m_bMoving == false)
            {
                m_bMoving = true;
                // Without a change service the flag is still set, and the SplitterMoved handler
                // then only clears it.
                IComponentChangeService m_changeSvc = m_Control.GetService<IComponentChangeService>();
                if (m_changeSvc != null)
                {
                    var pd = System.ComponentModel.TypeDescriptor.GetProperties(m_Control)["SplitterDistance"];
                    m_changeSvc.OnComponentChanging(m_Control, pd);
                }
            }
        }

        internal static void CustomizeDesigner(IDesigner designer, SplitContainer sc)
        {
            // The new instance is not stored; only the control's event subscriptions keep it
            // reachable.
            new SplitContainerDesignerCustomization(designer, sc);
        }

        private readonly IDesigner m_StandardDesigner;
        private readonly SplitContainer m_Control;
        /// <summary>
        /// True from the first SplitterMoving of a drag until the next SplitterMoved.
        /// </summary>
        private bool m_bMoving;

    }
}
