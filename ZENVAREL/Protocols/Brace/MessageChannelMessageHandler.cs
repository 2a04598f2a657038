/*
 * Routes message channel commands, each with a long name and a one-letter alias, to different
 * destination interfaces: message streams, interactive speech, typed data handlers or log files.
 * Every call carries the message's channel. Data, speak and struct do nothing when the data is
 * empty, while clear, closefile and flush need no data at all.
 */
using System;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	[MLPTextMessageHandlerAttribute]
	public class MessageChannelMessageHandler: MessageHandler, IMLPTextMessageHandler
	{
		public MessageChannelMessageHandler() : base("MESSAGE", "MSG")
		{
		}

		public void Process(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Command))
			{
				if (NewMessage.CommandIs("data") || NewMessage.CommandIs("d"))
				{
					ProcessDataCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("speak") || NewMessage.CommandIs("v"))
				{
					ProcessSpeakCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("speak+data") || NewMessage.CommandIs("vd"))
				{
					// vd runs the data step before the speak step, so message streams receive the
					// text before it is spoken. Either step skips empty data on its own.
					ProcessDataCommand(NewMessage, DataContext);
					ProcessSpeakCommand(NewMessage, DataContext);					
				}
				else if (NewMessage.CommandIs("struct") || NewMessage.CommandIs("b"))
				{
					ProcessStructCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("clear")|| NewMessage.CommandIs("c"))
				{
					ProcessClearCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("logfile")|| NewMessage.CommandIs("f"))
				{
					ProcessStartCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("closefile")|| NewMessage.CommandIs("x"))
				{
					ProcessStopCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("flush")|| NewMessage.CommandIs("w"))
				{
					ProcessFlushCommand(NewMessage, DataContext);
				}
			}
		}

		private void ProcessFlushCommand(MLPTextMessage NewMessage, IDataContext Context)
		{
			Context.DataDestinations.Invoke<ILogFile>(x => x.Flush(NewMessage.Channel));
		}

		private void ProcessStopCommand(MLPTextMessage NewMessage, IDataContext Context)
		{
			Context.DataDestinations.Invoke<ILogFile>(x => x.StopLogging(NewMessage.Channel));
		}

		private void ProcessStartCommand(MLPTextMessage NewMessage, IDataContext Context)
		{
			// Without data, logging starts on the channel. With data, only the part before the
			// first separator is passed to LogTo, so any text after that separator is ignored.
			if (string.IsNullOrEmpty(NewMessage.Data))
			{
				Context.DataDestinations.Invoke<ILogFile>(x => x.StartLogging(NewMessage.Channel));
			}
			else
			{
				string[] astrParts = NewMessage.Data.Split(m_achDataSeparators, 2);
				Context.DataDestinations.Invoke<ILogFile>(x => x.LogTo(NewMessage.Channel, astrParts[0]));
			}			
		}

		private void ProcessSpeakCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				DataContext.DataDestinations.Invoke<IInteractiveMessageStream>(x => x.Speak(DataContext, NewMessage.Channel, NewMessage.Data));
			}
		}

		private void ProcessDataCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				// Incoming text is always reported as MessageDirection.Received.
				DataContext.DataDestinations.Invoke<IMessageStream>(x => x.ProcessMessage(DataContext, NewMessage.Channel, NewMessage.Data, MessageDirection.Received));
			}
		}

		private void ProcessStructCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				// At most two parts: the type id up to the first separator, and the rest as data,
				// which may itself hold separators. Data with no separator is dropped.
				string[] astrData = NewMessage.Data.Split(m_achDataSeparators, 2);
				if (astrData.Length == 2)
				{
					string strTypeId = astrData[0];
					string strData = astrData[1];
					DataContext.DataDestinations.Invoke<ITypedDataHandler>(x => x.Process(DataContext, strTypeId, strData));
				}
			}
		}

		private void ProcessClearCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			// Clearing needs no data and runs even when Data is empty.
			DataContext.DataDestinations.Invoke<IInteractiveMessageStream>(x => x.Clear(DataContext, NewMessage.Channel));
		}
	}
}
