using System;
using System.Windows.Forms;
using ZENVAREL.ErrorHandling;
using NLog.Config;
using ZENVAREL.Shell;
using ZENVAREL.Utilities.Integration;

namespace SetupIntegration
{
    /// <summary>
    /// Program EntryPoint class
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            // Registered before any logger is created, so configured layouts can use the
            // InvariantCulture renderer.
            NLog.Config.ConfigurationItemFactory.Default.LayoutRenderers.RegisterDefinition("InvariantCulture", typeof(ZENVAREL.ServicesModel.ErrorHandling.InvariantCultureLayoutRendererWrapper));
 
            Application.EnableVisualStyles();
            // Must run before any window is created, otherwise WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            ZENVAREL.Services.AppServices.SetId("MLP-IntegrationSetup", false);
            ZENVAREL.ErrorHandling.GlobalErrorHandler.Initialize(true);

            // Set up a bug reporter
            Ferret.Services.ErrorReporting.FerretBugReporter BugUploader = new Ferret.Services.ErrorReporting.FerretBugReporter(Application.ProductVersion);
            // The binder receives a factory, so a fresh report form is built for each error.
            BugReportUIBinder BugReportPanel = new BugReportUIBinder(err => { return new frmReportBug(BugUploader, err); });
            ZENVAREL.ErrorHandling.GlobalErrorHandler.AddBugReporter(BugReportPanel);


            // Make sure the default icon is used for any forms created with basefrms
            FormExtensions.SetDefaultIcon(Properties.Resources.Application);

            // Show the form
            frmSetupArduinoIntegration Setup = new frmSetupArduinoIntegration();

            // Wrap anonymous delegate functions for showing dialogs in WinForms
            // compatible method invokes
            BugReportPanel.InitializeCrossThreadingSupport();

            // Enable the user error engine
            GlobalErrorHandler.SetUserErrorReporter(new UserErrorUIBinder());
            // Blocks until the setup form closes.
            Application.Run(Setup);
        }
    }
}
