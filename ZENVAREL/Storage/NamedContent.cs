using ZENVAREL.Persistence;
using System;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Storage
{
    /// <summary>
    /// A documentation item with a stable instance id and a name the user can change; the name is
    /// saved with the item's project settings.
    /// </summary>
    public abstract class NamedContent : IDisposable
    {
        protected String m_strName = String.Empty;

        public event EventHandler<ContentNameChangedEventArgs> ContentNameChanged;

        public event EventHandler Disposed;

        protected NamedContent()
          : this(CatalogEntry.CreateNewInstanceId(), null)
        { }

        protected NamedContent(String strInstanceId, String strName)
        {
            InstanceId = strInstanceId;
            m_strName = strName ?? String.Empty;
        }

        public String InstanceId { get; }

        /// <summary>
        /// ContentNameChanged fires only when the name really changes.
        /// </summary>
        public String ContentName
        {
            get { return m_strName; }
            set
            {
                if (!String.Equals(m_strName, value))
                {
                    m_strName = value;
                    EventHelper.Dispatch(ContentNameChanged, this, () => new ContentNameChangedEventArgs(value));
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
                Disposed?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void Save(IStoreWriter sw)
        {
            if (sw.SaveProjectConfiguration)
                sw.ProjectSettings.Set(@"name", m_strName);
        }

        internal virtual void Load(IStoreReader sr)
        {
            sr.ProjectSettings.TryGet(@"name", ref m_strName);
        }
    }
}
