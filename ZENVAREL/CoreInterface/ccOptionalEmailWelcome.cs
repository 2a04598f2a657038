/*
 * A reminder page that shows how much trial time is left and offers a newsletter sign-up, a trial
 * extension, buying, license entry or continuing. The host sets Remaining, ExtendedTrial and
 * HasSignedUpForNewsletter, and each setter calls UpdateControls. UpdateControls rewrites the
 * countdown text and chooses which split-container panel and which of the sign-up and extension
 * buttons to show. Button clicks do no work here and only raise events for the host to handle. The
 * name and email boxes are bound to the application settings, so typed text flows into the
 * settings as it changes, and the sign-up click saves it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Properties;
using ZENVAREL.Services;
using ZENVAREL.Persistence;
using ZENVAREL.Shell;
using System.ComponentModel;
using System.Net.Mail;

namespace ZENVAREL.CoreInterface
{
    public partial class ccOptionalEmailWelcome : UserControl, IReminderPage
    {
        /// <summary>
        /// Days of trial left; zero or less means the trial has ended.
        /// </summary>
        private int m_nRemain = 5;
        private int m_nTrialLength = 30;

        private bool m_bExtendedTrial;
        private bool m_bHasSignedUpForNewsletter;

        private bool m_bValidFirstName;
        private bool m_bValidLastName;
        private bool m_bValidEmail;

        /// <summary>
        /// The initial validity flags must be read after InitializeComponent, because the text
        /// boxes and their settings-bound text exist only from that point.
        /// </summary>
        public ccOptionalEmailWelcome()
        {
            InitializeComponent();

            m_bValidFirstName = ValidationHelpers.IsValidName(txtFirstName, null);
            m_bValidLastName = ValidationHelpers.IsValidName(txtLastName, null);
            // No error provider is passed, so the page opens without error marks even if the saved
            // values are invalid.
            m_bValidEmail = ValidationHelpers.IsValidEmail(txtEmailAddress, null);
        }

        public int TrialLength
        {
            get
            {
                return m_nTrialLength;
            }
            set
            {
                m_nTrialLength = value;
                UpdateControls();
            }
        }

        public int Remaining
        {
            get
            {
                return this.m_nRemain;
            }
            set
            {
                this.m_nRemain = value;
                this.UpdateControls();
            }
        }

        public bool ExtendedTrial
        {
            get
            {
                return this.m_bExtendedTrial;
            }
            set
            {
                this.m_bExtendedTrial = value;
                this.UpdateControls();
            }
        }

        public bool HasSignedUpForNewsletter
        {
            get
            {
                return m_bHasSignedUpForNewsletter;
            }
            set
            {
                m_bHasSignedUpForNewsletter = value;
                UpdateControls();
            }
        }

        public void SetFocus()
        {
            txtFirstName.Focus();
        }

        public event EventHandler BuyNow;

        public event EventHandler RequestTrialExtension;

        public event EventHandler EnterLicense;

        public event EventHandler Continue;

        public event EventHandler<EventValueArgs<Subscriber>> Subscribe;

        public event EventHandler<EventValueArgs<Uri>> VisitWebsite;

        /// <summary>
        /// Recomputes the whole page from the current fields, so it can run after any change and in
        /// any order. Worked case: not signed up, not extended, 5 days left gives signup = true, so
        /// the form panel and sign-up button show and the extension button hides. With 2 days left,
        /// signup is false, so the warning panel shows and the extension button appears.
        /// </summary>
        private void UpdateControls()
        {
            if (this.m_nRemain <= 0)
            {
                this.lblTrialPeriodRemaining.Text = Properties.Resources.RMD_TrialEnd;
                this.bttnClose.Text = Properties.Resources.RMD_TrialQuit;
                // An ended trial changes the close button's result from the designer's Cancel to
                // Abort, so a dialog hosting this page can tell that quitting was chosen.
                this.bttnClose.DialogResult = DialogResult.Abort;
            }
            else
            {
                this.lblTrialPeriodRemaining.Text = string.Format(Properties.Resources.RMD_TrialRemain, this.m_nRemain);
            }

            if (m_bHasSignedUpForNewsletter)
            {
                scNewsletter.Panel1Collapsed = true;
                scNewsletter.Panel2Collapsed = false;

                bttnSignupForNewsletter.Visible = false;
                bttnRequestTrialExtension.Visible = !m_bExtendedTrial && m_nRemain <= 2;
                bttnClose.Enabled = true;
            }
            else
            {
                // The form is offered only while more than 2 days remain and no extension has been
                // granted.
                bool signup = !HasSignedUpForNewsletter && !m_bExtendedTrial && m_nRemain > 2;

                bttnSignupForNewsletter.Visible = signup;
                bttnRequestTrialExtension.Visible = !m_bExtendedTrial && m_nRemain <= 2;
                scNewsletter.Panel1Collapsed = !signup;
                scNewsletter.Panel2Collapsed = signup;
            }
        }

        private void pbWebBanner_Click(object sender, EventArgs e)
        {
            // The callback runs with the web-destinations service that AppServices supplies.
            AppServices.Require<IWebDestinations>(wd =>
            {
                Shell.WebBrowser.ShowUrl(wd.HomePage, "email");
            });
        }

        private void bttnBuyNow_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(this.BuyNow, this);
        }

        private void bttnRequestTrialExtension_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(this.RequestTrialExtension, this);
        }

        private void bttnEnterKey_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(this.EnterLicense, this);
        }

        private void bttnClose_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(this.Continue, this);
        }

        /// <summary>
        /// Checks the fields in the order first name, last name, email, stops at the first problem,
        /// and moves focus to that box.
        /// </summary>
        private void bttnSignupForNewsletter_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtFirstName.Text))
            {
                MessageBox.Show("Please enter your first name");
                txtFirstName.Focus();
                return;
            }
            else if (string.IsNullOrEmpty(txtLastName.Text))
            {
                MessageBox.Show("Please enter your last name");
                txtLastName.Focus();
                return;
            }
            else if (string.IsNullOrEmpty(txtEmailAddress.Text) || !txtEmailAddress.Text.Contains("@"))
            {
                MessageBox.Show("Please enter a valid email address");
                txtEmailAddress.Focus();
                return;
            }

            // Saving first persists the bound name and email values before the host receives the
            // Subscribe event.
            Settings.Default.Save();

            EventHelper.Dispatch(this.Subscribe, this, new Subscriber(new MailAddress(txtEmailAddress.Text), txtFirstName.Text, txtLastName.Text));
        }

	    private void txtFirstName_Validating(object sender, CancelEventArgs e)
        {
            m_bValidFirstName = ValidationHelpers.IsValidName(txtFirstName, epFirstName);
            // Cancelling validation keeps focus in the box until its value passes.
            e.Cancel = !m_bValidFirstName;

            UpdateControls();
        }

        private void txtLastName_Validating(object sender, CancelEventArgs e)
        {
            m_bValidLastName = ValidationHelpers.IsValidName(txtLastName, epLastName);
            e.Cancel = !m_bValidLastName;

            UpdateControls();
        }

        private void txtEmailAddress_Validating(object sender, CancelEventArgs e)
        {
            m_bValidEmail = ValidationHelpers.IsValidEmail(txtEmailAddress, epEmailAddress);
            e.Cancel = !m_bValidEmail;

            UpdateControls();
        }

        private void txtEmailAddress_TextChanged(object sender, EventArgs e)
        {
            // Re-checks on each keystroke without an error provider, so no error mark appears
            // while the user is typing.
            m_bValidEmail = ValidationHelpers.IsValidEmail(txtEmailAddress, null);
            UpdateControls();
        }

        private void txtLastName_TextChanged(object sender, EventArgs e)
        {
            m_bValidLastName = ValidationHelpers.IsValidName(txtLastName, null);
            UpdateControls();
        }

        private void txtFirstName_TextChanged(object sender, EventArgs e)
        {
            m_bValidFirstName = ValidationHelpers.IsValidName(txtFirstName, null);
            UpdateControls();
        }
    }
}
