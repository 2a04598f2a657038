/*
 * Runs a modal welcome dialog during a trial. A host window shows a page whose controls, any of
 * which may be null, are wired to handlers here. ShowWelcome builds the host through the supplied
 * factory and attaches a manager to it. The outcome depends on whether the user registered during
 * the dialog or trial lifetime remains. When neither holds, it makes the application exit. The
 * validity of the email address is kept in a field and drives whether the subscribe button is
 * enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Mail;
using ZENVAREL.Services;
using ZENVAREL.Persistence;
using ZENVAREL.Shell;

namespace ZENVAREL.License
{
    /// <summary>
    /// Window that shows one page control at a time. ShowPage is called again later to swap in the
    /// thank-you page.
    /// </summary>
    public interface IWelcomeHost : IWin32Window, IDisposable
    {
        DialogResult ShowDialog(IWin32Window Parent);
        void ShowPage(Control cPage);
        void Close();
    }

    /// <summary>
    /// Any member may return null, and the manager skips those. A non-null ExtendTrialPanel,
    /// however, requires both extension buttons to be non-null.
    /// </summary>
    public interface IWelcomePage
    {
        Control Control { get; }
        Label TrialStatus { get; }
        Button BuyNowButton { get; }
        Button LicenseButton { get; }
        Button ContinueButton { get; }
        Button SubscribeButton { get; }
        TextBox EmailAddress { get; }
        ErrorProvider EmailAddressErrorIndicator { get; }
        Panel ExtendTrialPanel { get; }
        Button RequestTrialExtensionButton { get; }
        Button EnterTrialExtensionCodeButton { get; }

        void RequestTrialExtension(IWin32Window Owner);
    }

    public class WelcomeManager
    {
        /// <summary>
        /// Source of the trial lifetime, and receiver of trial extension codes through Update.
        /// </summary>
        readonly ILogManager m_Description = null;
        readonly IWelcomePage m_WelcomePage = null;
        readonly IWelcomeHost m_WelcomeHost = null;
        /// <summary>
        /// Set once registration succeeds. ShowWelcome reads it after the dialog closes.
        /// </summary>
        private bool m_bThankyou = false;
        private bool m_bValidEmail = false;

        /// <summary>
        /// Returns true when the user registered or lifetime is above zero after the dialog.
        /// Otherwise it requests exit and returns false only if that exit went through.
        /// </summary>
        public static bool ShowWelcome(IWin32Window Parent, IWelcomePage WelcomePage, Func<IWelcomeHost> fnWelcomHostCreator, bool bTest)
        {
            ILogManager wometLog = AppServices.GetService<ILogManager>();
            using (IWelcomeHost wwhWelcomeHost = fnWelcomHostCreator())
            {
                WelcomeManager wmWelcome = new WelcomeManager(wwhWelcomeHost, WelcomePage, wometLog);
                wwhWelcomeHost.ShowDialog(Parent);
                if (wmWelcome.m_bThankyou)
                    return true;
            }

            // The lifetime is read again after the dialog, so an extension code entered there
            // counts.
            if (wometLog.GetResourceLifetimeService().Lifetime > 0)
                return true;

            try
            {
                // Open forms may cancel Application.Exit. A cancel, or an exception, ends the
                // process through FailFast, so the exit cannot be vetoed.
                CancelEventArgs ce = new CancelEventArgs();
                Application.Exit(ce);
                if (ce.Cancel)
                    Environment.FailFast("Cancel failed");
            }
            catch
            {
                Environment.FailFast("Cancel failed");
            }
            return false;
        }

        /// <summary>
        /// Null arguments throw before anything is shown. After that the page is placed in the
        /// host, handlers are attached and the initial state is applied.
        /// </summary>
        private WelcomeManager(IWelcomeHost wh, IWelcomePage wp, ILogManager d)
        {
            m_WelcomeHost = wh ?? throw new ArgumentNullException(nameof(wh));
            m_WelcomePage = wp ?? throw new ArgumentNullException(nameof(wp));
            m_Description = d ?? throw new ArgumentNullException(nameof(d));
            
            m_WelcomeHost.ShowPage(m_WelcomePage.Control);
            HookupEvents();
            UpdateStatus();
        }

        internal void HookupEvents()
        {
            var iRemaining = m_Description.GetResourceLifetimeService().Lifetime;
            if (m_WelcomePage.BuyNowButton != null)
                m_WelcomePage.BuyNowButton.Click += BuyNowButton_Click;

            if (m_WelcomePage.LicenseButton != null)
                m_WelcomePage.LicenseButton.Click += LicenseButton_Click;

            if (m_WelcomePage.EmailAddress != null)
            {
                m_WelcomePage.EmailAddress.Validating += EmailAddress_Validating;
                m_WelcomePage.EmailAddress.TextChanged += EmailAddress_TextChanged;
            }

            if (m_WelcomePage.ContinueButton != null)
                m_WelcomePage.ContinueButton.Click += ContinueButton_Click;

            if (m_WelcomePage.SubscribeButton != null)
                m_WelcomePage.SubscribeButton.Click += SubscribeButton_Click;

            if (m_WelcomePage.ExtendTrialPanel != null)
            {
                m_WelcomePage.RequestTrialExtensionButton.Click += RequestTrialExtensionButton_Click;
                m_WelcomePage.EnterTrialExtensionCodeButton.Click += EnterTrialExtensionCodeButton_Click;
            }
        }

        /// <summary>
        /// The Continue button reads "Try" while lifetime is above zero and "Exit" at zero or
        /// below. The extension panel shows only in the expired case. This runs again after an
        /// extension code so both reflect the new lifetime.
        /// </summary>
        void UpdateStatus()
        {
            var iRemaining = m_Description.GetResourceLifetimeService().Lifetime;
            if (m_WelcomePage.ContinueButton != null)
            {
                if (iRemaining > 0)
                    m_WelcomePage.ContinueButton.Text = "Try " + Application.ProductName;
                else
                    m_WelcomePage.ContinueButton.Text = "Exit " + Application.ProductName;
            }

            if (m_WelcomePage.ExtendTrialPanel != null)
                m_WelcomePage.ExtendTrialPanel.Visible = iRemaining <= 0;

            if (m_WelcomePage.TrialStatus != null)
                m_WelcomePage.TrialStatus.Text = m_Description.GetResourceLifetimeService().ToString();

            if (m_WelcomePage.EmailAddress != null)
                m_bValidEmail = ValidationHelpers.IsValidEmail(m_WelcomePage.EmailAddress, null);

            UpdateControls();
        }

        private void RequestTrialExtensionButton_Click(object sender, EventArgs e)
        {
            m_WelcomePage.RequestTrialExtension(m_WelcomeHost);
        }

        /// <summary>
        /// Does nothing unless the dialog ends with OK and yields a non-null code. The status is
        /// refreshed before the message from Update is shown.
        /// </summary>
        private void EnterTrialExtensionCodeButton_Click(object sender, EventArgs e)
        {
            using (frmEnterTrialExtension wfrEnterTrialExtension = new frmEnterTrialExtension())
            {
                if (DialogResult.OK == wfrEnterTrialExtension.ShowDialog(m_WelcomeHost) &&
                    null != wfrEnterTrialExtension.Code)
                {
                    string strMessage = m_Description.Update(wfrEnterTrialExtension.Code);
                    UpdateStatus();
                    MessageBox.Show(m_WelcomeHost, strMessage, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void SubscribeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A malformed address makes MailAddress throw. The catch below reports that in a
                // message box.
                var wsNew = new Subscriber(new MailAddress(m_WelcomePage.EmailAddress.Text), string.Empty, string.Empty);
                if (SubscribeToNewsletter(wsNew, "Trial"))
                {
                    MessageBox.Show(m_WelcomeHost, "Thanks for subscribing.\r\n\r\n" +
                        "Please check your inbox to confirm the subscription.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // On failure, the user is offered the subscription web page only when one is
                    // configured.
                    var webdests = AppServices.GetRequiredService<IWebDestinations>();
                    if (webdests.NewsletterSubscriptionPage != null)
                    {
                        string strMessage = "There was a problem registering your subscription. " +
                            "Would you subscribe on our website instead?";
                        if (DialogResult.Yes == MessageBox.Show(m_WelcomeHost, strMessage, Application.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Error))
                        {
                            ZENVAREL.Shell.WebBrowser.ShowUrl(webdests.NewsletterSubscriptionPage, "welcome");
                        }
                    }
                    else
                    {
                        string strMessage = "There was a problem registering your subscription. Please try " +
                            "again later; please contact us if the problem persists.";
                        MessageBox.Show(m_WelcomeHost, strMessage, Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                string strMessage = $"An error occured while subscribing. The error was {ex.Message}";
                MessageBox.Show(m_WelcomeHost, strMessage, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            m_WelcomeHost.Close();
        }

        /// <summary>
        /// Subscribing needs both a valid address and a registered subscription engine.
        /// </summary>
        private void UpdateControls()
        {
            if (m_WelcomePage.SubscribeButton != null)
                m_WelcomePage.SubscribeButton.Enabled =
                    m_bValidEmail && AppServices.GetService<INewsletterSubscriptionEngine>() != null;
        }

        private void EmailAddress_TextChanged(object sender, EventArgs e)
        {
            m_bValidEmail = ValidationHelpers.IsValidEmail(m_WelcomePage.EmailAddress, null);
            UpdateControls();
        }

        /// <summary>
        /// TextChanged passes no error provider, while Validating passes the page's indicator. Both
        /// update the flag and the button.
        /// </summary>
        private void EmailAddress_Validating(object sender, CancelEventArgs e)
        {
            m_bValidEmail = ValidationHelpers.IsValidEmail(m_WelcomePage.EmailAddress, m_WelcomePage.EmailAddressErrorIndicator);
            UpdateControls();
        }

        /// <summary>
        /// Switches to the thank-you page only when registration was confirmed. A cancelled prompt
        /// leaves the welcome page as it is.
        /// </summary>
        private void LicenseButton_Click(object sender, EventArgs e)
        {
            if (RegistrationManager.PromptForRegistration(m_WelcomeHost))
                ShowThankyouPage();
        }

        /// <summary>
        /// The flag ensures that registering again creates no second thank-you page.
        /// </summary>
        private void ShowThankyouPage()
        {
            if (!m_bThankyou)
            {
                m_bThankyou = true;
                ccThankyou wuThankyou = new ccThankyou();
                wuThankyou.Continue += ThankyouPage_Continue;
                m_WelcomeHost.ShowPage(wuThankyou);
            }
        }

        /// <summary>
        /// Closing here ends ShowDialog in ShowWelcome, which then returns true because the flag is
        /// set.
        /// </summary>
        private void ThankyouPage_Continue(object sender, EventArgs e)
        {
            if (m_bThankyou)
                m_WelcomeHost.Close();
        }

        private void BuyNowButton_Click(object sender, EventArgs e)
        {
            RegistrationManager.RegisterOnline();
        }

        /// <summary>
        /// Returns false when no subscription engine is registered.
        /// </summary>
        private bool SubscribeToNewsletter(Subscriber NewSubscriber, string strSource)
        {
            var wnsesSubscribe = AppServices.GetService<INewsletterSubscriptionEngine>();
            if (wnsesSubscribe != null)
                return wnsesSubscribe.Subscribe(NewSubscriber, strSource);
            return false;
        }
    }
}
