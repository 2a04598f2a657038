using System;
using System.Collections.Generic;

namespace ZENVAREL.Update
{
  /// <summary>
  /// Answer to an update check. UpdateData reads AvailableVersion from the Ex form and falls back
  /// to the installed version when there is no response.
  /// </summary>
  public class UpdateRequestResponse
  {
    /// <summary>
    /// Version allowed to update to (equal to LatestVersion if not limited by license)
    /// </summary>
    public Version AvailableVersion { get; set; }

    /// <summary>
    /// Download source for the actual update file (as referenced by UpdateFilename)
    /// </summary>
    public Uri DefaultDownloadSource { get; set; }

    /// <summary>
    /// Full list of possible download sources for the actual update file (as referenced by UpdateFilename) - there are differing uses for this, not currently used
    /// </summary>
    public List<Uri> Sources { get; set; }

    /// <summary>
    /// Change log web page URL (if any)
    /// </summary>
    public Uri History { get; set; }

    /// <summary>
    /// Name of the update file (exe/msi)
    /// </summary>
    public string UpdateFilename { get; set; }

    /// <summary>
    /// SHA256 of the update file specified by UpdateFilename
    /// </summary>
    public byte[] UpdateFileHash { get; set; }
  }

  /// <summary>
  /// LatestVersion can exceed AvailableVersion when the license limits the update, and UpdateData
  /// reports the two separately.
  /// </summary>
  public class UpdateRequestResponseEx : UpdateRequestResponse
  {
    /// <summary>
    /// The latest version of the application - Should be equal or greater value to AvailableVersion
    /// </summary>
    public Version LatestVersion { get; set; }
  }
}
