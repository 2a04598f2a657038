using System;
using System.Threading.Tasks;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Runs work on the synchronization context that was current when this object was constructed,
	/// so it must be created on the UI thread.
	/// </summary>
	public class UIThreadAdapter
	{
		private readonly TaskScheduler m_Scheduler;

		public UIThreadAdapter()
		{
			// This throws if there is no current synchronization context.
			m_Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
		}

		protected Task DoTaskOnUIThread( Action action )
		{
			return Task.Factory.StartNew(
				() =>
				{
					try
					{
						// The action runs later on the UI thread and the returned task is not
						// waited on. Only ObjectDisposedException is swallowed; other exceptions
						// fault the task.
						action();
					}
					catch( ObjectDisposedException )
					{
						// This sometimes happens when Visualizer was disposed between creating the task
						// and when it starts. can happen under some pretty extreme circumstances, but no need
						// to make toooooo much noise if called
					}
				},
				System.Threading.CancellationToken.None,
				TaskCreationOptions.PreferFairness,
				m_Scheduler );
		}

		protected TResult DoTaskOnUIThread<TResult>( Func<TResult> func )
		{
			Task<TResult> t = Task.Factory.StartNew(
				func,
				System.Threading.CancellationToken.None,
				TaskCreationOptions.PreferFairness,
				m_Scheduler );
			// Blocks until the UI thread runs func. If this is called from the UI thread itself,
			// the wait can deadlock.
			t.Wait();
			return t.Result;
		}
	}
}
