/*
 * Base for the steps a LineProcessor runs, each keeping its processor and source context, neither
 * of which may be null.
 */
using System;

namespace ZENVAREL.ProtocolHandlers
{
	abstract class MessagePart
	{
		public MessagePartContext Context { get; }

		/// <summary>
		/// Returns true once the step is done; until then the processor keeps calling it.
		/// </summary>
		public abstract bool Process ();

		protected MessagePart (LineProcessor Sender, MessagePartContext mpc)
		{
			m_Sender = Sender ?? throw new ArgumentNullException (nameof(Sender));
			Context = mpc ?? throw new ArgumentNullException (nameof(mpc));
		}

		protected readonly LineProcessor m_Sender;
	}
}
