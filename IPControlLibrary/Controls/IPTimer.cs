/*
 * Extends the Windows Forms timer so that each tick sends a configured message, but only when a
 * message is set and SendHelper reports the site as connected. IPTimerValue is a named-value view
 * onto one timer. It takes its name from the timer's site and passes Enabled and Interval through
 * to the timer, raising any interval below 300 to 300. Each read of the timer's Value creates a
 * new view.
 */
namespace IPControlLibrary.Controls
{
  using IPControlLibrary.Controls.Design;
  using IPControlLibrary.Design;
  using IPControlLibrary.Protocols;
  using ZENVAREL.Protocols.Expressions;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  [ToolboxBitmap(typeof(Timer))]
  [DisplayName("Timer")]
  public class IPTimer : Timer, ICommandUser, IComponentWithValue
  {
    [Description("The message to send at each tick")]
    [Category("Communications")]
    [DefaultValue("")]
    [Editor(typeof(CommandChooser), typeof(System.Drawing.Design.UITypeEditor))]
    [MessageSource]
    [CommandName("On tick send")]
    public string OnTickSend { get; set; } = string.Empty;

    /// <summary>
    /// Local command to send out. 
    /// </summary>
    private ICommandManager m_CommandManager;

    [Description("The manager of commands we can send")]
    [Category("Communications")]
    [DefaultValue((string)null)]
    [Browsable(false)]
    public ICommandManager CommandManager
    {
      get
      {
        return m_CommandManager;
      }
      set
      {
        m_CommandManager = value;
      }
    }

    string IComponentWithValue.Identity
    {
      get
      {
        return Site.Name;
      }
    }

    INamedValues IComponentWithValue.Value
    {
      get
      {
        return new IPTimerValue(this);
      }
    }

    Type IComponentWithValue.GetComponentType()
    {
      return GetType();
    }

    protected override void OnTick(EventArgs e)
    {
      // Call the base
      base.OnTick(e);

      // Send out message if we have one and are connected
      if (!string.IsNullOrEmpty(OnTickSend) && SendHelper.IsConnected(Site))
      {
        SendHelper.Send(OnTickSend, m_CommandManager, Site, null);
      }
    }
  }

  internal class IPTimerValue : IComponentWithValue, INamedValues
  {
    private readonly IPTimer m_Owner;

    public IPTimerValue(IPTimer owner)
    {
      m_Owner = owner;
    }

    public virtual string Name
    {
      get
      {
        // Like the timer's own Identity, this needs the timer to be sited.
        return m_Owner.Site.Name;
      }
    }

    string IComponentWithValue.Identity
    {
      get
      {
        return Name;
      }
    }

    INamedValues IComponentWithValue.Value
    {
      get
      {
        // The view serves as its own value, so this returns the same object instead of another
        // wrapper.
        return this;
      }
    }

    public Type GetComponentType()
    {
      return m_Owner.GetType();
    }

    public System.Collections.Generic.IEnumerable<ZENVAREL.Protocols.Expressions.ValueExample> GetExamples()
    {
      // No examples are offered; the iterator yields an empty sequence.
      yield break;
    }

    public Type GetValueType()
    {
      // This returns the view's own type, IPTimerValue, while GetComponentType returns the timer's
      // type.
      return GetType();
    }

    /// <summary>
    /// Is enabled value accessor
    /// </summary>
    public bool Enabled
    {
      get
      {
        return m_Owner.Enabled;
      }
      set
      {
        m_Owner.Enabled = value;
      }
    }

    /// <summary>
    /// Timer interval accessor
    /// </summary>
    public int Interval
    {
      get
      {
        return m_Owner.Interval;
      }
      set
      {
        // Short intervals are raised: setting 100 stores 300, while setting 1000 stores 1000.
        m_Owner.Interval = Math.Max(300, value);
      }
    }
  }
}
