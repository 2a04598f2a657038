/*
 * Manages one Arduino library directory on disk: checking that it exists, reading its
 * library.properties, replacing it with a copy of another library directory, and deleting it.
 * Unless forced, UpdateFrom compares versions. It then moves the current directory aside to a
 * sibling with an -old suffix, copies the source in, and deletes the backup. PropertyFileException
 * is an exception type that carries the path of the library involved.
 */
using Microsoft.VisualBasic.FileIO;
using NLog;
using System;
using System.IO;

namespace ArduinoIntegration
{
    public class PropertyFileException : ApplicationException
    {
        public PropertyFileException() : base()
        {
        }

        public PropertyFileException(string strMessage, string strLibraryPath) : base(strMessage)
        {
            LibraryPath = strLibraryPath;
        }

        public PropertyFileException(string message, string strLibraryPath, Exception innerException) : base(message, innerException)
        {
            LibraryPath = strLibraryPath;
        }

        public string LibraryPath { get; }

        
    }


    public class LibraryInstallation
    {
        public LibraryInstallation(string strLibraryPath)
        {
            LibraryPath = strLibraryPath;
        }

        public string LibraryPath { get; }

        public bool IsInstalled()
        {
            return (!string.IsNullOrEmpty(LibraryPath) && Directory.Exists(LibraryPath));
        }

        public LibraryProperties GetProperties()
        {
            return new LibraryProperties(Path.Combine(LibraryPath, "library.properties"));
        }

        public bool UpdateFrom(LibraryInstallation Source, bool bForce = false)
        {
            if (!bForce)
            {
                var semvThis = GetVersionOrDefault();
                var propSource = Source.GetProperties();
                var semvSource = propSource.Version;
                // Update only when the source is strictly newer; a missing or unreadable local
                // library counts as 0.0.0. For example, local 1.2.0 against source 1.3.0 updates,
                // while equal versions do not.
                bForce = semvSource.CompareSortOrderTo(semvThis) > 0;
                LogManager.GetCurrentClassLogger().Info(string.Format("Updating {0} from version {1} to version {2}",
                    propSource.Name, semvThis, semvSource));
            }
            if (bForce)
            {
                string backName = Path.GetFileName(LibraryPath) + "-old";
                string backupDir = Path.Combine(Path.GetDirectoryName(LibraryPath), backName);
                // Any backup left from an earlier run is cleared first so the rename has a free
                // name; RenameDirectory takes a bare new name, hence backName rather than a full
                // path.
                DeleteDirectoryIfExists(backupDir);
                bool bRenamed = RenameDirectoryIfExists(LibraryPath, backName);

                FileSystem.CopyDirectory(Source.LibraryPath, LibraryPath);

                // If the copy throws, this is skipped and the -old directory keeps the previous
                // contents.
                if (bRenamed)
                {
                    DeleteDirectoryIfExists(backupDir);
                }
            }
            return bForce;
        }

        private bool RenameDirectoryIfExists(string strSource, string strDestination)
        {
            try
            {
                FileSystem.RenameDirectory(strSource, strDestination);
                return true;
            }
            catch (System.IO.DirectoryNotFoundException) {
                // do nothing, the library didn't exist already
            }
            return false;
        }

        private void DeleteDirectoryIfExists(string strSource)
        {
            try
            {
                FileSystem.DeleteDirectory(strSource, Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.DeleteAllContents);
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                // do nothing, the library didn't exist already
            }
        }

        public void Remove()
        {
            if (System.IO.Directory.Exists(LibraryPath))
            {
                FileSystem.DeleteDirectory(LibraryPath, Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.DeleteAllContents);
            }
        }

        /// <summary>
        /// Returns 0.0.0 when reading the directory, the properties file or its contents fails with
        /// one of the caught exceptions, so the update check can still compare versions.
        /// </summary>
        private Semver.SemVersion GetVersionOrDefault()
        {
            try
            {
                return GetProperties().Version;
            }
            catch (System.IO.DirectoryNotFoundException)
            {
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (PropertyFileException)
            {
            }
            return new Semver.SemVersion(0);
        }
    }
}
