namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Sends command text to a message sink.
	/// </summary>
	public interface IMessageStream
		{
		/// <summary>
		/// Send a command. 
		/// </summary>
		/// <param name="Context">Context the messages will be delivered on.</param>
		/// <param name="strChannel">The name of the channel that sent this message.</param>
		/// <param name="strMessage">The contents of the message to be delivered.</param>
		void ProcessMessage(IDataContext Context, string strChannel, string strMessage, MessageDirection Direction = MessageDirection.Received);
		}
	}
