/*
 * Stores and reads a registration, made of a serial and a user name, under a "Registration" subkey
 * of the application's per-user registry root, and checks the stored serial through Validate. Most
 * public methods come in pairs. One overload opens the root with
 * Persistence.Storage.UserAppDataRegistry(false) and disposes it, and the other works on a key the
 * caller already holds. The overloads without a code argument use the static code from SetCode, so
 * SetCode must run first or they use zero. Other methods prompt for, clear, or migrate the stored
 * values, or open a purchase page.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using ZENVAREL.Persistence;
using ZENVAREL.Services;
using ZENVAREL.Shell;

namespace ZENVAREL.License
{
    public sealed class RegistrationManager
    {
        /// <summary>
        /// Name of the value that holds the serial inside the registration subkey.
        /// </summary>
        private const string mc_strRegistrationValue = "SerialNumber";
        /// <summary>
        /// Name of the value that holds the user name inside the same subkey.
        /// </summary>
        private const string mc_strUserName = "RegisteredUser";
        private const string mc_strRegistryKey = "Registration";
        /// <summary>
        /// Shared code passed into the checksum by IsRegistered() and to the dialog by
        /// PromptForRegistration(Parent). It stays zero until SetCode is called.
        /// </summary>
        private static int m_nCoder = 0;

        public static void SetCode(int nCoder)
        {
            m_nCoder = nCoder;
        }

        public static bool IsRegistered()
        {
            return IsRegistered(m_nCoder);
        }

        /// <summary>
        /// A missing subkey or value reaches the validator as an empty string. The stored text is
        /// never parsed here; all interpretation happens in Validate.
        /// </summary>
        public static bool IsRegistered(int nCoder)
        {
            using (RegistryKey rkRoot = Persistence.Storage.UserAppDataRegistry(false))
            {
                string strGSN = GSN(rkRoot);

                return Validate.IsValidCode(strGSN, nCoder);
            }
        }

        public static string GetRegisteredUser()
        {
            using (RegistryKey rkRoot = Persistence.Storage.UserAppDataRegistry(false))
                return GetRegisteredUser(rkRoot);
        }

        public static string GetRegisteredUser(RegistryKey rkRoot)
        {
            return GetRegistryValue(rkRoot, RegistrationManager.mc_strUserName);
        }

        /// <summary>
        /// Returns an empty string when no serial is stored. Otherwise it returns the Base64 MD5
        /// digest of the serial's UTF-8 bytes, never the serial itself. The digest is 16 bytes, so
        /// the token is always 24 characters ending in "==".
        /// </summary>
        public static string GetToken()
        {
            string strGSN = RegistrationManager.GSN();
            if (string.IsNullOrEmpty(strGSN)) return string.Empty;
            using (MD5 wMD5 = MD5.Create())
            {
                byte[] achGSN = Encoding.UTF8.GetBytes(strGSN);
                return Convert.ToBase64String(wMD5.ComputeHash(achGSN));
            }
        }

        public static string GSN()
        {
            using (RegistryKey rkRoot = Persistence.Storage.UserAppDataRegistry(false))
                return GSN(rkRoot);
        }

        public static string GSN(RegistryKey rkRoot)
        {
            return GetRegistryValue(rkRoot, RegistrationManager.mc_strRegistrationValue);
        }

        /// <summary>
        /// Opens the subkey read-only and returns the value's ToString(). A DWORD value therefore
        /// comes back as decimal text. A missing subkey, a missing value or any exception all yield
        /// an empty string. The finally block closes the subkey on every path, including the early
        /// returns.
        /// </summary>
        private static string GetRegistryValue(RegistryKey rkRoot, string strValueName)
        {
            RegistryKey rkRegistration = null;
            try
            {
                rkRegistration = rkRoot.OpenSubKey(RegistrationManager.mc_strRegistryKey);
                if (null == rkRegistration)
                    return string.Empty;
                object oSerialNUmber = rkRegistration.GetValue(strValueName);
                if (null == oSerialNUmber)
                    return string.Empty;
                else
                    return oSerialNUmber.ToString();
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                if (null != rkRegistration)
                    rkRegistration.Close();
            }
            return string.Empty;
        }

        /// <summary>
        /// Wraps the overload below with a freshly opened root that is disposed once the dialog
        /// returns.
        /// </summary>
        public static bool PromptForRegistration(IWin32Window Parent, int nCode)
        {
            using (RegistryKey rkRoot = Persistence.Storage.UserAppDataRegistry(false))
                return PromptForRegistration(rkRoot, Parent, nCode);
        }

        public static bool PromptForRegistration(IWin32Window Parent)
        {
            return PromptForRegistration(Parent, m_nCoder);
        }

        /// <summary>
        /// CreateSubKey opens the subkey or creates it, and only the old serial is read from it.
        /// That key is disposed before the modal dialog opens, and SetRegistration opens it again
        /// on OK. Returns true only when the dialog ends with OK and both values have been written.
        /// </summary>
        public static bool PromptForRegistration(RegistryKey rkApplicationRoot, IWin32Window Parent, int nCode)
        {
            string strOldSerial;
            using (RegistryKey rkRegistration = rkApplicationRoot.CreateSubKey(RegistrationManager.mc_strRegistryKey))
            {
                if (null == rkRegistration)
                {
                    MessageBox.Show("Unable to update registration information");
                    return false;
                }

                object oRegistration = rkRegistration.GetValue(RegistrationManager.mc_strRegistrationValue);
                strOldSerial = null == oRegistration ? string.Empty : oRegistration.ToString();
            }

            // The dialog starts with the current user name and serial. Cancelling or closing it
            // leaves the registry untouched.
            using (frmRegistration wfrrRegistration = new frmRegistration(nCode))
            {
                wfrrRegistration.UserName = GetRegisteredUser(rkApplicationRoot);
                wfrrRegistration.SerialNumber = strOldSerial;
                if (DialogResult.OK == wfrrRegistration.ShowDialog(Parent))
                {
                    RegistrationManager.SetRegistration(rkApplicationRoot, wfrrRegistration.UserName, wfrrRegistration.SerialNumber);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Overwrites both values as given, creating the subkey if needed. The serial is stored
        /// without being checked.
        /// </summary>
        public static void SetRegistration(RegistryKey rkApplicationRoot, string strUser, string strSerial)
        {
            using (RegistryKey rkRegistration = rkApplicationRoot.CreateSubKey(RegistrationManager.mc_strRegistryKey))
            {
                rkRegistration.SetValue(RegistrationManager.mc_strRegistrationValue, strSerial);
                rkRegistration.SetValue(RegistrationManager.mc_strUserName, strUser);
            }
        }

        public static void ClearRegistration(IWin32Window wndOwner)
        {
            using (RegistryKey rkRoot = Persistence.Storage.UserAppDataRegistry(false))
                ClearRegistration(wndOwner, rkRoot);
        }

        /// <summary>
        /// Button2 makes "No" the default, so pressing Enter keeps the registration. DeleteValue is
        /// called with throwOnMissingValue false, so absent values are skipped. A null root or a
        /// missing subkey makes the method do nothing.
        /// </summary>
        public static void ClearRegistration(IWin32Window wndOwner, RegistryKey rkApplicationRoot)
        {
            if (DialogResult.Yes == MessageBox.Show(wndOwner,
                "Clear license information on this computer?",
                "Clear Registration",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2))
            {
                RegistryKey rkRegistration = rkApplicationRoot?.OpenSubKey(mc_strRegistryKey, true);
                if (null != rkRegistration)
                {
                    rkRegistration.DeleteValue(mc_strRegistrationValue, false);
                    rkRegistration.DeleteValue(mc_strUserName, false);
                }
            }
        }

        /// <summary>
        /// Prefers the configured buy-now address. When that is null, it reads an order URL from an
        /// XML file next to the executable with the same name and an .xml extension. If neither
        /// source gives an absolute URI, nothing opens.
        /// </summary>
        public static void RegisterOnline()
        {
            Uri wuBuyNow = AppServices.GetService<IWebDestinations>().BuyNowPage;
            if (null == wuBuyNow)
            {
                // Provide a way to override the buy-now url
                string strXML = System.IO.Path.ChangeExtension(Application.ExecutablePath, "xml");
                if (System.IO.File.Exists(strXML))
                {
                    XmlDocument xdXML = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities referenced
                    // by the file.
                    xdXML.XmlResolver = null;
                    xdXML.Load(strXML);
                    XmlNode xndOrderURL = xdXML.SelectSingleNode("/XML_DIZ_INFO/Web_Info/Application_URLs/Application_Order_URL/text()");
                    if (null != xndOrderURL)
                        Uri.TryCreate(xndOrderURL.Value, UriKind.Absolute, out wuBuyNow);
                }
            }

            if (null != wuBuyNow)
                ZENVAREL.Shell.WebBrowser.ShowUrl(wuBuyNow, "buy");
        }

        /// <summary>
        /// Returns the third decoded character of the stored serial, or '\0' when the serial
        /// decodes to fewer than three characters.
        /// </summary>
        public static char Options()
        {
            using (RegistryKey rkRoot = Persistence.Storage.UserAppDataRegistry(false))
            {
                string strGSN = GSN(rkRoot);
                return Validate.Options(strGSN);
            }
        }

        /// <summary>
        /// The null-conditional chain yields null when Software, the old key or its registration
        /// subkey is missing. In that case nothing happens. The old subkey is opened writable so
        /// the marker below can be stored.
        /// </summary>
        public static void MigrateFrom(string strOldKey)
        {
            using (RegistryKey rkOldKey = Registry.CurrentUser.OpenSubKey("Software")?.OpenSubKey(strOldKey)?.OpenSubKey(mc_strRegistryKey, true))
            {
                object oMigrate = rkOldKey?.GetValue("migrated");
                if (null != rkOldKey && null == oMigrate)
                {
                    string strUserName = rkOldKey.GetValue(mc_strUserName) as string;
                    string strSerial = rkOldKey.GetValue(mc_strRegistrationValue) as string;
                    // The "migrated" marker is written before the copy and even when the old
                    // values are empty. Each old key is therefore processed once only.
                    rkOldKey.SetValue("migrated", "done");
                    if (!string.IsNullOrEmpty(strUserName) && !string.IsNullOrEmpty(strSerial))
                    {
                        using (RegistryKey rkCurrentKey = Persistence.Storage.UserAppDataRegistry(false)?.CreateSubKey(mc_strRegistryKey))
                        {
                            // Copies only when the current location has no serial, so an existing
                            // registration is never overwritten.
                            if (null == rkCurrentKey.GetValue(mc_strRegistrationValue, null))
                            {
                                rkCurrentKey.SetValue(mc_strRegistrationValue, strSerial);
                                rkCurrentKey.SetValue(mc_strUserName, strUserName);
                            }
                        }
                    }
                }
            }
        }
    }
}
