using System;
using System.Windows.Forms;

namespace ZENVAREL.License
{
    /// <summary>
    /// Asks for the licensee's name and licence key. OK closes the dialog only when Validate
    /// accepts the key for the coder given.
    /// </summary>
    public partial class frmRegistration : Form
    {
        readonly int m_nCoder;

        public frmRegistration(int nCoder)
        {
            m_nCoder = nCoder;
            InitializeComponent();
        }

        public string UserName
        {
            get { return txtUserName.Text.Trim(); }
            set { txtUserName.Text = value; }
        }

        public string SerialNumber
        {
            get { return txtSerialNumber.Text.Trim(); }
            set { txtSerialNumber.Text = value; }
        }

        private void bttnOK_Click(object sender, EventArgs e)
        {
            if (!License.Validate.IsValidCode(SerialNumber, m_nCoder))
            {
                MessageBox.Show(this, "The license key is not valid. Please check it and try again.",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
