// In ZENVAREL.ServicesModel, not .Plugins, so that files importing both ZENVAREL.Plugins and
// ZENVAREL.ServicesModel.Plugins see one IAppServiceInstaller; PluginCatalog runs both kinds.
namespace ZENVAREL.ServicesModel
{
	/// <summary>
	/// Lets an add-on register its services into a container it is handed.
	/// </summary>
	public interface IAppServiceInstaller
	{
		void InstallApplicationService(IAppServiceContainer Container) ;
	}

}
