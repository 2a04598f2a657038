/*
 * A WinForms panel that edits one DeviceDownloadData entry (description, programmer, memory type
 * and destination file) and builds an AVRDude command that reads device memory into that file. The
 * constructor checks its arguments, builds the designer controls, hands the shared ones to
 * InitCommonControls, then loads the memory combo and path control from the data before
 * subscribing to changes. User edits flow from the controls into m_DownloadData, and the data's
 * PropertyChanged flows back to refresh the time label and the program button. The
 * CreateProgrammer override turns the stored settings into an AVRDudeProgrammer.
 */
using System;
using ZENVAREL.Programmers;
using ZENVAREL.Project;
using ZENVAREL.Persistence;

namespace ZENVAREL.Programmers.AVRDude
{
    public partial class ccDownloadFromDevice
        : ccAVRDudeProgrammerBase, IUploadDataEditor
    {
        #region Construction ======================================

        /// <summary>
        /// Both data and ProjectFileInfo are required and checked before any control is built, so a
        /// bad argument throws without creating child controls. txtOutputStream may be null.
        /// </summary>
        public ccDownloadFromDevice(DeviceDownloadData data, IDeviceTemplateManager dtm, IProjectFile ProjectFileInfo,
            System.Windows.Forms.TextBox txtOutputStream = null)
            : base(data, dtm)
        {
            this.m_DownloadData = data ?? throw new System.ArgumentNullException(nameof(data));
            this.m_ProjectFileInfo = ProjectFileInfo ?? throw new System.ArgumentNullException(nameof(ProjectFileInfo));

            // The designer fields used by the common controls below are null until this runs, so
            // it must come first.
            InitializeComponent();

            // txtOutputStream is optional, so LogContent is null when no log box was supplied.
            CommonProgrammingUIControls commonControls = new CommonProgrammingUIControls
            {
                Description = txtDescription,
                Lock = null, // no lock bits for downloads
                LogContent = txtOutputStream,
                ProgramButton = bttnDownload,
                DefaultProgramButtonText = Properties.Resources.DL_Download,
                ProgrammerSelection = ccProgrammerSelector,
                ProgressBar = pbProgress,
                ShowLogOutput = bttnDetail,
                Verify = null, // no verify option for download
                DeleteButton = bttnDelete
            };
            // Lock and Verify are null because a download has no lock bits and no verify step.
            InitCommonControls(commonControls);

            // "never" is passed as the fallback text for the time label.
            UpdateTimeDisplay();
            // Setting DataSource can raise SelectedIndexChanged, and that handler writes the
            // selected value into m_DownloadData.MemoryType.
            DeviceTemplate.EMemoryType MemoryType = m_DownloadData.MemoryType;
            cbMemory.DataSource = Enum.GetValues(typeof(DeviceTemplate.EMemoryType));
            // Restoring the saved value makes the selection handler write the original type back,
            // so binding the combo leaves the stored memory type as it was.
            cbMemory.SelectedItem = MemoryType;
            // Configure path group
            ccFilePath.Path = m_DownloadData.Destination;
            // Path is assigned before PathChanged is subscribed, so this initial value is not
            // written back through ccFilePath_PathChanged.
            ccFilePath.ProjectData = ProjectFileInfo;
            ccFilePath.PathChanged += ccFilePath_PathChanged;
            // This overrides the designer's SelectorEnabled = false.
            ccFilePath.SelectorEnabled = true;

            // Handle programmer changes
            m_DownloadData.PropertyChanged += UploadData_PropertyChanged;
        }

        #endregion Construction

        #region Event Handlers ====================================

        /// <summary>
        /// Any data change can affect readiness, so the button is always refreshed. The time label
        /// is refreshed only for LastUploaded.
        /// </summary>
        private void UploadData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CommonProgrammingData.LastUploaded))
            {
                UpdateTimeDisplay();
            }
            UpdateProgramButton();
        }

        private void UpdateTimeDisplay()
        {
            // DateTime.Now is read on each call, so the label is computed against the moment it is
            // refreshed, not the moment the panel was built.
            UpdateTimeLabel(lblUpload, false, m_DownloadData.LastUploaded, DateTime.Now, "never");
        }

        /// <summary>
        /// ReadyToProgram depends on Destination, so the button state is rechecked after every path
        /// edit.
        /// </summary>
        private void ccFilePath_PathChanged(object sender, EventArgs e)
        {
            // Destination is read later by ReadyToProgram and by CreateProgrammer, so the
            // control's path must be copied here on every change.
            m_DownloadData.Destination = ccFilePath.Path;
            UpdateProgramButton();
        }

        /// <inheritdoc cref="ccAVRDudeProgrammerBase.ReadyToProgram"/>
        protected override bool ReadyToProgram
        {
            // Besides the base checks, a download also needs a non-empty destination.
            get { return base.ReadyToProgram && m_DownloadData.Destination != null && !m_DownloadData.Destination.Empty; }
        }

        /// <inheritdoc cref="ccAVRDudeProgrammerBase.CreateProgrammer"/>
        protected override AVRDudeProgrammer CreateProgrammer(String strAVRDudePath, String strAVRDudeConfigPath)
        {
            // The template, programmer id, port and memory type are all read from m_DownloadData
            // when this runs, so edits made after construction are used.
            DeviceTemplate dt = m_DeviceTemplateManager.GetTemplateWithId(m_DownloadData.DeviceTemplateId);

            // The destination is resolved through the project file before it goes on the command
            // line.
            String ReadPath = GetFullDestinationPath();

            // The memory type chosen in cbMemory selects what is read into ReadPath; the AVRDude
            // executable path and OutputLog go to the programmer object, not into the command
            // line.
            return new AVRDudeProgrammer(dt.BuildDownloadFromDeviceCommandLine(ReadPath, strAVRDudeConfigPath,
                    m_DownloadData.ProgrammerId, m_DownloadData.PortName, m_DownloadData.MemoryType),
                strAVRDudePath, OutputLog);
        }

        /// <summary>
        /// The project file is passed to FilePath.GetFullPath so the stored destination can be
        /// turned into a full path.
        /// </summary>
        private String GetFullDestinationPath()
        {
            FilePath p = m_DownloadData.Destination;
            // Returns null when no destination is set.
            return p?.GetFullPath(m_ProjectFileInfo);
        }

        #endregion Event Handlers

        #region Event Handling ====================================

        /// <summary>
        /// The designer wires this handler, so it also runs while the constructor sets DataSource
        /// and SelectedItem.
        /// </summary>
        private void cbMemory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedItem holds a boxed EMemoryType because the combo's DataSource is the enum's
            // value array.
            var val = (DeviceTemplate.EMemoryType)cbMemory.SelectedItem;
            // The value is written and change notification raised only on a real change.
            if (val != m_DownloadData.MemoryType)
            {
                m_DownloadData.MemoryType = val;
                // Notification follows the data write, so listeners see the new memory type.
                RaisePropertiesChanged();
            }
        }

        #endregion Event Handling
    }

    public partial class ccDownloadFromDevice
        : ccAVRDudeProgrammerBase, IUploadDataEditor
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // ccToolTip was created with this container, so disposing components also disposes
                // the tooltip.
                components.Dispose();
            }
            // The base Dispose runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDivider = new System.Windows.Forms.Label();
            this.bttnDelete = new System.Windows.Forms.Button();
            this.pbProgress = new ZENVAREL.Controls.ProgressBarEx();
            this.bttnDetail = new System.Windows.Forms.Button();
            this.pbDownloadIcon = new System.Windows.Forms.PictureBox();
            this.bttnDownload = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblUpload = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.ccFilePath = new ZENVAREL.Controls.ccFilePath();
            this.cbMemory = new System.Windows.Forms.ComboBox();
            this.ccProgrammerSelector = new ZENVAREL.Programmers.ccProgrammerSelector();
            this.ccToolTip = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(this.pbDownloadIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDivider
            // 
            this.lblDivider.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 81);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(523, 3);
            this.lblDivider.TabIndex = 10;
            // 
            // bttnDelete
            // 
            this.bttnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnDelete.Image = global::ZENVAREL.Properties.Resources.Remove;
            this.bttnDelete.Location = new System.Drawing.Point(494, 1);
            this.bttnDelete.Name = "bttnDelete";
            this.bttnDelete.Size = new System.Drawing.Size(26, 23);
            this.bttnDelete.TabIndex = 3;
            this.ccToolTip.SetToolTip(this.bttnDelete, "Remove this panel");
            this.bttnDelete.UseVisualStyleBackColor = true;
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProgress.BarText = null;
            this.pbProgress.ForeColor = System.Drawing.Color.LimeGreen;
            this.pbProgress.Location = new System.Drawing.Point(102, 53);
            this.pbProgress.Maximum = 50;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(213, 23);
            this.pbProgress.Step = 1;
            this.pbProgress.TabIndex = 7;
            // 
            // bttnDetail
            // 
            this.bttnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnDetail.Image = global::ZENVAREL.Properties.Resources.UploadDetails;
            this.bttnDetail.Location = new System.Drawing.Point(321, 54);
            this.bttnDetail.Name = "bttnDetail";
            this.bttnDetail.Size = new System.Drawing.Size(23, 23);
            this.bttnDetail.TabIndex = 8;
            this.ccToolTip.SetToolTip(this.bttnDetail, "View the raw downloader output");
            this.bttnDetail.UseVisualStyleBackColor = true;
            // 
            // pbDownloadIcon
            // 
            this.pbDownloadIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbDownloadIcon.Image = global::ZENVAREL.Properties.Resources.Download;
            this.pbDownloadIcon.Location = new System.Drawing.Point(407, 57);
            this.pbDownloadIcon.Name = "pbDownloadIcon";
            this.pbDownloadIcon.Size = new System.Drawing.Size(16, 16);
            this.pbDownloadIcon.TabIndex = 18;
            this.pbDownloadIcon.TabStop = false;
            // 
            // bttnDownload
            // 
            this.bttnDownload.Location = new System.Drawing.Point(6, 54);
            this.bttnDownload.Name = "bttnDownload";
            this.bttnDownload.Size = new System.Drawing.Size(90, 23);
            this.bttnDownload.TabIndex = 6;
            this.bttnDownload.Text = "Download";
            this.ccToolTip.SetToolTip(this.bttnDownload, "Start/ stop the download");
            this.bttnDownload.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(72, 2);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(118, 20);
            this.txtDescription.TabIndex = 1;
            this.ccToolTip.SetToolTip(this.txtDescription, "A name to help you identify this download panel");
            // 
            // lblUpload
            // 
            this.lblUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpload.AutoSize = true;
            this.lblUpload.Location = new System.Drawing.Point(426, 59);
            this.lblUpload.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblUpload.Name = "lblUpload";
            this.lblUpload.Size = new System.Drawing.Size(81, 13);
            this.lblUpload.TabIndex = 9;
            this.lblUpload.Text = "Today, 9:20 pm";
            this.ccToolTip.SetToolTip(this.lblUpload, "Time of last download");
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 5);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description:";
            this.ccToolTip.SetToolTip(this.lblDescription, "A name to help you identify this download panel");
            // 
            // ccFilePath
            // 
            this.ccFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccFilePath.BrowseType = ZENVAREL.Controls.ccFilePath.EBrowse.SaveFile;
            this.ccFilePath.Filter = "Hex files (*.hex)|*.hex|All files|*.*";
            this.ccFilePath.Label = "Destination:";
            this.ccFilePath.Location = new System.Drawing.Point(196, 1);
            this.ccFilePath.Name = "ccFilePath";
            this.ccFilePath.SelectorEnabled = false;
            this.ccFilePath.Size = new System.Drawing.Size(292, 23);
            this.ccFilePath.TabIndex = 2;
            this.ccFilePath.Title = "";
            this.ccToolTip.SetToolTip(this.ccFilePath, "Location where the downloaded file will be saved");
            // 
            // cbMemory
            // 
            this.cbMemory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbMemory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMemory.FormattingEnabled = true;
            this.cbMemory.Location = new System.Drawing.Point(458, 28);
            this.cbMemory.Name = "cbMemory";
            this.cbMemory.Size = new System.Drawing.Size(62, 21);
            this.cbMemory.TabIndex = 5;
            this.ccToolTip.SetToolTip(this.cbMemory, "The type of data to download");
            this.cbMemory.SelectedIndexChanged += new System.EventHandler(this.cbMemory_SelectedIndexChanged);
            // 
            // ccProgrammerSelector
            // 
            this.ccProgrammerSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccProgrammerSelector.DeviceTemplates = null;
            this.ccProgrammerSelector.Location = new System.Drawing.Point(6, 28);
            this.ccProgrammerSelector.Name = "ccProgrammerSelector";
            this.ccProgrammerSelector.Size = new System.Drawing.Size(446, 21);
            this.ccProgrammerSelector.TabIndex = 4;
            // 
            // ccDownloadFromDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbMemory);
            this.Controls.Add(this.ccProgrammerSelector);
            this.Controls.Add(this.ccFilePath);
            this.Controls.Add(this.lblDivider);
            this.Controls.Add(this.bttnDelete);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.bttnDetail);
            this.Controls.Add(this.pbDownloadIcon);
            this.Controls.Add(this.bttnDownload);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblUpload);
            this.Controls.Add(this.lblDescription);
            this.Name = "ccDownloadFromDevice";
            this.Size = new System.Drawing.Size(523, 84);
            ((System.ComponentModel.ISupportInitialize)(this.pbDownloadIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code

        /// <summary>
        /// Both are set once in the constructor and never null afterwards.
        /// </summary>
        private readonly DeviceDownloadData m_DownloadData;
        /// <summary>
        /// Used both to resolve the destination path and as ccFilePath's ProjectData.
        /// </summary>
        private readonly IProjectFile m_ProjectFileInfo;
        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.Button bttnDelete;
        private ZENVAREL.Controls.ProgressBarEx pbProgress;
        private System.Windows.Forms.Button bttnDetail;
        private System.Windows.Forms.PictureBox pbDownloadIcon;
        private System.Windows.Forms.Button bttnDownload;
        private System.Windows.Forms.TextBox txtDescription;
        /// <summary>
        /// Its text is replaced by UpdateTimeLabel from the constructor on, so the designer text is
        /// only a layout sample.
        /// </summary>
        private System.Windows.Forms.Label lblUpload;
        private System.Windows.Forms.Label lblDescription;
        /// <summary>
        /// The field has the same name as its type; the full namespace in the declaration keeps the
        /// two apart.
        /// </summary>
        private ZENVAREL.Controls.ccFilePath ccFilePath;
        private ccProgrammerSelector ccProgrammerSelector;
        /// <summary>
        /// Its items are the EMemoryType values bound in the constructor, not designer-supplied
        /// items.
        /// </summary>
        private System.Windows.Forms.ComboBox cbMemory;
        private System.Windows.Forms.ToolTip ccToolTip;
    }
}
