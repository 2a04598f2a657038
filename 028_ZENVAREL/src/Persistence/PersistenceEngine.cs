using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Persistence
{
    public abstract class PersistenceEngine<TPersistenceInterface> : IPersistenceEngine
    {
        private readonly List<Tuple<MomentorGroup, TPersistenceInterface>> m_Momentors = new List<Tuple<MomentorGroup, TPersistenceInterface>>();

        public void AddMomentor(TPersistenceInterface Persistor, MomentorGroup Group)
        {
            if (Persistor == null)
            {
                throw new ArgumentNullException("Persistor");
            }

            m_Momentors.Add(new Tuple<MomentorGroup, TPersistenceInterface>(Group, Persistor));

            // The list is kept sorted by group after each add, so Momentors always returns
            // persistors in group order.
            m_Momentors.Sort((t1, t2) => t1.Item1.CompareTo(t2.Item1));
        }

        public void RemoveMomentor(TPersistenceInterface Persistor)
        {
            // Removes every registration of this persistor, whatever group it was added under.
            m_Momentors.RemoveAll(x => x.Item2.Equals(Persistor));
        }

        protected IEnumerable<TPersistenceInterface> Momentors { get { return m_Momentors.Select(x => x.Item2); } }

        public abstract void Save(string strFilePath, bool bReplace, bool bTemplate);

        public abstract void Load(string strFilePath, bool bTemplate);
    }
}
