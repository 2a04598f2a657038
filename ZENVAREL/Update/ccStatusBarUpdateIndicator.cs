/*
 * Shows an update manager's state in a status-strip label as an image and text. The manager comes
 * from the UpdateManager property or, when the component is sited, from the site's services.
 * Attach subscribes to five manager events and reads the current state, and Detach reverses that.
 * Manager events and UpdateStatus both lead into SetIndicator, which ignores repeats of the
 * current indicator, while download progress rewrites only the text.
 */
using ZENVAREL.UpdateManager.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace ZENVAREL.Update
{
  public class ccStatusBarUpdateIndicator : ToolStripStatusLabel
  {
    #region Private fields

    /// <summary>
    /// Holds the last indicator applied by SetIndicator. It starts as Unknown and lets SetIndicator
    /// skip redundant changes.
    /// </summary>
    private EIndicators m_CurrentIndicator;
    private IApplicationUpdateManager m_UpdateManager;
    private IContainer components;

    #endregion

    #region Constructors

    public ccStatusBarUpdateIndicator()
    {
      this.InitializeComponent();

      this.m_CurrentIndicator = ccStatusBarUpdateIndicator.EIndicators.Unknown;
    }

    #endregion

    #region Properties

    /// <summary>
    /// When the component is sited, the manager is taken from the site's IApplicationUpdateManager
    /// service.
    /// </summary>
    public override ISite Site
    {
      get => base.Site;

      set
      {
        // Detach runs before the site changes, so handlers come off the old manager. If GetService
        // returns null, Attach just stores null.
        this.Detach();
        base.Site = value;
        this.Attach((IApplicationUpdateManager) this.GetService(typeof (IApplicationUpdateManager)));
      }
    }

    /// <summary>
    /// Hidden from the designer and property grid, so the manager is supplied in code or through
    /// the site.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IApplicationUpdateManager UpdateManager
    {
      get => this.m_UpdateManager;

      set
      {
        // Assigning the current instance does nothing, which avoids resubscribing and a redundant
        // UpdateStatus call.
        if (value == this.m_UpdateManager)
          return;

        this.Detach();
        this.Attach(value);
      }
    }

    #endregion

    #region Private members

    private void Attach(IApplicationUpdateManager NewUpdateManager)
    {
      // Stored before the null check, so attaching null clears the reference and leaves the
      // displayed indicator as it was.
      this.m_UpdateManager = NewUpdateManager;

      if (this.m_UpdateManager == null)
        return;

      this.m_UpdateManager.ReadyToUpdate += this.Updater_ReadyToUpdate;
      this.m_UpdateManager.ReadyToDownload += this.Updater_ReadyToDownload;
      this.m_UpdateManager.DownloadFailed += this.Updater_DownloadFailed;
      this.m_UpdateManager.UpdateCheckComplete += this.Updater_UpdateCheckComplete;
      this.m_UpdateManager.BytesReceived += this.Updater_BytesReceived;

      // Syncs the indicator with the manager's current state at once instead of waiting for the
      // next event.
      this.UpdateStatus();
    }

    private void Detach()
    {
      if (this.m_UpdateManager == null)
        return;

      this.m_UpdateManager.ReadyToUpdate -= this.Updater_ReadyToUpdate;
      this.m_UpdateManager.ReadyToDownload -= this.Updater_ReadyToDownload;
      this.m_UpdateManager.DownloadFailed -= this.Updater_DownloadFailed;
      this.m_UpdateManager.UpdateCheckComplete -= this.Updater_UpdateCheckComplete;
      this.m_UpdateManager.BytesReceived -= this.Updater_BytesReceived;
      // Cleared so that a repeated Detach returns early.
      this.m_UpdateManager = null;
    }

    #endregion

    #region Public members

    /// <summary>
    /// Maps the manager's UpdateState to an indicator. With no manager it sets Unknown, which is
    /// skipped if Unknown is already current, as it is right after construction.
    /// </summary>
    public void UpdateStatus()
    {
      if (this.m_UpdateManager != null)
      {
        try
        {
          // Any state not matched below leaves the indicator unchanged.
          switch (this.m_UpdateManager.UpdateState)
          {
            case UpdateData.EState.ReadyToCheck:
              this.SetIndicator(ccStatusBarUpdateIndicator.EIndicators.Ready);
              break;
            case UpdateData.EState.Checking:
              this.SetIndicator(ccStatusBarUpdateIndicator.EIndicators.Checking);
              break;
            case UpdateData.EState.ReadyToDownload:
              this.SetIndicator(ccStatusBarUpdateIndicator.EIndicators.UpdateAvailable);
              break;
            // Downloading shows the same indicator as ReadyToDownload, and percentage text comes
            // from Updater_BytesReceived.
            case UpdateData.EState.Downloading:
              this.SetIndicator(ccStatusBarUpdateIndicator.EIndicators.UpdateAvailable);
              break;
            case UpdateData.EState.ReadyToUpdate:
              this.SetIndicator(ccStatusBarUpdateIndicator.EIndicators.UpdateReadyToInstall);
              break;
          }
        }
        catch (UpdateException ex)
        {
          // An UpdateException in this block switches to Error and is logged through the manager's
          // Log with a fixed source label.
          this.SetIndicator(ccStatusBarUpdateIndicator.EIndicators.Error);
          this.m_UpdateManager.Log.Error((Exception) ex, "Status Bar Indicator");
        }
      }
      else
        this.SetIndicator(ccStatusBarUpdateIndicator.EIndicators.Unknown);
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// A failed check shows Error. Otherwise the availability flag chooses between UpdateAvailable
    /// and LatestVersionInstalled.
    /// </summary>
    private void Updater_UpdateCheckComplete(object sender, UpdateCheckCompleteEventArgs e)
    {
      if (e.Error)
        this.SetIndicator(ccStatusBarUpdateIndicator.EIndicators.Error);
      else
        this.SetIndicator(e.UpdateAvailable ? ccStatusBarUpdateIndicator.EIndicators.UpdateAvailable : ccStatusBarUpdateIndicator.EIndicators.LatestVersionInstalled);

      // The tooltip takes the event's message in every case, whether version text or error text.
      this.ToolTipText = e.Message;
    }

    private void Updater_DownloadFailed(object sender, UpdateErrorArgs e) => this.UpdateIndicator(ccStatusBarUpdateIndicator.EIndicators.Error);

    private void Updater_ReadyToDownload(object sender, UpdateArgs e) => this.UpdateIndicator(ccStatusBarUpdateIndicator.EIndicators.UpdateAvailable);

    private void Updater_ReadyToUpdate(object sender, UpdateArgs e) => this.UpdateIndicator(ccStatusBarUpdateIndicator.EIndicators.UpdateReadyToInstall);

    /// <summary>
    /// If the parent strip reports InvokeRequired, SetIndicator is queued on its thread with
    /// BeginInvoke, without waiting. With no parent, or on that thread, it runs directly.
    /// </summary>
    private void UpdateIndicator(ccStatusBarUpdateIndicator.EIndicators NewIndicator)
    {
      var currentParent = this.GetCurrentParent();

      if (currentParent != null && currentParent.InvokeRequired)
        currentParent.BeginInvoke(new Action<ccStatusBarUpdateIndicator.EIndicators>(this.SetIndicator), NewIndicator);
      else
        this.SetIndicator(NewIndicator);
    }

    /// <summary>
    /// Overwrites Text with the formatted percentage but leaves m_CurrentIndicator unchanged, so
    /// this text stays until a different indicator is set.
    /// </summary>
    private void Updater_BytesReceived(object sender, DownloadArgs e) => this.Text = string.Format(global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_Progress, (object) e.Progress);

    #endregion

    private void SetIndicator(ccStatusBarUpdateIndicator.EIndicators NewIndicator)
    {
      // A repeat of the current indicator is ignored, so image and text change only on an actual
      // transition.
      if (this.m_CurrentIndicator == NewIndicator)
        return;

      this.m_CurrentIndicator = NewIndicator;

      switch (this.m_CurrentIndicator)
      {
        case ccStatusBarUpdateIndicator.EIndicators.Unknown:
        case ccStatusBarUpdateIndicator.EIndicators.Ready:
          this.Image = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_Updater;
          this.Text = string.Empty;
          break;
        case ccStatusBarUpdateIndicator.EIndicators.Checking:
          this.Image = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_Updater;
          this.Text = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_txChecking;
          break;
        case ccStatusBarUpdateIndicator.EIndicators.UpdateAvailable:
          this.Image = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_Available;
          this.Text = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_txUpdateAvailable;
          break;
        case ccStatusBarUpdateIndicator.EIndicators.UpdateReadyToInstall:
          this.Image = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_ReadyToInstall;
          this.Text = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_txUpdateReady;
          break;
        case ccStatusBarUpdateIndicator.EIndicators.LatestVersionInstalled:
          this.Image = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_UpToDate;
          this.Text = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_txUptodate;
          break;
        case ccStatusBarUpdateIndicator.EIndicators.Error:
          this.Image = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_Error;
          this.Text = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_txError;
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof (NewIndicator));
      }
    }

    #region IDispose

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();

      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// The starting text is "Update Manager". Because m_CurrentIndicator starts as Unknown, a later
    /// SetIndicator(Unknown) does not replace it with empty text.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      Text = "Update Manager";
      Image = global::ZENVAREL.UpdateManager.Resources.Resources.UpdateIndicator_Updater;
    }

    #endregion

    /// <summary>
    /// Visual states the label can show. SetIndicator maps each one to an image and text.
    /// </summary>
    private enum EIndicators
    {
      Unknown,
      Ready,
      Checking,
      UpdateAvailable,
      UpdateReadyToInstall,
      LatestVersionInstalled,
      Error,
    }
  }
}
