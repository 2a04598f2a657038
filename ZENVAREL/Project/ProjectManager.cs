/*
 * Tracks the current project's path and dirty flag and runs the new, open, save and close steps.
 * Files are read and written by a persistence engine chosen by file extension, and the application
 * components manager is told about closing, new projects, and the start and end of each load. The
 * overloads that take a UI first ask the components whether closing may go ahead, then ask the
 * user about unsaved changes; the other overloads act without asking. Changes to the path or the
 * dirty flag raise ProjectStateChanged.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;

using ZENVAREL.Persistence;

namespace ZENVAREL.Project
{
    public class ProjectManager : Component, IProjectManager, IProjectFile
	{
		private bool m_bDirty;
		private string m_strProjectPath = string.Empty;
		private readonly ApplicationProjectComponentsManager m_AppComponentsManager = new ApplicationProjectComponentsManager();

		private readonly PersistenceEngineManager m_PersistenceEngineManager = new PersistenceEngineManager();


        public ProjectManager()
        {
        }

        /// <summary>
        /// Disposing closes the project, so components are told and ProjectClosed is raised; the
        /// finalizer path skips this.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                DoClose();
            }

            base.Dispose(disposing);
        }

        public override ISite Site
        {
            get { return base.Site; }
            set {
                // Services are removed from the outgoing site before the new site is assigned and
                // added to the new one afterwards, each with promotion to parent containers; a
                // null site on either side is skipped.
                if(base.Site != null)
                {
                    base.Site.Expect<IServiceContainer>(ServiceContainer => {
                        ServiceContainer.RemoveService(typeof(IProjectManager), true);
                        ServiceContainer.RemoveService(typeof(IProjectFile), true);
                        ServiceContainer.RemoveService(typeof(IApplicationProjectComponentsManager), true);
                    });
                }

                base.Site = value;

                if(base.Site != null)
                {
                    base.Site.Expect<IServiceContainer>(ServiceContainer => {
                        ServiceContainer.AddService(typeof(IProjectManager), this, true);
                        ServiceContainer.AddService(typeof(IProjectFile), this, true);
                        ServiceContainer.AddService(typeof(IApplicationProjectComponentsManager), m_AppComponentsManager, true);
                    });
                }
            }
        }

        public string ProjectPath
        {
            get { return m_strProjectPath; }
            private set
            {
                // Paths that differ only in case count as equal, so changing C:\A.prj to c:\a.prj
                // neither stores the new casing nor raises ProjectStateChanged.
                if(!string.Equals(m_strProjectPath, value, StringComparison.OrdinalIgnoreCase))
                {
                    m_strProjectPath = value;
                    RaiseProjectStateChanged();
                }
            }
        }

        /// <summary>
        /// Both return an empty string for an unsaved project instead of passing an empty path to
        /// Path.
        /// </summary>
        public string Filename => string.IsNullOrEmpty(ProjectPath) ? string.Empty: Path.GetFileNameWithoutExtension(ProjectPath);

        public string ProjectFolder => string.IsNullOrEmpty(ProjectPath) ? string.Empty: Path.GetDirectoryName(ProjectPath);

        public bool Dirty
        {
            get { return m_bDirty; }
            set
            {
                if(m_bDirty != value)
                {
                    m_bDirty = value;
                    RaiseProjectStateChanged();
                }
            }
        }

        public void MarkDirty()
        {
            Dirty = true;
        }

        private void MarkClean()
        {
            Dirty = false;
        }

        public bool HasBeenSaved => !string.IsNullOrEmpty(ProjectPath);

        /// <summary>
        /// False for an unsaved project or a file that no longer exists; otherwise reads the file's
        /// ReadOnly attribute each time it is called.
        /// </summary>
        public bool IsReadOnly
        {
            get {
                if(!string.IsNullOrEmpty(ProjectPath) && File.Exists(ProjectPath))
                {
                    var ProjectFileInfo = new FileInfo(ProjectPath);
                    return (ProjectFileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                }

                return false;
            }
        }

        #region ProjectEvents

        public event EventHandler ProjectNew;
        public event EventHandler ProjectLoaded;
        public event EventHandler ProjectSaved;
        public event EventHandler ProjectClosed;
        public event EventHandler<ProjectStateChangedEventArgs> ProjectStateChanged;

        /// <summary>
        /// The event args carry this manager as the state, so handlers can read its path and dirty
        /// flag.
        /// </summary>
        private void RaiseProjectStateChanged()
        {
            ProjectStateChanged?.Invoke(this, new ProjectStateChangedEventArgs {State = this});
        }

        private void RaiseProjectNew()
        {
            EventHelper.Dispatch(ProjectNew, this);
        }

        private void RaiseProjectLoaded()
        {
            EventHelper.Dispatch(ProjectLoaded, this);
        }

        private void RaiseProjectSaved()
        {
            EventHelper.Dispatch(ProjectSaved, this);
        }

        private void RaiseProjectClosed()
        {
            EventHelper.Dispatch(ProjectClosed, this);
        }

        #endregion

        public IApplicationProjectComponentsManager ApplicationProjectComponents => m_AppComponentsManager;

        public PersistenceEngineManager PersistenceEngines => m_PersistenceEngineManager;

        /// <summary>
        /// Closes without asking about unsaved changes, then starts a new project.
        /// </summary>
        public void New()
        {
            DoClose();
            DoNew();
        }

        /// <summary>
        /// Components reset first, then the overridable hook, then the event; Dirty is cleared
        /// last, so changes made by handlers during setup don't leave the new project dirty.
        /// </summary>
        private void DoNew()
        {
            m_AppComponentsManager.DoNew();

            DoProjectNew();
            RaiseProjectNew();

            // So it's not dirty as soon as it's started
            Dirty = false;
        }

        /// <summary>
        /// Returns false when a component or the user cancels the close. With a template path, the
        /// template is loaded without taking on its path, so the project stays unsaved;
        /// ProjectLoaded is raised instead of ProjectNew.
        /// </summary>
        public bool New(IProjectPersistenceUI UI, string strTemplateFilePath = null)
        {
            // Ask If Dirty
            if(Close(UI) == false)
                return false;

            if(string.IsNullOrEmpty(strTemplateFilePath))
            {
                New();
            }
            else
            {
                DoOpen(strTemplateFilePath, true);
            }

            return true;
        }

        protected virtual void DoProjectNew()
        {
        }

        /// <summary>
        /// With no UI there is no prompt, so an unsaved project throws FileNotFoundException
        /// instead of asking for a name.
        /// </summary>
        public void Save()
        {
            if(string.IsNullOrEmpty(m_strProjectPath))
                throw new FileNotFoundException();

            SaveAs(m_strProjectPath, false, false);
        }

        public bool Save(IProjectPersistenceUI UI)
        {
            // A read-only file is handled like an unsaved project, and the user is asked for a new
            // name. Returns false only when that prompt is cancelled.
            if(string.IsNullOrEmpty(m_strProjectPath) || IsReadOnly)
                return SaveAs(UI);

            SaveAs(m_strProjectPath, false, false);
            return true;
        }

        /// <summary>
        /// Unlike Close, this never closes the project; it returns true when it is fine to go on,
        /// including when the user chooses not to save.
        /// </summary>
        public bool SaveIfChanged(IProjectPersistenceUI UI)
        {
            // Check project add ins
            if(!m_AppComponentsManager.QueryClose())
                return false;

            if(m_bDirty)
            {
                var Result = UI.QuerySaveChanges(this);
                switch(Result)
                {
                    case QueryResult.SaveChanges:
                        return Save(UI);

                    case QueryResult.DontSaveChanges:
                        return true;

                    case QueryResult.Cancel:
                        return false;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(Result));
                }
            }

            return true;
        }

        public bool SaveAs(IProjectPersistenceUI UI)
        {
            // Ask the filename
            var strPath = m_strProjectPath;
            // The prompt starts from the current path, which is empty for an unsaved project; a
            // confirmed name is saved with replacement allowed.
            if(UI.PromptForFilename(PromptType.Save, ref strPath))
            {
                SaveAs(strPath, true, false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// With bTemplate set, the file is written without taking on its path or clearing the dirty
        /// flag.
        /// </summary>
        public void SaveAs(string strFilename, bool bReplace, bool bTemplate = false)
        {
            DoProjectSaveAs(strFilename, bReplace, bTemplate);
        }

        public void Open(IProjectPersistenceUI UI)
        {
            var strPath = string.Empty;
            if(UI.PromptForFilename(PromptType.Open, ref strPath))
            {
                Open(UI, strPath);
            }
        }

        /// <summary>
        /// Nothing is opened if closing the current project is cancelled.
        /// </summary>
        public void Open(IProjectPersistenceUI UI, string strFilename)
        {
            if(Close(UI))
            {
                DoOpen(strFilename, false);
            }
        }

        /// <summary>
        /// Closes without asking, so unsaved changes are discarded.
        /// </summary>
        public void Load(string strFilename, bool bTemplate = false)
        {
            DoClose();
            DoOpen(strFilename, bTemplate);
        }

        public bool Close(IProjectPersistenceUI UI)
        {
            // Check project add in's
            if(!m_AppComponentsManager.QueryClose())
                return false;

            // Ask If Dirty
            if(m_bDirty)
            {
                // SaveChanges closes the project only if the save succeeds; cancelling the save-as
                // prompt keeps the project open and returns false.
                var Result = UI.QuerySaveChanges(this);

                switch(Result)
                {
                    case QueryResult.SaveChanges:
                        if(Save(UI))
                        {
                            DoClose();
                            return true;
                        }

                        return false;

                    case QueryResult.DontSaveChanges:
                        DoClose();
                        return true;

                    case QueryResult.Cancel:
                        return false;
                    default:
                        throw new InvalidOperationException("Unknown case");
                }
            }

            DoClose();
            return true;
        }

        /// <summary>
        /// Components close first, then the path is cleared, which raises ProjectStateChanged, then
        /// ProjectClosed fires, and the clean flag is set last.
        /// </summary>
        private void DoClose()
        {
            m_AppComponentsManager.DoClose();

            ProjectPath = string.Empty;

            RaiseProjectClosed();

            // Mark as clean	
            MarkClean();
        }

        protected virtual void DoProjectSaveAs(string strFilename, bool bReplace, bool bTemplate)
        {
            var strExtension = Path.GetExtension(strFilename);

            // The engine is chosen only by extension: for C:\Work\demo.prj, Path.GetExtension
            // gives ".prj". An extension with no engine throws before anything is written.
            var PersistenceEngine = m_PersistenceEngineManager.Find(strExtension);
            if(PersistenceEngine == null)
                throw new InvalidFileFormatException(strExtension, strFilename);

            PersistenceEngine.Save(strFilename, bReplace, bTemplate);

            // Template saves leave the path, the recent-files list and the dirty flag as they
            // were, but still raise ProjectSaved.
            if(!bTemplate)
            {
                ProjectPath = strFilename;
                Site.Optionally<IRecentFilesTracking>(rft=>rft.AddFilePath(strFilename));

                MarkClean();
            }

            RaiseProjectSaved();
        }

        private void DoOpen(string strFilename, bool bTemplate)
        {
            try
            {
                // Save the project path now, so that it can be used during project load.
                if(!bTemplate)
                {
                    // Writing the field skips the ProjectPath setter, so this path change raises
                    // no ProjectStateChanged.
                    m_strProjectPath = strFilename;
                }

                var stopwatch = Stopwatch.StartNew();
                DoProjectOpen(strFilename, bTemplate);
                if(!bTemplate)
                {
                    Site.Optionally<IRecentFilesTracking>(rft=>rft.AddFilePath(strFilename));
                }

                stopwatch.Restart();

                // Mark the project as clean
                MarkClean();

                stopwatch.Restart();
                RaiseProjectLoaded();
            }
            catch(FileNotFoundException)
            {
                // A missing file is also removed from the recent-files list; on any failure the
                // path is cleared and the original exception is rethrown.
                m_strProjectPath = string.Empty;
                Site.Optionally<IRecentFilesTracking>(rft=>rft.RemoveFilePath(strFilename));

                throw;
            }
            catch
            {
                m_strProjectPath = string.Empty;

                throw;
            }
        }

        protected void DoProjectOpen(string strFilename, bool bTemplate)
        {
            var strExtension = Path.GetExtension(strFilename);

            var PersistenceEngine = m_PersistenceEngineManager.Find(strExtension);
            if(PersistenceEngine == null)
                throw new UnsupportedExtensionException(strFilename, strExtension);

            // Once an engine is found, DoLoadComplete runs even if Load throws, so each
            // DoLoadStarted is matched by exactly one DoLoadComplete.
            m_AppComponentsManager.DoLoadStarted();
            try
            {
                PersistenceEngine.Load(strFilename, bTemplate);
            }
            finally
            {
                m_AppComponentsManager.DoLoadComplete();
            }
        }
    }
}
