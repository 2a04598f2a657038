/*
 * Handles location messages: SET carries a name, latitude and longitude that are forwarded as a
 * marker, and CLEAR removes markers on the message's channel. Process picks the sub-handler by
 * command, and each sub-handler passes its call to the ILocationHandler destinations through
 * Context.DataDestinations.Invoke.
 */
using System;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	[MLPTextMessageHandlerAttribute]
	public class LocationMessageHandler: MessageHandler, IMLPTextMessageHandler
	{
		public LocationMessageHandler() : base("MAP")
		{
		}

		public void Process(MLPTextMessage NewMessage, IDataContext Context)
		{
			if (!string.IsNullOrEmpty(NewMessage.Command))
			{
				if (NewMessage.CommandIs("SET"))
				{
					ProcessSetMessage(NewMessage, Context);
				}
				else if (NewMessage.CommandIs("CLEAR"))
				{
					ProcessClearMessage(NewMessage, Context);
				}
			}
		}

		private void ProcessSetMessage(MLPTextMessage NewMessage, IDataContext Context)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				// The limit of 3 keeps any further separators inside the longitude part. A message
				// with fewer than three parts is dropped without notice. Latitude and longitude
				// are forwarded as unparsed strings.
				string[] astrData = NewMessage.Data.Split(m_achDataSeparators, 3);
				if (astrData.Length == 3)
				{
					string strName = astrData[0];
					string strLatitude = astrData[1];
					string strLongitude = astrData[2];
					Context.DataDestinations.Invoke<ILocationHandler>(x => x.SetMarker(Context, NewMessage.Channel, strName, strLatitude, strLongitude));
				}
			}
		}

		private void ProcessClearMessage(MLPTextMessage NewMessage, IDataContext Context)
		{
			if (string.IsNullOrEmpty(NewMessage.Data))
			{
				Context.DataDestinations.Invoke<ILocationHandler>(x => x.ClearMarkers(Context, NewMessage.Channel));
			}
			else
			{
				Context.DataDestinations.Invoke<ILocationHandler>(x => x.ClearMarkers(Context, NewMessage.Channel, NewMessage.Data));
			}
		}
	}
}
