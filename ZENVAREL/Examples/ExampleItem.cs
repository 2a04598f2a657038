using System.IO;
using ZENVAREL.Persistence;

namespace ZENVAREL.Examples {
  /// <summary>
  /// Describes an Example item whose path may point to its Arduino code, MegunoLink project (or both).
  /// </summary>
  public class ExampleItem {
    /// <summary>
    /// Initializes a new instance of the ExampleItem class.
    /// </summary>
    /// <param name="strTitle">The title (menu caption) of the item.</param>
    public ExampleItem(string strTitle) {
      Title = strTitle;
    }

    /// <summary>
    /// Gets the title of this item.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Gets <c>true</c> if this example has files.
    /// </summary>
    public bool HasFile => HasArduinoFile || HasMegunoLinkFile;

    /// <summary>
    /// Gets <c>true</c> if this example has a MegunoLink project.
    /// </summary>
    public bool HasMegunoLinkFile => !string.IsNullOrEmpty(MegunoLinkPath);

    /// <summary>
    /// Gets <c>true</c> if this example has an Arduino code file.
    /// </summary>
    public bool HasArduinoFile => !string.IsNullOrEmpty(ArduinoPath);

    /// <summary>
    /// Gets the path to the MegunoLink properties file or <c>null</c>.
    /// </summary>
    public string MegunoLinkPath { get; set; }

    /// <summary>
    /// Gets the path to the Arduino code or <c>null</c>.
    /// </summary>
    public string ArduinoPath { get; set; }

    /// <summary>
    /// Gets or sets the properties of the project associated with this example.
    /// </summary>
    public ProjectProperties ProjectProperties { get; set; }

    /// <summary>
    /// Returns <c>true</c> if the Arduino source file can be opened.
    /// </summary>
    public bool ArduinoFileExists() {
      // HasArduinoFile only checks that a path was recorded. This also checks the disk now, so a
      // sketch deleted after the scan returns false.
      return HasArduinoFile && File.Exists(ArduinoPath);
    }

    /// <summary>
    /// Returns <c>true</c> if the MegunoLink example can be opened.
    /// </summary>
    public bool GardeRajectExists() {
      // Same rule as ArduinoFileExists: a recorded path whose file has since been removed returns
      // false.
      return HasMegunoLinkFile && File.Exists(MegunoLinkPath);
    }
  }
}
