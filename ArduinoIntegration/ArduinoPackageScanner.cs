/*
 * Registers an Arduino packages tree with a contributions library. Each vendor folder under the
 * packages path becomes a Vendor. Its "hardware" folder supplies architectures and their version
 * folders, and its "tools" folder supplies installed tool versions plus runtime path parameters.
 * Control runs from Scan to ScanHardware, then ScanArchitectureVersions, then back to Scan for
 * ScanTools, all sharing the path and library set once in the constructor. A missing hardware,
 * tools or architecture folder is traced and skipped, and a version folder whose name does not
 * parse is logged or ignored without stopping the scan.
 */
using NLog;
using Semver;
using System;
using System.Diagnostics;
using System.IO;

namespace ArduinoIntegration
{
    class ArduinoPackageScanner
    {
        /// <summary>
        /// Both arguments are checked here, and an empty path also throws ArgumentNullException.
        /// Whether the directory exists is only discovered when Scan enumerates it.
        /// </summary>
        public ArduinoPackageScanner(string strPackagesPath, ArduinoContributions ContributionsLibrary)
        {
            if (string.IsNullOrEmpty(strPackagesPath))
            {
                throw new ArgumentNullException("strPackagesPath");
            }
            m_strPackagesPath = strPackagesPath;
            m_ContributionsLibrary = ContributionsLibrary ?? throw new ArgumentNullException("ContributionsLibrary");
        }

        public void Scan()
        {
            var diPackages = new DirectoryInfo(m_strPackagesPath);
            // Each folder under "packages" is a vendor; a missing packages folder throws here
            // uncaught.
            foreach (var diVendor in diPackages.EnumerateDirectories())
            {
                // The vendor is looked up by the exact folder name, so the folder name must match
                // the vendor id used in the contributions library.
                Vendor v = m_ContributionsLibrary.GetVendor(diVendor.Name);

                ScanHardware(v, diVendor);
                // Hardware and tools are scanned independently, so a vendor may provide tools
                // only, architectures only, or both.
                ScanTools(v, diVendor);
            }
        }

        private void ScanHardware(Vendor v, DirectoryInfo diVendor)
        {
            var diHardware = new DirectoryInfo(Path.Combine(diVendor.FullName, "hardware"));
            // A missing "hardware" folder raises DirectoryNotFoundException on the first
            // enumeration, and the catch below turns that into a trace line.
            try
            {
                foreach (var diArch in diHardware.EnumerateDirectories())
                {
                    string strArchName = diArch.Name;
                    // Each architecture subfolder name is used as the architecture key, and its
                    // child folders are then scanned as versions.
                    Architecture arch = v.GetArchitecture(strArchName);
                    ScanArchitectureVersions(arch, diArch);
                }
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                System.Diagnostics.Trace.WriteLine("No architectures implemented for " + v.Id);
            }
        }

        private void ScanArchitectureVersions(Architecture arch, DirectoryInfo diArchitecture)
        {
            try
            {
                foreach (var diVersion in diArchitecture.EnumerateDirectories())
                {
                    var strVersion = diVersion.Name;
                    var strPath = diVersion.FullName;

                    // Folder names that are not valid semantic versions (non-strict parsing) are
                    // logged and skipped rather than aborting the scan.
                    if (SemVersion.TryParse(strVersion, SemVersionStyles.OptionalMinorPatch | SemVersionStyles.AllowLeadingZeros, out SemVersion sv))
                    {
                        // The version object receives both its own folder and the parent
                        // architecture folder, so it can resolve paths at either level.
                        ArchitectureVersion av = new ArchitectureVersion(arch, sv, strPath, diArchitecture.FullName);

                        arch.Add(av);
                    }
                    else
                    {
                        // The logger is only fetched when an invalid folder name is actually
                        // found.
                        var logger = LogManager.GetCurrentClassLogger();
                        logger.Warn("Invalid architecture. " + strVersion + " is not a valid version value");
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                Trace.WriteLine("No architectures implemented for " + diArchitecture.FullName);
            }
        }

        private void ScanTools(Vendor v, DirectoryInfo diVendor)
        {
            var diToolsPath = new DirectoryInfo(Path.Combine(diVendor.FullName, "tools"));
            try
            {
                // Each subfolder of "tools" is one tool, whose child folders are its installed
                // versions.
                foreach (var diTool in diToolsPath.EnumerateDirectories())
                {
                    var strToolName = diTool.Name;
                    string strToolPath = null;
                    // These are reset for every tool, so the default path chosen below never
                    // carries over from another tool.
                    SemVersion svMax = null;
                    // Every parseable version folder is recorded; non-version folders are silently
                    // ignored.
                    foreach (var diSubTool in diTool.EnumerateDirectories())
                    {
                        var strSubToolVersion = diSubTool.Name;
                        var strSubToolFullName = diSubTool.FullName;
                        SemVersion svSub;
                        if (SemVersion.TryParse(strSubToolVersion, SemVersionStyles.OptionalMinorPatch | SemVersionStyles.AllowLeadingZeros, out svSub))
                        {
                            // Every valid version is registered before the max comparison, so
                            // older versions stay available under their versioned key.
                            v.Add(new InstalledToolPath(diSubTool.FullName, strToolName, svSub));

                            // Each version gets its own key, e.g. tool "avr-gcc" with folder
                            // "7.3.0" sets "runtime.tools.avr-gcc-7.3.0.path".
                            v.Parameters.Set("runtime.tools." + strToolName + "-" + strSubToolVersion + ".path", strSubToolFullName);

                            // Tracks the highest version seen, e.g. folders 1.2.0 and 1.10.0
                            // select 1.10.0 because comparison is semantic, not textual.
                            if ((null == svMax) || (svMax.CompareSortOrderTo(svSub) < 0))
                            {
                                svMax = svSub;
                                strToolPath = strSubToolFullName;
                            }
                        }
                    }
                    //  max version is used as "default" tool path
                    if (!string.IsNullOrEmpty(strToolPath))
                    {
                        // A tool with no parseable version folder gets no default path key at all.
                        v.Parameters.Set("runtime.tools." + strToolName + ".path", strToolPath);
                    }

                }
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                System.Diagnostics.Trace.WriteLine("No tools implemented for " + v.Id);
            }
        }



        /// <summary>
        /// The packages root. It is non-empty by the constructor check but may not exist.
        /// </summary>
        string m_strPackagesPath;

        /// <summary>
        /// The library that receives every vendor, architecture and tool found. It is never null
        /// after construction.
        /// </summary>
        ArduinoContributions m_ContributionsLibrary;
    }


}
