using System;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Persistence;

namespace ZENVAREL.CoreInterface.Dialog
{
    /// <summary>
    /// Edits a project's descriptive properties. OK writes the values back to the properties
    /// passed in; Cancel leaves them unchanged.
    /// </summary>
    public partial class frmProjectProperties : Form
    {
        readonly IProjectProperties m_Properties;
        Image m_PreviewImage;

        public frmProjectProperties(IProjectProperties Properties)
        {
            m_Properties = Properties;
            InitializeComponent();

            txtTitle.Text = Properties.Title;
            txtDescription.Text = Properties.Description;
            txtYouTubeId.Text = Properties.YouTubeId;
            txtDocumentationLink.Text = Properties.DocumentationLink;
            txtRelativeCodePath.Text = Properties.RelativeCodePath;
            nudSortOrder.Value = Properties.SortOrder;
            m_PreviewImage = Properties.PreviewImage;
            pbPreview.Image = m_PreviewImage;
        }

        private void bttnBrowseImage_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                // A copy, so the file is not kept open. A file that cannot be decoded is reported
                // as unsupported.
                try
                {
                    using (Image Loaded = Image.FromFile(dlg.FileName))
                        m_PreviewImage = new Bitmap(Loaded);
                }
                catch (OutOfMemoryException)
                {
                    MessageBox.Show(this, System.IO.Path.GetFileName(dlg.FileName) + " is not supported", Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                pbPreview.Image = m_PreviewImage;
            }
        }

        private void bttnClearImage_Click(object sender, EventArgs e)
        {
            m_PreviewImage = null;
            pbPreview.Image = null;
        }

        private void bttnOK_Click(object sender, EventArgs e)
        {
            m_Properties.Title = Value(txtTitle);
            m_Properties.Description = Value(txtDescription);
            m_Properties.YouTubeId = Value(txtYouTubeId);
            m_Properties.DocumentationLink = Value(txtDocumentationLink);
            m_Properties.RelativeCodePath = Value(txtRelativeCodePath);
            m_Properties.SortOrder = (int)nudSortOrder.Value;
            m_Properties.PreviewImage = m_PreviewImage;
        }

        // An empty field is stored as null, as a loaded empty element is, so callers fall back
        // to their own values.
        static string Value(TextBox Field) => Field.Text.Length == 0 ? null : Field.Text;
    }
}
