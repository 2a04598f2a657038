/*
 * A WinForms user-control base that runs one avrdude upload for a CommonProgrammingData item and
 * keeps a subclass-supplied set of UI controls in step with it. A subclass builds its controls,
 * hands them over through InitCommonControls, and overrides CreateProgrammer to supply the
 * AVRDudeProgrammer. Clicking the program button either starts a run or aborts the current one.
 * StartProgramming takes the serial port from the site's SerialSourceManager, wires the
 * programmer's events and starts it. Progress events drive UpdateState. Completion or abort ends
 * in ProgrammingDone, which disposes the programmer, resets the controls, reconnects the ports
 * that were taken and raises ProgrammingComplete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using ZENVAREL.Controls;
using ZENVAREL.SerialEngine;


namespace ZENVAREL.Programmers.AVRDude
{
    public partial class ccAVRDudeProgrammerBase : UserControl
    {
        /// <summary>
        /// Port list returned by SerialSourceManager.DemandConnection; RestorePorts hands it back
        /// to ReconnectPorts when the run ends.
        /// </summary>
        private List<int> m_PortsToRestore;
        protected readonly IDeviceTemplateManager m_DeviceTemplateManager;
        protected readonly CommonProgrammingData m_ProgrammingData;
        /// <summary>
        /// Null until InitCommonControls runs, so UpdateProgramButton, ApplyPolicies and
        /// ReadyToProgram all test it before use.
        /// </summary>
        private CommonProgrammingUIControls m_Controls;
        /// <summary>
        /// Non-null exactly while a run is active; IsProgramming reads it, and ProgrammingDone
        /// disposes it and sets it back to null.
        /// </summary>
        private AVRDudeProgrammer m_Programmer;

        public ccAVRDudeProgrammerBase()
        {
            // Visual Studio 2019 has required this empty ctor to avoid an error on the designer
        }

        /// <summary>
        /// The subscription to PropertyChanged lets later changes to DisplayName flow back into the
        /// description box. The controls themselves are attached afterwards through
        /// InitCommonControls.
        /// </summary>
        public ccAVRDudeProgrammerBase(CommonProgrammingData ProgrammingData, IDeviceTemplateManager dtm)
        {
            m_ProgrammingData = ProgrammingData ?? throw new ArgumentNullException("ProgrammerData");
            m_DeviceTemplateManager = dtm ?? throw new ArgumentNullException("dtm");

            InitializeComponent();

            m_ProgrammingData.PropertyChanged += new PropertyChangedEventHandler(ProgrammingData_PropertyChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// ReadyToProgram depends on Site, so assigning a site re-evaluates the program button.
        /// </summary>
        public override ISite Site {
            get => base.Site;
            set {
                base.Site = value;
                UpdateProgramButton();
            }
        }


        #region Protected Properties/Methods

        /// <summary>
        /// A relative setting is resolved against the executable's folder. For example,
        /// "tools\avrdude.exe" becomes StartupPath\tools\avrdude.exe, while a rooted path is
        /// returned unchanged.
        /// </summary>
        protected string AVRDudePath
        {
            get
            {
                if (!System.IO.Path.IsPathRooted(Properties.Settings.Default.AVRDudePath))
                {
                    return System.IO.Path.Combine(Application.StartupPath, Properties.Settings.Default.AVRDudePath);
                }
                else
                {
                    return Properties.Settings.Default.AVRDudePath;
                }
            }
        }

        protected string AVRDudeConfigPath
        {
            get
            {
                if (!System.IO.Path.IsPathRooted(Properties.Settings.Default.AVRDudeConfigPath))
                {
                    return System.IO.Path.Combine(Application.StartupPath, Properties.Settings.Default.AVRDudeConfigPath);
                }
                else
                {
                    return Properties.Settings.Default.AVRDudeConfigPath;
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Exposes the same data object through the IProgrammingInfo interface.
        /// </summary>
        public IProgrammingInfo Data => m_ProgrammingData;

        /// <summary>
        /// Item is currently programming.
        /// </summary>
        /// <remarks>
        /// This property is physical in nature and not based on the m_bProgrammingLocked setting.
        /// </remarks>
        public bool IsProgramming => m_Programmer != null;

        /// <summary>
        /// Whether this can be programmed or not.  Prevents accedental programming by setting the
        /// Program button to read-only.
        /// </summary>
        public bool IsProgrammingEnabled => m_Controls.Lock != null && !m_Controls.Lock.Checked;


        #endregion

        #region Events

        /// <summary>
        /// Raised after a finished or aborted run. It is not raised when StartProgramming fails
        /// with FileNotFoundException.
        /// </summary>
        public event EventHandler<ProgrammingCompleteEventArgs> ProgrammingComplete;
        public event EventHandler PropertiesChanged;
        protected void RaisePropertiesChanged()
        {
            EventHelper.Dispatch(PropertiesChanged, this);
        }
        #endregion

        #region Control Event Handlers
        public event EventHandler Delete;
        public event EventHandler ShowProgrammingDetail;

        #endregion

        /// <summary>
        /// Every control in the set is optional. Each one is first seeded from m_ProgrammingData
        /// and only then subscribed to, so the seeding does not fire the handlers and write the
        /// values back.
        /// </summary>
        protected void InitCommonControls(CommonProgrammingUIControls Controls)
        {
            // AS-OF 2023-09-03, this control requires association with the CommonProgrammingData object.

            m_Controls = Controls ?? throw new ArgumentNullException("Controls");

            if (m_Controls.Description != null)
            {
                m_Controls.Description.Text = m_ProgrammingData.DisplayName;
                m_Controls.Description.TextChanged += Description_TextChanged;
            }
            if (m_Controls.DeleteButton != null)
            {
                m_Controls.DeleteButton.Click += DeleteButton_Click;
            }
            if (m_Controls.ProgrammerSelection != null)
            {
                m_Controls.ProgrammerSelection.DeviceTemplates = m_DeviceTemplateManager;
                m_Controls.ProgrammerSelection.Selection = new ProgrammerSelection(m_ProgrammingData.ProgrammerId, m_ProgrammingData.DeviceTemplateId, m_ProgrammingData.PortName);
                m_Controls.ProgrammerSelection.SelectionChanged += ProgrammerSelection_SelectionChanged;
            }
            if (m_Controls.ProgramButton != null)
            {
                m_Controls.ProgramButton.Click += ProgramButton_Click;
            }
            if (m_Controls.Lock != null)
            {
                m_Controls.Lock.CheckedChanged += Lock_CheckedChanged;
            }
            if (m_Controls.Verify != null)
            {
                m_Controls.Verify.Checked = m_ProgrammingData.VerifyUpload;
                m_Controls.Verify.CheckedChanged += Verify_CheckedChanged;
            }
            if (m_Controls.ShowLogOutput != null)
            {
                m_Controls.ShowLogOutput.Click += ShowLogOutput_Click;
            }
        }

        private void ProgrammerSelection_SelectionChanged(object sender, EventArgs e)
        {
            m_ProgrammingData.ActiveProgrammer = m_Controls.ProgrammerSelection.Selection;
            UpdateProgramButton();
            RaisePropertiesChanged();
        }

        /// <summary>
        /// Example: with dtNow on the same calendar day as dtValue, the label shows "Today, " plus
        /// the short time. On another day it shows only the short date. DateTime.MinValue is
        /// treated as "never" and shows strMissing.
        /// </summary>
        protected void UpdateTimeLabel(Label lblTime, bool bHighlight, DateTime dtValue, DateTime dtNow, string strMissing)
        {
            if (dtValue == DateTime.MinValue)
                lblTime.Text = strMissing;
            else if (dtNow.Date != dtValue.Date)
                lblTime.Text = dtValue.ToShortDateString();
            else
                lblTime.Text = "Today, " + dtValue.ToShortTimeString();
            lblTime.ForeColor = bHighlight ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// Called from other threads as well; in that case it re-queues itself on the UI thread
        /// with BeginInvoke, so the Enabled change happens later rather than immediately.
        /// </summary>
        protected void UpdateProgramButton()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateProgramButton));
                return;
            }

            if (m_Controls != null && m_Controls.ProgramButton != null)
            {
                m_Controls.ProgramButton.Enabled = ReadyToProgram;
            }
        }

        /// <summary>
        /// Has no effect on controls attached later, so it should be called after
        /// InitCommonControls.
        /// </summary>
        public virtual void ApplyPolicies(ZENVAREL.Storage.UploadManagerPolicyData umpd)
        {
            if (umpd != null && m_Controls != null)
            {
                if (m_Controls.ProgrammerSelection != null)
                {
                    m_Controls.ProgrammerSelection.LockDevice = umpd.LockDevice;
                    m_Controls.ProgrammerSelection.LockProgrammer = umpd.LockProgrammer;
                }

                if (m_Controls.DeleteButton != null)
                {
                    m_Controls.DeleteButton.Visible = !umpd.HideDeleteProgrammer;
                }
            }
        }

        /// <summary>
        /// A locked item is never ready. Without a ProgrammerSelection control the item is ready
        /// once sited. With that control, the active programmer must exist and AllNotEmpty must
        /// hold.
        /// </summary>
        protected virtual bool ReadyToProgram
        {
            get
            {
                if (Site != null && m_Controls != null)
                {
                    if (m_Controls.Lock == null || !m_Controls.Lock.Checked)
                    {
                        //--- Have we picked a device?
                        return (m_Controls.ProgrammerSelection == null) || (m_ProgrammingData.ActiveProgrammer != null && m_ProgrammingData.ActiveProgrammer.AllNotEmpty());
                        // The check for "site" is to prevent programming during design time.
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Only shows the Initializing state at 0 progress; it does not create or start a
        /// programmer.
        /// </summary>
        public void BeginProgrammingSequence()
        {
            UpdateState(UploadState.Initializing, 0);
        }
        /// <summary>
        /// Works synchronously and returns an already completed task. It yields false when a run is
        /// already active, when CreateProgrammer returns null, or when the executable is not found.
        /// The port is claimed and the handlers are attached before Start, so no progress or
        /// completion event is lost.
        /// </summary>
        public Task<bool> StartProgramming()
        {
            try
            {
                if (!IsProgramming)
                {
                    m_Programmer = CreateProgrammer(AVRDudePath, AVRDudeConfigPath);

                    if (m_Programmer != null)
                    {
                        SerialSourceManager sm = GetSourceManager();
                        DemandConnection(sm, m_ProgrammingData.PortName);


                        m_Programmer.TransferFinished += Programmer_TransferFinished;
                        m_Programmer.UploadError += Programmer_UploadError;
                        m_Programmer.ProgressChanged += Programmer_ProgressChanged;

                        UpdateState(UploadState.Initializing, 0);

                        ClearLog();
                        m_Programmer.Start();
                        m_Controls.ProgramButton.Text = Properties.Resources.UL_Cancel;
                        m_Controls.DeleteButton.Enabled = false;
                        m_Controls.ProgrammerSelection.Enabled = false;

                        return Task.FromResult(true);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // Shows the FileNotFound state with a full bar; no ProgrammingComplete event
                // follows.
                UpdateState(UploadState.FileNotFound, 100);
            }
            return Task.FromResult(false);
        }
        /// <summary>
        /// Returns Terminate's result after cleanup. It returns true when nothing is running.
        /// </summary>
        public bool AbortProgramming()
        {
            if (IsProgramming)
            {
                bool bSuccess = m_Programmer.Terminate(); // Also has the event to know when it is gone.
                DoUploadAborted();
                return bSuccess;
            }
            return true;
        }

        /// <summary>
        /// The base returns null, so StartProgramming always reports false unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual AVRDudeProgrammer CreateProgrammer(string strAVRDudePath, string strAVRDudeConfigPath)
        {
            return null;
        }

        private void Programmer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            DoProgressChanged(e);
        }
        private void DoProgressChanged(ProgressChangedEventArgs e)
        {
            UpdateState(e.State, e.Progress);
        }

        private void Programmer_TransferFinished(object sender, UploadCompleteEventArgs e)
        {
            DoUploadFinished(e.ErrorsDetected);
        }
        private void Programmer_UploadError(object sender, UploadErrorEventArgs e)
        {
        }
        /// <summary>
        /// ProgrammingDone runs first, so the programmer is released and the ports reconnected
        /// before state is shown and listeners are told. LastUploaded moves only on an error-free
        /// run.
        /// </summary>
        protected virtual void DoUploadFinished(bool bErrors)
        {
            ProgrammingDone();

            if (!bErrors)
            {
                m_ProgrammingData.LastUploaded = DateTime.Now;
            }

            UpdateState(bErrors ? UploadState.Error : UploadState.Done, 100);

            EventHelper.Dispatch(ProgrammingComplete, this, () =>  new ProgrammingCompleteEventArgs(!bErrors, m_ProgrammingData));

        }

        /// <summary>
        /// Progress -1 leaves the bar at the maximum that ProgrammingDone just set.
        /// </summary>
        private void DoUploadAborted()
        {
            ProgrammingDone();
            UpdateState(UploadState.Aborted, -1);

            EventHelper.Dispatch(ProgrammingComplete, this, () => new ProgrammingCompleteEventArgs(false, m_ProgrammingData));
        }

        /// <summary>
        /// Shared cleanup for both finish and abort; clearing m_Programmer is what makes
        /// IsProgramming false again.
        /// </summary>
        private void ProgrammingDone()
        {
            if (m_Programmer != null)
            {
                m_Programmer.Dispose();
                m_Programmer = null;
            }

            m_Controls.ProgramButton.Text = m_Controls.DefaultProgramButtonText ?? Properties.Resources.UL_Program;
            m_Controls.ProgressBar.Value = m_Controls.ProgressBar.Maximum;
            m_Controls.DeleteButton.Enabled = true;
            m_Controls.ProgrammerSelection.Enabled = true;

            SerialSourceManager sm = GetSourceManager();
            RestorePorts(sm);
        }

        /// <summary>
        /// Resolves the manager from the hosting container through Site, so it needs a sited
        /// control.
        /// </summary>
        protected SerialSourceManager GetSourceManager()
        {
            return (SerialSourceManager)Site.GetService(typeof(SerialSourceManager));
        }
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(Delete, this);
        }

        private void ShowLogOutput_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(ShowProgrammingDetail, this);
        }

        /// <summary>
        /// Toggles the button: it cancels an active run, otherwise starts one. The task from
        /// StartProgramming is already complete, so it is not awaited.
        /// </summary>
        protected virtual void ProgramButton_Click(object sender, EventArgs e)
        {
            if (IsProgramming)
            {
                AbortProgramming();
            }
            else
            {
                StartProgramming();  
            }
        }

        private void Lock_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProgramButton();
            RaisePropertiesChanged();
        }


        /// <summary>
        /// Writes only on a real change, so re-setting the same value raises no PropertiesChanged.
        /// </summary>
        private void Verify_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ProgrammingData.VerifyUpload != m_Controls.Verify.Checked)
            {
                m_ProgrammingData.VerifyUpload = m_Controls.Verify.Checked;
                RaisePropertiesChanged();
            }
        }

        private void Description_TextChanged(object sender, EventArgs e)
        {
            m_ProgrammingData.DisplayName = m_Controls.Description.Text ?? string.Empty;
            RaisePropertiesChanged();
        }


        /// <summary>
        /// Pairs with Description_TextChanged. The equality test stops the echo: once the text
        /// already matches, setting it again is skipped and the TextChanged → DisplayName cycle
        /// ends.
        /// </summary>
        private void ProgrammingData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(m_ProgrammingData.DisplayName))
            {
                if (m_Controls?.Description != null && !string.Equals(m_Controls.Description.Text, m_ProgrammingData.DisplayName))
                {
                    m_Controls.Description.Text = m_ProgrammingData.DisplayName;
                }
            }
        }

        protected TextBox OutputLog => m_Controls.LogContent;

        protected void ClearLog()
        {
            m_Controls?.LogContent?.Clear();
        }

        public virtual void RefreshPaths()
        {
            // The changing in the paths used by avrdude may materially affect the readyness to
            // upload data.
            UpdateProgramButton();
        }

        /// <summary>
        /// Maps each state to a resource caption and bar colour; an unlisted state shows "Unknown"
        /// on white. A negative nProgress leaves the value alone. A larger one is capped, for
        /// example 130 with Maximum 100 gives 100.
        /// </summary>
        protected void UpdateState(UploadState NewState, int nProgress = -1)
        {
            string strDescription;
            System.Drawing.Color clrBack;

            // The reason for the local variable is the Site property test in UpdateProgramButton,
            // which makes the m_Controls value go to null which breaks the code in this method.
            ProgressBarEx theProgressBar = m_Controls.ProgressBar;

            if (theProgressBar != null)
            {
                switch (NewState)
                {
                    case UploadState.Initializing:
                        strDescription = Properties.Resources.UL_Initializing;
                        clrBack = System.Drawing.Color.PaleGoldenrod;
                        break;
                    case UploadState.Done:
                        strDescription = Properties.Resources.UL_Done;
                        clrBack = System.Drawing.Color.GreenYellow;
                        break;
                    case UploadState.Aborted:
                        strDescription = Properties.Resources.UL_Aborted;
                        clrBack = System.Drawing.Color.LightSalmon;
                        break;
                    case UploadState.FileNotFound:
                        strDescription = Properties.Resources.UL_FileNotFound;
                        clrBack = System.Drawing.Color.LightCoral;
                        break;
                    case UploadState.Error:
                        strDescription = Properties.Resources.UL_Error;
                        clrBack = System.Drawing.Color.LightCoral;
                        break;
                    case UploadState.Cancelled:
                        strDescription = Properties.Resources.UL_Cancel;
                        clrBack = System.Drawing.Color.LightSalmon;
                        break;
                    case UploadState.ReadingDeviceData:
                        strDescription = Properties.Resources.UL_ReadDeviceData;
                        clrBack = System.Drawing.Color.PowderBlue;
                        break;
                    case UploadState.UploadingProgram:
                        strDescription = Properties.Resources.UL_Uploading;
                        clrBack = System.Drawing.Color.Yellow;
                        break;
                    case UploadState.VerifyingProgram:
                        strDescription = Properties.Resources.UL_Verifying;
                        clrBack = System.Drawing.Color.PowderBlue;
                        break;
                    default:
                        strDescription = "Unknown";
                        clrBack = System.Drawing.Color.White;
                        break;
                }

                if (theProgressBar.ForeColor != clrBack) // Both the progess bar and the label get updates.
                {
                    theProgressBar.ForeColor = clrBack;
                }
                theProgressBar.BarText = strDescription;

                /* BUG FIX - Including the Progress.Maximum puts the nProgress value out of range of the use of the progress bar.
                 * The avrdude codehas cariations in max as the entire file is downloaded, not just the program section. */
                if (nProgress >= 0)
                {
                    theProgressBar.Value = Math.Min(nProgress, theProgressBar.Maximum);
                }
            }

        }
        /// <summary>
        /// Blocks the caller's thread for 300 ms after claiming the port, before the programmer is
        /// started.
        /// </summary>
        protected void DemandConnection(SerialSourceManager SourceManager, string strPortName)
        {
            m_PortsToRestore = SourceManager.DemandConnection(strPortName);
            System.Threading.Thread.Sleep(300);
        }

        /// <summary>
        /// Does nothing if no connection was demanded, or if no manager is available.
        /// </summary>
        protected void RestorePorts(SerialSourceManager SourceManager)
        {
            if (m_PortsToRestore != null && SourceManager != null)
            {
                SourceManager.ReconnectPorts(m_PortsToRestore);
            }
        }
    }
}
