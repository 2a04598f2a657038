namespace ZENVAREL.Utilities.Integration
{
    /// <summary>
    /// Possible integration states
    /// </summary>
    public enum EInstallStatus
    {
        /// <summary>
        /// Unknown comes first, so it is the default value of an unset field.
        /// </summary>
        Unknown,
        NoPathSpecified,
        PathInvalid,
        MissingDependency,
        NotInstalled,
        Installed_OldVersion,
        Installed_NewerVersion,
        Installed_ThisVersion
    }

    /// <summary>
    /// Interface used to expose an InstallerTools object
    /// </summary>
    internal interface IInstallerState
    {
        /// <summary>
        /// Stringify the state
        /// </summary>
        string InstallStateDescription { get; }

        /// <summary>
        /// Internal state enums. 
        /// </summary>
        EInstallStatus InstallState { get; }


        /// <summary>
        /// Return true if a changed base path can generate an update - false otherwise
        /// </summary>
        bool CanUpdateInstall { get; }

        /// <summary>
        /// Return true if the current state permits installation of the latest version. 
        /// </summary>
        bool CanInstallOrUpgrade { get; }

        /// <summary>
        /// Return "Install" or "Update" as text to be shown depending on the current state.
        /// </summary>
        string InstallOrUpgradeText { get; }

        /// <summary>
        /// Return true if the component can perform an automated remove due to current install state. 
        /// </summary>
        bool CanRemove { get; }

        /// <summary>
        /// False refuses install or upgrade even when the state would allow it.
        /// </summary>
        bool IsCompatible { get; }

        /// <summary>
        /// Text shown for the supported version range.
        /// </summary>
        string CompatibleMessage { get; }
    }

}
