using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ZENVAREL.Protocols;
using ZENVAREL.ServicesModel.Plugins;

namespace ZENVAREL.SerialEngine
	{
	/// <summary>
	/// Creates sources by type id. Each type registers a creator for a new source and one for a
	/// source with a known id (a loaded one).
	/// </summary>
	public class SerialSourceFactory
		{
		private readonly Dictionary<string, Tuple<Func<ProtocolManager, SerialSource>, Func<ProtocolManager, int, SerialSource>>> m_Creators
			= new Dictionary<string, Tuple<Func<ProtocolManager, SerialSource>, Func<ProtocolManager, int, SerialSource>>>();

		public SerialSourceFactory(ProtocolManager Protocols)
			{
			this.Protocols = Protocols ?? throw new ArgumentNullException(nameof(Protocols));
			}

		public ProtocolManager Protocols { get; }

		public void RegisterSource(string strTypeId, Func<ProtocolManager, SerialSource> fnCreate, Func<ProtocolManager, int, SerialSource> fnCreateWithId)
			{
			m_Creators[strTypeId] = Tuple.Create(fnCreate, fnCreateWithId);
			}

		public SerialSource Create(string strTypeId)
			{
			if (!m_Creators.TryGetValue(strTypeId, out var Creators))
				throw new SerialConnectionException(string.Format("No source of type '{0}' is installed", strTypeId));
			return Creators.Item1(Protocols);
			}

		/// <summary>
		/// Creates a source that keeps a known id (one loaded from a project).
		/// </summary>
		public SerialSource Create(string strTypeId, int nId)
			{
			if (!m_Creators.TryGetValue(strTypeId, out var Creators))
				throw new SerialConnectionException(string.Format("No source of type '{0}' is installed", strTypeId));
			return Creators.Item2(Protocols, nId);
			}
		}

	/// <summary>
	/// Registers source types with the factory.
	/// </summary>
	public interface ISourceInstaller
		{
		void InstallSource(SerialSourceFactory SourceFactory, IServiceProvider OtherServices);
		}

	public static class SourcePluginCatalogExtensions
		{
		public static void InstallSources(this PluginCatalog Catalog, SerialSourceFactory SourceFactory, IServiceProvider OtherServices)
			{
			Catalog.Exceute<ISourceInstaller>(x => x.InstallSource(SourceFactory, OtherServices));
			}
		}

	/// <summary>
	/// The application's sources, in the order the user sorted them.
	/// </summary>
	public class SerialSourceManager : Component
		{
		private readonly object m_oLock = new object();
		private readonly SerialSourceFactory m_Factory;
		private readonly IServiceProvider m_Services;
		private List<SerialSource> m_Sources = new List<SerialSource>();
		private SerialSource m_DefaultSource;
		private int[] m_anAutoConnectIds = new int[0];

		public SerialSourceManager(SerialSourceFactory Factory, IServiceProvider Services)
			{
			m_Factory = Factory ?? throw new ArgumentNullException(nameof(Factory));
			m_Services = Services;
			}

		public event EventHandler<SerialSourceEventArgs> NewSource;
		public event EventHandler<SerialSourceEventArgs> RemovingSource;
		public event EventHandler<SerialSourceEventArgs> RemovedSource;
		public event EventHandler SortOrderChanged;

		/// <summary>
		/// Raised for a connection change of any source.
		/// </summary>
		public event EventHandler<ConnectionStateChanged> ConnectionStateChanged;

		public IReadOnlyList<SerialSource> Sources => SortedSources;

		public IReadOnlyList<SerialSource> SortedSources
			{
			get
				{
				lock (m_oLock)
					return m_Sources.ToList();
				}
			}

		public bool AnyConnected => SortedSources.Any(x => x.IsConnected);

		public bool TryGetSource(int nId, out SerialSource Source)
			{
			Source = SortedSources.FirstOrDefault(x => x.Id == nId);
			return Source != null;
			}

		/// <summary>
		/// The source new visualizers attach to; the first source when none was chosen.
		/// </summary>
		public SerialSource DefaultSource
			{
			get
				{
				lock (m_oLock)
					return m_DefaultSource != null && m_Sources.Contains(m_DefaultSource) ? m_DefaultSource : m_Sources.FirstOrDefault();
				}
			set
				{
				lock (m_oLock)
					m_DefaultSource = value;
				}
			}

		/// <summary>
		/// Ids of the sources that connect when a project is loaded.
		/// </summary>
		public int[] AutoConnectSourceIds
			{
			get
				{
				lock (m_oLock)
					return m_anAutoConnectIds.ToArray();
				}
			set
				{
				lock (m_oLock)
					m_anAutoConnectIds = (value ?? new int[0]).ToArray();
				}
			}

		/// <summary>
		/// Creates a source of the type registered under T's TypeId and adds it.
		/// </summary>
		public T CreateSource<T>() where T : SerialSource
			{
			FieldInfo TypeId = typeof(T).GetField("TypeId", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
				?? typeof(T).GetField("TypeId", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			T Source = (T)m_Factory.Create((string)TypeId.GetValue(null));
			// A creator sets the new source up (its file, its port) once this returns: on the UI
			// thread the source joins the manager, and gets its panel, after that.
			if (System.Threading.SynchronizationContext.Current is System.Windows.Forms.WindowsFormsSynchronizationContext UI)
				UI.Post(_ => AddSource(Source), null);
			else
				AddSource(Source);
			return Source;
			}

		public SerialSource AddSource(SerialSource Source)
			{
			lock (m_oLock)
				m_Sources.Add(Source);
			Source.ConnectionStateChanged += Source_ConnectionStateChanged;
			EventHelper.Dispatch(NewSource, this, () => new SerialSourceEventArgs(Source));
			return Source;
			}

		public void RemoveSource(SerialSource Source)
			{
			lock (m_oLock)
				{
				if (!m_Sources.Contains(Source))
					return;
				}
			EventHelper.Dispatch(RemovingSource, this, () => new SerialSourceEventArgs(Source));
			lock (m_oLock)
				{
				m_Sources.Remove(Source);
				if (m_DefaultSource == Source)
					m_DefaultSource = null;
				}
			Source.ConnectionStateChanged -= Source_ConnectionStateChanged;
			EventHelper.Dispatch(RemovedSource, this, () => new SerialSourceEventArgs(Source));
			Source.Dispose();
			}

		/// <summary>
		/// Puts the sources in the given order; sources missing from the list keep their place at
		/// the end.
		/// </summary>
		public void ReorderSources(List<SerialSource> SortedSources)
			{
			lock (m_oLock)
				m_Sources = SortedSources.Where(m_Sources.Contains).Concat(m_Sources.Where(x => !SortedSources.Contains(x))).ToList();
			EventHelper.Dispatch(SortOrderChanged, this);
			}

		/// <summary>
		/// Disconnects every source using one of the ports (separated by commas, semicolons or
		/// spaces) so another program can open them. Returns the ids of the sources to reconnect.
		/// </summary>
		public List<int> DemandConnection(string strPorts)
			{
			string[] astrPorts = (strPorts ?? string.Empty).Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			var Disconnected = new List<int>();
			foreach (SerialSource Source in SortedSources)
				{
				if (astrPorts.Any(Source.UsingPort))
					{
					Source.Disconnect();
					Disconnected.Add(Source.Id);
					}
				}
			return Disconnected;
			}

		public void ReconnectPorts(List<int> SourceIds)
			{
			if (SourceIds == null)
				return;
			foreach (int nId in SourceIds)
				if (TryGetSource(nId, out SerialSource Source) && !Source.IsConnected)
					Source.ConnectAsync().Wait();
			}

		/// <summary>
		/// Disconnects every source, when the application closes.
		/// </summary>
		public void Shutdown()
			{
			foreach (SerialSource Source in SortedSources)
				if (Source.IsConnected)
					Source.Disconnect();
			}

		private void Source_ConnectionStateChanged(object sender, ConnectionStateChanged e)
			{
			ConnectionStateChanged?.Invoke(this, e);
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing)
				{
				Shutdown();
				foreach (SerialSource Source in SortedSources)
					Source.Dispose();
				}
			base.Dispose(disposing);
			}
		}
	}
