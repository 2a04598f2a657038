/*
 * Shows one test run as a control with a result list, and acts as an upload step that waits for
 * test reports from a serial source. The constructor subscribes to record updates on the
 * TestInformation, fills the list and registers the control as an ITestReport destination on the
 * configured source. StartProgramming connects the source if needed, resets the tests and starts a
 * 300 ms timer. Each tick may send a delayed start message, then checks the aggregate result and
 * the timeout. ITestReport calls are marshalled to the UI thread and update the TestInformation,
 * whose update event recolours the matching row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Builders;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.SerialEngine;
using ZENVAREL.Storage;

namespace ZENVAREL.Programmers.Test
{
    public partial class ccTestValidator : UserControl, ZENVAREL.Programmers.AVRDude.IUploadDataEditor, ITestReport
    {
        /// <summary>
        /// Used only to build the optional start-test message.
        /// </summary>
        IMessageBuilder m_MessageBuilder = new CompositeMessageBuilder();
        /// <summary>
        /// SubItems indexes as PopulateTestList adds them: 0 ID, 1 Name, 2 Result, 3 Value.
        /// </summary>
        private const int Col_Result = 2;
        private const int Col_Value = 3;

        private readonly TestInformation m_TestInfo;
        private readonly SerialSourceManager m_SourceManager;
        /// <summary>
        /// Source this control is registered on; null when none is configured or after the source
        /// has been disposed.
        /// </summary>
        private SerialSource m_CurrentSource;
        private ZENVAREL.Protocols.Expressions.IExpressionEvaluator m_ExpressionEngine;
        /// <summary>
        /// Set when a run starts with SendMessageToStartTest; a timer tick clears it once
        /// StartMessageDelay milliseconds have passed.
        /// </summary>
        private bool m_bPendingSendStartMessage;

        private TestState m_TestState;
        private readonly TextBox m_txtLog;

        /// <summary>
        /// Reference time for both the start-message delay, in milliseconds, and the overall
        /// timeout, in seconds.
        /// </summary>
        private DateTime m_dtStartOfTest;

        /// <summary>
        /// txtLog is optional, and every log write is skipped when it is null. InitializeComponent
        /// must run before the body touches txtDescription and the list.
        /// </summary>
        public ccTestValidator(TestInformation ti, SerialSourceManager SourceManager, IExpressionEvaluator ExpressionEngine, TextBox txtLog = null)
        {
            m_TestInfo = ti ?? throw new ArgumentNullException(nameof(ti));
            m_SourceManager = SourceManager ?? throw new ArgumentNullException(nameof(SourceManager));
            m_ExpressionEngine = ExpressionEngine ?? throw new ArgumentNullException(nameof(ExpressionEngine));
            m_txtLog = txtLog;

            InitializeComponent();

            m_TestInfo.TestRecordUpdated += TestInfo_TestRecordUpdated;
            txtDescription.Text = m_TestInfo.DisplayName;
            PopulateTestList();
            UpdateState(TestState.Ready);
            ConnectSource();
        }

        /// <summary>
        /// Removes any earlier registration first, so reconfiguring never leaves the control
        /// registered on two sources. A SourceId of -1 means no source.
        /// </summary>
        private void ConnectSource()
        {
            if (m_CurrentSource != null)
            {
                DisconnectSource();
            }

            if (m_TestInfo.SourceId != -1 && m_SourceManager.TryGetSource(m_TestInfo.SourceId, out m_CurrentSource))
            {
                // DisconnectSource undoes this registration with RemoveAllInterfaces.
                m_CurrentSource.DataDestinations.Register<ITestReport>(this, null);
                m_CurrentSource.Disposed += CurrentSource_Disposed;
            }
        }

        private void CurrentSource_Disposed(object sender, EventArgs e)
        {
            DisconnectSource();
        }

        private void DisconnectSource()
        {
            if (m_CurrentSource != null)
            {
                m_CurrentSource.DataDestinations.RemoveAllInterfaces(this);
                m_CurrentSource.Disposed -= CurrentSource_Disposed;
                m_CurrentSource = null;
            }
        }

        public IProgrammingInfo Data
        {
            get
            {
                return m_TestInfo;
            }
        }

        public event EventHandler Delete;
        public event EventHandler<ProgrammingCompleteEventArgs> ProgrammingComplete;
        public event EventHandler ShowProgrammingDetail;
        protected void RaiseShowProgrammingDetail() { if (ShowProgrammingDetail != null) ShowProgrammingDetail(this, EventArgs.Empty); }
        public event EventHandler PropertiesChanged;

        /// <summary>
        /// This step has no separate programming phase, so it never reports itself busy and cannot
        /// be aborted.
        /// </summary>
        public bool IsProgramming { get { return false; } }

        public bool AbortProgramming()
        {
            return false;
        }

        public void BeginProgrammingSequence()
        {
            m_txtLog?.Clear();
            UpdateState(TestState.Ready);
        }

        /// <summary>
        /// Returns false and does nothing when the lock is checked or the source id is not found.
        /// Otherwise it returns true as soon as the timer is running, and the outcome arrives later
        /// through ProgrammingComplete.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> StartProgramming()
        {
            if (!this.chkLock.Checked)
            {
                m_txtLog?.AppendText("Starting test" + Environment.NewLine);
                if (m_SourceManager.TryGetSource(m_TestInfo.SourceId, out SerialSource ss))
                {
                    if (!ss.IsConnected)
                    {
                        m_txtLog?.AppendText("Opening connection" + Environment.NewLine);
                        await ss.ConnectAsync();
                    }
                    // StartTest clears m_bPendingSendStartMessage, so the flag has to be set after
                    // this call.
                    StartTest();
                    if( m_TestInfo.SendMessageToStartTest )
                    {
                        m_bPendingSendStartMessage = true;
                        m_txtLog?.AppendText(string.Format("Sending test message in {0} ms", m_TestInfo.StartMessageDelay) + Environment.NewLine);
                    }
                    return true;
                }
            }
            return false;
        }

        private void StartTest()
        {
            // Also runs when the source reports TestStarted, which restarts the clock and the
            // timer.
            m_TestInfo.ResetTests();
            tmrTest.Enabled = true;
            m_dtStartOfTest = DateTime.Now;
            lblTestStarted.Text = m_dtStartOfTest.ToShortTimeString();
            m_bPendingSendStartMessage = false;
            UpdateState(TestState.Ready);
        }

        /// <summary>
        /// Each failure path logs, sets FAIL and returns false. The caller then runs
        /// UpdateTestResult(true), which can replace FAIL with CAN'T START when no test result is
        /// final yet.
        /// </summary>
        private bool SendStartTestMessage()
        {
            if (m_SourceManager.TryGetSource(m_TestInfo.SourceId, out SerialSource ss))
            {
                var dc = ss.DefaultDataContext;
                if (dc == null || !dc.Writeable)
                {
                    m_txtLog?.AppendText(string.Format("Can't write to source with id {0}", m_TestInfo.SourceId) + Environment.NewLine);
                    UpdateState(TestState.Fail);
                    return false;
                }
                // Built with an empty list of named values; a false return from Invoke counts as
                // failure to send.
                var msg = m_MessageBuilder.Build(m_TestInfo.MessageToStartTest, new List<INamedValues>(), m_ExpressionEngine);
                if (dc.DataDestinations.Invoke<SerialEngine.Protocols.IQueueDestination>(x => x.Queue(msg)))
                {
                    m_txtLog?.AppendText("Sent start message" + Environment.NewLine);
                    return true;

                }

                m_txtLog?.AppendText("Unable to send start test message" + Environment.NewLine);
                UpdateState(TestState.Fail);
                return false;

            }
            m_txtLog?.AppendText(string.Format("Unable to find source with id {0}", m_TestInfo.SourceId) + Environment.NewLine);
            UpdateState(TestState.Fail);
            return false;
        }

        #region TestReport
        /// <summary>
        /// Finds the row by reference equality with its Tag. Results other than Pass or Fail put
        /// the row back to the list's background colour.
        /// </summary>
        private void TestInfo_TestRecordUpdated(object sender, TestRecordUpdatedEventArgs e)
        {
            foreach (ListViewItem li in lvTestResults.Items)
            {
                if( e.Record == li.Tag as TestRecord )
                {
                    Color c = lvTestResults.BackColor;
                    switch( e.Record.Result)
                    {
                        case TestResult.Pass: c = Color.LightGreen; break;
                        case TestResult.Fail: c = Color.LightCoral; break;
                    }
                    li.SubItems[Col_Result].Text = e.Record.Result.ToString();
                    li.SubItems[Col_Value].Text = e.Record.Value ?? string.Empty;
                    li.BackColor = c;
                }
            }
        }
        private void PopulateTestList()
        {
            lvTestResults.Items.Clear();
            // Rows follow the records' Order, and each Tag keeps its record so that
            // TestInfo_TestRecordUpdated can find the row.
            foreach( var tr in m_TestInfo.Tests.OrderBy(x=>x.Order))
            {
                var li = new ListViewItem(tr.Id.ToString());
                li.SubItems.Add(tr.Name);
                li.SubItems.Add(tr.Result.ToString());
                li.SubItems.Add(tr.Value ?? string.Empty);
                li.Tag = tr;
                lvTestResults.Items.Add(li);
            }
        }
        #endregion // TestReport
        #region Test State
        /// <summary>
        /// Changes only the stored state and the result box; it does not touch the timer or raise
        /// events.
        /// </summary>
        private void UpdateState(TestState NewState)
        {
            m_TestState = NewState;
            switch( m_TestState)
            {
                case TestState.Ready:
                    this.txtTestResult.Text = "READY";
                    this.txtTestResult.BackColor = System.Drawing.SystemColors.Control;
                    break;
                case TestState.Pass:
                    this.txtTestResult.Text = "PASS";
                    this.txtTestResult.BackColor = System.Drawing.Color.LightGreen;
                    break;
                case TestState.Fail:
                    this.txtTestResult.Text = "FAIL";
                    this.txtTestResult.BackColor = System.Drawing.Color.LightCoral;
                    break;
                case TestState.TimeOut:
                    this.txtTestResult.Text = "TIMEOUT";
                    this.txtTestResult.BackColor = System.Drawing.Color.LightCoral;
                    break;
                case TestState.StartMessageFailed:
                    this.txtTestResult.Text = "CAN'T START";
                    this.txtTestResult.BackColor = System.Drawing.Color.LightCoral;
                    break;

            }
        }

        /// <summary>
        /// Ends the run when a final result, the timeout or a failed start is seen. A Pass or Fail
        /// aggregate takes precedence over the timeout, and the timeout over the start failure.
        /// Example: with TimeOut 10 and no final result, a tick at 10.5 s stops the timer and shows
        /// TIMEOUT, and ProgrammingComplete reports failure. Success is reported only for an
        /// aggregate Pass.
        /// </summary>
        private void UpdateTestResult(bool bStartMessageFailed)
        {
            TimeSpan tsElapsed = DateTime.Now - m_dtStartOfTest;
            // The comparison is strict, so exactly TimeOut seconds has not yet timed out.
            bool bTimedOut = tsElapsed.TotalSeconds > m_TestInfo.TimeOut;
            TestResult TestsResult = m_TestInfo.GetAggregateResult();

            if (bTimedOut || TestsResult == TestResult.Pass || TestsResult == TestResult.Fail || true == bStartMessageFailed)
            {
                tmrTest.Enabled = false;
                switch( TestsResult )
                {
                    case TestResult.Pass:
                        UpdateState(TestState.Pass);
                        break;
                    case TestResult.Fail:
                        break;
                }


                if (TestsResult == TestResult.Pass)
                {
                    UpdateState(TestState.Pass);
                }
                else if (TestsResult == TestResult.Fail)
                {
                    UpdateState(TestState.Fail);
                }
                else if( bTimedOut )
                {
                    UpdateState(TestState.TimeOut);
                }
                else if( bStartMessageFailed)
                {
                    UpdateState(TestState.StartMessageFailed);
                }

                EventHelper.Dispatch(this.ProgrammingComplete, this, () => new ProgrammingCompleteEventArgs(TestsResult == TestResult.Pass, m_TestInfo));

            }
        }

        #endregion

        /// <summary>
        /// After the dialog closes, the list and the source registration are rebuilt from whatever
        /// the dialog left in m_TestInfo.
        /// </summary>
        private void bttnConfigure_Click(object sender, EventArgs e)
        {
            using ( var dlg = new frmConfigureTests(m_TestInfo, m_SourceManager))
            {
                dlg.ShowDialog(this);
                PopulateTestList();
                ConnectSource();
                EventHelper.Dispatch(this.PropertiesChanged, this);
            }
        }

        private void bttnDelete_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(Delete, this);
        }
   
        /// <summary>
        /// Example: with StartMessageDelay 500 and ticks about 300 ms apart, the start message goes
        /// out on the second tick, at about 600 ms. The result check runs on every tick, including
        /// the one that sends.
        /// </summary>
        private void tmrTest_Tick(object sender, EventArgs e)
        {
            if( m_bPendingSendStartMessage )
            {
                double dTime = ( DateTime.Now - m_dtStartOfTest ).TotalMilliseconds;
                if( dTime > m_TestInfo.StartMessageDelay)
                {
                    m_bPendingSendStartMessage = false;
                    if( false == SendStartTestMessage() )
                    {

                        UpdateTestResult(true);
                    }
                }
            }
            UpdateTestResult(false);
        }

        private async void bttnTest_Click(object sender, EventArgs e)
        {
            await this.StartProgramming();
        }

        /// <summary>
        /// Can be called off the UI thread, so BeginInvoke moves the update onto it. Reports are
        /// dropped while the control has no window handle.
        /// </summary>
        void ITestReport.ReportTestResult(ushort uId, bool bPassed, string strValue)
        {
            if (IsHandleCreated)
            {
                BeginInvoke((Action)(() =>
                {
                    m_TestInfo.UpdateTestResult(uId, bPassed ? TestResult.Pass : TestResult.Fail, strValue);
                }));
            }
        }

        void ITestReport.ReportTestResult(string strName, bool bPassed, string strValue)
        {
            if (IsHandleCreated)
            {
                BeginInvoke((Action)(() =>
                {
                    m_TestInfo.UpdateTestResult(strName, bPassed ? TestResult.Pass : TestResult.Fail, strValue);

                }));
            }
        }

        /// <summary>
        /// A start reported by the source restarts the run locally: the records are reset, the
        /// start time is renewed and the timer is enabled.
        /// </summary>
        void ITestReport.TestStarted()
        {
            if (IsHandleCreated)
            {
                BeginInvoke((Action)(() =>
                {
                    StartTest();

                }));
            }
        }

        /// <summary>
        /// The end of the test is only passed on to TestInformation; the visible result changes at
        /// the next timer tick, which needs the timer to be running.
        /// </summary>
        void ITestReport.TestEnded()
        {
            if (IsHandleCreated)
            {
                BeginInvoke((Action)(() =>
                {
                    m_TestInfo.ReceivedEndOfTest();
                }));
            }

        }

        /// <summary>
        /// Clears the records but leaves the timer, the start time and the state box as they are.
        /// </summary>
        private void bttnResetTest_Click(object sender, EventArgs e)
        {
            m_TestInfo.ResetTests();
        }

        /// <summary>
        /// Each keystroke writes the name straight to the TestInformation.
        /// </summary>
        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            m_TestInfo.DisplayName=txtDescription.Text;
        }

        /// <summary>
        /// A null policy leaves the delete button as it is.
        /// </summary>
        public void ApplyPolicies(UploadManagerPolicyData umpd)
        {
            if( umpd != null )
            {
                bttnDelete.Visible = !umpd.HideDeleteProgrammer;
            }
        }

        public void RefreshPaths()
        {
        }
        /// <summary>
        /// Reads the same lock check box that StartProgramming tests before it starts.
        /// </summary>
        public bool IsProgrammingEnabled
        {
            get
            {
                return !chkLock.Checked;
            }
        }
    }
}
