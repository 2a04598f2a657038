/*
 * Runs reporting commands: SAVE generates reports and ENABLE switches scheduled reports, both
 * through the IReporting service from AppServices. The work is queued to the scheduler captured at
 * construction. A missing service is reported as an error to the data destinations.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;
using ZENVAREL.Services;
using ZENVAREL.SerialEngine.Protocols;

namespace ZENVAREL.Protocols.Brace
{
	[MLPTextMessageHandlerAttribute]
	public class ReportMessageHandler: MessageHandler, IMLPTextMessageHandler
	{
		private readonly TaskScheduler m_Scheduler;

		public ReportMessageHandler() : base("REPORT")
		{
			// FromCurrentSynchronizationContext throws InvalidOperationException when the
			// constructing thread has no synchronization context, so the handler must be created
			// on such a thread.
			m_Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
		}

		public void Process(MLPTextMessage Message, IDataContext DataContext)
		{
			if (Message.CommandIs("SAVE"))
			{
				ProcessSaveCommand(Message, DataContext);
			}
			else if (Message.CommandIs("ENABLE"))
			{
				ProcessEnableScheduledReports(Message, DataContext);
			}
		}

		private void ProcessEnableScheduledReports(MLPTextMessage Message, IDataContext DataContext)
		{
			IReporting reporter = AppServices.GetService<IReporting>();
			if (reporter != null)
			{
				// Enabled unless the data starts with f or F. "false" and "F" disable, while "0",
				// "no" or empty data enable.
				bool bEnable = string.IsNullOrEmpty(Message.Data) || ((Message.Data[0] != 'f') && (Message.Data[0] != 'F'));
				DoOnUIThread(() => reporter.ScheduledReportsEnabled = bEnable);
			}
			else
			{
				DataContext.DataDestinations.NotifyError(DataContext, "Reporting is not available");
			}
		}

		private void ProcessSaveCommand(MLPTextMessage Message, IDataContext DataContext)
		{
			IReporting reporter = AppServices.GetService<IReporting>();
			if (reporter != null)
			{
				// Generating reports has a UI component. Make sure we only get called on the UI thread.
				DoOnUIThread(() => reporter.GenerateReports());
			}
			else
			{
				DataContext.DataDestinations.NotifyError(DataContext, "Reporting is not available");
			}
		}

		private void DoOnUIThread(Action fn)
		{
			// Queues fn and returns at once, so Process does not wait for it. Exceptions thrown
			// inside fn stay in the returned task, which is not kept.
			Task.Factory.StartNew(fn, CancellationToken.None, TaskCreationOptions.PreferFairness, m_Scheduler);
		}
	}
}
