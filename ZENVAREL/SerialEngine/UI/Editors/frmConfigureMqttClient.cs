using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.SerialEngine.Sources;

namespace ZENVAREL.SerialEngine.UI.Editors
{
    /// <summary>
    /// Edits a general MQTT connection's broker settings and the topics it subscribes to, one a
    /// line.
    /// </summary>
    public partial class frmConfigureMqttClient : Form
    {
        public frmConfigureMqttClient(IMQTTSourceConfiguration BrokerConfiguration, IEnumerable<ITopic> Topics)
        {
            InitializeComponent();
            ccBroker.Configuration = BrokerConfiguration.Clone();
            txtTopics.Lines = Topics.Select(x => x.Name).ToArray();
        }

        public MQTTSourceConfiguration BrokerConfiguration => ccBroker.Configuration;

        public List<ITopic> Topics => txtTopics.Lines.Select(x => x.Trim()).Where(x => x.Length > 0).Select(x => (ITopic)new Topic(x)).ToList();
    }
}
