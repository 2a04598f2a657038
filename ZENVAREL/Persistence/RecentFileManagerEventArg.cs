using System;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Position is the file's place in the list, 0 being the most recent.
	/// </summary>
	public class RecentFileManagerEventArg : EventArgs
	{
		public RecentFileManagerEventArg(int nPosition, RecentFile File)
		{
			Position = nPosition;
			this.File = File;
		}

		public int Position { get; }

		public RecentFile File { get; }
	}
}
