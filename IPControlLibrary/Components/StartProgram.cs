/*
 * Launches an external program and can send a command when it exits. RunProgram appends the
 * caller's text to Arguments and asks SendHelper.StartProcess to start Program, with
 * StartedProgram_Exited as the exit handler. That handler stores the exit code in LastResult and
 * then sends OnExitSend through CommandManager if it is set. Value wraps the component in a
 * StartProgramValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using ZENVAREL.Protocols.Expressions;

using IPControlLibrary.Controls;
using IPControlLibrary.Controls.Design;
using IPControlLibrary.Protocols;

namespace IPControlLibrary.Components
{
  [Category("Common"), ToolboxBitmap(typeof(StartProgram), "StartProgram.png")]
  public partial class StartProgram : Component, ICommandUser, IComponentWithValue
  {
    public StartProgram()
    {
      InitializeComponent();
    }

    public StartProgram(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    [Description("The manager of commands we can send"), Category("Communications"), DefaultValue(null), Browsable(false)]
    public ICommandManager CommandManager { get; set; }

    [Description("Filename of the program to start. Must be in the same folder as the project file"), DefaultValue(""), Category("Behavior")]
    public string Program { get; set; }

    [Description("Arguments passed to the program when it is started (optional)"), DefaultValue(""), Category("Behavior")]
    [Editor(typeof(CommandChooser), typeof(UITypeEditor))]
    public string Arguments { get; set; }

    [Description("Controls whether a new window is created for the program"), DefaultValue(false), Category("Behavior")]
    public bool CreateNoWindow { get; set; }

    [Description("Message to send when the program exits"), DefaultValue(""), Category("Behavior")]
    [Editor(typeof(CommandChooser), typeof(UITypeEditor))]
    public string OnExitSend { get; set; }

    /// <summary>
    /// Zero until a started program has exited, then the most recent exit code.
    /// </summary>
    internal int LastResult
    {
      get; private set;
    }
    internal void RunProgram(string strAdditionalArguments)
    {
      // Plain concatenation with no separator: Arguments "-v" plus "file.txt" gives "-vfile.txt",
      // so callers must supply any leading space.
      string strCommandArguments = Arguments + strAdditionalArguments;
      SendHelper.StartProcess(Program, Site, strCommandArguments, CreateNoWindow, "Program", StartedProgram_Exited);
    }

    private void StartedProgram_Exited(object sender, EventArgs e)
    {
      // The exit code is read only when the sender is a Process; otherwise nothing is recorded or
      // sent.
      if (sender is System.Diagnostics.Process process)
      {
        LastResult = process.ExitCode;
        // If an exit response is set, send it
        if (!string.IsNullOrEmpty(OnExitSend))
        {
          SendHelper.Send(OnExitSend, CommandManager, Site, null);
        }
      }
    }

    string IComponentWithValue.Identity
    {
      get { return Site.Name; }
    }

    INamedValues IComponentWithValue.Value
    {
      get { return new StartProgramValue(this); }
    }

    Type IComponentWithValue.GetComponentType()
    {
      return this.GetType();
    }

  }

}
