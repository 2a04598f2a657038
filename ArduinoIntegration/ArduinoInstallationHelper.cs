/*
 * Locates an Arduino IDE installation and the user's sketchbook, and compares the Arduino library
 * installed there with the copy shipped under the application's Libraries\Arduino folder. The IDE
 * folder is a path saved in the application's HKLM settings key when that folder exists; otherwise
 * it is the directory of the command registered for opening .ino files. Versions are read from
 * library.properties, lib\version.txt or the IDE executable. Most read failures are logged and
 * mapped to 0.0, so a missing install compares as older than any real version. GetArduinoIDEPath
 * can prompt for the folder and save the answer to the registry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using NLog;
using System.ComponentModel;
using ZENVAREL.ErrorHandling;
using System.Diagnostics;

namespace ArduinoIntegration {
  public static partial class ArduinoInstallationHelper {
    /// <summary>
    /// The IDE folder is stored under this key as the "Arduino Install Folder" value; writes go to
    /// HKLM, which on Windows normally needs administrator rights.
    /// </summary>
    const string SettingsRegistryKey = @"SOFTWARE\TorviTor\MegunoLink Pro";
    const string MegunoLinkSubFolder = "libraries/MegunoLink";
    const string IDEFilename = "Arduino.exe";
    const string LibrarySourcePath = @"Libraries\Arduino";

    public static bool IsMegunoLinkLibraryInstalled() {
      string strPath = GetUsersArduinoFolder();
      // Without a sketchbook folder the IDE folder is not checked at all.
      if (String.IsNullOrEmpty(strPath)) {
        return false;
      }
      string strLibPath = Path.Combine(strPath, MegunoLinkSubFolder);
      if (Directory.Exists(strLibPath)) {
        return true;
      }

      strLibPath = GetArduinoInstallationFolder();
      // GetArduinoInstallationFolder may return null, and then there is no IDE folder to check.
      if (String.IsNullOrEmpty(strLibPath)) {
        return false;
      }
      strLibPath = Path.Combine(strLibPath, MegunoLinkSubFolder);
      return Directory.Exists(strLibPath);
    }

    public static Version GetInstalledMLPLibraryVersion() {

      try {
        // Resolves to the sketchbook copy, else the legacy folder inside the IDE; returns null
        // when neither exists, which yields 0.0.
        var strLibraryPath = ArduinoInstallationHelper.GetActiveMegunoLinkLibraryInstallFolder();
        if (!String.IsNullOrEmpty(strLibraryPath)) {
          // Installed library exists. Look up version from.
          return GetMegunoLinkLibraryVersion(strLibraryPath);
        }
      } catch (IOException e) {
        LogManager.GetCurrentClassLogger().Error(e);
      }

      // 0.0 marks a library that is not installed, so any shipped version with a higher number
      // counts as newer in HasNewerMLPLibraryAvailable.
      return new Version(0, 0);
    }

    public static Version GetMLPLibraryDistributionVersion() {
      try {
        // GetMLPLibraryDistributionPath throws when the shipped folder is missing outside the
        // designer; only IOException is caught here.
        return ArduinoInstallationHelper.GetMegunoLinkLibraryVersion(GetMLPLibraryDistributionPath());
      } catch (IOException e) {
        LogManager.GetCurrentClassLogger().Error(e);
      }

      return new Version(0, 0);
    }

    public static bool HasNewerMLPLibraryAvailable(out Version AvailableVersion, out Version InstalledVersion) {
      InstalledVersion = GetInstalledMLPLibraryVersion();
      AvailableVersion = GetMLPLibraryDistributionVersion();
      // System.Version compares component by component and ranks a missing component lowest, so
      // "1.2.0" is newer than "1.2". When both reads fail, 0.0 > 0.0 is false.
      return (AvailableVersion > InstalledVersion);
    }

    public static bool HasCompatibleArduinoInstallation(out Version InstalledVersion, out Version MinimumVersion) {
      MinimumVersion = GetMinimumArduinoVersion();
      InstalledVersion = GetInstalledArduinoSoftwareVersion();
      // An IDE that cannot be found reads as 0.0 and so fails this check; against the 1.8 minimum,
      // 1.8.19 passes and 1.6.5 fails.
      return InstalledVersion >= MinimumVersion;
    }

    static Version GetMinimumArduinoVersion() {
      return new Version(1, 8);
    }

    static Version GetMegunoLinkLibraryVersion(string strLibraryPath) {
      string strVersionFile = Path.Combine(strLibraryPath, "library.properties");
      // Takes the first "version=" value in the file, digits and dots only. "version=1.4.2" gives
      // 1.4.2, while a single number such as "version=2" fails Version.TryParse and ends at 0.0.
      Regex VersionExtractor = new Regex(@"version=([0-9.]+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
      try {
        using (var tr = new StreamReader(strVersionFile)) {
          string strContent = tr.ReadToEnd();
          Match m = VersionExtractor.Match(strContent);
          if (m.Success && Version.TryParse(m.Groups[1].Value, out Version v)) {
            return v;
          }
        }
      } catch (Exception e) when ((e is ArgumentException) || (e is IOException)) {
        LogManager.GetCurrentClassLogger().Error(e, "Can't read version from " + strVersionFile);
        return new Version(0, 0);
      }
      return new Version(0, 0);
    }

    public static string GetMLPLibraryDistributionPath() {
      string strPath = Path.Combine(Application.StartupPath, LibrarySourcePath);

      // At design time the existence check is skipped and the path is returned unchecked.
      if ((!System.ComponentModel.LicenseManager.UsageMode.Equals(System.ComponentModel.LicenseUsageMode.Designtime))) {
        if (string.IsNullOrEmpty(strPath) || !Directory.Exists(strPath)) {
          throw new ApplicationInstallationException("Arduino library source not found at " + strPath + ".", strPath);
        }
      }
      return strPath;
    }

    /// <summary>
    /// The sketchbook "MegunoLink" folder is preferred over the older "GardeRa" folder inside
    /// the IDE.
    /// </summary>
    public static string GetActiveMegunoLinkLibraryInstallFolder() {
      // Two options here: either the new "Don't check in" version first, or the original version.
      var strInstallFolder = GetMegunoLinkLibraryInstallFolderOptions();
      // Directory.Exists returns false for a null path, so an option whose parent folder is
      // unknown is passed over.
      if (Directory.Exists(strInstallFolder)) {
        return strInstallFolder;
      }

      strInstallFolder = GetMegunoLinkLibraryInstallFolderOptions(false);
      if (Directory.Exists(strInstallFolder)) {
        return strInstallFolder;
      }
      return null;
    }

    public static string GetMegunoLinkLibraryInstallFolderOptions(bool bModernLocation = true) {
      if (bModernLocation) {
        // Perfer the more modern human-readable version
        string strParent = GetUsersArduinoFolder();
        return string.IsNullOrEmpty(strParent) ? null : Path.Combine(strParent, MegunoLinkSubFolder);
      } else {
        // Original uncontrolled version
        var strParent = ArduinoInstallationHelper.GetArduinoInstallationFolder();
        return string.IsNullOrEmpty(strParent) ? null : Path.Combine(strParent, @"libraries/GardeRa");
      }
    }

    public static bool IsArduinoIDEInstalled() {
      // Returns true whenever a folder path is found: a saved path must exist on disk, but one
      // taken from the file association is not checked.
      string localPath = ArduinoInstallationHelper.GetArduinoInstallationFolder();

      // Specifically look for the installed Arduino IDE because we can safely
      // assume this is the version we need to add the MegunoLink library to.
      // (We may not be able to assume this if Arduino IDE is not installed.)
      return !String.IsNullOrEmpty(localPath);
    }

    public static Version GetInstalledArduinoSoftwareVersion() {
      try {
        // Preferred method to read the version
        var strInstallFolder = ArduinoInstallationHelper.GetArduinoInstallationFolder();
        if (!String.IsNullOrEmpty(strInstallFolder)) {
          return ArduinoInstallationHelper.ReadArduinoVersion(strInstallFolder);
        }
        return new Version(0, 0);
      } catch (IOException e) {
        LogManager.GetCurrentClassLogger().Error(e);
      }

      return new Version(0, 0);
    }

    public static string GetArduinoIDEPath(bool bPromptIfUnknown) {
      var strFolderPath = GetArduinoInstallationFolder();
      var strLocalPath = String.IsNullOrEmpty(strFolderPath) ? null : Path.Combine(strFolderPath, IDEFilename);
      // File.Exists returns false for a null path, so an unknown folder goes straight to the
      // prompt, or to null when prompting is off.
      if (!System.IO.File.Exists(strLocalPath)) {
        strLocalPath = null;
        if (bPromptIfUnknown) {
          // Ask where Arduino is installed
          using (var dlg = new frmPromptIDEPath(null)) {
            // On OK the chosen folder is saved and folder\Arduino.exe is returned without checking
            // that the file exists; Cancel leaves the result null. Exceptions from the registry
            // write are not caught here.
            if (dlg.ShowDialog() == DialogResult.OK) {
              strFolderPath = dlg.ArduinoFolder;
              // Save it
              SaveArduinoInstallationFolder(strFolderPath);
              strLocalPath = String.IsNullOrEmpty(strFolderPath) ? null : Path.Combine(strFolderPath, IDEFilename);
            }

          }
        }
      }
      return strLocalPath;
    }

    /// <summary>
    /// Find the Arduino installation folder. This will first check for an installation path we set in the registry and then look for the file associated with opening
    /// Arduino files.
    /// </summary>
    /// <returns>The Arduino installation folder or null if it cannot be found.</returns>
    public static string GetArduinoInstallationFolder() {
      var strPersistedPath = GetPersistedArduinoInstallationFolder();
      if (!String.IsNullOrEmpty(strPersistedPath) && Directory.Exists(strPersistedPath)) {
        return strPersistedPath;
      }

      // Look for the System wide install
      return GetAdvertisedArduinoInstallationFolder();
    }

    public static string GetPersistedArduinoInstallationFolder() {
      using (RegistryKey ourSettings = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey)) {
        if (ourSettings != null) {
          // Returns "" when the key exists without the value and null when the key is missing, and
          // callers test both with IsNullOrEmpty. A non-string value also becomes null through the
          // as cast.
          return ourSettings.GetValue("Arduino Install Folder", String.Empty) as string;
        }
      }
      return null;
    }

    public static string GetAdvertisedArduinoInstallationFolder() {
      var strAdvertisedPath = GetAdvertisedArduinoIDEPath();
      return String.IsNullOrEmpty(strAdvertisedPath) ? null : Path.GetDirectoryName(strAdvertisedPath);
    }

    static string GetAdvertisedArduinoIDEPath() {
      // The Arduino IDE advertises file associations we normally would use to open files. For, example,
      // if we find that association, our job is done.
      var strPath = GetPathFromOpenCommand("ino");
      if (!String.IsNullOrEmpty(strPath)) {
        return strPath;
      }
      strPath = GetPathFromOpenCommand("Arduino file");
      return strPath;
    }

    static string GetPathFromOpenCommand(string strClass) {
      using (RegistryKey key = Registry.LocalMachine.OpenSubKey($@"SOFTWARE\Classes\{strClass}\shell\open\command", false))
      {
        if (key != null) {
          string strPath = key.GetValue(null) as string;
          if (!string.IsNullOrEmpty(strPath)) {
            // Should look like:
            // "C:\Program Files (x86)\Arduino\arduino.exe" "%1"
            return strPath.Replace("\"%1\"", String.Empty).Trim(' ', '"');
          }
        }
      }

      return null;
    }

    public static void SaveArduinoInstallationFolder(string strPath) {
      // CreateSubKey opens the key or creates it; writing to HKLM without the needed rights
      // throws.
      using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(SettingsRegistryKey))
        settings.SetValue("Arduino Install Folder", strPath);
    }

    public static void ClearSavedArduinoInstallationFolder() {
      using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(SettingsRegistryKey))
        settings.DeleteValue("Arduino Install Folder", false);
    }

    static string GetArduinoPreferencesPath() {
      return Path.Combine(GetArduinoDataFolder(), "preferences.txt");
    }

    public static string GetArduinoPackageFolder() {
      return Path.Combine(GetArduinoDataFolder(), "packages");
    }

    public static string GetArduinoDataFolder() {
      string strLocalApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
      return Path.Combine(strLocalApplicationData, "Arduino15");
    }

    public static string GetUsersArduinoLibraryFolder() {
      string strArduinoFolder = GetUsersArduinoFolder();
      if (String.IsNullOrEmpty(strArduinoFolder)) {
        return null;
      }
      string strLibraryFolder = Path.Combine(strArduinoFolder, "libraries");
      return strLibraryFolder;
    }

    public static string GetUsersArduinoFolder() {
      // The ?? falls back to the preferences file only when the first lookup returns null, not
      // when it returns an empty string.
      return GetUsersArduinoFolder_v2() ?? GetUsersArdunoFolder_v1();
    }

    static string GetUsersArdunoFolder_v1() {
      var strPreferencesPath = GetArduinoPreferencesPath();
      // Captures the rest of the line after "sketchbook.path=", so "sketchbook.path=D:\Sketches"
      // gives D:\Sketches. UTF-8 is assumed unless a byte-order mark says otherwise. Only a
      // missing file, folder or drive maps to null; other read errors propagate.
      Regex SketchbookPathExtractor = new Regex(@"sketchbook.path=([^\r\n]+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
      try {
        using (var tr = new StreamReader(strPreferencesPath, Encoding.UTF8, true)) {
          string strPreferences = tr.ReadToEnd();
          Match m = SketchbookPathExtractor.Match(strPreferences);
          if (m.Success) {
            return m.Groups[1].Value;
          }
        }
      } catch (Exception e) when ((e is DirectoryNotFoundException) || (e is FileNotFoundException) || (e is DriveNotFoundException)) {
        return null;
      }

      return null;
    }

    /// <summary>
    /// Read the version out of the arduino installation
    /// </summary>
    /// <param name="strArduinoFolderPath">Path to arduino</param>
    /// <returns>Arduino version; 0.0 if not sure.</returns>
    public static Version ReadArduinoVersion(string strArduinoFolderPath) {
      if (string.IsNullOrEmpty(strArduinoFolderPath)) {
        return new Version();
      }

      try {
        // First, try lib/version.txt
        var strPath = Path.Combine(strArduinoFolderPath, @"lib\version.txt");
        if (File.Exists(strPath)) {
          using (var tr = new StreamReader(strPath)) {

            // The first line will be something like this:
            // 1.8.8-beta g614aced3
            // Extract the part the parses as a version number
            var strLine = tr.ReadLine();
            // The line "1.8.8-beta g614aced3" matches "1.8.8" at its start, giving Version 1.8.8.
            // A line without three leading numbers is logged, and the executable is tried next. An
            // empty file gives a null line, whose Match call throws ArgumentNullException, caught
            // below as an ArgumentException.
            var VersionExtractor = new Regex(@"^[0-9]+\.[0-9]+\.[0-9]+");
            var m = VersionExtractor.Match(strLine);
            if (m.Success) {
              return new Version(m.Value);
            }

            LogManager.GetCurrentClassLogger().Warn("Unable to decode version string: {0}", strLine);
          }
        }

        // Next, try the main executable.
        strPath = Path.Combine(strArduinoFolderPath, "Arduino IDE.exe");
        // Covers installs with no lib\version.txt; a ProductVersion that System.Version cannot
        // parse, such as one with a suffix, falls through to 0.0.
        if (System.IO.File.Exists(strPath) && System.Version.TryParse(FileVersionInfo.GetVersionInfo(strPath).ProductVersion, out Version v)) {
          return v;
        }

      } catch (Exception e) when ((e is IOException) || (e is ArgumentException)) {
        LogManager.GetCurrentClassLogger().Error(e, "ReadCurrentVersion");
      }

      return new Version(0, 0);
    }

  }

}
