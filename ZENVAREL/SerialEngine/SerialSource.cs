using System;
using System.ComponentModel.Design;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.SerialEngine.Sources;

namespace ZENVAREL.SerialEngine
	{
	/// <summary>
	/// A connection data arrives from: it has an id, a display name, a connection state, its own
	/// destinations (falling back to the protocol manager's global ones) and its own services,
	/// which offer the channel tracker fed by its decoders.
	/// </summary>
	public abstract class SerialSource : IDisposable
		{
		private static int s_nLastId;

		protected readonly IServiceProvider m_Services;
		private readonly ServiceContainer m_SourceServices;
		private string m_strDisplayName;

		protected SerialSource(string strTypeId, IServiceProvider Services, string strDefaultName)
			: this(strTypeId, Services, strDefaultName, Interlocked.Increment(ref s_nLastId))
			{
			}

		protected SerialSource(string strTypeId, IServiceProvider Services, string strDefaultName, int nId)
			{
			SourceTypeId = strTypeId;
			m_Services = Services;
			m_strDisplayName = strDefaultName;
			Id = nId;
			// Later sources created without an id never reuse a loaded one.
			int nLast;
			while ((nLast = s_nLastId) < nId && Interlocked.CompareExchange(ref s_nLastId, nId, nLast) != nLast) { }

			DataDestinations = new DataDestinations();
			var Tracker = new ChannelTracker();
			DataDestinations.Register<IChannelTrackerDestination>(Tracker);
			m_SourceServices = new ServiceContainer(Services);
			m_SourceServices.AddService(typeof(IChannelTracker), Tracker);
			}

		public int Id { get; }

		public string SourceTypeId { get; }

		public string DisplayName
			{
			get => m_strDisplayName;
			set
				{
				if (!string.Equals(m_strDisplayName, value, StringComparison.Ordinal))
					{
					m_strDisplayName = value;
					EventHelper.Dispatch(DisplayNameChanged, this, () => new DisplayNameChangedEventArgs(this));
					}
				}
			}

		public override string ToString() => DisplayName;

		/// <summary>
		/// The source's own services (its channel tracker), then the application's.
		/// </summary>
		public IServiceProvider Services => m_SourceServices;

		public DataDestinations DataDestinations { get; }

		public IDataContext DefaultDataContext => DataProcessorManager?.DefaultDataContext;

		public event EventHandler<ConnectionStateChanged> ConnectionStateChanged;
		public event EventHandler<DisplayNameChangedEventArgs> DisplayNameChanged;
		public event EventHandler Disposed;

		public abstract bool IsConnected { get; }

		public virtual ConnectionState ConnectionState => IsConnected ? ConnectionState.Connected : ConnectionState.Disconnected;

		public virtual bool CanRemove => !IsConnected;

		public abstract string PortDisplayName { get; }

		protected abstract IDataProcessorManager DataProcessorManager { get; }

		/// <summary>
		/// Where a simulated stream plays its data, as the source's device would send it.
		/// </summary>
		internal IRawDataProcessor SimulatedInput => DataProcessorManager as IRawDataProcessor;

		protected abstract Task OpenConnectionAsync(CancellationToken ctAbort);

		protected abstract void CloseConnection();

		public async Task ConnectAsync(CancellationToken ctAbort = default(CancellationToken))
			{
			await OpenConnectionAsync(ctAbort);
			RaiseConnectionStateChanged();
			}

		public void Disconnect()
			{
			CloseConnection();
			RaiseConnectionStateChanged();
			}

		protected void RaiseConnectionStateChanged()
			{
			EventHelper.Dispatch(ConnectionStateChanged, this, () => new ConnectionStateChanged(this));
			}

		/// <summary>
		/// True when the source is connected through the named port.
		/// </summary>
		public virtual bool UsingPort(string strPort) => false;

		/// <summary>
		/// True when the source is set up for the named port.
		/// </summary>
		public virtual bool MatchesPort(string strPort) => false;

		/// <summary>
		/// Sources send the bytes to their device and then call the base, which has nothing
		/// further to do with them.
		/// </summary>
		public virtual void Write(byte[] abyData, int nOffset, int nCount)
			{
			}

		#region Persistence
		public virtual void Save(XmlWriter xmlOutput)
			{
			xmlOutput.WriteElementString("name", DisplayName);
			}

		public virtual void Load(XmlNode xnData)
			{
			XmlNode xn = xnData.SelectSingleNode("name/text()");
			if (xn != null)
				DisplayName = xn.Value;
			}

		public virtual void Save(IStoreWriter sw)
			{
			if (sw.SaveProjectConfiguration)
				sw.ProjectSettings.Set("name", DisplayName);
			}

		public virtual void Load(IStoreReader sr)
			{
			DisplayName = sr.ProjectSettings.GetOrDefault("name", DisplayName);
			}
		#endregion

		public void Dispose()
			{
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		protected virtual void Dispose(bool bDisposingManaged)
			{
			if (bDisposingManaged)
				{
				if (IsConnected)
					CloseConnection();
				EventHelper.Dispatch(Disposed, this);
				}
			}
		}

	public class SerialSourceEventArgs : EventArgs
		{
		public SerialSourceEventArgs(SerialSource Source)
			{
			this.Source = Source;
			}

		public SerialSource Source { get; }
		}

	/// <summary>
	/// Raised when a source connects or disconnects; the source holds the new state.
	/// </summary>
	public class ConnectionStateChanged : SerialSourceEventArgs
		{
		public ConnectionStateChanged(SerialSource Source) : base(Source)
			{
			ConnectionState = Source.ConnectionState;
			}

		public ConnectionState ConnectionState { get; }
		}

	public class DisplayNameChangedEventArgs : SerialSourceEventArgs
		{
		public DisplayNameChangedEventArgs(SerialSource Source) : base(Source) { }
		}

	public class AutoConnectChangedEventArgs : SerialSourceEventArgs
		{
		public AutoConnectChangedEventArgs(SerialSource Source, bool bAutoConnect) : base(Source)
			{
			AutoConnect = bAutoConnect;
			}

		public bool AutoConnect { get; }
		}

	public class SerialEngineException : Exception
		{
		public SerialEngineException(string strMessage) : base(strMessage) { }
		}

	public class SerialConnectionException : Exception
		{
		public SerialConnectionException(string strMessage) : base(strMessage) { }
		public SerialConnectionException(string strMessage, Exception Inner) : base(strMessage, Inner) { }
		}

	/// <summary>
	/// A source that reaches several devices, each through its own context.
	/// </summary>
	public interface INetworkSource
		{
		IDataContext GetContext(IEndPointAddress Destination);
		IEndPointAddress CreateBroadcastEndPoint();
		}

	public class InvalidDestinationException : SerialConnectionException
		{
		public InvalidDestinationException(IEndPointAddress Destination)
			: base(string.Format("{0} is not a destination of this source", Destination))
			{
			}
		}
	}

namespace ZENVAREL.SerialEngine.Sources
	{
	public enum ConnectionState
		{
		Disconnected,
		Connecting,
		Connected
		}
	}
