namespace ZENVAREL.Documentation
{
	/// <summary>
	/// A plugin that adds its documentation to the provider.
	/// </summary>
	public interface IDocInstaller
	{
		void RegisterDocumentation(IDocProvider Provider);
	}
}
