/*
 * A WinForms row control that runs a configured external program as one step of a programming or
 * test sequence, shows READY, PASS, FAIL or TIMEOUT, and reports the result through
 * ProgrammingComplete. StartProgramming resolves the program path against the project folder and
 * can first close serial ports through the source manager. It then starts the process with
 * redirected streams and pumps stdout and stderr asynchronously into an optional output box. A 300
 * ms timer checks for completion or timeout. The process's Exited event, raised on the UI thread,
 * runs the cleanup that sets the result, reconnects ports and clears m_Process, whose non-null
 * value is the running state that drives the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZENVAREL.Programmers.AVRDude;
using ZENVAREL.Project;
using ZENVAREL.SerialEngine;
using System.Threading.Tasks;
using ZENVAREL.Storage;

namespace ZENVAREL.Programmers.Test
{
   public class ccStartExternalProgram : UserControl, IUploadDataEditor
   {
      private readonly ExternalProgramConfiguration m_Config;
      private readonly IProjectFile m_ProjectData;
      private readonly SerialSourceManager m_SourceManager;
      private readonly TextBox m_txtOutput;
      /// <summary>
      /// Ports closed by DemandConnection, handed back to ReconnectPorts during cleanup; null when
      /// no ports were closed.
      /// </summary>
      private List<int> m_PortsToRestore;
      /// <summary>
      /// Set true by UpdateState for Pass and Fail; the timer reads it to know it can stop.
      /// </summary>
      private bool m_bTestComplete;
      /// <summary>
      /// Non-null only from a start until cleanup; IsProgramming and UpdateControls both read it.
      /// </summary>
      private Process m_Process;
      /// <summary>
      /// One buffer per stream, reused by every chained read, so each read returns at most 2048
      /// bytes.
      /// </summary>
      private byte[] m_abyStdOutputBuffer;
      private byte[] m_abyStdErrorBuffer;
      private const int c_nBufferSize = 2048;
      /// <summary>
      /// Start time that the timer compares against the configured timeout.
      /// </summary>
      private DateTime m_dtStartOfTest;

      private IContainer components;
      private CheckBox chkLock;
      private Button bttnTest;
      private Button bttnConfigure;
      private Button bttnDelete;
      private TextBox txtTestResult;
      private TextBox txtDescription;
      private Label lblTestStarted;
      private Label lblDescription;
      private Label lblDivider;
      private Timer tmrTimeout;
      private Button bttnDetail;

      /// <summary>
      /// Config and ProjectData are required. Without a source manager no ports are closed, and
      /// without an output box the streams are still read but the text is dropped. Setting
      /// txtDescription.Text raises TextChanged when the name is non-empty, which writes the same
      /// name back and raises PropertiesChanged.
      /// </summary>
      public ccStartExternalProgram(ExternalProgramConfiguration Config, IProjectFile ProjectData, SerialSourceManager SourceManager = null, TextBox txtOutput = null)
      {
         if (Config == null)
         {
            throw new ArgumentNullException(nameof(Config));
         }

         if (ProjectData == null)
         {
            throw new ArgumentNullException(nameof(ProjectData));
         }

         m_Config = Config;
         m_ProjectData = ProjectData;
         m_SourceManager = SourceManager;
         m_txtOutput = txtOutput;
         InitializeComponent();
         txtDescription.Text = m_Config.DisplayName;
         UpdateControls();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
            if (m_Process != null)
            {
               m_Process.Dispose();
            }
         }

         base.Dispose(disposing);
      }

      public event EventHandler Delete;
      public event EventHandler<ProgrammingCompleteEventArgs> ProgrammingComplete;
      public event EventHandler ShowProgrammingDetail;
      public event EventHandler PropertiesChanged;

      protected void RaisePropertiesChanged()
      {
         EventHelper.Dispatch(PropertiesChanged, this);
      }

      public IProgrammingInfo Data => m_Config;
      /// <summary>
      /// This is true while a process is running.
      /// </summary>
      public bool IsProgramming => m_Process != null;
      /// <summary>
      /// The lock check box blocks both the Run Test button and sequence-driven starts.
      /// </summary>
      public bool IsProgrammingEnabled => !chkLock.Checked;

      /// <summary>
      /// Does nothing; this control needs no preparation before StartProgramming.
      /// </summary>
      public void BeginProgrammingSequence()
      {
      }

      /// <summary>
      /// Runs synchronously and returns an already completed task: true once the process is set up,
      /// false when locked or when the resolved file does not exist.
      /// </summary>
      public Task<bool> StartProgramming()
      {
         if (IsProgrammingEnabled)
         {
            string strPath = m_Config.ProgramPath.GetAbsolutePath(m_ProjectData.ProjectFolder);
            if (File.Exists(strPath))
            {
               if (m_Config.ClosePorts && (m_SourceManager != null))
               {
                  // The returned list is kept so cleanup can reconnect exactly these ports.
                  m_PortsToRestore = m_SourceManager.DemandConnection(m_Config.PortsToClose);
               }
               else
               {
                  m_PortsToRestore = null;
               }

               m_Process = new Process();
               ProcessStartInfo spi = new ProcessStartInfo(strPath)
               {
                  WindowStyle = ProcessWindowStyle.Normal,
                  UseShellExecute = false,
                  RedirectStandardError = true,
                  RedirectStandardInput = true,
                  RedirectStandardOutput = true
               };
               m_Process.StartInfo = spi;
               m_Process.Exited += ExternalProcess_Exited;
               m_Process.EnableRaisingEvents = true;

               // Makes Exited arrive on this control's UI thread, so cleanup can touch the
               // controls directly.
               m_Process.SynchronizingObject = this;

               m_abyStdOutputBuffer = new byte[c_nBufferSize];
               m_abyStdErrorBuffer = new byte[c_nBufferSize];
               m_txtOutput?.AppendText(strPath);
               if (m_Process.Start())
               {
                  // Each read carries its stream: the cleanup on exit clears m_Process while a read may still be pending.
                  m_Process.StandardOutput.BaseStream.BeginRead(m_abyStdOutputBuffer, 0, c_nBufferSize, ReadOutputBuffer, m_Process.StandardOutput.BaseStream);
                  m_Process.StandardError.BaseStream.BeginRead(m_abyStdErrorBuffer, 0, c_nBufferSize, ReadErrorBuffer, m_Process.StandardError.BaseStream);
               }

               // Completion is posted with BeginInvoke, so the caller receives true before the
               // event fires. The process is still tracked and the display still updates, but
               // cleanup and timeout both skip their own report in this mode.
               if (!m_Config.WaitForProgramToClose)
               {
                  // Indicate that the programming is complete because I don't care how it terminated
                  BeginInvoke(new Action(() => EventHelper.Dispatch(ProgrammingComplete, this, () => new ProgrammingCompleteEventArgs(true, m_Config))));
               }

               // Polls every 300 ms, so a timeout is noticed up to about 0.3 s late.
               tmrTimeout.Enabled = true;
               m_dtStartOfTest = DateTime.Now;
               lblTestStarted.Text = m_dtStartOfTest.ToShortTimeString();
               UpdateState(TestState.Ready);
               UpdateControls();
               return Task.FromResult(true);
            }
         }

         return Task.FromResult(false);
      }

      private void ReadOutputBuffer(IAsyncResult Result)
      {
         ReadOutput(Result, (Stream)Result.AsyncState, m_abyStdOutputBuffer, ReadOutputBuffer);
      }

      private void ReadErrorBuffer(IAsyncResult Result)
      {
         ReadOutput(Result, (Stream)Result.AsyncState, m_abyStdErrorBuffer, ReadErrorBuffer);
      }

      /// <summary>
      /// Runs on a thread-pool thread, so text reaches the box through BeginInvoke. ASCII decoding
      /// turns bytes above 127 into '?'. An InvalidOperationException silently ends the chain for
      /// that stream.
      /// </summary>
      private void ReadOutput(IAsyncResult Result, Stream Source, byte[] abyBuffer, AsyncCallback Callback)
      {
         try
         {
            int nBytesRead = Source.EndRead(Result);
            if ((nBytesRead != 0) && (m_txtOutput != null))
            {
               string strOutput = System.Text.Encoding.ASCII.GetString(abyBuffer, 0, nBytesRead);
               m_txtOutput.BeginInvoke(new Action<string>(m_txtOutput.AppendText), strOutput);
            }

            // Reading continues while data arrives or the process is alive. Once cleanup has
            // cleared m_Process, the first empty read ends the chain.
            if ((nBytesRead > 0) || (m_Process != null && !m_Process.HasExited))
            {
               Source.BeginRead(abyBuffer, 0, c_nBufferSize, Callback, Source);
            }
         }
         catch (System.InvalidOperationException)
         {
         }
      }

      private void ExternalProcess_Exited(object sender, EventArgs e)
      {
         // Ignores an Exited event from a process that is no longer the current one.
         if ((Process)sender == m_Process)
         {
            CleanupExternalProcess();
         }
      }

      /// <summary>
      /// The exit code must be read before the process is disposed. The finally block still
      /// unhooks, disposes and clears the process if that read throws. Example: ResultForSuccess 0
      /// and exit code 1 give FAIL.
      /// </summary>
      private void CleanupExternalProcess()
      {
         if (m_Process != null)
         {
            bool bSuccess = true;
            // The timeout stops the timer and has already shown and reported its result.
            bool bTimedOut = !tmrTimeout.Enabled;

            try
            {
               if (m_Config.CheckResultCodeForSuccess)
               {
                  bSuccess = (m_Process.ExitCode == m_Config.ResultForSuccess);
               }

               if (!bTimedOut)
               {
                  UpdateState(bSuccess ? TestState.Pass : TestState.Fail);
               }
               if ((m_PortsToRestore != null) && (m_SourceManager != null))
               {
                  m_SourceManager.ReconnectPorts(m_PortsToRestore);
               }
            }
            finally
            {
               m_Process.Exited -= ExternalProcess_Exited;
               m_Process.Dispose();
               m_Process = null;
               if (m_Config.WaitForProgramToClose && !bTimedOut)
               {
                  EventHelper.Dispatch(ProgrammingComplete, this, () => new ProgrammingCompleteEventArgs(bSuccess, m_Config));
               }

               UpdateControls();
            }
         }
      }

      private void UpdateControls()
      {
         // Starting also needs the lock released; configure and delete only need no running
         // process.
         bttnTest.Enabled = (m_Process == null) && !chkLock.Checked;
         bttnConfigure.Enabled = (m_Process == null);
         bttnDelete.Enabled = (m_Process == null);
      }

      /// <summary>
      /// Always returns true and does nothing when no process is running.
      /// </summary>
      public bool AbortProgramming()
      {
         if (m_Process != null)
         {
            // Kill does not wait for the process to exit, so the exit code can be read only after
            // the wait. An Exited event that follows is ignored because cleanup clears m_Process.
            m_Process.Kill();
            m_Process.WaitForExit();
            CleanupExternalProcess();
         }

         return true;
      }

      /// <summary>
      /// The only place that sets the result box and m_bTestComplete.
      /// </summary>
      private void UpdateState(TestState NewState)
      {
         switch (NewState)
         {
            case TestState.Ready:
               {
                  txtTestResult.Text = "READY";
                  txtTestResult.BackColor = SystemColors.Control;
                  m_bTestComplete = false;
               }

               break;

            case TestState.Pass:
               {
                  txtTestResult.Text = "PASS";
                  txtTestResult.BackColor = Color.LightGreen;
                  m_bTestComplete = true;
               }

               break;

            case TestState.Fail:
               {
                  txtTestResult.Text = "FAIL";
                  txtTestResult.BackColor = Color.LightCoral;
                  m_bTestComplete = true;
               }

               break;

            case TestState.TimeOut:
               {
                  txtTestResult.Text = "TIMEOUT";
                  txtTestResult.BackColor = Color.LightCoral;
                  // A timeout does not mark the test complete. UpdateTestResult ends the process.
                  m_bTestComplete = false;
               }

               break;
         }
      }

      /// <summary>
      /// Called from the timer tick. It stops the timer once the test completes or times out. A
      /// timeout ends the process and, where the sequence waits for it, reports failure here. A
      /// pass or fail is reported by the cleanup.
      /// </summary>
      private void UpdateTestResult()
      {
         // Example: TimeOut 30 and a tick 30.2 s after the start gives 30.2 > 30, a timeout. After
         // a pass or fail, the next tick only stops the timer.
         TimeSpan ts = DateTime.Now - m_dtStartOfTest;
         bool bTimedOut = ts.TotalSeconds > m_Config.TimeOut;
         if (bTimedOut || m_bTestComplete)
         {
            // Disabled before AbortProgramming so that cleanup sees the timeout, skips Pass or
            // Fail, and does not send its own report.
            tmrTimeout.Enabled = false;
            if (bTimedOut)
            {
               UpdateState(TestState.TimeOut);
               AbortProgramming();
               if (m_Config.WaitForProgramToClose)
               {
                  EventHelper.Dispatch(ProgrammingComplete, this, () => new ProgrammingCompleteEventArgs(false, m_Config));
               }
            }
         }
      }

      private void bttnConfigure_Click(object sender, EventArgs e)
      {
         // On OK the project is marked dirty and listeners are told the properties changed;
         // cancelling leaves both alone.
         using (frmConfigureExternalProgram frmConfigure = new frmConfigureExternalProgram(m_Config, m_ProjectData))
         {
            if (frmConfigure.ShowDialog() == DialogResult.OK)
            {
               m_ProjectData.MarkDirty();
               RaisePropertiesChanged();
            }
         }

         UpdateControls();
      }

      private void bttnDelete_Click(object sender, EventArgs e)
      {
         EventHelper.Dispatch(Delete, this);
      }

      private void bttnTest_Click(object sender, EventArgs e)
      {
         // The returned task is ignored; a false result leaves the control unchanged.
         StartProgramming();
      }

      private void tmrTimeout_Tick(object sender, EventArgs e)
      {
         UpdateTestResult();
      }

      private void chkLock_CheckedChanged(object sender, EventArgs e)
      {
         UpdateControls();
      }

      private void bttnDetail_Click(object sender, EventArgs e)
      {
         // Raised directly rather than through EventHelper.
         ShowProgrammingDetail?.Invoke(this, new EventArgs());
      }

      public void ApplyPolicies(UploadManagerPolicyData umpd)
      {
         // A null policy leaves the delete button's visibility as it was.
         if (umpd != null)
         {
            bttnDelete.Visible = !umpd.HideDeleteProgrammer;
         }
      }

      /// <summary>
      /// Only re-evaluates the buttons; the program path is resolved afresh at each start.
      /// </summary>
      public void RefreshPaths()
      {
         UpdateControls();
      }

      private void txtDescription_TextChanged(object sender, EventArgs e)
      {
         // Each edit writes straight into the configuration and raises PropertiesChanged.
         m_Config.DisplayName = txtDescription.Text;
         RaisePropertiesChanged();
      }

      /// <summary>
      /// Designer layout. The result box shows TIMEOUT until the first run sets READY, and the
      /// timer interval set here is the timeout polling step.
      /// </summary>
      private void InitializeComponent()
      {
         components = new Container();
         chkLock = new CheckBox();
         bttnTest = new Button();
         bttnConfigure = new Button();
         bttnDelete = new Button();
         txtTestResult = new TextBox();
         txtDescription = new TextBox();
         lblTestStarted = new Label();
         lblDescription = new Label();
         lblDivider = new Label();
         tmrTimeout = new Timer(components);
         bttnDetail = new Button();
         SuspendLayout();
         //
         // chkLock
         //
         chkLock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         chkLock.Appearance = Appearance.Button;
         chkLock.Image = ZENVAREL.Properties.Resources.Lock;
         chkLock.Location = new Point(215, 1);
         chkLock.Name = "chkLock";
         chkLock.Size = new Size(23, 23);
         chkLock.TabIndex = 39;
         chkLock.UseVisualStyleBackColor = true;
         chkLock.CheckedChanged += chkLock_CheckedChanged;
         //
         // bttnTest
         //
         bttnTest.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         bttnTest.Location = new Point(294, 2);
         bttnTest.Name = "bttnTest";
         bttnTest.Size = new Size(44, 23);
         bttnTest.TabIndex = 38;
         bttnTest.Text = "Run Test";
         bttnTest.UseVisualStyleBackColor = true;
         bttnTest.Click += bttnTest_Click;
         //
         // bttnConfigure
         //
         bttnConfigure.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         bttnConfigure.Location = new Point(344, 2);
         bttnConfigure.Name = "bttnConfigure";
         bttnConfigure.Size = new Size(60, 23);
         bttnConfigure.TabIndex = 37;
         bttnConfigure.Text = "Configure";
         bttnConfigure.UseVisualStyleBackColor = true;
         bttnConfigure.Click += bttnConfigure_Click;
         //
         // bttnDelete
         //
         bttnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         bttnDelete.Image = ZENVAREL.Properties.Resources.Remove;
         bttnDelete.Location = new Point(494, 3);
         bttnDelete.Name = "bttnDelete";
         bttnDelete.Size = new Size(26, 23);
         bttnDelete.TabIndex = 35;
         bttnDelete.UseVisualStyleBackColor = true;
         bttnDelete.Click += bttnDelete_Click;
         //
         // txtTestResult
         //
         txtTestResult.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         txtTestResult.BackColor = Color.FromArgb(255, 224, 192);
         txtTestResult.Location = new Point(150, 3);
         txtTestResult.Name = "txtTestResult";
         txtTestResult.ReadOnly = true;
         txtTestResult.Size = new Size(59, 20);
         txtTestResult.TabIndex = 33;
         txtTestResult.Text = "TIMEOUT";
         txtTestResult.TextAlign = HorizontalAlignment.Center;
         //
         // txtDescription
         //
         txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         txtDescription.Location = new Point(47, 4);
         txtDescription.Name = "txtDescription";
         txtDescription.Size = new Size(97, 20);
         txtDescription.TabIndex = 34;
         txtDescription.TextChanged += txtDescription_TextChanged;
         //
         // lblTestStarted
         //
         lblTestStarted.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         lblTestStarted.AutoSize = true;
         lblTestStarted.Location = new Point(407, 8);
         lblTestStarted.Margin = new Padding(0, 0, 3, 0);
         lblTestStarted.Name = "lblTestStarted";
         lblTestStarted.Size = new Size(10, 13);
         lblTestStarted.TabIndex = 36;
         lblTestStarted.Text = "-";
         //
         // lblDescription
         //
         lblDescription.AutoSize = true;
         lblDescription.Location = new Point(3, 7);
         lblDescription.Name = "lblDescription";
         lblDescription.Size = new Size(38, 13);
         lblDescription.TabIndex = 32;
         lblDescription.Text = "Name:";
         //
         // lblDivider
         //
         lblDivider.BackColor = SystemColors.ButtonShadow;
         lblDivider.Dock = DockStyle.Bottom;
         lblDivider.Location = new Point(0, 28);
         lblDivider.Name = "lblDivider";
         lblDivider.Size = new Size(523, 3);
         lblDivider.TabIndex = 40;
         //
         // tmrTimeout
         //
         tmrTimeout.Interval = 300;
         tmrTimeout.Tick += tmrTimeout_Tick;
         //
         // bttnDetail
         //
         bttnDetail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         bttnDetail.Image = ZENVAREL.Properties.Resources.UploadDetails;
         bttnDetail.Location = new Point(244, 2);
         bttnDetail.Name = "bttnDetail";
         bttnDetail.Size = new Size(23, 23);
         bttnDetail.TabIndex = 41;
         bttnDetail.UseVisualStyleBackColor = true;
         bttnDetail.Click += bttnDetail_Click;
         //
         // ccStartExternalProgram
         //
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(bttnDetail);
         Controls.Add(lblDivider);
         Controls.Add(chkLock);
         Controls.Add(bttnTest);
         Controls.Add(bttnConfigure);
         Controls.Add(bttnDelete);
         Controls.Add(txtTestResult);
         Controls.Add(txtDescription);
         Controls.Add(lblTestStarted);
         Controls.Add(lblDescription);
         Name = "ccStartExternalProgram";
         Size = new Size(523, 31);
         ResumeLayout(false);
         PerformLayout();
      }
   }
}
