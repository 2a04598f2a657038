/*
 * Autosaves the open project to the user's local Autosave folder and offers leftover autosaves for
 * recovery. Each new or loaded project gets a fresh GUID file name. The timer saves only while
 * that name is set, and closing the project deletes its files and clears the name. Each save first
 * copies the previous autosave to a .bak file, then saves the project to the autosave path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Windows.Forms;
using ZENVAREL.CoreInterface.Dialog;
using ZENVAREL.Persistence;
using ZENVAREL.Project;

namespace ZENVAREL.Storage {
	internal class AutoSaveEngine : IDisposable {
		private readonly Timer m_AutoSaveTimer = new Timer();
		private readonly IProjectManager m_ProjectManager;
		private bool m_bDisposed;
		private TimeSpan m_AutoSaveInterval = TimeSpan.FromMinutes(10);
		private string m_strAutoSaveFilename;

		public AutoSaveEngine(IProjectManager ProjectManager) {
			m_ProjectManager = ProjectManager ?? throw new ArgumentNullException("ProjectManager");
			m_ProjectManager.ProjectNew += ProjectManager_ProjectNew;
			m_ProjectManager.ProjectLoaded += ProjectManager_ProjectLoaded;
			m_ProjectManager.ProjectClosed += ProjectManager_ProjectClosed;

			// Converts the interval to whole milliseconds; an interval under 1 ms becomes 0, which
			// the WinForms Timer rejects.
			m_AutoSaveTimer.Interval = (int)m_AutoSaveInterval.TotalMilliseconds;
			m_AutoSaveTimer.Tick += AutoSaveTimer_Tick;
			// The timer runs from construction, but each tick does nothing until a project event
			// sets a file name.
			m_AutoSaveTimer.Enabled = true;
		}

		public TimeSpan AutoSaveInterval {
			get => m_AutoSaveInterval;
			set {
				m_AutoSaveInterval = value;
				m_AutoSaveTimer.Interval = (int)m_AutoSaveInterval.TotalMilliseconds;
			}
		}

		protected virtual void Dispose(bool disposing) {
			// The flag makes repeated Dispose calls do nothing. Unsubscribing stops the project
			// manager from calling handlers after disposal.
			if ( !m_bDisposed ) {
				if ( disposing ) {
					m_ProjectManager.ProjectNew -= ProjectManager_ProjectNew;
					m_ProjectManager.ProjectLoaded -= ProjectManager_ProjectLoaded;
					m_ProjectManager.ProjectClosed -= ProjectManager_ProjectClosed;

					m_AutoSaveTimer.Dispose();
				}

				m_bDisposed = true;
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public event EventHandler AutoSavedBackup;

		public string CheckForAutoSaves() {
			var objAutoSaveFolder = new DirectoryInfo(GetAutoSaveFolder());

			var objAutosaves = new List<AutosaveItem>();
			try {
				foreach ( FileInfo objFile in objAutoSaveFolder.EnumerateFiles("*.mlpz") ) {
					objAutosaves.Add(new AutosaveItem(objFile.LastWriteTime, objFile.Name, objFile.FullName));
				}

				if ( objAutosaves.Count > 0 ) {
					using ( var objReviewAutosaves = new frmReviewAutosaves(objAutosaves) ) {
						if ( objReviewAutosaves.ShowDialog() == DialogResult.OK ) {
							// If the chosen file is this session's own autosave, the name is
							// cleared so later ticks don't overwrite it and closing the project
							// doesn't delete it.
							if ( string.Equals(objReviewAutosaves.Selected.Filename, m_strAutoSaveFilename + ".mlpz", StringComparison.OrdinalIgnoreCase) ) {
								m_strAutoSaveFilename = string.Empty;
							}

							return objReviewAutosaves.Selected?.Filepath;
						}
					}
				}
			} catch ( DirectoryNotFoundException ) {
				// Not a critical error. Just means no autosaves, probably.
			} catch ( SecurityException ) {
				// Not a critical error. App probably being run by SYSTEM or other account that has no "Application Data" folder.
			}

			// Reached when no .mlpz files exist, the dialog is cancelled, or the folder is missing
			// or can't be accessed.
			return string.Empty;
		}

		public void DiscardAutoSaves() {
			CleanupBackups();
		}

		private void GenerateNewAutoSaveFilePath() {
			// A new GUID per project keeps a session's autosave from overwriting files left by
			// earlier sessions.
			m_strAutoSaveFilename = Guid.NewGuid().ToString();
		}

		private void ProjectManager_ProjectNew(object sender, EventArgs e) {
			GenerateNewAutoSaveFilePath();
		}

		private void ProjectManager_ProjectLoaded(object sender, EventArgs e) {
			GenerateNewAutoSaveFilePath();
		}

		private void ProjectManager_ProjectClosed(object sender, EventArgs e) {
			CleanupBackups();

			m_strAutoSaveFilename = string.Empty;
		}

		private void AutoSaveTimer_Tick(object sender, EventArgs e) {
			if ( !m_bDisposed && !string.IsNullOrEmpty(m_strAutoSaveFilename) ) {
				SaveBackup();

				AutoSavedBackup.Dispatch(this);
			}
		}

		private void SaveBackup() {
			(string objProjectPath, string objBackupPath, string objAutoSaveFolder) = GetPaths();

			if ( !Directory.Exists(objAutoSaveFolder) ) {
				Directory.CreateDirectory(objAutoSaveFolder);
			}

			// Keeps the last good autosave as .bak before SaveAs overwrites the .mlpz, so a failed
			// save still leaves the earlier copy.
			if ( File.Exists(objProjectPath) ) {
				File.Copy(objProjectPath, objBackupPath, true);
			}

			m_ProjectManager.SaveAs(objProjectPath, true, true);
		}

		private void CleanupBackups() {
			// Deletes only this session's .mlpz and .bak files; other sessions' autosaves stay for
			// CheckForAutoSaves to find.
			if ( !m_bDisposed && !string.IsNullOrEmpty(m_strAutoSaveFilename) ) {
				(string objProjectPath, string objBackupPath, string _) = GetPaths();

				if ( File.Exists(objProjectPath) ) {
					File.Delete(objProjectPath);
				}

				if ( File.Exists(objBackupPath) ) {
					File.Delete(objBackupPath);
				}
			}
		}

		/// <summary>
		/// For the name G this returns the Autosave folder, its G.mlpz file and its G.bak file.
		/// </summary>
		private (string ProjectPath, string BackupPath, string AutoSaveFolder) GetPaths() {
			string strAutoSaveFolder = GetAutoSaveFolder();
			string strProjectPath = Path.Combine(strAutoSaveFolder, m_strAutoSaveFilename + ".mlpz");
			string strBackupPath = Path.Combine(strAutoSaveFolder, m_strAutoSaveFilename + ".bak");
			return (strProjectPath, strBackupPath, strAutoSaveFolder);
		}

		private string GetAutoSaveFolder() {
			return Path.Combine(ZENVAREL.Persistence.Storage.UserLocalAppDataPath(), "Autosave");
		}
	}
}
