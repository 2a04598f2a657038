/*
 * The form points two installers, one for the library and one for the upload monitor, at the
 * chosen IDE folder and shows their state. At start the folder comes from
 * ArduinoInstallationHelper; after that it comes from the browse dialog, which also saves it. Each
 * button runs one installer step through RunInstaller, which shows installer and access errors and
 * then refreshes the labels and buttons.
 */
using System;
using System.Windows.Forms;
using ArduinoIntegration;
using ZENVAREL.ErrorHandling;
using ZENVAREL.Utilities.Integration;

namespace SetupIntegration
{
    /// <summary>
    /// Main form: shows the Arduino IDE folder and installs, updates or removes the Arduino library
    /// (into the sketchbook) and the upload monitor (into the IDE's uploaders).
    /// </summary>
    public partial class frmSetupArduinoIntegration : Form
    {
        /// <summary>
        /// Null when the program's own copy of the library is missing.
        /// </summary>
        private readonly ArduinoLibraryInstaller m_Library;

        /// <summary>
        /// The library installer's construction error message, shown as the library status while
        /// m_Library is null.
        /// </summary>
        private readonly string m_strLibraryError;

        /// <summary>
        /// The wrapper programs are looked for beside this program.
        /// </summary>
        private readonly UploadMonitorInstaller m_UploadMonitor = new UploadMonitorInstaller(Application.StartupPath);

        public frmSetupArduinoIntegration()
        {
            InitializeComponent();
            try
            {
                m_Library = new ArduinoLibraryInstaller();
                // Refreshes whenever the library's install state changes, in addition to the
                // refresh done by RunInstaller.
                m_Library.InstallStateChanged += (s, e) => UpdateUI();
            }
            catch (ApplicationInstallationException Ex)
            {
                m_strLibraryError = Ex.Message;
            }
            // The folder may be null; SetArduinoFolder shows null as an empty text box.
            SetArduinoFolder(ArduinoInstallationHelper.GetArduinoInstallationFolder());
        }

        private void SetArduinoFolder(string strFolder)
        {
            tbArduinoFolder.Text = strFolder ?? string.Empty;
            Version ArduinoVersion = ArduinoInstallationHelper.ReadArduinoVersion(strFolder);
            // A version of 0.0 counts as unknown; new Version(1, 8) would show "Version 1.8".
            lblArduinoVersion.Text = ArduinoVersion.Major == 0 && ArduinoVersion.Minor == 0 ? "Version unknown" : "Version " + ArduinoVersion;
            // Skipped when the library installer couldn't be created.
            m_Library?.SetArduinoBasePath(strFolder);
            m_UploadMonitor.SetArduinoBasePath(strFolder);
            UpdateUI();
        }

        private void UpdateUI()
        {
            if (m_Library == null)
            {
                lblLibraryStatus.Text = m_strLibraryError;
                // Both library buttons are disabled here, so their handlers never run while
                // m_Library is null.
                bttnLibraryInstall.Enabled = bttnLibraryRemove.Enabled = false;
            }
            else
            {
                lblLibraryStatus.Text = m_Library.InstallStateDescription;
                bttnLibraryInstall.Text = m_Library.InstallOrUpgradeText;
                bttnLibraryInstall.Enabled = m_Library.CanInstallOrUpgrade;
                bttnLibraryRemove.Enabled = m_Library.CanRemove;
            }

            // An incompatible monitor shows its compatibility message instead of its install
            // state.
            lblMonitorStatus.Text = m_UploadMonitor.IsCompatible ? m_UploadMonitor.InstallStateDescription : m_UploadMonitor.CompatibleMessage;
            bttnMonitorUpdate.Enabled = m_UploadMonitor.AnyToUpdate();
            bttnMonitorRemove.Enabled = m_UploadMonitor.AnyInstalled();
        }

        private void bttnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new frmPromptIDEPath(tbArduinoFolder.Text))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The folder is saved first and then applied to both installers.
                    ArduinoInstallationHelper.SaveArduinoInstallationFolder(dlg.ArduinoFolder);
                    SetArduinoFolder(dlg.ArduinoFolder);
                }
            }
        }

        private void bttnLibraryInstall_Click(object sender, EventArgs e)
        {
            RunInstaller(() => m_Library.UpdateInstallation(IntegrationInstallerTools.EInstallMode.InstallOrUpdate));
        }

        private void bttnLibraryRemove_Click(object sender, EventArgs e)
        {
            RunInstaller(() => m_Library.UpdateInstallation(IntegrationInstallerTools.EInstallMode.Remove));
        }

        private void bttnMonitorUpdate_Click(object sender, EventArgs e)
        {
            RunInstaller(m_UploadMonitor.Update);
        }

        private void bttnMonitorRemove_Click(object sender, EventArgs e)
        {
            RunInstaller(m_UploadMonitor.Remove);
        }

        /// <summary>
        /// Installer problems are shown to the user; the state is shown again either way.
        /// </summary>
        private void RunInstaller(Action Step)
        {
            try
            {
                Step();
            }
            catch (Exception Ex) when ((Ex is InstallerException) || (Ex is UnauthorizedAccessException))
            {
                // Other exception types are not caught, so they also skip the refresh below.
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            UpdateUI();
        }

        private void bttnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
