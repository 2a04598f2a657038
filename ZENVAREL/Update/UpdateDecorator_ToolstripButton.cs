/*
 * Keeps a toolbar button's image in step with the update manager's state, and opens the update
 * dialog from an optional menu item. The constructor chooses the first image from the manager's
 * current UpdateState. It then subscribes to ReadyToDownload and ReadyToUpdate, whose handlers
 * pass the image change to the toolbar's UI thread when they are raised on another thread. Dispose
 * detaches the menu and manager handlers.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.UpdateManager.Resources;

namespace ZENVAREL.Update
{
  /// <summary>
  /// Decorates a ToolBarButton to add an indicator of status
  /// </summary>
  public class UpdateDecorator_ToolstripButton : IDisposable
  {
    #region - Construction -
    public UpdateDecorator_ToolstripButton(IApplicationUpdateManager UpdateManager, ToolStripItem ToolButton, ToolStripMenuItem UpdateMenuItem)
    {
      if (UpdateManager == null)
      {
        throw new ArgumentNullException("UpdateManager");
      }
      m_UpdateManager = UpdateManager;
      m_UpdateMenuItem = UpdateMenuItem;
      m_ToolButton = ToolButton;
      if (m_UpdateMenuItem != null) m_UpdateMenuItem.Click += m_UpdateMenuItem_Click;

      // Unknown matches none of the indicators that have an image, so the first
      // SetToolButtonIndicator call always sets one.
      m_CurrentIndicator = EButtonIndicator.Unknown;
      try
      {
        // Only hook into the update manager if there's a button to update
        if (m_ToolButton != null && m_UpdateManager != null)
        {
          switch (m_UpdateManager.UpdateState)
          {
            case UpdateData.EState.ReadyToCheck:
            case UpdateData.EState.Checking:
              SetToolButtonIndicator(EButtonIndicator.None);
              break;
            case UpdateData.EState.ReadyToDownload:
            case UpdateData.EState.Downloading:
              SetToolButtonIndicator(EButtonIndicator.UpdateAvailable);
              break;
            case UpdateData.EState.ReadyToUpdate:
              SetToolButtonIndicator(EButtonIndicator.UpdateReadyToInstall);
              break;
            default:
              // A state not listed here raises ArgumentOutOfRangeException, which this constructor
              // does not catch.
              throw new ArgumentOutOfRangeException("UpdateState");
          }

          m_UpdateManager.ReadyToUpdate += Updater_ReadyToUpdate;
          m_UpdateManager.ReadyToDownload += Updater_ReadyToDownload;
        }
        else
        {
          if (m_ToolButton != null) SetToolButtonIndicator(EButtonIndicator.None);
        }
      }
      catch (UpdateException eUpdate)
      {
        // Only UpdateException is caught and logged. The decorator is still built, but if the
        // error came from reading the state, the events were never subscribed.
        m_UpdateManager.Log.Error(eUpdate, "UpdateDecorator_ToolstripButton");
      }
    }

    public void Dispose()
    {
      // Detaches the menu handler and both manager handlers that the constructor attached.
      if (m_UpdateMenuItem != null) m_UpdateMenuItem.Click -= m_UpdateMenuItem_Click;
      // Unhook from event handlers
      m_UpdateManager.ReadyToUpdate -= Updater_ReadyToUpdate;
      m_UpdateManager.ReadyToDownload -= Updater_ReadyToDownload;
    }
    #endregion

    #region - Event Handlers -
    private void Updater_ReadyToDownload(object sender, UpdateArgs e)
    {
      // Reflect change in task bar button state
      // No need to lock because there's no possibility of exception
      ToolStrip tb = m_ToolButton == null ? null : m_ToolButton.GetCurrentParent(); // Background thread!
      // InvokeRequired is true when the event arrives on a thread other than the toolbar's;
      // BeginInvoke queues the image change on the UI thread and returns without waiting.
      if (tb != null && tb.InvokeRequired)
      {
        tb.BeginInvoke(
          new Action<EButtonIndicator>(SetToolButtonIndicator), EButtonIndicator.UpdateAvailable);
      }
      else
      {
        // Probably okay
        SetToolButtonIndicator(EButtonIndicator.UpdateAvailable);
      }
    }

    private void Updater_ReadyToUpdate(object sender, UpdateArgs e)
    {
      // Reflect change in task bar button state
      // No need to lock because there's no possibility of exception
      ToolStrip tb = m_ToolButton == null ? null : m_ToolButton.GetCurrentParent(); // Background thread!
      if (tb != null && tb.InvokeRequired)
      {
        tb.BeginInvoke(
          new Action<EButtonIndicator>(SetToolButtonIndicator), EButtonIndicator.UpdateReadyToInstall);
      }
      else
      {
        // Probably okay
        SetToolButtonIndicator(EButtonIndicator.UpdateReadyToInstall);
      }
    }

    private void m_UpdateMenuItem_Click(object sender, EventArgs e)
    {
      // The dialog is shown modally and disposed when it closes.
      using (frmApplicationUpdate dlg = new frmApplicationUpdate(m_UpdateManager, null))
      {
        dlg.ShowDialog();
      }
    }
    #endregion //Event Handlers

    #region - Implementation -
    private enum EButtonIndicator
    {
      Unknown,
      None,
      UpdateAvailable,
      UpdateReadyToInstall,
    }
    private readonly ToolStripMenuItem m_UpdateMenuItem;
    private readonly ToolStripItem m_ToolButton;
    private EButtonIndicator m_CurrentIndicator;
    private readonly IApplicationUpdateManager m_UpdateManager;

    private void SetToolButtonIndicator(EButtonIndicator NewIndicator)
    {
      // Asking for the indicator already shown does nothing, so repeated events do not reassign
      // the image.
      if (m_CurrentIndicator != NewIndicator)
      {
        switch (NewIndicator)
        {
          case EButtonIndicator.None:
            m_ToolButton.Image = ZENVAREL.UpdateManager.Resources.Resources.Tools;
            break;
          case EButtonIndicator.UpdateAvailable:
            m_ToolButton.Image = ZENVAREL.UpdateManager.Resources.Resources.Tools_UpdateAvailable;
            break;
          case EButtonIndicator.UpdateReadyToInstall:
            m_ToolButton.Image = ZENVAREL.UpdateManager.Resources.Resources.Tools_UpdateReady;
            break;
          default:
            // Unknown is only a starting marker with no image, so asking for it throws.
            throw new ArgumentOutOfRangeException("NewIndicator");
        }
        m_CurrentIndicator = NewIndicator;
      }
    }
    #endregion
  }
}
