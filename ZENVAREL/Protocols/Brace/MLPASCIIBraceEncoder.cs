/*
 * Builds the brace text form of a message: '{', context, optional ':channel', '|', command,
 * optional '|data', '}'. For context UI, channel 3, command set and data x=1 the result is
 * {UI:3|set|x=1}. Fields are appended without escaping.
 */
using System.Text;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	public class MLPASCIIBraceEncoder
	{
		public string Encode(MLPTextMessage Msg)
		{
			StringBuilder strMessage = new StringBuilder(50);
			strMessage.Append('{');
			strMessage.Append(Msg.Context);
			if (!string.IsNullOrEmpty(Msg.Channel))
			{
				strMessage.Append(':');
				strMessage.Append(Msg.Channel);
			}
			strMessage.Append('|');
			strMessage.Append(Msg.Command);
			if (!string.IsNullOrEmpty(Msg.Data))
			{
				strMessage.Append('|');
				strMessage.Append(Msg.Data);
			}
			strMessage.Append('}');
			return strMessage.ToString();
		}
	}
}
