namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Interface for serial message handlers that display a list of chat or other
	/// messages that need to remain visible.
	/// </summary>
	public interface IInteractiveMessageStream
		{
		/// <summary>
		/// Adds a new entry to the message list.
		/// </summary>
		void Speak(IDataContext Context, string strChannel, string strMessage);

		/// <summary>
		/// Clear the chat messages.
		/// </summary>
		void Clear(IDataContext Context, string strChannel);
		}
	}
