namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Interface to things that want to store their state to and from
	/// a package.
	/// </summary>
	public interface IPackagePersistence
	{
		/// <summary>
		/// Save the current state of the component to the package.
		/// </summary>
		void SaveState(IStoreWriter Destination);

		/// <summary>
		/// Load the state of the component from the package.
		/// </summary>
		void LoadState(IStoreReader Source);
	}
}
