namespace ZENVAREL.ServicesModel.Plugins
{
	/// <summary>
	/// Lets an add-on register its services into a container it is handed.
	/// </summary>
	public interface IAppServiceInstaller
	{
		void InstallApplicationService(IAppServiceContainer Container) ;
	}

}
