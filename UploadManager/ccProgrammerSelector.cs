/*
 * Shows three drop-down lists for choosing a programmer, a device template that programmer
 * supports, and a communications port, and reports the combined choice as a ProgrammerSelection.
 * All lists stay disabled until a template manager is assigned through DeviceTemplates, which
 * fills the programmer list. A choice can come from code through the Selection setter or from the
 * user through the combo-box handlers, and both paths go through SelectProgrammer,
 * SelectDeviceTemplate and SelectPort. The last-selected fields hold what was last applied, so
 * SelectionChanged is raised only when the new choice differs from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Programmers;
using ZENVAREL.Programmers.AVRDude;

namespace UploadManager
{
    public partial class ccProgrammerSelector : UserControl
    {
        /// <summary>
        /// While null, UpdateControls keeps every list disabled.
        /// </summary>
        private IDeviceTemplateManager m_DeviceTemplateManager;

        /// <summary>
        /// The lock flags only disable user editing; the Selection setter can still change a locked
        /// list.
        /// </summary>
        private bool m_bLockProgrammer;
        private bool m_bLockDevice;
        /// <summary>
        /// True only inside the Selection setter, so the SelectedIndexChanged handlers ignore index
        /// changes made by code.
        /// </summary>
        private bool m_bUpdatingConfiguration;

        /// <summary>
        /// Programmer and device are compared by reference, the port by string, to decide whether a
        /// choice is new.
        /// </summary>
        private ProgrammerData m_LastSelectedProgrammer;
        private DeviceTemplate m_LastSelectedDeviceTemplate;
        private string m_strLastSelectedPort;
        
        public ccProgrammerSelector()
        {
            InitializeComponent();

            // Nothing can be chosen until DeviceTemplates is assigned.
            cbProgrammer.Enabled = false;
            cbDevice.Enabled = false;
            cbPort.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        public bool LockProgrammer
        {
            get { return m_bLockProgrammer; }
            set
            {
                m_bLockProgrammer = value;
                UpdateControls();
            }
        }

        public bool LockDevice
        {
            get { return m_bLockDevice; }
            set
            {
                m_bLockDevice = value;
                UpdateControls();
            }
        }

        public IDeviceTemplateManager DeviceTemplates
        {
            get { return m_DeviceTemplateManager; }
            set
            {
                m_DeviceTemplateManager = value;
                if (m_DeviceTemplateManager != null)
                {
                    // Items are appended to whatever the programmer list already holds.
                    PopulateProgrammers();
                }

                UpdateControls();
            }
        }

        /// <summary>
        /// The locks apply only to the programmer and device lists; the port list follows the
        /// manager alone.
        /// </summary>
        private void UpdateControls()
        {
            var bEnable = m_DeviceTemplateManager != null;
            cbProgrammer.Enabled = bEnable && !m_bLockProgrammer;
            cbDevice.Enabled = bEnable && !m_bLockDevice;
            cbPort.Enabled = bEnable;
        }

        public event EventHandler SelectionChanged;

        private void RaiseSelectionChangedEvent()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public ProgrammerSelection Selection
        {
            get
            {
                // Any list with no selection yields a null part.
                return new ProgrammerSelection(SelectedProgrammer?.Id, SelectedDeviceTemplate?.Id, SelectedPort);
            }

            set
            {
                try
                {
                    m_bUpdatingConfiguration = true;

                    // The non-short-circuit | makes all three calls run even when an earlier one
                    // reports a change. Programmer goes first because it rebuilds the device and
                    // port lists the later calls search.
                    if (SelectProgrammer(value?.ProgrammerId)
                        | SelectDeviceTemplate(value?.DeviceTemplateId)
                        | SelectPort(value?.Port))
                    {
                        // Raised once for the whole update, not once per list.
                        SelectionChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
                finally
                {
                    m_bUpdatingConfiguration = false;
                }
            }
        }

        private ProgrammerData SelectedProgrammer => cbProgrammer.SelectedItem as ProgrammerData;

        /// <summary>
        /// A null item casts to null, but any other item type would throw.
        /// </summary>
        private DeviceTemplate SelectedDeviceTemplate => (DeviceTemplate)cbDevice.SelectedItem;

        private string SelectedPort => cbPort.SelectedItem?.ToString();

        private DeviceTemplate GetSelectedDeviceTemplate()
        {
            return (DeviceTemplate)cbDevice.SelectedItem;
        }

        private void PopulateProgrammers()
        {
            cbProgrammer.Items.AddRange(m_DeviceTemplateManager.Programmers.ToArray());
        }

        /// <summary>
        /// Rebuilds the device list with only the templates whose SupportedProgrammers contain the
        /// programmer id. The previously selected template id is read before clearing and
        /// reselected if it is still offered; otherwise no device is selected.
        /// </summary>
        private void PopulateDevices(ProgrammerData ActiveProgrammer)
        {
            var strProgrammerId = ActiveProgrammer.Id;
            var strDeviceTemplateId = SelectedDeviceTemplate?.Id;

            cbDevice.Items.Clear();
            foreach (var DeviceTemplate in m_DeviceTemplateManager.Templates
                .Where(x => x.SupportedProgrammers.Contains(strProgrammerId)))
            {
                var iIndex = cbDevice.Items.Add(DeviceTemplate);

                if (string.Equals(strDeviceTemplateId, DeviceTemplate.Id, StringComparison.Ordinal))
                {
                    cbDevice.SelectedIndex = iIndex;
                }
            }
        }

        /// <summary>
        /// Rebuilds the port list from AvailablePorts while keeping the current port where
        /// possible. Example: with "COM5" selected but not listed, it is appended and reselected
        /// only if SupportedPort accepts it; otherwise the index becomes -1 and nothing is
        /// selected.
        /// </summary>
        private void PopulatePorts(ProgrammerData ActiveProgrammer)
        {
            if (ActiveProgrammer == null)
            {
                cbPort.Enabled = false;
                return;
            }

            cbPort.Enabled = true;
            // Must be read before Clear, which drops the selection.
            var strPort = SelectedPort;
            cbPort.Items.Clear();
            cbPort.Items.AddRange(ActiveProgrammer.AvailablePorts().ToArray());

            if (!string.IsNullOrEmpty(strPort))
            {
                var iIndex = cbPort.FindStringExact(strPort);
                if (iIndex < 0 && ActiveProgrammer.SupportedPort(strPort))
                {
                    iIndex = cbPort.Items.Add(strPort);
                }

                cbPort.SelectedIndex = iIndex;
            }
        }

        /// <summary>
        /// Finds the programmer by id and position in the list. A match that differs from the
        /// remembered programmer rebuilds the device and port lists and returns true. An empty or
        /// unknown id falls through to the reset below.
        /// </summary>
        private bool SelectProgrammer(string strProgrammerId)
        {
            if (!string.IsNullOrEmpty(strProgrammerId))
            {
                int iIndex = 0;
                foreach (ProgrammerData ActiveProgrammer in cbProgrammer.Items)
                {
                    if (ActiveProgrammer.Id == strProgrammerId)
                    {
                        if (cbProgrammer.SelectedIndex != iIndex)
                        {
                            cbProgrammer.SelectedIndex = iIndex;
                        }

                        cbProgrammer.Enabled = !m_bLockProgrammer;

                        // Repopulating only on a real change keeps a repeated selection from
                        // clearing device and port choices.
                        if (!ReferenceEquals(m_LastSelectedProgrammer, ActiveProgrammer))
                        {
                            m_LastSelectedProgrammer = ActiveProgrammer;
                            PopulateDevices(ActiveProgrammer);
                            PopulatePorts(ActiveProgrammer);
                            return true;
                        }

                        return false;
                    }

                    ++iIndex;
                }
            }

            // An empty id counts as a change only if something was selected; a non-empty id that
            // was not found always does.
            var bChanged = (string.IsNullOrEmpty(strProgrammerId) && cbProgrammer.SelectedIndex != -1)
                || !string.IsNullOrEmpty(strProgrammerId)
                ;

            // Device and port depend on the programmer, so all three are forgotten together.
            m_LastSelectedProgrammer = null;
            m_LastSelectedDeviceTemplate = null;
            m_strLastSelectedPort = null;

            cbProgrammer.SelectedIndex = -1;
            cbDevice.SelectedIndex = -1;
            cbPort.SelectedIndex = -1;

            cbProgrammer.Enabled = !m_bLockProgrammer;
            cbDevice.Enabled = false;
            cbPort.Enabled = false;

            return bChanged;
        }

        /// <summary>
        /// Works like SelectProgrammer but does not rebuild any list. A reset clears device and
        /// port, leaves the device list enabled unless locked, and disables the port list.
        /// </summary>
        private bool SelectDeviceTemplate(string strDeviceTemplateId)
        {
            if (!string.IsNullOrEmpty(strDeviceTemplateId))
            {
                int iIndex = 0;
                foreach (DeviceTemplate ActiveDevice in cbDevice.Items)
                {
                    if (ActiveDevice.Id == strDeviceTemplateId)
                    {
                        if (cbDevice.SelectedIndex != iIndex)
                        {
                            cbDevice.SelectedIndex = iIndex;
                        }

                        cbDevice.Enabled = !m_bLockDevice;

                        if (!ReferenceEquals(m_LastSelectedDeviceTemplate, ActiveDevice))
                        {
                            m_LastSelectedDeviceTemplate = ActiveDevice;
                            return true;
                        }

                        return false;
                    }

                    ++iIndex;
                }
            }

            var bChanged = (string.IsNullOrEmpty(strDeviceTemplateId) && cbDevice.SelectedIndex != -1)
                || !string.IsNullOrEmpty(strDeviceTemplateId)
                ;

            m_LastSelectedDeviceTemplate = null;
            m_strLastSelectedPort = null;

            cbDevice.SelectedIndex = -1;
            cbPort.SelectedIndex = -1;

            cbDevice.Enabled = !m_bLockDevice;
            cbPort.Enabled = false;

            return bChanged;
        }

        /// <summary>
        /// An empty port clears the selection and returns whether one existed. Any other port not
        /// yet listed is added and selected without a SupportedPort check. The result is true when
        /// the port differs from the one remembered before the call.
        /// </summary>
        private bool SelectPort(string strPort)
        {
            if (string.IsNullOrEmpty(strPort))
            {
                var bChanged = cbPort.SelectedIndex >= 0;
                cbPort.SelectedIndex = -1;
                m_strLastSelectedPort = null;
                return bChanged;
            }
            
            var strPreviousPort = m_strLastSelectedPort;
            // Stored before SelectedIndex changes, so the handler fired by that change sees no
            // difference and does not call back in.
            m_strLastSelectedPort = strPort;

            var iIndex = cbPort.FindStringExact(strPort);
            if (iIndex < 0)
            {
                cbPort.SelectedIndex = cbPort.Items.Add(strPort);
            }
            else if (iIndex != cbPort.SelectedIndex)
            {
                cbPort.SelectedIndex = iIndex;
            }

            var bChanged2 = !string.Equals(strPreviousPort, strPort);
            m_strLastSelectedPort = strPort;
            return bChanged2;
        }

        /// <summary>
        /// On a user choice that differs from the remembered programmer, SelectProgrammer re-syncs
        /// the dependent lists before the event is raised; UpdateControls then reapplies the enable
        /// state from the manager and locks.
        /// </summary>
        private void cbProgrammer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingConfiguration)
            {
                var SelectedProgrammer = this.SelectedProgrammer;
                if (!ReferenceEquals(m_LastSelectedProgrammer, SelectedProgrammer))
                {
                    SelectProgrammer(SelectedProgrammer?.Id);
                    RaiseSelectionChangedEvent();
                }

                UpdateControls();
            }
        }

        private void cbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingConfiguration)
            {
                var SelectedDeviceTemplate = this.SelectedDeviceTemplate;
                if (!ReferenceEquals(SelectedDeviceTemplate, m_LastSelectedDeviceTemplate))
                {
                    SelectDeviceTemplate(SelectedDeviceTemplate?.Id);
                    RaiseSelectionChangedEvent();
                }

                UpdateControls();
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one leaves the enable state untouched.
        /// </summary>
        private void cbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingConfiguration)
            {
                var strPort = SelectedPort;
                if (!string.Equals(m_strLastSelectedPort, strPort, StringComparison.Ordinal))
                {
                    SelectPort(strPort);
                    RaiseSelectionChangedEvent();
                }
            }
        }

        /// <summary>
        /// Rebuilt each time the list opens, so it shows what AvailablePorts reports at that
        /// moment.
        /// </summary>
        private void cbPort_DropDown(object sender, EventArgs e)
        {
            PopulatePorts(SelectedProgrammer);
        }
    }
}
