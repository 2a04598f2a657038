#region

using System;
using System.Windows.Forms;
using System.Xml;
using InterfaceDesigner.Host;
using ZENVAREL.Design;
using ZENVAREL.Protocols.Expressions;

#endregion

namespace InterfaceDesigner
{
    /// <summary>
    /// Encapsulates the knowledge about this module's design editor
    /// </summary>
    public class InterfaceDesignService : IDesignEditor
    {
        /// <summary>
        /// The current designer, if any
        /// </summary>
        private frmDesigner m_ActiveDesigner;

        /// <summary>
        /// The catalog of items for the toolbox
        /// </summary>
        private readonly IToolboxItemsCatalog m_ToolboxCatalog;

        /// <summary>
        /// The source of services to merge into available resources
        /// </summary>
        private readonly IServiceProvider m_ParentServices;

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ToolboxCatalog">The catalog of items for the toolbox</param>
        /// <param name="ParentServices">The source of services to merge into available resources</param>
        public InterfaceDesignService(IToolboxItemsCatalog ToolboxCatalog, IServiceProvider ParentServices)
        {
            // Both dependencies are required; the designer is built from them later on demand.
            m_ToolboxCatalog = ToolboxCatalog ?? throw new ArgumentNullException(nameof(ToolboxCatalog));
            m_ParentServices = ParentServices ?? throw new ArgumentNullException(nameof(ParentServices));

            // Validate our design requirements
            if (m_ParentServices.GetService<IExpressionEvaluator>() == null)
            {
                // Checked up front so a missing evaluator fails at construction, not when a
                // designer window first opens.
                throw new ArgumentException("Missing IExpressionEvaluator");
            }
        }
        #endregion

        #region IDesignEditor
        /// <summary>
        /// Edit the specified design for a user
        /// </summary>
        /// <param name="xnDesign">The design to edit</param>
        /// <param name="User">The user requesting the design edit</param>
        public void EditDesign(XmlNode xnDesign, IDesignUser User)
        {
            // The user is checked before any window is created or activated.
            if (User == null)
            {
                throw new ArgumentNullException(nameof(User));
            }

            // Create the designer, if necessary
            if (m_ActiveDesigner == null)
            {
                // Only one designer window exists at a time; later calls reuse it.
                CreateDesigner();
            }
            else
            {
                if (m_ActiveDesigner.WindowState == FormWindowState.Minimized)
                {
                    // A minimized form does not come forward on Activate alone, so it is restored
                    // first.
                    m_ActiveDesigner.WindowState = FormWindowState.Normal;
                }

                // Brings the existing designer forward before the new design is loaded into it.
                m_ActiveDesigner.Activate();
            }

            // Edit the designer
            m_ActiveDesigner?.EditDesign(xnDesign, User);
        }

        /// <summary>
        /// Create the designer
        /// </summary>
        private void CreateDesigner()
        {
            // Create the designer
            m_ActiveDesigner = new frmDesigner(m_ToolboxCatalog, m_ParentServices);

            // Receive closer information
            m_ActiveDesigner.FormClosed += Designer_FormClosed;

            // Show it
            m_ActiveDesigner.Show();
        }

        #endregion
        #region Event handling
        /// <summary>
        /// The designer form has been closed
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        private void Designer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clean up any resources associated with the designer
            m_ActiveDesigner?.Dispose();

            // Cleared so the next EditDesign creates a fresh designer instead of using the
            // disposed one.
            m_ActiveDesigner = null;
        }
        #endregion
    }
}
