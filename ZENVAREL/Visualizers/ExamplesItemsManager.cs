/*
 * Fills a startup section with the examples of the "Getting Started" container and opens them on
 * request. The example manager's update event and the host's Load event both lead to the same
 * reload, which rebuilds the section's items. Each example gets an item control whose open request
 * comes back to Example_Click. That handler records usage, then opens the Arduino sketch, the
 * project or an explorer window, as the request's flags ask.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NLog;
using ZENVAREL.Examples;
using ZENVAREL.Measurement;
using ZENVAREL.Persistence;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using ZENVAREL.Shell;
using System.Windows.Forms;
using System.ComponentModel;


namespace ZENVAREL.Visualizers
{
    class ExamplesItemsManager : Component
    {
        readonly ccStartupSection m_ItemControl;
        readonly StartupPanelStyles m_Styles;
        readonly ccVisualizerCore m_Host;
        readonly ExampleManager m_ExamplesManager;
        readonly Uri m_uriHomePage;

        const string GettingStartedExamplesContainerName = "Getting Started";

        public ExamplesItemsManager(ccStartupSection control, ccVisualizerCore Host, StartupPanelStyles Styles)
        {
            m_ItemControl = control ?? throw new ArgumentNullException(nameof(control));
            m_Host = Host ?? throw new ArgumentNullException(nameof(Host));
            m_Styles = Styles ?? throw new ArgumentNullException(nameof(Styles));

            m_ExamplesManager = AppServices.GetService<ExampleManager>();
            m_ExamplesManager.ExamplesUpdated += ExamplesManager_ExamplesUpdated;

            var webDestinations = AppServices.GetRequiredService<IWebDestinations>();
            // The destination found under this key becomes the section's note link, and the home
            // page is kept so it can be passed to each example item.
            var u = webDestinations.Find("arduino-examples");
            m_ItemControl.NoteDestination = u;
            this.m_uriHomePage = webDestinations.HomePage;

            Host.Load += Host_Load;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            m_ExamplesManager.ExamplesUpdated -= ExamplesManager_ExamplesUpdated;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Event handlers must return void, so the reload is awaited inside an async void method,
        /// and the raiser gets control back at the first incomplete await.
        /// </summary>
        private async void ExamplesManager_ExamplesUpdated(object sender, EventArgs e)
        {
            await LoadExamplesAsync();
        }

        private async void Host_Load(object sender, EventArgs e)
        {
            await LoadExamplesAsync();
        }


        private async Task LoadExamplesAsync()
        {
            var GettingStartedExamples = m_ExamplesManager.FindContainer(GettingStartedExamplesContainerName);
            if (GettingStartedExamples != null)
            {
                // Properties are cached before the items are cleared, so the old list stays on
                // screen while this await is pending.
                await m_ExamplesManager.CacheProjectPropertiesAsync(GettingStartedExamples);
                m_ItemControl.Items.Clear();
                // Examples without properties are skipped, and the rest follow SortOrder
                // ascending, so SortOrder values 3, 1, 2 show as 1, 2, 3.
                foreach (var Example in GettingStartedExamples.ChildItems.Where(x => x.ProjectProperties != null).OrderBy(x => x.ProjectProperties.SortOrder))
                {
                    var exampleItemControl = new ccExampleItem(Example, m_uriHomePage, m_ExamplesManager);
                    exampleItemControl.OpenExample += Example_Click;
                    m_ItemControl.Items.Add(exampleItemControl);
                }
            }

            // This is also reached when the container is missing; items from an earlier load are
            // then left in place, and only an empty section gets the message label.
            if (m_ItemControl.Items.Count == 0)
            {
                var message = new Label() { Text = "No examples found. Try reinstalling MegunoLink", AutoSize = true };
                m_ItemControl.Items.Add(message);
            }
        }

        void Example_Click(object sender, OpenEventArgs e)
        {
            AppServices.Optionally<IFeatureMonitor>(x => x.ReportFeatureUse(String.Format("Example={0}", e.Example.Title)));
            AppServices.Optionally<IMeasurementEngine>(x =>
            {
                x.LogPageView("Startup", "Startup");
                x.LogPageView(e.Example.Title, "Examples", e.Example.Title);
            });

            // The flags are tested independently in a fixed order, so Arduino combined with MLP
            // opens the sketch and then the project; the sketch is skipped if its file does not
            // exist.
            if (e.Action.HasFlag(OpenAction.Arduino) && e.Example.ArduinoFileExists())
            {
                NLog.LogManager.GetCurrentClassLogger().Info("Open Arduino example " + e.Example.Title);
                m_ExamplesManager.OpenArduinoCode(e.Example);
            }

            if (e.Action.HasFlag(OpenAction.MLP))
            {
                NLog.LogManager.GetCurrentClassLogger().Info("Open MegunoLink example " + e.Example.Title);
                m_ExamplesManager.OpenGardeRaject(e.Example);
            }

            if (e.Action.HasFlag(OpenAction.ExploreProject))
            {
                NLog.LogManager.GetCurrentClassLogger().Info("Explore example " + e.Example.Title);
                WindowsExplorer.ExploreItem(e.Example.MegunoLinkPath);
            }
        }
    }
}
