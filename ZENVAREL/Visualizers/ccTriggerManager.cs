/*
 * Shows a TriggerManager's triggers in a list view, one row per TriggerInfo, and keeps the rows in
 * step with both the manager and each trigger. Assigning the TriggerManager property unhooks the
 * old manager, rebuilds the rows and subscribes to the new manager's add and remove events. Each
 * row also listens to its own trigger's PropertyChanged, so the name, auto-reset icon and
 * triggered text update in place. The buttons, double-click and space key change the manager or a
 * trigger rather than the rows, and rows change only when those objects raise their events.
 * UpdateControls runs after each action to enable buttons by selection count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.ProtocolHandlers;

namespace ZENVAREL.Visualizers
{
    public partial class ccTriggerManager : UserControl
    {
        /// <summary>
        /// Indexes into ilTriggers, whose images are keyed Trigger.png at 0 and
        /// AutoResetTrigger.png at 1 in the designer setup; GetImageIndex picks between them.
        /// </summary>
        const int TRIGGER_IMAGEINDEX_NORMAL = 0;
        const int TRIGGER_IMAGEINDEX_AUTORESET = 1;

        /// <summary>
        /// Null until the property is assigned; while null the list stays empty.
        /// </summary>
        private ZENVAREL.ProtocolHandlers.TriggerManager m_TriggerManager;

        public ccTriggerManager()
        {
            InitializeComponent();
            // Runs with no rows yet, so every selection-dependent button starts disabled and only
            // the add button is enabled.
            UpdateControls();
        }

        public ZENVAREL.ProtocolHandlers.TriggerManager TriggerManager
        {
            get
            {
                return m_TriggerManager;
            }
            set
            {
                // Unhooking first means the previous manager's add and remove events can no longer
                // change this control's rows.
                if (m_TriggerManager != null)
                {
                    DetachEvents(m_TriggerManager);
                    m_TriggerManager = null;
                }

                m_TriggerManager = value;
                // Clears the rows and unhooks each row's TriggerInfo before the list is rebuilt
                // from the new manager, if any.
                RemoveAllItems();

                if (m_TriggerManager != null)
                {
                    foreach (ZENVAREL.ProtocolHandlers.TriggerInfo ti in m_TriggerManager.Triggers)
                    {
                        Add(ti);
                    }
                    // Rows for existing triggers are built from Triggers first; triggers added or
                    // removed later arrive through these events.
                    AttachEvents(m_TriggerManager);
                }
                UpdateControls();
            }
        }

        void AttachEvents(ZENVAREL.ProtocolHandlers.TriggerManager tm)
        {
            tm.TriggerAdded += TriggerManager_TriggerAdded;
            tm.TriggerRemoved += TriggerManager_TriggerRemoved;
        }
        void DetachEvents(ZENVAREL.ProtocolHandlers.TriggerManager tm)
        {
            tm.TriggerAdded -= TriggerManager_TriggerAdded;
            tm.TriggerRemoved -= TriggerManager_TriggerRemoved;
        }

        /// <summary>
        /// Each row's Tag holds the TriggerInfo it shows; every row is unsubscribed before Clear,
        /// so dropped triggers no longer call back into this control.
        /// </summary>
        void RemoveAllItems()
        {
            foreach (ListViewItem lvi in lvTriggers.Items)
            {
                ZENVAREL.ProtocolHandlers.TriggerInfo ti = (ZENVAREL.ProtocolHandlers.TriggerInfo)lvi.Tag;
                DetachEvents(ti);
            }
            lvTriggers.Items.Clear();
        }
        void AttachEvents(ZENVAREL.ProtocolHandlers.TriggerInfo ti)
        {
            ti.PropertyChanged += TriggerInfo_PropertyChanged;
        }
        void DetachEvents(ZENVAREL.ProtocolHandlers.TriggerInfo ti)
        {
            ti.PropertyChanged -= TriggerInfo_PropertyChanged;
        }

        /// <summary>
        /// Edit needs exactly one selected row because it opens one dialog for one trigger, while
        /// remove, set and clear act on every selected row. Example: with 3 rows selected, edit is
        /// disabled and the other three are enabled.
        /// </summary>
        void UpdateControls()
        {
            int nSelectedItemCount = lvTriggers.SelectedItems.Count;

            bttnEditTrigger.Enabled = nSelectedItemCount == 1;
            bttnRemoveTrigger.Enabled = nSelectedItemCount > 0;
            bttnSetTrigger.Enabled = nSelectedItemCount > 0;
            bttnClearTrigger.Enabled = nSelectedItemCount > 0;
        }

        #region TriggerInfo
        /// <summary>
        /// Finds the row by the sender reference. Subitem 1 is the Name column and subitem 2 the
        /// Triggered column, matching the order Add builds them; other property names are ignored.
        /// </summary>
        void TriggerInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ZENVAREL.ProtocolHandlers.TriggerInfo ti = sender as ZENVAREL.ProtocolHandlers.TriggerInfo;
            if (ti != null)
            {
                ListViewItem lvi = FindTrigger(ti);
                if (lvi != null)
                {
                    if (string.Equals(e.PropertyName, "Name"))
                    {
                        lvi.SubItems[1].Text = ti.Name;
                    }
                    else if (string.Equals(e.PropertyName, "AutoReset"))
                    {
                        lvi.ImageIndex = GetImageIndex(ti);
                    }
                    else if (string.Equals(e.PropertyName, "Triggered"))
                    {
                        lvi.SubItems[2].Text = GetTriggerStateDescription(ti);
                    }
                }
            }
        }

        int GetImageIndex(ZENVAREL.ProtocolHandlers.TriggerInfo tiSource)
        {
            if (tiSource.AutoReset == true) return TRIGGER_IMAGEINDEX_AUTORESET;
            return TRIGGER_IMAGEINDEX_NORMAL;
        }

        string GetTriggerStateDescription(ZENVAREL.ProtocolHandlers.TriggerInfo tiSource)
        {
            if (tiSource.Triggered == true) return "Yes";
            return "No";
        }

        /// <summary>
        /// Linear scan comparing Tag by reference; returns null when the trigger has no row.
        /// </summary>
        ListViewItem FindTrigger(ZENVAREL.ProtocolHandlers.TriggerInfo tiSource)
        {
            foreach (ListViewItem lvi in lvTriggers.Items)
            {
                ZENVAREL.ProtocolHandlers.TriggerInfo ti = (ZENVAREL.ProtocolHandlers.TriggerInfo)lvi.Tag;
                if (ti == tiSource) return lvi;
            }
            return null;
        }

        /// <summary>
        /// Subitem 0 is the first column, left without text so only the icon shows there; name and
        /// state therefore become subitems 1 and 2, which TriggerInfo_PropertyChanged relies on.
        /// </summary>
        void Add(ZENVAREL.ProtocolHandlers.TriggerInfo ti)
        {
            ListViewItem lvi = new ListViewItem();
            lvi.Tag = ti;
            lvi.ImageIndex = GetImageIndex(ti);
            lvi.SubItems.Add(ti.Name);
            lvi.SubItems.Add(GetTriggerStateDescription(ti));

            lvTriggers.Items.Add(lvi);
            AttachEvents(ti);
        }

        /// <summary>
        /// Unsubscribes before removing the row so the trigger no longer reaches this control.
        /// </summary>
        void Remove(ListViewItem lvi)
        {
            ZENVAREL.ProtocolHandlers.TriggerInfo ti = (ZENVAREL.ProtocolHandlers.TriggerInfo)lvi.Tag;
            DetachEvents(ti);
            lvTriggers.Items.Remove(lvi);
        }

        /// <summary>
        /// Only sets the property; the Triggered column changes when the trigger raises
        /// PropertyChanged for "Triggered".
        /// </summary>
        void SetSelectedTriggers(bool bNewState)
        {
            foreach (ListViewItem lvi in lvTriggers.SelectedItems)
            {
                ZENVAREL.ProtocolHandlers.TriggerInfo ti = (ZENVAREL.ProtocolHandlers.TriggerInfo)lvi.Tag;
                ti.Triggered = bNewState;
            }
        }

        #endregion

        /// <summary>
        /// The count check repeats the edit-button rule because double-click also calls this, with
        /// any selection. The dialog is filled from the trigger and changes are copied back only on
        /// OK; any other result leaves the trigger untouched.
        /// </summary>
        void EditSelectedTrigger( )
        {
            if (lvTriggers.SelectedItems.Count == 1)
            {
                ZENVAREL.ProtocolHandlers.TriggerInfo ti = lvTriggers.SelectedItems[0].Tag as ZENVAREL.ProtocolHandlers.TriggerInfo;
                if (ti != null)
                {
                    using (frmEditTrigger frmET = new frmEditTrigger(m_TriggerManager))
                    {
                        frmET.Set(ti);

                        DialogResult dr = frmET.ShowDialog(this);
                        if (dr == DialogResult.OK)
                        {
                            frmET.Apply(ti);
                        }
                    }
                }
            }
            UpdateControls();
        }

        #region m_TriggerManager event handlers
        private void TriggerManager_TriggerAdded(object sender, ZENVAREL.ProtocolHandlers.TriggerChangedEventArgs e)
        {
            Add(e.Trigger);
            UpdateControls();
        }

        /// <summary>
        /// A trigger with no row gives null from FindTrigger and is skipped.
        /// </summary>
        private void TriggerManager_TriggerRemoved(object sender, ZENVAREL.ProtocolHandlers.TriggerChangedEventArgs e)
        {
            ListViewItem lvi = FindTrigger(e.Trigger);
            if (lvi != null) Remove(lvi);
            UpdateControls();
        }
        #endregion

        #region UserControl event handlers
        /// <summary>
        /// The new trigger goes only to the manager; its row appears through TriggerAdded.
        /// </summary>
        private void bttnAddTrigger_Click(object sender, EventArgs e)
        {
            using (frmEditTrigger frmET = new frmEditTrigger(m_TriggerManager))
            {
                DialogResult dr = frmET.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    ZENVAREL.ProtocolHandlers.TriggerInfo ti = frmET.CreateTrigger();
                    m_TriggerManager.AddTrigger(ti);
                }
            }

            UpdateControls();
        }
        private void bttnEditTrigger_Click(object sender, EventArgs e)
        {
            EditSelectedTrigger();
        }
        private void bttnRemoveTrigger_Click(object sender, EventArgs e)
        {
            // Triggers are copied out first because each RemoveTrigger can raise TriggerRemoved,
            // which removes the row from Items and so from SelectedItems while it would still be
            // iterated.
            List<ZENVAREL.ProtocolHandlers.TriggerInfo> tiRemoveList = new List<ZENVAREL.ProtocolHandlers.TriggerInfo>();
            foreach (ListViewItem lvi in lvTriggers.SelectedItems)
            {
                ZENVAREL.ProtocolHandlers.TriggerInfo ti = (ZENVAREL.ProtocolHandlers.TriggerInfo)lvi.Tag;
                tiRemoveList.Add(ti);
            }

            foreach (ZENVAREL.ProtocolHandlers.TriggerInfo ti in tiRemoveList)
            {
                m_TriggerManager.RemoveTrigger(ti);
            }

            UpdateControls();
        }
        private void bttnSetTrigger_Click(object sender, EventArgs e)
        {
            SetSelectedTriggers(true);
        }
        private void bttnClearTrigger_Click(object sender, EventArgs e)
        {
            SetSelectedTriggers(false);
        }
        private void lvTriggers_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
        private void lvTriggers_DoubleClick(object sender, EventArgs e)
        {
            EditSelectedTrigger();
        }
        /// <summary>
        /// Space only sets the selected triggers, never clears them; Handled stops the list view
        /// from processing the keystroke further.
        /// </summary>
        private void lvTriggers_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                SetSelectedTriggers(true);
                e.Handled = true;
            }
        }
        #endregion
    }
}
