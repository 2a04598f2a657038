/*
 * Edits one SharedMQTTSource. The constructor copies the source's name, default topic and QoS into
 * the controls, binds the connect button, and subscribes to four source events, which
 * DisconnectEvents removes. Edits flow back the other way: the name on every keystroke, the topic
 * when its box loses focus, and QoS on a committed selection, each followed by
 * RaiseSourceModified. UpdateState allows configuring and removing only while the source is
 * disconnected.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using MQTTnet.Protocol;
using ZENVAREL.SerialEngine.Sources;

namespace ZENVAREL.SerialEngine.UI.Editors
{
    /// <summary>
    /// The Connection Manager panel of a general MQTT connection: its name, broker settings and
    /// subscribed topics (Configure, while disconnected), the topic and quality of service used
    /// to send, connect and remove.
    /// </summary>
    public partial class ccMQTTClient : ccEditorBase, ISourceEditor
    {
        private readonly SharedMQTTSource m_Source;

        public ccMQTTClient(SerialSourceManager SourceManager, SharedMQTTSource src)
            : base(SourceManager)
        {
            // A null source throws ArgumentNullException before any control is created.
            this.m_Source = src ?? throw new ArgumentNullException("src");
            this.InitializeComponent();

            this.txtName.Text = this.m_Source.DisplayName;
            this.txtTopic.Text = this.m_Source.DefaultTopic;
            // The combo's items line up with the QoS levels, so index 0, 1 or 2 is the level's
            // numeric value.
            this.cbQoS.SelectedIndex = (int)this.m_Source.DefaultQualityOfServiceLevel;
            this.ccConnectButton1.Source = this.m_Source;
            // Sets the initial button enablement before any state event arrives.
            this.UpdateState(this.m_Source.ConnectionState);

            this.m_Source.ConnectionStateChanged += this.Source_ConnectionStateChanged;
            this.m_Source.DisplayNameChanged += this.Source_DisplayNameChanged;
            this.m_Source.DefaultTopicChanged += this.Source_DefaultTopicChanged;
            this.m_Source.DefaultQualityOfServiceChanged += this.Source_DefaultQualityOfServiceChanged;
        }

        /// <summary>
        /// Must mirror the four subscriptions made in the constructor. A handler left attached
        /// keeps calling into this editor.
        /// </summary>
        protected override void DisconnectEvents()
        {
            this.m_Source.ConnectionStateChanged -= this.Source_ConnectionStateChanged;
            this.m_Source.DisplayNameChanged -= this.Source_DisplayNameChanged;
            this.m_Source.DefaultTopicChanged -= this.Source_DefaultTopicChanged;
            this.m_Source.DefaultQualityOfServiceChanged -= this.Source_DefaultQualityOfServiceChanged;
        }

        public SerialSource Source
        {
            get { return this.m_Source; }
        }

        private void UpdateState(ConnectionState cs)
        {
            // The broker settings are read on connect, so they change only while disconnected.
            bool canConfigure = cs == ConnectionState.Disconnected;
            this.bttnRemove.Enabled = canConfigure;
            this.bttnConfigureBroker.Enabled = canConfigure;
        }

        private void Source_ConnectionStateChanged(object sender, ConnectionStateChanged e)
        {
            this.UpdateState(e.ConnectionState);
        }

        private void Source_DisplayNameChanged(object sender, DisplayNameChangedEventArgs e)
        {
            // The name is compared before assigning because setting Text runs txtName_TextChanged,
            // which writes the name back to the source and raises SourceModified.
            if (!string.Equals(this.txtName.Text, this.m_Source.DisplayName, StringComparison.CurrentCulture))
            {
                this.txtName.Text = this.m_Source.DisplayName;
            }
        }

        private void Source_DefaultTopicChanged(object sender, DefaultTopicChangedEventArgs e)
        {
            // Same guard for the topic. Assigning here does not write back, since txtTopic only
            // pushes to the source on Leave.
            if (!string.Equals(this.txtTopic.Text, e.NewTopic, StringComparison.Ordinal))
            {
                this.txtTopic.Text = e.NewTopic;
            }
        }

        private void Source_DefaultQualityOfServiceChanged(object sender, DefaultQualityOfServiceChangedEventArgs e)
        {
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so a change
            // coming from the source is not sent back as an edit.
            this.cbQoS.SelectedIndex = (int)e.QoS;
        }

        private void bttnConfigureBroker_Click(object sender, EventArgs e)
        {
            // The state is re-checked at click time, because it may have changed since the button
            // was enabled.
            if (this.m_Source.ConnectionState == ConnectionState.Disconnected)
            {
                // The dialog starts from the source's current configuration and topics. Cancelling
                // leaves both unchanged.
                using (var fmConfigure = new frmConfigureMqttClient(this.m_Source.Configuration, this.m_Source.GetSubscribedTopics()))
                {
                    if (fmConfigure.ShowDialog(this) == DialogResult.OK)
                    {
                        this.m_Source.Configuration = fmConfigure.BrokerConfiguration;
                        // While disconnected this only records the topics to subscribe to on connect.
                        this.m_Source.SubscribeTo(fmConfigure.Topics, CancellationToken.None).Wait();
                        // Raised only after both the configuration and the topic list have been
                        // stored.
                        this.RaiseSourceModified();
                    }
                }
            }
            // Refreshes enablement whether or not the dialog was shown.
            this.UpdateState(this.m_Source.ConnectionState);
        }

        private void txtTopic_Leave(object sender, EventArgs e)
        {
            // The topic is written on Leave rather than per keystroke, so only the finished text
            // reaches the source. The ordinal comparison treats a change in letter case alone as a
            // new topic.
            if (!string.Equals(this.txtTopic.Text, this.m_Source.DefaultTopic, StringComparison.Ordinal))
            {
                this.m_Source.DefaultTopic = this.txtTopic.Text;
                this.RaiseSourceModified();
            }
        }

        private void cbQoS_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The index converts directly to the QoS level, for example index 2 gives level 2.
            this.m_Source.DefaultQualityOfServiceLevel = (MqttQualityOfServiceLevel)this.cbQoS.SelectedIndex;
            this.RaiseSourceModified();
        }

        private void bttnRemove_Click(object sender, EventArgs e)
        {
            this.RemoveSource(this.m_Source);
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Unlike the topic, the name is pushed on every keystroke, and each one raises
            // SourceModified.
            this.m_Source.DisplayName = this.txtName.Text;
            this.RaiseSourceModified();
        }
    }
}
