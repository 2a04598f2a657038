/*
 * Declares an event that raises each new MLP text message along with a service provider.
 */
using System;

using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols
	{
	public interface IMLPTextMessageSourceStream
		{
		event Action<IServiceProvider, MLPTextMessage> NewMessage;
		}
	}
