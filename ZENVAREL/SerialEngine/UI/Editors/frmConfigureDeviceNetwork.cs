/*
 * A dialog that edits one broker configuration and the five device-network topics. The constructor
 * loads a clone of the broker settings into the shared broker control and copies the topics into
 * text boxes. After OK, the caller reads BrokerConfiguration and TopicConfiguration, which are
 * built anew from the controls on each read.
 */
using System.Windows.Forms;
using ZENVAREL.SerialEngine.Sources;

namespace ZENVAREL.SerialEngine.UI.Editors
{
    /// <summary>
    /// Edits a device network's broker connection and its topics (root/device/leaf).
    /// </summary>
    public partial class frmConfigureDeviceNetwork : Form
    {
        public frmConfigureDeviceNetwork(IMQTTSourceConfiguration BrokerConfiguration, IDeviceNetworkTopics Topics)
        {
            InitializeComponent();
            ccBroker.Configuration = BrokerConfiguration.Clone();
            txtRootTopic.Text = Topics.RootTopic;
            txtStatusTopic.Text = Topics.StatusTopic;
            txtStreamTopic.Text = Topics.StreamTopic;
            txtCommandTopic.Text = Topics.CommandTopic;
            txtResponseTopic.Text = Topics.ResponseTopic;
        }

        public MQTTSourceConfiguration BrokerConfiguration => ccBroker.Configuration;

        /// <summary>
        /// Each topic is trimmed, so surrounding spaces typed by the user never reach the result.
        /// </summary>
        public DeviceNetworkTopics TopicConfiguration => new DeviceNetworkTopics
        {
            RootTopic = txtRootTopic.Text.Trim(),
            StatusTopic = txtStatusTopic.Text.Trim(),
            StreamTopic = txtStreamTopic.Text.Trim(),
            CommandTopic = txtCommandTopic.Text.Trim(),
            ResponseTopic = txtResponseTopic.Text.Trim(),
        };
    }
}
