/*
 * A dialog that shows a ChannelSelection as ticks: one default row plus one row per channel the
 * tracker describes. Only the OK button writes the ticks back into that same selection object, so
 * Cancel leaves it untouched.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.Protocols.UI
	{
	/// <summary>
	/// Edits a channel selection: the default channel and each channel the tracker has seen. OK
	/// writes the ticks back to the selection.
	/// </summary>
	public partial class frmChannelEditor : Form
		{
		private readonly ChannelSelection m_Selection;

		public frmChannelEditor(ChannelSelection Selection, IChannelTracker Tracker)
			{
			m_Selection = Selection ?? throw new ArgumentNullException(nameof(Selection));
			InitializeComponent();

			chkAll.Checked = Selection.IncludeAll;
			// The first row stands for the default channel. bttnOK_Click recognizes it by
			// IsDefault and maps its tick to IncludeDefault rather than to the id set.
			clbChannels.Items.Add(new ChannelDescriptor("default", null, true), Selection.IncludeDefault);
			// A null tracker leaves only the default row.
			if (Tracker != null)
				foreach (ChannelDescriptor Descriptor in Tracker.CreateDescriptors())
					clbChannels.Items.Add(Descriptor, Selection.Contains(Descriptor.Id));
			}

		private void bttnOK_Click(object sender, EventArgs e)
			{
			m_Selection.IncludeAll = chkAll.Checked;
			// Each listed channel is added or removed explicitly, so ids in the selection that are
			// not listed here stay as they were.
			for (int i = 0; i < clbChannels.Items.Count; ++i)
				{
				var Descriptor = (ChannelDescriptor)clbChannels.Items[i];
				bool bChecked = clbChannels.GetItemChecked(i);
				if (Descriptor.IsDefault)
					m_Selection.IncludeDefault = bChecked;
				else if (bChecked)
					m_Selection.Add(Descriptor.Id);
				else
					m_Selection.Remove(Descriptor.Id);
				}
			// The OK button has no DialogResult of its own, so the dialog closes here, after the
			// write-back.
			DialogResult = DialogResult.OK;
			}
		}
	}
