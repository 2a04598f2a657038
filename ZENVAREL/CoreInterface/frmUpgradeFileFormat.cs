using System.Windows.Forms;

namespace ZENVAREL.CoreInterface
{
    /// <summary>
    /// Offers to upgrade a project saved in the older .mlx format to .mlpz. Closes with Yes to
    /// upgrade (the caller then saves under a new name) and No to save in the old format.
    /// </summary>
    public partial class frmUpgradeFileFormat : Form
    {
        public frmUpgradeFileFormat()
        {
            InitializeComponent();
            Text = Application.ProductName;
        }
    }
}
