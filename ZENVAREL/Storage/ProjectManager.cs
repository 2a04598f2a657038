/*
 * Holds a small autosave record and a one-time migration that copies registry settings from an
 * older application key into the current user's app-data key. TransferRegistryEntries marks the
 * old key with a "migrated" value before copying, so later calls skip the copy. Any exception is
 * logged and swallowed, so the caller is not interrupted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.Project;
using WeifenLuo.WinFormsUI.Docking;
using ZENVAREL.Exceptions;
using ZENVAREL.Persistence;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// The setters are private, so an item is fixed once it is constructed.
	/// </summary>
	public class AutosaveItem
	{
		public AutosaveItem(DateTime dtTimeStamp, string strFilename, string strFilePath)
		{
			TimeStamp = dtTimeStamp;
			Filename = strFilename;
			Filepath = strFilePath;
		}

		public DateTime TimeStamp { get; private set; }
		public string Filename { get; private set; }
		public string Filepath { get; private set; }
	}

	class Migration
	{
		public static void TransferRegistryEntries()
		{
			try
			{
				License.RegistrationManager.MigrateFrom("Number Eight Innovation\\MegunoLink Pro");

				// The key is opened writable because the "migrated" marker is written back to it.
				using (var oldRegistry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Number Eight Innovation\MegunoLink Pro", writable:true))
				{
					var migrated = oldRegistry?.GetValue("migrated");
					// A missing old key leaves oldRegistry null, and the ?. skips the read, so the
					// copy runs only when the key exists and has no marker.
					if (oldRegistry != null && migrated == null)
					{
						// transfer keys
						oldRegistry.SetValue("migrated", "done");
						// The marker is set before copying, so if a copy below throws, the
						// migration is not tried again on a later call.
						using (var newRegistry = Persistence.Storage.UserAppDataRegistry(false))
						{
							Copy(oldRegistry, newRegistry, "AccessToken");
							Copy(oldRegistry, newRegistry, "Id");
							Persistence.Storage.Copy(oldRegistry, newRegistry, "BugReport");
							Persistence.Storage.Copy(oldRegistry, newRegistry, "Components");
							Persistence.Storage.Copy(oldRegistry, newRegistry, "Monitor");
							Persistence.Storage.Copy(oldRegistry, newRegistry, "Recent files");
						}
					}
				}
			}
			catch (Exception ex)
			{
				NLog.LogManager.GetCurrentClassLogger().Error(ex, "Transferring registry entries failed");
			}
		}

		private static void Copy(Microsoft.Win32.RegistryKey rkOld, Microsoft.Win32.RegistryKey rkNew, string strName)
		{
			// An absent value is skipped. The value kind is read and passed on, so a DWord stays a
			// DWord rather than SetValue inferring a kind from the object.
			var oRegValue = rkOld.GetValue(strName);

			if (null != oRegValue)
			{
				var oRegValueKind = rkOld.GetValueKind(strName);
				rkNew.SetValue(strName, oRegValue, oRegValueKind);
			}
		}

	}
}
