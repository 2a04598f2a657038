/*
 * Holds the update state of one installed program and keeps what must outlast a restart in the
 * user's registry subkey "Update". The constructor reads any pending download, the mode and the
 * scope from the registry. It sets State to ReadyToUpdate only if a newer downloaded file still
 * exists, and to ReadyToCheck otherwise. The Mode and Scope setters write to the registry as soon
 * as their value changes. The pending download is written only by SavePendingUpdateToRegistry and
 * is cleared, file included, by RemovePendingUpdate. The second constructor copies the listed
 * fields of another instance into a new one.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using ZENVAREL.Update;
using ZENVAREL.UpdateManager.Resources;
using ZENVAREL.Persistence;

namespace ZENVAREL.Update
{
  /// <summary>
  /// A cut-down version of the ApplicationUpdater class that does not require a form to be guest
  /// </summary>
  public class UpdateData
  {
    /// <summary>
    /// These numbers are what the Mode setter stores under "Update Mode", so changing them changes
    /// how saved settings are read back.
    /// </summary>
    public enum EMode
    {
      ManualOnly       = 0, 
      NotifyUpdates    = 1,
      DownloadUpdates  = 2,
    }
    public enum EState
    {
      ReadyToCheck,
      Checking,
      ReadyToDownload,
      Downloading,
      ReadyToUpdate
    }

    /// <summary>
    /// Constants
    /// </summary>
    const string c_strRegistryFolder = "Update";

    #region - Construction -

    public UpdateData(Version CurrentVersion)
    {
      if (CurrentVersion == null)
      {
        throw new ArgumentNullException("CurrentVersion");
      }

      // The mode is set before the registry is read because it is the fallback used when no
      // "Update Mode" value is stored.
      m_Mode = EMode.DownloadUpdates;
      InstalledVersion = CurrentVersion;

      this.DownloadPage = Properties.UpdateManager.Default.DownloadPage;

      // If there is a previous update available, check for its existence
      LoadPendingUpdateFromRegistry();
      // Does the cached file exist
      if (!string.IsNullOrEmpty(this.PathToDownloadedUpdate) && DownloadedVersion > InstalledVersion &&
        System.IO.File.Exists(this.PathToDownloadedUpdate))
      {
        State = EState.ReadyToUpdate;
      }
      else
      {
        State = EState.ReadyToCheck;
      }
    }

    public UpdateData(UpdateData Source) // Make a copy
    {
      InstalledVersion = Source.InstalledVersion;
      UpdateResponse = Source.UpdateResponse;
      DownloadedVersion = Source.DownloadedVersion;
      ProgramChanges = Source.ProgramChanges;
      State = Source.State;
      m_Mode = Source.m_Mode;
      DownloadProgress = Source.DownloadProgress;
      LastError = Source.LastError;
      PathToDownloadedUpdate = Source.PathToDownloadedUpdate;
      DownloadPage = Source.DownloadPage;
    }
    #endregion //Construction

    #region - Scope and Version -
    public Version InstalledVersion
    {
      get;
      private set;
    }

    public Version AvailableVersion
    {
      get
      {
        // With no server response yet, the installed version is reported as available, so nothing
        // looks newer.
        if (UpdateResponse == null) return InstalledVersion;
        return UpdateResponse.AvailableVersion;
      }
    }

    public Version LatestVersion
    {
      get
      {
        // Without a response this falls back through AvailableVersion to the installed version.
        if (UpdateResponse == null) return AvailableVersion;
        return UpdateResponse.LatestVersion;
      }
    }

    internal UpdateRequestResponseEx UpdateResponse
    {
      get;
      set;
    }
    #endregion //Scope and Version

    #region - Pending Update -

    public System.Version DownloadedVersion
    {
      get;
      internal set;
    }

    internal bool HasUpdate()
    {
      // Same test as in the constructor, made again on each call because the file may have been
      // removed after loading.
      return (InstalledVersion < DownloadedVersion && !string.IsNullOrEmpty(this.PathToDownloadedUpdate) &&
        File.Exists(this.PathToDownloadedUpdate));
    }

    public string PathToDownloadedUpdate
    {
      get;
      set;
    }

    public string DownloadPage
    {
      get;
      internal set;
    }

    #endregion //Pending Update

    #region - State and Action -
    /// <summary>
    /// Additional information on the current state. This is the markdown document containing
    /// the release notes for the current version.
    /// </summary>
    public string ProgramChanges
    {
      get;
      set;
    }

    public EState State
    {
      get;
      set;
    }
    #endregion //State and Action

    #region - Configuration -
    public EMode Mode
    {
      get
      {
        return m_Mode;
      }
      set
      {
        if (m_Mode != value)
        {
          m_Mode = value;
          // Save the update mode to the registry for next time
          using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(c_strRegistryFolder))
          {
            // The enum is stored as its integer value and cast back in
            // LoadPendingUpdateFromRegistry.
            rk.SetValue("Update Mode", (int)m_Mode);
          }
        }
      }
    }
    private EMode m_Mode;

    public string Scope
    {
      get
      {
        return m_strScope;
      }
      set
      {
        // The comparison is ordinal, so a change only in letter case still counts as new and is
        // written.
        if (!string.Equals(m_strScope, value, StringComparison.Ordinal))
        {
          // Store
          m_strScope = value;
          // Save the scope selector to the registry for next time
          using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(c_strRegistryFolder))
          {
            rk.SetValue("ScopeSelector", m_strScope);
          }
        }
      }
    }
    private string m_strScope;
    #endregion //Configuration

    #region - Error -
    /// <summary>
    /// How far to the download have completed ...
    /// </summary>
    public double DownloadProgress
    {
      get;
      set;
    }

    public string LastError
    {
      get;
      set;
    }
    #endregion //Error

    #region - Implementation -
    private void LoadPendingUpdateFromRegistry()
    {
      using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false).OpenSubKey(c_strRegistryFolder))
      {
        if (rk != null)
        {
          object strVersion = rk.GetValue("Downloaded Version");
          object strUpdatePath = rk.GetValue("Downloaded Path");
          // A pending update counts only if both the version and the path values are present;
          // either one alone is treated as no update.
          if (strUpdatePath == null || strVersion == null)
          {
            // No pending update
            DownloadedVersion = null;
            PathToDownloadedUpdate = string.Empty;
          }
          else
          {
            DownloadedVersion = new Version((string)strVersion);
            PathToDownloadedUpdate = (string)strUpdatePath;
          }
          // Get update mode
          m_Mode = (EMode)rk.GetValue("Update Mode", (int)m_Mode);
          // Get last selection
          m_strScope = rk.GetValue("ScopeSelector", m_strScope) as string;
        }
      }
    }

    public void SavePendingUpdateToRegistry()
    {
      using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(c_strRegistryFolder))
      {
        // Save pending update details
        if (string.IsNullOrEmpty(this.PathToDownloadedUpdate))
        {
          rk.DeleteValue("Downloaded Path", false);
          rk.DeleteValue("Downloaded Version", false);
        }
        else
        {
          rk.SetValue("Downloaded Path", PathToDownloadedUpdate);
          rk.SetValue("Downloaded Version", DownloadedVersion.ToString());
        }
      }
    }

    public void RemovePendingUpdate()
    {
      using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false).OpenSubKey(c_strRegistryFolder, true))
      {
        // The path stored in the registry and the path held in memory can differ, so each file is
        // deleted if present before the values are removed.
        string strUpdatePath = rk.GetValue("Downloaded Path", string.Empty) as string;
        // Get details of update file and delete
        if (!string.IsNullOrEmpty(strUpdatePath) && File.Exists(strUpdatePath))
        {
          File.Delete(strUpdatePath);
        }

        // Also delete the file at the current update path
        if (!string.IsNullOrEmpty(this.PathToDownloadedUpdate) && File.Exists(this.PathToDownloadedUpdate))
        {
          File.Delete(this.PathToDownloadedUpdate);
        }

        rk.DeleteValue("Downloaded Path", false);
        rk.DeleteValue("Downloaded Version", false);
      }
    }

    internal void UpdateProgress(long lBytesReceived, long lTotal)
    {
      if (lTotal <= 0)
      {
        lTotal = 2000000; // and progress will seem to jump to the end quickly  ...
      }
      // Whole-number division gives a percentage, e.g. 750000 of 1000000 bytes gives 75. When the
      // total is unknown (zero or less), 2000000 is assumed, so 1000000 bytes shows 50.
      this.DownloadProgress = lBytesReceived * 100 / lTotal;
    }
    #endregion //Implementation

  }
}
