/*
 * Reports changes to the CellPosition of controls inside TableLayoutPanels to the designer's
 * component change service. Each TableLayoutPanel gets a ControlAdded handler when it is added to
 * the design and loses it when it is removed. When a control joins a panel, a changing notice is
 * raised for its CellPosition property. The matching changed notice is raised from the control's
 * LocationChanged handler, which takes the old position from the control's dictionary service and
 * stores the new one there.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using CellPosition = System.Windows.Forms.TableLayoutPanelCellPosition;

namespace InterfaceDesigner.Persistence
{
    class ChangeTrackingSupplementer
    {
        readonly IComponentChangeService m_ComponentChangeService;
        /// <summary>
        /// Dictionary-service key for the cell position last reported for a control. (-1, -1) marks
        /// a control that is tracked but not yet placed, and null marks a control that is not
        /// tracked.
        /// </summary>
        const string LastCellPositionStore = "ZENVAREL.LastCellLocation";

        public ChangeTrackingSupplementer(IServiceProvider Services)
        {
            m_ComponentChangeService = Services.GetService<IComponentChangeService>();
            // Only component-level add and remove events are watched here; per-control tracking
            // begins in the panel's ControlAdded handler.
            m_ComponentChangeService.ComponentAdded += ComponentChangeService_ComponentAdded;
            m_ComponentChangeService.ComponentRemoved += ComponentChangeService_ComponentRemoved;
        }

        void ComponentChangeService_ComponentAdded(object sender, ComponentEventArgs e)
        {
            if (e.Component is TableLayoutPanel tlp)
            {
                tlp.ControlAdded += TableLayout_ControlAdded;
            }
        }

        void ComponentChangeService_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            if(e.Component is TableLayoutPanel tlp)
            {
                // Detaching stops controls that are later added to a removed panel from being
                // tracked through it.
                tlp.ControlAdded -= TableLayout_ControlAdded;
            }
        }

        void TableLayout_ControlAdded(object sender, ControlEventArgs e)
        {
            // A panel's own ControlAdded never reports the panel itself.
            if (sender is TableLayoutPanel tlp
                && e.Control != null &&  tlp != e.Control)
            {
                IDictionaryService DictionaryService = e.Control.GetService<IDictionaryService>();
                // Seeding a non-null entry means a control added again while still tracked does
                // not get a second LocationChanged subscription.
                if (DictionaryService.GetValue(LastCellPositionStore) == null)
                {
                    DictionaryService.SetValue(LastCellPositionStore, new CellPosition(-1, -1));
                    e.Control.LocationChanged += Control_LocationChanged;
                }

                var CellPositionProperty = TypeDescriptor.GetProperties(e.Control)
                                                            .Find("CellPosition", false);
                if(CellPositionProperty != null)
                {
                    // This opens a CellPosition change, and Control_LocationChanged closes it with
                    // OnComponentChanged. A control moved from cell (0, 1) to (2, 1) reports old
                    // (0, 1) and new (2, 1).
                    m_ComponentChangeService.OnComponentChanging(e.Control, CellPositionProperty);
                }
            }
        }

        void Control_LocationChanged(object sender, EventArgs e)
        {
            if(sender is Control ctrl)
            {
                IDictionaryService DictionaryService = ctrl.GetService<IDictionaryService>();

                var p = DictionaryService.GetValue(LastCellPositionStore);
                CellPosition OldPosition;

                // A missing or non-CellPosition entry counts as (-1, -1), so the first move reports an
                // old position of (-1, -1).
                OldPosition = ((p is CellPosition pt) ? (pt) : new CellPosition(-1, -1));

                CellPosition NewPosition;

                if(ctrl.Parent is TableLayoutPanel tlp)
                {
                    NewPosition = tlp.GetCellPosition(ctrl);
                    // Storing the new cell makes it the old value the next move reports.
                    DictionaryService.SetValue(LastCellPositionStore, NewPosition);
                }
                else
                {
                    // The control is no longer in a TableLayoutPanel. The handler is dropped and
                    // the entry is cleared, so a later ControlAdded seeds and subscribes again.
                    // The move is reported with a new position of (-1, -1).
                    NewPosition = new CellPosition(-1, -1);

                    ctrl.LocationChanged -= Control_LocationChanged;
                    DictionaryService.SetValue(LastCellPositionStore, null);
                }

                var CellPositionProperty = TypeDescriptor.GetProperties(ctrl)
                                                    .Find("CellPosition", false);
                if (CellPositionProperty != null)
                {
                    m_ComponentChangeService.OnComponentChanged(ctrl, CellPositionProperty, OldPosition, NewPosition);
                }
            }
        }
    }
}
