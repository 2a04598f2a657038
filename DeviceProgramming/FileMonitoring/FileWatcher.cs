/*
 * Tracks one file's last-write time through two sources, a FileSystemWatcher change notification
 * and a 500 ms polling timer, which both feed CheckFileTime. CheckFileTime compares the file's
 * current time with the stored m_dtLastModified and, when they differ, records the new time and
 * raises ModifiedTimeChanged. Setting WatchedFilePath points the watcher at the file's directory
 * and name. Dispose unhooks and releases both sources, and after that the remaining handlers do
 * nothing.
 */
using System;
using System.IO;
using System.Timers;
using ZENVAREL;

namespace DeviceProgramming.FileMonitoring
{
    public class FileWatcher : IDisposable
    {
        public FileWatcher()
        {
            m_dtLastModified = DateTime.MinValue;

            m_Watcher = new FileSystemWatcher();
            m_Watcher.NotifyFilter = NotifyFilters.LastWrite;
            m_Watcher.IncludeSubdirectories = false;
            m_Watcher.Changed += Watcher_Changed;

            // The timer starts before any path is set. While the path is empty and no time has
            // been recorded, each tick passes through CheckFileTime without raising anything.
            m_WatchTimer = new Timer(500);
            m_WatchTimer.AutoReset = true;
            m_WatchTimer.Elapsed += WatchTimer_Elapsed;
            m_WatchTimer.Enabled = true;
        }

        public FileWatcher(string strPath)
            : this()
        {
            WatchedFilePath = strPath;
        }

        public string WatchedFilePath
        {
            get
            {
                return m_strFilePath;
            }
            set
            {
                if (m_bDisposed)
                    throw new ObjectDisposedException("FileWatcher");

                // The comparison ignores case, so assigning the same path in a different case does
                // nothing: the watcher is not reset and the recorded time is kept.
                if (!string.Equals(m_strFilePath, value, StringComparison.OrdinalIgnoreCase))
                {
                    m_strFilePath = value;

                    try
                    {
                        // Both sources are stopped before reconfiguring. They stay off when the
                        // new path is null or empty, or when an ArgumentException skips the
                        // re-enable, even though m_strFilePath already holds the new value.
                        m_WatchTimer.Enabled = false;
                        m_Watcher.EnableRaisingEvents = false;

                        if (!string.IsNullOrEmpty(m_strFilePath))
                        {
                            // For "C:\data\a.bin", the root is "C:\" and the directory is
                            // "C:\data". Combining them gives "C:\data" because the rooted
                            // directory wins, and the filter becomes "a.bin".
                            string strPath = Path.GetPathRoot(m_strFilePath);
                            string strDir = Path.GetDirectoryName(m_strFilePath);
                            m_Watcher.Path = Path.Combine(strPath, strDir);
                            m_Watcher.Filter = Path.GetFileName(m_strFilePath);

                            m_WatchTimer.Enabled = true;
                            m_Watcher.EnableRaisingEvents = true;
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }
        }

        public event EventHandler<FileWatcherEventArgs> ModifiedTimeChanged;

        private void RaiseModifiedTimeChanged(DateTime dtModified, bool bPolling)
        {
            if (!m_bDisposed)
            {
                // The time is stored before dispatch, so a later check that sees the same time
                // raises nothing.
                m_dtLastModified = dtModified;
                EventHelper.Dispatch(ModifiedTimeChanged, this, () => new FileWatcherEventArgs(WatchedFilePath, dtModified, bPolling));
            }
        }

        private void WatchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!m_bDisposed)
                CheckFileTime(true);
        }

        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (!m_bDisposed)
                CheckFileTime(false);
        }

        private void CheckFileTime(bool bPolling)
        {
            try
            {
                if (!string.IsNullOrEmpty(WatchedFilePath))
                {
                    // For a missing file, GetLastWriteTime returns a fixed default time rather
                    // than throwing, so a deletion shows up as one change.
                    DateTime dtFile = File.GetLastWriteTime(WatchedFilePath);
                    if (dtFile != m_dtLastModified)
                        RaiseModifiedTimeChanged(dtFile, bPolling);
                }
                else if (m_dtLastModified != DateTime.MinValue)
                    RaiseModifiedTimeChanged(m_dtLastModified, bPolling);
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (PathTooLongException)
            {
            }
            catch (NotSupportedException)
            {
            }
        }

        public void Dispose()
        {
            if (!m_bDisposed)
            {
                if (m_Watcher != null)
                {
                    m_Watcher.Changed -= Watcher_Changed;
                    m_Watcher.Dispose();
                }

                if (m_WatchTimer != null)
                {
                    m_WatchTimer.Elapsed -= WatchTimer_Elapsed;
                    m_WatchTimer.Dispose();
                }
            }

            // Set after cleanup, so a repeated Dispose skips the unhooking.
            m_bDisposed = true;
        }

        private bool m_bDisposed;

        private readonly FileSystemWatcher m_Watcher;
        private readonly Timer m_WatchTimer;
        private string m_strFilePath;
        private DateTime m_dtLastModified;
    }

    public class FileWatcherEventArgs : EventArgs
    {
        public string FilePath { get; private set; }
        public DateTime Modified { get; private set; }
        /// <summary>
        /// True when the timer triggered the check, false when the watcher notification did.
        /// </summary>
        public bool Polling { get; }

        public FileWatcherEventArgs(string strFilePath, DateTime dtModified, bool bPolling)
        {
            FilePath = strFilePath;
            Modified = dtModified;
            Polling = bPolling;
        }
    }
}
