/*
 * Declares registering and removing component creators keyed by string, each built from services.
 */
using System;
using System.ComponentModel;

namespace ZENVAREL.Project
{
	public interface IProjectComponentFactory
	{
		void Add(String strKey, Func<IServiceProvider, IComponent> fCreator);

		void Remove(String strKey);
	}
}
