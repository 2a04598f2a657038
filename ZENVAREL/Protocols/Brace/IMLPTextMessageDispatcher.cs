/*
 * Declares a dispatcher that takes decoded MLP text messages together with their data context and
 * holds a set of handlers that can be added and removed.
 */
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
	{
	public interface IMLPTextMessageDispatcher
		{
		void DispatchMessage(MLPTextMessage Msg, IDataContext DataContext);

		void AddHandler(IMLPTextMessageHandler NewHandler);

		void RemoveHandler(IMLPTextMessageHandler Handler);
		}
	}
