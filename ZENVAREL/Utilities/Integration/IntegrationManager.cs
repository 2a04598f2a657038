/*
 * Launches the external Arduino integration setup from the main window and records that the
 * feature was used. The owning window passes through to SetupIntegration, which starts the setup
 * program.
 */
using System;
using ZENVAREL.Properties;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using ZENVAREL.Utilities.Integration;

namespace ZENVAREL.Utilities.Integration {
    class IntegrationManager {
        /// <summary>
        /// Required main window; the constructor throws when it is null.
        /// </summary>
        private CoreInterface.frmMain m_MainWindow;

        public IntegrationManager(CoreInterface.frmMain MainWindow) {
            this.m_MainWindow = MainWindow ?? throw new ArgumentNullException("MainWindow");
        }

        #region Setup Arduino Integration

        public void SetupArduinoIntegration() {
            SetupIntegration si = new SetupIntegration(m_MainWindow);
            si.Launch();
            // Reached when Launch returns normally, including when it swallows its handled launch
            // error; a rethrown exception skips the report.
            ReportFeatureUse("SetupArduinoUploadMonitor");
        }

        private void ReportFeatureUse(string strFeature) {
            // Forwards the feature name to the IFeatureMonitor service obtained through
            // AppServices.Expect.
            AppServices.Expect<IFeatureMonitor>(x => x.ReportFeatureUse(strFeature));
        }

        #endregion
    }
}
