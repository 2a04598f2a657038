/*
 * Installs a downloaded update package by handing it to Windows. ApplyUpdate chooses the installer
 * by file extension: InstallMSI runs msiexec with a command line it builds, and InstallEXE
 * launches the file directly. Both show a message box if the package is missing. Both start the
 * process without waiting for it, so the caller keeps running while the installer works.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
 
namespace ZENVAREL.Update
{
  /// <summary>
  /// Summary description for SetupUpdateApplier.
  /// </summary>
  /// 
  class SetupUpdateApplier : IUpdateApplier
  {
    #region IUpdateApplier Members

    /// <summary>
    /// The extension test ignores case, so "Setup.MSI" still goes to msiexec. A package with any
    /// other extension, or with none, matches neither branch, and nothing is installed or reported.
    /// </summary>
    public void ApplyUpdate(string strDownloadPath, Version DownloadedVersion)
    {
      // Find the installer file
      string strInstallerExtension = System.IO.Path.GetExtension(strDownloadPath);
      // Ok, we'll do our best with what we are given
      if (string.Equals(strInstallerExtension, ".msi", StringComparison.OrdinalIgnoreCase))
      {
        // Logging is off on this path, so no /l*v switch is added to the command line.
        InstallMSI(strDownloadPath, false);
      }
      else if (string.Equals(strInstallerExtension, ".exe", StringComparison.OrdinalIgnoreCase))
      {
        InstallEXE(strDownloadPath);
      }

    }
    #endregion

    #region - Implementation -
    private void InstallEXE(string strSource)
    {
      if (!System.IO.File.Exists(strSource))
      {
        MessageBox.Show(string.Format(ZENVAREL.UpdateManager.Resources.Resources.UpdateInstall_NoFile, strSource));
        return;
      }
      try
      {
        // Just spirit it to windows for installation
        System.Diagnostics.Process procInstall = new System.Diagnostics.Process();
        // Only the file name is given, so the executable is started with no arguments.
        ProcessStartInfo procInfo = new ProcessStartInfo(strSource);
        procInstall.StartInfo = procInfo;
        procInstall.Start();
      }
      catch (System.ComponentModel.Win32Exception e)
      {
        // Only Win32Exception is caught here, which Process.Start raises when Windows cannot start
        // the file; the user sees its message and the method returns.
        MessageBox.Show(string.Format("The application could not be updated. Windows reported: {0}", e.Message));
        return;
      }
    }

    private void InstallMSI(string strSource, bool bLog)
    {
      // Start with basic sanity check
      if (!System.IO.File.Exists(strSource))
      {
        MessageBox.Show(string.Format(ZENVAREL.UpdateManager.Resources.Resources.UpdateInstall_NoFile, strSource));
        return;
      }
      
      // Locate msiexec.exe
      string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "msiexec.exe");
      if (!File.Exists(fileName))
      {
        MessageBox.Show(ZENVAREL.UpdateManager.Resources.Resources.UpdateInstall_NoMSIExec);
        return;
      }

      // Construct the command line
      StringBuilder strParams = new StringBuilder();
      // Path to package file
      strParams.AppendFormat("/i \"{0}\" ", strSource);
      // Target Directory
      strParams.AppendFormat("TARGETDIR=\"{0}\" ", AppDomain.CurrentDomain.BaseDirectory);
      // Basic UI only
      strParams.Append("/qb ");
      // Create log if requested
      if (bLog)
      {
        // The verbose log goes to the user's documents folder, in a file named after the product.
        string strLogFile = System.IO.Path.Combine(
          System.Environment.GetFolderPath(Environment.SpecialFolder.Personal),
          string.Format("{0} Installation Log File.txt", Application.ProductName));
        strParams.AppendFormat("/l*v \"{0}\" ", strLogFile);
      }

      System.Diagnostics.Process execProcess = new System.Diagnostics.Process();
      ProcessStartInfo execStart = new ProcessStartInfo(fileName, strParams.ToString());
      execProcess.StartInfo = execStart;

      // Start returns once msiexec is launched, and the install itself runs on in its own process.
      execProcess.Start();
    }
    #endregion
  }
}
