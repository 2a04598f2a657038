/*
 * Keeps a list view in step with the transfer manager's queue of remote operations. A new
 * operation adds an item and subscribes to that operation's StateChanged. Removed operations
 * unsubscribe and drop their items, and each state change rewrites only the status column. Items
 * are found again by comparing their Tag with the operation by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ZENVAREL.Communications;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Manages the <see cref="ListView"/> that shows the transfer queue: one item per operation,
	/// whose Tag is its <see cref="OperationDescription"/>, with the operation's icon, size and
	/// state.
	/// </summary>
	internal class QueueViewManager : FileViewManager
	{
		private readonly DeviceFileTransferManager m_TransferManager;

		/// <summary>
		/// Index of the status subitem: 0 is the name, 1 the size, and 2 the status added in
		/// TransferManager_NewRemoteOperation.
		/// </summary>
		private readonly int m_nCol_Status = 2;

		public QueueViewManager(DeviceFileTransferManager dftm, ListView lvQueue) : base(lvQueue)
		{
			m_TransferManager = dftm ?? throw new ArgumentNullException(nameof(dftm));
			m_TransferManager.NewRemoteOperation += TransferManager_NewRemoteOperation;
			m_TransferManager.RemovedRemoteOperations += TransferManager_RemovedRemoteOperations;
		}

		/// <summary>
		/// Removes the selected operations from the queue; the current one is cancelled.
		/// </summary>
		public void RemoveSelection()
		{
			// Every item's Tag was set to its OperationDescription when the item was added, so the
			// cast holds for any selection.
			List<OperationDescription> Selected = m_lvFiles.SelectedItems.Cast<ListViewItem>().Select(x => (OperationDescription)x.Tag).ToList();
			if (Selected.Count > 0)
			{
				m_TransferManager.Remove(Selected);
			}
		}

		private void TransferManager_NewRemoteOperation(object sender, RemoteOperationEventArgs e)
		{
			// The operation's numeric value picks the item's icon from the list view's image list.
			ListViewItem lvi = new ListViewItem(e.Description.Name, (int)e.Description.Operation);
			// Deleting all device files has no single size, so its size column stays empty.
			lvi.SubItems.Add(e.Description.Operation == FileOperations.DeleteAllDeviceFiles ? string.Empty : FormatLength(e.Description.Size));
			// An empty status subitem, filled by UpdateStatus just below before the item is shown.
			lvi.SubItems.Add(string.Empty);
			lvi.Tag = e.Description;
			UpdateStatus(lvi);
			m_lvFiles.Items.Add(lvi);
			e.Description.StateChanged += Description_StateChanged;
		}

		private void TransferManager_RemovedRemoteOperations(object sender, RemoteOperationsEventArgs e)
		{
			foreach (OperationDescription od in e.Descriptions)
			{
				// Unsubscribing stops later state changes of a removed operation from reaching
				// this view.
				od.StateChanged -= Description_StateChanged;
				ListViewItem lvi = FindItem(od);
				if (lvi != null)
				{
					m_lvFiles.Items.Remove(lvi);
				}
			}
		}

		private void Description_StateChanged(object sender, EventArgs e)
		{
			ListViewItem lvi = FindItem((OperationDescription)sender);
			if (lvi != null)
			{
				UpdateStatus(lvi);
			}
		}

		private ListViewItem FindItem(OperationDescription od)
		{
			return m_lvFiles.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == od);
		}

		private void UpdateStatus(ListViewItem lvi)
		{
			OperationDescription od = (OperationDescription)lvi.Tag;
			string strStatus;
			switch (od.State)
			{
				case OperationState.Pending: strStatus = "Pending"; break;
				case OperationState.Transferring:
					// Progress shows with no decimals, so 42.6 becomes "43%". A remaining time of
					// TimeSpan.MinValue adds no estimate; otherwise 12.4 s gives "43% (12s left)".
					strStatus = string.Format("{0:0}%", od.Progress);
					TimeSpan tsRemaining = od.RemainingTime;
					if (tsRemaining != TimeSpan.MinValue)
					{
						strStatus += string.Format(" ({0:0}s left)", tsRemaining.TotalSeconds);
					}
					break;
				case OperationState.Succeeded: strStatus = "Done"; break;
				case OperationState.Failed_Device: strStatus = "Failed on device"; break;
				case OperationState.Failed_Timeout: strStatus = "Timed out"; break;
				case OperationState.Failed_Cancelled: strStatus = "Cancelled"; break;
				// Any other state counts as a failure and shows the operation's own error message.
				default: strStatus = "Failed: " + od.ErrorMessage; break;
			}
			lvi.SubItems[m_nCol_Status].Text = strStatus;
		}
	}
}
