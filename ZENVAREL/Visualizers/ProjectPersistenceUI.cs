/*
 * Connects the project manager to the user for file operations. It asks for file names with open
 * and save dialogs and asks whether to keep changes through a dialog owned by the parent form. The
 * menu-facing commands New, Open, Save, SaveAs and SaveIfChanged each get the IProjectManager from
 * the component's Site and pass this object in as the UI. Some of them turn selected exceptions
 * into error message boxes. Each dialog remembers its last chosen filter index in a file-dialog
 * registry subkey, kept separately for open and save. Recent-file requests go through the same
 * Open path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers {
	public class ProjectPersistenceUI : Component, Project.IProjectPersistenceUI, Project.IProjectPersistence, ZENVAREL.Persistence.IRecentFilesHost {
		private readonly Form m_frmParentForm;
		/// <summary>
		/// Optional; when null, the save-changes dialog gets an empty list of changed items.
		/// </summary>
		private readonly Func<IEnumerable<string>> m_fnDirtyItemProvider;

		public ProjectPersistenceUI(Form frmParent,
			string strDefaultExtension,
			string strOpenFileFilter,
			int nDefaultOpenFilterIndex,
			string strSaveFileFilter,
			int nDefaultSaveFilterIndex,
			Func<IEnumerable<string>> fnDirtyItemProvider
		) {
			if (frmParent == null) throw new ArgumentNullException(nameof(frmParent));

			m_frmParentForm = frmParent;
			m_strDefaultExtension = strDefaultExtension;
			m_strSaveFileFilter = strSaveFileFilter;
			m_strOpenFileFilter = strOpenFileFilter;
			m_nDefaultOpenFilterIndex = nDefaultOpenFilterIndex;
			m_nDefaultSaveFilterIndex = nDefaultSaveFilterIndex;
			m_fnDirtyItemProvider = fnDirtyItemProvider;
		}

		#region Implementation of IProjectPersistenceUI

		/// <summary>
		/// Only Open and Save prompts are handled; any other PromptType throws
		/// InvalidOperationException.
		/// </summary>
		bool Project.IProjectPersistenceUI.PromptForFilename(Project.PromptType Type, ref string strFilePath) {
			switch (Type) {
				case Project.PromptType.Open:
					return PromptOpen(ref strFilePath);
				case Project.PromptType.Save:
					return PromptSave(ref strFilePath);
				default:
					throw new InvalidOperationException(string.Format("Unexpected type: {0}", Type));
			}
		}

		Project.QueryResult Project.IProjectPersistenceUI.QuerySaveChanges(
				Project.IProjectFile Project) {
			List<string> lstDirtyItems = new List<string>();
			if (m_fnDirtyItemProvider != null) lstDirtyItems.AddRange(m_fnDirtyItemProvider());
			using (Dialog.frmSaveChanges frmPrompt =
					new Dialog.frmSaveChanges(lstDirtyItems, Project.Filename)) {
				// OK and Yes both mean save, No means discard, and any other result, such as
				// Cancel or closing the dialog, cancels the operation.
				switch (frmPrompt.ShowDialog(m_frmParentForm)) {
					case DialogResult.OK:
					case DialogResult.Yes:
						return ZENVAREL.Project.QueryResult.Save;
					case DialogResult.No:
						return ZENVAREL.Project.QueryResult.Discard;
					default:
						return ZENVAREL.Project.QueryResult.Cancel;
				}
			}
		}

		#endregion

		/// <summary>
		/// Registry subkey and value names under which the last chosen filter indices are kept.
		/// </summary>
		private const string RK_FileDialog = "file-dialog";
		private const string RV_SaveFilterIndex = "save-filter-index";
		private const string RV_OpenFilterIndex = "open-filter-index";
		private readonly string m_strDefaultExtension = null;
		private readonly string m_strSaveFileFilter = null;
		private readonly int m_nDefaultSaveFilterIndex = 0;
		private readonly string m_strOpenFileFilter = null;
		private readonly int m_nDefaultOpenFilterIndex = 0;

		private bool PromptOpen(ref string strFilePath) {
			using (OpenFileDialog ofd = new OpenFileDialog()) {
				// If the user registry is unavailable, the key is null and the dialog runs with
				// the default filter index, saving nothing.
				using (Microsoft.Win32.RegistryKey rkSettings = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false)?.CreateSubKey(RK_FileDialog)) {
					ofd.DefaultExt = m_strDefaultExtension;
					ofd.Filter = m_strOpenFileFilter;
					ofd.FilterIndex = m_nDefaultOpenFilterIndex;
					// The stored value overrides the default. Example: default 1, stored 2, the
					// dialog opens on the second filter, since FilterIndex counts from 1. When the
					// value is absent, GetValue returns the default just set.
					ofd.FilterIndex = (int)(rkSettings?.GetValue(RV_OpenFilterIndex, ofd.FilterIndex) ?? ofd.FilterIndex);
					if (ofd.ShowDialog(m_frmParentForm) == DialogResult.OK) {
						strFilePath = ofd.FileName;
						// Written only after OK, as a DWord so the int cast above reads it back.
						rkSettings?.SetValue(RV_OpenFilterIndex, ofd.FilterIndex, Microsoft.Win32.RegistryValueKind.DWord);
						return true;
					}
				}
			}
			return false;
		}

		private bool PromptSave(ref string strFilePath) {
			using (SaveFileDialog sfd = new SaveFileDialog()) {
				// Same scheme as PromptOpen, with its own value, so open and save remember
				// different filters.
				using (Microsoft.Win32.RegistryKey rkSettings = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false)?.CreateSubKey(RK_FileDialog)) {
					sfd.DefaultExt = m_strDefaultExtension;
					sfd.Filter = m_strSaveFileFilter;
					sfd.FilterIndex = m_nDefaultSaveFilterIndex;
					sfd.FilterIndex = (int)(rkSettings?.GetValue(RV_SaveFilterIndex, sfd.FilterIndex) ?? sfd.FilterIndex);
					if (sfd.ShowDialog(m_frmParentForm) == DialogResult.OK) {
						strFilePath = sfd.FileName;
						rkSettings?.SetValue(RV_SaveFilterIndex, sfd.FilterIndex, Microsoft.Win32.RegistryValueKind.DWord);
						return true;
					}
				}
			}
			return false;
		}

		public void New() {
			try {
				// Unknown-visualizer and missing-file errors become message boxes; any other
				// exception propagates to the caller.
				Site.Require<Project.IProjectManager>(pm => pm.New(this, null));
			} catch (Visualizers.Factory.UnknownVisualizersException e) {
				ReportError(e.Message);
			} catch (System.IO.FileNotFoundException e) {
				ReportError(e.Message);
			}
		}

		public void New(string strTemplateFile) {
			try {
				Site.Require<Project.IProjectManager>(pm => pm.New(this, strTemplateFile));
			} catch (Visualizers.Factory.UnknownVisualizersException e) {
				ReportError(e.Message);
			} catch (System.IO.FileNotFoundException e) {
				ReportError(e.Message);
			}
		}

		public void Open() {
			try {
				// This overload also reports unsupported file extensions, which Open(string) lets
				// propagate.
				Site.Require<Project.IProjectManager>(pm => pm.Open(this));
			} catch (Visualizers.Factory.UnknownVisualizersException e) {
				ReportError(e.Message);
			} catch (System.IO.FileNotFoundException e) {
				ReportError(e.Message);
			} catch (Project.UnsupportedExtensionException e) {
				ReportError(e.Message);
			}
		}

		public void Open(string strPath) {
			try {
				Site.Require<Project.IProjectManager>(pm => pm.Open(this, strPath));
			} catch (Visualizers.Factory.UnknownVisualizersException e) {
				ReportError(e.Message);
			} catch (System.IO.FileNotFoundException e) {
				ReportError(e.Message);
			}
		}

		public void Save() {
			try {
				// Only an unsupported extension is reported here; SaveAs below catches nothing.
				Site.Require<Project.IProjectManager>(pm => pm.Save(this));
			} catch (Project.UnsupportedExtensionException e) {
				ReportError(e.Message);
			}
		}

		public void SaveAs() {
			Site.Require<Project.IProjectManager>(pm => pm.SaveAs(this));
		}

		public bool SaveIfChanged() {
			bool bResult = false;
			// The lambda writes the captured local, so false is returned unless the callback runs
			// and the manager reports a save.
			Site.Require<Project.IProjectManager>(pm => bResult = pm.SaveIfChanged(this));
			return bResult;
		}

		private void ReportError(string strMessage) {
			// Shown modally over the parent form with the application's product name as the
			// caption.
			MessageBox.Show(m_frmParentForm, strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void OpenRecentFile(string strPath) {
			Open(strPath);
		}
	}
}
