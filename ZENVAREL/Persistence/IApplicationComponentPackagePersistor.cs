/*
 * Declares loading a project package, and saving one within a persistent scope.
 */
namespace ZENVAREL.Persistence
{
	public interface IApplicationComponentPackagePersistor
	{
		void Load(ProjectPackage pkg);

		void Save(ProjectPackage pkg, PersistentScope Scope);
	}
}
