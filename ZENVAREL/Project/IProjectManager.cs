/*
 * Declares control of a project's lifecycle: new, open, load, save, save-as and close, with events
 * for state changes and each of these steps. Most overloads taking an IProjectPersistenceUI return
 * a bool, while Load and the parameterless New and Save take no UI.
 */
using System;

namespace ZENVAREL.Project
{
	public interface IProjectManager : IProjectFile
	{
		event EventHandler<ProjectStateChangedEventArgs> ProjectStateChanged;

		event EventHandler ProjectNew;

		event EventHandler ProjectLoaded;

		event EventHandler ProjectSaved;

		event EventHandler ProjectClosed;

		bool Save(IProjectPersistenceUI UI);

		bool SaveIfChanged(IProjectPersistenceUI UI);

		bool SaveAs(IProjectPersistenceUI UI);

		void SaveAs(string strFilename, bool bReplace, bool bTemplate = false);

		bool Close(IProjectPersistenceUI UI);

		bool New(IProjectPersistenceUI UI, string strTemplateFilePath = null);

		void New();

		void Save();

		void Open(IProjectPersistenceUI UI);

		void Open(IProjectPersistenceUI UI, string strPath);

		void Load(string strPath, bool bTemplate = false);
	}
}
