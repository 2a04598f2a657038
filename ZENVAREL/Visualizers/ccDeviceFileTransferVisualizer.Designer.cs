using System.ComponentModel;

namespace ZENVAREL.Visualizers
{
    partial class ccDeviceFileTransferVisualizer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbRequestDeviceFiles;
        private ZENVAREL.SerialEngine.UI.ccSourceSelector ccSourceSelector;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbSendFiles;
        private System.Windows.Forms.ToolStripButton tsbRequestFile;
        private System.Windows.Forms.ToolStripButton tsbDeleteSelectedDeviceFile;
        private System.Windows.Forms.ToolStripButton tsbDeleteAllDeviceFiles;
        private System.Windows.Forms.ListView lvLocalFiles;
        private System.Windows.Forms.ColumnHeader chLocalFilename;
        private System.Windows.Forms.ColumnHeader chLocalFileSize;
        private System.Windows.Forms.ColumnHeader chLocalTimestamp;
        private System.Windows.Forms.TableLayoutPanel tlpFileLists;
        private System.Windows.Forms.Label lblLocalFiles;
        private System.Windows.Forms.Label lblTransferQueue;
        private System.Windows.Forms.Label lblDeviceFiles;
        private System.Windows.Forms.TextBox txtLocalFolder;
        private System.Windows.Forms.ToolStripButton tsbSelectLocalFolder;
        private System.Windows.Forms.Panel pnlLocalFiles;
        private System.Windows.Forms.FolderBrowserDialog fbdChooseLocalFolder;
        private System.Windows.Forms.ToolStripButton tsbRefreshLocalFiles;
        private System.Windows.Forms.ToolStripButton tsbDeleteLocalFile;
        private System.Windows.Forms.ListView lvRemoteFiles;
        private System.Windows.Forms.ColumnHeader chRemoteFilename;
        private System.Windows.Forms.ColumnHeader chRemoteFileSize;
        private System.Windows.Forms.ColumnHeader chRemoteTimestamp;
        private System.Windows.Forms.ListView lvTransferQueue;
        private System.Windows.Forms.ColumnHeader chQueueFilename;
        private System.Windows.Forms.ColumnHeader chQueueSize;
        private System.Windows.Forms.ColumnHeader chQueueStatus;
        private System.Windows.Forms.ToolStripButton tsbOperationCancel;
        private System.Windows.Forms.ToolStripButton tsbOperationsClearCompleted;
        private System.Windows.Forms.ToolStripButton tsbOperationsClearAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbEditConfiguration;
        private System.Windows.Forms.ImageList ilTransferQueue;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccDeviceFileTransferVisualizer));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.ccSourceSelector = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSelectLocalFolder = new System.Windows.Forms.ToolStripButton();
            this.tsbRefreshLocalFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbSendFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteLocalFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOperationCancel = new System.Windows.Forms.ToolStripButton();
            this.tsbOperationsClearCompleted = new System.Windows.Forms.ToolStripButton();
            this.tsbOperationsClearAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRequestDeviceFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbRequestFile = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteSelectedDeviceFile = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteAllDeviceFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbEditConfiguration = new System.Windows.Forms.ToolStripButton();
            this.lvLocalFiles = new System.Windows.Forms.ListView();
            this.chLocalFilename = new System.Windows.Forms.ColumnHeader();
            this.chLocalFileSize = new System.Windows.Forms.ColumnHeader();
            this.chLocalTimestamp = new System.Windows.Forms.ColumnHeader();
            this.tlpFileLists = new System.Windows.Forms.TableLayoutPanel();
            this.lvRemoteFiles = new System.Windows.Forms.ListView();
            this.chRemoteFilename = new System.Windows.Forms.ColumnHeader();
            this.chRemoteFileSize = new System.Windows.Forms.ColumnHeader();
            this.chRemoteTimestamp = new System.Windows.Forms.ColumnHeader();
            this.lblLocalFiles = new System.Windows.Forms.Label();
            this.lblTransferQueue = new System.Windows.Forms.Label();
            this.lblDeviceFiles = new System.Windows.Forms.Label();
            this.pnlLocalFiles = new System.Windows.Forms.Panel();
            this.txtLocalFolder = new System.Windows.Forms.TextBox();
            this.lvTransferQueue = new System.Windows.Forms.ListView();
            this.chQueueFilename = new System.Windows.Forms.ColumnHeader();
            this.chQueueSize = new System.Windows.Forms.ColumnHeader();
            this.chQueueStatus = new System.Windows.Forms.ColumnHeader();
            this.fbdChooseLocalFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.ilTransferQueue = new System.Windows.Forms.ImageList(this.components);
            this.tsMain.SuspendLayout();
            this.tlpFileLists.SuspendLayout();
            this.pnlLocalFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ccSourceSelector,
            this.toolStripSeparator2,
            this.tsbSelectLocalFolder,
            this.tsbRefreshLocalFiles,
            this.tsbSendFiles,
            this.tsbDeleteLocalFile,
            this.toolStripSeparator1,
            this.tsbOperationCancel,
            this.tsbOperationsClearCompleted,
            this.tsbOperationsClearAll,
            this.toolStripSeparator3,
            this.tsbRequestDeviceFiles,
            this.tsbRequestFile,
            this.tsbDeleteSelectedDeviceFile,
            this.tsbDeleteAllDeviceFiles,
            this.tsbEditConfiguration});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(769, 25);
            this.tsMain.TabIndex = 6;
            this.tsMain.Text = "toolStrip1";
            // 
            // ccSourceSelector
            // 
            this.ccSourceSelector.AllowSelection = true;
            this.ccSourceSelector.Enabled = false;
            this.ccSourceSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ccSourceSelector.Name = "tsbSources";
            this.ccSourceSelector.Size = new System.Drawing.Size(120, 22);
            this.ccSourceSelector.Tag = -1;
            this.ccSourceSelector.ToolTipText = "Source of data for this visualizer";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSelectLocalFolder
            // 
            this.tsbSelectLocalFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelectLocalFolder.Image = global::ZENVAREL.Properties.Resources.OpenBrowse;
            this.tsbSelectLocalFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelectLocalFolder.Name = "tsbSelectLocalFolder";
            this.tsbSelectLocalFolder.Size = new System.Drawing.Size(23, 22);
            this.tsbSelectLocalFolder.Text = "Select local folder";
            this.tsbSelectLocalFolder.Click += new System.EventHandler(this.tsbSelectLocalFolder_Click);
            // 
            // tsbRefreshLocalFiles
            // 
            this.tsbRefreshLocalFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefreshLocalFiles.Image = global::ZENVAREL.Properties.Resources.Refresh;
            this.tsbRefreshLocalFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefreshLocalFiles.Name = "tsbRefreshLocalFiles";
            this.tsbRefreshLocalFiles.Size = new System.Drawing.Size(23, 22);
            this.tsbRefreshLocalFiles.Text = "Refresh";
            this.tsbRefreshLocalFiles.ToolTipText = "Refresh local files";
            this.tsbRefreshLocalFiles.Click += new System.EventHandler(this.tsbRefreshLocalFiles_Click);
            // 
            // tsbSendFiles
            // 
            this.tsbSendFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSendFiles.Image = global::ZENVAREL.Properties.Resources.SendFile;
            this.tsbSendFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSendFiles.Name = "tsbSendFiles";
            this.tsbSendFiles.Size = new System.Drawing.Size(23, 22);
            this.tsbSendFiles.Text = "Send files";
            this.tsbSendFiles.ToolTipText = "Send files to device";
            this.tsbSendFiles.Click += new System.EventHandler(this.tsbSendFiles_Click);
            // 
            // tsbDeleteLocalFile
            // 
            this.tsbDeleteLocalFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteLocalFile.Image = global::ZENVAREL.Properties.Resources.DeleteFile;
            this.tsbDeleteLocalFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteLocalFile.Name = "tsbDeleteLocalFile";
            this.tsbDeleteLocalFile.Size = new System.Drawing.Size(23, 22);
            this.tsbDeleteLocalFile.Text = "Delete file";
            this.tsbDeleteLocalFile.ToolTipText = "Delete selected file(s)";
            this.tsbDeleteLocalFile.Click += new System.EventHandler(this.tsbDeleteLocalFile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbOperationCancel
            // 
            this.tsbOperationCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOperationCancel.Image = global::ZENVAREL.Properties.Resources.StopTransfer;
            this.tsbOperationCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOperationCancel.Name = "tsbOperationCancel";
            this.tsbOperationCancel.Size = new System.Drawing.Size(23, 22);
            this.tsbOperationCancel.Text = "Cancel Operation";
            this.tsbOperationCancel.ToolTipText = "Cancel the current operation";
            this.tsbOperationCancel.Click += new System.EventHandler(this.tsbOperationCancel_Click);
            // 
            // tsbOperationsClearCompleted
            // 
            this.tsbOperationsClearCompleted.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOperationsClearCompleted.Image = global::ZENVAREL.Properties.Resources.ClearCompletedOperations;
            this.tsbOperationsClearCompleted.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOperationsClearCompleted.Name = "tsbOperationsClearCompleted";
            this.tsbOperationsClearCompleted.Size = new System.Drawing.Size(23, 22);
            this.tsbOperationsClearCompleted.Text = "Clear completed operations";
            this.tsbOperationsClearCompleted.Click += new System.EventHandler(this.tsbOperationsClearCompleted_Click);
            // 
            // tsbOperationsClearAll
            // 
            this.tsbOperationsClearAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOperationsClearAll.Image = global::ZENVAREL.Properties.Resources.ClearAllOperations;
            this.tsbOperationsClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOperationsClearAll.Name = "tsbOperationsClearAll";
            this.tsbOperationsClearAll.Size = new System.Drawing.Size(23, 22);
            this.tsbOperationsClearAll.Text = "Clear all operations";
            this.tsbOperationsClearAll.Click += new System.EventHandler(this.tsbOperationsClearAll_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbRequestDeviceFiles
            // 
            this.tsbRequestDeviceFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRequestDeviceFiles.Image = global::ZENVAREL.Properties.Resources.RequestFileList;
            this.tsbRequestDeviceFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRequestDeviceFiles.Name = "tsbRequestDeviceFiles";
            this.tsbRequestDeviceFiles.Size = new System.Drawing.Size(23, 22);
            this.tsbRequestDeviceFiles.Text = "Request file list";
            this.tsbRequestDeviceFiles.Click += new System.EventHandler(this.tsbRequestDeviceFiles_Click);
            // 
            // tsbRequestFile
            // 
            this.tsbRequestFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRequestFile.Image = global::ZENVAREL.Properties.Resources.GetFile;
            this.tsbRequestFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRequestFile.Name = "tsbRequestFile";
            this.tsbRequestFile.Size = new System.Drawing.Size(23, 22);
            this.tsbRequestFile.Text = "Request file";
            this.tsbRequestFile.ToolTipText = "Request file from device";
            this.tsbRequestFile.Click += new System.EventHandler(this.tsbRequestFile_Click);
            // 
            // tsbDeleteSelectedDeviceFile
            // 
            this.tsbDeleteSelectedDeviceFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteSelectedDeviceFile.Image = global::ZENVAREL.Properties.Resources.DeleteFile;
            this.tsbDeleteSelectedDeviceFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteSelectedDeviceFile.Name = "tsbDeleteSelectedDeviceFile";
            this.tsbDeleteSelectedDeviceFile.Size = new System.Drawing.Size(23, 22);
            this.tsbDeleteSelectedDeviceFile.Text = "Delete file";
            this.tsbDeleteSelectedDeviceFile.ToolTipText = "Delete selected file(s)";
            this.tsbDeleteSelectedDeviceFile.Click += new System.EventHandler(this.tsbDeleteSelectedDeviceFile_Click);
            // 
            // tsbDeleteAllDeviceFiles
            // 
            this.tsbDeleteAllDeviceFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteAllDeviceFiles.Image = global::ZENVAREL.Properties.Resources.ClearSDCard;
            this.tsbDeleteAllDeviceFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteAllDeviceFiles.Name = "tsbDeleteAllDeviceFiles";
            this.tsbDeleteAllDeviceFiles.Size = new System.Drawing.Size(23, 22);
            this.tsbDeleteAllDeviceFiles.Text = "Clear all files";
            this.tsbDeleteAllDeviceFiles.ToolTipText = "Clear all files from device";
            this.tsbDeleteAllDeviceFiles.Click += new System.EventHandler(this.tsbDeleteAllDeviceFiles_Click);
            // 
            // tsbEditConfiguration
            // 
            this.tsbEditConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEditConfiguration.Image = global::ZENVAREL.Properties.Resources.EditConfiguration;
            this.tsbEditConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditConfiguration.Name = "tsbEditConfiguration";
            this.tsbEditConfiguration.Size = new System.Drawing.Size(23, 22);
            this.tsbEditConfiguration.Text = "Edit configuration";
            this.tsbEditConfiguration.ToolTipText = "Set device buffer size for sending";
            this.tsbEditConfiguration.Click += new System.EventHandler(this.tsbEditConfiguration_Click);
            // 
            // lvLocalFiles
            // 
            this.lvLocalFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chLocalFilename,
            this.chLocalFileSize,
            this.chLocalTimestamp});
            this.lvLocalFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLocalFiles.FullRowSelect = true;
            this.lvLocalFiles.GridLines = true;
            this.lvLocalFiles.HideSelection = false;
            this.lvLocalFiles.Location = new System.Drawing.Point(0, 20);
            this.lvLocalFiles.Name = "lvLocalFiles";
            this.lvLocalFiles.Size = new System.Drawing.Size(255, 393);
            this.lvLocalFiles.TabIndex = 7;
            this.lvLocalFiles.UseCompatibleStateImageBehavior = false;
            this.lvLocalFiles.View = System.Windows.Forms.View.Details;
            this.lvLocalFiles.SelectedIndexChanged += new System.EventHandler(this.lvLocalFiles_SelectedIndexChanged);
            this.lvLocalFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvLocalFiles_KeyDown);
            // 
            // chLocalFilename
            // 
            this.chLocalFilename.Text = "Filename";
            // 
            // chLocalFileSize
            // 
            this.chLocalFileSize.Text = "Size";
            this.chLocalFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chLocalTimestamp
            // 
            this.chLocalTimestamp.Text = "Modified";
            this.chLocalTimestamp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tlpFileLists
            // 
            this.tlpFileLists.ColumnCount = 3;
            this.tlpFileLists.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tlpFileLists.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpFileLists.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpFileLists.Controls.Add(this.lvRemoteFiles, 2, 1);
            this.tlpFileLists.Controls.Add(this.lblLocalFiles, 0, 0);
            this.tlpFileLists.Controls.Add(this.lblTransferQueue, 1, 0);
            this.tlpFileLists.Controls.Add(this.lblDeviceFiles, 2, 0);
            this.tlpFileLists.Controls.Add(this.pnlLocalFiles, 0, 1);
            this.tlpFileLists.Controls.Add(this.lvTransferQueue, 1, 1);
            this.tlpFileLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFileLists.Location = new System.Drawing.Point(0, 25);
            this.tlpFileLists.Name = "tlpFileLists";
            this.tlpFileLists.RowCount = 2;
            this.tlpFileLists.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFileLists.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFileLists.Size = new System.Drawing.Size(769, 439);
            this.tlpFileLists.TabIndex = 9;
            // 
            // lvRemoteFiles
            // 
            this.lvRemoteFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRemoteFilename,
            this.chRemoteFileSize,
            this.chRemoteTimestamp});
            this.lvRemoteFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRemoteFiles.FullRowSelect = true;
            this.lvRemoteFiles.GridLines = true;
            this.lvRemoteFiles.HideSelection = false;
            this.lvRemoteFiles.Location = new System.Drawing.Point(517, 23);
            this.lvRemoteFiles.Name = "lvRemoteFiles";
            this.lvRemoteFiles.Size = new System.Drawing.Size(249, 413);
            this.lvRemoteFiles.TabIndex = 11;
            this.lvRemoteFiles.UseCompatibleStateImageBehavior = false;
            this.lvRemoteFiles.View = System.Windows.Forms.View.Details;
            this.lvRemoteFiles.SelectedIndexChanged += new System.EventHandler(this.lvRemoteFiles_SelectedIndexChanged);
            this.lvRemoteFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvRemoteFiles_KeyDown);
            // 
            // chRemoteFilename
            // 
            this.chRemoteFilename.Text = "Filename";
            // 
            // chRemoteFileSize
            // 
            this.chRemoteFileSize.Text = "Size";
            this.chRemoteFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chRemoteTimestamp
            // 
            this.chRemoteTimestamp.Text = "Modified";
            this.chRemoteTimestamp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblLocalFiles
            // 
            this.lblLocalFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLocalFiles.AutoSize = true;
            this.lblLocalFiles.Location = new System.Drawing.Point(3, 7);
            this.lblLocalFiles.Name = "lblLocalFiles";
            this.lblLocalFiles.Size = new System.Drawing.Size(54, 13);
            this.lblLocalFiles.TabIndex = 8;
            this.lblLocalFiles.Text = "Local files";
            // 
            // lblTransferQueue
            // 
            this.lblTransferQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTransferQueue.AutoSize = true;
            this.lblTransferQueue.Location = new System.Drawing.Point(264, 7);
            this.lblTransferQueue.Name = "lblTransferQueue";
            this.lblTransferQueue.Size = new System.Drawing.Size(81, 13);
            this.lblTransferQueue.TabIndex = 8;
            this.lblTransferQueue.Text = "Transfer Queue";
            // 
            // lblDeviceFiles
            // 
            this.lblDeviceFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDeviceFiles.AutoSize = true;
            this.lblDeviceFiles.Location = new System.Drawing.Point(517, 7);
            this.lblDeviceFiles.Name = "lblDeviceFiles";
            this.lblDeviceFiles.Size = new System.Drawing.Size(65, 13);
            this.lblDeviceFiles.TabIndex = 8;
            this.lblDeviceFiles.Text = "Device Files";
            // 
            // pnlLocalFiles
            // 
            this.pnlLocalFiles.Controls.Add(this.lvLocalFiles);
            this.pnlLocalFiles.Controls.Add(this.txtLocalFolder);
            this.pnlLocalFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLocalFiles.Location = new System.Drawing.Point(3, 23);
            this.pnlLocalFiles.Name = "pnlLocalFiles";
            this.pnlLocalFiles.Size = new System.Drawing.Size(255, 413);
            this.pnlLocalFiles.TabIndex = 10;
            // 
            // txtLocalFolder
            // 
            this.txtLocalFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLocalFolder.Location = new System.Drawing.Point(0, 0);
            this.txtLocalFolder.Name = "txtLocalFolder";
            this.txtLocalFolder.ReadOnly = true;
            this.txtLocalFolder.Size = new System.Drawing.Size(255, 20);
            this.txtLocalFolder.TabIndex = 1;
            // 
            // lvTransferQueue
            // 
            this.lvTransferQueue.AllowDrop = true;
            this.lvTransferQueue.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chQueueFilename,
            this.chQueueSize,
            this.chQueueStatus});
            this.lvTransferQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTransferQueue.FullRowSelect = true;
            this.lvTransferQueue.GridLines = true;
            this.lvTransferQueue.HideSelection = false;
            this.lvTransferQueue.Location = new System.Drawing.Point(264, 23);
            this.lvTransferQueue.Name = "lvTransferQueue";
            this.lvTransferQueue.Size = new System.Drawing.Size(247, 413);
            this.lvTransferQueue.SmallImageList = this.ilTransferQueue;
            this.lvTransferQueue.TabIndex = 12;
            this.lvTransferQueue.UseCompatibleStateImageBehavior = false;
            this.lvTransferQueue.View = System.Windows.Forms.View.Details;
            this.lvTransferQueue.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvTransferQueue_DragDrop);
            this.lvTransferQueue.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvTransferQueue_DragEnter);
            this.lvTransferQueue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvTransferQueue_KeyDown);
            // 
            // chQueueFilename
            // 
            this.chQueueFilename.Text = "Filename";
            // 
            // chQueueSize
            // 
            this.chQueueSize.Text = "Size";
            this.chQueueSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chQueueStatus
            // 
            this.chQueueStatus.Text = "Status";
            this.chQueueStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ilTransferQueue
            // 
            this.ilTransferQueue.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTransferQueue.ImageStream")));
            this.ilTransferQueue.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTransferQueue.Images.SetKeyName(0, "SendFile.png");
            this.ilTransferQueue.Images.SetKeyName(1, "GetFile.png");
            this.ilTransferQueue.Images.SetKeyName(2, "DeleteFile.png");
            this.ilTransferQueue.Images.SetKeyName(3, "ClearSDCard.png");
            // 
            // ccDeviceFileTransferVisualizer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpFileLists);
            this.Controls.Add(this.tsMain);
            this.Name = "ccDeviceFileTransferVisualizer";
            this.Size = new System.Drawing.Size(769, 464);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.tlpFileLists.ResumeLayout(false);
            this.tlpFileLists.PerformLayout();
            this.pnlLocalFiles.ResumeLayout(false);
            this.pnlLocalFiles.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
