/*
 * Handles trigger messages. TRG fires the trigger named by the data, and CLR clears one named
 * trigger or, with no data, all triggers on the channel. Each case builds an action on
 * IMessageMonkey and hands it to the data context's destinations through CallListeners.
 */
using System;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	[MLPTextMessageHandlerAttribute]
	public class MessageMonkeyDecoder: MessageHandler, IMLPTextMessageHandler
	{
		public MessageMonkeyDecoder() : base("MKY")
		{
		}

		public void Process(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Command))
			{
				if (NewMessage.CommandIs("CLR"))
				{
					ProcessClearMessage(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("TRG"))
				{
					ProcessTriggerMessage(NewMessage, DataContext);
				}
			}
		}

		private void ProcessTriggerMessage(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			// A TRG message without data has no trigger name and is ignored.
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				string strTriggerName = NewMessage.Data;
				CallListeners(mm => mm.Trigger(DataContext, NewMessage.Channel, strTriggerName), DataContext);
			}
		}

		private void ProcessClearMessage(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				string strTriggerName = NewMessage.Data;
				CallListeners(mm => mm.ClearTrigger(DataContext, NewMessage.Channel, strTriggerName), DataContext);
			}
			else
			{
				CallListeners(mm => mm.ClearTriggers(DataContext, NewMessage.Channel), DataContext);
			}
		}

		/// <summary>
		/// Single point through which every command reaches the IMessageMonkey destinations.
		/// </summary>
		private void CallListeners(Action<IMessageMonkey> act, IDataContext DataContext)
		{
			DataContext.DataDestinations.Invoke(act);
		}
	}
}
