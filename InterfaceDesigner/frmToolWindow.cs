#region

using System;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using InterfaceDesigner.Host;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace InterfaceDesigner
{
    /// <summary>
    /// Defines a docking window of miscellaneous uses
    /// </summary>
    public partial class frmToolWindow : DockContent
    {
        #region Class data

        /// <summary>
        /// This form's window identifier
        /// </summary>
        private readonly string m_strWindowId;

        /// <summary>
        /// This form's source of design information
        /// </summary>
        private readonly HostSurfaceManager m_DesignSurfaceManager;

        /// <summary>
        /// The active designer, if any
        /// </summary>
        private IDesignerHost m_DesignerHost;

        /// <summary>
        /// The current selection service, if any
        /// </summary>
        private ISelectionService m_SelectionService;

        #endregion

        #region Initialization, destruction

        /// <summary>
        /// Constructor for derived classes.  Useful only for designer support.
        /// </summary>
        protected frmToolWindow()
        {
            // This parameterless path leaves the window id and manager unset and subscribes to no
            // events.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="frmToolWindow"/> class
        /// </summary>
        /// <param name="strWindowId">The identifier of this window</param>
        /// <param name="DesignSurfaceManager">The source provider for design information</param>
        private protected frmToolWindow(string strWindowId, HostSurfaceManager DesignSurfaceManager)
        {
            // The id becomes the persist string used to restore the docking layout, so an empty
            // one is rejected.
            if ( string.IsNullOrEmpty(strWindowId) )
            {
                throw new ArgumentException("'strWindowId' cannot be null or empty", nameof(strWindowId));
            }

            m_strWindowId = strWindowId;
            m_DesignSurfaceManager = DesignSurfaceManager;

            InitializeComponent();

            // Allow floating and docking on any side, but not as a document
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.DockRight;
            // Closing really disposes the window, which runs the unsubscribe and service release
            // in Dispose.
            HideOnClose = false;

            // Register for some events
            m_DesignSurfaceManager.ActiveDesignSurfaceChanged += DesignSurfaceManager_ActiveDesignSurfaceChanged;
        }

        /// <summary>
        /// Register services that this object provides - must not be called by derived classes
        /// </summary>
        protected void RegisterServices()
        {
            // Dispatches to the virtual overload so each derived class registers its own services
            // against the stored manager.
            RegisterServices(m_DesignSurfaceManager);
        }
        #endregion

        #region Destruction

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Detaching from the designer first removes the selection handler before the manager
            // subscription and services go.
            if (disposing)
            {
                // Get out of any weird coding situations
                UpdateDesigner((DesignSurface)null);

                // Unregister from some events
                m_DesignSurfaceManager.ActiveDesignSurfaceChanged -= DesignSurfaceManager_ActiveDesignSurfaceChanged;

                // Release any services
                ReleaseServices(m_DesignSurfaceManager);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Register supported services
        /// </summary>
        /// <param name="DesignSurfaceManager">The manager to register services with</param>
        private protected virtual void RegisterServices(HostSurfaceManager DesignSurfaceManager)
        {}

        /// <summary>
        /// Remove services
        /// </summary>
        /// <param name="DesignSurfaceManager">The service provider to remove services from</param>
        private protected virtual void ReleaseServices(HostSurfaceManager DesignSurfaceManager)
        {}
        #endregion

        #region Properties
        /// <summary>
        /// The current designer host
        /// </summary>
        protected IDesignerHost CurrentDesignerHost => m_DesignerHost;

        /// <summary>
        /// The current selection service, if any
        /// </summary>
        protected ISelectionService CurrentSelectionService => m_SelectionService;
        #endregion

        #region Operations
        /// <summary>
        /// Return the persist string of form being displayed
        /// </summary>
        /// <returns>The string</returns>
        protected override string GetPersistString()
        {
            // This binds to the window's persist id
            CheckNotDisposed();

            // Must be unique and stable per window kind, otherwise saved docking layouts cannot
            // map back to this window.
            return m_strWindowId;
        }

        /// <summary>
        /// Associate with the specified design surface
        /// </summary>
        /// <param name="ds">The design surface to associate with</param>
        /// <returns>The service that was obtained</returns>
        protected IDesignerHost GetDesignerHostService(DesignSurface ds)
        {
            // A null surface yields a null host instead of an exception.
            if ( ds == null ) return null;

            return ds.GetService<IDesignerHost>();
        }

        /// <summary>
        /// Verify the object has yet to be disposed.  The caller information is optional.
        /// </summary>
        /// <param name="strCaller">The caller's name</param>
        protected void CheckNotDisposed([CallerMemberName] string strCaller = "")
        {
            // The caller's member name becomes the exception's object name, making the failing
            // entry point visible.
            if (IsDisposed) throw new ObjectDisposedException(strCaller);
        }
        #endregion

        #region Form events

        /// <summary>
        /// Update the view itself
        /// </summary>
        /// <param name="DesignHost">The current (if any) designer host</param>
        private void UpdateDesigner(DesignSurface DesignHost)
        {
            // Remove interest in the current selection, if any
            if (m_SelectionService != null)
            {
                // Unsubscribed before the field changes so the old surface can no longer call back
                // into this window.
                m_SelectionService.SelectionChanged -= DesignHost_SelectionChanged;

                m_SelectionService = null;
            }

            // Get the active surface as an designer host
            m_DesignerHost = DesignHost?.GetService<IDesignerHost>();

            // Update based on this
            UpdateDesigner(m_DesignerHost);

            // Get the selection service as required
            m_SelectionService = m_DesignerHost?.GetRequiredService<ISelectionService>();

            // Register interest in the selection service this time
            if (m_SelectionService != null)
            {
                // Subscribed only after the derived UpdateDesigner has seen the new host, so
                // selection callbacks never precede it.
                m_SelectionService.SelectionChanged += DesignHost_SelectionChanged;
            }

            // Do whatever changes are necessary to the form through the selection service
            UpdateSelection(m_SelectionService);
        }

        /// <summary>
        /// Do updates to this object based on a new designer
        /// </summary>
        /// <param name="DesignHost">The current designer</param>
        protected virtual void UpdateDesigner(IDesignerHost DesignHost)
        {}

        /// <summary>
        /// Update the viewer with the new collection of components
        /// </summary>
        /// <param name="SelectionService">The current selection service</param>
        protected virtual void UpdateSelection(ISelectionService SelectionService)
        {}

        /// <summary>
        /// UI has been shown and all initialization has occurred.  Get the designer and update ourselves.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        private void frmToolWindow_Shown(object sender, EventArgs e)
        {
            // This should not get called after disposal, but put it in for safety
            CheckNotDisposed();

            // Update view now that we are visible
            UpdateDesigner(m_DesignSurfaceManager?.ActiveDesignSurface);
        }

        /// <summary>
        /// The active designer has changed
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        private void DesignSurfaceManager_ActiveDesignSurfaceChanged(object sender, ActiveDesignSurfaceChangedEventArgs e)
        {
            // This should not get called after disposal, but put it in for safety
            CheckNotDisposed();

            // Update view with new designer
            UpdateDesigner(e.NewSurface);
        }

        /// <summary>
        /// The selection on the designer has changed
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        private void DesignHost_SelectionChanged(object sender, EventArgs e)
        {
            // This should not get called after disposal, but put it in for safety
            CheckNotDisposed();

            // Uses the stored service rather than the sender, so events from a detached service
            // would still read the current one.
            UpdateSelection(m_SelectionService);
        }
        #endregion
    }
}
