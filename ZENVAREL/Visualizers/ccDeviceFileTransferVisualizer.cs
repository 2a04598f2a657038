using ZENVAREL.Protocols;
using ZENVAREL.Communications;
using ZENVAREL.Persistence;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Visualizer represents a device's filesystem and provides the ability to transfer files between the local
    /// device and a connected <see cref="SerialSource"/>
    /// </summary>
    [Visualizer(VisualizerId,"Device File Transfer")]
    [SingletonVisualizer(true)]
    [VisualizerResource(typeof(Properties.Resources),
        Name = "VIS_DeviceFileTransfer",
        Description = "VIS_DeviceFileTransfer_Description",
        Icon = "DeviceFileTransfer")]
    [VisualizerDocumentation("https://www.product-docs.example/documentation/device-file-transfer/")] 
    public partial class ccDeviceFileTransferVisualizer : ccSerialVisualizer
    {
        /// <summary>
        /// Identifier for this visualizer type
        /// </summary>
        public const string VisualizerId = "DeviceFileTransfer";

        /// <summary>
        /// Current configuration
        /// </summary>
        private IDeviceFileTransferConfiguration m_Configuration = new DeviceFileTransferConfiguration();

        /// <summary>
        /// Provides local folder view
        /// </summary>
        private readonly LocalFolderViewManager m_LocalFilesManager;

        /// <summary>
        /// Provides remote files view
        /// </summary>
        private readonly RemoteFilesViewManager m_RemoteFilesManager;

        /// <summary>
        /// Provides queue view
        /// </summary>
        private readonly QueueViewManager m_QueueFilesManager;

        /// <summary>
        /// Provides the ability to transfer files between the local device and a connected device.
        /// </summary>
        private readonly DeviceFileTransferManager m_TransferManager;

        /// <summary>
        /// Default construction of new visualizer
        /// </summary>
        public ccDeviceFileTransferVisualizer()
        {
            InitializeComponent();

            // Initial defaults
            HelpPath = "device-file-transfer/";
            MainToolStrip = tsMain;
            AddControls(tsMain);

            // Registers the toolbar selector as this visualizer's source chooser. The device
            // handlers read SelectedDataContext from it.
            SetDefaultSourceSelector(ccSourceSelector);

            // Visualizer has been created, now create a transfer manager and the views that it needs.
            m_TransferManager = new DeviceFileTransferManager(this);
            // The local manager must be built before the remote one, because the remote manager is
            // given m_LocalFilesManager.
            m_LocalFilesManager = new LocalFolderViewManager(m_TransferManager, lvLocalFiles, txtLocalFolder, ccSourceSelector, this);
            m_RemoteFilesManager = new RemoteFilesViewManager(m_TransferManager, lvRemoteFiles, ccSourceSelector, m_LocalFilesManager, this);
            m_QueueFilesManager = new QueueViewManager(m_TransferManager, lvTransferQueue);
            // Must run after all managers exist, because it pushes the configuration into the
            // local and remote managers.
            UpdateConfiguration(m_Configuration);
            UpdateControls();
        }

        /// <summary>
        /// File transfer is able to display MLPZ files
        /// </summary>
        /// <returns>true</returns>
        protected override bool SupportsMLPZFiles()
        {
            return true;
        }

        /// <summary>
        /// Load visualizer state
        /// </summary>
        /// <param name="Source">Where to load state from</param>
        protected override void LoadState(IItemSettingsReader Source)
        {
            base.LoadState(Source);
            // If the key is missing, the folder already set is kept. SetFolder is called with it
            // either way.
            m_LocalFilesManager.SetFolder(Source.GetOrDefault("local-folder", m_LocalFilesManager.Folder));

            // A fresh configuration object replaces the old one rather than changing it. Any
            // setting absent from Source keeps its current value.
            var cfg = new DeviceFileTransferConfiguration
            {
                DeviceReceiveBufferSize = Source.GetOrDefault("device-buffer-size", m_Configuration.DeviceReceiveBufferSize),
                EnableTransferDiagnostics = Source.GetOrDefault("enable-diagnostics", m_Configuration.EnableTransferDiagnostics)
            };
            // Routed through UpdateConfiguration so the local and remote managers see the same
            // object as m_Configuration.
            UpdateConfiguration(cfg);
        }

        /// <summary>
        /// Save visualizer state
        /// </summary>
        /// <param name="Destination">Where to save state to</param>
        protected override void SaveUserState(IItemSettingsWriter Destination)
        {
            base.SaveUserState(Destination);
            // The local folder is stored per user, while the buffer size and diagnostics flag are
            // stored per project. LoadState reads all three keys from whichever source it is
            // given.
            Destination.Set("local-folder", m_LocalFilesManager.Folder);
        }

        /// <summary>
        /// Save visualizer state
        /// </summary>
        /// <param name="Destination">Where to save state to</param>
        protected override void SaveProjectState(IItemSettingsWriter Destination)
        {
            base.SaveProjectState(Destination);
            // The key names must match those read in LoadState, or the saved values fall back to
            // the current ones on load.
            Destination.Set("device-buffer-size", m_Configuration.DeviceReceiveBufferSize);
            Destination.Set("enable-diagnostics", m_Configuration.EnableTransferDiagnostics);
        }

        /// <summary>
        /// Attach to a new source
        /// </summary>
        /// <param name="NewSource"></param>
        protected override void AttachToSource(SerialSource NewSource)
        {
            base.AttachToSource(NewSource);
            m_TransferManager.DeviceStream = NewSource;
        }

        /// <summary>
        /// Release the current source
        /// </summary>
        /// <param name="Source"></param>
        protected override void ReleaseSource(SerialSource Source)
        {
            // This mirrors AttachToSource. The transfer manager loses the stream before the base
            // release, and it only gets one after the base attach.
            m_TransferManager.DeviceStream = null;
            base.ReleaseSource(Source);
        }

        /// <summary>
        /// Source has changed state
        /// </summary>
        /// <param name="bConnected"></param>
        protected override void ConnectionStateChanged(bool bConnected)
        {
            base.ConnectionStateChanged(bConnected);
            UpdateControls();
        }

        /// <summary>
        /// Update UI contols
        /// </summary>
        private void UpdateControls()
        {
            var deviceSelectionCount = m_RemoteFilesManager.SelectionCount;
            var localSelectionCount = m_LocalFilesManager.SelectionCount;
            var localFolderExists = System.IO.Directory.Exists(m_LocalFilesManager.Folder);
            // Both conditions are required. Being connected with no selected data context still
            // disables every device action.
            var sourceValid = m_bConnected && ccSourceSelector.SelectedDataContext != null;  // Simple connected check is worth it for a bit of extra safety

            // Transfer to device
            tsbRequestDeviceFiles.Enabled = sourceValid;
            tsbDeleteAllDeviceFiles.Enabled = sourceValid;
            tsbDeleteSelectedDeviceFile.Enabled = sourceValid && deviceSelectionCount > 0;
            // Received files are written into the local folder, so requesting one also needs that
            // folder to exist on disk.
            tsbRequestFile.Enabled = sourceValid && deviceSelectionCount > 0 && localFolderExists;
            tsbSendFiles.Enabled = sourceValid && localSelectionCount > 0;
            // Deleting local files depends only on the local selection, not on a device
            // connection.
            tsbDeleteLocalFile.Enabled = localSelectionCount > 0;
        }

        /// <summary>
        /// Configuration has changed.
        /// </summary>
        /// <param name="cfg">Configuration</param>
        private void UpdateConfiguration(IDeviceFileTransferConfiguration cfg)
        {
            m_Configuration = cfg;
            m_LocalFilesManager.Configuration = cfg;
            m_RemoteFilesManager.Configuration = cfg;

        }

        /// <summary>
        /// Ask the user to confirm overwrite of any files in <paramref name="Operations"/> that would overwrite
        /// existing files at their destination.
        /// </summary>
        /// <param name="Operations">List of file operations</param>
        private void ConfirmOverwrite(System.Collections.Generic.List<IFileOperation> Operations)
        {
            // A deferred query over the caller's list. It is re-evaluated each time it is
            // enumerated, so it always reflects the list's current contents rather than a fixed
            // snapshot.
            var ops = Operations.Where(x => x.TargetExists);
            // Holding Shift skips the prompt and keeps every operation, including those that
            // overwrite existing files. The dialog is also skipped when no target exists.
            if (!Control.ModifierKeys.HasFlag(Keys.Shift) && ops.Any())
            {
                using (var frm = new frmConfirmOverwrite(ops))
                {
                    // Results other than Cancel and Ignore leave the list untouched, so every
                    // overwrite proceeds.
                    switch (frm.ShowDialog(this))
                    {
                        case DialogResult.Cancel:
                            // Empties the caller's list in place. The callers still pass it to
                            // QueueFileOperations, which then receives an empty list.
                            Operations.Clear();
                            break;

                        case DialogResult.Ignore:
                            // ToList takes a snapshot first. Removing from Operations while
                            // enumerating the deferred query over it would throw
                            // InvalidOperationException. Each conflicting item is cast to
                            // FileReceiver here.
                            foreach (IFileOperation invalidOp in ops.ToList())
                            {
                                Operations.Remove(invalidOp);
                            }
                            break;
                    }
                }
            }
        }

        #region Event handlers
        /// <summary>
        /// Choose local folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSelectLocalFolder_Click(object sender, EventArgs e)
        {
            // Select folder
            if (fbdChooseLocalFolder.ShowDialog(this) == DialogResult.OK)
            {
                // Marks the visualizer for saving so the new folder is written out by
                // SaveUserState.
                Dirty = true;
                m_LocalFilesManager.SetFolder(fbdChooseLocalFolder.SelectedPath);
                // Folder existence gates Request file, so the buttons are re-evaluated after a
                // change.
                UpdateControls();
            }
        }

        /// <summary>
        /// Refresh local file list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbRefreshLocalFiles_Click(object sender, EventArgs e)
        {
            m_LocalFilesManager.RefreshFiles(false);
        }

        /// <summary>
        /// Refresh device file list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbRequestDeviceFiles_Click(object sender, EventArgs e)
        {
            m_TransferManager.RequestRemoteFilesList();
        }

        /// <summary>
        /// Request selected file from device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbRequestFile_Click(object sender, EventArgs e)
        {
            var ctx = ccSourceSelector.SelectedDataContext;
            if (ctx != null)
            {
                // The selected device files are fetched into the current local folder.
                var ops = m_RemoteFilesManager.CreateSendOperationsForSelection(m_LocalFilesManager.Folder, ctx);
                ConfirmOverwrite(ops);
                // Queued after confirmation. The list may by then be smaller or empty.
                m_TransferManager.QueueFileOperations(ops);
            }
            // Runs whether or not a context was found, so button state stays in step with the
            // selection.
            UpdateControls();
        }

        /// <summary>
        /// Send selected files to device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSendFiles_Click(object sender, EventArgs e)
        {
            var ctx = ccSourceSelector.SelectedDataContext;
            if (ctx != null)
            {
                var ops = m_LocalFilesManager.TryCreateSendOperationsForSelection(ctx);
                if (ops != null)
                {
                    ConfirmOverwrite(ops);
                    m_TransferManager.QueueFileOperations(ops);
                }
            }
            UpdateControls();
        }

        /// <summary>
        /// Delete selected file from device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeleteSelectedDeviceFile_Click(object sender, EventArgs e)
        {
            var ctx = ccSourceSelector.SelectedDataContext;
            if (ctx != null)
            {
                // With no selected context nothing is deleted, but the controls are still
                // refreshed below.
                m_RemoteFilesManager.DeleteSelectedFiles(ctx);
            }
            UpdateControls();
        }

        /// <summary>
        /// Selected index of remote file list changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvRemoteFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Selected index of local files list changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLocalFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Delete selected local file(s)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeleteLocalFile_Click(object sender, EventArgs e)
        {
            m_LocalFilesManager.DeleteSelectedFiles();
            UpdateControls();
        }

        /// <summary>
        /// Check allowed drag/drop onto transfer queue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvTransferQueue_DragEnter(object sender, DragEventArgs e)
        {
            // Only a dragged List<IFileOperation> is accepted. Any other data, or a local folder
            // that does not exist, shows no drop effect.
            if (e.Data.GetDataPresent(typeof(System.Collections.Generic.List<IFileOperation>)))
            {
                var folderValid = System.IO.Directory.Exists(m_LocalFilesManager.Folder);
                e.Effect = folderValid ? DragDropEffects.Copy : DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Handle drop files onto transfer queue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvTransferQueue_DragDrop(object sender, DragEventArgs e)
        {
            var dropList = e.Data.GetData(typeof(System.Collections.Generic.List<IFileOperation>))
                as System.Collections.Generic.List<IFileOperation>;

            // GetData with "as" gives null when the dropped data is not that list type, and then
            // nothing is queued.
            if (dropList != null)
            {
                // Dropped operations pass through the same overwrite confirmation as the toolbar
                // buttons.
                ConfirmOverwrite(dropList);
                m_TransferManager.QueueFileOperations(dropList);
            }
        }

        /// <summary>
        /// Cancel the current file operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbOperationCancel_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show(this, "Cancel current file operation?", Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                // Runs only after the user answers Yes. Clearing queued items is done by the
                // separate clear buttons.
                m_TransferManager.CancelCurrentOperation();
            }
        }

        /// <summary>
        /// Clear completed operations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbOperationsClearCompleted_Click(object sender, EventArgs e)
        {
            m_TransferManager.ClearCompletedOperations();
        }

        /// <summary>
        /// Clear all operations non-current operations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbOperationsClearAll_Click(object sender, EventArgs e)
        {
            // Despite the name, the summary of this handler says the current operation is not
            // cleared.
            m_TransferManager.ClearAllOperations();
        }
        #endregion

        /// <summary>
        /// Queue view key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvTransferQueue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Handle delete key
                m_QueueFilesManager.RemoveSelection();
            }
        }
        /// <summary>
        /// Remote view key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvRemoteFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key follows the same path as the delete-selected toolbar button,
                // including the null-context check.
                var ctx = ccSourceSelector.SelectedDataContext;
                if (ctx != null)
                {
                    m_RemoteFilesManager.DeleteSelectedFiles(ctx);
                }
                UpdateControls();
            }
        }

        /// <summary>
        /// Deletes selected local files. No connection or context is needed.
        /// </summary>
        private void lvLocalFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                m_LocalFilesManager.DeleteSelectedFiles();
                UpdateControls();
            }
        }

        /// <summary>
        /// Removes every file on the device for the selected context. With no context nothing is
        /// sent, but the controls are still refreshed.
        /// </summary>
        private void tsbDeleteAllDeviceFiles_Click(object sender, EventArgs e)
        {
            var ctx = ccSourceSelector.SelectedDataContext;
            if (ctx != null)
            {
                m_RemoteFilesManager.DeleteAllFiles(ctx);
            }
            UpdateControls();
        }

        private void tsbEditConfiguration_Click(object sender, EventArgs e)
        {
            // The dialog is given the current configuration. A replacement is only adopted on OK.
            using (var frm = new frmConfigure(m_Configuration))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    UpdateConfiguration(frm.Configuration);
                    // The project is marked dirty only when a new configuration was accepted, so
                    // Cancel leaves saved state unchanged.
                    Dirty = true;
                }
            }
        }
    }
}
