/*
 * Handles UI commands: set assigns name=value pairs, get reads named values and sends each one
 * back through IUIDataDestination, and cmd and call forward the raw data. All work goes through
 * IUICommandHandler destinations, and empty data is ignored.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	[MLPTextMessageHandlerAttribute]
	public class UICommandHandler: MessageHandler, IMLPTextMessageHandler
	{
		private readonly char[] m_achSetSeparator = new char[] { '=' };
		private readonly char[] m_achGetSeparator = new char[] { ':' };

		public UICommandHandler() : base("UI")
		{
		}

		public void Process(MLPTextMessage Message, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(Message.Command))
			{
				if (Message.CommandIs("set"))
				{
					ProcessSetCommand(Message, DataContext);
				}
				else if (Message.CommandIs("get"))
				{
					ProcessGetCommand(Message, DataContext);
				}
				else if (Message.CommandIs("cmd"))
				{
					ProcessSendLibraryMessageCommand(Message, DataContext);
				}
				else if (Message.CommandIs("call"))
				{
					ProcessCallCommand(Message, DataContext);
				}
			}
		}

		private void ProcessSetCommand(MLPTextMessage Message, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(Message.Data))
			{
				// Each separated entry is split at its first '=', so "a=1=2" yields name a with
				// value 1=2. Entries without '=' are skipped. The pairs go out in one Set call
				// only if at least one was found.
				string[] astrParams = Message.Data.Split(m_achDataSeparators);
				List<Tuple<string, string>> SetData = new List<Tuple<string, string>>();
				foreach (string strParam in astrParams)
				{
					string[] astrData = strParam.Split(m_achSetSeparator, 2);
					if (astrData.Length == 2)
					{
						SetData.Add(new Tuple<string, string>(astrData[0], astrData[1]));
					}
				}

				if (SetData.Count > 0)
				{
					DataContext.DataDestinations.Invoke<IUICommandHandler>(x => x.Set(DataContext, Message.Channel, SetData));
				}
			}
		}

		private void ProcessGetCommand(MLPTextMessage Message, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(Message.Data))
			{
				// Empty items between separators are skipped, and each remaining item is queried
				// separately.
				string[] astrValues = Message.Data.Split(m_achDataSeparators);
				foreach (string strItem in astrValues)
				{
					if (!string.IsNullOrEmpty(strItem))
					{
						// An item may carry a format after the first ':', so "temp:F1" gives name
						// temp and format F1. Without ':' the format is null.
						string[] astrData = strItem.Split(m_achGetSeparator, 2);
						string strName = astrData[0];
						string strFormat = (astrData.Length == 2) ? astrData[1] : null;

						DataContext.DataDestinations.Invoke<IUICommandHandler>(x =>
						{
							string strChannel = Message.Channel;
							// Get may change strChannel through ref, and the reply goes to the
							// channel it leaves behind. A null value means no reply. The reply
							// uses this handler's ResponseFormat.
							string strValue = x.Get(DataContext, ref strChannel, strName, strFormat);
							if (strValue != null)
							{
								DataContext.DataDestinations.Invoke<IUIDataDestination>(t => t.Send(DataContext, strChannel, strName, strValue, x.ResponseFormat));
							}
						});
					}
				}
			}
		}

		private void ProcessSendLibraryMessageCommand(MLPTextMessage Message, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(Message.Data))
			{
				DataContext.DataDestinations.Invoke<IUICommandHandler>(x => x.SendLibraryMessage(DataContext, Message.Channel, Message.Data));
			}
		}

		private void ProcessCallCommand(MLPTextMessage Message, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(Message.Data))
			{
				DataContext.DataDestinations.Invoke<IUICommandHandler>(x => x.ExecuteCommand(DataContext, Message.Channel, Message.Data));
			}
		}
	}
}
