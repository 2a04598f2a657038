using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Persistence;
using ZENVAREL.Services;

namespace ZENVAREL.Visualizers
{
    [VisualizerAttribute("Startup", "Startup")]
    [SerialVisualizer("VIS_Startup2", "Startup", "StartupPanel", "ZENVAREL.Properties.Resources", Description = "VIS_Startup_Description", LargeIconResource = "Startup48")]
    [VisualizerDocumentationAttribute("https://www.product-site.example/documentation/overview/")]
    [VisualizerResource(typeof(ZENVAREL.Properties.Resources), Name = "VIS_Startup", Description = "VIS_Startup_Description", Icon = "Startup")]
    public partial class ccStartup2 : ccVisualizerCore
    {
        public const string VisualizerId = "Startup";

        readonly RecentFilesListManager m_RecentFiles;
        private void RunTrial(ITestManager TestManager)
        {
            pnlSidebar.Visible = true;
            ssGettingStarted.Visible = true;
        }
        // Hold on to the styles
        readonly StartupPanelStyles m_Styles = new StartupPanelStyles();
        /// <summary>
        /// Held so the ActivatedApplication handler can be removed on detach.
        /// </summary>
        IMainWindow m_MainWindow;

        public ccStartup2()
        {
            InitializeComponent();
            // The designer leaves components null when it has nothing to hold. Creating it here
            // lets Dispose release the managers added below.
            if (components == null)
            {
                components = new MLPComponentContainer();
            }
            // Suspend layout while the item managers add their controls.
            SuspendLayout();
            // Create the Getting Started Banners
            new GettingStartedItemsManager(ssGettingStarted, this,  m_Styles);
            // Create the Examples items
            components.Add( new ExamplesItemsManager(ssExamples, this,  m_Styles));
            // Create the Start and Recent Item Lists
            new StartItemsListManager(silStart, this, m_Styles);
            // Only managers added to components are disposed with this control. The others are not
            // kept by this control.
            components.Add( new TemplateListManager(silTemplates, this, m_Styles));
            // Kept so its recent files manager can be set and cleared as services attach and
            // detach.
            m_RecentFiles = new RecentFilesListManager(silRecent, m_Styles);
            // Sets the alert controls once at construction. Later changes arrive through
            // ActivatedApplication.
            ccAlerts.UpdateControls();
            ResumeLayout();
        }
        protected override void AttachToServices(IServiceProvider ServiceProvider)
        {
            base.AttachToServices(ServiceProvider);
            m_RecentFiles.RecentFilesManager = ServiceExtensions.GetService<IRecentFilesManager>(ServiceProvider);
            m_MainWindow = ServiceExtensions.GetService<IMainWindow>(ServiceProvider);
            if (m_MainWindow != null)
            {
                m_MainWindow.ActivatedApplication += MainWindow_ActivatedApplication;
            }
            RunTrial(ServiceExtensions.GetService<ITestManager>(ServiceProvider));
        }

        protected override void DetachFromServices(IServiceProvider ServiceProvider)
        {
            base.DetachFromServices(ServiceProvider);
            m_RecentFiles.RecentFilesManager = null;
            if (m_MainWindow != null)
            {
                // Unsubscribing stops the main window from calling into, and keeping alive, a
                // detached page.
                m_MainWindow.ActivatedApplication -= MainWindow_ActivatedApplication;
                m_MainWindow = null;
            }
        }

        /// <summary>
        /// Always false, and the setter discards its value, so this page never reports unsaved
        /// changes.
        /// </summary>
        public override bool Dirty
        {
            get { return false; }
            protected set { }

        }
        /// <summary>
        /// Respond to application alerts being turned on or off.
        /// </summary>
        private void MainWindow_ActivatedApplication(object sender, EventArgs e)
        {
            ccAlerts.UpdateControls();
        }


        /// <summary>
        /// After the control has been re-laid out, we can compare the size of the vertical space.
        /// </summary>
        private void pnlBody_Layout(object sender, LayoutEventArgs e)
        {
            // Only size changes resize the top section. Other layout passes leave its height
            // alone.
            if (string.Equals(e.AffectedProperty, "Bounds", StringComparison.OrdinalIgnoreCase))
            {
                // Get the preferred height of the top and bottom sections, which contain icons and are unresizable.
                Size szPreferredTop = ssGettingStarted.GetPreferredSize(ClientSize);
                Size szPreferredBottom = ssExamples.GetPreferredSize(ClientSize);
                Size szAlerts = ccAlerts.GetPreferredSize(ClientSize);
                Size szOther = ccErrorPanel1.GetPreferredSize(ClientSize);
           
                // Start with the full screen height
                Size szMaximumSize = ClientSize;
                // Space is taken for the error panel and alerts only while they are shown.
                if (ccErrorPanel1.Visible)
                {
                    szMaximumSize.Height -= szOther.Height;
                }

                if (ccAlerts.Visible)
                {
                    szMaximumSize.Height -= szAlerts.Height;
                }
              
                // If I can, allow the top panel all the room it wants.
                if (szPreferredTop.Height < szMaximumSize.Height / 2)
                {
                   
                    // Example: a 930-high client area with the 150-high error panel shown leaves
                    // 780, whose half is 390. A preferred 205 gets 205, while a preferred 500 gets
                    // 250.
                    ssGettingStarted.Height = szPreferredTop.Height;
                }
                else
                {
                    // Otherwise, give the top panel half of its preferred height
                    ssGettingStarted.Height = szPreferredTop.Height / 2;
                }
            }
        }
    }
}
