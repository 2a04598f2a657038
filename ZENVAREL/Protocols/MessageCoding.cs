using System;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Marks a decoder the protocol manager creates for every source. The decoder needs a
	/// constructor taking (IDataContext, IMessageDispatcher).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class MessageDecoderAttribute : Attribute
		{
		public MessageDecoderAttribute(string strId, string strDescription)
			{
			Id = strId;
			Description = strDescription;
			}

		public string Id { get; }
		public string Description { get; }
		}

	/// <summary>
	/// Marks an encoder registered in each source's destinations as DestinationType. Encoders
	/// marked as defaults are registered on every new source.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class MessageEncoderAttribute : Attribute
		{
		public MessageEncoderAttribute(Type DestinationType, string strId, string strDescription, bool bDefault)
			{
			this.DestinationType = DestinationType;
			Id = strId;
			Description = strDescription;
			IsDefault = bDefault;
			}

		public Type DestinationType { get; }
		public string Id { get; }
		public string Description { get; }
		public bool IsDefault { get; }
		}

	/// <summary>
	/// Turns raw bytes from one context into messages and dispatches them.
	/// </summary>
	public abstract class MessageDecoder : IRawDataProcessor
		{
		private readonly IMessageDispatcher m_Dispatcher;

		protected MessageDecoder(string strId, IDataContext Context, IMessageDispatcher Dispatcher)
			{
			Id = strId;
			DataContext = Context ?? throw new ArgumentNullException(nameof(Context));
			m_Dispatcher = Dispatcher ?? throw new ArgumentNullException(nameof(Dispatcher));
			}

		public string Id { get; }

		public IDataContext DataContext { get; }

		public abstract void ProcessPacket(byte[] abyData);

		void IRawDataProcessor.Process(byte[] abyData) => ProcessPacket(abyData);

		/// <summary>
		/// Calls the action for each destination of type T in the decoder's context.
		/// </summary>
		protected bool Dispatch<T>(Action<T, IDataContext> Action) where T : class
			{
			return m_Dispatcher.Dispatch(DataContext, Action);
			}

		protected void NotifyDecodeError(Exception Error)
			{
			m_Dispatcher.NotifyDecodeError(DataContext, Id, Error);
			}
		}

	/// <summary>
	/// Base of the encoders found by <see cref="MessageEncoderAttribute"/>.
	/// </summary>
	public abstract class MessageEncoder : IMessageEncoder
		{
		protected MessageEncoder(string strId)
			{
			Id = strId;
			}

		public string Id { get; }
		}
	}
