/*
 * Marks handler classes, passing the IMLPTextMessageHandler type to the MessageHandlerAttribute
 * base.
 */
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine.Protocols;

namespace ZENVAREL.Protocols.Brace
{
	public class MLPTextMessageHandlerAttribute : MessageHandlerAttribute
	{
		public MLPTextMessageHandlerAttribute() : base(typeof(IMLPTextMessageHandler))
		{
		}
	}
}
