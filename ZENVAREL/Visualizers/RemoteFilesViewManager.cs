/*
 * Mirrors the device's file list in a list view and turns selections into queued operations. The
 * transfer manager's events rebuild the whole list, add one discovered file or remove one, and
 * items are matched by reference through each item's Tag. The columns sort by name text, by size
 * and by last modified date. Dragging the selection builds receive operations into the local
 * folder view's current folder, using the source selector's data context. Deletion asks for
 * confirmation and then queues delete operations. Configuration must be set before receive
 * operations can be built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ZENVAREL.Communications;
using ZENVAREL.Protocols;
using ZENVAREL.Controls;
using ZENVAREL.Controls.ListView;
using ZENVAREL.SerialEngine.UI;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Manages a <see cref="ListView"/> that displays the files the device has listed. Each item's
	/// Tag is its <see cref="RemoteFile"/>. Dragging the selection onto the queue requests the
	/// files into the local folder.
	/// </summary>
	internal class RemoteFilesViewManager : FileViewManager
	{
		private readonly DeviceFileTransferManager m_TransferManager;
		private readonly ccSourceSelector m_SourceSelector;
		private readonly LocalFolderViewManager m_LocalFiles;
		private readonly IErrorReporter m_ErrorReporter;

		/// <summary>
		/// These column indexes are used both by the sorter and by the order in which AddItem adds
		/// subitems: name, size, date.
		/// </summary>
		private readonly int m_nCol_Name = 0;
		private readonly int m_nCol_Size = 1;
		private readonly int m_nCol_Date = 2;

		private readonly ListViewSorter m_ColumnSorter;

		public RemoteFilesViewManager(DeviceFileTransferManager dftm, ListView lvFiles, ccSourceSelector ss, LocalFolderViewManager LocalFiles, IErrorReporter ErrorReporter) : base(lvFiles)
		{
			m_TransferManager = dftm ?? throw new ArgumentNullException(nameof(dftm));
			m_SourceSelector = ss ?? throw new ArgumentNullException(nameof(ss));
			m_LocalFiles = LocalFiles ?? throw new ArgumentNullException(nameof(LocalFiles));
			m_ErrorReporter = ErrorReporter ?? throw new ArgumentNullException(nameof(ErrorReporter));
			m_TransferManager.RemoteFilesUpdated += TransferManager_RemoteFilesUpdated;
			m_TransferManager.RemoteFileDiscovered += TransferManager_RemoteFileDiscovered;
			m_TransferManager.RemoteFileRemoved += TransferManager_RemoteFileRemoved;
			AttachDragSourceSupport();

			// Size and date compare the RemoteFile values held in the Tag, so they sort as numbers
			// and times rather than as the formatted text.
			m_ColumnSorter = new ListViewSorter(m_lvFiles,
				new IColumnSorter[]{
					new TextSorter(m_nCol_Name),
					new TagSorter<RemoteFile>((a,b) => a.Size.CompareTo(b.Size), m_nCol_Size, false),
					new TagSorter<RemoteFile>((a,b) => a.LastModified.CompareTo(b.LastModified), m_nCol_Date, false)
				});
		}

		public IDeviceFileTransferConfiguration Configuration { get; internal set; }

		/// <summary>
		/// A receive operation for each selected device file, written to the same name in
		/// strFolder.
		/// </summary>
		internal List<IFileOperation> CreateSendOperationsForSelection(string strFolder, IDataContext context)
		{
			// Callers must assign Configuration first, because each receiver needs its diagnostics
			// setting.
			if (Configuration == null) {
				throw new InvalidOperationException("No configuration");
			}
			// Each device file is received to a file of the same name in strFolder, e.g. log.txt
			// into folder Data gives Data/log.txt with the platform's separator.
			return SelectedFiles.Select(rf => (IFileOperation)new FileReceiver(rf, context, Path.Combine(strFolder, rf.Name), m_ErrorReporter, Configuration.EnableTransferDiagnostics)).ToList();
		}

		internal void DeleteSelectedFiles(IDataContext context)
		{
			List<RemoteFile> Files = SelectedFiles;
			if (Files.Count > 0) {
				// The question names the file when only one is selected and the count otherwise,
				// e.g. "Delete 3 files from the device?".
				string msg = (Files.Count == 1) ? ("Delete " + Files[0].Name + " from the device?") : string.Format("Delete {0} files from the device?", Files.Count);
				if (MessageBox.Show(m_lvFiles, msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					// All deletions are queued in one call, sharing one data context; answering No
					// queues nothing.
					m_TransferManager.QueueFileOperations(Files.Select(rf => new FileDeleter(rf, context)));
				}
			}
		}

		internal void DeleteAllFiles(IDataContext context)
		{
			if (MessageBox.Show(m_lvFiles, "Delete all files from the device?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				// A single operation clears the whole device, whatever files are listed or
				// selected.
				m_TransferManager.QueueFileOperations(new IFileOperation[] { new DeleteAllDeviceFiles(context) });
			}
		}

		private List<RemoteFile> SelectedFiles => m_lvFiles.SelectedItems.Cast<ListViewItem>().Select(x => (RemoteFile)x.Tag).ToList();

		protected override List<IFileOperation> GetSelectedOperations()
		{
			// With no data source selected nothing can be received, so null is returned rather
			// than a list.
			IDataContext context = m_SourceSelector.SelectedDataContext;
			if (context == null) {
				return null;
			}
			return CreateSendOperationsForSelection(m_LocalFiles.Folder, context);
		}

		private void TransferManager_RemoteFilesUpdated(object sender, EventArgs e)
		{
			// A full refresh clears the view and re-adds every file the transfer manager now
			// lists.
			m_lvFiles.Items.Clear();
			foreach (RemoteFile rf in m_TransferManager.Files) {
				AddItem(rf);
			}
		}

		private void TransferManager_RemoteFileDiscovered(object sender, RemoteFileEventArgs e)
		{
			AddItem(e.File);
		}

		private void TransferManager_RemoteFileRemoved(object sender, RemoteFileEventArgs e)
		{
			ListViewItem lvi = m_lvFiles.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == e.File);
			if (lvi != null) {
				m_lvFiles.Items.Remove(lvi);
			}
		}

		private void AddItem(RemoteFile rf)
		{
			// The list may already show the file when it is discovered while the whole list is
			// being rebuilt.
			if (m_lvFiles.Items.Cast<ListViewItem>().Any(x => x.Tag == rf)) {
				return;
			}
			ListViewItem lvi = new ListViewItem(rf.Name);
			lvi.SubItems.Add(FormatLength(rf.Size));
			lvi.SubItems.Add(FormatModified(rf.LastModified));
			lvi.Tag = rf;
			m_lvFiles.Items.Add(lvi);
			// Columns are refitted to their content after each added item.
			m_lvFiles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
		}
	}
}
