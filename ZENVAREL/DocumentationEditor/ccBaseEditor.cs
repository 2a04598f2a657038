/*
 * Base user control for content editors. It keeps a dirty flag and shows it as a trailing asterisk
 * in Text. When it is placed directly on a Form, it asks on close whether to apply pending
 * changes. It closes its host window when the edited content is disposed. The content-taking
 * constructor subscribes to the content's events, and Dispose detaches them again.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Visualizers;

namespace ZENVAREL.DocumentationEditor
{
    public partial class ccBaseEditor : UserControl
    {
        public ccBaseEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Content must not be null. The editor keeps it for its whole life and listens for name
        /// changes and disposal until Dispose runs.
        /// </summary>
        public ccBaseEditor(IContent Content)
            : this()
        {
            ParentChanged += ccPageEditor_ParentChanged;

            if (Content == null) throw new ArgumentNullException("Content");

            m_Content = Content;
            m_Content.ContentNameChanged += Content_ContentNameChanged;
            m_Content.Disposed += Content_Destroyed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // Both content handlers are detached here.
                if (m_Content != null)
                {
                    m_Content.ContentNameChanged -= Content_ContentNameChanged;
                    m_Content.Disposed -= Content_Destroyed;
                }
            }

            base.Dispose(disposing);


        }

        void Content_ContentNameChanged(object sender, ContentNameChangedEventArgs e)
        {
            UpdateTabText();
        }

        void Content_Destroyed(object sender, EventArgs e)
        {
            // Dirty is cleared before Close so that Host_FormClosing, which prompts only when
            // Dirty is set, does not offer to apply changes to content that is already gone.
            this.Site.Optionally<IVisualizerHostWindow>(hw =>
                                                            {
                                                                m_bDirty = false;
                                                                hw.Close();
                                                            });
        }

        /// <summary>
        /// A new GUID is made for each editor instance, so two editors on the same content still
        /// get different ids.
        /// </summary>
        public string InstanceId { get; } = Guid.NewGuid().ToString();

        public Control UI { get { return this; } }

        public Factory.CreationId CreationId { get { return VisualizerAttribute.GetCreationId(this); } }

        public string ContentName
        {
            get { return m_Content.ContentName; }
        }

        public ContextMenuStrip CreateContextMenu()
        {
            return null;
        }

        public bool Dirty { get { return m_bDirty; } }

        protected void MarkDirty()
        {
            // Text is rebuilt only on the change from clean to dirty, so repeated edits such as
            // each keystroke don't reset it.
            if (!m_bDirty)
            {
                m_bDirty = true;
                UpdateTabText();
            }
        }

        protected void ClearDirty()
        {
            // Unlike MarkDirty, this always refreshes Text, even when the editor was already
            // clean.
            m_bDirty = false;
            UpdateTabText();
        }

        /// <summary>
        /// For example, content named "Logo" gives "Logo *" while dirty and "Logo" once clean. The
        /// parameterless constructor leaves no content, which gives "&lt;no document&gt;".
        /// </summary>
        protected void UpdateTabText()
        {
            if (m_Content != null)
            {
                if (m_bDirty)
                    Text = m_Content.ContentName + " *";
                else Text = m_Content.ContentName;
            }
            else Text = "<no document>";
        }

        /// <summary>
        /// Only a parent that is itself a Form is hooked. Inside any other container, no closing
        /// prompt is wired up.
        /// </summary>
        void ccPageEditor_ParentChanged(object sender, EventArgs e)
        {
            var host = Parent as Form;
            if (host != null)
            {
                host.FormClosing += Host_FormClosing;
            }
        }

        void Host_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel keeps the form open, Yes commits before closing, and No closes and discards
            // the edits.
            if (Dirty)
            {
                var dr = MessageBox.Show(this, "Apply changes to " + ContentName + "?", Application.ProductName,
                                         MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (dr == DialogResult.Yes)
                    CommitChanges();
            }

        }

        private bool m_bDirty;
        private readonly IContent m_Content;

        /// <summary>
        /// The base version does nothing. Derived editors override it to write their edits back to
        /// the content.
        /// </summary>
        public virtual void CommitChanges()
        {
        }
    }
}
