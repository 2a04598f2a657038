/*
 * An editor control for one file source that keeps its widgets and the SharedStreamSource in step
 * in both directions. Edits to the name box, path picker, position slider, reset button and
 * Advanced dialog write straight into the source, and all of them except the slider raise
 * SourceModified. Events from the source update the name box and, on connection changes, the
 * slider range and the enabled buttons. While connected, a timer copies the source's read position
 * onto the slider. Subscriptions to the source and the project manager are made in the constructor
 * and removed only in Dispose.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.Visualizers.Controls;
using ZENVAREL.Visualizers.Policies;

using ZENVAREL.Properties;

namespace ZENVAREL.Visualizers.Sources
{
    public partial class ccFile : UserControl, ISourceEditor
    {
        #region Fields

        private readonly SerialSourceManager m_SourceManager;
        private readonly SharedStreamSource m_Source;

        private readonly IProjectManager m_ProjectManager;

        #endregion

        #region Construtor

        public ccFile(SerialSourceManager SourceManager, IProjectManager ProjectManager, SharedStreamSource Source)
        {
            // All three dependencies are checked before any child control is built.
            if (SourceManager is null)
            {
                throw new ArgumentNullException(nameof(SourceManager));
            }
            m_SourceManager = SourceManager;

            if (Source is null)
            {
                throw new ArgumentNullException(nameof(Source));
            }
            m_Source = Source;

            if (ProjectManager is null)
            {
                throw new ArgumentNullException(nameof(ProjectManager));
            }
            m_ProjectManager = ProjectManager;
            
            InitializeComponent();
            ccFilePath.ProjectData = ProjectManager;

            // If the name differs from the designer's "Default", this fires txtName_TextChanged,
            // which writes the name back to the source. SourceModified has no subscribers yet, so
            // nothing outside is notified.
            txtName.Text = Source.DisplayName;
            ccConnectButton1.Source = Source;
            ccFilePath.Path = Source.Path;
            UpdateState(Source.IsConnected); ;

            // Resets the slider to 0. The saved position is applied below, once the slider's range
            // is known.
            UpdatePosition();
            ConnectEvents(Source, ProjectManager);

            string strPath = Source.GetAbsolutePath();
            if (File.Exists(strPath))
            {
                FileInfo info = new FileInfo(strPath);

                // TrackBar values are int, so files larger than int.MaxValue bytes are clamped. A
                // 1000-byte file gives Maximum 1000, LargeChange 100 and a tick every 100 units.
                tbPosition.Maximum = (int)Math.Min(int.MaxValue, info.Length);
                tbPosition.LargeChange = tbPosition.Maximum / 10;
                tbPosition.TickFrequency = tbPosition.LargeChange;
                // A nonzero value fires tbPosition_ValueChanged, which writes the same position
                // back to the source.
                tbPosition.Value = (int)Math.Min(tbPosition.Maximum, Source.Position);
            }
        }

        void ConnectEvents(SharedStreamSource Source, IProjectManager ProjectManager)
        {
            Source.DisplayNameChanged += new EventHandler<DisplayNameChangedEventArgs>(Source_DisplayNameChanged);
            Source.ConnectionStateChanged += new EventHandler<ConnectionStateChanged>(Source_ConnectionStateChanged);
            ProjectManager.ProjectLoaded += ProjectManager_NewProjectLoaded;
        }

        void DisconnectEvents()
        {
            m_Source.ConnectionStateChanged -= new EventHandler<ConnectionStateChanged>(Source_ConnectionStateChanged);
            m_Source.DisplayNameChanged -= new EventHandler<DisplayNameChangedEventArgs>(Source_DisplayNameChanged);
            m_ProjectManager.ProjectLoaded -= ProjectManager_NewProjectLoaded;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is object))
            {
                components.Dispose();
            }

            // Events are unsubscribed even when disposing is false, so the source and project
            // manager stop calling into this control.
            DisconnectEvents();

            base.Dispose(disposing);
        }

        #endregion

        #region ISourceEditor Members

        public void ApplyPolicies(bool bDisablePolicies, SourceManagerPolicyData PolicyData)
        {
            if (PolicyData is object)
            {
                // With policies disabled, the name stays editable and Remove stays visible
                // whatever PolicyData says. A null PolicyData leaves both settings as they are.
                txtName.ReadOnly = !bDisablePolicies && !PolicyData.AllowEditName;
                bttnRemove.Visible = bDisablePolicies || PolicyData.AllowDelete;
            }
        }

        public SerialSource Source
        {
            get { return m_Source; }
        }

        #endregion

        #region Source Event -- IProjectManager

        void ProjectManager_NewProjectLoaded(object sender, EventArgs e)
        {
            try
            {
                // Only IOException is shown to the user. Any other exception from the connection
                // attempt propagates to whoever raised ProjectLoaded.
                if (m_Source.AutoConnect)
                {
                    // Waiting blocks the UI thread until the connection attempt finishes. This only
                    // happens when AutoConnect is set.
                    m_Source.ConnectAsync().GetAwaiter().GetResult();
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(this, ex.Message, "File Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Update Control

        void UpdatePosition()
        {
            tbPosition.Value = 0;
        }


        void UpdateState(bool bConnected)
        {
            // While connected, the source cannot be removed and its file cannot be changed.
            bttnRemove.Enabled =
            !bConnected;

            ccFilePath.SelectorEnabled = !bConnected;
        }

        #endregion

        #region ISourceEditor Members

        public event EventHandler SourceModified;

        void RaiseSourceModified()
        {
            if (SourceModified is object)
            {
                SourceModified(this, new EventArgs());
            }
        }

        public Control UI
        {
            get { return this; }
        }



        void Source_DisplayNameChanged(object sender, SerialSourceEventArgs e)
        {
            // The comparison stops an echo. When the name was typed into this box, the text
            // already matches, so nothing is written or raised again.
            if (!String.Equals(txtName.Text, m_Source.DisplayName, System.StringComparison.CurrentCulture))
            {
                txtName.Text = m_Source.DisplayName;
                RaiseSourceModified();
            }
        }

        void Source_ConnectionStateChanged(object sender, ConnectionStateChanged e)
        {
            if (m_Source.IsConnected)
            {
                UpdateState(true);

                // Maximum is set before Value so the current position is clamped against the new
                // file size.
                tbPosition.Maximum = (int)Math.Min(int.MaxValue, m_Source.FileSize);
                tbPosition.Value = (int)Math.Min(tbPosition.Maximum, m_Source.Position);
                tbPosition.LargeChange = tbPosition.Maximum / 10;
                tbPosition.TickFrequency = tbPosition.LargeChange;

                // Position is polled only while connected; the timer is stopped again on
                // disconnect.
                tmrFilePosition.Enabled = true;
            }
            else
            {
                UpdateState(false);
                tmrFilePosition.Enabled = false;
            }
        }

        #endregion

        #region Control Events

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            m_Source.DisplayName = txtName.Text;
            RaiseSourceModified();
        }

        private void bttnRemove_Click(object sender, EventArgs e)
        {
            m_SourceManager.RemoveSource(m_Source);
        }


        private void bttnReset_Click(object sender, EventArgs e)
        {
            m_Source.Reset();
            // When the slider was nonzero, setting it to 0 fires ValueChanged, which also writes
            // position 0 to the source.
            tbPosition.Value = 0;

            RaiseSourceModified();
        }

        private void ccFilePath_PathChanged(object sender, EventArgs e)
        {
            m_Source.Path = ccFilePath.Path;
            RaiseSourceModified();
        }

        private void tmrFilePosition_Tick(object sender, EventArgs e)
        {
            // Changing the slider here fires tbPosition_ValueChanged, which writes the same value
            // back to the source's Position.
            tbPosition.Value = (int)Math.Min(tbPosition.Maximum, m_Source.Position);
        }

        private void tbPosition_ValueChanged(object sender, EventArgs e)
        {
            // Every change to the slider's Value lands here, whether it comes from the user, the
            // timer or code, so each one also moves the source's position. Slider moves do not
            // raise SourceModified.
            m_Source.Position = tbPosition.Value;
        }


        #endregion

        private void bttnAdvanced_Click(object sender, EventArgs e)
        {
            using (frmStreamSourceConfiguration frm = new frmStreamSourceConfiguration(m_Source))
            {
                // The settings are copied only on OK; cancelling leaves the source untouched.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    m_Source.DataRate = frm.BaudRate;
                    m_Source.AutoConnect = frm.AutoStart;
                    m_Source.Loop = frm.Loop;

                    RaiseSourceModified();
                }
            }
        }
    }
}
