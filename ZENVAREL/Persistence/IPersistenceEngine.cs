namespace ZENVAREL.Persistence
{
	/// <summary>
	/// bReplace and bTemplate choose overwrite and template handling; Load clears existing data
	/// before reading.
	/// </summary>
	public interface IPersistenceEngine
	{
		/// <summary>
		/// Save the currently loaded application/document pair to
		/// the file or template indicated - and make the currently
		/// save point in the application/loaded application pair
		/// indicated also.
		/// </summary>
		void Save(string strFilePath, bool bReplace, bool bTemplate);

		/// <summary>
		/// Load a file or template into this instance.
		/// Clearing all data and content in the process.
		/// </summary>
		void Load(string strFilePath, bool bTemplate);
	}
}
