using System.Collections.Generic;

namespace ZENVAREL.Protocols.Expressions
	{
	/// <summary>
	/// Sends messages built by an <see cref="IMessageBuilder"/>.
	/// </summary>
	public interface IMessageSender
		{
		/// <summary>
		/// Send a message that has been built by an <see cref="IMessageBuilder"/>.
		/// </summary>
		bool Send(IMessageBuilder Protocol, string strCommandParameters, IEnumerable<INamedValues> AdditionalParameters = null);

		/// <summary>
		/// Send a block of messages immediately.
		/// </summary>
		bool Send(IEnumerable<IMessage> Msg);

		/// <summary>
		/// Test if connection is complete and ready for further messages.
		/// </summary>
		bool Connected { get; }
		}
	}
