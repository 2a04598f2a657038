namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Opens a file picked from a recent files list.
	/// </summary>
	public interface IRecentFilesHost
	{
		void OpenRecentFile(string strPath);
	}
}
