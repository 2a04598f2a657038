/*
 * Keeps a registry that maps each CreationId to a data type and a creation delegate, and registers
 * itself as the IDataStoreFactory service. Every Add overload reduces its creator to the
 * three-argument delegate form, so lookup and creation deal with only one delegate shape.
 * TryCreate, GetType and Contains share one linear search over the registrations, and
 * CreatableItems lists the ids in the order they were registered. The two exception types carry
 * the file extension of a save or load request for a format nothing handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZENVAREL.Factory;
using ZENVAREL.ServicesModel;

namespace ZENVAREL.Project
{
    public class InvalidFileFormatException : ApplicationException
    {
        public string Extension { get; }

        public InvalidFileFormatException(string strExtension, string strFilename) : base("Can't save project files with a '" + strExtension + "' extension")
        {
            Extension = strExtension;
        }
    }

    public class UnsupportedExtensionException : ApplicationException
    {
        public string Extension { get; set; }
        public string Filename { get; set; }

        public UnsupportedExtensionException(string strPath, string strExtension) : base("Unable to load " + System.IO.Path.GetFileNameWithoutExtension(strPath) + ". The extension " + strExtension + " is not supported")
        {
            Extension = strExtension;
            Filename = strPath;
        }
    }

    public class DataStoreFactory : IDataStoreFactory
    {
        /// <summary>
        /// Registrations in insertion order; Add rejects an id that is already present, so each
        /// search finds at most one entry.
        /// </summary>
        private readonly List<FactoryItem> m_DataItems = new List<FactoryItem>();

        public void RegisterServices(System.ComponentModel.Design.IServiceContainer sc)
        {
            sc.AddService(typeof(IDataStoreFactory), this);
        }

        public void Add(CreationId Id, Type tRegister, Func<CreationId, IDataStoreManager, IProjectItemData> Creator)
        {
            if(Id == null)
                throw new ArgumentNullException(nameof(Id));

            // A duplicate id throws instead of replacing the earlier creator, so each id can be
            // registered only once per factory.
            if(m_DataItems.FirstOrDefault(x => x.Key.Equals(Id)) != null)
                throw new ArgumentException(string.Format("{0} is already registered", Id));

            m_DataItems.Add(new FactoryItem {Key = Id, DataType = tRegister, Factory = Creator});
        }

        public void Add(CreationId Id, Type tRegister, Func<IProjectItemData> Creator)
        {
            // Wraps the parameterless creator so that the id and manager arguments are ignored at
            // creation time.
            Add(Id, tRegister, (DummyId, DummyDataStore)=>Creator());
        }

        public void Add(CreationId Id, Type tRegister, Func<IDataStoreManager, IProjectItemData> Creator)
        {
            Add(Id, tRegister, (DummyId, DataStore)=>Creator(DataStore));
        }

        public void Add<TData>(Func<IProjectItemData> Creator) where TData: IProjectItemData
        {
            // The id comes from the CreationIdAttribute on TData, so a type without that attribute
            // can't be registered through the generic overloads.
            var Id = CreationIdAttribute.Find<TData>();
            if(Id == null)
            {
                throw new ArgumentException(string.Format("{0} doesn't have a CreationIdAttribute", typeof(TData)));
            }

            Add(Id, typeof(TData), Creator);
        }

        public void Add<TData>() where TData : IProjectItemData, new()
        {
            var Id = CreationIdAttribute.Find<TData>();
            if(Id == null)
            {
                throw new ArgumentException(string.Format("{0} doesn't have a CreationIdAttribute", typeof(TData)));
            }

            Add(Id, typeof(TData), (DummyId, DummyDataStore)=>new TData());
        }

        /// <summary>
        /// Returns null for an unregistered id; otherwise the creator receives both the requested
        /// id and the calling manager.
        /// </summary>
        public IProjectItemData TryCreate(CreationId Id, IDataStoreManager Container)
        {
            var Item = Find(Id);
            return Item?.Factory(Id, Container);
        }

        /// <summary>
        /// Unlike TryCreate, this treats an unknown id as an error and throws KeyNotFoundException.
        /// </summary>
        public Type GetType(CreationId Id)
        {
            var Item = Find(Id);
            if(Item == null)
                throw new KeyNotFoundException(Id.ToString());

            return Item.DataType;
        }

        public bool Contains(CreationId Key)
        {
            return Find(Key) != null;
        }

        public IEnumerable<CreationId> CreatableItems => m_DataItems.Select(x=>x.Key);
        
        private FactoryItem Find(CreationId Key)
        {
            return m_DataItems.FirstOrDefault(x => x.Key.Equals(Key));
        }
    }

    /// <summary>
    /// One registration: the id, the data type recorded for it, and the creator in its
    /// three-argument form.
    /// </summary>
    class FactoryItem
    {
        public CreationId Key { get; set; }
        public Type DataType { get; set; }
        public Func<CreationId, IDataStoreManager, IProjectItemData> Factory { get; set; }

        public override string ToString()
        {
            return string.Format("{0} => {1}", Key, DataType);
        }
    }
}
