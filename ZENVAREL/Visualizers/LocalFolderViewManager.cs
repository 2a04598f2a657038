/*
 * Shows the files of one local folder in a ListView and builds send-to-device operations from the
 * selection. SetFolder stores the path and rebuilds the list, while RefreshFiles merges the
 * current directory listing into the existing items, keeping each item's FileInfo in its Tag,
 * which the size and date sorters, opening, deleting and sending all read. A completed receive
 * from the device triggers a refresh. Sending, by drag or through
 * TryCreateSendOperationsForSelection, needs Configuration set and shortens each file name to the
 * device's naming limits before checking it against the device receive buffer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ZENVAREL.Communications;
using ZENVAREL.Protocols;
using ZENVAREL.Shell;
using ZENVAREL.Visualizers;
using ZENVAREL.Controls;
using ZENVAREL.Controls.ListView;
using ZENVAREL.SerialEngine.UI;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Manages a <see cref="ListView"/> that displays the files in a folder .
	/// The menu changes when the folder is changed.
	/// </summary>
	internal class LocalFolderViewManager : FileViewManager
	{
		private readonly TextBox m_txtPath;
		private readonly ccSourceSelector m_SourceSelector;
		private readonly IErrorReporter m_ErrorReporter;
		private readonly DeviceFileTransferManager m_TransferManager;

		/// <summary>
		/// Column indexes; index 0 is the item's own text, so size and date are the first and
		/// second added subitems.
		/// </summary>
		private readonly int m_nCol_Name = 0;
		private readonly int m_nCol_Size = 1;
		private readonly int m_nCol_Date = 2;

		private readonly ListViewSorter m_ColumnSorter;

		private string m_strFolderPath;

		public LocalFolderViewManager(DeviceFileTransferManager dftm, ListView lvFiles, TextBox txtPath, ccSourceSelector ss, IErrorReporter ErrorReporter) : base(lvFiles)
		{
			m_txtPath = txtPath ?? throw new ArgumentNullException(nameof(txtPath));
			m_SourceSelector = ss ?? throw new ArgumentNullException(nameof(ss));
			m_TransferManager = dftm ?? throw new ArgumentNullException(nameof(dftm));
			m_ErrorReporter = ErrorReporter ?? throw new ArgumentNullException(nameof(ErrorReporter));
			m_TransferManager.FileOperationCompleted += TransferManager_FileOperationCompleted;
			AttachDragSourceSupport();

			// Name sorts by item text; size and date compare the FileInfo held in each item's Tag.
			m_ColumnSorter = new ListViewSorter(m_lvFiles,
				new IColumnSorter[]{
					new TextSorter(m_nCol_Name),
					new TagSorter<FileInfo>((a,b) => a.Length.CompareTo(b.Length), m_nCol_Size, false),
					new TagSorter<FileInfo>((a,b) => a.LastWriteTime.CompareTo(b.LastWriteTime), m_nCol_Date, false)
				});
		}

		/// <summary>
		/// Must be set before sending; CreateSendOperationsForSelection throws
		/// InvalidOperationException while it is null.
		/// </summary>
		public IDeviceFileTransferConfiguration Configuration { get; internal set; }

		public string Folder => m_strFolderPath ?? string.Empty;

		public void SetFolder(string strPath)
		{
			// An unchanged path does nothing; a null path shows a placeholder and, since
			// Directory.Exists is false for null, empties the list.
			if (string.Equals(strPath,m_strFolderPath)) {
				return;
			}
			m_strFolderPath = strPath;
			m_txtPath.Text = m_strFolderPath ?? "<select a folder>";
			RefreshFiles(true);
		}

		public void RefreshFiles(bool bClean = false)
		{
			// Without bClean, items matched by name are updated in place, so they keep their
			// position and selection.
			if (bClean) {
				m_lvFiles.Items.Clear();
			}
			if (Directory.Exists(m_strFolderPath)) {
				DirectoryInfo di = new DirectoryInfo(m_strFolderPath);
				List<FileInfo> lRemaining = new List<FileInfo>(di.EnumerateFiles());
				// Items with no matching file are gathered here and removed after the loop, so the
				// collection is not changed while being enumerated.
				List<ListViewItem> lRemove = new List<ListViewItem>();
				foreach (ListViewItem lvi in m_lvFiles.Items) {
					FileInfo fInfo = lRemaining.FirstOrDefault(x => string.Equals(x.Name, lvi.Text, StringComparison.Ordinal));
					if (fInfo != null) {
						lvi.Tag = fInfo;
						lvi.SubItems[m_nCol_Size].Text = FormatLength(fInfo.Length);
						lvi.SubItems[m_nCol_Date].Text = FormatModified(fInfo.LastWriteTime);
						// Removing the match leaves in lRemaining only files with no item yet;
						// these are appended below.
						lRemaining.Remove(fInfo);
					}
					else {
						lRemove.Add(lvi);
					}
				}
				lRemove.ForEach(x => m_lvFiles.Items.Remove(x));
				foreach (FileInfo fi in lRemaining) {
					ListViewItem lvi = new ListViewItem(fi.Name);
					lvi.SubItems.Add(FormatLength(fi.Length));
					lvi.SubItems.Add(FormatModified(fi.LastWriteTime));
					lvi.Tag = fi;
					m_lvFiles.Items.Add(lvi);
				}
				// An empty list is sized to its headers, since there is no content to fit.
				if (m_lvFiles.Items.Count > 0) {
					m_lvFiles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
				}
				else {
					m_lvFiles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				}
			}
			else {
				m_lvFiles.Items.Clear();
			}
		}

		internal void DeleteSelectedFiles()
		{
			List<string> names = new List<string>();
			foreach (ListViewItem lvi in m_lvFiles.SelectedItems) {
				names.Add(lvi.Text);
			}
			if (names.Count > 0) {
				// One file is named in the prompt; several are given as a count, such as "Delete 3
				// from your computer?".
				string msg = (names.Count == 1) ? ("Delete " + names[0] + " from your computer?") : string.Format("Delete {0} from your computer?", names.Count);
				DialogResult result = MessageBox.Show(m_lvFiles, msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes) {
					foreach (string path in names.Select(x => Path.Combine(m_strFolderPath, x))) {
						File.Delete(path);
					}
				}
				RefreshFiles();
			}
		}

		private void TransferManager_FileOperationCompleted(object sender, RemoteOperationEventArgs e)
		{
			// Only receives refresh the list; other completed operations leave it unchanged.
			if (e.Description.Operation == FileOperations.ReceiveFromDevice) {
				RefreshFiles();
			}
		}

		internal List<IFileOperation> CreateSendOperationsForSelection(IDataContext context)
		{
			if (Configuration == null) {
				throw new InvalidOperationException("No configuration");
			}
			List<IFileOperation> lSendOps = new List<IFileOperation>();
			foreach (ListViewItem lvi in m_lvFiles.SelectedItems) {
				FileInfo fi = (FileInfo)lvi.Tag;
				string strSendPath = fi.FullName;
				// A fresh FileInfo rereads existence and length, as the one in the Tag may date
				// from the last refresh.
				FileInfo fileInfo = new FileInfo(strSendPath);
				if (fileInfo.Exists) {
					// remote path
					string strRemoteName = fileInfo.Name;
					// remote path does not support long file names
					if (strRemoteName.Length > 12) {
						string strExt = fileInfo.Extension;
						if (strExt.Length > 4) {
							strExt = strExt.Substring(0, 4);
						}
						// Names over 12 characters become up to the first 8 characters of the base
						// name plus up to 4 of the extension, counting the dot. For example
						// "reportfinal.text" becomes "reportfi.tex".
						string strBase = Path.GetFileNameWithoutExtension(strRemoteName);
						// A 14-character name with no extension, such as "quarterlyplans", has an
						// empty extension and becomes "quarterl".
						if (strBase.Length > 8) {
							strBase = strBase.Substring(0, 8);
						}
						strRemoteName = strBase + strExt;
					}
					// remote path does not support spaces in file name
					strRemoteName = strRemoteName.Replace(' ', '_');

					int nMaxLength = DeviceFileTransferDestination.CalculateMaxDataSize(strRemoteName, fileInfo.Length, Configuration.DeviceReceiveBufferSize);
					// A non-positive result stops the whole batch; the message adds the shortfall,
					// so with a 30-byte buffer and a result of -5 it asks for at least 36 bytes.
					if (nMaxLength <= 0) {
						throw new DeviceFileTransferException(string.Format("Device receive buffer is too small to send {0}. At least {1} bytes are needed.", strRemoteName, Configuration.DeviceReceiveBufferSize + 1 - nMaxLength));
					}
					// The length is cast to uint, and RemoteFileExists is asked about the
					// shortened name, not the local one.
					lSendOps.Add(new FileSender(
						strSendPath,
						(uint)fileInfo.Length,
						context,
						strRemoteName,
						m_TransferManager.RemoteFileExists(strRemoteName),
						nMaxLength,
						m_ErrorReporter));
				}
				else {
					// Any missing file aborts the batch, discarding operations already built for
					// earlier items.
					throw new FileNotFoundException("The file " + lvi.Text + " no longer exists", fi.FullName);
				}
			}
			return lSendOps;
		}

		internal void OpenSelection()
		{
			foreach (ListViewItem lvi in m_lvFiles.SelectedItems) {
				WindowsExplorer.OpenItem(((FileInfo)lvi.Tag).FullName);
			}
		}

		protected override void DoDoubleClick()
		{
			OpenSelection();
		}

		protected override List<IFileOperation> GetSelectedOperations()
		{
			// With no data context selected there is nothing to send to, and null means no drag
			// starts.
			IDataContext context = m_SourceSelector.SelectedDataContext;
			if (context == null) {
				return null;
			}
			return TryCreateSendOperationsForSelection(context);
		}

		/// <summary>
		/// A missing file or a too small device buffer is shown to the user and gives null, so
		/// neither a drag nor the Send button starts a transfer.
		/// </summary>
		internal List<IFileOperation> TryCreateSendOperationsForSelection(IDataContext context)
		{
			try {
				return CreateSendOperationsForSelection(context);
			}
			catch (Exception ex) when (ex is FileNotFoundException || ex is DeviceFileTransferException) {
				MessageBox.Show(m_lvFiles, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}
	}
}
