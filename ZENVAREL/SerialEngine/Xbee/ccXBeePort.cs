/*
 * Binds one SharedXbeePort to the controls in both directions. Each control's change handler
 * writes into the source and raises SourceModified, while the source's name and connection events
 * flow back into the controls. The constructor fills the lists before setting values and
 * subscribes last. Dispose removes those subscriptions so the source keeps no reference to a
 * disposed control.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.Visualizers.Policies;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// An XBee connection's panel in the Connection Manager: name, port, baud rate, escaped
    /// characters (the module's AP setting), connect and remove. The port settings are locked
    /// while connected.
    /// </summary>
    public partial class ccXBeePort : UserControl, ISourceEditor
    {
        private readonly SerialSourceManager m_SourceManager;
        private readonly SharedXbeePort m_Source;

        public ccXBeePort(SerialSourceManager SourceManager, SharedXbeePort Source)
        {
            m_SourceManager = SourceManager ?? throw new ArgumentNullException(nameof(SourceManager));
            m_Source = Source ?? throw new ArgumentNullException(nameof(Source));

            InitializeComponent();

            // The lists are filled before the values below are set. Setting each value runs the
            // handlers wired by InitializeComponent, which write the same value back.
            // SourceModified has no subscribers yet at that point.
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            foreach (string strBaudRate in XBeeTools.Settings.Default.XBeeS2BaudRates)
                cbBaudRate.Items.Add(strBaudRate);

            txtName.Text = Source.DisplayName;
            cbPort.Text = Source.PortName;
            cbBaudRate.Text = Source.BaudRate.ToString();
            chkEscaped.Checked = Source.EscapedCharacters;
            ccConnectButton1.Source = Source;
            // The initial state comes from the source; later changes arrive through
            // ConnectionStateChanged.
            UpdateState(Source.IsConnected);

            Source.DisplayNameChanged += Source_DisplayNameChanged;
            Source.ConnectionStateChanged += Source_ConnectionStateChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            m_Source.DisplayNameChanged -= Source_DisplayNameChanged;
            m_Source.ConnectionStateChanged -= Source_ConnectionStateChanged;
            base.Dispose(disposing);
        }

        public event EventHandler SourceModified;

        public SerialSource Source => m_Source;

        public Control UI => this;

        public void ApplyPolicies(bool bDisablePolicies, SourceManagerPolicyData PolicyData)
        {
            // A null PolicyData leaves the controls as they are. When bDisablePolicies is true,
            // editing and removal are allowed whatever the policy says.
            if (PolicyData != null)
            {
                txtName.ReadOnly = !bDisablePolicies && !PolicyData.AllowEditName;
                bttnRemove.Visible = bDisablePolicies || PolicyData.AllowDelete;
            }
        }

        private void RaiseSourceModified() => SourceModified?.Invoke(this, EventArgs.Empty);

        private void UpdateState(bool bConnected)
        {
            bttnRemove.Enabled = !bConnected;
            cbPort.Enabled = !bConnected;
            cbBaudRate.Enabled = !bConnected;
            chkEscaped.Enabled = !bConnected;
        }

        private void Source_ConnectionStateChanged(object sender, ConnectionStateChanged e)
        {
            // The source may report from another thread. The update is queued to the control's
            // thread and reads IsConnected when it runs, not when the event was raised.
            if (InvokeRequired)
                BeginInvoke(new Action(() => UpdateState(m_Source.IsConnected)));
            else
                UpdateState(m_Source.IsConnected);
        }

        private void Source_DisplayNameChanged(object sender, DisplayNameChangedEventArgs e)
        {
            // Setting the text runs txtName_TextChanged, which writes DisplayName back. Comparing
            // first stops that echo when the values already match.
            if (!string.Equals(txtName.Text, m_Source.DisplayName, StringComparison.CurrentCulture))
                txtName.Text = m_Source.DisplayName;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            m_Source.DisplayName = txtName.Text;
            RaiseSourceModified();
        }

        private void cbPort_TextChanged(object sender, EventArgs e)
        {
            m_Source.PortName = cbPort.Text;
            RaiseSourceModified();
        }

        private void cbBaudRate_TextChanged(object sender, EventArgs e)
        {
            // Text that is not a whole number, such as an empty string during editing, changes
            // nothing and raises no SourceModified.
            if (int.TryParse(cbBaudRate.Text, out int nBaudRate))
            {
                m_Source.BaudRate = nBaudRate;
                RaiseSourceModified();
            }
        }

        private void chkEscaped_CheckedChanged(object sender, EventArgs e)
        {
            m_Source.EscapedCharacters = chkEscaped.Checked;
            RaiseSourceModified();
        }

        private void bttnRemove_Click(object sender, EventArgs e)
        {
            // Reachable only while disconnected, because UpdateState disables this button during a
            // connection.
            m_SourceManager.RemoveSource(m_Source);
        }
    }
}
