/*
 * Declares a component that holds the data stores, exposes their factory, adds a named record
 * under a creation id, and clears them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ZENVAREL.Factory;

namespace ZENVAREL.Project
{
	public interface IDataStoreManager : IDataStoreContainer, IComponent
	{
		IEnumerable<IDataStoreType> DataStores { get; }

		IDataStoreFactory Factory { get; }

		void Add(CreationId CreationId, string strRecordId, string strName, IProjectItemData DataValue);

		void Clear();
	}
}
