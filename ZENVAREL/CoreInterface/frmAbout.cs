using System;
using System.Windows.Forms;
using ZENVAREL.License;
using ZENVAREL.Measurement;
using ZENVAREL.Properties;
using ZENVAREL.Services;

namespace ZENVAREL.CoreInterface
{
    /// <summary>
    /// The about box: product name and version, the licence in force, a way to enter a licence
    /// key, and the usage-report opt-in, which reads and writes the measurement engine's Enabled.
    /// Without a measurement engine the opt-in is hidden.
    /// </summary>
    public partial class frmAbout : Form
    {
        readonly IMeasurementEngine m_MeasurementEngine;

        public frmAbout(IMeasurementEngine MeasurementEngine)
        {
            m_MeasurementEngine = MeasurementEngine;
            InitializeComponent();

            Text = "About " + Application.ProductName;
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;

            chkReportUsage.Visible = m_MeasurementEngine != null;
            if (m_MeasurementEngine != null)
                chkReportUsage.Checked = m_MeasurementEngine.Enabled;
            chkReportUsage.CheckedChanged += chkReportUsage_CheckedChanged;

            UpdateLicense();
        }

        private void UpdateLicense()
        {
            if (RegistrationManager.IsRegistered())
            {
                lblLicense.Text = "Licensed to: " + RegistrationManager.GetRegisteredUser();
                return;
            }

            string License = "License:" + Resources.LIC_Trial;
            AppServices.Optionally<ILogLifetime>(ll =>
            {
                // int.MaxValue means no remaining count is known, so nothing is appended.
                if (ll.Lifetime != int.MaxValue)
                    License += string.Format(Resources.LIC_Remain, ll.Lifetime);
            });
            lblLicense.Text = License;
        }

        private void chkReportUsage_CheckedChanged(object sender, EventArgs e)
        {
            m_MeasurementEngine.Enabled = chkReportUsage.Checked;
        }
    }
}
