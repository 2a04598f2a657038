/*
 * Exposes a license identifier and a nullable expiry date.
 */
using System;

namespace ZENVAREL.Update
{
	public interface IUpdateLicenseInfo
	{
		string LicenseId { get; }
		DateTimeOffset? ExpiryDate { get; }
	}
}
