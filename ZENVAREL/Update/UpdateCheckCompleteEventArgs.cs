/*
 * Describes the outcome of an update check. It is either a version comparison with a user-facing
 * message built from it, or an error that carries only a message.
 */
using System;


namespace ZENVAREL.Update
{
  public class UpdateCheckCompleteEventArgs : EventArgs
  {
    public bool UpdateAvailable { get; private set; }

    public bool Error { get; private set; }

    public string Message { get; private set; }

    /// <summary>
    /// These get-only properties can be assigned only in a constructor, and the error constructor
    /// leaves them unset.
    /// </summary>
    public Version CurrentVersion { get; }

    public Version LatestAvailableVersion { get; }

    public Version LatestVersion { get; }

    public UpdateCheckCompleteEventArgs(Version vCurrent, Version vLatestAvailable, Version vLatest)
    {
      // Uses Version's comparison operator, so equal versions such as 2.1 against 2.1 report no
      // update.
      this.UpdateAvailable = vCurrent < vLatestAvailable;
      this.Error = false;
      this.CurrentVersion = vCurrent;
      this.LatestAvailableVersion = vLatestAvailable;
      this.LatestVersion = vLatest;

      // When a newer version exists beyond the installable one, the message adds an
      // upgrade-subscription note, e.g. current 2.0, installable 2.1, latest 3.0 gives "Version
      // 2.1 is available. Update your subscription to install version 3.0."
      if (vLatest > vLatestAvailable)
      {
        string str = string.Format("Update your subscription to install version {0}.", vLatest.ToString());
        if (this.UpdateAvailable)
          this.Message = string.Format("Version {0} is available. {1}", vLatestAvailable.ToString(), str);
        else
          this.Message = "You have the latest available version installed. " + str;
      }
      else if (this.UpdateAvailable)
        this.Message = string.Format("Version {0} is available", vLatestAvailable.ToString());
      else
        this.Message = "You have the latest version installed";
    }

    /// <summary>
    /// Error result: all three version properties stay null and UpdateAvailable is false.
    /// </summary>
    public UpdateCheckCompleteEventArgs(string strErrorMessage)
    {
      this.UpdateAvailable = false;
      this.Error = true;
      // A null message becomes an empty string, so Message is never null on this path.
      this.Message = strErrorMessage != null ? strErrorMessage : string.Empty;
    }
  }
}
