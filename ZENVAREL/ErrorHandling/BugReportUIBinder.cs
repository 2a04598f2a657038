using System;
using System.Threading;
using System.Windows.Forms;
using ZENVAREL.Persistence;
using ZENVAREL.Services;

namespace ZENVAREL.ErrorHandling
{
	/// <summary>
	/// A bug reporter that shows a report form, made by the factory given, for each error. The
	/// report carries this installation's id and install time when IInstallationInfo is
	/// registered.
	/// </summary>
	public class BugReportUIBinder : IErrorReportingEngine
	{
		private readonly Func<ErrorReportDetails, Form> m_fnCreateReportForm;
		private SynchronizationContext m_UIContext;

		public BugReportUIBinder(Func<ErrorReportDetails, Form> fnCreateReportForm)
		{
			m_fnCreateReportForm = fnCreateReportForm ?? throw new ArgumentNullException(nameof(fnCreateReportForm));
		}

		/// <summary>
		/// Takes the calling (UI) thread's synchronization context, so that errors reported from
		/// other threads show their form on the UI thread. Call once Windows Forms has installed
		/// its context, i.e. after the first form has been created.
		/// </summary>
		public void InitializeCrossThreadingSupport()
		{
			m_UIContext = SynchronizationContext.Current;
		}

		public void Report(Exception ex, bool bForceReportToUser = false)
		{
			ErrorReportDetails Details = new ErrorReportDetails { Error = ex };
			AppServices.Optionally<IInstallationInfo>(ii =>
			{
				Details.Installed = ii.Installed;
				Details.Token = ii.InstallId;
			});

			if (m_UIContext != null && SynchronizationContext.Current != m_UIContext)
				m_UIContext.Post(o => ShowReport(Details), null);
			else
				ShowReport(Details);
		}

		private void ShowReport(ErrorReportDetails Details)
		{
			using (Form ReportForm = m_fnCreateReportForm(Details))
			{
				ReportForm.ShowDialog();
			}
		}
	}
}
