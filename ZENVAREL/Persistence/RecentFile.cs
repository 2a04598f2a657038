namespace ZENVAREL.Persistence
{
	/// <summary>
	/// An entry of the recent files list. A pinned file is never dropped from the list to make
	/// room for others.
	/// </summary>
	public class RecentFile
	{
		public RecentFile(string strPath, bool bPinned = false)
		{
			Path = strPath;
			Pinned = bPinned;
		}

		public string Path { get; }

		public bool Pinned { get; internal set; }
	}
}
