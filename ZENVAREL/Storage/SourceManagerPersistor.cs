/*
 * Stores the source list in two formats: an XML element with one child per source, and a package
 * catalog with one entry per source id. Both load paths go through AddSource, which creates the
 * source, lets it read its settings and only then adds it to the manager. Auto-connect ids are
 * loaded with the project and acted on in DoLoadComplete, once all sources exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using ZENVAREL.Persistence;
using ZENVAREL.SerialEngine;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// Saves the serial sources of the source manager in the project (the .mlx file and the .mlpz
	/// package): each source's type, id, name and own settings, in the user's order, and the ids of
	/// the sources that connect when the project is loaded. Closing a project removes its sources.
	/// </summary>
	public class SourceManagerPersistor : IXmlDataSerializer, IApplicationComponentPackagePersistor, IApplicationComponentPersistor
	{
		private const string c_strContainerName = "sources";
		private const string c_strOrderSetting = "source-order";
		private const string c_strAutoConnectSetting = "auto-connect";

		private readonly SerialSourceManager m_SourceManager;
		private readonly SerialSourceFactory m_SourceFactory;

		public SourceManagerPersistor(SerialSourceManager SourceManager, SerialSourceFactory SourceFactory)
		{
			m_SourceManager = SourceManager ?? throw new ArgumentNullException(nameof(SourceManager));
			m_SourceFactory = SourceFactory ?? throw new ArgumentNullException(nameof(SourceFactory));
		}

		/// <summary>
		/// Creates the source with its saved id and adds it to the manager once its settings are
		/// loaded; a type no installed plugin provides is skipped.
		/// </summary>
		private void AddSource(string strTypeId, int nId, Action<SerialSource> LoadSettings)
		{
			SerialSource Source;
			try
			{
				// A failed creation is logged and that source is skipped, so the rest of the
				// project still loads.
				Source = m_SourceFactory.Create(strTypeId, nId);
			}
			catch (SerialConnectionException Error)
			{
				NLog.LogManager.GetCurrentClassLogger().Warn(Error, "Unable to create source " + strTypeId);
				return;
			}

			// Settings load before the manager sees the source, so its listeners never get a
			// half-configured one.
			LoadSettings(Source);
			m_SourceManager.AddSource(Source);
		}

		#region IXmlDataSerializer
		public void SaveState(XmlWriter xwContainer, bool bTemplate)
		{
			xwContainer.WriteStartElement(c_strContainerName);
			// Ids are joined with commas, so 3 and 7 become "3,7"; an empty list writes an empty
			// attribute.
			xwContainer.WriteAttributeString(c_strAutoConnectSetting, string.Join(",", m_SourceManager.AutoConnectSourceIds.Select(x => XmlConvert.ToString(x))));
			foreach (SerialSource Source in m_SourceManager.SortedSources)
			{
				xwContainer.WriteStartElement("source");
				xwContainer.WriteAttributeString("type", Source.SourceTypeId);
				xwContainer.WriteAttributeString("id", XmlConvert.ToString(Source.Id));
				Source.Save(xwContainer);
				xwContainer.WriteEndElement();
			}
			xwContainer.WriteEndElement();
		}

		public void LoadState(XmlNode xnContainer)
		{
			// When the container element is missing, nothing is added and the auto-connect ids
			// keep their current value.
			XmlElement xeSources = xnContainer.SelectSingleNode(c_strContainerName) as XmlElement;
			if (xeSources == null)
				return;

			foreach (XmlElement xeSource in xeSources.SelectNodes("source"))
			{
				// A missing or non-numeric id makes XmlConvert throw FormatException.
				AddSource(xeSource.GetAttribute("type"), XmlConvert.ToInt32(xeSource.GetAttribute("id")), Source => Source.Load(xeSource));
			}
			// RemoveEmptyEntries turns an empty attribute into an empty array.
			m_SourceManager.AutoConnectSourceIds = xeSources.GetAttribute(c_strAutoConnectSetting)
				.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(XmlConvert.ToInt32).ToArray();
		}
		#endregion

		#region IApplicationComponentPackagePersistor
		public void Load(ProjectPackage pkg)
		{
			Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
			var AutoConnectIds = new List<int>();
			var Loaded = new List<Tuple<int, SerialSource>>();
			foreach (CatalogEntry Entry in Catalog.Entries.ToList())
			{
				int nId = int.Parse(Entry.InstanceId, CultureInfo.InvariantCulture);
				StoreReader Reader = new StoreReader(Catalog.GetStoreContainer(Entry));
				AddSource(Entry.CreationId, nId, Source =>
				{
					Source.Load(Reader);
					// A source with no saved order takes the count loaded so far. For example,
					// orders 2, 0 and then none give 2, 0, 2. The stable OrderBy then yields 0, 2,
					// 2, with the first-loaded 2 ahead of the later one.
					Loaded.Add(Tuple.Create(Reader.ProjectSettings.GetOrDefault(c_strOrderSetting, Loaded.Count), Source));
				});
				// This is read even when creation failed, so an id may name no source.
				// DoLoadComplete skips such ids through TryGetSource.
				if (Reader.ProjectSettings.GetOrDefault(c_strAutoConnectSetting, false))
					AutoConnectIds.Add(nId);
			}
			m_SourceManager.ReorderSources(Loaded.OrderBy(x => x.Item1).Select(x => x.Item2).ToList());
			m_SourceManager.AutoConnectSourceIds = AutoConnectIds.ToArray();
		}

		public void Save(ProjectPackage pkg, PersistentScope Scope)
		{
			Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
			IReadOnlyList<SerialSource> Sources = m_SourceManager.SortedSources;
			int[] anAutoConnectIds = m_SourceManager.AutoConnectSourceIds;
			for (int nOrder = 0; nOrder < Sources.Count; ++nOrder)
			{
				SerialSource Source = Sources[nOrder];
				// The lambda gets its own copy because the for-loop variable is shared by every
				// iteration.
				int nSourceOrder = nOrder;
				CatalogEntry Entry = new CatalogEntry(Source.Id.ToString(CultureInfo.InvariantCulture), Source.SourceTypeId, Source.DisplayName);
				Catalog.AddOrUpdate(Entry, Scope, sw =>
				{
					Source.Save(sw);
					// Without project configuration only the source's own settings are stored, not
					// its order or auto-connect flag.
					if (sw.SaveProjectConfiguration)
					{
						sw.ProjectSettings.Set(c_strOrderSetting, nSourceOrder);
						sw.ProjectSettings.Set(c_strAutoConnectSetting, anAutoConnectIds.Contains(Source.Id));
					}
				});
			}
			// Entries for sources no longer in the manager are dropped from the catalog.
			Catalog.RemoveIfNotPresent(Sources.Select(x => x.Id.ToString(CultureInfo.InvariantCulture)).ToList());
		}
		#endregion

		#region IApplicationComponentPersistor
		public bool QueryClose()
		{
			return true;
		}

		/// <summary>
		/// The sources belong to the project, so they go with it.
		/// </summary>
		public void DoClose()
		{
			foreach (SerialSource Source in m_SourceManager.SortedSources)
			{
				if (Source.IsConnected)
					Source.Disconnect();
				m_SourceManager.RemoveSource(Source);
			}
			m_SourceManager.AutoConnectSourceIds = null;
		}

		public void DoNew()
		{
		}

		public void DoLoadStarted()
		{
		}

		/// <summary>
		/// Connects the sources chosen to connect when the project is loaded.
		/// </summary>
		public void DoLoadComplete()
		{
			foreach (int nId in m_SourceManager.AutoConnectSourceIds)
			{
				if (m_SourceManager.TryGetSource(nId, out SerialSource Source) && !Source.IsConnected)
				{
					// The connection is not awaited; a failure is only logged, by a continuation
					// that runs only on fault.
					Source.ConnectAsync().ContinueWith(t => NLog.LogManager.GetCurrentClassLogger().Warn(t.Exception, "Auto-connecting " + Source.DisplayName),
						System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
				}
			}
		}
		#endregion
	}
}
