/*
 * Declares a sink that accepts MLP text messages one at a time.
 */
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols
	{
	public interface IMLPTextMessageDestinationStream
		{
		void Send(MLPTextMessage NewMessage);
		}
	}
