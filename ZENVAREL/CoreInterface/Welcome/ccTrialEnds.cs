/*
 * Welcome page shown when the trial time for a session has ended. It offers buy, licence and
 * continue buttons, and returns null for the subscribe, e-mail and trial-extension members so
 * those parts do not exist on this page.
 */
using System.Windows.Forms;
using ZENVAREL.License;

namespace ZENVAREL.CoreInterface.Welcome
{
    /// <summary>
    /// Reminder page shown when the trial time for this session has run out: buy, enter a
    /// licence or continue.
    /// </summary>
    public partial class ccTrialEnds : UserControl, IWelcomePage
    {
        public ccTrialEnds()
        {
            InitializeComponent();
        }

        #region IWelcomePage Members
        public Control Control => this;
        public Label TrialStatus => lblTrialStatus;
        public Button BuyNowButton => bttnBuyNow;
        public Button LicenseButton => bttnEnterKey;
        public Button ContinueButton => bttnClose;
        public Button SubscribeButton => null;
        public TextBox EmailAddress => null;
        public ErrorProvider EmailAddressErrorIndicator => null;
        public Panel ExtendTrialPanel => null;
        public Button RequestTrialExtensionButton => null;
        public Button EnterTrialExtensionCodeButton => null;

        /// <summary>
        /// Shows the request dialog modally over Owner and disposes it afterwards; the dialog's
        /// result is not used.
        /// </summary>
        public void RequestTrialExtension(IWin32Window Owner)
        {
            using (var RequestDialog = new Dialog.frmRequestTrialExtension())
                RequestDialog.ShowDialog(Owner);
        }
        #endregion
    }
}
