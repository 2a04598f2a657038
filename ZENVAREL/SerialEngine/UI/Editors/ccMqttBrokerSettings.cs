/*
 * Shows an MQTTSourceConfiguration in editing controls and builds a new one from them. Setting
 * Configuration keeps a clone and fills the controls from it. Reading Configuration clones that
 * kept copy again and overwrites only the fields these controls edit, so every other setting comes
 * back unchanged. The protocol list is filled in the constructor, so Configuration can be set at
 * any time after construction.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.SerialEngine.Sources;

namespace ZENVAREL.SerialEngine.UI.Editors
{
    /// <summary>
    /// The broker connection settings of an MQTT source, shared by its configuration dialogs.
    /// </summary>
    public partial class ccMqttBrokerSettings : UserControl
    {
        /// <summary>
        /// The configuration shown; the settings not edited here (its instance id, the password
        /// prompt) go back as they came.
        /// </summary>
        private MQTTSourceConfiguration m_Configuration = new MQTTSourceConfiguration();

        public ccMqttBrokerSettings()
        {
            InitializeComponent();
            // Adds the enum values boxed, so SelectedItem holds and compares directly against
            // MQTTConnectionProtocol values, as the getter's cast and the setter rely on.
            cbProtocol.Items.AddRange(Enum.GetValues(typeof(MQTTConnectionProtocol)).Cast<object>().ToArray());
            cbProtocol.SelectedItem = MQTTConnectionProtocol.TCP;
        }

        public MQTTSourceConfiguration Configuration
        {
            get
            {
                // Every read returns a new object, so a caller changing the result doesn't touch
                // the kept copy or the controls.
                var Result = m_Configuration.Clone();
                // Only the server name is trimmed; the other text fields go out exactly as typed.
                Result.ServerAddress = new DNSAddress(txtServer.Text.Trim(), (int)nudPort.Value);
                Result.ConnectionProtocol = (MQTTConnectionProtocol)cbProtocol.SelectedItem;
                Result.SubProtocol = txtSubProtocol.Text;
                Result.ClientId = txtClientId.Text;
                Result.UserName = txtUserName.Text;
                Result.Password = txtPassword.Text;
                Result.UseTls = chkUseTls.Checked;
                Result.CleanSession = chkCleanSession.Checked;
                return Result;
            }
            set
            {
                m_Configuration = value.Clone();
                txtServer.Text = value.ServerAddress?.Server ?? string.Empty;
                // With no address the server box is emptied and the port falls back to 1883.
                nudPort.Value = value.ServerAddress?.Port ?? 1883;
                cbProtocol.SelectedItem = value.ConnectionProtocol;
                txtSubProtocol.Text = value.SubProtocol;
                txtClientId.Text = value.ClientId;
                txtUserName.Text = value.UserName;
                txtPassword.Text = value.Password;
                chkUseTls.Checked = value.UseTls;
                chkCleanSession.Checked = value.CleanSession;
            }
        }

        private void cbProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a WebSocket connection has a path.
            txtSubProtocol.Enabled = MQTTConnectionProtocol.WebSocket.Equals(cbProtocol.SelectedItem);
        }
    }
}
