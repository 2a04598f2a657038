using Semver;
using System;
using System.IO;

namespace ArduinoIntegration
{
    /// <summary>
    /// This class is responsible for scanning a given directory tree for for pre-installed Arduino distribution.
    /// Such distros are those downloaded for .zip/.tgz distribution and installed in a given
    /// directory without any further installation routine/dance.
    /// </summary>
    /// <remarks>
    /// Typical usage on Windows is extracing the downloaded .zip file into c:\Program Files or c:\Program Files (x86).
    /// </remarks>
    class ArduinoInstallationScanner
    {
        public ArduinoInstallationScanner(string strInstallPath, ArduinoContributions ContributionsLibrary)
        {
            if (string.IsNullOrEmpty(strInstallPath))
            {
                throw new ArgumentNullException("strInstallPath");
            }
            m_strInstallPath = strInstallPath;
            m_ContributionsLibrary = ContributionsLibrary ?? throw new ArgumentNullException("ContributionsLibrary");
        }

        /// <summary>
        /// Enumerating throws DirectoryNotFoundException when the installation has no "hardware"
        /// folder; nothing here catches it.
        /// </summary>
        public void Scan()
        {
            var diHardwarePath = new DirectoryInfo(Path.Combine(m_strInstallPath, "hardware"));
            foreach (var diVendor in diHardwarePath.EnumerateDirectories())
            {
                // The "tools" folder sits beside the vendor folders but is not a vendor, so it is
                // skipped regardless of case.
                if (!string.Equals("tools", diVendor.Name, StringComparison.OrdinalIgnoreCase))
                {
                    Vendor vParent = m_ContributionsLibrary.GetVendor(diVendor.Name);
                    ScanArchitectures(vParent, diVendor);
                }
            }
        }

        private void ScanArchitectures(Vendor v, DirectoryInfo diVendor)
        {
            foreach (var diArchitecture in diVendor.EnumerateDirectories())
            {
                var arch = v.GetArchitecture(diArchitecture.Name);
                // Preinstalled cores carry no version folder, so each gets version 0 and ranks
                // below any versioned package install of the same architecture.
                var av = new ArchitectureVersion(arch, new SemVersion(0), diArchitecture.FullName, diVendor.FullName);
                arch.Add(av);
            }
        }




        string m_strInstallPath;
        ArduinoContributions m_ContributionsLibrary;
    }

}
