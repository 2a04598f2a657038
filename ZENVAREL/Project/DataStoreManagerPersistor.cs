/*
 * Moves the data store manager's items to and from the package's data-store catalog. Save first
 * drops the entries of removed items and then writes one entry per item. Load rebuilds each
 * entry's item through the manager's factory, fills it from its stored data and adds it back to
 * the manager.
 */
using System;
using System.Linq;
using NLog;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;

namespace ZENVAREL.Project
{
	/// <summary>
	/// Saves each item of the data store manager as an entry of the package's data-store catalog,
	/// and creates them again through the factory on load.
	/// </summary>
	public class DataStoreManagerPersistor : IApplicationComponentPackagePersistor
	{
		private readonly IDataStoreManager m_DataStoreManager;

		public DataStoreManagerPersistor(IDataStoreManager DataStoreManager)
		{
			m_DataStoreManager = DataStoreManager ?? throw new ArgumentNullException(nameof(DataStoreManager));
		}

		public void Load(ProjectPackage pkg)
		{
			var Catalog = pkg.GetDataStoreCatalog();
			// ToList iterates over a copy, so the loop is not affected if Catalog.Entries changes
			// while items load or are added.
			foreach (var Entry in Catalog.Entries.ToList())
			{
				var Id = new CreationId(Entry.CreationId);
				var Data = m_DataStoreManager.Factory.TryCreate(Id, m_DataStoreManager);
				// An entry whose creation id the factory cannot build is logged and skipped, so
				// the remaining entries still load.
				if (Data == null)
				{
					LogManager.GetCurrentClassLogger().Warn("Unable to create " + Entry.CreationId);
					continue;
				}

				Data.Load(new StoreReader(Catalog.GetStoreContainer(Entry)));
				// The item is filled before it is added, under the saved instance id and name.
				m_DataStoreManager.Add(Id, Entry.InstanceId, Entry.Name, Data);
			}
		}

		public void Save(ProjectPackage pkg, PersistentScope Scope)
		{
			var Catalog = pkg.GetDataStoreCatalog();
			foreach (IDataStoreType Store in m_DataStoreManager.DataStores)
			{
				foreach (string strRemovedId in Store.RemovedItemIds)
				{
					// FindEntry makes sure Remove is only called for ids this catalog actually
					// holds.
					if (Catalog.FindEntry(strRemovedId) != null)
						Catalog.Remove(strRemovedId);
				}

				foreach (INamedItem Item in Store.Items)
				{
					// The second argument is the store's creation id, which Load turns back into a
					// CreationId for the factory.
					var Entry = new CatalogEntry(Item.Id, Store.Id.Id, Item.Name);
					Catalog.AddOrUpdate(Entry, Scope, sw => Item.Data.Save(sw));
				}
			}
		}
	}
}
