using System.Windows.Forms;
using ZENVAREL.Persistence;
using Microsoft.Win32;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// Static class to store and retrieve values from registry
	/// </summary>
	static class RegistryStore
	{
		/// <summary>
		/// Static method to support retrieving the string value.
		/// </summary>
		/// <param name="strDefault">The default value returned</param>
		/// <param name="strName">The name used to store and retrieve information from storage</param>
		/// <returns>The string value that was stored or the default value.</returns>
		public static string GetValue(string strName, string strDefault)
		{
			using (var oKey = GetKey())
			{
				if (null != oKey)
					return oKey.GetValue(strName, strDefault) as string;

				return strDefault;
			}
		}

		/// <summary>
		/// Stores a string value to the registry
		/// </summary>
		/// <param name="strName">The name used to store and retrieve information from storage</param>
		/// <param name="strValue">The value you wish to store in the registry</param>
		public static void SetValue(string strName, string strValue)
		{
			using (var oKey = GetKey())
			{
				oKey?.SetValue(strName, strValue);
			}
		}
		
		/// <summary>
		/// Static method to support retrieving the boolean value.
		/// </summary>
		/// <param name="bDefault">he default value returned</param>
		/// <param name="strName">The name used to store and retrieve information from storage</param>
		public static bool GetValue(string strName, bool bDefault)
		{
			object oValue = GetValue(strName, bDefault ? 1 : 0);

			if (oValue is int)
				return ((int)oValue) != 0;

			return bDefault;
		}

		/// <param name="strName">The name used to store and retrieve information from storage</param>
		/// <param name="bValue">The boolean value you wish to store in the registry</param>
		public static void SetValue(string strName, bool bValue) => SetValue(strName, bValue ? 1 : 0);

		/// <summary>
		/// Static method to support retrieving integers from iOptions.
		/// </summary>
		/// <param name="nDefault">he default value returned</param>
		/// <param name="strName">The name used to store and retrieve information from storage</param>
		public static int GetValue(string strName, int nDefault)
		{
			using (var oKey = GetKey())
			{
				if (null != oKey)
				{
					object oValue = oKey.GetValue(strName);
					// Only DWORD values box to int; a string such as "5" is ignored and the
					// default is returned.
					if (oValue is int)
						return ((int)oValue);
				}
				return nDefault;
			}
		}
		/// <summary>
		/// Stores a integer value to the registry
		/// </summary>
		/// <param name="strName">The name used to store and retrieve information from storage</param>
		/// <param name="nValue">The integer value you wish to store in the registry</param>
		public static void SetValue(string strName, int nValue)
		{
			using (var oKey = GetKey())
			{
				oKey?.SetValue(strName, nValue, RegistryValueKind.DWord);
			}
		}

		/// <summary>
		/// Gets an iOptions registry key
		/// </summary>
		/// <returns>The registry key</returns>
		public static RegistryKey GetKey() => ZENVAREL.Persistence.Storage.UserAppDataRegistry(false);
	}
}
