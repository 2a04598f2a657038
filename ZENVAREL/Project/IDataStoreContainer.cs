/*
 * Declares typed access to project data stores, looked up by an optional name or by an instance
 * id, with find, find-or-create and get variants.
 */
namespace ZENVAREL.Project
{
	public interface IDataStoreContainer
	{
		TData FindDataStore<TData>(string strName = null) where TData : IProjectItemData;

		TData TryFindOrCreateDataStore<TData>(string strName = null) where TData : IProjectItemData;

		TData TryFindOrCreateDataStoreInstance<TData>(string strInstanceId) where TData : IProjectItemData;

		TData GetDataStore<TData>(string strName = null) where TData : IProjectItemData;
	}
}
