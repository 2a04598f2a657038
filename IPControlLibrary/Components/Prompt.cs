/*
 * Queues yes/no questions for the user and turns each answer into an outgoing command. ShowPrompt
 * hands a PromptDetail to one shared frmPrompt window, which is created on first use and forgotten
 * when it closes or is disposed. The form calls SendResponse for each answered prompt, which picks
 * OnYesSend or OnNoSend and passes the detail as the only named value to SendHelper.Send.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IPControlLibrary.Controls;
using IPControlLibrary.Controls.Design;
using IPControlLibrary.Protocols;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Components
{
  [Category("Common"), ToolboxBitmap(typeof(Prompt), "Prompt.png")]
  public partial class Prompt : Component, ICommandUser, IComponentWithValue
  {
    /// <summary>
    /// Shared form, null until the first prompt and again after the form closes.
    /// </summary>
    private frmPrompt m_Promp;
    public Prompt()
    {
      InitializeComponent();
    }

    public Prompt(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    [Description("Title for the prompt message"), Category("Appearance")]
    public string Title { get; set; }

    [Description("Default message displayed to the user"), Category("Appearance")]
    public string DefaultPrompt { get; set; }


    [Description("Message to send when the user selects the 'Yes' response"), Category("Communications")]
    [Editor(typeof(CommandChooser), typeof(System.Drawing.Design.UITypeEditor))]
    public string OnYesSend { get; set; }

    [Description("Message to send when the user selects the 'No' response"), Category("Communications")]
    [Editor(typeof(CommandChooser), typeof(System.Drawing.Design.UITypeEditor))]
    public string OnNoSend { get; set; }

    [Description("The manager of commands we can send"), Category("Communications"), DefaultValue(null), Browsable(false)]
    public ICommandManager CommandManager { get; set; }

    /// <summary>
    /// A null or empty strPrompt falls back to DefaultPrompt; if that is also empty, the
    /// PromptDetail constructor throws ArgumentNullException.
    /// </summary>
    public void ShowPrompt(int nPromptId = 0, string strPrompt = null)
    {
      if (string.IsNullOrEmpty(strPrompt))
      {
        strPrompt = DefaultPrompt;
      }

      GetPromptForm().AddPrompt(new PromptDetail(nPromptId, strPrompt));
    }

    private frmPrompt GetPromptForm()
    {
      if (m_Promp == null)
      {
        // Both handlers clear the field, whether the user closes the form or it is disposed
        // elsewhere, so the next ShowPrompt builds a new form.
        m_Promp = new frmPrompt(this);
        m_Promp.Disposed += Promp_Disposed;
        m_Promp.FormClosed += Promp_FormClosed;
      }
      return m_Promp;
    }

    internal void SendResponse(PromptDetail pd)
    {
      string strCommand;
      switch (pd.Response)
      {
        case PromptResponse.Yes:
          strCommand = OnYesSend;
          break;
        case PromptResponse.No:
          strCommand = OnNoSend;
          break;
        // Only Yes and No map to a command; any other Response throws.
        default:
          throw new InvalidEnumArgumentException("Response", (int)pd.Response, typeof(PromptResponse));
      }

      INamedValues[] Values = new INamedValues[] { pd };

      SendHelper.Send(strCommand, CommandManager, Site, Values);
    }

    private void Promp_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Dispose raises Disposed, which also clears the field, so the assignment after it gives the
      // same result either way.
      m_Promp.Dispose();
      m_Promp = null;
    }

    private void Promp_Disposed(object sender, EventArgs e)
    {
      m_Promp = null;
    }

    string IComponentWithValue.Identity
    {
      get { return Site.Name; }
    }

    INamedValues IComponentWithValue.Value
    {
      get { return new PromptValue(this); }
    }

    Type IComponentWithValue.GetComponentType()
    {
      return this.GetType();
    }

  }

}
