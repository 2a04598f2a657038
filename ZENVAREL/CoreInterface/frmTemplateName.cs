using System;
using System.IO;
using System.Windows.Forms;

namespace ZENVAREL.CoreInterface
{
    /// <summary>
    /// Asks for the name a template is saved under; the name becomes the template's file name,
    /// so OK is enabled only for a name that is a valid file name.
    /// </summary>
    public partial class frmTemplateName : Form
    {
        public frmTemplateName()
        {
            InitializeComponent();
            bttnOK.Enabled = false;
        }

        public string TemplateName => txtName.Text.Trim();

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            bttnOK.Enabled = TemplateName.Length > 0 && TemplateName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
