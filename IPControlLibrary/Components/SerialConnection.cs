/*
 * Sends a configured command a set delay after a serial link comes up. When sited, it gets an
 * ISerialSourceProvider and an ISynchronizeInvoke from the site. It follows the provider's current
 * source and re-subscribes whenever the provider swaps sources. Each connection-state change
 * restarts or stops a WinForms timer, and the timer's tick sends OnConnectSend through SendHelper.
 * The ISynchronizeInvoke members forward to a marshaler built from the site's service.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.Protocols.Expressions;

using IPControlLibrary.Protocols;
using IPControlLibrary.Controls.Design;

namespace IPControlLibrary.Components
{
  [Category("Communications")]
  [ToolboxBitmap(typeof(SerialConnection), "SerialConnection.png")]
  public class SerialConnection : Component, ICommandUser, ISynchronizeInvoke
  {
    [CommandName("On Connect Send")]
    [Description("The message to send when the connection is opened")]
    [Category("Communications"), DefaultValue("")]
    [Editor(typeof(CommandChooser), typeof(UITypeEditor))]
    public string OnConnectSend { get; set; } = string.Empty;

    /// <summary>
    /// Source whose ConnectionStateChanged is hooked; kept equal to the provider's Source.
    /// </summary>
    private SerialSource m_Source;
    private ISerialSourceProvider m_SourceProvider;
    private UserInterfaceThreadMarshaler m_Invoker;
    /// <summary>
    /// Its Interval doubles as the Delay property, 1000 ms by default.
    /// </summary>
    private Timer m_tmrDelay = new Timer();

    public SerialConnection()
    {
      m_tmrDelay.Tick += tmrDelay_Tick;
      m_tmrDelay.Interval = 1000;
    }

    public SerialConnection(IContainer Container) : this()
    {
      Container.Add(this);
    }

    /// <summary>
    /// Unhooks both event sources so the provider and source no longer hold references to this
    /// component.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      m_tmrDelay?.Dispose();
      m_tmrDelay = null;
      if (m_SourceProvider != null)
      {
        m_SourceProvider.SourceChanged -= SourceProvider_SourceChanged;
        m_SourceProvider = null;
      }
      if (m_Source != null)
      {
        m_Source.ConnectionStateChanged -= Source_ConnectionStateChanged;
        m_Source = null;
      }
      base.Dispose(disposing);
    }

    public override ISite Site
    {
      get { return base.Site; }
      // Old subscriptions are dropped before the new site is stored, so moving the component to
      // another site, or setting null, leaves no handler on the previous provider or source.
      set
      {
        if (m_SourceProvider != null)
        {
          m_SourceProvider.SourceChanged -= SourceProvider_SourceChanged;
          m_SourceProvider = null;
        }
        if (m_Source != null)
        {
          m_Source.ConnectionStateChanged -= Source_ConnectionStateChanged;
          m_Source = null;
        }

        m_Invoker = null;
        base.Site = value;
        // With no site or no provider, m_Source stays null and the timer never starts.
        m_SourceProvider = Site?.GetService<ISerialSourceProvider>();
        if (m_SourceProvider != null)
        {
          m_SourceProvider.SourceChanged += SourceProvider_SourceChanged;
          m_Source = m_SourceProvider.Source;
          if (m_Source != null)
          {
            m_Source.ConnectionStateChanged += Source_ConnectionStateChanged;
          }
        }

        ISynchronizeInvoke oSync = Site?.GetService<ISynchronizeInvoke>();
        if (oSync != null)
        {
          m_Invoker = new UserInterfaceThreadMarshaler(oSync);
        }
      }
    }

    /// <summary>
    /// Moves the subscription to the new source without touching the timer, so a send already
    /// pending from the old source still fires.
    /// </summary>
    private void SourceProvider_SourceChanged(object sender, SerialSourceEventArgs e)
    {
      if (m_Source != null)
      {
        m_Source.ConnectionStateChanged -= Source_ConnectionStateChanged;
        m_Source = null;
      }

      if (m_SourceProvider != null)
      {
        m_Source = m_SourceProvider.Source;
        if (m_Source != null)
        {
          m_Source.ConnectionStateChanged += Source_ConnectionStateChanged;
        }
      }
    }

    private void Source_ConnectionStateChanged(object sender, ConnectionStateChanged e)
    {
      TriggerTimer(e.Source.IsConnected);
    }

    /// <summary>
    /// A connect restarts the timer, so several connects within the delay give one send, Delay ms
    /// after the last. A disconnect cancels any pending send. Example: Delay 1000, connect at 0 ms
    /// and disconnect at 400 ms, and nothing is sent.
    /// </summary>
    private void TriggerTimer(bool bIsConnected)
    {
      if (m_Source != null & bIsConnected)
      {
        m_tmrDelay.Stop();
        m_tmrDelay.Start();
      }
      else
      {
        m_tmrDelay.Stop();
      }
    }

    [Description("The manager of commands we can send"), Category("Communications"), DefaultValue(null), Browsable(false)]
    public ICommandManager CommandManager { get; set; }

    [Description("Delay (in milliseconds) between connection and sending connection message")]
    [Category("Communications"), DefaultValue(1000)]
    public int Delay
    {
      get { return m_tmrDelay.Interval; }
      // Timer.Interval throws for values below 1, so Delay must be positive.
      set { m_tmrDelay.Interval = value; }
    }

    bool ISynchronizeInvoke.InvokeRequired
    {
      get { return ((ISynchronizeInvoke)m_Invoker).InvokeRequired; }
    }

    private void tmrDelay_Tick(object sender, EventArgs e)
    {
      // Stopping first makes the timer fire once; it runs again only after the next connect.
      m_tmrDelay.Stop();
      SendHelper.Send(OnConnectSend, CommandManager, Site, null);
    }

    IAsyncResult ISynchronizeInvoke.BeginInvoke(Delegate method, object[] args)
    {
      if (m_Invoker == null)
      {
        throw new InvalidOperationException("No cross thread mashaler");
      }
      return ((ISynchronizeInvoke)m_Invoker).BeginInvoke(method, args);
    }

    object ISynchronizeInvoke.EndInvoke(IAsyncResult result)
    {
      if (m_Invoker == null)
      {
        throw new InvalidOperationException("No cross thread mashaler");
      }

      return ((ISynchronizeInvoke)m_Invoker).EndInvoke(result);
    }

    object ISynchronizeInvoke.Invoke(Delegate method, object[] args)
    {
      if (m_Invoker == null)
      {
        throw new InvalidOperationException("No cross thread mashaler");
      }

      return ((ISynchronizeInvoke)m_Invoker).Invoke(method, args);
    }
  }

}
