/*
 * Sends one error report at a time in the background for the bug-reporting framework. The
 * constructor settles the destination server and the application tag. Begin builds an
 * ErrorReportRequest2 from the report details, reads each attached file into it, and starts the
 * upload on a new WebClient held in m_Channel. The client's progress and completion events are
 * passed on as this object's ProgressChanged and UploadCompleted, and completion clears m_Channel
 * so a later Begin can send again.
 */
using System;
using System.Net;
using System.IO;

using ZENVAREL;
using ZENVAREL.ErrorHandling;
using ZENVAREL.Persistence;
using ZENVAREL.Services;


namespace Ferret.Services.ErrorReporting {

public class FerretBugReporter : IBugReportingEngine, IDisposable {

#region Private Variables
	private readonly string m_strApplicationTag;
	private readonly string m_strApplicationVersion;

	/// <summary>
	/// May stay null, in which case Api uses its default EndPoints.
	/// </summary>
	private readonly EndPoints m_Destination;

	/// <summary>
	/// Set by Begin and cleared on completion or Dispose, so it is non-null only while an upload is
	/// in flight.
	/// </summary>
	private WebClient m_Channel;
#endregion

#region Construction
	public FerretBugReporter(string strApplicationVersion, string strApplicationTag = null, EndPoints Destination = null) {
		m_strApplicationVersion = strApplicationVersion;

		ZENVARELApplicationSection nas = ZENVARELApplicationSection.TryGetConfigSection();

		// An explicit Destination wins. Otherwise a configured server is used only if it parses as
		// an absolute URI; if not, Destination stays null.
		if (Destination == null && nas != null) {
			string strDestination = nas.ErrorReporting.Server;

			if (!string.IsNullOrEmpty(strDestination) && Uri.TryCreate(strDestination, UriKind.Absolute, out Uri details))
				Destination = new EndPoints(details);
		}
		m_Destination = Destination;

		// Without a tag, AppServices.Id is used, and if both are missing the constructor fails
		// instead of Begin.
		if (string.IsNullOrEmpty(strApplicationTag)) {
			m_strApplicationTag = AppServices.Id;

			if (string.IsNullOrEmpty(m_strApplicationTag))
				throw new System.Configuration.ConfigurationErrorsException("Application tag is missing");

		} else
			m_strApplicationTag = strApplicationTag;
	}
#endregion

#region IDisposable Members
	protected virtual void Dispose(bool disposing) {
		if (!m_bDisposed) {
			if (disposing) {
				// m_bDisposed makes any later Dispose call do nothing.
				m_Channel?.Dispose();
				m_Channel = null;
			}

			m_bDisposed = true;
		}
	}

	private bool m_bDisposed = false;

	public void Dispose() {
		Dispose(true);
	}
#endregion

#region IBugReportingEngine Members

	public bool IsBusy {
		get { return (m_Channel != null && m_Channel.IsBusy); }
	}

	public event UploadProgressChangedEventHandler ProgressChanged;
	public event UploadDataCompletedEventHandler UploadCompleted;

	public void Begin(ErrorReportDetails Report) {
		if (Report == null)
			throw new ArgumentNullException("Report");

		// A Begin call made while a report is still uploading is ignored without error.
		if (m_Channel == null) {
			ErrorReportRequest2 erData = new(m_strApplicationTag, Report.Token, Report.Installed, Report.Error.ToString(), m_strApplicationVersion) {
				UserEmail = Report.EmailAddress,
				UserComment = Report.Comments
			};

			// A file that can't be read is logged and skipped, so the report still goes out with
			// the remaining files.
			foreach (string strFile in Report.FilesToSend)
				try {
					string strFileName = Path.GetFileName(strFile);

					byte[] abyFileData = File.ReadAllBytes(strFile);

					erData.Files.Add(new FileReport(strFileName, abyFileData));

				} catch (Exception ex) {
					NLog.LogManager.GetCurrentClassLogger().Error(ex, "Unable to prepare file for upload");
				}

			// The handlers are attached before the upload starts, so no event is missed.
			m_Channel = new WebClient();
			m_Channel.UploadDataCompleted += new UploadDataCompletedEventHandler(Channel_UploadDataCompleted);
			m_Channel.UploadProgressChanged += new UploadProgressChangedEventHandler(Channel_UploadProgressChanged);

			// erData is typed ErrorReportRequest2, which selects the Task-returning overload. The
			// task is not kept, and the handlers above are how completion is observed.
			Api.ReportErrorAsync(m_Channel, erData, m_Destination);
		}
	}

	private void Channel_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e) {
		EventHelper.Dispatch(ProgressChanged, this, () => e);
	}

	private void Channel_UploadDataCompleted(object sender, UploadDataCompletedEventArgs e) {
		// The channel is done: the next report (the reporter serves the whole session) gets a new one.
		m_Channel = null;
		EventHelper.Dispatch(UploadCompleted, this, () => e);
	}

	public void Cancel() {
		// Does nothing when no upload is running.
		m_Channel?.CancelAsync();
	}

#endregion
}

}
