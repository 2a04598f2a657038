using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENVAREL.Project;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// The list of recently used project files, most recent first, and the menus that show it.
	/// </summary>
	public interface IRecentFilesManager : IRecentFilesTracking
	{
		IEnumerable<RecentFile> Files { get; }

		event EventHandler<RecentFileManagerEventArg> InsertedFile;
		event EventHandler<RecentFileManagerEventArg> RemovedFile;
		event EventHandler<RecentFileManagerEventArg> PinnedChanged;

		/// <summary>
		/// Lists the files in the menu's drop down, above Separator, and keeps them up to date.
		/// </summary>
		void AttachUI(ToolStripDropDownItem Menu, ToolStripItem Separator);

		void DettachUI(ToolStripDropDownItem Menu);

		void OpenRecentFile(string strPath);

		void PinFilePath(bool bPinned, string strPath);
	}
}
