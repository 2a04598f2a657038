/*
 * Turns SND commands into a push notification sent through IPushover destinations, with content,
 * an optional sound and an optional priority.
 */
using System;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	[MLPTextMessageHandlerAttribute]
	public class PushoverMessageHandler : MessageHandler, IMLPTextMessageHandler
	{
		public PushoverMessageHandler() : base("PSH")
		{
		}

		public void Process(MLPTextMessage Message, IDataContext DataContext)
		{
			if (Message.CommandIs("SND"))
			{
				ProcessSendCommand(Message, DataContext);
			}
		}

		private void ProcessSendCommand(MLPTextMessage Message, IDataContext DataContext)
		{
			// Fields are split on '|' as content|sound|priority. "Door open|bell|2" gives priority
			// 2. "Door open" alone gives a null sound and priority -1, and a non-numeric priority
			// also becomes -1. Empty content sends nothing.
			string[] astrParams = Message.Data?.Split('|');
			if ((astrParams != null) && (astrParams.Length > 0))
			{
				string strContent = astrParams[0];
				string strSound = astrParams.Length >= 2 ? astrParams[1] : null;
				if (!int.TryParse(astrParams.Length >= 3 ? astrParams[2] : null, out int nPriority))
				{
					nPriority = -1;
				}
				if (!string.IsNullOrEmpty(strContent))
				{
					DataContext.DataDestinations.Invoke<IPushover>(x => x.Send(strContent, nPriority, strSound));
				}
			}
		}
	}
}
