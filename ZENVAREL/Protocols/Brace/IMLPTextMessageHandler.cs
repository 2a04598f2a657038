/*
 * Declares a message handler with a test for whether it accepts a message in a given data context
 * and a method that processes the message.
 */
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
	{
	public interface IMLPTextMessageHandler
		{
		bool CanProcess(MLPTextMessage Message, IDataContext DataContext);
		void Process(MLPTextMessage Message, IDataContext DataContext);
		}
	}
