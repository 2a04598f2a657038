/*
 * Event data naming the engine that raised a sending-state change and the new state; the engine
 * must not be null.
 */
using System;

namespace ZENVAREL.ProtocolHandlers
{
	public class IsSendingEventArgs : EventArgs
	{
		public bool IsSending { get; }

		public MonkeyEngine Engine { get; }

		public IsSendingEventArgs(MonkeyEngine e, bool bIsSending)
		{
			IsSending = bIsSending;
			Engine = e ?? throw new ArgumentNullException("e");
		}
	}
}
