#region

using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;

#endregion

namespace InterfaceDesigner
{
    /// <summary>
    /// Defines a view of the standard controls used by windows.
    /// </summary>
    public partial class frmToolbox : frmToolWindow
    {
        /// <summary>
        /// Identifier of this docking window
        /// </summary>
        public const string Id = "ZENVAREL.Toolbox";

        #region Construction, initialization, destruction

        /// <summary>
        /// Initialize a new instance of the <see cref="frmToolbox"/> class
        /// </summary>
        /// <param name="DesignSurfaceManager">The source provider for design information</param>
        internal frmToolbox(Host.HostSurfaceManager DesignSurfaceManager) : base(Id, DesignSurfaceManager)
        {
            InitializeComponent();

            RegisterServices();
        }

        /// <summary>
        /// Register supported services
        /// </summary>
        /// <param name="DesignSurfaceManager">The manager to register services with</param>
        private protected override void RegisterServices(Host.HostSurfaceManager DesignSurfaceManager)
        {
            base.RegisterServices(DesignSurfaceManager);

            // The toolbox control owns the IToolboxService instance; the window only publishes it
            // to the manager.
            DesignSurfaceManager.AddService<IToolboxService>(this.ccToolbox1.ToolboxServiceProvider);
        }

        /// <summary>
        /// Remove services
        /// </summary>
        /// <param name="DesignSurfaceManager">The service provider to remove services from</param>
        private protected override void ReleaseServices(Host.HostSurfaceManager DesignSurfaceManager)
        {
            // Removed before the base cleanup so no one obtains the service from a window being
            // disposed.
            DesignSurfaceManager.RemoveService<IToolboxService>();

            base.ReleaseServices(DesignSurfaceManager);
        }

        /// <summary>
        /// Do updates to this object based on a new designer
        /// </summary>
        /// <param name="DesignHost">The current designer</param>
        protected override void UpdateDesigner(IDesignerHost DesignHost)
        {
            // Called on every active-surface change, including with null when the surface goes
            // away or the window is disposed.
            base.UpdateDesigner(DesignHost);

            // Update the tool box view
            this.ccToolbox1.DesignerHost = DesignHost;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    // Cleared so a second Dispose call does not dispose the container twice.
                    components = null;
                }
            }

            // Let the base do its job
            base.Dispose(disposing);
        }

        #endregion

        #region Item providers
        /// <summary>
        /// Get the toolbox service provider
        /// </summary>
        public IToolboxService ToolboxServiceProvider => this.ccToolbox1.ToolboxServiceProvider;

        #endregion
    }
}
