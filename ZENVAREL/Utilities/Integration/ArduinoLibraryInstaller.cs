namespace ZENVAREL.Utilities.Integration
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using Microsoft.VisualBasic.FileIO;
	using ArduinoIntegration;

	/// <summary>
	/// Provides an Arduino library install/remove operation.
	/// </summary>
	internal class ArduinoLibraryInstaller : IntegrationInstallerTools
	{
		#region ### Constants ###
		/// <summary>
		/// The relative path from the Arduino sketchbook folder to the MegunoLink library.
		/// </summary>
		private const string c_strLibraryFolder = @"libraries\GardeRa";
		#endregion

		#region ### Member Variables ###
		/// <summary>
		/// The version of the library in the integration package.
		/// </summary>
		private Version m_SourceVersion = null;
		#endregion

		#region ### Construction ###
		/// <summary>
		/// Create a new installer for the Arduino library.
		/// </summary>
		public ArduinoLibraryInstaller()
		{
			// Determine version in source.
			m_SourceVersion = ArduinoInstallationHelper.GetMLPLibraryDistributionVersion();
			UpdateInstallState();
		}
		#endregion

		#region ### Instalation & removal ###
		/// <summary>
		/// Install latest version of the Arduino library.
		/// </summary>
		protected override void InstallLatestVersion()
		{
			// Clear existing data.
			RemoveExistingInstallation();

			// Find MegunoLink source folder.
			string strSource = ArduinoInstallationHelper.GetMLPLibraryDistributionPath();
			// This folder is resolved again after the removal above, so the copy targets the same
			// location that was just cleared.
			string strInstallLocation = ArduinoInstallationHelper.GetMegunoLinkLibraryInstallFolderOptions(true);
			if (string.IsNullOrEmpty(strInstallLocation))
				throw new InstallerException("Unable to find Arduino Library directory. \r\n\r\nIs the Arduino IDE installed? \r\n\r\nMake sure you have started the Arduino IDE at least once before running MegunoLink Integration Setup.");

			// Export latest version.
			try
			{
				// Export new version.
				FileSystem.CopyDirectory(strSource, strInstallLocation);
			}
			catch (Exception e) when ((e is FileNotFoundException) || (e is DirectoryNotFoundException) || (e is InvalidOperationException))
			{
				// Wrapping only these three exception types gives the user a setup message; any
				// other failure propagates unchanged.
				throw new InstallerException("Unable to install the Arduino Library: " + e.Message, e);
			}
			// State is refreshed after the copy so the reported status reflects the newly
			// installed version.
			UpdateInstallState(m_strArduinoBasePath);
		}

		/// <summary>
		/// Remove any existing installation of the library.
		/// </summary>
		protected override void RemoveExistingInstallation()
		{
			string strInstallLocation = ArduinoInstallationHelper.GetMegunoLinkLibraryInstallFolderOptions(true);
			// Deleting only when the folder exists lets removal run on a machine where the library
			// was never installed.
			if (Directory.Exists(strInstallLocation))
				DeleteFolder(strInstallLocation);
			// Update state.
			UpdateInstallState(m_strArduinoBasePath);
		}

		/// <summary>
		/// Test if this distribution is currently installed
		/// </summary>
		protected override void UpdateInstallState(string strArduinoBasePath)
		{
			// The base path is ignored because the installed version is looked up by the helper
			// rather than from this argument.
			UpdateInstallState();
		}

		private void UpdateInstallState()
		{
			// A version of 0.0 is treated as not installed; any other value is compared with the
			// packaged version, so equal means current, lower means older, and higher means newer.
			Version vInstalledVersion = ArduinoInstallationHelper.GetInstalledMLPLibraryVersion();
			// Make sure we didn't get any errors.
			if ((vInstalledVersion.Major == 0) && (vInstalledVersion.Minor == 0))
				InstallState = EInstallStatus.NotInstalled;
			else if (vInstalledVersion == m_SourceVersion)
				InstallState = EInstallStatus.Installed_ThisVersion;
			else if (vInstalledVersion < m_SourceVersion)
				InstallState = EInstallStatus.Installed_OldVersion;
			else
				InstallState = EInstallStatus.Installed_NewerVersion;
		}
		#endregion
	}
}
