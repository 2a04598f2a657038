/*
 * Message parts that a line processor runs in sequence. Each Process call returns true once the
 * part is done, and false means it must be polled again. Parts send a message, wait for a time or
 * a trigger, or clear triggers.
 */
using System;

namespace ZENVAREL.ProtocolHandlers
{
	internal class DataPart : MessagePart
	{
		protected readonly Protocols.IMessage m_Content;

		public DataPart(Protocols.IMessage Content, LineProcessor Sender, MessagePartContext mpc) : base(Sender, mpc)
		{
			m_Content = Content ?? throw new System.ArgumentNullException(nameof(Content));
		}

		public override bool Process()
		{
			m_Sender.Send(m_Content);
			return true;
		}
	}


	internal class DelayPart : MessagePart
	{
		private readonly TimeSpan m_tsDuration;
		private readonly DateTimeOffset m_dtoEnd;

		public DelayPart(TimeSpan tsDuration, LineProcessor Sender, MessagePartContext mpc) : base(Sender, mpc)
		{
			m_tsDuration = tsDuration;
			// The end time is fixed when the part is built, not on its first poll, so the wait
			// counts from creation. Process needs UtcNow strictly past that time: built at t with
			// 2 s, the part finishes on the first poll after t+2 s.
			m_dtoEnd = DateTimeOffset.UtcNow + m_tsDuration;
		}

		public override bool Process()
		{
			return DateTimeOffset.UtcNow > m_dtoEnd;
		}
	}


	internal class AwaitTriggerPart : MessagePart
	{
		private readonly string m_strTriggerName;

		public AwaitTriggerPart(string strTriggerName, LineProcessor Sender, MessagePartContext mpc) : base(Sender, mpc)
		{
			m_strTriggerName = strTriggerName;
		}

		public override bool Process()
		{
			return m_Sender.Triggers.IsTriggered(m_strTriggerName);
		}
	}


	internal class ClearTriggerPart : MessagePart
	{
		private readonly string m_strTriggerName;

		public ClearTriggerPart(string strTriggerName, LineProcessor Sender, MessagePartContext mpc) : base(Sender, mpc)
		{
			m_strTriggerName = strTriggerName;
		}

		public override bool Process()
		{
			m_Sender.Triggers.SetTrigger(m_strTriggerName, false);
			return true;
		}
	}


	internal class ClearAllTriggersPart : MessagePart
	{
		public ClearAllTriggersPart(LineProcessor Sender, MessagePartContext mpc) : base(Sender, mpc)
		{
		}

		public override bool Process()
		{
			m_Sender.Triggers.ClearAllTriggers();
			return true;
		}
	}
}
