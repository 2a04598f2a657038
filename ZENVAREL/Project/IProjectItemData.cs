/*
 * Declares a component whose data saves to a store writer and loads from a reader.
 */
using System.ComponentModel;
using ZENVAREL.Persistence;

namespace ZENVAREL.Project
{
	public interface IProjectItemData : IComponent
	{
		void Save(IStoreWriter Destination);

		void Load(IStoreReader Source);
	}
}
