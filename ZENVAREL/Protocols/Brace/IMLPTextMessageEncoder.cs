using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
	{
	/// <summary>
	/// Define a command to send MLP messages to a receiver.
	/// </summary>
	public interface IMLPTextMessageEncoder
		{
		/// <summary>
		/// Send an MLP message.
		/// </summary>
		/// <param name="Context">Context the data is coming from.</param>
		void Send(IDataContext Context, MLPTextMessage NewMsg);
		}
	}
