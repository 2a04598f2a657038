/*
 * A toolstrip drop-down button lets the user choose which channels of the active tracker are
 * selected, and keeps the choice in one ChannelSelection object. Opening the drop-down rebuilds a
 * checked list from three sources: a synthetic default entry, the tracker's descriptors, and any
 * selected ids the tracker no longer reports. Check changes update the selection at once, and
 * closing the drop-down rebuilds the ids from the checked items. UpdateSelection sets the button's
 * text and enabled state and runs after almost every change. Tracker events are posted to the
 * synchronization context captured at construction, and a flag mutes check handling while the list
 * is repopulated.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.SerialEngine.UI;
using System.Drawing;
using System.Xml;
using System.Diagnostics;

namespace ZENVAREL.Protocols.UI
{
    /// <summary>
    /// Toolstrip button for selecting a list of logging channels.
    /// </summary>
    [ToolboxItem(false)]
    public class ccMultiChannelSelector : ToolStripDropDownButton, IChannelSelector
    {
        /// <summary>
        /// Items are ChannelDescriptor objects, and the entry whose IsDefault is true stands for
        /// the IncludeDefault flag rather than for an id.
        /// </summary>
        private readonly CheckedListBox m_clbChannels;
        private readonly ToolStripButton m_tsbSelectAll;
        private readonly ToolStripButton m_tsbSelectNone;
        private readonly ToolStripButton m_tsbSelectAuto;
        private readonly ToolStripButton m_tsbEdit;
        /// <summary>
        /// When this is null the button is disabled and reads "no channels".
        /// </summary>
        private IChannelTracker m_ActiveTracker;
        /// <summary>
        /// This one object is handed to the editor dialog, exposed as SelectedChannels and saved or
        /// loaded, so all of them see the same edits.
        /// </summary>
        private readonly ChannelSelection m_SelectedChannels = new ChannelSelection();
        /// <summary>
        /// True only inside DropDown_Opening, so the ItemCheck events raised while the list is
        /// filled do not change the selection.
        /// </summary>
        private bool m_bPopulatingChannelList;
// ReSharper disable PossibleNullReferenceException
        private readonly SynchronizationContext m_SyncContext = SynchronizationContext.Current;
        // ReSharper restore PossibleNullReferenceException

        /// <summary>
        /// Should users be allowed to select which channels receive data?
        /// </summary>
        public bool AllowChannelSelection { get; set; } = true;

        /// <summary>
        /// Create a new channel selector.
        /// </summary>
        public ccMultiChannelSelector()
        {
            Image = Properties.Resources.Channels;
            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            m_clbChannels = new CheckedListBox();
            m_tsbSelectAll = new ToolStripButton("Select all");
            m_tsbSelectNone = new ToolStripButton("Select none");
            m_tsbSelectAuto = new ToolStripButton("Select new automatically");
            m_tsbEdit = new ToolStripButton("Edit...");

            m_tsbSelectAll.Click += tsbSelectAll_Click;
            m_tsbSelectNone.Click += tsbSelectNone_Click;
            m_tsbSelectAuto.Click += tsbSelectAuto_Click;
            m_tsbEdit.Click += tsbEdit_Click;
            // The auto button starts out matching the selection's IncludeAll flag.
            m_tsbSelectAuto.Checked = m_SelectedChannels.IncludeAll;
            m_tsbSelectAuto.CheckOnClick = true;

            Padding WholePadding = new Padding(5, 1, 5, 2);
            Padding SliceMargin = new Padding(5, 0, 5, 0);
            m_tsbSelectAll.Padding = WholePadding;
            m_tsbSelectNone.Padding = WholePadding;
            m_tsbSelectAuto.Padding = WholePadding;
            m_tsbEdit.Padding = WholePadding;
            m_tsbSelectAll.Margin = SliceMargin;
            m_tsbSelectNone.Margin = SliceMargin;
            m_tsbSelectAuto.Margin = SliceMargin;
            m_tsbEdit.Margin = SliceMargin;

            m_clbChannels.CheckOnClick = true;

// ReSharper disable once UseObjectOrCollectionInitializer
            ToolStripControlHost tsHostCheckedListBox = new ToolStripControlHost(m_clbChannels);
            // AutoSize is turned off so the host keeps the fixed 160 by 145 size for the list.
            tsHostCheckedListBox.AutoSize = false;
            tsHostCheckedListBox.Size = new Size(160, 145);

            DropDown = new ToolStripDropDown();
            // Closing is hooked so that clicking an item keeps the drop-down open.
            DropDown.Closing += DropDown_Closing;
            DropDown.Opening += DropDown_Opening;
            DropDown.Closed += DropDown_Closed;
            DropDown.Items.Add(tsHostCheckedListBox);
            DropDown.Items.Add(m_tsbSelectAll);
            DropDown.Items.Add(m_tsbSelectNone);
            DropDown.Items.Add(m_tsbSelectAuto);
            DropDown.Items.Add(m_tsbEdit);
            // No tracker is attached yet, so this call leaves the button disabled with the "no
            // channels" text.
            UpdateSelection();
            m_clbChannels.ItemCheck += m_clbChannels_ItemCheck;
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            EditSelectedChannels();
        }

        /// <summary>
        /// Set the selected channels with a dialog box
        /// </summary>
        public void EditSelectedChannels()
        {
            // The dialog gets the same selection object and the current tracker, which may be
            // null.
            using (var dlg = new frmChannelEditor(m_SelectedChannels, m_ActiveTracker))
            {
                dlg.ShowDialog();
                // The dialog edits m_SelectedChannels directly, so the list and the button text
                // are refreshed once it closes, whatever the dialog result.
                DropDown_Opening(this, new CancelEventArgs());
                UpdateSelection();
            }
        }

        /// <summary>
        /// Save list of selected channels.
        /// </summary>
        /// <param name="xDoc">Xml stream to save to.</param>
        public void Save(XmlWriter xDoc)
        {
            SelectedChannels.Save(xDoc);
        }

        /// <summary>
        /// Load list of selected channels.
        /// </summary>
        /// <param name="xnSavedState">Xml node to load from.</param>
        public void Load(XmlNode xnSavedState)
        {
            // Only the text is refreshed here; the checked list is rebuilt the next time the
            // drop-down opens.
            SelectedChannels.Load(xnSavedState);
            UpdateSelection();
        }

        /// <summary>
        /// Active channel tracker.
        /// </summary>
        public IChannelTracker ActiveChannelTracker
        {
            get { return m_ActiveTracker; }
            set
            {
                // Assigning the same tracker again does not subscribe twice, but the text is still
                // refreshed.
                if (value != m_ActiveTracker)
                {
                    // The old tracker is detached first, so its events stop refreshing this
                    // button.
                    DetachTracker(m_ActiveTracker);
                    m_ActiveTracker = value;
                    AttachTracker(m_ActiveTracker);
                }
                UpdateSelection();
            }
        }

        private void AttachTracker(IChannelTracker Tracker)
        {
            if (Tracker != null)
            {
                Tracker.NewChannel += Tracker_NewChannel;
                Tracker.ChannelDescriptionChanged += Tracker_ChannelDescriptionChanged;
            }
        }

        private void DetachTracker(IChannelTracker Tracker)
        {
            if (Tracker != null)
            {
                Tracker.NewChannel -= Tracker_NewChannel;
                Tracker.ChannelDescriptionChanged -= Tracker_ChannelDescriptionChanged;
            }
        }

        void Tracker_ChannelDescriptionChanged(object sender, ChannelEventArgs e)
        {
            // Post queues the refresh on the captured context and returns without waiting, so the
            // text is updated there rather than on the thread that raised the event.
            m_SyncContext.Post(state => UpdateSelection(), null);
        }

        void Tracker_NewChannel(object sender, ChannelEventArgs e)
        {
            m_SyncContext.Post(state => UpdateSelection(), null);
        }

        void m_clbChannels_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Checks made while the list is being populated are ignored.
            if (!m_bPopulatingChannelList)
            {
                // ItemCheck fires before the item's state changes, so e.NewValue is read rather
                // than CheckedItems.
                var descriptor = m_clbChannels.Items[e.Index] as ChannelDescriptor;

                Debug.Assert(descriptor != null, "descriptor != null");
                if (descriptor.IsDefault)
                {
                    // Default channel
                    m_SelectedChannels.IncludeDefault = (e.NewValue == CheckState.Checked);
                }
                else
                {
                    if (e.NewValue == CheckState.Checked)
                    {
                        m_SelectedChannels.Add(descriptor.Id);
                    }
                    else
                    {
                        m_SelectedChannels.Remove(descriptor.Id);
                    }
                }
                // Any manual check or uncheck turns off automatic inclusion of new channels.
                m_tsbSelectAuto.Checked = false;
                m_SelectedChannels.IncludeAll = false;

                UpdateSelection();
            }
        }

        /// <summary>
        /// Fixed Text property
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        // ReSharper disable once MemberCanBePrivate.Global
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Fixed Image property
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image Image
        {
            get { return base.Image; }
            set => base.Image = value;
        }

        /// <summary>
        /// Fixed DisplayStyle property
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ToolStripItemDisplayStyle DisplayStyle
        {
            get { return base.DisplayStyle; }
            set => base.DisplayStyle = value;
        }

        /// <summary>
        /// Site to engine
        /// </summary>
        public override ISite Site
        {
            get { return base.Site; }
            set
            {
                base.Site = value;
                UpdateSelection();
            }
            // ReSharper disable once EventNeverSubscribedTo.Global
        }

        /// <summary>
        /// Selected channels.
        /// </summary>
        public ChannelSelection SelectedChannels => m_SelectedChannels;

        /// <summary>
        /// The short text comes from the tracker, based on the current selection.
        /// </summary>
        private void UpdateSelection()
        {
            if (m_ActiveTracker != null)
            {
                Enabled = true;
                m_tsbSelectAuto.Checked = m_SelectedChannels.IncludeAll;
                Text = m_ActiveTracker.CreateShortDescription(m_SelectedChannels);
            }
            else
            {
                Enabled = false;
                Text = "no channels";
            }
        }

        private void tsbSelectNone_Click(object sender, EventArgs e)
        {
            // Each SetItemChecked raises ItemCheck, which removes the id or clears IncludeDefault
            // and also clears IncludeAll.
            for (int i = 0; i < m_clbChannels.Items.Count; ++i)
            {
                m_clbChannels.SetItemChecked(i, false);
            }
            // Setting IncludeDefault here also covers an empty list, where no ItemCheck event
            // runs.
            m_SelectedChannels.IncludeDefault = false;
            UpdateSelection();
        }

        private void tsbSelectAll_Click(object sender, EventArgs e)
        {
            // Each check goes through ItemCheck; with the default entry and three channels, four
            // events add the three ids, set IncludeDefault and clear IncludeAll.
            for (int i = 0; i < m_clbChannels.Items.Count; ++i)
            {
                m_clbChannels.SetItemChecked(i, true);
            }
            UpdateSelection();
        }

        private void tsbSelectAuto_Click(object sender, EventArgs e)
        {
            // CheckOnClick may already have flipped Checked before this handler runs, so the next
            // line sets it back to match the model's value.
            m_SelectedChannels.IncludeAll = !m_SelectedChannels.IncludeAll;
            m_tsbSelectAuto.Checked = m_SelectedChannels.IncludeAll;
            UpdateSelection();
        }

        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Clicking Select all, Select none, the auto button or Edit leaves the drop-down open,
            // so several actions can be done in a row.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        private void DropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {

            // The text is refreshed before SaveSelection rebuilds the ids from the checked items.
            UpdateSelection();

            SaveSelection();
        }

        /// <summary>
        /// Save list of slected channels.
        /// </summary>
        void SaveSelection()
        {
            // After Clear, only entries that are checked in the list return to the selection; with
            // no tracker the list is empty, so no ids are kept and IncludeDefault becomes false.
            m_SelectedChannels.Clear();
            bool bIncludeDefault = false;
            foreach (ChannelDescriptor d in m_clbChannels.CheckedItems)
            {
                if (d.IsDefault)
                {
                    bIncludeDefault = true;
                }
                else
                {
                    m_SelectedChannels.Add(d.Id);
                }
            }
            m_SelectedChannels.IncludeDefault = bIncludeDefault;
        }

        private void DropDown_Opening(object sender, CancelEventArgs e)
        {
            // Populate channel list.
            try
            {

                // indicate we are doing a populate, so that the
                // reactions to the check state changes in result
                // from this population can be defeated.
                m_bPopulatingChannelList = true;

                // Make a local temporary copy of the selected channels
                var SelectedIds = new List<string>(m_SelectedChannels.SelectedIds);
                // IncludeAll is kept aside and written back after the list has been rebuilt.
                var bIncludeAll = m_SelectedChannels.IncludeAll;

                m_clbChannels.BeginUpdate();
                m_clbChannels.Items.Clear();

                if (m_ActiveTracker != null)
                {
                    // The default entry always comes first, and its check state is taken from
                    // IncludeDefault.
                    m_clbChannels.Items.Add(new ChannelDescriptor("default", null, true), m_SelectedChannels.IncludeDefault);
                    foreach (ChannelDescriptor descriptor in m_ActiveTracker.CreateDescriptors())
                    {
                        var i = m_clbChannels.Items.Add(descriptor);
                        // Matched ids are removed from the copy, so what remains are selected ids
                        // the tracker no longer reports.
                        if (SelectedIds.Contains(descriptor.Id))
                        {
                            m_clbChannels.SetItemChecked(i, true);
// ReSharper disable once PossibleNullReferenceException
                            SelectedIds.Remove(descriptor.Id);
                        }
                    }

                    // For example, if the selection holds A and B and the tracker reports A and C,
                    // the list becomes default, A checked, C, then B appended and checked.
                    foreach (var strMissingId in SelectedIds)
                    {
                        var i = m_clbChannels.Items.Add(new ChannelDescriptor(strMissingId, null, false));
                        m_clbChannels.SetItemChecked(i, true);
                    }
                }
                m_clbChannels.EndUpdate();
                m_SelectedChannels.IncludeAll = bIncludeAll;
                m_tsbSelectAuto.Checked = m_SelectedChannels.IncludeAll;
                // AllowChannelSelection is read each time the drop-down opens, and the Edit button
                // is never disabled here.
                m_tsbSelectAll.Enabled = AllowChannelSelection;
                m_tsbSelectAuto.Enabled = AllowChannelSelection;
                m_tsbSelectNone.Enabled = AllowChannelSelection;
                m_clbChannels.Enabled = AllowChannelSelection;
            }
            finally
            {
                // The flag is reset in finally so that an exception from the tracker cannot leave
                // check handling turned off.
                m_bPopulatingChannelList = false;
            }
        }

        #region IChannelSelector Members

        /// <summary>
        /// This explicit interface property forwards to the button's own Visible.
        /// </summary>
        bool IChannelSelector.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        #endregion
    }
}
