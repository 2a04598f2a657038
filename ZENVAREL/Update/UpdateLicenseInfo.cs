using System;

namespace ZENVAREL.Update
{
  /// <summary>
  /// Container class for use with IUpdateLicenseInfo - allows setting individual properties
  /// </summary>
  public class UpdateLicenseInfo : IUpdateLicenseInfo
  {
    #region IUpdateLicenseInfo Implementation

    /// <summary>
    /// The expiry date of the license information [can be null if there's no expiry date]
    /// </summary>
    public DateTimeOffset? ExpiryDate
    {
      // Nothing is validated, so any date, past or null, is stored as given.
      get;
      set;
    }

    /// <summary>
    /// A unique license id for the specific installation [can be null if LICENSE matches INSTALLATION]
    /// </summary>
    public string LicenseId
    {
      get;
      set;
    }
    #endregion
  }
}
