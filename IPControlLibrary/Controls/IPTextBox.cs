/*
 * Extends a text box so that each change of its text sends the configured message through the
 * assigned command manager. The box is exposed to the value system under its designer site name,
 * through a TextBoxValue wrapper. The command manager is only stored here and is handed to
 * SendHelper along with the site on each send.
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

  [ToolboxBitmap(typeof(TextBox))]
  [DisplayName("TextBox")]

  //Use the common designer
  [Designer(typeof(CommandUserDesigner))]
  public class IPTextBox : TextBox, IComponentWithValue, ICommandUser
  {
    [Description("The message to send when text in the control changes")]
    [Category("Communications")]
    [DefaultValue("")]
    [Editor(typeof(CommandChooser), typeof(System.Drawing.Design.UITypeEditor))]
    [MessageSource]
    [CommandName("On text changed send")]
    public string OnTextChangedSend { get; set; } = string.Empty;

    private ICommandManager m_CommandManager;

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
        return m_CommandManager;
      }
      set
      {
        m_CommandManager = value;
      }
    }

    protected override void OnTextChanged(EventArgs e)
    {
      //Call the base
      base.OnTextChanged(e);

      // An empty or null message disables sending, so the default empty string keeps the box
      // silent. Base handling runs first, so TextChanged subscribers see the change before any
      // message goes out.
      if (!string.IsNullOrEmpty(OnTextChangedSend))
      {
        SendHelper.Send(OnTextChangedSend, m_CommandManager, Site, null);
      }
    }

    string IComponentWithValue.Identity
    {
      get
      {
        // Identity reads the designer site's name, so the control must be sited when this is read.
        return Site.Name;
      }
    }

    INamedValues IComponentWithValue.Value
    {
      get
      {
        // Each read builds a new wrapper around this same box.
        return new TextBoxValue(this);
      }
    }

    System.Type IComponentWithValue.GetComponentType()
    {
      return GetType();
    }
  }
}
