/*
 * Finds each upload tool in an Arduino installation that can take a wrapper and manages one
 * UploadMonitor per tool. SetArduinoBasePath is the entry point: it stores the path and rebuilds
 * the monitor list, which first reads the Arduino version and, only for a supported version, scans
 * the core tool folder, the per-user AVRDude package folders and the ESP8266 esptool package
 * folders. Update and Remove act on every monitor, collect InstallerException messages, rebuild
 * the list so that statuses are re-read from disk, and then throw one combined exception. The
 * status text and the Any queries summarise whatever the current list holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NLog;
using System.Linq;
using System.Text;
using ArduinoIntegration;

namespace ZENVAREL.Utilities.Integration
{
    /// <summary>
    /// Helper to install an upload monitor. 
    /// </summary>
    internal class UploadMonitorInstaller
    {
        /// <summary>
        /// Null until SetArduinoBasePath is first called; read again on every rebuild of the
        /// monitor list.
        /// </summary>
        private string m_strArduinoBasePath;

        /// <summary>
        /// Folder holding the wrapper executables; the constructor rejects a null or empty value.
        /// </summary>
        private readonly string m_strSourcePath;

        private const string c_strAVRDudeWrapperFilename = "AVRDudeWrapper.exe";

        private const string c_strESP8266WrapperFilename = "ESPToolWrapper.exe";

        /// <summary>
        /// Rebuilt from scratch by UpdateMonitors, so it is empty before SetArduinoBasePath and
        /// whenever the Arduino version is unsupported.
        /// </summary>
        private readonly List<UploadMonitor> m_Monitors = new List<UploadMonitor>();

        /// <summary>
        /// Replaced by ArduinoInstallationHelper.ReadArduinoVersion on each rebuild.
        /// </summary>
        protected System.Version m_ArduinoVersion = new Version(0, 0);

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="strSourcePath"></param>
        public UploadMonitorInstaller(string strSourcePath)
        {
            // An empty string is also reported as ArgumentNullException.
            if (string.IsNullOrEmpty(strSourcePath))
            {
                throw new System.ArgumentNullException("strSourcePath");
            }
            m_strSourcePath = strSourcePath;
        }

        /// <summary>
        /// Set and update the Arduino base path
        /// </summary>
        /// <param name="strPath"></param>
        public void SetArduinoBasePath(string strPath)
        {
            m_strArduinoBasePath = strPath;
            IsCompatible = false;
            // The list is rebuilt immediately, so the status text and queries reflect the new path
            // as soon as this returns.
            UpdateMonitors();
        }

        /// <summary>
        /// Return true if this version of Arduino is supported by integration tools
        /// </summary>
        public bool IsCompatible
        {
            get; private set;
        }

        public string CompatibleMessage
        {
            get { return "Requires version 1.8 - 2.0"; }
        }

        /// <summary>
        /// Textual status description
        /// </summary>
        public string InstallStateDescription
        {
            get
            {
                // The path checks run first, so a missing or nonexistent path gives its own
                // message before any monitor is looked at.
                if (string.IsNullOrEmpty(m_strArduinoBasePath))
                {
                    return "Set Arduino Path";
                }

                if (!Directory.Exists(m_strArduinoBasePath))
                {
                    return "Invalid Arduino Path";
                }

                // All is true on an empty list, so a valid path with no monitors, for example an
                // unsupported version, reports "NOT INSTALLED".
                if (m_Monitors.All(x => x.InstallStatus == EInstallStatus.NotInstalled))
                {
                    return "NOT INSTALLED";
                }

                if (m_Monitors.All(x => x.InstallStatus == EInstallStatus.Installed_ThisVersion))
                {
                    return "Installed";
                }

                // Reached for a mix of states: any monitor that is old or absent gives "UPDATE
                // AVAILABLE", while for example a mix of current and newer wrappers falls through
                // to "Reinstall".
                if (m_Monitors.Any(x=>(x.InstallStatus ==EInstallStatus.Installed_OldVersion)||(x.InstallStatus==EInstallStatus.NotInstalled)))
                {
                    return "UPDATE AVAILABLE";
                }

                return "Reinstall";
            }
        }



        /// <summary>
        /// Return true if any component needs updating
        /// </summary>
        public bool AnyToUpdate()
        {
            // False on an empty list; true as soon as one monitor is absent or older than its
            // wrapper source.
            return m_Monitors.Any(x => x.UpdateAvailable());
        }
        public bool AnyInstalled()
        {
            return m_Monitors.Any(x => x.IsInstalled());
        }

        public void Update()
        {
            StringBuilder Issues = new StringBuilder();
            // Each monitor is tried even if an earlier one threw InstallerException; any other
            // exception type escapes at once and skips the rebuild and the combined report.
            foreach (var monitor in m_Monitors)
            {
                try
                {
                    monitor.Update();
                }
                catch (InstallerException Ex)
                {
                    Issues.AppendLine(Ex.Message);
                }
            }

            // Rebuilding before reporting means statuses reflect what is on disk, including
            // monitors that succeeded before another one failed.
            UpdateMonitors();

            if (Issues.Length > 0)
            {
                // The collected messages are joined one per line into a single exception.
                throw new InstallerException(Issues.ToString());
            }
        }

        public void Remove()
        {
            StringBuilder Issues = new StringBuilder();
            foreach (var monitor in m_Monitors)
            {
                try
                {
                    monitor.Remove();
                }
                catch (InstallerException Ex)
                {
                    Issues.AppendLine(Ex.Message);
                }
            }

            UpdateMonitors();

            if (Issues.Length > 0)
            {
                throw new InstallerException(Issues.ToString());
            }

        }

        /// <summary>
        /// Update our list of monitors
        /// </summary>
        private void UpdateMonitors()
        {
            // Clearing first means an unsupported version leaves the list empty.
            m_Monitors.Clear();

            UpdateCompatibility();

            if (IsCompatible)
            {

                // Monitors are added in this order (core, AVRDude packages, ESP8266), which is
                // also the order Update and Remove walk them.
                UpdateArduinoCoreMonitor();

                UpdateArduino15Monitor();

                UpdateESP8266Monitor();
            }
        }

        private void UpdateCompatibility()
        {
            // Examples: 1.6.3 and 1.6.10 pass, 1.6.2 and 1.5.x fail, any 1.7 or 1.8 build passes,
            // and any 2.x version passes.
            this.m_ArduinoVersion = ArduinoInstallationHelper.ReadArduinoVersion(m_strArduinoBasePath);
            bool IsSupported_1_6 = (m_ArduinoVersion.Major == 1) && (m_ArduinoVersion.Minor == 6) && (m_ArduinoVersion.Build >= 3);
            bool IsSupported_1_7 = (m_ArduinoVersion.Major == 1) && (m_ArduinoVersion.Minor == 7);
            bool IsSupported_1_8 = (m_ArduinoVersion.Major == 1) && (m_ArduinoVersion.Minor == 8);
            bool IsSupported_2_   = (m_ArduinoVersion.Major == 2);

            this.IsCompatible = IsSupported_1_6 || IsSupported_1_7 || IsSupported_1_8 || IsSupported_2_;
        }

        /// <summary>
        /// Add an upload monitor for ESP8266
        /// </summary>
        private void UpdateESP8266Monitor()
        {
            Logger Log = GetLogger();

            Log.Info("---- Update ESP8266 Monitor");

            // Each scanner returns with a log line as soon as a prerequisite is missing, adding
            // nothing for that tool family.
            string Source = Path.Combine(m_strSourcePath, c_strESP8266WrapperFilename);
            if (!File.Exists(Source))
            {
                Log.Info("Can't find wrapper");
                return;
            }

            string ArduinoPackages = GetArduinoPackagePath();
            if (string.IsNullOrEmpty(ArduinoPackages))
            {
                Log.Info("Package path '" + ArduinoPackages + "' doesn't exist");
                return;
            }

            // Each subfolder of this root is treated as one installed esptool version.
            string UploaderRoot = Path.Combine(ArduinoPackages, @"esp8266\tools\esptool\");

            if (!Directory.Exists(UploaderRoot))
            {
                Log.Info("Uploader directory '" + UploaderRoot + "' doesn't exist. ");
                return;
            }

            // For example a subfolder named 2.5.0 gets its own monitor, with the backup
            // esptool(MLP).exe placed next to its esptool.exe.
            IEnumerable<string> Subdirs = Directory.EnumerateDirectories(UploaderRoot);
            foreach (var Folder in Subdirs)
            {
                var Target = Path.Combine(Folder, "esptool.exe");
                var Wrapped = Path.Combine(Folder, "esptool(MLP).exe");

                if (File.Exists(Target))
                {
                    // The wrapper file name is passed as the expected OriginalFilename, which is
                    // how the monitor recognises an installed wrapper.
                    m_Monitors.Add(new UploadMonitor(Source, Target, Wrapped, c_strESP8266WrapperFilename));
                    Log.Info("Added upload monitor for version " + Folder);
                }
                else
                {
                    Log.Info("Target '" + Target + "' doesn't exist");
                }
            }
        }

        /// <summary>
        /// Add an upload monitor for 1.5 packages
        /// </summary>
        private void UpdateArduino15Monitor()
        {
            Logger Log = GetLogger();

            Log.Info("---- Update AVRDude Monitor for Arduino Packages");

            string Source = Path.Combine(m_strSourcePath, c_strAVRDudeWrapperFilename);
            if (!File.Exists(Source))
            {
                Log.Info("Can't find wrapper");
                return;
            }

            string ArduinoPackages = GetArduinoPackagePath();
            if (string.IsNullOrEmpty(ArduinoPackages))
            {
                Log.Info("Package path '" + ArduinoPackages + "' doesn't exist");
                return;
            }

            // Each subfolder of the AVRDude package root holds one installed tool version.
            string UploaderRoot = Path.Combine(ArduinoPackages, @"arduino\tools\avrdude\");

            if (!Directory.Exists(UploaderRoot))
            {
                Log.Info("Uploader directory '" + UploaderRoot + "' doesn't exist. ");
                return;
            }

            IEnumerable<string> Subdirs = Directory.EnumerateDirectories(UploaderRoot);
            foreach (var Folder in Subdirs)
            {
                // In package folders the executable sits in a bin subfolder, with its backup
                // beside it.
                var Target = Path.Combine(Folder, @"bin\avrdude.exe");
                var Wrapped = Path.Combine(Folder, @"bin\avrdude(MLP).exe");

                if (File.Exists(Target))
                {
                    m_Monitors.Add(new UploadMonitor(Source, Target, Wrapped, c_strAVRDudeWrapperFilename));
                    Log.Info("Added upload monitor for version " + Folder);
                }
                else
                {
                    Log.Info("Target '" + Target + "' doesn't exist");
                }
            }
        }

        /// <summary>
        /// Add upload monitor for legacy 1.0/1.6/1.8 Arduino core
        /// </summary>
        private void UpdateArduinoCoreMonitor()
        {
            Logger Log = GetLogger();

            Log.Info("---- Update Arduino Core Monitor");
            string Source = Path.Combine(m_strSourcePath, c_strAVRDudeWrapperFilename);
            if (!File.Exists(Source))
            {
                Log.Info("Can't find AVRDudeWrapper.exe; skipping");
                return;
            }

            if (string.IsNullOrEmpty(m_strArduinoBasePath))
            {
                Log.Info("No base path. Can't update Arduino core monitor");
                return;
            }

            // The core tool lives under the Arduino installation itself rather than under the
            // per-user package folder.
            string ArduinoCoreRoot = Path.Combine(m_strArduinoBasePath, @"hardware\tools\avr\bin\");

            if (!Directory.Exists(m_strArduinoBasePath))
            {
                Log.Info("Directory " + ArduinoCoreRoot + " doesn't exist. Can't update Arduino core monitor");
                return;
            }

            var Target = Path.Combine(ArduinoCoreRoot, "AVRDude.exe");
            var Wrapped = Path.Combine(ArduinoCoreRoot, "AVRDude(MLP).exe");

            if (!File.Exists(Target))
            {
                Log.Info("Target " + Target + " doesn't exist. Can't update Arduino core monitor. ");
                return;
            }

            Log.Info("Adding upload monitor for Arduino core");
            // At most one core monitor is added, unlike the package scanners, which add one per
            // version folder.
            m_Monitors.Add(new UploadMonitor(Source, Target, Wrapped, c_strAVRDudeWrapperFilename));
        }

        /// <summary>
        /// Return the path to the current Arduino15\packages folder
        /// </summary>
        /// <returns></returns>
        private string GetArduinoPackagePath()
        {
            // Resolves to Arduino15\packages under the current user's local application data
            // folder; this does not depend on the Arduino base path.
            return Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "Arduino15\\packages");
        }

        private Logger GetLogger()
        {
            // GetCurrentClassLogger names the logger after this class, so every scanner's messages
            // share one logger.
            return NLog.LogManager.GetCurrentClassLogger();
        }
    }
}
