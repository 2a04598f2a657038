using System;
using System.Collections.Generic;
using System.Linq;
using ZENVAREL.Protocols;

namespace ZENVAREL.SerialEngine
	{
	/// <summary>
	/// The decoders of one end point: raw bytes go to each decoder, whose results go to the
	/// destinations of the end point's context.
	/// </summary>
	public class DataProcessor : IRawDataProcessor, IMessageDispatcher
		{
		private readonly IReadOnlyList<MessageDecoder> m_Decoders;
		private readonly bool m_bTrace;
		private static readonly NLog.Logger s_Log = NLog.LogManager.GetCurrentClassLogger();

		public DataProcessor(IDataEndPoint EndPoint, DataDestinations Destinations, ProtocolManager Protocols, bool bTrace)
			{
			DataEndPoint = EndPoint;
			DataContext = new DataContext(EndPoint, Destinations);
			m_bTrace = bTrace;
			m_Decoders = Protocols.CreateDecoders(DataContext, this);
			}

		public IDataEndPoint DataEndPoint { get; }

		public IDataContext DataContext { get; }

		public void Process(byte[] abyData)
			{
			if (m_bTrace)
				s_Log.Trace("{0} received {1}", DataEndPoint.DisplayName, BitConverter.ToString(abyData));
			foreach (MessageDecoder Decoder in m_Decoders)
				Decoder.ProcessPacket(abyData);
			}

		bool IMessageDispatcher.Dispatch<T>(IDataContext Context, Action<T, IDataContext> Action)
			{
			return Context.DataDestinations.Invoke<T>(x => Action(x, Context));
			}

		/// <summary>
		/// Reported to the error destinations as "decoder: message".
		/// </summary>
		void IMessageDispatcher.NotifyDecodeError(IDataContext Context, string strDecoderId, Exception Error)
			{
			s_Log.Debug(Error, "Decode error in {0}", strDecoderId);
			Context.DataDestinations.NotifyError(Context, string.Format("{0}: {1}", strDecoderId, Error.Message));
			}
		}

	/// <summary>
	/// The source itself as an end point: writeable while connected, writes go to its Write.
	/// </summary>
	internal class SourceEndPoint : IDataEndPoint
		{
		private readonly SerialSource m_Source;

		public SourceEndPoint(SerialSource Source)
			{
			m_Source = Source;
			}

		public IEndPointAddress Address => null;
		public string DisplayName => m_Source.DisplayName;
		public bool Writeable => m_Source.IsConnected;
		public void Write(byte[] abyData) => m_Source.Write(abyData, 0, abyData.Length);
		public bool Equals(IDataEndPoint other) => other is SourceEndPoint ep && ep.m_Source == m_Source;
		}

	/// <summary>
	/// One processor for a source that talks to a single device. bTrace logs the received bytes.
	/// </summary>
	public class SingleDataProcessorManager : IDataProcessorManager, IRawDataProcessor
		{
		private readonly DataProcessor m_Processor;

		public SingleDataProcessorManager(SerialSource Source, ProtocolManager Protocols, bool bTrace)
			{
			Source.DataDestinations.Parent = Protocols.GlobalDataHandlers;
			Protocols.RegisterEncoders(Source.DataDestinations);
			m_Processor = new DataProcessor(new SourceEndPoint(Source), Source.DataDestinations, Protocols, bTrace);
			Source.DataDestinations.Register<SerialEngine.Protocols.IQueueDestination>(new SerialEngine.Protocols.SendQueue(m_Processor.DataContext));
			}

		public IDataContext DefaultDataContext => m_Processor.DataContext;

		public void Process(byte[] abyData) => m_Processor.Process(abyData);

		public void Dispose()
			{
			}
		}

	/// <summary>
	/// One processor per device address of a network source, created on first use; replies with
	/// no particular device go to the default destination.
	/// </summary>
	public class MultiDataProcessorManager<TAddress> : IDataProcessorManager where TAddress : class
		{
		private readonly object m_oLock = new object();
		private readonly SerialSource m_Source;
		private readonly ProtocolManager m_Protocols;
		private readonly Func<TAddress, IDataEndPoint> m_fnCreateEndPoint;
		private readonly Dictionary<TAddress, DataProcessor> m_Processors;
		private readonly IEqualityComparer<TAddress> m_Comparer;
		private readonly bool m_bTrace;
		private TAddress m_DefaultDestination;

		public MultiDataProcessorManager(SerialSource Source, ProtocolManager Protocols, IEqualityComparer<TAddress> Comparer, Func<TAddress, IDataEndPoint> fnCreateEndPoint, bool bTrace)
			{
			m_Source = Source;
			m_Protocols = Protocols;
			m_Comparer = Comparer;
			m_fnCreateEndPoint = fnCreateEndPoint;
			m_bTrace = bTrace;
			m_Processors = new Dictionary<TAddress, DataProcessor>(Comparer);
			Source.DataDestinations.Parent = Protocols.GlobalDataHandlers;
			Protocols.RegisterEncoders(Source.DataDestinations);
			}

		public TAddress DefaultDestination
			{
			get
				{
				lock (m_oLock)
					return m_DefaultDestination;
				}
			}

		/// <summary>
		/// Returns true when the default destination changed.
		/// </summary>
		public bool SetDefaultDestination(TAddress Destination)
			{
			lock (m_oLock)
				{
				if (m_Comparer.Equals(m_DefaultDestination, Destination))
					return false;
				m_DefaultDestination = Destination;
				return true;
				}
			}

		public IDataContext DefaultDataContext
			{
			get
				{
				TAddress Destination = DefaultDestination;
				return Destination == null ? null : GetProcessor(Destination).DataContext;
				}
			}

		public DataProcessor GetProcessor(TAddress Address)
			{
			lock (m_oLock)
				{
				if (!m_Processors.TryGetValue(Address, out DataProcessor Processor))
					{
					Processor = new DataProcessor(m_fnCreateEndPoint(Address), m_Source.DataDestinations, m_Protocols, m_bTrace);
					m_Processors.Add(Address, Processor);
					}
				return Processor;
				}
			}

		/// <summary>
		/// The addresses data has arrived from or gone to.
		/// </summary>
		public IReadOnlyList<TAddress> KnownEndPoints
			{
			get
				{
				lock (m_oLock)
					return m_Processors.Keys.ToList();
				}
			}

		/// <summary>
		/// Null when no data has arrived from or gone to the address yet.
		/// </summary>
		public DataProcessor FindProcessor(TAddress Address)
			{
			lock (m_oLock)
				return m_Processors.TryGetValue(Address, out DataProcessor Processor) ? Processor : null;
			}

		public void Dispose()
			{
			lock (m_oLock)
				m_Processors.Clear();
			}
		}
	}
