using System.Windows.Forms;
using ZENVAREL.Visualizers.Sources;

namespace ZENVAREL.Visualizers.Controls
{
    /// <summary>
    /// The advanced settings of a file replay source: the rate data is replayed at, whether it
    /// starts with the project and whether it loops. The caller applies the values on OK.
    /// </summary>
    public partial class frmStreamSourceConfiguration : Form
    {
        public frmStreamSourceConfiguration(SharedStreamSource Source)
        {
            InitializeComponent();
            nudBaudRate.Value = Source.DataRate;
            chkAutoStart.Checked = Source.AutoConnect;
            chkLoop.Checked = Source.Loop;
        }

        public int BaudRate => (int)nudBaudRate.Value;

        public bool AutoStart => chkAutoStart.Checked;

        public bool Loop => chkLoop.Checked;
    }
}
