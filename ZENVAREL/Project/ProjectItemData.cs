/*
 * Abstract base for project item data: a Component that subclasses must save to a store writer and
 * load from a store reader.
 */
using System.ComponentModel;
using ZENVAREL.Persistence;

namespace ZENVAREL.Project
{
    public abstract class ProjectItemData : Component, IProjectItemData
    {
        protected ProjectItemData()
        {
        }
        public abstract void Save(IStoreWriter Destination);
        public abstract void Load(IStoreReader Souce);
    }
}
