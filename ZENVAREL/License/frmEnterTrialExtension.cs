using System.Windows.Forms;

namespace ZENVAREL.License
{
    /// <summary>
    /// Asks for a trial extension code. Code is null when nothing was entered.
    /// </summary>
    public partial class frmEnterTrialExtension : Form
    {
        public frmEnterTrialExtension()
        {
            InitializeComponent();
        }

        public string Code
        {
            get { return string.IsNullOrWhiteSpace(txtCode.Text) ? null : txtCode.Text.Trim(); }
        }
    }
}
