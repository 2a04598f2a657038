using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Timers;

using ZENVAREL.Persistence;

using NLog;

namespace ZENVAREL.CoreInterface
{
    /// <summary> A template file manager. </summary>
    class TemplateFileManager : IDisposable
    {
        readonly List<TemplateFile> m_Templates = new List<TemplateFile>();
        readonly FileSystemWatcher m_Watcher;
        readonly SynchronizationContext m_Context;
        readonly System.Timers.Timer m_WatchTimer;
        readonly bool m_bIncludeUserTemplates;

        /// <summary> Constructor. </summary>
        public TemplateFileManager(bool bIncludeUserTemplates)
        {
            // Watcher and timer events arrive on other threads. Posting to this context keeps list
            // changes and template events on the constructing thread.
            m_Context = SynchronizationContext.Current;
            try
            {
                m_bIncludeUserTemplates = bIncludeUserTemplates;
                if (!Directory.Exists(UserTemplatePath))
                    Directory.CreateDirectory(UserTemplatePath);

                // Only last-write changes are reported. The watcher stays disabled until
                // NotifyChanges is set true.
                m_Watcher = new FileSystemWatcher(UserTemplatePath)
                            {
                                NotifyFilter = NotifyFilters.LastWrite,
                                IncludeSubdirectories = false,
                            };
                m_Watcher.Changed += Watcher_Changed;

                // Polls every 20 seconds (20000 ms). The application folder is not watched, so
                // this poll is the only way its changes are picked up.
                m_WatchTimer = new System.Timers.Timer(20000)
                               {
                                   AutoReset = true,
                               };
                m_WatchTimer.Elapsed += WatchTimer_Elapsed;
            }
            catch (IOException ex)
            {
                LogManager.GetCurrentClassLogger().Info(ex, "Constructor");
            }
            // Runs even if setting up the watcher failed, so the list is still filled from the
            // folders that exist.
            UpdateTemplateList();
        }

        /// <summary> Stops watching the user template folder and releases the watcher. </summary>
        public void Dispose()
        {
            if (m_Watcher == null)
                return;
            m_Watcher.Changed -= Watcher_Changed;
            m_Watcher.Dispose();
            if (m_WatchTimer == null)
                return;
            m_WatchTimer.Elapsed -= WatchTimer_Elapsed;
            m_WatchTimer.Dispose();
        }

        /// <summary> Gets the full, absolute, path to the user template folder. </summary>
        /// <value> The full pathname of the user template path folder. </value>
        public static string UserTemplatePath
        {
            get { return Path.Combine(Persistence.Storage.UserAppDataPath(), "Templates"); }
        }

        /// <summary> Gets the full, absolute, path to the application template folder. </summary>
        /// <value> The full pathname of the application template folder. </value>
        public static string ApplicationTemplatePath
        {
            get { return Path.Combine(System.Windows.Forms.Application.StartupPath, @"Templates"); }
        }

        /// <summary> Gets the templates. </summary>
        /// <value> The templates. </value>
        public IReadOnlyList<TemplateFile> Templates
        {
            get { return m_Templates; }
        }

        /// <summary> Event queue for all listeners interested in TemplateAdded events. </summary>
        public event EventHandler<TemplateFileArgs> TemplateAdded;

        void AddTemplate(TemplateFile tf)
        {
            m_Templates.Add(tf);
            EventHelper.Dispatch(TemplateAdded, this, () => new TemplateFileArgs(tf));
        }

        void RemoveTemplate(TemplateFile tf)
        {
            m_Templates.Remove(tf);
            EventHelper.Dispatch(TemplateRemoved, this, () => new TemplateFileArgs(tf));
        }

        /// <summary> Event queue for all listeners interested in TemplateRemoved events. </summary>
        public event EventHandler<TemplateFileArgs> TemplateRemoved;

        /// <summary> Gets or sets a value indicating whether changes to the folder contents are watched. </summary>
        /// <value> true if changes are watched, false if not. </value>
        public bool NotifyChanges
        {
            get { return m_Watcher.EnableRaisingEvents; }
            set
            {
                m_Watcher.EnableRaisingEvents = value;
                m_WatchTimer.Enabled = value;
            }
        }

        void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Several rapid changes may queue several updates. That is harmless because files
            // already listed are skipped.
            m_Context.Post(o => UpdateTemplateList(), null);
        }

        void WatchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            m_Context.Post(o => UpdateTemplateList(), null);
        }

        void UpdateTemplateList()
        {
            // Goners are collected first because removing from the list while the foreach
            // enumerates it would throw.
            var goners = new List<TemplateFile>();
            try
            {
                foreach (TemplateFile template in Templates)
                {
                    // Default templates have no folder, and GetFolder would throw for them, so
                    // they are never checked or removed here.
                    if ((template.Kind != TemplateFileKind.Default) && !File.Exists(GetTemplatePath(template)))
                        goners.Add(template);
                }

                goners.ForEach(x => RemoveTemplate(x));

                // User templates are scanned before application ones, so they are added to the
                // list first.
                if (m_bIncludeUserTemplates)
                {
                    AddMissingFiles(UserTemplatePath, "*.mlx", TemplateFileKind.User);
                    AddMissingFiles(UserTemplatePath, "*.mlpz", TemplateFileKind.User);
                }
                AddMissingFiles(ApplicationTemplatePath, "*.mlx", TemplateFileKind.Application);
                AddMissingFiles(ApplicationTemplatePath, "*.mlpz", TemplateFileKind.Application);
            }
            catch (IOException ex)
            {
                // An IOException ends the scan partway. Templates already added stay, and the next
                // update tries again.
                LogManager.GetCurrentClassLogger().Info(ex, "UpdateTemplateList");
            }
        }

        void AddMissingFiles(string strFolder, string strExtension, TemplateFileKind tfk)
        {
            string[] astrFiles = Directory.GetFiles(strFolder, strExtension, SearchOption.TopDirectoryOnly);
            foreach (string strFile in astrFiles)
            {
                if (TemplateIsPresent(strFile))
                    continue;

                AddTemplate(new TemplateFile(strFile, tfk));
            }
        }

        bool TemplateIsPresent(string strFilePath)
        {
            foreach (TemplateFile template in Templates)
            {
                // Matching ignores case, as Windows file names do, so the same file is never
                // listed twice.
                if (string.Equals(template.FilePath, strFilePath, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        public static string GetUserTemplatePath(string strFilename)
        {
            // For example, "Sales" gives the file Sales.mlpz inside UserTemplatePath.
            return Path.Combine(UserTemplatePath, strFilename + ".mlpz");
        }

        /// <summary> Gets the full, absolute, path to the file of the specified template. </summary>
        /// <param name="tf"> The template. </param>
        /// <returns> The template path. </returns>
        public string GetTemplatePath(TemplateFile tf)
        {
            if (tf == null)
                throw new ArgumentNullException("tf");
            // When FilePath is already rooted, Path.Combine returns it unchanged and the folder is
            // ignored.
            return Path.Combine(GetFolder(tf.Kind), tf.FilePath);
        }

        string GetFolder(TemplateFileKind tfk)
        {
            switch (tfk)
            {
                case TemplateFileKind.Application:
                    return ApplicationTemplatePath;
                case TemplateFileKind.User:
                    return UserTemplatePath;
                default:
                    // Default and any other kind land here.
                    throw new ArgumentOutOfRangeException(string.Format("{0} is not supported", tfk));
            }
        }
    }
}
