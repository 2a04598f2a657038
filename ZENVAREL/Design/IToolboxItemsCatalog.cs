/*
 * Declares a catalog of toolbox item providers that callers add, remove and enumerate.
 */
using System.Collections.Generic;
using System.Drawing.Design;

namespace ZENVAREL.Design
{
	public interface IToolboxItemsCatalog
	{
		void Add(IToolboxItemProvider NewProvider);

		void Remove(IToolboxItemProvider Provider);

		IEnumerable<IToolboxItemProvider> Providers { get; }
	}
}
