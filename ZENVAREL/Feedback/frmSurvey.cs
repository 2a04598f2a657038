using System.Windows.Forms;
using Microsoft.Win32;
using ZENVAREL.Persistence;
using ZENVAREL.Services;
using WebBrowser = ZENVAREL.Shell.WebBrowser;

namespace ZENVAREL.Feedback
{
    /// <summary>
    /// Asks, once per installation, whether the user would recommend the program; the answer
    /// opens the matching survey page. Skipped when no survey pages are set.
    /// </summary>
    public partial class frmSurvey : Form
    {
        private const string c_strAskedValue = "SurveyAsked";

        public frmSurvey()
        {
            InitializeComponent();
            Text = Application.ProductName;
            lblQuestion.Text = string.Format(lblQuestion.Text, Application.ProductName);
        }

        public static void AskToSurvey(IWin32Window Owner)
        {
            IWebDestinations Destinations = AppServices.GetService<IWebDestinations>();
            if (Destinations?.RecommendYes == null || Destinations.RecommendNo == null)
                return;

            // The flag is set before asking, so whatever the answer the question is not repeated.
            using (RegistryKey rkApp = Persistence.Storage.UserAppDataRegistry(false))
            {
                if (rkApp.GetValue(c_strAskedValue) != null)
                    return;
                rkApp.SetValue(c_strAskedValue, 1, RegistryValueKind.DWord);
            }

            using (var dlg = new frmSurvey())
            {
                switch (dlg.ShowDialog(Owner))
                {
                    case DialogResult.Yes:
                        WebBrowser.ShowUrl(Destinations.RecommendYes, "survey");
                        break;
                    case DialogResult.No:
                        WebBrowser.ShowUrl(Destinations.RecommendNo, "survey");
                        break;
                }
            }
        }
    }
}
