using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Services;

namespace ZENVAREL.ErrorHandling
{
	/// <summary>
	/// The application's error switchboard. An exception of a type added with AddErrorException,
	/// or one reported with bForceReportToUser, is a user error: it goes to the user error
	/// reporter as a plain message. Any other exception is a bug and goes to the bug reporters.
	/// Every report is logged.
	/// </summary>
	public static class GlobalErrorHandler
	{
		private static readonly List<Type> m_ErrorExceptions = new List<Type>();
		private static readonly List<IErrorReportingEngine> m_BugReporters = new List<IErrorReportingEngine>();
		private static IUserErrorEngine m_UserErrorReporter;

		/// <summary>
		/// Registers the handler as the application's IErrorReportingEngine. With
		/// bCatchUnhandledExceptions, exceptions not caught on the UI thread or any other thread
		/// are reported too. Must run before the first window is created.
		/// </summary>
		public static void Initialize(bool bCatchUnhandledExceptions)
		{
			if (bCatchUnhandledExceptions)
			{
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
				Application.ThreadException += (s, e) => ReportError(e.Exception);
				AppDomain.CurrentDomain.UnhandledException += (s, e) => ReportError(e.ExceptionObject as Exception);
			}

			AppServices.Remove<IErrorReportingEngine>();
			AppServices.Register<IErrorReportingEngine>(new Engine());
		}

		/// <summary>
		/// Exceptions of this type (or derived from it) are shown to the user as messages, not
		/// reported as bugs.
		/// </summary>
		public static void AddErrorException(Type ExceptionType)
		{
			m_ErrorExceptions.Add(ExceptionType);
		}

		public static void AddBugReporter(IErrorReportingEngine Reporter)
		{
			m_BugReporters.Add(Reporter);
		}

		public static void SetUserErrorReporter(IUserErrorEngine Reporter)
		{
			m_UserErrorReporter = Reporter;
		}

		public static void ReportError(Exception ex, bool bForceReportToUser = false)
		{
			if (ex == null)
				return;

			NLog.LogManager.GetCurrentClassLogger().Error(ex, "Error reported");

			if (m_UserErrorReporter != null && (bForceReportToUser || m_ErrorExceptions.Any(t => t.IsInstanceOfType(ex))))
			{
				m_UserErrorReporter.Report(ex, bForceReportToUser);
			}
			else
			{
				foreach (IErrorReportingEngine Reporter in m_BugReporters.ToList())
					Reporter.Report(ex, bForceReportToUser);
			}
		}

		private class Engine : IErrorReportingEngine
		{
			public void Report(Exception ex, bool bForceReportToUser = false)
			{
				ReportError(ex, bForceReportToUser);
			}
		}
	}
}
