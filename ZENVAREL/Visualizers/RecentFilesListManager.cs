/*
 * Mirrors an IRecentFilesManager's file list as RecentFileItem controls in a ccStartItemList and
 * routes clicks back to that manager. Assigning RecentFilesManager disposes the current controls
 * and unhooks the old manager. It then builds one control per file and subscribes to the new
 * manager's insert, remove and pin events, which keep the controls in step from then on. Manager
 * positions and child indexes run in opposite directions: position p maps to child index Count - p
 * - 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVAREL.Persistence;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
	class RecentFilesListManager
	{
		private readonly ccStartItemList m_ItemControl;
		private IRecentFilesManager m_RecentFilesManager;		
		private readonly StartupPanelStyles m_Styles;
	
		//-----------------------------------------------------------------------------
		public RecentFilesListManager(ccStartItemList control, StartupPanelStyles Styles)
		{
			if (control == null) throw new ArgumentNullException("control");
			m_ItemControl = control;

			if(Styles == null) throw new ArgumentNullException("Styles");
			m_Styles = Styles;
		}

		//-----------------------------------------------------------------------------
		public IRecentFilesManager RecentFilesManager
		{
			get { return m_RecentFilesManager; }
			// Setting replaces rather than just stores: the old manager is detached first, and
			// setting null leaves the list empty with no manager attached.
			set { InitializeRecentFilesList(value); }
		}

		//-----------------------------------------------------------------------------
		private void InitializeRecentFilesList(IRecentFilesManager rfm)
		{
			DetachRecentFileManager();

			m_RecentFilesManager = rfm;
			if (m_RecentFilesManager != null)
			{
				foreach (var v in m_RecentFilesManager.Files)
				{
					var ctrl = CreateRecentFileControl(v);
					m_ItemControl.AddRecentItem(ctrl, 0);
				}

				m_RecentFilesManager.InsertedFile += RecentFile_InsertedFile;
				m_RecentFilesManager.RemovedFile += RecentFile_RemovedFile;
				m_RecentFilesManager.PinnedChanged += RecentFile_PinnedChanged;
			}
		}

		//-----------------------------------------------------------------------------
		private void DetachRecentFileManager()
		{
			// Children are copied out before Clear so they can still be disposed once they have
			// left the collection.
			List<Control> L = new List<Control>(m_ItemControl.Items.Cast<Control>());

			m_ItemControl.Items.Clear();

			L.ForEach(c => c.Dispose());

			if (m_RecentFilesManager != null)
			{
				m_RecentFilesManager.InsertedFile -= RecentFile_InsertedFile;
				m_RecentFilesManager.RemovedFile -= RecentFile_RemovedFile;
				m_RecentFilesManager.PinnedChanged -= RecentFile_PinnedChanged;
			}

			m_RecentFilesManager = null;
		}

		//-----------------------------------------------------------------------------
		private RecentFileItem CreateRecentFileControl(RecentFile item)
		{
			RecentFileItem rfi = new RecentFileItem
			{
				HighlightColor = m_Styles.FileItemHighlightColour,
				ForeColor = m_Styles.FileItemForeColour,
				PinEnabled = true,
				Dock = DockStyle.Top,
				FilePath = item.Path,
				Pinned = item.Pinned
			};

			rfi.FilenameClicked += RecentFile_FilenameClicked;
			rfi.PinnedClicked += RecentFile_PinnedClicked;
			rfi.RemoveItem += RecentFile_RemoveItem;

			return rfi;
		}

		//-----------------------------------------------------------------------------
		private void RecentFile_PinnedChanged(object sender, RecentFileManagerEventArg e)
		{
			// Reverses the manager's position: with 5 controls, position 0 is index 4 and position
			// 4 is index 0. A child that is not a RecentFileItem is skipped.
			var cc = m_ItemControl.Items[m_ItemControl.Items.Count - e.Position - 1] as RecentFileItem;
			if (cc != null)
			{
				cc.Pinned = e.File.Pinned;
			}
		}

		//-----------------------------------------------------------------------------
		private void RecentFile_RemovedFile(object sender, RecentFileManagerEventArg e)
		{
			m_ItemControl.Items.RemoveAt(m_ItemControl.Items.Count - e.Position - 1);
		}

		//-----------------------------------------------------------------------------
		private void RecentFile_InsertedFile(object sender, RecentFileManagerEventArg e)
		{
			var recentFileItem = CreateRecentFileControl(e.File);

			m_ItemControl.Items.Add(recentFileItem);
			// Count already includes the new control here. With 3 existing controls, an insert at
			// position 0 gives Count 4 and moves the control to index 3, the last child, which
			// DockStyle.Top docks first, at the top.
			m_ItemControl.Items.SetChildIndex(recentFileItem, m_ItemControl.Items.Count - e.Position - 1);
		}

		//-----------------------------------------------------------------------------
		private void RecentFile_FilenameClicked(object sender, EventArgs e)
		{
			RecentFileItem rfi = (RecentFileItem)sender;
			// The filename, pin and remove handlers do nothing while no manager is attached.
			if (m_RecentFilesManager != null)
			{
				m_RecentFilesManager.OpenRecentFile(rfi.FilePath);
			}
		}


		//-----------------------------------------------------------------------------
		private void RecentFile_PinnedClicked(object sender, EventArgs e)
		{
			RecentFileItem rfi = sender as RecentFileItem;
			if (m_RecentFilesManager != null)
			{
				// Asks for the opposite of the control's current pin state; the control's own
				// Pinned flag is changed by RecentFile_PinnedChanged, not here.
				m_RecentFilesManager.PinFilePath(!rfi.Pinned, rfi.FilePath);
			}
		}

		//-----------------------------------------------------------------------------
		private void RecentFile_RemoveItem(object sender, EventArgs e)
		{
			RecentFileItem rfi = sender as RecentFileItem;
			if (m_RecentFilesManager != null) m_RecentFilesManager.RemoveFilePath(rfi.FilePath);
		}
	}
}
