/*
 * Sends a named UI value out in the given ResponseFormat: as a brace message with context UI,
 * command set and data name=value, or as a bang text line. Any other format throws
 * ArgumentException.
 */
using System;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;
using ZENVAREL.SerialEngine.Protocols;

namespace ZENVAREL.Protocols.Brace
{
	[MessageEncoder(typeof(IUIDataDestination), EncoderId, "MLP Brace UI data destination", true)]
	public class UIDataDestination : MLPMessageEncoder, IUIDataDestination
	{
		public const string EncoderId = "MLP.Brace.UI";

		public UIDataDestination() : base(EncoderId)
		{
		}

		public void Send(IDataContext DataContext, string strChannel, string strName, string strValue, ResponseFormat ResponseFormat)
		{
			switch (ResponseFormat)
			{
				case ResponseFormat.BraceProtocol:
					Send(DataContext, new MLPTextMessage()
					{
						Channel = strChannel,
						Command = "set",
						Data = string.Format("{0}={1}", strName, strValue),
						Context = "UI"
					});
					break;

				case ResponseFormat.BangProtocol:
					SendBangMessage(DataContext, strName, strValue);
					break;

				default:
					throw new ArgumentException(string.Format("Response format {0} is not known", ResponseFormat));
			}
		}

		private void SendBangMessage(IDataContext Context, string strName, string strValue)
		{
			// The bang form is '!', the name, a space, the value and CRLF, so name temp with value
			// 21.5 gives !temp 21.5 followed by \r\n. It is sent as raw text to the
			// IASCIIDestination destinations.
			string strMessage = "!" + strName + " " + strValue + "\r\n";
			Context.DataDestinations.Invoke<IASCIIDestination>(x => x.Send(Context, strMessage));
		}
	}
}
