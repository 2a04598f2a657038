/*
 * Holds the project's data, grouped into one store entry per creation id, where each entry holds
 * items keyed by instance id and optionally by name. Entries are created on demand: Add asks the
 * factory for the id's data type, and the TryFindOrCreate methods ask the factory to build an
 * instance when no item matches, passing this manager to the creator. Lookups by type compare
 * against the type recorded for the id, so a generic request only matches a store registered under
 * exactly that type. All stored data is disposed and dropped on close, on new and on disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;

namespace ZENVAREL.Project
{
    public class DataStoreManager : Component, IDataStoreManager, IApplicationComponentPersistor
    {
        private readonly IDataStoreFactory m_Factory;

        private readonly List<DataStoreItem> m_ProjectData = new List<DataStoreItem>();

        public DataStoreManager(IDataStoreFactory Factory)
        {
            if(Factory == null)
                throw new ArgumentNullException(nameof(Factory));

            m_Factory = Factory;
        }

        /// <summary>
        /// Adding to a System.ComponentModel.Container assigns a site, which runs the Site setter
        /// below and registers the services.
        /// </summary>
        public DataStoreManager(IDataStoreFactory Factory, IContainer Container) : this(Factory) {
            Container.Add(this, "ZENVAREL.DataStoreManager");
        }

        public override ISite Site
        {
            get { return base.Site; }
            // Services are withdrawn from the outgoing site before the new site is assigned, so a
            // re-sited manager is not left registered in two containers; the true argument
            // promotes each change to parent containers.
            set {
                Site.Optionally<IServiceContainer>(sc => {
                    sc.RemoveService(typeof(IDataStoreManager), true);
                    sc.RemoveService(typeof(IDataStoreContainer), true);
                });

                base.Site = value;

                Site.Optionally<IServiceContainer>(sc => {
                    sc.AddService(typeof(IDataStoreManager), this, true);
                    sc.AddService(typeof(IDataStoreContainer), this, true);
                });
            }
        }

        /// <summary>
        /// Clearing happens whatever the value of disposing, so stored item data is disposed on
        /// both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Clear();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each store disposes its items before the list of stores is emptied, so previously
        /// returned data objects are disposed after Clear.
        /// </summary>
        public void Clear()
        {
            m_ProjectData.ForEach(x=>x.Clear());
            m_ProjectData.Clear();
        }

        public IDataStoreFactory Factory => m_Factory;

        public void Add(CreationId CreatorId, string strRecordId, string strName, IProjectItemData ItemData)
        {
            if(CreatorId == null)
                throw new ArgumentNullException(nameof(CreatorId));
            if(ItemData == null)
                throw new ArgumentNullException(nameof(ItemData));

            // The first item for an id creates its store entry; if the factory doesn't know the
            // id, GetType throws KeyNotFoundException and nothing is added.
            var Item = Find(CreatorId);
            if(Item == null)
            {
                var tObjectType = m_Factory.GetType(CreatorId);
                Item = new DataStoreItem(CreatorId, tObjectType);
                m_ProjectData.Add(Item);
            }

            Item.Add(strRecordId, strName, ItemData);
        }


        /// <summary>
        /// Lookup only: returns default when there is no store for TData or no item with that name,
        /// and never creates anything. A null or empty name selects the unnamed item.
        /// </summary>
        public TData FindDataStore<TData>(string strName = null) where TData: IProjectItemData
        {
            var Container = Find(typeof(TData));
            if(Container == null)
                return default;

            var NameData = Container.Find(strName);
            return (TData)NameData?.Data;
        }

        public TData TryFindOrCreateDataStore<TData>(string strName=null) where TData : IProjectItemData
        {
            var Container = Find(typeof(TData));

            if(Container != null)
            {
                var NameData = Container.Find(strName);
                if(NameData != null)
                    return (TData)NameData.Data;

                // The store exists but has no item with this name, so a new item is built from the
                // store's own id and added under that name with a fresh GUID instance id.
                var NewNamedData = m_Factory.TryCreate(Container.Id, this);
                Container.Add(strName, NewNamedData);
                return (TData)NewNamedData;
            }

            // No store yet: the id comes from TData's CreationIdAttribute and Add creates the
            // store entry. A null creation result returns default and adds nothing.
            var Id = CreationIdAttribute.Find<TData>();
            if(Id == null)
                throw new ArgumentException(string.Format("Unable to get an id to create a {0}", typeof(TData)));

            var Data = m_Factory.TryCreate(Id, this);
            if(Data == null)
                return default;

            Add(Id, Guid.NewGuid().ToString(), strName, Data);
            return (TData)Data;
        }

        /// <summary>
        /// Same find-or-create flow as TryFindOrCreateDataStore, but items are matched and keyed by
        /// the caller's instance id and stored with no name.
        /// </summary>
        public TData TryFindOrCreateDataStoreInstance<TData>(string strInstanceId) where TData : IProjectItemData
        {
            var Container = Find(typeof(TData));

            if(Container != null)
            {
                // String Equals compares instance ids ordinally and case-sensitively.
                var Item = Container.Items.FirstOrDefault(x=>x.Id.Equals(strInstanceId));
                if(Item != null)
                    return (TData)Item.Data;

                var NewNamedData = m_Factory.TryCreate(Container.Id, this);
                Container.Add(strInstanceId, null, NewNamedData);
                return (TData)NewNamedData;
            }

            var Id = CreationIdAttribute.Find<TData>();
            if(Id == null)
                throw new ArgumentException(string.Format("Unable to get an id to create a {0}", typeof(TData)));

            var Data = m_Factory.TryCreate(Id, this);
            if(Data == null)
                return default;

            Add(Id, strInstanceId, null, Data);
            return (TData)Data;
        }

        /// <summary>
        /// Turns a null result from TryFindOrCreateDataStore into an ArgumentException, so callers
        /// get a store or an exception.
        /// </summary>
        public TData GetDataStore<TData>(string strName = null) where TData: IProjectItemData
        {
            var tRequestedDataType = typeof(TData);

            var ItemData = this.TryFindOrCreateDataStore<TData>(strName);
            if(ItemData == null)
                throw new ArgumentException(string.Format("Unable to create a {0} store", tRequestedDataType));

            return ItemData;
        }

        /// <summary>
        /// Entries with a null id are skipped instead of throwing.
        /// </summary>
        private DataStoreItem Find(CreationId Id)
        {
            return m_ProjectData.FirstOrDefault(x => x.Id?.Equals(Id) == true);
        }

        private DataStoreItem Find(Type DataType)
        {
            // Entries created without a data type never match a type lookup; the first entry whose
            // type equals DataType is returned.
            return m_ProjectData.FirstOrDefault(x => x.DataType?.Equals(DataType) == true);
        }

        /// <summary>
        /// The manager never blocks a close; DoClose and DoNew both discard all stored data.
        /// </summary>
        bool IApplicationComponentPersistor.QueryClose()
        {
            return true;
        }

        void IApplicationComponentPersistor.DoClose()
        {
            Clear();
        }

        void IApplicationComponentPersistor.DoNew()
        {
            Clear();
        }

        void IApplicationComponentPersistor.DoLoadStarted()
        {
        }

        void IApplicationComponentPersistor.DoLoadComplete()
        {
        }

        public IEnumerable<IDataStoreType> DataStores => m_ProjectData.AsEnumerable();

        /// <summary>
        /// One entry per creation id: its items, plus the instance ids of items taken out through
        /// Remove, which RemovedItemIds exposes.
        /// </summary>
        class DataStoreItem : IDataStoreType
        {
            private readonly List<NamedItem> m_Items = new List<NamedItem>();
            private readonly List<string> m_RemovedItemsIds = new List<string>();

            public DataStoreItem(CreationId NewKey, Type NewDataType = null)
            {
                Id = NewKey;
                DataType = NewDataType;
            }

            public CreationId Id { get; set; }
            public Type DataType { get; set; }

            public IEnumerable<INamedItem> Items => m_Items.AsEnumerable();

            public IEnumerable<string> RemovedItemIds => m_RemovedItemsIds;

            public void Add(string strName, IProjectItemData NewItem)
            {
                Add(Guid.NewGuid().ToString(), strName, NewItem);
            }

            /// <summary>
            /// Names and instance ids must both be unique within an entry, and either duplicate
            /// throws before anything is added. Because Find treats null and empty as the same
            /// name, an entry can hold only one unnamed item.
            /// </summary>
            public void Add(string strInstanceId, string strName, IProjectItemData NewItem)
            {
                if(Find(strName) != null)
                {
                    throw new ArgumentException(string.Format("Store for {0} already contains an item named {1}", NewItem.GetType(), string.IsNullOrEmpty(strName) ? "<empty>": strName));
                }

                // Instance ids are compared with ==, which is ordinal and case-sensitive;
                // NamedItem's constructor separately rejects a null or empty id.
                if(m_Items.FirstOrDefault(x => x.Id == strInstanceId) != null)
                {
                    throw new ArgumentException("Store already contains an item with an instance id of " + strInstanceId);
                }

                m_Items.Add(new NamedItem(strInstanceId, strName, NewItem));
            }

            public void Clear()
            {
                // Items whose Data is null are skipped when disposing.
                m_Items.ForEach(y => {
                                            y.Data?.Dispose();
                                        });
                m_Items.Clear();
            }

            /// <summary>
            /// Only an item that was actually present is recorded, so removing the same item twice
            /// records its id once. The removed item's data is not disposed here.
            /// </summary>
            public void Remove(NamedItem Item)
            {
                if(Item != null && m_Items.Remove(Item))
                {
                    m_RemovedItemsIds.Add(Item.Id);
                }
            }

            /// <summary>
            /// Null and empty are treated as the same name: Find("") and Find(null) both return the
            /// first item whose name is null or empty. Other names are compared ordinally and
            /// case-sensitively.
            /// </summary>
            public NamedItem Find(string strName)
            {
                if(string.IsNullOrEmpty(strName))
                    strName = null;

                return m_Items.FirstOrDefault(x => (string.IsNullOrEmpty(x.Name) && strName == null) || string.Equals(x.Name, strName, StringComparison.Ordinal));
            }

            public override string ToString()
            {
                return Id.ToString();
            }
        }

        /// <summary>
        /// One stored instance: a required instance id, an optional name and the data object.
        /// </summary>
        class NamedItem : INamedItem
        {
            public string Id { get; private set; }

            public string Name { get; private set; }
            public IProjectItemData Data { get; private set; }

            public NamedItem(string strName, IProjectItemData pidData) : this(Guid.NewGuid().ToString(), strName, pidData)
            {
            }

            public NamedItem(string strId, string strName, IProjectItemData pidData)
            {
                // An empty id is also rejected with ArgumentNullException.
                if(string.IsNullOrEmpty(strId))
                    throw new ArgumentNullException(nameof(strId));

                Id = strId;

                Name = strName;
                Data = pidData;
            }

            public override string ToString()
            {
                return string.Format("{0}, {1}, {2}", Id, Name, Data);
            }
        }
    }
}
