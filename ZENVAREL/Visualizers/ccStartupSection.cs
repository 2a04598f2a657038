/*
 * Builds a start page section whose Note turns the text between the first two '|' marks into the
 * label's link, which opens NoteDestination through the shell's web browser. Items hands out the
 * flow panel's own control collection, so callers add controls to it directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// A start page section: a title, a flowing set of item controls and a note whose text
    /// between '|' marks links to NoteDestination.
    /// </summary>
    public partial class ccStartupSection : UserControl
    {
        string m_strNote = string.Empty;

        public ccStartupSection()
        {
            InitializeComponent();
        }

        public string SectionTitle
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public string Note
        {
            get { return m_strNote; }
            set
            {
                m_strNote = value ?? string.Empty;
                int iStart = m_strNote.IndexOf('|');
                // Only the first pair counts; a lone '|' gives iEnd -1 and no link.
                int iEnd = iStart < 0 ? -1 : m_strNote.IndexOf('|', iStart + 1);
                llNote.Text = m_strNote.Replace("|", string.Empty);
                // Indexes are taken before the marks are removed, so the start stays put and the
                // length leaves out the opening mark: "See |docs| here" gives start 4, end 9 and
                // length 4, over "docs".
                llNote.LinkArea = iEnd < 0 ? new LinkArea(0, 0) : new LinkArea(iStart, iEnd - iStart - 1);
            }
        }

        [DefaultValue(null)]
        public Uri NoteDestination { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control.ControlCollection Items
        {
            get { return flpItems.Controls; }
        }

        private void llNote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no destination set, a click does nothing.
            if (NoteDestination != null)
                Shell.WebBrowser.ShowUrl(NoteDestination, "startup");
        }
    }
}
