using System;
using System.ComponentModel;
using Microsoft.Win32;
using ZENVAREL;
using ZENVAREL.ErrorHandling;
using System.IO;
using Semver;

namespace ArduinoIntegration {
  /// <summary>
  /// Interface to Arduino IDE installation
  /// </summary>
  public class ArduinoInstallation {
    /// <summary>
    /// Base install folder for Arduino.
    /// </summary>
    [Description("Installation folder for Arduino installation; this is where the Arduino IDE lives")]
    public string InstallFolder => m_strInstallFolder;

    /// <summary>
    /// Base install folder for Arduino libraries.
    /// </summary>
    [Browsable(false)]
    public string AddonsFolder => m_strAddonsFolder;

    /// <summary>
    /// Create an instance to represent the Arduino installation found at the given folder. Throws Installation exception if the folder doesn't look right.
    /// </summary>
    /// <param name="strInstallFolder"></param>
    public ArduinoInstallation(string strInstallFolder = null, string strAddonsFolder = null) {
      // With no folder given, the IDE location comes from the ".ino" file association in the
      // registry, and may be null.
      if (string.IsNullOrEmpty(strInstallFolder)) {
        m_strInstallFolder = FindArduinoIdeInstallLocation();
      } else {
        m_strInstallFolder = strInstallFolder;
      }

      if (string.IsNullOrEmpty(strAddonsFolder)) {
        // Only an explicitly passed install folder is checked for a portable subfolder; a folder
        // found in the registry is not.
        var strPortableFolder = string.IsNullOrEmpty(strInstallFolder) ? null : Path.Combine(strInstallFolder, FolderNameForPortableInstall);
        if (!string.IsNullOrEmpty(strPortableFolder) && Directory.Exists(strPortableFolder)) {
          // Portable install
          m_strAddonsFolder = strPortableFolder;
        } else {
          // Generic arduino folder location
          var strLocalApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
          m_strAddonsFolder = Path.Combine(strLocalApplicationData, FolderNameForAddons);
        }
      } else {
        m_strAddonsFolder = strAddonsFolder;
      }
    }

    public bool IsPresent() {
      return !string.IsNullOrEmpty(InstallFolder) && Directory.Exists(InstallFolder);
    }

    /// <summary>
    /// Only the first line of lib/version.txt is used and it must parse as a semantic version. Any
    /// failure, including a missing file, becomes an ArduinoInstallationException.
    /// </summary>
    public SemVersion GetVersion() {
      if (string.IsNullOrEmpty(m_strInstallFolder)) {
        throw new ArduinoInstallationException("Invalid installation", m_strInstallFolder, m_strAddonsFolder);
      }
      try {
        using (var tr = new StreamReader(Path.Combine(m_strInstallFolder, "lib", "version.txt"))) {
          string strVersion = tr.ReadLine();
          if (SemVersion.TryParse(strVersion, SemVersionStyles.OptionalMinorPatch | SemVersionStyles.AllowLeadingZeros, out SemVersion svVersion)) {
            return svVersion;
          }
        }
        // Reached when the first line does not parse. The catch below also catches this and wraps
        // it in a second exception with the same message.
        throw new ArduinoInstallationException("Error reading Arduino installation version", m_strInstallFolder, m_strAddonsFolder);
      } catch (Exception e) {
        throw new ArduinoInstallationException("Error reading Arduino installation version", m_strInstallFolder, m_strAddonsFolder, e);
      }
    }

    /// <summary>
    /// Locate the named library in one of the possible locations.
    /// </summary>
    /// <param name="strLibraryFolderName">Folder name for the library</param>
    /// <returns></returns>
    public LibraryInstallation FindLibraryInstallation(string strLibraryFolderName) {
      try {
        var strUserLib = GetLibraryFolder(true);
        var strBuiltinLib = GetLibraryFolder(false);
        var strLibraryFolder = Path.Combine(strUserLib, strLibraryFolderName);
        if (Directory.Exists(strLibraryFolder)) {
          return new LibraryInstallation(strLibraryFolder);
        }
        strLibraryFolder = Path.Combine(strBuiltinLib, strLibraryFolderName);
        if (Directory.Exists(strLibraryFolder)) {
          return new LibraryInstallation(strLibraryFolder);
        }
        return null;
      } catch (FileNotFoundException) {
        return null;
      }
    }

    public LibraryInstallation GetLibraryLocation(string strLibraryFolderName, bool bUsersLibrary = true) {
      return new LibraryInstallation(Path.Combine(GetLibraryFolder(bUsersLibrary), strLibraryFolderName));
    }

    /// <summary>
    /// Generate the path to libraries in Arduino installation
    /// </summary>
    /// <param name="bUsersLibraryFolder">True for per-user library, false for main library</param>
    /// <returns></returns>
    public string GetLibraryFolder(bool bUsersLibraryFolder) {
      if (bUsersLibraryFolder) {
        // Reads preferences.txt on every call to get the sketchbook path.
        return Path.Combine(GetPreferences().SketchbookPath, "libraries");
      } else {
        return Path.Combine(m_strInstallFolder, "libraries");
      }
    }

    public ArduinoContributions GatherContributions() {
      // Contributions are always scanned as a Windows host.
      var contributions = new ArduinoContributions(m_strAddonsFolder, m_strInstallFolder, HostEnvironment.Windows);
      // There seems to be _a lot_ of flexibility in where some of these parts of the
      // contribution are located. Instead of trying to make that part of the model,
      // scan and add all into the same scope.
      var scanner = new ArduinoInstallationScanner(m_strInstallFolder, contributions);
      scanner.Scan();
      return contributions;
    }

    ArduinoPreferences GetPreferences() {
      return new ArduinoPreferences(Path.Combine(m_strAddonsFolder, FilenameForPreferences));
    }

    // Find the location of the "arduino.exe" build by the Arduino IDE
    static string FindArduinoIdeInstallLocation() {
      var strPath = FindArduinoFileOpenCommandPath();
      if (!string.IsNullOrEmpty(strPath)) {
        return Path.GetDirectoryName(strPath);
      }
      return null;
    }

    static string FindArduinoFileOpenCommandPath() {
      // The Arduino IDE advertises the association with ".ino" (Arduino file) file types which we normally would use to open those files.
      // If we find that association, our job is done.
      using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\Arduino file\\shell\\open\\command", false))
      {
        var strPath = ExtractArduinoFileOpenPath(key?.GetValue(null) as string);
        if (!string.IsNullOrEmpty(strPath)) {
          return strPath;
        }
      }

      using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\ino\\shell\\open\\command", false))
      {
        var strPath = ExtractArduinoFileOpenPath(key?.GetValue(null) as string);
        if (!string.IsNullOrEmpty(strPath)) {
          return strPath;
        }
      }

      return null;
    }

    // Given a command line like "c:\...\Arduino.exe" %1", extract and return the path minus the quoted command line stuff
    static string ExtractArduinoFileOpenPath(string strCommandLine) {
      if (string.IsNullOrEmpty(strCommandLine)) {
        return null;
      }
      // "\"C:\\Arduino\\arduino.exe\" \"%1\"" becomes "C:\\Arduino\\arduino.exe". A %1 without
      // quotes is not removed.
      return strCommandLine.Replace("\"%1\"", string.Empty).Trim(' ', '"');
    }

    readonly string m_strInstallFolder;
    readonly string m_strAddonsFolder;

    readonly string FolderNameForPortableInstall = "portable";
    readonly string FolderNameForAddons = "Arduino15";
    readonly string FilenameForPreferences = "preferences.txt";
  }

  /// <summary>
  /// Exception raised when there appears to be a problem with the Arduino installation
  /// </summary>
  public class ArduinoInstallationException : ApplicationException {
    /// <summary>
    /// Path to IDE installation when error was generated
    /// </summary>
    public string IdePath { get; }

    /// <summary>
    /// Full path to user's Arduino preferences folder, where addons get installed
    /// </summary>
    public string AddonPath { get; }

    public ArduinoInstallationException(string strMessage, string strIdePath, string strAddonPath, Exception exInner = null) : base(strMessage, exInner) {
      IdePath = strIdePath;
      AddonPath = strAddonPath;
    }

  }

}
