/*
 * Extends a track bar so that each value change sends one message and the end of a mouse capture
 * sends another. In RestValue mode, the thumb is moved to a rest position before that second
 * message, with the rest value clamped into the Minimum to Maximum range. The command manager is
 * held as a protocol reference and read back through a cast. Each read of Value creates a new
 * IPTrackBarValue view.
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

  [ToolboxBitmap(typeof(TrackBar))]
  [DisplayName("Track Bar")]

  //Use the common designer
  [Designer(typeof(CommandUserDesigner))]
  public class IPTrackBar : TrackBar, IComponentWithValue, ICommandUser
  {
    [CommandName("On value changed send")]
    [MessageSource]
    [Description("The message to send when the track position is changed.")]
    [Category("Communications")]
    [DefaultValue("")]
    [Editor(typeof(CommandChooser), typeof(System.Drawing.Design.UITypeEditor))]
    public string OnValueChangedSend { get; set; } = string.Empty;

    [CommandName("On value changed send")]
    [MessageSource]
    [Description("The message to send when the user releases the mouse button after changing the track position.")]
    [Category("Communications")]
    [DefaultValue("")]
    [Editor(typeof(CommandChooser), typeof(System.Drawing.Design.UITypeEditor))]
    public string OnMouseChangeDoneSend { get; set; } = string.Empty;

    private ICommandProtocol m_CommandManager;

    public IPTrackBar()
    {
    }

    /// <summary>
    /// Local command to send out.
    /// </summary>
    [Description("The manager of commands we can send")]
    [Category("Communications")]
    [DefaultValue((string)null)]
    [Browsable(false)]
    public ICommandManager CommandManager
    {
      get
      {
        // The setter only stores command managers, so the cast returns whatever was last assigned,
        // or null.
        return m_CommandManager as ICommandManager;
      }
      set
      {
        m_CommandManager = value;
      }
    }

    [Description("New value after change is complete")]
    [DefaultValue(TrackBarValueAfterChange.FinalValue)]
    [Category("Behavior")]
    public TrackBarValueAfterChange ValueAfterChange { get; set; }

    [Description("New value when ValueAfterChange is RestValue")]
    [DefaultValue(0)]
    [Category("Behavior")]
    public int RestValue { get; set; }

    protected override void OnValueChanged(EventArgs e)
    {
      // Call the base first
      base.OnValueChanged(e);

      // Send out a message if necessary
      SendHelper.Send(OnValueChangedSend, m_CommandManager, Site, null);
    }

    protected override void OnMouseCaptureChanged(EventArgs e)
    {
      // Call the base first
      base.OnMouseCaptureChanged(e);

      // If moving to the rest value changes Value, OnValueChanged sends its message before the
      // mouse-done message below.
      if (ValueAfterChange == TrackBarValueAfterChange.RestValue)
      {
        if (RestValue < Minimum)
        {
          // Example with Minimum 0 and Maximum 10: a RestValue of -5 gives 0, 15 gives 10, and 4
          // gives 4.
          Value = Minimum;
        }
        else if (RestValue > Maximum)
        {
          Value = Maximum;
        }
        else
        {
          Value = RestValue;
        }
      }

      // Send out a message if necessary
      SendHelper.Send(OnMouseChangeDoneSend, m_CommandManager, Site, null);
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
        return new IPTrackBarValue(this);
      }
    }

    System.Type IComponentWithValue.GetComponentType()
    {
      return GetType();
    }
  }
}
