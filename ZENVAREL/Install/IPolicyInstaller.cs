using ZENVAREL.Policy;

namespace ZENVAREL.Install
{
	/// <summary>
	/// A plugin that registers policy data types.
	/// </summary>
	public interface IPolicyInstaller
	{
		void InstallPolicies(IPolicyManager PolicyManager);
	}
}
