/*
 * Declares one data store type: its creation id, its named items and removed item ids.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Factory;

namespace ZENVAREL.Project
{
	public interface IDataStoreType
	{
		CreationId Id { get; }

		IEnumerable<INamedItem> Items { get; }

		IEnumerable<String> RemovedItemIds { get; }
	}
}
