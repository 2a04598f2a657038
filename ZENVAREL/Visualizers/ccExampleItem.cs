/*
 * Builds one clickable entry in a list of example projects, showing its title, description,
 * preview image and optional video and documentation links. Clicking the icon, title or split
 * button raises OpenExample with the current open action. The split button's menu raises it with a
 * specific action instead. That current action is worked out from which files exist, then widened
 * by a preference read from the user registry at construction. A static ShowSortOrder event links
 * all live instances, so holding Shift while opening one menu reveals the sort order on every
 * entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using ZENVAREL;
using ZENVAREL.CoreInterface.Dialog;
using ZENVAREL.Examples;
using ZENVAREL.Measurement;
using ZENVAREL.Persistence;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using ZENVAREL.Shell;
using static ZENVAREL.Persistence.Storage;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Tells the OpenExample listener which example to open and what to open for it; this control
    /// only reports the choice.
    /// </summary>
    internal class OpenEventArgs : EventArgs
    {
        public ExampleItem Example { get; }
        public OpenAction Action { get; }

        public OpenEventArgs(ExampleItem ex, OpenAction oa)
        {
            this.Example = ex;
            this.Action = oa;
        }
    }

    public partial class ccExampleItem : UserControl
    {
        internal event EventHandler<OpenEventArgs> OpenExample;

        private static event EventHandler ShowSortOrder;

        /// <summary>
        /// Starts at ArduinoAndMLP but is overwritten by SetOpenAction during construction, and it
        /// is what icon, title and button clicks send.
        /// </summary>
        private OpenAction m_CurrentButtonBehaviour = OpenAction.ArduinoAndMLP;
        private OpenAction m_PreferredOpenAction;

        private readonly ExampleManager m_ExampleManager;
        private readonly ExampleItem m_ExampleInfo;
        private readonly Uri m_uriYouTube;
        private readonly Uri m_uriDocumentation;


        /// <summary>
        /// The preference is stored under this subkey as the enum name, written by
        /// SetPreferredOpenAction and parsed back by the private constructor.
        /// </summary>
        public const string RegistryKey = "Startup";
        public const string RegistrySelectorValue = "OpenAction";

        #region " Constructor / Destructor etc. "

        /// <summary>
        /// Loads the stored preference once; a missing key, empty value or unparsable name leaves
        /// m_PreferredOpenAction at its zero value.
        /// </summary>
        private ccExampleItem()
        {
            this.InitializeComponent();
            using (Microsoft.Win32.RegistryKey regStartup = UserAppDataRegistry(false)?.OpenSubKey(RegistryKey))
            {
                if (regStartup?.GetValue(RegistrySelectorValue) is string strsav && !string.IsNullOrEmpty(strsav))
                {
                    Enum.TryParse(strsav, out m_PreferredOpenAction);
                }
            }
        }

        /// <summary>
        /// Chaining to this() loads the preference before UpdateControls calls SetOpenAction. Both
        /// URIs must also be set first, because UpdateControls hides each link whose URI is null.
        /// </summary>
        internal ccExampleItem(ExampleItem info, Uri uriHomePage, ExampleManager ExampleManager) : this()
        {
            m_ExampleManager = ExampleManager ?? throw new ArgumentNullException(nameof(ExampleManager));
            m_ExampleInfo = info ?? throw new ArgumentNullException(nameof(info));
            if (m_ExampleInfo.ProjectProperties == null) { throw new InvalidOperationException("Missing project properties"); }
            this.m_uriYouTube = m_ExampleInfo.ProjectProperties.TryCreateYouTubeUrl();
            this.m_uriDocumentation = m_ExampleInfo.ProjectProperties.TryCreateDocumentationUri(uriHomePage);

            this.UpdateControls();
            // The static event holds a reference to every subscribed instance, so the matching
            // unsubscribe in Dispose is what releases it.
            ShowSortOrder += ExampleItem_ShowSortOrder;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                ShowSortOrder -= ExampleItem_ShowSortOrder;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region " LabLive Events "

        private void ExampleItem_ShowSortOrder(object sender, EventArgs e)
        {
            this.lblSortOrder.Visible = true;
        }

        #endregion

        private void UpdateControls()
        {
            ProjectProperties props = m_ExampleInfo.ProjectProperties;

            // Falls back to the example's own title when the properties have none; a null
            // description becomes empty text.
            lblTitle.Text = props.Title ?? m_ExampleInfo.Title;
            lblDescription.Text = props.Description ?? string.Empty;
            pbIcon.Image = props.CreatePreviewImage();

            this.llDocs.Visible = this.m_uriDocumentation != null;
            this.llYouTube.Visible = this.m_uriYouTube != null;
            // The sort order is always filled in but stays hidden until ShowSortOrder fires.
            this.lblSortOrder.Text = m_ExampleInfo.ProjectProperties.SortOrder.ToString();

            // Work out what our initial open action is.
            bool bHasArduino = m_ExampleInfo.ArduinoFileExists();
            // Both files present gives ArduinoAndMLP and only the project gives MLP; every other
            // case, including neither file, falls to Arduino.
            bool bHasMLP = m_ExampleInfo.GardeRajectExists();
            if (bHasArduino && bHasMLP)
            {
                SetOpenAction(OpenAction.ArduinoAndMLP);
            }
            else if (bHasMLP)
            {
                SetOpenAction(OpenAction.MLP);
            }
            else
            {
                SetOpenAction(OpenAction.Arduino);
            }
        }

        private void SetOpenAction(OpenAction oa)
        {
            // This relies on the enum's declaration order, where a lower value opens more. Default (unset) is
            // excluded because it would otherwise win every comparison.
            if (m_PreferredOpenAction < oa && m_PreferredOpenAction != OpenAction.Default)
            {
                // Our preferred open action opens more items than the current action, so replace the current
                // open action with the preferred open action
                oa = m_PreferredOpenAction;
            }
            // An action with no case here still becomes the click behaviour but leaves the
            // button's text unchanged.
            m_CurrentButtonBehaviour = oa;
            switch(oa)
            {
                case OpenAction.ArduinoAndMLP:
                    sbOpen.Text = "Open Arduino code && MegunoLink project";
                    break;
                case OpenAction.MLP:
                    sbOpen.Text = "Open MegunoLink project";
                    break;
                case OpenAction.Arduino:
                    sbOpen.Text = "Open Arduino code";
                    break;
            }
        }

        #region " Properties "

        public string Title
        {
            get => lblTitle.Text;
            set => lblTitle.Text = value;
        }

        public string Description
        {
            set => lblDescription.Text = value;
        }

        public Image Icon
        {
            set => pbIcon.Image = value;
        }

        public string CreationId => m_ExampleInfo.MegunoLinkPath;
        
        #endregion

        /// <summary>
        /// Removes only space characters, so a title of "Serial Monitor" gives "SerialMonitor".
        /// </summary>
        private string GetAnalyticsContext() => m_ExampleInfo.Title.Replace(" ", "");

        #region " Events "

        private void pbIcon_Click(object sender, EventArgs e)
        {
            OpenSelectedItems();
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            OpenSelectedItems();
        }

        private void llYouTube_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.m_uriYouTube == null) return;
            Shell.WebBrowser.ShowUrl(this.m_uriYouTube);

            // Uses the displayed title, so a title of "Monitor" reports "HelpVideo=Ex Monitor".
            string strTrackingContext = "Ex " + this.Title;
            AppServices.Expect<IFeatureMonitor>(x => x.ReportFeatureUse($"HelpVideo={strTrackingContext}"));
            AppServices.Optionally<IMeasurementEngine>(me => me.LogYouTubeVideoView(strTrackingContext, this.m_uriYouTube));
        }

        private void llDocs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.m_uriDocumentation == null) return;
            Shell.WebBrowser.ShowUrl(this.m_uriDocumentation, GetAnalyticsContext());
        }

        private void OpenSelectedItems()
        {
            this.RaiseOpenEvent(m_CurrentButtonBehaviour);
        }

        private void sbOpen_Click(object sender, EventArgs e)
        {
            OpenSelectedItems();
        }

        private void cmsOpenOptions_Opening(object sender, CancelEventArgs e)
        {
            // File existence is checked each time the menu opens, so the two Arduino items reflect
            // the disk at that moment; the project-only item is never disabled here.
            bool bHasArduino = m_ExampleInfo.HasArduinoFile && File.Exists(m_ExampleInfo.ArduinoPath);
            mnuArduino.Enabled = bHasArduino;
            mnuArduinoMLP.Enabled = bHasArduino;

            // Shift held when the menu opens reveals the Edit item, which is then enabled only if
            // the manager allows updating this example.
            bool showExtraOptions = ModifierKeys.HasFlag(Keys.Shift);
            mnuEditProjectItem.Visible = showExtraOptions;
            mnuEditProjectItem.Enabled = m_ExampleManager.CanUpdateProperties(m_ExampleInfo);

            // Raising the static event makes every subscribed entry show its sort order; once this
            // entry's label is visible, later Shift opens skip the dispatch.
            if (showExtraOptions && !this.lblSortOrder.Visible) EventHelper.Dispatch(ShowSortOrder, this);
        }

        private void mnuArduinoMLP_Click(object sender, EventArgs e)
        {
            this.RaiseOpenEvent(OpenAction.ArduinoAndMLP);
        }

        private void mnuArduino_Click(object sender, EventArgs e)
        {
            this.RaiseOpenEvent(OpenAction.Arduino);
        }

        private void mnuMegunoLink_Click(object sender, EventArgs e)
        {
            this.RaiseOpenEvent(OpenAction.MLP);
        }

        private void mnuOpenProjectFolder_Click(object sender, EventArgs e)
        {
            this.RaiseOpenEvent(OpenAction.ExploreProject);
        }

        private void RaiseOpenEvent(OpenAction oa)
        {
            EventHelper.Dispatch(OpenExample, this, () => new OpenEventArgs(m_ExampleInfo, oa));
        }

        /// <summary>
        /// Existing instances read the preference only in their constructor, so this affects
        /// entries created afterwards.
        /// </summary>
        public static void SetPreferredOpenAction(OpenAction oa)
        {
            using(var regStartup = UserAppDataRegistry(false)?.CreateSubKey(RegistryKey))
            {
                if (regStartup == null) return;
                regStartup.SetValue(RegistrySelectorValue, oa.ToString());
            }
        }
        #region "Edit"

        /// <summary>
        /// The old sort order is captured before the dialog edits the properties in place, so a
        /// change can be detected afterwards. The controls are refreshed and the properties saved.
        /// This entry does not move in the list, hence the prompt to reload.
        /// </summary>
        private void mnuEditProjectItem_Click(object sender, EventArgs e)
        {
            if (m_ExampleManager.CanUpdateProperties(m_ExampleInfo))
            {
                int oldOrder = m_ExampleInfo.ProjectProperties.SortOrder;
                using (frmProjectProperties frm = new frmProjectProperties(m_ExampleInfo.ProjectProperties))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.UpdateControls();
                        m_ExampleManager.SaveProperties(m_ExampleInfo);
                        if (oldOrder != m_ExampleInfo.ProjectProperties.SortOrder)
                        {
                            MessageBox.Show(this, @"Reload to update sorted order", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
