/*
 * Declares one operation that applies an update from a download path and its version.
 */
using Newtonsoft.Json;
using System;

namespace ZENVAREL.Update
{
	public interface IUpdateApplier
	{
		void ApplyUpdate(string strDownloadPath, Version DownloadedVersion);
	}
}
