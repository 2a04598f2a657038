namespace ZENVAREL.Project
{
	/// <summary>
	/// Told of project files as they are opened or saved, and of those found missing.
	/// </summary>
	public interface IRecentFilesTracking
	{
		void AddFilePath(string strFilePath);

		void RemoveFilePath(string strFilePath);
	}
}
