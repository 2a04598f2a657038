/*
 * Provides a Windows Forms panel that writes an ID value into a device's EEPROM through AVRDude.
 * The constructor binds one IdWriterData object to the panel: the base class drives the common
 * programming controls, and the panel itself binds the auto-increment box and the ID editor. On
 * each programming run, CreateProgrammer saves the ID as a hex file under local app data and
 * builds the AVRDude command line from the selected device template. After an error-free upload,
 * DoUploadFinished can advance the ID; LastUploaded changes on the data object refresh the
 * upload-time label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.Properties;
using ZENVAREL.Utilities;

namespace ZENVAREL.Programmers.AVRDude
{
    /// <summary>
    /// Each panel keeps one IdWriterData for its whole lifetime, and ID generation, upload settings
    /// and bindings all read that same object.
    /// </summary>
    public class ccIdWriter : ccAVRDudeProgrammerBase, IUploadDataEditor, IDisposable
    {
        /// <summary>
        /// Shared by every instance; each instance reads it and advances it once, in the field
        /// initializer below.
        /// </summary>
        private static int s_nNextId = 1;
        /// <summary>
        /// Each instance takes the next counter value at construction, so panels in one process
        /// write separate data files. The first gets "Eeprom Data 1.hex", the second "Eeprom Data
        /// 2.hex". The counter is not thread-safe and restarts at 1 every run.
        /// </summary>
        readonly string m_strDataFilename = string.Format("Eeprom Data {0}.hex", s_nNextId++);
        // keep a local copy of the programming settings and UI to avoid having to extract them repeatedly
        // when programming, verifying etc.
        private readonly IdWriterData m_WriterData;

        #region Designer fields

        /// <summary>
        /// Owns the tooltip provider created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Label lblRule;
        private Button bttnDelete;
        private ProgressBarEx pbProgress;
        private Button bttnDetail;
        private PictureBox pbDownloadIcon;
        private CheckBox chkVerify;
        private Button bttnProgram;
        private TextBox txtDescription;
        private Label lblUpload;
        private Label lblDescription;
        private CheckBox chkLock;
        private Label lblValue;
        private Button bttnPlus1;
        private CheckBox chkAutoIncrement;
        private ccProgrammerSelector ccProgrammerSelector1;
        private ccGenericId ccGenericId1;
        private Button bttnConfigure;
        private Button bttnTest;
        private ToolTip ccToolTipProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Throws ArgumentNullException when data is null. Controls are created before they are
        /// handed to the base class, and the time label is filled before the property handler is
        /// attached.
        /// </summary>
        public ccIdWriter(IdWriterData data, IDeviceTemplateManager dtm, TextBox txtOutputStream = null)
            : base(data, dtm)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            m_WriterData = data;

            // construct programming page
            InitializeComponent();

            // These are the controls the base class works with for programming; LogContent is null
            // when the caller passes no output text box.
            var ui = new CommonProgrammingUIControls
            {
                Description = txtDescription,
                Lock = chkLock,
                LogContent = txtOutputStream,
                ProgramButton = bttnProgram,
                ProgrammerSelection = ccProgrammerSelector1,
                ProgressBar = pbProgress,
                ShowLogOutput = bttnDetail,
                Verify = chkVerify,
                DeleteButton = bttnDelete
            };
            InitCommonControls(ui);

            // update time displays
            UpdateTimeDisplay();

            // 'this' check box is not part of the base set
            chkAutoIncrement.DataBindings.Add(new Binding("Checked", m_WriterData, "AutoIncrement", true, DataSourceUpdateMode.OnPropertyChanged));

            // The ID editor is bound after InitializeComponent, which sets Value to null. Moving
            // this line earlier would have that null overwrite it.
            ccGenericId1.Value = m_WriterData;

            // The handler is attached last, so no update can reach controls that are not yet
            // built.
            m_WriterData.PropertyChanged += UploadData_PropertyChanged;
        }

        #endregion
        #region Events

        // Watch for updated to 'LastUploaded' property and update the display
        private void UploadData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to LastUploaded refresh the label; other property changes are ignored.
            if (e.PropertyName == ("LastUploaded"))
            {
                UpdateTimeDisplay();
            }
        }

        // fetch the last upload time and update the display controls accordingly
        private void UpdateTimeDisplay()
        {
            // The current time is passed in so the label can describe the upload relative to now.
            var tmNow = DateTime.Now;
            var tmFileModified = m_WriterData.LastUploaded;
            UpdateTimeLabel(lblUpload, false, tmFileModified, tmNow, "never");
        }

        #endregion
        #region Programmer surface

        /// <summary>
        /// The ID file is regenerated on every call, so each write uses the ID value current at
        /// that moment rather than one cached earlier.
        /// </summary>
        protected override AVRDudeProgrammer CreateProgrammer(string strAVRDudePath, string strAVRDudeConfigPath)
        {
            // create an eeprom dataset containing the ID
            var path = Path.Combine(Persistence.Storage.UserLocalAppDataPath(), m_strDataFilename);
            // create use ID data file
            m_WriterData.GenerateSourceFile(path);

            // build the ID command line
            var device = m_DeviceTemplateManager.GetTemplateWithId(m_WriterData.DeviceTemplateId);
            // The ID is written to the device's EEPROM.
            var strCommandLine =
                device.BuildUploadToDeviceCommandLine(path, strAVRDudeConfigPath, m_WriterData.ProgrammerId,
                                                      m_WriterData.PortName, DeviceTemplate.EMemoryType.EEPROM,
                                                      m_WriterData.VerifyUpload);

            // The command line refers to the file written above by path, so that file must still
            // be in place when AVRDude reads it.
            var programmer = new AVRDudeProgrammer(
                strCommandLine,
                strAVRDudePath, OutputLog);

            return programmer;

        }

        /// <summary>
        /// The base handling runs first, so the ID only changes after it. For example, with
        /// auto-increment on and ID 41, a clean write leaves 42 for the next run, and a failed
        /// write keeps 41.
        /// </summary>
        protected override void DoUploadFinished(bool bErrors)
        {
            base.DoUploadFinished(bErrors);
            // The ID only advances after an error-free write, so a failed write leaves the same ID
            // ready to retry.
            if (!bErrors)
            {
                // This reads the check box rather than the data object; the binding keeps the two
                // in step while the panel exists.
                if (chkAutoIncrement.Checked) m_WriterData.IncrementId();
            }
        }
        #endregion

        /// <summary>
        /// Advances the ID without touching the device, for example to skip a value.
        /// </summary>
        private void bttnPlus1_Click(object sender, EventArgs e)
        {
            m_WriterData.IncrementId();
        }

        private void bttnConfigure_Click(object sender, EventArgs e)
        {
            // The dialog works on the Configuration object itself, and its result is ignored, so
            // any change it makes applies however it is closed.
            using (var dlg = new frmConfigureIdWriter(m_WriterData.Configuration))
            {
                dlg.ShowDialog();
            }
        }

        private void bttnTest_Click(object sender, EventArgs e)
        {
            // The data is generated on each click, so the preview follows the current ID and
            // configuration.
            var data = m_WriterData.GenerateIdData();
            // The preview shows the same bytes GenerateIdData produces, at the configured address,
            // without writing anything.
            using (var dlg = new frmPreviewId(m_WriterData.Configuration.Address,data))
            {
                // Unlike the configure dialog, this one is shown with the panel as its owner.
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Both the check box and the ID editor raise RaisePropertiesChanged, so edits to either
        /// are reported the same way.
        /// </summary>
        private void chkAutoIncrement_CheckedChanged(object sender, EventArgs e)
        {
            // Setting up the binding in the constructor can change Checked from its designer value
            // of false, which raises this handler while the panel is still being built.
            RaisePropertiesChanged();
        }

        private void ccGenericId1_ValueChanged(object sender, EventArgs e)
        {
            RaisePropertiesChanged();
        }

        #region IDisposable Support

        /// <summary>
        /// Child controls are released by the base disposal; only the component container needs
        /// disposing here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays out the controls and hooks the click and change handlers. It leaves the ID editor's
        /// Value and the selector's selection fields null, and the constructor fills them in after
        /// this method returns.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var selection = new ProgrammerSelection();
            lblRule = new Label();
            bttnDelete = new Button();
            bttnDetail = new Button();
            pbDownloadIcon = new PictureBox();
            chkVerify = new CheckBox();
            bttnProgram = new Button();
            txtDescription = new TextBox();
            lblUpload = new Label();
            lblDescription = new Label();
            chkLock = new CheckBox();
            lblValue = new Label();
            bttnPlus1 = new Button();
            chkAutoIncrement = new CheckBox();
            pbProgress = new ProgressBarEx();
            ccProgrammerSelector1 = new ccProgrammerSelector();
            ccGenericId1 = new ccGenericId();
            bttnConfigure = new Button();
            bttnTest = new Button();
            ccToolTipProvider = new ToolTip(components);
            ((ISupportInitialize)pbDownloadIcon).BeginInit();
            SuspendLayout();
            // 
            // lblRule
            // 
            lblRule.BackColor = SystemColors.ButtonShadow;
            lblRule.Dock = DockStyle.Bottom;
            lblRule.Location = new Point(0, 113);
            lblRule.Name = "lblRule";
            lblRule.Size = new Size(457, 3);
            lblRule.TabIndex = 20;
            // 
            // bttnDelete
            // 
            bttnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bttnDelete.Image = Resources.Remove;
            bttnDelete.Location = new Point(428, 1);
            bttnDelete.Name = "bttnDelete";
            bttnDelete.Size = new Size(26, 23);
            bttnDelete.TabIndex = 6;
            ccToolTipProvider.SetToolTip(bttnDelete, "Remove this panel");
            bttnDelete.UseVisualStyleBackColor = true;
            // 
            // bttnDetail
            // 
            bttnDetail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bttnDetail.Image = Resources.UploadDetails;
            bttnDetail.Location = new Point(325, 81);
            bttnDetail.Name = "bttnDetail";
            bttnDetail.Size = new Size(23, 23);
            bttnDetail.TabIndex = 18;
            ccToolTipProvider.SetToolTip(bttnDetail, "View the raw downloader output");
            bttnDetail.UseVisualStyleBackColor = true;
            // 
            // pbDownloadIcon
            // 
            pbDownloadIcon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbDownloadIcon.Image = Resources.Download;
            pbDownloadIcon.Location = new Point(354, 85);
            pbDownloadIcon.Name = "pbDownloadIcon";
            pbDownloadIcon.Size = new Size(16, 16);
            pbDownloadIcon.TabIndex = 24;
            pbDownloadIcon.TabStop = false;
            // 
            // chkVerify
            // 
            chkVerify.Appearance = Appearance.Button;
            chkVerify.Image = Resources.Verify;
            chkVerify.Location = new Point(102, 82);
            chkVerify.Name = "chkVerify";
            chkVerify.Size = new Size(23, 23);
            chkVerify.TabIndex = 16;
            ccToolTipProvider.SetToolTip(chkVerify, "Automatically verify the ID is written correctly  after programming");
            chkVerify.UseVisualStyleBackColor = true;
            // 
            // bttnProgram
            // 
            bttnProgram.Location = new Point(6, 82);
            bttnProgram.Name = "bttnProgram";
            bttnProgram.Size = new Size(60, 23);
            bttnProgram.TabIndex = 14;
            bttnProgram.Text = "Program";
            ccToolTipProvider.SetToolTip(bttnProgram, "Write the ID to the device");
            bttnProgram.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new Point(56, 3);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(235, 20);
            txtDescription.TabIndex = 1;
            // 
            // lblUpload
            // 
            lblUpload.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblUpload.AutoSize = true;
            lblUpload.Location = new Point(373, 87);
            lblUpload.Margin = new Padding(0, 0, 3, 0);
            lblUpload.Name = "lblUpload";
            lblUpload.Size = new Size(81, 13);
            lblUpload.TabIndex = 19;
            lblUpload.Text = "Today, 9:20 pm";
            ccToolTipProvider.SetToolTip(lblUpload, "Time of last download");
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(3, 5);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(38, 13);
            lblDescription.TabIndex = 0;
            lblDescription.Text = "Name:";
            ccToolTipProvider.SetToolTip(lblDescription, "A name to help you identify this download panel");
            // 
            // chkLock
            // 
            chkLock.Appearance = Appearance.Button;
            chkLock.Image = Resources.Lock;
            chkLock.Location = new Point(73, 81);
            chkLock.Name = "chkLock";
            chkLock.Size = new Size(23, 23);
            chkLock.TabIndex = 15;
            ccToolTipProvider.SetToolTip(chkLock, "Disable programming to exclude this panel from sequential programing");
            chkLock.UseVisualStyleBackColor = true;
            // 
            // lblValue
            // 
            lblValue.AutoSize = true;
            lblValue.Location = new Point(3, 31);
            lblValue.Name = "lblValue";
            lblValue.Size = new Size(44, 13);
            lblValue.TabIndex = 2;
            lblValue.Text = "Next Id:";
            // 
            // bttnPlus1
            // 
            bttnPlus1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bttnPlus1.Location = new Point(428, 27);
            bttnPlus1.Name = "bttnPlus1";
            bttnPlus1.Size = new Size(26, 23);
            bttnPlus1.TabIndex = 4;
            bttnPlus1.Text = "+1";
            ccToolTipProvider.SetToolTip(bttnPlus1, "Increment the ID to the next value");
            bttnPlus1.UseVisualStyleBackColor = true;
            bttnPlus1.Click += bttnPlus1_Click;
            // 
            // chkAutoIncrement
            // 
            chkAutoIncrement.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkAutoIncrement.AutoSize = true;
            chkAutoIncrement.Location = new Point(326, 30);
            chkAutoIncrement.Name = "chkAutoIncrement";
            chkAutoIncrement.Size = new Size(97, 17);
            chkAutoIncrement.TabIndex = 5;
            chkAutoIncrement.Text = "Auto-increment";
            ccToolTipProvider.SetToolTip(chkAutoIncrement, "Automatically increment the ID when a new ID is written successfully");
            chkAutoIncrement.UseVisualStyleBackColor = true;
            chkAutoIncrement.CheckedChanged += chkAutoIncrement_CheckedChanged;
            // 
            // pbProgress
            // 
            pbProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pbProgress.BarText = null;
            pbProgress.ForeColor = Color.LimeGreen;
            pbProgress.Location = new Point(131, 81);
            pbProgress.Maximum = 50;
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new Size(188, 23);
            pbProgress.Step = 1;
            pbProgress.TabIndex = 17;
            // 
            // ccProgrammerSelector1
            // 
            ccProgrammerSelector1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ccProgrammerSelector1.DeviceTemplates = null;
            ccProgrammerSelector1.Location = new Point(6, 54);
            ccProgrammerSelector1.LockDevice = false;
            ccProgrammerSelector1.LockProgrammer = false;
            ccProgrammerSelector1.Margin = new Padding(4, 5, 4, 5);
            ccProgrammerSelector1.Name = "ccProgrammerSelector1";
            selection.DeviceTemplateId = null;
            selection.Port = null;
            selection.ProgrammerId = null;
            ccProgrammerSelector1.Selection = selection;
            ccProgrammerSelector1.Size = new Size(447, 21);
            ccProgrammerSelector1.TabIndex = 26;
            // 
            // ccGenericId1
            // 
            ccGenericId1.Location = new Point(56, 29);
            ccGenericId1.Margin = new Padding(0, 3, 3, 3);
            ccGenericId1.Name = "ccGenericId1";
            ccGenericId1.Size = new Size(259, 21);
            ccGenericId1.TabIndex = 27;
            ccGenericId1.Value = null;
            ccGenericId1.ValueChanged += ccGenericId1_ValueChanged;
            // 
            // bttnConfigure
            // 
            bttnConfigure.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bttnConfigure.Location = new Point(363, 1);
            bttnConfigure.Name = "bttnConfigure";
            bttnConfigure.Size = new Size(60, 23);
            bttnConfigure.TabIndex = 14;
            bttnConfigure.Text = "Configure";
            ccToolTipProvider.SetToolTip(bttnConfigure, "Configure the format and location of IDs");
            bttnConfigure.UseVisualStyleBackColor = true;
            bttnConfigure.Click += bttnConfigure_Click;
            // 
            // bttnTest
            // 
            bttnTest.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bttnTest.Location = new Point(297, 1);
            bttnTest.Name = "bttnTest";
            bttnTest.Size = new Size(60, 23);
            bttnTest.TabIndex = 28;
            bttnTest.Text = "Test";
            ccToolTipProvider.SetToolTip(bttnTest, "Display the ID value that will be written");
            bttnTest.UseVisualStyleBackColor = true;
            bttnTest.Click += bttnTest_Click;
            // 
            // ccIdWriter
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(bttnTest);
            Controls.Add(ccGenericId1);
            Controls.Add(ccProgrammerSelector1);
            Controls.Add(chkAutoIncrement);
            Controls.Add(lblValue);
            Controls.Add(chkLock);
            Controls.Add(lblRule);
            Controls.Add(bttnPlus1);
            Controls.Add(bttnDelete);
            Controls.Add(pbProgress);
            Controls.Add(bttnDetail);
            Controls.Add(pbDownloadIcon);
            Controls.Add(chkVerify);
            Controls.Add(bttnConfigure);
            Controls.Add(bttnProgram);
            Controls.Add(txtDescription);
            Controls.Add(lblUpload);
            Controls.Add(lblDescription);
            Name = "ccIdWriter";
            Size = new Size(457, 116);
            ((ISupportInitialize)pbDownloadIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
