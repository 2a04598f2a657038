/*
 * Editor for a named image. It shows the name in a text box and the image in a zoomed picture box.
 * The image can be replaced from a file dialog, the clipboard or a single dropped file, and each
 * change marks the editor dirty through the base class. CommitChanges writes the current name and
 * image back to the item and clears the dirty state.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Shell;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;

namespace ZENVAREL.DocumentationEditor
{
    [Visualizer("ZENVAREL.Editor.Image", "Imgage Editor")]
    [VisualizerIcon(typeof(Properties.Resources), "Image")]
    [Views("ZENVAREL.Doc.NamedImage")]
    [ShowVisualizerInUI(false)]
    public partial class ccImageEditor : ccBaseEditor, IContentEditor
    {
        private readonly NamedImage m_ImageItem;

        /// <summary>
        /// Only the base parameterless constructor runs, so the child controls and m_ImageItem stay
        /// unset.
        /// </summary>
        public ccImageEditor()
        {
        }

        public ccImageEditor(NamedImage ImageToEdit)
            : base(ImageToEdit)
        {
            m_ImageItem = ImageToEdit ?? throw new ArgumentNullException("ImageToEdit");

            InitializeComponent();

            // Setting txtName.Text raises TextChanged, which calls MarkDirty. That is why
            // ClearDirty must follow, so a freshly opened editor starts clean.
            Edit(m_ImageItem);

            ClearDirty();
        }

        void Edit(NamedImage Item)
        {
            pnlHeader.Enabled = Item != null;

            if (Item != null)
            {
                txtName.Text = Item.ContentName;
                pbImage.Image = Item.Image;
                UpdateTabText();
            }

        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            MarkDirty();
        }

        private void bttnNewFromFile_Click(object sender, EventArgs e)
        {
            if (ofnImportImage.ShowDialog(this) == DialogResult.OK)
            {
                var fi = new System.IO.FileInfo(ofnImportImage.FileName);
                var Filename = System.IO.Path.GetFileName(ofnImportImage.FileName);
                // The limit is 300000 bytes. The message reports 300000 / 1024 = 292.96875 kb.
                // This check applies only to the button path, because dropped files go straight to
                // LoadImageFile.
                if (fi.Length > 300000)
                {
                    MessageBox.Show(this,
                                    String.Format("{0} is too large. It must be less than {1} kb", Filename,
                                                  (((double)(300000)) / 1024.0f)), Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                LoadImageFile(ofnImportImage.FileName);
            }

        }

        private void bttnNewFromClipboard_Click(object sender, EventArgs e)
        {
            System.Drawing.Image image;
            // The image is examined only when the call returns true. A null image then means the
            // clipboard holds no image.
            if (ClipboardExtensions.SafelyGetImage(out image))
            {
                if (image != null)
                {
                    pbImage.Image = image;
                    MarkDirty();
                }
                else MessageBox.Show(this, "The clipboard doesn't contain an image", Application.ProductName,
                                     MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        public bool IsViewing(IContent TestItem)
        {
            // This is a reference comparison: only the very item passed to the constructor
            // matches.
            return m_ImageItem == TestItem;
        }

        public override void CommitChanges()
        {
            // Both the name and the image are taken from the controls, so a name edit alone also
            // replaces the stored image with the one shown.
            m_ImageItem.Update(txtName.Text, pbImage.Image);
            ClearDirty();
        }

        private void ccImageEditor_DragDrop(object sender, DragEventArgs e)
        {
            var fileNames = e.Data.GetData(DataFormats.FileDrop) as string[];
            // Exactly one dropped file is loaded. Two or more get a message and nothing changes.
            if (fileNames.Length == 1)
            {
                LoadImageFile(fileNames[0]);
            }
            else
            {
                MessageBox.Show(this, "Drop one file only", Application.ProductName, MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Shows the image in the file, from the import button or a drop.
        /// </summary>
        private void LoadImageFile(string fileName)
        {
            try
            {
                // GDI+ reports an unrecognised image format as OutOfMemoryException, which is
                // caught below. Image.FromFile keeps the file open while the image is alive.
                var newImage = System.Drawing.Image.FromFile(fileName);
                pbImage.Image = newImage;
                MarkDirty();
            }
            catch (OutOfMemoryException)
            {
                MessageBox.Show(this, System.IO.Path.GetFileName(fileName) + " is not supported",
                                Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void ccImageEditor_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {

        }

        private void ccImageEditor_DragEnter(object sender, DragEventArgs e)
        {
            // Effect is set only for file drops. Any other data keeps the default None, so the
            // drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        #region Commands

        /// <summary>
        /// No commands are supported, so Execute is never expected to act.
        /// </summary>
        public bool CanDo(System.ComponentModel.Design.CommandID cmd)
        {
            return false;
        }

        public void Execute(System.ComponentModel.Design.CommandID cmd)
        {

        }
        #endregion
    }
}
