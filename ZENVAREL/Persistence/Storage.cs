using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZENVAREL.Persistence
{
    /// <summary>
    /// Where the application keeps its per-user data: the registry key
    /// HKCU\Software\&lt;Company&gt;\&lt;Product&gt; and the roaming and local application data folders
    /// &lt;folder&gt;\&lt;Company&gt;\&lt;Product&gt;.
    /// </summary>
    public static class Storage
    {
        /// <summary>
        /// Opens the application's registry key for writing, creating it when absent. With
        /// bVersionSpecific the key is the subkey named for this product version.
        /// </summary>
        public static RegistryKey UserAppDataRegistry(bool bVersionSpecific)
        {
            string strKey = $@"Software\{Application.CompanyName}\{Application.ProductName}";
            if (bVersionSpecific)
                strKey += @"\" + Application.ProductVersion;

            return Registry.CurrentUser.CreateSubKey(strKey);
        }

        /// <summary>
        /// The roaming application data folder for this application; created when absent.
        /// </summary>
        public static string UserAppDataPath()
        {
            return CreateFolder(Environment.SpecialFolder.ApplicationData);
        }

        /// <summary>
        /// The local (non-roaming) application data folder for this application; created when absent.
        /// </summary>
        public static string UserLocalAppDataPath()
        {
            return CreateFolder(Environment.SpecialFolder.LocalApplicationData);
        }

        private static string CreateFolder(Environment.SpecialFolder Folder)
        {
            string strPath = Path.Combine(Environment.GetFolderPath(Folder), Application.CompanyName, Application.ProductName);
            Directory.CreateDirectory(strPath);
            return strPath;
        }

        /// <summary>
        /// Copies the subkey strSubKey of rkSource, with its values (keeping their kinds) and all
        /// its subkeys, into rkDestination. A subkey absent from the source is skipped.
        /// </summary>
        public static void Copy(RegistryKey rkSource, RegistryKey rkDestination, string strSubKey)
        {
            using (RegistryKey rkFrom = rkSource.OpenSubKey(strSubKey))
            {
                if (rkFrom == null)
                    return;

                using (RegistryKey rkTo = rkDestination.CreateSubKey(strSubKey))
                {
                    foreach (string strName in rkFrom.GetValueNames())
                        rkTo.SetValue(strName, rkFrom.GetValue(strName, null, RegistryValueOptions.DoNotExpandEnvironmentNames), rkFrom.GetValueKind(strName));

                    foreach (string strChild in rkFrom.GetSubKeyNames())
                        Copy(rkFrom, rkTo, strChild);
                }
            }
        }
    }
}
