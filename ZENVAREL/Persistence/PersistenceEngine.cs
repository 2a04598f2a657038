/*
 * Base class for file persistence engines. It keeps a list of persistors tagged with a group,
 * ordered by group, for subclasses to visit in Load and Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Persistence
{
    public abstract class PersistenceEngine<TPersistenceInterface> : IPersistenceEngine
    {
        private readonly List<Tuple<PersistorGroup, TPersistenceInterface>> m_Persistors = new List<Tuple<PersistorGroup, TPersistenceInterface>>();

        public void AddPersistor(TPersistenceInterface Persistor, PersistorGroup Group)
        {
            if (Persistor == null)
            {
                throw new ArgumentNullException("Persistor");
            }

            m_Persistors.Add(new Tuple<PersistorGroup, TPersistenceInterface>(Group, Persistor));

            // The list is kept sorted by group after each add, so Persistors always returns
            // persistors in group order.
            m_Persistors.Sort((t1, t2) => t1.Item1.CompareTo(t2.Item1));
        }

        public void RemovePersistor(TPersistenceInterface Persistor)
        {
            // Removes every registration whose persistor Equals the argument, across all groups;
            // an unregistered persistor is ignored.
            m_Persistors.RemoveAll(x => x.Item2.Equals(Persistor));
        }

        /// <summary>
        /// The projection is deferred, so it reflects the list at enumeration time. List.Sort is
        /// not stable, so persistors that share a group have no guaranteed order among themselves.
        /// </summary>
        protected IEnumerable<TPersistenceInterface> Persistors { get { return m_Persistors.Select(x => x.Item2); } }

        public abstract void Save(string strFilePath, bool bReplace, bool bTemplate);

        public abstract void Load(string strFilePath, bool bTemplate);
    }
}
