/*
 * Builds an in-memory catalogue of Arduino vendors, their architectures and architecture versions,
 * plus the package index files found in the settings folder. ScanContributions resets both lists
 * and fills them in a fixed order: index files first, then cores shipped with the IDE install,
 * then cores downloaded under the settings folder's packages directory. Both scanners receive this
 * object and register what they find through GetVendor, so a vendor id seen in both places becomes
 * one Vendor. Board lists are built only after every version is registered, and the lookup methods
 * read that shared state.
 */
using Semver;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ArduinoIntegration
{
    /// <summary>
    /// Scans Arduino package directories gathering 3rd party and internally developed
    /// architecture implementations.
    /// </summary>
    public class ArduinoContributions
    {
        public ArduinoContributions(string strSettingsFolder, string strArduinoIdePath,
            HostEnvironment Host = HostEnvironment.Windows)
        {
            m_strSettingsFolder = strSettingsFolder;
            m_strArduinoIdePath = strArduinoIdePath;
            m_HostEnvironment = Host;
        }

        /// <summary>
        /// Clearing first makes a rescan replace the lists rather than append to them. BuildBoards
        /// runs last because it needs every architecture version in place, and an empty IDE path
        /// makes the installation scanner throw before vendor cores are scanned.
        /// </summary>
        public void ScanContributions()
        {
            m_PackageFiles.Clear();
            m_Vendors.Clear();

            ScanPackageFiles();
            ScanPreinstalledCores();
            ScanVendorCores();
            BuildBoards();
        }

        public Vendor FindVendor(string strVendorId)
        {
            return m_Vendors.FirstOrDefault(v => string.Equals(v.Id, strVendorId, StringComparison.Ordinal));
        }

        public Board FindBoard(string strBoardId)
        {
            // Only each architecture's latest version is searched, and the first board with a
            // matching id wins, following vendor order.
            return (from v in m_Vendors
                    from arch in v.Architectures
                    from b in arch.LatestVersion.Boards
                    select b).Where(b => b.Id == strBoardId).FirstOrDefault();
        }

        private void ScanPackageFiles()
        {
            var diSettings = new DirectoryInfo(m_strSettingsFolder);

            foreach (var fi in diSettings.EnumerateFiles("package_*_index.json"))
            {
                m_PackageFiles.Add(new PackageFile(fi.FullName, m_HostEnvironment));
            }
        }

        private void ScanPreinstalledCores()
        {
            var scanner = new ArduinoInstallationScanner(
                m_strArduinoIdePath, this);
            scanner.Scan();
        }

        /// <summary>
        /// Returns the existing vendor with this id or creates and appends one, which is how both
        /// scanners merge entries for the same vendor.
        /// </summary>
        internal Vendor GetVendor(string strVendor)
        {
            Vendor vend = m_Vendors.FirstOrDefault(x => string.Equals(x.Id, strVendor));
            if (null == vend)
            {
                vend = new Vendor(this, strVendor);
                m_Vendors.Add(vend);
            }
            return vend;
        }

        private void ScanVendorCores()
        {
            var scanner = new ArduinoPackageScanner(
                Path.Combine(m_strSettingsFolder, "packages"), this);
            scanner.Scan();

        }

        private void BuildBoards()
        {
            foreach (var v in m_Vendors)
            {
                foreach (var arch in v.Architectures)
                {
                    foreach (var av in arch.Versions)
                    {
                        av.BuildBoardList();
                    }
                }
            }
        }

        public HostEnvironment HostEnvironment { get { return m_HostEnvironment; } }

        public IReadOnlyList<Vendor> Vendors { get { return m_Vendors; } }

        public IReadOnlyList<PackageFile> PackageDefinitions { get { return m_PackageFiles; } }

        /// <summary>
        /// Covers every version, not just the latest, and skips boards without an upload tool;
        /// Distinct removes duplicates using ToolPattern's default equality.
        /// </summary>
        public List<ToolPattern> GatherUploadPatterns()
        {
            return (from v in m_Vendors
                    from arch in v.Architectures
                    from av in arch.Versions
                    from b in av.Boards
                    where null != b.UploadTool
                    select b.UploadTool).Distinct().ToList();
        }


        readonly List<Vendor> m_Vendors = new List<Vendor>();

        readonly List<PackageFile> m_PackageFiles = new List<PackageFile>();

        readonly string m_strSettingsFolder;
        readonly string m_strArduinoIdePath;
        readonly HostEnvironment m_HostEnvironment;
    }
}
