using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZENVAREL.Protocols.Brace;
using ZENVAREL.ServicesModel.Plugins;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Knows the decoders, encoders and brace handlers found by their attributes, and holds the
	/// global destinations every source's destinations fall back to. The brace handlers are kept
	/// by one text dispatcher, registered globally as IMLPTextMessageDispatcher.
	/// </summary>
	public class ProtocolManager
		{

		private readonly object m_oLock = new object();
		private readonly HashSet<Assembly> m_SearchedAssemblies = new HashSet<Assembly>();
		private readonly List<Type> m_Decoders = new List<Type>();
		private readonly List<Tuple<MessageEncoderAttribute, Type>> m_Encoders = new List<Tuple<MessageEncoderAttribute, Type>>();
		private readonly MLPTextMessageDispatcher m_TextDispatcher = new MLPTextMessageDispatcher();

		public ProtocolManager(IServiceProvider Services)
			{
			this.Services = Services;
			GlobalDataHandlers.Register<IMLPTextMessageDispatcher>(m_TextDispatcher);
			AddProtocols(typeof(ProtocolManager).Assembly);
			}

		public IServiceProvider Services { get; }

		public DataDestinations GlobalDataHandlers { get; } = new DataDestinations();

		/// <summary>
		/// The decoder types found, for the diagnostic viewer.
		/// </summary>
		public IReadOnlyList<Type> Decoders
			{
			get
				{
				lock (m_oLock)
					return m_Decoders.ToList();
				}
			}

		/// <summary>
		/// Adds the decoders, encoders and brace handlers of an assembly; each assembly is
		/// searched once.
		/// </summary>
		public void AddProtocols(Assembly Source)
			{
			lock (m_oLock)
				{
				if (!m_SearchedAssemblies.Add(Source))
					return;
				foreach (Type t in Source.GetTypes().Where(x => x.IsClass && !x.IsAbstract))
					{
					if (t.GetCustomAttribute<MessageDecoderAttribute>() != null)
						m_Decoders.Add(t);
					var Encoder = t.GetCustomAttribute<MessageEncoderAttribute>();
					if (Encoder != null)
						m_Encoders.Add(Tuple.Create(Encoder, t));
					}
				}
			m_TextDispatcher.FindHandlers(Source);
			}

		/// <summary>
		/// A new instance of each decoder for one context.
		/// </summary>
		public IReadOnlyList<MessageDecoder> CreateDecoders(IDataContext Context, IMessageDispatcher Dispatcher)
			{
			List<Type> Decoders;
			lock (m_oLock)
				Decoders = m_Decoders.ToList();
			return Decoders.Select(t => (MessageDecoder)Activator.CreateInstance(t, Context, Dispatcher)).ToList();
			}

		/// <summary>
		/// Registers a new instance of each default encoder, as its destination type.
		/// </summary>
		public void RegisterEncoders(DataDestinations Destinations)
			{
			List<Tuple<MessageEncoderAttribute, Type>> Encoders;
			lock (m_oLock)
				Encoders = m_Encoders.Where(x => x.Item1.IsDefault).ToList();
			foreach (var Encoder in Encoders)
				{
				object oEncoder = Activator.CreateInstance(Encoder.Item2);
				typeof(DataDestinations).GetMethod(nameof(DataDestinations.Register))
					.MakeGenericMethod(Encoder.Item1.DestinationType)
					.Invoke(Destinations, new[] { oEncoder, null });
				}
			}
		}

	public static class ProtocolPluginCatalogExtensions
		{
		/// <summary>
		/// Adds the protocols of every assembly that holds a plugin.
		/// </summary>
		public static void InstallProtocols(this PluginCatalog Catalog, ProtocolManager Manager, IServiceProvider OtherServices)
			{
			foreach (Assembly PluginAssembly in Catalog.Plugins.Select(x => x.Implementation.Assembly).Distinct())
				Manager.AddProtocols(PluginAssembly);
			}
		}
	}
