/*
 * Routes trigger commands from incoming messages to the trigger manager. A command whose channel
 * the filter excludes is dropped without any error. Otherwise the trigger change is queued onto
 * the UI thread through the base adapter. An invalid trigger name is reported to the data
 * context's destinations instead of throwing.
 */
using ZENVAREL.Protocols;
using ZENVAREL.Visualizers;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.ProtocolHandlers
{
	internal class MessageMonkeyHandler : UIThreadAdapter, IMessageMonkey
	{
		private readonly TriggerManager m_TriggerManager;
		private readonly IChannelFilter m_ChannelFilter;

		public MessageMonkeyHandler(TriggerManager TriggerManager, IChannelFilter ChannelFilter)
		{
			m_TriggerManager = TriggerManager ?? throw new System.ArgumentNullException(nameof(TriggerManager));
			m_ChannelFilter = ChannelFilter ?? throw new System.ArgumentNullException(nameof(ChannelFilter));
		}

		void IMessageMonkey.ClearTrigger(IDataContext dc, string strChannel, string strTriggerName)
		{
			if (!m_ChannelFilter.IncludeChannel(strChannel))
			{
				return;
			}

			// The name is checked on the calling thread before anything is queued, so an invalid
			// name never reaches the trigger manager.
			if (TriggerInfo.IsValidName(strTriggerName))
			{
				DoTaskOnUIThread(() => m_TriggerManager.SetTrigger(strTriggerName, false));
			}
			else
			{
				dc.DataDestinations.NotifyError(dc, "'" + strTriggerName + "' is not a valid trigger name.");
			}
		}

		void IMessageMonkey.ClearTriggers(IDataContext dc, string strChannel)
		{
			if (!m_ChannelFilter.IncludeChannel(strChannel))
			{
				return;
			}

			// Clearing all triggers takes no name, so there is nothing to validate here.
			DoTaskOnUIThread(() => m_TriggerManager.ClearAllTriggers());
		}

		void IMessageMonkey.Trigger(IDataContext dc, string strChannel, string strTriggerName)
		{
			if (!m_ChannelFilter.IncludeChannel(strChannel))
			{
				return;
			}

			if (TriggerInfo.IsValidName(strTriggerName))
			{
				DoTaskOnUIThread(() => m_TriggerManager.SetTrigger(strTriggerName, true));
			}
			else
			{
				dc.DataDestinations.NotifyError(dc, "'" + strTriggerName + "' is not a valid trigger name.");
			}
		}
	}
}
