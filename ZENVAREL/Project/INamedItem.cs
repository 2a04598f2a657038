/*
 * Declares an item with an id, a name and its project data.
 */
using System;

namespace ZENVAREL.Project
{
	public interface INamedItem
	{
		String Id { get; }

		String Name { get; }

		IProjectItemData Data { get; }
	}
}
