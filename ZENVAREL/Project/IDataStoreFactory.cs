/*
 * Declares a registry of data store creators keyed by creation id, which reports what it can
 * create and each creator's type, and builds stores for a manager.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Factory;

namespace ZENVAREL.Project
{
	public interface IDataStoreFactory
	{
		// Factory methods
		void Add<TData>(Func<IProjectItemData> Creator) where TData : IProjectItemData;

		void Add<TData>() where TData : IProjectItemData, new();

		bool Contains(CreationId Key);

		IProjectItemData TryCreate(CreationId Id, IDataStoreManager Container);

		IEnumerable<CreationId> CreatableItems { get; }

		Type GetType(CreationId creatorId);
	}
}
