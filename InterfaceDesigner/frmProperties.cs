#region

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ZENVAREL.Documentation;
using ZENVAREL.Shell;

#endregion

namespace InterfaceDesigner
{
    /// <summary>
    /// Define a view of control properties
    /// </summary>
    public partial class frmProperties : frmToolWindow, IPropertyViewer
    {
        /// <summary>
        /// Identifier for the docking window
        /// </summary>
        public const string Id = "ZENVAREL.Properties";

        /// <summary>
        /// The object providing documentation information
        /// </summary>
        private readonly IDocProvider m_DocProvider;

        /// <summary>
        /// The button for toolbar help
        /// </summary>
        private ToolStripButton m_tsbHelp;

        /// <summary>
        /// The current help URL
        /// </summary>
        private Uri m_uriHelp;

        #region Construction, initialization, destruction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DesignSurfaceManager">The provider for surfaces / services</param>
        /// <param name="DocumentationProvider">The provider for documentation services</param>
        internal frmProperties(Host.HostSurfaceManager DesignSurfaceManager, IDocProvider DocumentationProvider) :
            base(Id, DesignSurfaceManager)
        {
            // The documentation provider is required here, so the later null check on it in View
            // never fails for instances built through this constructor.
            m_DocProvider = DocumentationProvider ?? throw new ArgumentNullException(nameof(DocumentationProvider));

            // Must run before the property grid is registered and its toolstrip is customized
            // below, since pgProperties is created here.
            InitializeComponent();

            // The base constructor does not register services itself, so each derived window calls
            // this once after its own controls exist.
            RegisterServices();

            // Register the property grid as a component
            DesignSurfaceManager.GetService<IContainer>().Add(pgProperties, "PropertyViewer");

            // Perform customizations to the property grid
            foreach (Control ctrl in pgProperties.Controls)
            {
                // The property grid hosts its own toolstrip among its child controls; only that
                // one gets the extra buttons.
                if (!(ctrl is ToolStrip toolstrip)) continue;

                var tsbCollapse = new ToolStripButton(string.Empty, Properties.Resources.CollapseAll)
                {
                    ToolTipText = "Collapse all properties"
                };
                tsbCollapse.Click += tsbCollapse_Click;

                var tsbExpand = new ToolStripButton(string.Empty, Properties.Resources.ExpandAll)
                {
                    ToolTipText = "Expand all properties"
                };
                tsbExpand.Click += tsbExpand_Click;

                m_tsbHelp = new ToolStripButton(string.Empty, Properties.Resources.Help)
                {
                    ToolTipText = "View online help"
                };
                m_tsbHelp.Click += tsbHelp_Click;
                // Stays disabled until View finds a help URI for a single selected component.
                m_tsbHelp.Enabled = false;

                // Added after the grid's built-in sort and tab buttons, so these appear at the
                // right end of its toolstrip.
                toolstrip.Items.Add(tsbCollapse);
                toolstrip.Items.Add(tsbExpand);

                toolstrip.Items.Add(new ToolStripSeparator());

                toolstrip.Items.Add(m_tsbHelp);
            }
        }

        /// <summary>
        /// Click on the help button
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">Associated data</param>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            // Click can still arrive while the form is being torn down; this turns that into an
            // ObjectDisposedException rather than work on a dead grid.
            CheckNotDisposed();

            if (m_uriHelp != null)
            {
                ZENVAREL.Shell.WebBrowser.ShowUrl(m_uriHelp, "Designer");
            }
        }

        /// <summary>
        /// Click on the expand button
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">Associated data</param>
        private void tsbExpand_Click(object sender, EventArgs e)
        {
            CheckNotDisposed();

            pgProperties.ExpandAllGridItems();
        }

        /// <summary>
        /// Click on the collapse button
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">Associated data</param>
        private void tsbCollapse_Click(object sender, EventArgs e)
        {
            CheckNotDisposed();

            pgProperties.CollapseAllGridItems();
        }

        /// <summary>
        /// Register supported services
        /// </summary>
        /// <param name="DesignSurfaceManager">The manager to register services with</param>
        private protected override void RegisterServices(Host.HostSurfaceManager DesignSurfaceManager)
        {
            base.RegisterServices(DesignSurfaceManager);

            // Lets other parts of the designer find this window through the manager and push
            // selections into it.
            DesignSurfaceManager.AddService<IPropertyViewer>(this);
        }

        /// <summary>
        /// Remove services
        /// </summary>
        /// <param name="DesignSurfaceManager">The service provider to remove services from</param>
        private protected override void ReleaseServices(Host.HostSurfaceManager DesignSurfaceManager)
        {
            // Removed before the base releases its own services, the reverse of the order used in
            // RegisterServices.
            DesignSurfaceManager.RemoveService<IPropertyViewer>();

            base.ReleaseServices(DesignSurfaceManager);
        }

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

            base.Dispose(disposing);
        }

        #endregion

        #region IPropertyViewer implementation

        /// <summary>
        /// View the specified collection
        /// </summary>
        /// <param name="Selection">The selected objects</param>
        public void View(ICollection Selection)
        {
            // Invalidate the help URI
            m_uriHelp = null;

            if (Selection != null)
            {
                // Sized from Count, so the collection's Count must match the number of items it
                // enumerates.
                var aSelected = new object[Selection.Count];

                var i = 0;

                foreach (var component in Selection)
                {
                    var ctl = component as IPControlLibrary.Controls.ccInterfacePanelContainer;

                    // Interface panel containers are shown through a wrapper so the grid edits the
                    // wrapper's properties instead of the raw container.
                    aSelected[i++] = ctl != null ? new IPControlLibrary.Controls.Design.InterfacePanelContainerPropertyWrapper(ctl) : component;
                }

                pgProperties.SelectedObjects = aSelected;

                // Get help URI if any
                if (m_DocProvider != null && Selection.Count == 1)
                {
                    // ICollection has no indexer, so the single selected item is read through its
                    // enumerator.
                    var enumerator = Selection.GetEnumerator();

                    enumerator.MoveNext();

                    // Help is looked up by the full type name of the raw selected component, not
                    // of any wrapper shown in the grid.
                    if (enumerator.Current is Component cmp)
                    {
                        var strType = cmp.GetType().FullName;

                        // Look up help using the brace protocol
                        m_uriHelp = m_DocProvider.GetUri("BraceProtocol", strType);
                    }
                }
            }
            else
            {
                // SelectedObjects takes an array; a bare null would match both it and other
                // overloads.
                pgProperties.SelectedObjects = (object[])null;    // Casting is necessary to remove compiler ambiguity
            }

            // Update help button
            m_tsbHelp.Enabled = m_uriHelp != null;
        }

        /// <summary>
        /// Refresh the property view
        /// </summary>
        public void RefreshProperties()
        {
            pgProperties.Refresh();
        }

        #endregion

        #region Selection and editor handling

        /// <summary>
        /// Update the displayed selection
        /// </summary>
        /// <param name="SelectionService">The selection service</param>
        protected override void UpdateSelection(ISelectionService SelectionService)
        {
            // A null selection service clears the grid rather than leaving the previous selection
            // in view.
            View(SelectionService?.GetSelectedComponents());
        }

        /// <summary>
        /// Handle changes in property values
        /// </summary>
        /// <param name="s">The sender</param>
        /// <param name="e">The associated data</param>
        private void pgProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Only a single selected Control is refreshed and reported; with several objects
            // SelectedObject is not a Control and no change notice is sent.
            if (pgProperties.SelectedObject is Control ctrl)
            {
                // Force a refresh of the control
                ctrl.Refresh();

                // Notify the designer of changes
                CurrentDesignerHost?.GetService<IComponentChangeService>()?.OnComponentChanged(ctrl, e.ChangedItem.PropertyDescriptor, e.OldValue, e.ChangedItem.Value);
            }
        }

        /// <summary>
        /// Update the menu based on current settings
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The associated data</param>
        private void cmsPropertyGrid_Opening(object sender, CancelEventArgs e)
        {
            var bResetEnabled = false;

            // Attempt to get the selected grid item
            var gi = pgProperties.SelectedGridItem;

            // The menu is shown only for property rows; category rows and empty space cancel it.
            if (gi != null && gi.GridItemType == GridItemType.Property)
            {
                // If it does not have a parent, get it directly from the property grid
                object obj = gi.Parent?.Value;

                if (obj == null)
                {
                    // For a multi-selection the whole array is passed to CanResetValue, matching
                    // how the grid holds the values.
                    if (pgProperties.SelectedObjects.Length > 1)
                    {
                        obj = pgProperties.SelectedObjects;
                    }
                    else
                    {
                        obj = pgProperties.SelectedObject;
                    }
                }

                // If we made it to get the selected object...
                if (obj != null)
                {
                    // Ask the descriptor if we are able to reset the value
                    bResetEnabled = gi.PropertyDescriptor.CanResetValue(obj);
                }
            }
            else
            {
                // Deny the menu from showing based on custom rules
                e.Cancel = true;
            }

            // Reset is greyed out whenever the descriptor cannot reset the value or no owning
            // object was found.
            tsmReset.Enabled = bResetEnabled;
        }

        /// <summary>
        /// The user wants to reset the selected item
        /// </summary>
        /// <param name="sender">The sender, the reset menu item</param>
        /// <param name="e">The data associated with the click</param>
        private void tsmReset_Click(object sender, EventArgs e)
        {
            // The grid resets whichever property row is selected when the menu item is clicked.
            pgProperties.ResetSelectedProperty();
        }

        #endregion
    }
}
