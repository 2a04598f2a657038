using System;

namespace ZENVAREL.Persistence
{
    /// <summary>
    /// What is known about this installation of the application.
    /// </summary>
    public interface IInstallationInfo
    {
        /// <summary>The application's tag (AppServices.Id).</summary>
        string ApplicationId { get; }

        /// <summary>A number that identifies this installation.</summary>
        long InstallId { get; }

        /// <summary>When the application was first used here.</summary>
        DateTimeOffset Installed { get; }

        /// <summary>The licence type letter; '\0' when there is no licence.</summary>
        char Options { get; }

        /// <summary>The registered user; empty when there is none.</summary>
        string User { get; }

        /// <summary>InstallId as text, for reporting.</summary>
        string GetFormattedInstallId();
    }
}
