/*
 * Keeps at most one documentation editor window open. The first call builds and shows it, and
 * later calls restore and focus it. When the window closes, it is disposed, so the next call
 * builds a fresh one.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Storage;

namespace ZENVAREL.DocumentationEditor
{
    class DocumentationEditorService : IDocumentationEditorService
    {
        frmDocumentationEditor m_Editor;
        public void EditDocumentation( IDocumentationStore Store, IServiceProvider ParentServices )
        {
            if ( m_Editor == null )
            {
                this.CreateEditor( Store, ParentServices );
                return;
            }
            // An existing window keeps the store it was opened with; this call's arguments go
            // unused.
            if ( m_Editor.WindowState == FormWindowState.Minimized )
                m_Editor.WindowState = FormWindowState.Normal;
            m_Editor.Activate();
        }

        void CreateEditor( IDocumentationStore Store, IServiceProvider ParentServices )
        {
            m_Editor = new frmDocumentationEditor( Store, ParentServices );
            m_Editor.FormClosed += Editor_FormClosed;
            m_Editor.Show();            
        }

        private void Editor_FormClosed( object sender, FormClosedEventArgs e )
        {
            if(m_Editor !=null)
            m_Editor.Dispose();
            m_Editor = null;
        }
    }
}
