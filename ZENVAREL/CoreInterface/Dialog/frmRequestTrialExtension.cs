/*
 * Collects a first name, last name and e-mail address, saves them to the user settings, and sends
 * a trial extension request through the ApplicationMonitor service. The fields are prefilled from
 * those settings when the dialog opens. The dialog closes with OK only when the reply is Okay; any
 * other outcome shows an error and leaves the dialog open for another try.
 */
using System;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using Ferret.Services.Extension;
using ZENVAREL.Properties;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using ZENVAREL.Shell;

namespace ZENVAREL.CoreInterface.Dialog
{
    /// <summary>
    /// Sends a trial extension request for the name and e-mail address entered. The dialog
    /// closes with OK once the request is accepted; the code arrives by e-mail.
    /// </summary>
    public partial class frmRequestTrialExtension : Form
    {
        /// <summary>
        /// Cancelled in OnFormClosed, so a request still pending when the dialog closes ends
        /// without showing a message.
        /// </summary>
        readonly CancellationTokenSource m_ctsStop = new CancellationTokenSource();

        public frmRequestTrialExtension()
        {
            InitializeComponent();
            txtFirstName.Text = Settings.Default.FirstName;
            txtLastName.Text = Settings.Default.LastName;
            txtEmailAddress.Text = Settings.Default.EmailAddress;
        }

        private async void bttnRequest_Click(object sender, EventArgs e)
        {
            // Uses non-short-circuit | so all three validators run, and every invalid field is
            // flagged at once instead of only the first.
            if (!ValidationHelpers.IsValidName(txtFirstName, epError) | !ValidationHelpers.IsValidName(txtLastName, epError)
                | !ValidationHelpers.IsValidEmail(txtEmailAddress, epError))
                return;

            // The details are saved before sending, so they are kept even if the request later
            // fails.
            Settings.Default.FirstName = txtFirstName.Text;
            Settings.Default.LastName = txtLastName.Text;
            Settings.Default.EmailAddress = txtEmailAddress.Text;
            Settings.Default.Save();

            // Stops a second request while this one is awaited; the finally block turns it back on
            // whether the request succeeds, fails or is cancelled.
            bttnRequest.Enabled = false;
            UseWaitCursor = true;
            try
            {
                var Subscriber = new Subscriber(new MailAddress(txtEmailAddress.Text.Trim()), txtFirstName.Text, txtLastName.Text);
                ExtensionResponse Response = await AppServices.GetRequiredService<ApplicationMonitor>()
                    .RequestTrialExtensionAsync(Subscriber, chkSubscribe.Checked, m_ctsStop.Token);
                if (Response != null && Response.Result == ExtensionResponse.ResponseResult.Okay)
                {
                    MessageBox.Show(this, "Your request has been sent. Please check your inbox for the trial extension code.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Setting DialogResult on a modal dialog closes it, so the finally block still
                    // runs but only resets a closing form.
                    DialogResult = DialogResult.OK;
                    return;
                }
                // A null response or any result other than Okay ends here, showing the server's
                // message if there is one.
                MessageBox.Show(this, Response?.Message ?? "The trial extension request failed. Please try again later.",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, $"An error occured while requesting a trial extension. The error was {ex.Message}",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                UseWaitCursor = false;
                bttnRequest.Enabled = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Cancelled before the base call, so an awaited request stops once the form has
            // closed.
            m_ctsStop.Cancel();
            base.OnFormClosed(e);
        }
    }
}
