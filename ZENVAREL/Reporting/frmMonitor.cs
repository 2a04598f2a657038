using System.Windows.Forms;

namespace ZENVAREL.Reporting
{
    /// <summary>
    /// Shows the installation id that usage statistics are reported under, in a read-only box
    /// so it can be copied.
    /// </summary>
    public partial class frmMonitor : Form
    {
        public frmMonitor(string strInstallId)
        {
            InitializeComponent();
            txtInstallId.Text = strInstallId;
        }
    }
}
