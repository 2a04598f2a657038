using System;
using Microsoft.Win32;
using ZENVAREL.License;
using ZENVAREL.Services;

namespace ZENVAREL.Persistence
{
    /// <summary>
    /// This installation's details. The install time is stored once, at first use, as UTC ticks in
    /// the value Monitor\InstalledUTC (which ApplicationMonitor reads too); the install id is the
    /// stored tick count. The licence details are read from the registration at each use.
    /// </summary>
    public class InstallationInfo : IInstallationInfo
    {
        private readonly long m_lInstallId;
        private readonly DateTimeOffset m_dtoInstalled;

        public InstallationInfo()
        {
            using (RegistryKey rkApp = Storage.UserAppDataRegistry(false))
            using (RegistryKey rkMonitor = rkApp.CreateSubKey("Monitor"))
            {
                object oInstalledUtc = rkMonitor.GetValue("InstalledUTC", null);
                object oInstalled = rkMonitor.GetValue("Installed", null);
                if (oInstalledUtc != null)
                {
                    m_dtoInstalled = new DateTimeOffset((long)oInstalledUtc, TimeSpan.Zero);
                    m_lInstallId = m_dtoInstalled.UtcTicks;
                }
                else if (oInstalled != null)
                {
                    // The older value holds local-time ticks, and they are the id, as in ApplicationMonitor.
                    DateTime dtInstalled = new DateTime((long)oInstalled, DateTimeKind.Local);
                    m_dtoInstalled = new DateTimeOffset(dtInstalled);
                    m_lInstallId = dtInstalled.Ticks;
                }
                else
                {
                    m_dtoInstalled = DateTimeOffset.UtcNow;
                    m_lInstallId = m_dtoInstalled.UtcTicks;
                    rkMonitor.SetValue("InstalledUTC", m_lInstallId, RegistryValueKind.QWord);
                }
            }
        }

        public string ApplicationId => AppServices.Id;

        public long InstallId => m_lInstallId;

        public DateTimeOffset Installed => m_dtoInstalled;

        public char Options => RegistrationManager.Options();

        public string User => RegistrationManager.GetRegisteredUser();

        /// <summary>
        /// The id as four groups of four hex digits, e.g. 08D9-1A2B-3C4D-5E6F.
        /// </summary>
        public string GetFormattedInstallId()
        {
            return m_lInstallId.ToString("X16").Insert(12, "-").Insert(8, "-").Insert(4, "-");
        }
    }
}
