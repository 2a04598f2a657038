/*
 * Event data for one processed message part; the engine must not be null, and the part context is
 * stored unchecked.
 */
using System;

namespace ZENVAREL.ProtocolHandlers
{
	public class PartSentEventArgs : EventArgs
	{
		public MonkeyEngine Engine { get; }

		public MessagePartContext Part { get; }

		public PartSentEventArgs(MonkeyEngine e, MessagePartContext mpc)
		{
			Engine = e ?? throw new ArgumentNullException("e");
			Part = mpc;
		}
	}
}
