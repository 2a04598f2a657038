using System.Windows.Forms;

namespace ZENVAREL.Controls.Dialog
{
	/// <summary>
	/// Modeless window that shows a ccQuickHelp control's help text.
	/// </summary>
	public partial class frmQuickHelp : Form
	{
		public frmQuickHelp(string strContent)
		{
			InitializeComponent();

			txtContent.Text = strContent;
		}
	}
}
