/*
 * Stores string and boolean settings under an InterfaceDesigner subkey of the user application
 * registry area, and returns the given default when no key is available.
 */
using Microsoft.Win32;
using ZENVAREL.Persistence;

namespace InterfaceDesigner.Persistence
{
	internal static class Registry
	{
		public static string GetValue(string strName, string strDefault)
		{
			using (var regkey = GetKey())
			{
				if (regkey != null)
					return regkey.GetValue(strName, strDefault) as string;
				else
					return strDefault;
			}
		}
		public static void SetValue(string strName, string strValue)
		{
			using (var regkey = GetKey())
			{
				if (regkey != null)
					regkey.SetValue(strName, strValue);
			}
		}
		public static bool GetValue(string strName, bool bDefault)
		{
			string strStored = GetValue(strName, string.Empty);
			bool bOut;
			// Booleans are stored as their ToString text; a missing, empty, non-string or
			// unparsable value yields bDefault.
			if (!string.IsNullOrEmpty(strStored) && bool.TryParse(strStored, out bOut))
				return bOut;
			return bDefault;
		}
		public static void SetValue(string strName, bool bValue)
		{
			SetValue(strName, bValue.ToString());
		}

		public static RegistryKey GetKey()
		{
            // CreateSubKey opens the subkey or creates it; callers dispose the returned key.
            return Storage.UserAppDataRegistry(false).CreateSubKey("InterfaceDesigner");
        }
	}
}
