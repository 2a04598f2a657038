/*
 * Data sent with an update check: program tag, installed version, installation, license and scope.
 * The extended form adds an optional expiry date.
 */
using System;

namespace ZENVAREL.Update
{
	public class UpdateRequestData
	{
    public string ApplicationTag { get; set; }

    public Version InstalledVersion { get; set; }

    public string Installation { get; set; }

    public string License { get; set; }

    public string Scope { get; set; }
  }

  public class UpdateRequestDataEx : UpdateRequestData
  {
    public DateTimeOffset? ExpiryDate { get; set; }
  }
}
