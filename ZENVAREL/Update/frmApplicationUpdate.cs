/*
 * Mirrors an update manager in a dialog. The constructor hooks one set of handlers to the
 * manager's events and unhooks them on FormClosed. Each handler moves to the UI thread through
 * OnUIThread and redraws with ShowState from the manager's current snapshot. The check and
 * download buttons await the manager, then redraw once more. Install closes the dialog and posts
 * the update start to the UI thread's synchronization context.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ZENVAREL.UpdateManager.Resources;

namespace ZENVAREL.Update
{
  /// <summary>
  /// The "check for update" dialog: shows the update manager's state and lets the user check for,
  /// download and install an update through the manager.
  /// </summary>
  public partial class frmApplicationUpdate : Form
  {
    private readonly IApplicationUpdateManager m_UpdateManager;
    private readonly IUpdateLicenseInfo m_UpdateLicense;
    /// <summary>
    /// Null means show the default text for the state. It is set by a completed check or a failed
    /// download, and it is cleared only when the user starts a new check.
    /// </summary>
    private string m_strLastMessage;

    public frmApplicationUpdate(IApplicationUpdateManager UpdateManager, IUpdateLicenseInfo UpdateLicense)
    {
      InitializeComponent();
      m_UpdateManager = UpdateManager ?? throw new ArgumentNullException(nameof(UpdateManager));
      // May be null; it is passed unchanged to BeginCheck.
      m_UpdateLicense = UpdateLicense;

      Text = Resources.Update_Title;
      bttnCheck.Text = Resources.BttnCheckForUpdate;
      bttnDownload.Text = Resources.BttnDownload;
      bttnInstall.Text = Resources.BttnInstall;
      bttnClose.Text = Resources.BttnClose;

      m_UpdateManager.StartingUpdateCheck += Updater_StateChanged;
      m_UpdateManager.ReadyForUpdateCheck += Updater_StateChanged;
      m_UpdateManager.ReadyToDownload += Updater_StateChanged;
      m_UpdateManager.ReadyToUpdate += Updater_StateChanged;
      m_UpdateManager.BeginDownload += Updater_StateChanged;
      m_UpdateManager.DownloadCancelled += Updater_StateChanged;
      m_UpdateManager.UpdateCheckComplete += Updater_UpdateCheckComplete;
      m_UpdateManager.DownloadFailed += Updater_DownloadFailed;
      m_UpdateManager.BytesReceived += Updater_BytesReceived;
      // Removing every handler on close means later manager events no longer call into this form.
      FormClosed += (s, e) =>
      {
        m_UpdateManager.StartingUpdateCheck -= Updater_StateChanged;
        m_UpdateManager.ReadyForUpdateCheck -= Updater_StateChanged;
        m_UpdateManager.ReadyToDownload -= Updater_StateChanged;
        m_UpdateManager.ReadyToUpdate -= Updater_StateChanged;
        m_UpdateManager.BeginDownload -= Updater_StateChanged;
        m_UpdateManager.DownloadCancelled -= Updater_StateChanged;
        m_UpdateManager.UpdateCheckComplete -= Updater_UpdateCheckComplete;
        m_UpdateManager.DownloadFailed -= Updater_DownloadFailed;
        m_UpdateManager.BytesReceived -= Updater_BytesReceived;
      };

      // Draws the present state at once rather than waiting for the first manager event.
      ShowState();
    }

    /// <summary>
    /// Sets the text and the buttons from the manager's present state.
    /// </summary>
    private void ShowState()
    {
      UpdateData Snapshot = m_UpdateManager.UpdateSnapshot;
      lblInstalledVersion.Text = string.Format(Resources.UpdateResult_InstalledVersion, Snapshot.InstalledVersion);
      // A state not listed below leaves lblResult with its previous text; the progress bar and
      // buttons are still set.
      switch (Snapshot.State)
      {
        case UpdateData.EState.ReadyToCheck:
          lblResult.Text = m_strLastMessage ?? Resources.UpdateResult_ReadyToCheck;
          break;
        case UpdateData.EState.Checking:
          lblResult.Text = Resources.UpdateResult_Checking;
          break;
        case UpdateData.EState.ReadyToDownload:
          lblResult.Text = m_strLastMessage ?? Resources.UpdateIndicator_txUpdateAvailable;
          break;
        case UpdateData.EState.Downloading:
          lblResult.Text = Resources.UpdateIndicator_Progress;
          break;
        case UpdateData.EState.ReadyToUpdate:
          lblResult.Text = Resources.UpdateResult_ReadyToInstall;
          break;
      }
      pbProgress.Visible = Snapshot.State == UpdateData.EState.Downloading;
      // Check stays enabled in ReadyToUpdate, so the user can check again after a download instead
      // of installing.
      bttnCheck.Enabled = Snapshot.State == UpdateData.EState.ReadyToCheck || Snapshot.State == UpdateData.EState.ReadyToUpdate;
      bttnDownload.Enabled = Snapshot.State == UpdateData.EState.ReadyToDownload;
      bttnInstall.Enabled = Snapshot.State == UpdateData.EState.ReadyToUpdate;
    }

    /// <summary>
    /// Manager events may arrive on a worker thread: the work is posted to the dialog's thread.
    /// </summary>
    private void OnUIThread(Action Work)
    {
      // A late event after the form is disposed is dropped, because BeginInvoke on a disposed
      // control throws.
      if (IsDisposed)
        return;
      if (InvokeRequired)
        BeginInvoke(Work);
      else
        Work();
    }

    private void Updater_StateChanged(object sender, EventArgs e) => OnUIThread(ShowState);

    private void Updater_UpdateCheckComplete(object sender, UpdateCheckCompleteEventArgs e) =>
      OnUIThread(() => { m_strLastMessage = e.Message; ShowState(); });

    private void Updater_DownloadFailed(object sender, UpdateErrorArgs e) =>
      OnUIThread(() => { m_strLastMessage = e.Error; ShowState(); });

    private void Updater_BytesReceived(object sender, DownloadArgs e) =>
      OnUIThread(() => pbProgress.Value = Math.Min(Math.Max(e.Progress, 0), 100));

    private async void bttnCheck_Click(object sender, EventArgs e)
    {
      // Cleared first so that a message from an earlier check or failed download does not survive
      // into the new result.
      m_strLastMessage = null;
      await m_UpdateManager.BeginCheck(m_UpdateLicense, false);
      // Redraws once the check task has finished, whatever events were raised while it ran.
      OnUIThread(ShowState);
    }

    private async void bttnDownload_Click(object sender, EventArgs e)
    {
      await m_UpdateManager.StartDownload();
      OnUIThread(ShowState);
    }

    /// <summary>
    /// The user asked for the install here, so the manager closes the program and installs without
    /// asking again, once this dialog's modal loop has ended (the main window closed from inside it
    /// leaves Mono's main loop running).
    /// </summary>
    private void bttnInstall_Click(object sender, EventArgs e)
    {
      Close();
      // Current is the UI thread's context here because this runs in a click handler, so the
      // posted start runs later on the same thread.
      SynchronizationContext.Current.Post(o => m_UpdateManager.StartUpdate(false), null);
    }
  }
}
