/*
 * Keeps an ordered list of recent file paths, most recent first, and mirrors it to registry values
 * and into any attached drop-down menus. Every change goes through AddFilePath, RemoveFilePath or
 * PinFilePath, which raise the matching event and then call Changed. Changed rewrites the registry
 * and rebuilds each attached menu. Each menu records the separator before which its file items go
 * and the items created for it, so a rebuild removes exactly those items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Keeps the recent files list in the registry key "Recent files" of the application (values
	/// File0, File1, ... holding the paths, most recent first, and Pinned0, Pinned1, ... = 1 for
	/// pinned files). At most MaximumFiles files are kept; when one more is added the oldest
	/// unpinned file is dropped. Files are opened through the host.
	/// </summary>
	public class RecentFilesManager : IRecentFilesManager
	{
		private const string c_strRegistryKey = "Recent files";
		public const int MaximumFiles = 10;

		private readonly IRecentFilesHost m_Host;
		/// <summary>
		/// Paths are matched case-insensitively, so each path appears at most once.
		/// </summary>
		private readonly List<RecentFile> m_Files = new List<RecentFile>();
		private readonly Dictionary<ToolStripDropDownItem, ToolStripItem> m_Menus = new Dictionary<ToolStripDropDownItem, ToolStripItem>();
		private readonly Dictionary<ToolStripDropDownItem, List<ToolStripItem>> m_MenuItems = new Dictionary<ToolStripDropDownItem, List<ToolStripItem>>();

		public event EventHandler<RecentFileManagerEventArg> InsertedFile;
		public event EventHandler<RecentFileManagerEventArg> RemovedFile;
		public event EventHandler<RecentFileManagerEventArg> PinnedChanged;

		public RecentFilesManager(IRecentFilesHost Host)
		{
			m_Host = Host ?? throw new ArgumentNullException(nameof(Host));
			Load();
		}

		/// <summary>
		/// Returns a copy, so callers can enumerate it while the list changes.
		/// </summary>
		public IEnumerable<RecentFile> Files => m_Files.ToList();

		public void AddFilePath(string strFilePath)
		{
			// An existing entry is removed first and keeps its pinned state at the front.
			// RemovedFile reports its old index before the insert happens.
			int nIndex = IndexOf(strFilePath);
			bool bPinned = false;
			if (nIndex >= 0)
			{
				bPinned = m_Files[nIndex].Pinned;
				RemoveAt(nIndex);
			}

			RecentFile NewFile = new RecentFile(strFilePath, bPinned);
			m_Files.Insert(0, NewFile);
			InsertedFile?.Invoke(this, new RecentFileManagerEventArg(0, NewFile));

			if (m_Files.Count > MaximumFiles)
			{
				// Example: with ten files, adding an eleventh makes eleven, and the unpinned entry
				// nearest the end is dropped. This can be the file just added when all others are
				// pinned. If every entry is pinned, nothing is dropped and the list stays over
				// MaximumFiles.
				int nOldest = m_Files.FindLastIndex(f => !f.Pinned);
				if (nOldest >= 0)
					RemoveAt(nOldest);
			}
			Changed();
		}

		public void RemoveFilePath(string strFilePath)
		{
			int nIndex = IndexOf(strFilePath);
			if (nIndex >= 0)
			{
				RemoveAt(nIndex);
				Changed();
			}
		}

		public void PinFilePath(bool bPinned, string strPath)
		{
			int nIndex = IndexOf(strPath);
			// Setting the state a file already has raises no event and writes nothing.
			if (nIndex >= 0 && m_Files[nIndex].Pinned != bPinned)
			{
				m_Files[nIndex].Pinned = bPinned;
				PinnedChanged?.Invoke(this, new RecentFileManagerEventArg(nIndex, m_Files[nIndex]));
				Changed();
			}
		}

		public void OpenRecentFile(string strPath)
		{
			m_Host.OpenRecentFile(strPath);
		}

		public void AttachUI(ToolStripDropDownItem Menu, ToolStripItem Separator)
		{
			// Attaching the same menu again replaces its separator and rebuilds its items.
			m_Menus[Menu] = Separator;
			UpdateMenu(Menu);
		}

		public void DettachUI(ToolStripDropDownItem Menu)
		{
			ClearMenu(Menu);
			m_Menus.Remove(Menu);
		}

		private int IndexOf(string strPath)
		{
			return m_Files.FindIndex(f => string.Equals(f.Path, strPath, StringComparison.OrdinalIgnoreCase));
		}

		private void RemoveAt(int nIndex)
		{
			RecentFile Removed = m_Files[nIndex];
			m_Files.RemoveAt(nIndex);
			RemovedFile?.Invoke(this, new RecentFileManagerEventArg(nIndex, Removed));
		}

		private void Changed()
		{
			// Save deletes and rewrites the whole key, so every change is a full registry write.
			Save();
			foreach (ToolStripDropDownItem Menu in m_Menus.Keys)
				UpdateMenu(Menu);
		}

		private void ClearMenu(ToolStripDropDownItem Menu)
		{
			if (m_MenuItems.TryGetValue(Menu, out List<ToolStripItem> Items))
			{
				foreach (ToolStripItem Item in Items)
				{
					Menu.DropDownItems.Remove(Item);
					Item.Dispose();
				}
				m_MenuItems.Remove(Menu);
			}
		}

		private void UpdateMenu(ToolStripDropDownItem Menu)
		{
			ClearMenu(Menu);

			ToolStripItem Separator = m_Menus[Menu];
			List<ToolStripItem> Items = new List<ToolStripItem>();
			// Items go just before the separator. A null separator, or one not found in the
			// drop-down, appends them at the end.
			int nInsertAt = Separator != null ? Menu.DropDownItems.IndexOf(Separator) : Menu.DropDownItems.Count;
			if (nInsertAt < 0)
				nInsertAt = Menu.DropDownItems.Count;

			for (int nFile = 0; nFile < m_Files.Count; ++nFile)
			{
				string strPath = m_Files[nFile].Path;
				// The mnemonic runs 1 to 9 and then 0 for the tenth file. An eleventh file would
				// repeat 1.
				ToolStripMenuItem Item = new ToolStripMenuItem($"&{(nFile + 1) % 10} {Path.GetFileName(strPath)}")
				{
					ToolTipText = strPath
				};
				// strPath is a per-iteration local, so each item opens its own path.
				Item.Click += (s, e) => OpenRecentFile(strPath);
				Menu.DropDownItems.Insert(nInsertAt + nFile, Item);
				Items.Add(Item);
			}
			m_MenuItems[Menu] = Items;

			// The separator is hidden when the list is empty.
			if (Separator != null)
				Separator.Visible = m_Files.Count > 0;
		}

		private void Load()
		{
			using (RegistryKey rkApp = Storage.UserAppDataRegistry(false))
			using (RegistryKey rkFiles = rkApp.OpenSubKey(c_strRegistryKey))
			{
				if (rkFiles == null)
					return;

				for (int nFile = 0; ; ++nFile)
				{
					// Reading stops at the first missing, non-string or empty FileN value, so a
					// gap ends the list. Load does not cut the list to MaximumFiles.
					if (!(rkFiles.GetValue("File" + nFile) is string strPath) || string.IsNullOrEmpty(strPath))
						break;
					// Pinned is stored as a DWORD, which comes back as a boxed int, so only the
					// value 1 counts as pinned.
					m_Files.Add(new RecentFile(strPath, Equals(rkFiles.GetValue("Pinned" + nFile), 1)));
				}
			}
		}

		private void Save()
		{
			using (RegistryKey rkApp = Storage.UserAppDataRegistry(false))
			{
				// Deleting the key first drops FileN and PinnedN values left over from a longer or
				// differently pinned list.
				rkApp.DeleteSubKeyTree(c_strRegistryKey, false);
				using (RegistryKey rkFiles = rkApp.CreateSubKey(c_strRegistryKey))
				{
					for (int nFile = 0; nFile < m_Files.Count; ++nFile)
					{
						rkFiles.SetValue("File" + nFile, m_Files[nFile].Path);
						if (m_Files[nFile].Pinned)
							rkFiles.SetValue("Pinned" + nFile, 1, RegistryValueKind.DWord);
					}
				}
			}
		}
	}
}
