/*
 * A WinForms panel that uploads one source file to a device through AVRDude and keeps its controls
 * in two-way sync with an UploadData record. The constructor fills the controls from the record,
 * passes the shared controls to the base class, then subscribes to the record's changes and starts
 * a FileWatcher on the resolved source path. Watcher events refresh the modified and uploaded time
 * labels and can start auto-programming. Path edits flow from the path control into the record or
 * from the record back to the control, and an equality check stops the two handlers from feeding
 * each other. The ReadyToProgram and CreateProgrammer overrides gate programming on the file
 * existing and build a flash upload command line from the record.
 */
using ZENVAREL.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZENVAREL.Programmers;
using ZENVAREL.Storage;
using ZENVAREL.Project;
using DeviceProgramming.FileMonitoring;

namespace ZENVAREL.Programmers.AVRDude
{
    public class ccProgramUpload : ccAVRDudeProgrammerBase, IUploadDataEditor
    {
        /// <summary>
        /// The record this panel edits; when it raises PropertyChanged its values win over the
        /// controls.
        /// </summary>
        private readonly UploadData m_UploadData;
        /// <summary>
        /// Created in the constructor and disposed in Dispose; its ModifiedTimeChanged event drives
        /// the time labels and auto-programming.
        /// </summary>
        private readonly FileWatcher m_FileWatcher;
        /// <summary>
        /// Used to resolve the record's possibly relative Path into a full path, and handed to the
        /// path control.
        /// </summary>
        private readonly IProjectFile m_ProjectFileInfo;

        #region Constructor and destructor

        public ccProgramUpload(UploadData ud, IDeviceTemplateManager dtm,
                    IProjectFile ProjectFileInfo, TextBox txtOutputStream)
            : base(ud, dtm)
        {
            // These checks run only after base(ud, dtm) has already received the arguments.
            if (ud == null)
                throw new ArgumentNullException("ud");
            if (ProjectFileInfo == null)
                throw new ArgumentNullException("ProjectFileInfo");
            m_UploadData = ud;
            m_ProjectFileInfo = ProjectFileInfo;

            InitializeComponent();

            // Set up source path control.
            ccSourcePath.ProjectData = ProjectFileInfo;
            ccSourcePath.SelectorEnabled = true;
            ccSourcePath.Path = m_UploadData.Path;

            chkAutoProgram.Checked = m_UploadData.AutoProgram;

            // Runs before the watcher exists; GetModifiedTime reads the file directly, so the
            // labels are correct from the start.
            UpdateTimeDisplay();

            // Groups the controls the base class works with through InitCommonControls; the log
            // TextBox comes from the caller rather than from this panel's designer controls.
            CommonProgrammingUIControls uic
                = new CommonProgrammingUIControls()
                      {
                          Description = txtDescription,
                          Lock = chkLock,
                          LogContent = txtOutputStream,
                          ProgramButton = bttnProgram,
                          ProgrammerSelection = ccProgrammerSelector,
                          ProgressBar = pbProgress,
                          ShowLogOutput = bttnDetail,
                          Verify = chkVerify,
                          DeleteButton = bttnDelete
                      };
            InitCommonControls(uic);

            // Subscribed after the UI has been filled from m_UploadData, so the initial
            // assignments above don't run the sync handlers against a half-built panel.
            m_UploadData.PropertyChanged += UploadData_PropertyChanged;

            m_FileWatcher = new FileWatcher();
            m_FileWatcher.ModifiedTimeChanged += FileWatcher_ModifiedTimeChanged;
            // Must come after the watcher is created and its event hooked; it also refreshes the
            // time labels.
            RefreshFileWatch();

            UpdateProgramButton();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns only the designer-created ToolTip and context menu.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Unhooked and disposed regardless of the disposing flag, so the watcher cannot call
            // back into a disposed panel.
            m_FileWatcher.ModifiedTimeChanged -= FileWatcher_ModifiedTimeChanged;
            m_FileWatcher.Dispose();
            base.Dispose(disposing);
        }

        #endregion Constructor and destructor

        /// <summary>
        /// Applies base policies, then disables source browsing if the policy asks; a null policy
        /// leaves the path control unchanged.
        /// </summary>
        public override void ApplyPolicies(UploadManagerPolicyData umpd)
        {
            base.ApplyPolicies(umpd);
            if (umpd != null)
            {
                ccSourcePath.Enabled = !umpd.DisableBrowseSource;
            }
        }

        private void UpdateTimeDisplay()
        {
            // Read once so both labels are formatted against the same instant.
            DateTime Now = DateTime.Now;
            DateTime ModifiedTime = GetModifiedTime();
            DateTime LastUploaded = m_UploadData.LastUploaded;
            // The upload time is highlighted when the file exists but was never uploaded, or was
            // written after the last upload. With no upload recorded (MinValue) and no file
            // (MinValue), nothing is highlighted.
            bool HighlightLastUploadedTime
                = (LastUploaded == DateTime.MinValue &&
                   ModifiedTime != DateTime.MinValue) ||
                  (ModifiedTime > LastUploaded);
            // Only the upload label can be highlighted; the modified label always passes false.
            UpdateTimeLabel(lblModified, false, ModifiedTime, Now, "missing");
            UpdateTimeLabel(lblUpload, HighlightLastUploadedTime, LastUploaded, Now, "never");
        }

        /// <summary>
        /// Returns DateTime.MinValue when there is no path or the file can't be read; callers treat
        /// MinValue as "missing". Exceptions other than the three caught here propagate.
        /// </summary>
        private DateTime GetModifiedTime()
        {
            DateTime FallbackModifiedTime = DateTime.MinValue;
            try
            {
                string FullSourcePath = GetFullSourcePath();
                // The Exists check matters because File.GetLastWriteTime on a missing file returns
                // a 1601 date rather than throwing, and that date would not match the MinValue
                // that callers test for.
                if (!String.IsNullOrEmpty(FullSourcePath) && File.Exists(FullSourcePath))
                {
                    return File.GetLastWriteTime(FullSourcePath);
                }
                else
                {
                    return FallbackModifiedTime;
                }
            }
            catch (FileNotFoundException)
            {
                return FallbackModifiedTime;
            }
            catch (PathTooLongException)
            {
                return FallbackModifiedTime;
            }
            catch (UnauthorizedAccessException)
            {
                return FallbackModifiedTime;
            }
        }

        /// <summary>
        /// Raised by the watcher for the file in WatchedFilePath; e.Polling separates polled
        /// detections from direct change notifications.
        /// </summary>
        private void FileWatcher_ModifiedTimeChanged(object sender, FileWatcherEventArgs e)
        {
            UpdateTimeDisplay();
            // Modifications picked up by polling refresh the display but never start an upload;
            // only non-polling change notifications can trigger auto-programming.
            if (!e.Polling)
            {
                CheckAutoProgram();
            }
        }

        /// <summary>
        /// Example: AutoProgram on, nothing running, file written at 10:05 and last upload at 10:00
        /// starts an upload. A change event for a file still dated 09:55 does nothing.
        /// </summary>
        private void CheckAutoProgram()
        {
            // Skips while an upload is running, so repeated change events during programming don't
            // start a second upload. The time check means a file not written since the last upload
            // is not sent again.
            if (m_UploadData.AutoProgram && !IsProgramming &&
                GetModifiedTime() > m_UploadData.LastUploaded)
            {
                StartProgramming();
            }
        }

        /// <summary>
        /// Re-resolves the source path and points the watcher at it. The display refresh at the end
        /// runs whether or not the watched path changed.
        /// </summary>
        private void RefreshFileWatch()
        {
            try
            {
                string Path = GetFullSourcePath();
                if (!String.IsNullOrEmpty(Path))
                {
                    // An empty resolved path leaves the watcher on its previous file; only a
                    // FileNotFoundException clears it.
                    m_FileWatcher.WatchedFilePath = Path;
                }
            }
            catch (FileNotFoundException)
            {
                m_FileWatcher.WatchedFilePath = null;
            }
            UpdateTimeDisplay();
        }

        /// <summary>
        /// Wired to clicks on the path control, the modified-time label and the file-update icon,
        /// so the user can force the file time to be read again.
        /// </summary>
        private void ccSourcePath_Click(object sender, EventArgs e)
        {
            RefreshFileWatch();
        }

        /// <summary>
        /// Re-points the watcher at the freshly resolved source path before the base class
        /// refreshes its own paths.
        /// </summary>
        public override void RefreshPaths()
        {
            RefreshFileWatch();
            UpdateTimeDisplay();
            base.RefreshPaths();
        }

        private void UploadData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Example: code sets Path to a new file, so the watcher moves and the control
                // receives the new path. The control's PathChanged handler then sees equal paths
                // and does not write back.
                case "Path":
                    RefreshFileWatch();

                    // m_UploadData is authoritative, sync UI path control
                    if ((m_UploadData.Path != null && !m_UploadData.Path.Equals(ccSourcePath.Path)) ||
                        m_UploadData.Path == null)
                    {
                        ccSourcePath.Path = m_UploadData.Path;
                    }

                    break;

                // A new upload time can clear or set the highlight. Property names other than
                // these two are ignored here.
                case "LastUploaded":
                    UpdateTimeDisplay();
                    break;
            }
        }

        /// <summary>
        /// Callers guard against an empty result and a FileNotFoundException from this resolution.
        /// </summary>
        private string GetFullSourcePath()
        {
            return m_UploadData.GetFullPath(m_ProjectFileInfo);
        }

        private void ccSourcePath_PathChanged(object sender, EventArgs e)
        {
            // Same comparison as the data-side handler: only push the UI path when it differs,
            // otherwise setting m_UploadData.Path would re-enter UploadData_PropertyChanged
            // endlessly.
            if ((m_UploadData.Path != null && !m_UploadData.Path.Equals(ccSourcePath.Path)) ||
                m_UploadData.Path == null)
            {
                // UI path control is authoritative, sync m_UploadData.
                m_UploadData.Path = ccSourcePath.Path;
                // Re-points the watcher, updates the button, then notifies listeners that this
                // panel's properties changed, in that order.
                RefreshFileWatch();
                UpdateProgramButton();
                RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// This check resolves the path through the path control, while CreateProgrammer resolves
        /// it through m_UploadData; the two agree while the sync handlers keep both paths equal.
        /// </summary>
        protected override Boolean ReadyToProgram
        {
            get
            {
                try
                {
                    // Ready only when the base conditions hold and the source file currently
                    // exists on disk.
                    return base.ReadyToProgram &&
                        File.Exists(ccSourcePath.GetAbsolutePath());
                }
                catch (FileNotFoundException)
                {
                    return false;
                }
            }
        }

        protected override AVRDudeProgrammer CreateProgrammer(String strAVRDudePath, String strAVRDudeConfigPath)
        {
            string FullSourcePath = GetFullSourcePath();
            // Checked again here because the file may have been removed after ReadyToProgram was
            // evaluated; a missing file surfaces as FileNotFoundException carrying the resolved
            // path.
            if (File.Exists(FullSourcePath))
            {
                // The device template is looked up by the id stored on the record, not read from
                // the selector control.
                string DeviceTemplateId = m_UploadData.DeviceTemplateId;
                DeviceTemplate SelectedDeviceTemplate
                    = m_DeviceTemplateManager.GetTemplateWithId(DeviceTemplateId);

                // Always targets flash memory; the verify flag comes from m_UploadData rather than
                // the checkbox directly.
                string Args = SelectedDeviceTemplate.BuildUploadToDeviceCommandLine(
                    FullSourcePath, strAVRDudeConfigPath, m_UploadData.ProgrammerId,
                    m_UploadData.PortName, DeviceTemplate.EMemoryType.Flash,
                    m_UploadData.VerifyUpload);

                // OutputLog comes from the base class, so AVRDude output goes to the same log as
                // the shared controls.
                return new AVRDudeProgrammer(Args, strAVRDudePath, OutputLog);
            }
            else
            {
                string Msg = "Can't find source file";
                throw new FileNotFoundException(Msg, FullSourcePath);
            }
        }

        /// <summary>
        /// A change of programmer, device or port can change whether programming is possible, so
        /// the button state is worked out again.
        /// </summary>
        private void ccProgrammerSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateProgramButton();
        }

        private void chkAutoProgram_CheckedChanged(object sender, EventArgs e)
        {
            // Only writes and raises a change when the value differs, so setting Checked from
            // m_UploadData in the constructor doesn't report a spurious change.
            if (m_UploadData.AutoProgram != chkAutoProgram.Checked)
            {
                m_UploadData.AutoProgram = chkAutoProgram.Checked;
                RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// Owns the ToolTip and the context menu, and is disposed in Dispose when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.CheckBox chkAutoProgram;
        private System.Windows.Forms.CheckBox chkLock;
        private System.Windows.Forms.CheckBox chkVerify;
        private ZENVAREL.Controls.ProgressBarEx pbProgress;
        private System.Windows.Forms.ToolStripMenuItem mnuMakeAbsolutePath;
        private System.Windows.Forms.ToolStripMenuItem mnuMakeRelativePath;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyPath;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenSourceFolder;
        private System.Windows.Forms.ContextMenuStrip cmsSourcePath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bttnDetail;
        private System.Windows.Forms.PictureBox pbFileUpdate;
        private System.Windows.Forms.PictureBox pbDownloadIcon;
        private System.Windows.Forms.Button bttnProgram;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblUpload;
        private System.Windows.Forms.Label lblModified;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Path editor whose Path mirrors m_UploadData.Path through the two sync handlers.
        /// </summary>
        private ZENVAREL.Controls.ccFilePath ccSourcePath;
        private ZENVAREL.Programmers.ccProgrammerSelector ccProgrammerSelector;
        private System.Windows.Forms.Button bttnDelete;

        #region Windows Form Deisgner code
        /// <summary>
        /// Designer-generated layout. Apart from placing controls, it wires PathChanged and Click
        /// on the path control, Click on the modified label and the update icon to
        /// ccSourcePath_Click, and CheckedChanged on the auto-program box. It also leaves
        /// SelectorEnabled false on the path control, which the constructor then switches on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ZENVAREL.Programmers.ProgrammerSelection programmerSelection1 = new ZENVAREL.Programmers.ProgrammerSelection();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.chkAutoProgram = new System.Windows.Forms.CheckBox();
            this.chkLock = new System.Windows.Forms.CheckBox();
            this.chkVerify = new System.Windows.Forms.CheckBox();
            this.bttnDelete = new System.Windows.Forms.Button();
            this.bttnDetail = new System.Windows.Forms.Button();
            this.bttnProgram = new System.Windows.Forms.Button();
            this.lblUpload = new System.Windows.Forms.Label();
            this.lblModified = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mnuMakeAbsolutePath = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMakeRelativePath = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyPath = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenSourceFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSourcePath = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ccSourcePath = new ZENVAREL.Controls.ccFilePath();
            this.pbProgress = new ZENVAREL.Controls.ProgressBarEx();
            this.label3 = new System.Windows.Forms.Label();
            this.pbFileUpdate = new System.Windows.Forms.PictureBox();
            this.pbDownloadIcon = new System.Windows.Forms.PictureBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.ccProgrammerSelector = new ZENVAREL.Programmers.ccProgrammerSelector();
            this.cmsSourcePath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFileUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownloadIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAutoProgram
            // 
            this.chkAutoProgram.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoProgram.Image = global::ZENVAREL.Properties.Resources.AutoProgram;
            this.chkAutoProgram.Location = new System.Drawing.Point(131, 54);
            this.chkAutoProgram.Name = "chkAutoProgram";
            this.chkAutoProgram.Size = new System.Drawing.Size(23, 23);
            this.chkAutoProgram.TabIndex = 35;
            this.ttInfo.SetToolTip(this.chkAutoProgram, "Automatically upload when source file is modified.");
            this.chkAutoProgram.UseVisualStyleBackColor = true;
            this.chkAutoProgram.CheckedChanged += new System.EventHandler(this.chkAutoProgram_CheckedChanged);
            // 
            // chkLock
            // 
            this.chkLock.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkLock.Image = global::ZENVAREL.Properties.Resources.Lock;
            this.chkLock.Location = new System.Drawing.Point(73, 54);
            this.chkLock.Name = "chkLock";
            this.chkLock.Size = new System.Drawing.Size(23, 23);
            this.chkLock.TabIndex = 34;
            this.ttInfo.SetToolTip(this.chkLock, "Lock to prevent uploading");
            this.chkLock.UseVisualStyleBackColor = true;
            // 
            // chkVerify
            // 
            this.chkVerify.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkVerify.Image = global::ZENVAREL.Properties.Resources.Verify;
            this.chkVerify.Location = new System.Drawing.Point(102, 54);
            this.chkVerify.Name = "chkVerify";
            this.chkVerify.Size = new System.Drawing.Size(23, 23);
            this.chkVerify.TabIndex = 27;
            this.ttInfo.SetToolTip(this.chkVerify, "Verify upload");
            this.chkVerify.UseVisualStyleBackColor = true;
            // 
            // bttnDelete
            // 
            this.bttnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnDelete.Image = global::ZENVAREL.Properties.Resources.Remove;
            this.bttnDelete.Location = new System.Drawing.Point(494, 0);
            this.bttnDelete.Name = "bttnDelete";
            this.bttnDelete.Size = new System.Drawing.Size(26, 23);
            this.bttnDelete.TabIndex = 40;
            this.ttInfo.SetToolTip(this.bttnDelete, "Remove this panel");
            this.bttnDelete.UseVisualStyleBackColor = true;
            // 
            // bttnDetail
            // 
            this.bttnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnDetail.Image = global::ZENVAREL.Properties.Resources.UploadDetails;
            this.bttnDetail.Location = new System.Drawing.Point(321, 54);
            this.bttnDetail.Name = "bttnDetail";
            this.bttnDetail.Size = new System.Drawing.Size(23, 23);
            this.bttnDetail.TabIndex = 30;
            this.ttInfo.SetToolTip(this.bttnDetail, "View the raw downloader output");
            this.bttnDetail.UseVisualStyleBackColor = true;
            // 
            // bttnProgram
            // 
            this.bttnProgram.Location = new System.Drawing.Point(6, 54);
            this.bttnProgram.Name = "bttnProgram";
            this.bttnProgram.Size = new System.Drawing.Size(60, 23);
            this.bttnProgram.TabIndex = 26;
            this.bttnProgram.Text = "Program";
            this.ttInfo.SetToolTip(this.bttnProgram, "Start/stop programming");
            this.bttnProgram.UseVisualStyleBackColor = true;
            // 
            // lblUpload
            // 
            this.lblUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpload.AutoSize = true;
            this.lblUpload.Location = new System.Drawing.Point(426, 59);
            this.lblUpload.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblUpload.Name = "lblUpload";
            this.lblUpload.Size = new System.Drawing.Size(81, 13);
            this.lblUpload.TabIndex = 18;
            this.lblUpload.Text = "Today, 9:20 pm";
            this.ttInfo.SetToolTip(this.lblUpload, "Time the program was last uploaded");
            // 
            // lblModified
            // 
            this.lblModified.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModified.AutoSize = true;
            this.lblModified.Location = new System.Drawing.Point(426, 31);
            this.lblModified.Name = "lblModified";
            this.lblModified.Size = new System.Drawing.Size(78, 13);
            this.lblModified.TabIndex = 36;
            this.lblModified.Text = "Today, 1:20pm";
            this.ttInfo.SetToolTip(this.lblModified, "Time the program was last modified");
            this.lblModified.Click += new System.EventHandler(this.ccSourcePath_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Description:";
            this.ttInfo.SetToolTip(this.label1, "A name to help you identify this download panel");
            // 
            // mnuMakeAbsolutePath
            // 
            this.mnuMakeAbsolutePath.Name = "mnuMakeAbsolutePath";
            this.mnuMakeAbsolutePath.Size = new System.Drawing.Size(244, 22);
            this.mnuMakeAbsolutePath.Text = "Make path absolute";
            // 
            // mnuMakeRelativePath
            // 
            this.mnuMakeRelativePath.Name = "mnuMakeRelativePath";
            this.mnuMakeRelativePath.Size = new System.Drawing.Size(244, 22);
            this.mnuMakeRelativePath.Text = "Make path relative to project file";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuCopyPath
            // 
            this.mnuCopyPath.Name = "mnuCopyPath";
            this.mnuCopyPath.Size = new System.Drawing.Size(244, 22);
            this.mnuCopyPath.Text = "Copy path";
            // 
            // mnuOpenSourceFolder
            // 
            this.mnuOpenSourceFolder.Name = "mnuOpenSourceFolder";
            this.mnuOpenSourceFolder.Size = new System.Drawing.Size(244, 22);
            this.mnuOpenSourceFolder.Text = "Open containing folder";
            // 
            // cmsSourcePath
            // 
            this.cmsSourcePath.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmsSourcePath.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenSourceFolder,
            this.mnuCopyPath,
            this.toolStripMenuItem1,
            this.mnuMakeRelativePath,
            this.mnuMakeAbsolutePath});
            this.cmsSourcePath.Name = "cmsSourcePath";
            this.cmsSourcePath.Size = new System.Drawing.Size(245, 98);
            // 
            // ccSourcePath
            // 
            this.ccSourcePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ccSourcePath.BrowseType = ZENVAREL.Controls.ccFilePath.EBrowse.OpenFile;
            this.ccSourcePath.Filter = "Supported files|*.hex;*.bin;*.musx|Hex file (*.hex)|*.hex|Binary file (*.bin)|*.bi" +
                "n|MegunoLink upload specification (*.musx)|*.musx|All files|*.*";
            this.ccSourcePath.Label = "Source:";
            this.ccSourcePath.Location = new System.Drawing.Point(196, 1);
            this.ccSourcePath.Name = "ccSourcePath";
            this.ccSourcePath.SelectorEnabled = false;
            this.ccSourcePath.Size = new System.Drawing.Size(297, 23);
            this.ccSourcePath.TabIndex = 38;
            this.ccSourcePath.Title = "";
            this.ccSourcePath.PathChanged += new System.EventHandler(this.ccSourcePath_PathChanged);
            this.ccSourcePath.Click += new System.EventHandler(this.ccSourcePath_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProgress.BarText = null;
            this.pbProgress.ForeColor = System.Drawing.Color.LimeGreen;
            this.pbProgress.Location = new System.Drawing.Point(160, 53);
            this.pbProgress.Maximum = 50;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(155, 23);
            this.pbProgress.Step = 1;
            this.pbProgress.TabIndex = 31;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(0, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(523, 3);
            this.label3.TabIndex = 33;
            // 
            // pbFileUpdate
            // 
            this.pbFileUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbFileUpdate.Image = global::ZENVAREL.Properties.Resources.SourceModified;
            this.pbFileUpdate.Location = new System.Drawing.Point(407, 29);
            this.pbFileUpdate.Name = "pbFileUpdate";
            this.pbFileUpdate.Size = new System.Drawing.Size(16, 16);
            this.pbFileUpdate.TabIndex = 29;
            this.pbFileUpdate.TabStop = false;
            this.pbFileUpdate.Click += new System.EventHandler(this.ccSourcePath_Click);
            // 
            // pbDownloadIcon
            // 
            this.pbDownloadIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbDownloadIcon.Image = global::ZENVAREL.Properties.Resources.Download;
            this.pbDownloadIcon.Location = new System.Drawing.Point(407, 57);
            this.pbDownloadIcon.Name = "pbDownloadIcon";
            this.pbDownloadIcon.Size = new System.Drawing.Size(16, 16);
            this.pbDownloadIcon.TabIndex = 28;
            this.pbDownloadIcon.TabStop = false;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(72, 2);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(118, 20);
            this.txtDescription.TabIndex = 20;
            // 
            // ccProgrammerSelector
            // 
            this.ccProgrammerSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ccProgrammerSelector.DeviceTemplates = null;
            this.ccProgrammerSelector.Location = new System.Drawing.Point(6, 26);
            this.ccProgrammerSelector.LockDevice = false;
            this.ccProgrammerSelector.LockProgrammer = false;
            this.ccProgrammerSelector.Name = "ccProgrammerSelector";
            programmerSelection1.DeviceTemplateId = null;
            programmerSelection1.Port = null;
            programmerSelection1.ProgrammerId = null;
            this.ccProgrammerSelector.Selection = programmerSelection1;
            this.ccProgrammerSelector.Size = new System.Drawing.Size(395, 21);
            this.ccProgrammerSelector.TabIndex = 39;
            // 
            // ccProgramUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bttnDelete);
            this.Controls.Add(this.ccProgrammerSelector);
            this.Controls.Add(this.ccSourcePath);
            this.Controls.Add(this.chkAutoProgram);
            this.Controls.Add(this.chkLock);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bttnDetail);
            this.Controls.Add(this.pbFileUpdate);
            this.Controls.Add(this.pbDownloadIcon);
            this.Controls.Add(this.chkVerify);
            this.Controls.Add(this.bttnProgram);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblUpload);
            this.Controls.Add(this.lblModified);
            this.Controls.Add(this.label1);
            this.Name = "ccProgramUpload";
            this.Size = new System.Drawing.Size(523, 84);
            this.cmsSourcePath.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbFileUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownloadIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
