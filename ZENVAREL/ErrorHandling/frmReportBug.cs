/*
 * Fills the error dialog from an ErrorReportDetails and hands those details to the bug reporting
 * engine when Send is clicked. It then follows the engine's progress and completion events until
 * the form closes. The constructor subscribes to the engine's events and OnFormClosed
 * unsubscribes, so the engine keeps no handler pointing at a closed form. The e-mail value is read
 * from the registry in the constructor and written back on every send.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using ZENVAREL.Shell;

namespace ZENVAREL.ErrorHandling
{
	/// <summary>
	/// Shows an error to the user and offers to send it, with the user's comments and e-mail
	/// address, through the bug reporting engine. The e-mail address is remembered in the value
	/// BugReport\Email of the application's registry key.
	/// </summary>
	public partial class frmReportBug : Form
	{
		private readonly IBugReportingEngine m_Engine;
		private readonly ErrorReportDetails m_Details;

		public frmReportBug(IBugReportingEngine Engine, ErrorReportDetails Details)
		{
			m_Engine = Engine ?? throw new ArgumentNullException(nameof(Engine));
			m_Details = Details ?? throw new ArgumentNullException(nameof(Details));

			InitializeComponent();
			this.ApplyDefaultIcon();
			Text = Application.ProductName + " - Error";

			txtError.Text = m_Details.Error?.ToString() ?? string.Empty;
			txtComments.Text = m_Details.Comments ?? string.Empty;
			using (RegistryKey rk = OpenSettings())
			{
				// An address already in the details wins. The stored value is used only when that
				// address is null, and a missing registry value falls back to the empty string.
				txtEmail.Text = m_Details.EmailAddress ?? rk.GetValue("Email", string.Empty) as string;
			}

			m_Engine.ProgressChanged += Engine_ProgressChanged;
			m_Engine.UploadCompleted += Engine_UploadCompleted;
		}

		/// <summary>
		/// Opens the BugReport subkey of the application's key, creating it if absent. The parent
		/// key is disposed here, while the returned subkey stays open and must be disposed by the
		/// caller.
		/// </summary>
		private static RegistryKey OpenSettings()
		{
			using (RegistryKey rkApp = Persistence.Storage.UserAppDataRegistry(false))
			{
				return rkApp.CreateSubKey("BugReport");
			}
		}

		private void bttnSend_Click(object sender, EventArgs e)
		{
			m_Details.Comments = txtComments.Text;
			// The trimmed address is saved both in the details and in the registry, so sending
			// with a blank entry overwrites a remembered address with the empty string.
			m_Details.EmailAddress = txtEmail.Text.Trim();
			using (RegistryKey rk = OpenSettings())
			{
				rk.SetValue("Email", m_Details.EmailAddress);
			}

			// Locking Send and the input boxes keeps the details from changing, or being sent
			// twice, while the upload runs; only Cancel stays usable.
			bttnSend.Enabled = false;
			txtComments.ReadOnly = true;
			txtEmail.ReadOnly = true;
			lblStatus.Text = "Sending report...";
			pbProgress.Visible = true;
			m_Engine.Begin(m_Details);
		}

		private void bttnCancel_Click(object sender, EventArgs e)
		{
			// Cancel is passed to the engine only while an upload is running; the form closes
			// either way.
			if (m_Engine.IsBusy)
				m_Engine.Cancel();
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void Engine_ProgressChanged(object sender, UploadProgressChangedEventArgs e)
		{
			// Clamps the percentage into the bar's range, because setting Value outside Minimum to
			// Maximum throws. With the default 0 to 100, a reported 120 shows as 100.
			pbProgress.Value = Math.Max(pbProgress.Minimum, Math.Min(pbProgress.Maximum, e.ProgressPercentage));
		}

		private void Engine_UploadCompleted(object sender, UploadDataCompletedEventArgs e)
		{
			// A cancelled upload returns without closing, because bttnCancel_Click has already set
			// the result and closed the form.
			if (e.Cancelled)
				return;

			// A failure closes with Abort and a success with OK, so the caller can tell both apart
			// from a user cancel.
			if (e.Error != null)
			{
				MessageBox.Show(this, "The error report could not be sent: " + e.Error.Message, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.Abort;
			}
			else
			{
				MessageBox.Show(this, "Thank you. The error report has been sent.", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				DialogResult = DialogResult.OK;
			}
			Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			m_Engine.ProgressChanged -= Engine_ProgressChanged;
			m_Engine.UploadCompleted -= Engine_UploadCompleted;
			base.OnFormClosed(e);
		}
	}
}
