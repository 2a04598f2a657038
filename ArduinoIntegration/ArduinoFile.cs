using System;
using System.IO;
using System.Linq;
using ZENVAREL.Shell;

namespace ArduinoIntegration {
  public static class ArduinoFile {
    /// <summary>
    /// A sketch file named after its folder is preferred, e.g. "Blink\Blink.ino". Otherwise the
    /// first .ino file enumerated is returned, or null if there is none.
    /// </summary>
    public static string GetArduinoFileIn(string strFolder) {
      string strProjectName = Path.GetFileName(strFolder);
      var strProjectFile = Path.Combine(strFolder, strProjectName + ".ino");
      if (File.Exists(strProjectFile)) {
        // There is an Arduino file matching the project name
        return strProjectFile;
      }

      // Throws if the folder does not exist. Enumeration order is not defined, so with several
      // .ino files the choice is arbitrary.
      strProjectFile = Directory.EnumerateFiles(strFolder, "*.ino", SearchOption.TopDirectoryOnly).FirstOrDefault();
      return strProjectFile;

    }

    public static bool AnyArduinoFilesIn(string strFolder) {
      try {
        // Checks that the folder string is non-empty and that the folder holds at least one .ino file.
        return !string.IsNullOrEmpty(strFolder) && Directory.EnumerateFiles(strFolder, "*.ino", SearchOption.TopDirectoryOnly).Any();
      } catch (Exception e) when ((e is IOException) || (e is System.Security.SecurityException) || (e is UnauthorizedAccessException)) {
        return false;
      }
    }

    public static void Open(string strArduinoFile) {
      // The file is checked again because it may have been removed since it was found.
      if (!System.IO.File.Exists(strArduinoFile)) {
        throw new FileNotFoundException($"Cannot open '{strArduinoFile}'; it no longer exists", strArduinoFile);
      }
      WindowsExplorer.OpenItem(strArduinoFile);
    }

  }

}
