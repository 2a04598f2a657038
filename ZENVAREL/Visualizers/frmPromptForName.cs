using System;
using System.Windows.Forms;
using ZENVAREL.Storage;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Asks for the name a missive is saved under; OK is enabled only for a valid missive name.
	/// </summary>
	public partial class frmPromptForName : Form
	{
		public frmPromptForName()
		{
			InitializeComponent();
			lblRule.Text = MonkeyMissiveStore.ValidNameDescription;
			bttnOK.Enabled = false;
		}

		public string MissiveName
		{
			get { return txtName.Text.Trim(); }
			set { txtName.Text = value; }
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			bttnOK.Enabled = MonkeyMissiveStore.IsValidName(MissiveName);
		}
	}
}
