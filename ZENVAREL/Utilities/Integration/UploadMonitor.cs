/*
 * Tracks one upload tool executable that can be replaced by a wrapper program, together with the
 * backup path where the original tool is kept. The constructor records the wrapper source, target
 * and backup paths, then reads file version info once to set InstallStatus. Update backs up the
 * original once and copies the wrapper over the target, and Remove copies the backup back and
 * deletes it. Status is never re-read after construction, so UploadMonitorInstaller rebuilds its
 * monitors after changing files in order to see their new state.
 */
using System;
using System.Diagnostics;
using System.IO;
using NLog;

namespace ZENVAREL.Utilities.Integration
{
    /// <summary>
    /// Interface to an upload monitor
    /// </summary>
    internal class UploadMonitor
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="strSourcePath"></param>

        public UploadMonitor(string strSourcePath, string strTargetPath, string strWrappedPath, string strOriginalFilename)
        {
            WrapperSourcePath = strSourcePath;
            TargetPath = strTargetPath;
            WrappedTargetPath = strWrappedPath;
            m_strOriginalFilename = strOriginalFilename;
            // Status is computed only here; FileVersionInfo.GetVersionInfo throws
            // FileNotFoundException for a missing file, so the wrapper source and target must
            // exist before construction.
            UpdateStatus();
        }

        /// <summary>
        /// Return true if the monitor has been installed
        /// </summary>
        public EInstallStatus InstallStatus
        {
            get; private set;
        }

        public string WrapperSourcePath
        {
            get;
        }

        public Version WrapperVersion
        {
            get; private set;
        }

        public string TargetPath
        {
            get;
        }

        public Version TargetVersion
        {
            get; private set;
        }

        public bool TargetIsWrapper
        {
            get; private set;
        }

        public string WrappedTargetPath
        {
            get;
        }

        public bool UpdateAvailable()
        {
            // Returns true only when the wrapper is absent or older than the source, matching the
            // states in which Update copies files.
            switch (InstallStatus)
            {
                case EInstallStatus.Unknown:
                case EInstallStatus.NoPathSpecified:
                case EInstallStatus.PathInvalid:
                case EInstallStatus.MissingDependency:
                case EInstallStatus.Installed_NewerVersion:
                case EInstallStatus.Installed_ThisVersion:
                default:
                    return false;

                case EInstallStatus.NotInstalled:
                case EInstallStatus.Installed_OldVersion:
                    return true;
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {

            if (UpdateAvailable())
            {
                // The backup is made only if none exists, so a later update never overwrites the
                // saved original tool with an earlier wrapper.
                if (!File.Exists(this.WrappedTargetPath))
                {
                    File.Copy(this.TargetPath, this.WrappedTargetPath);
                }

                // The third argument allows the copy to overwrite the existing target, whether
                // that is the original tool or an older wrapper.
                File.Copy(this.WrapperSourcePath, this.TargetPath, true);
            }
        }

        /// <summary>
        /// Return true if wrapper installed
        /// </summary>
        /// <returns></returns>
        public bool IsInstalled()
        {
            // Any of the three installed states counts, whatever the version relation.
            switch( InstallStatus)
            {
                case EInstallStatus.Unknown:
                case EInstallStatus.NoPathSpecified:
                case EInstallStatus.PathInvalid:
                case EInstallStatus.MissingDependency: 
                case EInstallStatus.NotInstalled:
                    return false;

                case EInstallStatus.Installed_ThisVersion:
                case EInstallStatus.Installed_NewerVersion:
                case EInstallStatus.Installed_OldVersion:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Remove an existing upload monitor
        /// </summary>
        public void Remove()
        {
            // A backup is required; if the wrapper is installed but the backup file is gone,
            // nothing is changed.
            if (IsInstalled() && File.Exists(WrappedTargetPath))
            {
                // Restoring before deleting means a failed copy leaves the backup in place.
                File.Copy(WrappedTargetPath, TargetPath, true);
                File.Delete(WrappedTargetPath);
            }
        }

        /// <summary>
        /// Update monitor status
        /// </summary>
        private void UpdateStatus()
        {
            WrapperVersion = GetSafeVersion(WrapperSourcePath);
            FileVersionInfo TargetInfo = FileVersionInfo.GetVersionInfo(TargetPath);
            // The target counts as the wrapper when its embedded OriginalFilename equals the
            // expected wrapper file name, ignoring case; a stock tool carries a different name and
            // gives NotInstalled.
            if (string.Equals( TargetInfo.OriginalFilename,m_strOriginalFilename,StringComparison.OrdinalIgnoreCase ))
            {
                TargetVersion = GetSafeVersion(TargetInfo);

                if (WrapperVersion == TargetVersion)
                {
                    InstallStatus = EInstallStatus.Installed_ThisVersion;
                }
                else if ( WrapperVersion > TargetVersion )
                {
                    InstallStatus = EInstallStatus.Installed_OldVersion;
                }
                else
                {
                    InstallStatus = EInstallStatus.Installed_NewerVersion;
                }
            }
            else
            {
                TargetVersion = new Version(0,0);
                InstallStatus = EInstallStatus.NotInstalled;
            }
        }


        /// <summary>
        /// Return a version for the specified file; return 0.0 in the event of problems
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        private System.Version GetSafeVersion(string strFilePath)
        {
            FileVersionInfo TargetInfo = FileVersionInfo.GetVersionInfo(strFilePath);
            return GetSafeVersion(TargetInfo);
        }

        private System.Version GetSafeVersion(FileVersionInfo fvi)
        {
            string strVersion = fvi.FileVersion;
            System.Version SafeVersion;

            // A missing FileVersion, or one that Version.TryParse rejects, becomes 0.0, so if both
            // files lack a readable version they compare equal and give Installed_ThisVersion.
            if (!string.IsNullOrEmpty(strVersion) && Version.TryParse(strVersion, out SafeVersion))
            {
                return SafeVersion;
            }
            return new Version(0, 0);
        }

        private readonly string m_strOriginalFilename;
    }

}
