using ZENVAREL.License;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZENVAREL.CoreInterface
{
    public partial class ccSimpleWelcome : UserControl, IWelcomePage
    {
        public ccSimpleWelcome()
        {
            InitializeComponent();

            // Runs after InitializeComponent so it replaces the designer text; with 5 the button
            // reads "Please extend my free trial by 5 days".
            bttnRequestTrialExtension.Text = string.Format("Please extend my free trial by {0} days", 5);
        }

        #region IWelcomePage Members

        /// <summary>
        /// 'Buy Now' is the primary button and is emphasized during this annoyance dialog.
        /// </summary>
        public Button BuyNowButton
        {
            get { return bttnBuyNow; }
        }

        /// <summary>
        /// Continuing to trial the application is a minor option during this annoyance dialog.
        /// </summary>
        public Button ContinueButton
        {
            // This button's DialogResult is Cancel, so a host form shown modally closes on click
            // without a handler.
            get { return bttnClose; }
        }

        /// <summary>
        /// The entire welcome page as a control.
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Email address text-entry for newsletter signup.
        /// </summary>
        public TextBox EmailAddress
        {
            // Bound to the EmailAddress setting, which takes each edit as it is typed.
            get { return txtEmailAddress; }
        }

        /// <summary>
        /// Email address error indicator.
        /// </summary>
        public ErrorProvider EmailAddressErrorIndicator
        {
            get { return epEmailAddress; }
        }

        /// <summary>
        /// Present a dialog to the user that will request a trial extension.
        /// </summary>
        public void RequestTrialExtension(IWin32Window Owner)
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // releases it.
            using (var RequestDialog = new Dialog.frmRequestTrialExtension())
            {
                // Only an OK result moves focus; after Cancel, focus stays where it was.
                if (RequestDialog.ShowDialog(Owner) == DialogResult.OK)
                { // Process the request for the trial extension just acquired
                    // Puts the user on the button for entering the code they have just requested.
                    bttnEnterTrialExtensionCode.Focus();
                }
            }

        }

        /// <summary>
        /// Gets a button that will start the process of requesting a trial extension.
        /// </summary>
        public Button RequestTrialExtensionButton { get { return bttnRequestTrialExtension; } }


        /// <summary>
        /// Gets the panel that holds the trial extension controls.
        /// </summary>
        public Panel ExtendTrialPanel { get { return pnlExtendTrial; } }

        /// <summary>
        /// Button to enter the registration key.
        /// </summary>
        public Button LicenseButton
        {
            get { return bttnEnterKey; }
        }

        /// <summary>
        /// Button to subscribe to the newsletter.
        /// </summary>
        public Button SubscribeButton
        {
            get { return bttnSignupForNewsletter; }
        }

        /// <summary>
        /// The label used to display the trial period remaining state.
        /// </summary>
        public Label TrialStatus
        {
            get { return lblTrialPeriodRemaining; }
        }


        /// <summary>
        /// Focused by RequestTrialExtension once a request ends with OK.
        /// </summary>
        public Button EnterTrialExtensionCodeButton
        {
            get { return bttnEnterTrialExtensionCode; }
        }

        #endregion
    }
}
