using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ArduinoIntegration {
  public static partial class ArduinoInstallationHelper {
    /// <summary>
    /// Arduino IDE 2.x keeps the sketchbook folder as "user:" under "directories:" in
    /// ~/.arduinoIDE/arduino-cli.yaml. Null when that file or entry is missing.
    /// </summary>
    static string GetUsersArduinoFolder_v2() {
      string strConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".arduinoIDE", "arduino-cli.yaml");
      Regex SketchbookPathExtractor = new Regex(@"^\s+user:\s*([^\r\n]+)", RegexOptions.Multiline);
      try {
        using (var tr = new StreamReader(strConfigPath, Encoding.UTF8, true)) {
          Match m = SketchbookPathExtractor.Match(tr.ReadToEnd());
          if (m.Success) {
            return m.Groups[1].Value.Trim().Trim('"', '\'');
          }
        }
      } catch (Exception e) when ((e is DirectoryNotFoundException) || (e is FileNotFoundException) || (e is DriveNotFoundException)) {
        return null;
      }
      return null;
    }
  }
}
