/*
 * Provides an abstract base for a component that installs into an Arduino setup: a subclass's
 * UpdateInstallState works out InstallState from a base path, and this class turns that single
 * state into status text, permission flags and a change event. Callers first call
 * SetArduinoBasePath, which stores the path and triggers UpdateInstallState, then read the flags
 * and call UpdateInstallation, which dispatches to InstallLatestVersion or
 * RemoveExistingInstallation. DeleteFolder is a shared helper for subclasses that remove installed
 * folders.
 */
using System;
using System.IO;

namespace ZENVAREL.Utilities.Integration
{
    /// <summary>
    /// Tools for installation of Arduino Tools
    /// </summary>
    internal abstract class IntegrationInstallerTools : IInstallerState
	{
		#region Shared

		public enum EInstallMode
		{
			InstallOrUpdate,
			Remove
		}

		#endregion

		#region Event Management

		/// <summary>
		/// Raised only when InstallState really changes value, never on a repeated assignment of
		/// the same state.
		/// </summary>
		public event System.EventHandler InstallStateChanged;

		private void RaiseInstallStateChanged()
		{
			// With no subscribers the event field is null, so this check keeps a state change from
			// throwing NullReferenceException.
			if (InstallStateChanged != null)
			{
				InstallStateChanged(this, new System.EventArgs());
			}
		}
		#endregion

		#region Data Members

		/// <summary>
		/// Starts at Unknown, so the description reads "Unknown" and CanInstallOrUpgrade is false
		/// until a subclass assigns a state.
		/// </summary>
		private EInstallStatus m_CurrentInstallState = EInstallStatus.Unknown;

		protected string m_strArduinoBasePath = string.Empty;

		protected string m_strArduinoUserPath = string.Empty;

        protected System.Version m_ArduinoVersion = new Version(0, 0);
		#endregion

		#region Ctor

		public IntegrationInstallerTools()
		{

		}

		#endregion

		#region Properties 

		public EInstallStatus InstallState
		{
			get
			{
				return m_CurrentInstallState;
			}
			protected set
			{
				// Assigning the current value again raises nothing, so listeners get one event per
				// real change, for example NotInstalled to Installed_ThisVersion.
				if (m_CurrentInstallState != value)
				{
					m_CurrentInstallState = value;
					RaiseInstallStateChanged();
				}
			}
		}

        public string InstallStateDescription
        {
            get
            {
                // Both path problems share one prompt, while MissingDependency defers to the
                // overridable GetMissingDependencyDescription.
                switch (InstallState)
                {
                    case EInstallStatus.NoPathSpecified:
                    case EInstallStatus.PathInvalid:
                        return "Set Arduino Path";

                    case EInstallStatus.MissingDependency:
                        return GetMissingDependencyDescription();

                    case EInstallStatus.NotInstalled:
                        return "NOT INSTALLED";

                    case EInstallStatus.Installed_OldVersion:
                        return "UPDATE AVAILABLE";

                    case EInstallStatus.Installed_NewerVersion:
                        return "Installed (newer)";

                    case EInstallStatus.Installed_ThisVersion:
                        return "Installed";

                    case EInstallStatus.Unknown:
                    default:
                        return "Unknown";
                }
            }
        }
        public bool CanUpdateInstall
        {

            get
            {
                // True for every other state, including Unknown and MissingDependency.
                return (InstallState != EInstallStatus.NoPathSpecified) && (InstallState != EInstallStatus.PathInvalid);
            }
        }

		public bool CanInstallOrUpgrade
		{
			get
			{
				// Only NotInstalled and Installed_OldVersion can give true, and then only when
				// IsCompatible holds; an install of the same or a newer version gives false.
				switch (InstallState)
				{
					case EInstallStatus.Unknown:
					case EInstallStatus.NoPathSpecified:
					case EInstallStatus.PathInvalid:
                    case EInstallStatus.MissingDependency:
						return false;

					case EInstallStatus.NotInstalled:
                    case EInstallStatus.Installed_OldVersion:
                        return IsCompatible;

					case EInstallStatus.Installed_NewerVersion:
                    case EInstallStatus.Installed_ThisVersion:
						return false;

					default:
						return false;
				}
			}
		}

        public bool InstallOrUpgradeRecommended
        {

            get
            {
                // True in the same states, and under the same compatibility test, as the true
                // cases of CanInstallOrUpgrade.
                return ((InstallState == EInstallStatus.Installed_OldVersion) || (InstallState == EInstallStatus.NotInstalled)) && IsCompatible;
            }
        }

        public string InstallOrUpgradeText
        {
            get
            {
                // Only Installed_OldVersion yields "Update"; every other state yields "Install",
                // even where installing is not allowed.
                return (InstallState == EInstallStatus.Installed_OldVersion) ? "Update" : "Install";
            }
        }

        public bool CanRemove
        {
            get
            {
                // Removal is offered for any of the three installed states, whatever the version
                // relation.
                return (InstallState == EInstallStatus.Installed_OldVersion) || 
                    (InstallState == EInstallStatus.Installed_ThisVersion) || 
                    (InstallState == EInstallStatus.Installed_NewerVersion);
            }
        }

        /// <summary>
        /// The base class treats every version as compatible; an override returning false blocks
        /// CanInstallOrUpgrade and InstallOrUpgradeRecommended.
        /// </summary>
        public virtual bool IsCompatible
        {
            get { return true; }
        }

        public virtual string CompatibleMessage
        {
            get { return "All versions"; }
        }
        #endregion

        #region Setup and Execution

        public void SetArduinoBasePath(string strPath)
		{
			m_strArduinoBasePath = strPath;
			// The state is recomputed at once from the new path, and the InstallState setter
			// raises InstallStateChanged if the result differs.
			UpdateInstallState(m_strArduinoBasePath);
		}


		public void UpdateInstallation(EInstallMode Mode)
		{
            // A mode value outside the two named members falls through and does nothing.
            switch (Mode)
            {
                case EInstallMode.InstallOrUpdate:
                    InstallLatestVersion();
                    break;

                case EInstallMode.Remove:
                    RemoveExistingInstallation();
                    break;
            }
        }

		#endregion

		#region File Utility

		protected void DeleteFolder(string strFolderPath)
		{

			try
			{
				DirectoryInfo Target = new DirectoryInfo(strFolderPath);
				// Attributes such as read-only are cleared on the folder and on every file and
				// subfolder under it, because a recursive Delete fails on read-only entries.
				Target.Attributes = FileAttributes.Normal;
				foreach (FileSystemInfo FSI in Target.GetFileSystemInfos("*", SearchOption.AllDirectories))
				{
					FSI.Attributes = FileAttributes.Normal;
				}
				Target.Delete(true);
			}
			catch (ArgumentException Ex)
			{
				// An ArgumentException, such as one from a malformed path, is rethrown as
				// UnauthorizedAccessException with the original kept as the inner exception; other
				// exceptions pass through unchanged.
				throw new UnauthorizedAccessException("Unable to remove the current installation", Ex);
			}
		}
		#endregion

		#region Abstract and Virtual

		protected virtual string GetMissingDependencyDescription()
		{
			return "Missing dependency";
		}

		/// <summary>
		/// Subclass contract: inspect the given path and assign InstallState, which drives every
		/// status property above.
		/// </summary>
		protected abstract void UpdateInstallState(string strArduinoBasePath);

		protected abstract void InstallLatestVersion();

		protected abstract void RemoveExistingInstallation();

		#endregion
	}

}
