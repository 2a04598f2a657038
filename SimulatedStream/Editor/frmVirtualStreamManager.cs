/*
 * Windows Forms window that mirrors the streams held by a VirtualStreamManager in a list box and
 * shows an editor for the selected one. The constructor lists the streams already present, then
 * subscribes to the manager's add and remove events, so the buttons only ask the manager to change
 * its streams and the list follows through those events. Changing the selection swaps the editor
 * panel's content. A stream's name change re-assigns its list item so the shown text refreshes.
 * Dispose detaches the manager handlers and the name handler of each still-listed stream.
 */
namespace SimulatedStream.Editor {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ZENVAREL;
    using ZENVAREL.SerialEngine;
    using ZENVAREL.SerialEngine.Simulation;
    using ZENVAREL.Shell;
    using SimulatedStreams.Streams;

    /// <summary>
    /// A form to manage the virtual streams.
    /// </summary>
    public class frmVirtualStreamManager : Form {
        readonly SerialSourceManager m_SerialSourceManager;
        readonly VirtualStreamManager m_StreamManager;
        IVirtualStream m_SelectedStream = null;
        /// <summary>
        /// Set only while Stream_NameChanged re-assigns a list item, so any SelectedIndexChanged
        /// raised by that re-assignment does not re-run EditStream.
        /// </summary>
        bool m_bSuppressIndexChanged;
        private IContainer components;
        private ListBox lbStreams;
        private Button bttnAddStream;
        private Button bttnRemoveStream;
        private Panel pnlStreamEditor;

        public frmVirtualStreamManager(SerialSourceManager ssm, VirtualStreamManager vsm) {
            if (ssm == null) { throw new ArgumentNullException(paramName: nameof(ssm)); }
            m_SerialSourceManager = ssm;
            if (vsm == null) { throw new ArgumentNullException(paramName: nameof(vsm)); }
            m_StreamManager = vsm;
            InitializeComponent();
            this.ApplyDefaultIcon();
            // Streams already held are listed here; streams added later arrive through
            // StreamManager_NewStream.
            foreach (IVirtualStream vs in m_StreamManager.Streams) {
                NewStream(vs: vs);
            }
            m_StreamManager.NewStream += StreamManager_NewStream;
            m_StreamManager.RemovedStream += StreamManager_RemovedStream;
            // Setting the index raises SelectedIndexChanged, which opens the editor for the first
            // stream.
            if (lbStreams.Items.Count > 0) {
                lbStreams.SelectedIndex = 0;
            }
        }


        private void StreamManager_RemovedStream(object sender, StreamItemEventArgs e) {
            // The editor of a removed stream is disposed before the item leaves the list.
            if (m_SelectedStream == e.Stream) {
                EditStream(s: null);
            }
            lbStreams.Items.Remove(value: e.Stream);
            e.Stream.NameChanged -= this.Stream_NameChanged;
        }

        private void StreamManager_NewStream(object sender, StreamItemEventArgs e) {
            int iItem = NewStream(vs: e.Stream);
            // Selecting the new item opens its editor through lbStreams_SelectedIndexChanged.
            lbStreams.SelectedIndex = iItem;
        }


        /// <summary>
        /// Adds a new virtual stream.
        /// </summary>
        /// <param name="vs">The stream to add.</param>
        /// <returns>The index of the stream in the list box.</returns>
        private int NewStream(IVirtualStream vs) {
            int iItem = lbStreams.Items.Add(item: vs);
            vs.NameChanged += Stream_NameChanged;
            return iItem;
        }

        void Stream_NameChanged(object sender, EventValueArgs<string> e) {
            // Items are matched by reference to the stream that raised the event.
            for (int k = 0; k < lbStreams.Items.Count; k++) {
                if (lbStreams.Items[k] == sender) {
                    m_bSuppressIndexChanged = true;
                    // Assigning the same object back makes the list box re-read the item's display
                    // text, so the new name appears.
                    lbStreams.Items[k] = lbStreams.Items[k];
                    m_bSuppressIndexChanged = false;
                    break;
                }
            }
        }

        private void bttnAddStream_Click(object sender, EventArgs e) {
            TextStream ts = new TextStream();
            // The list box gains the stream only through the manager's NewStream event, not here.
            m_StreamManager.AddStream(ts);
        }

        private void bttnRemoveStream_Click(object sender, EventArgs e) {
            // The selection is copied first because each removal event changes the list box's
            // items and selection while the manager works.
            List<IVirtualStream> lst = new List<IVirtualStream>(lbStreams.SelectedItems.Cast<IVirtualStream>());
            m_StreamManager.Remove(lst);
        }


        /// <summary>
        /// Edit a stream.
        /// </summary>
        /// <param name="s">The stream to edit. <c>null</c> unselects the current stream.</param>
        private void EditStream(IVirtualStream s){
            // Re-selecting the current stream keeps its existing editor instead of rebuilding it.
            if (m_SelectedStream != s) {
                m_SelectedStream = s;
                // Each old editor is removed from the panel and disposed, so only one editor is
                // ever hosted.
                while (pnlStreamEditor.Controls.Count > 0) {
                    Control oldControl = pnlStreamEditor.Controls[0];
                    pnlStreamEditor.Controls.RemoveAt(0);
                    oldControl.Dispose();
                }
                if (m_SelectedStream != null) {
                    Control c = CreateEditor(Stream: m_SelectedStream);
                    // Stream types without an editor yield null and leave the panel empty.
                    if (c != null) {
                        c.Dock = DockStyle.Fill;
                        pnlStreamEditor.Controls.Add(value: c);
                    }
                }
            }
        }

        /// <summary>
        /// Creates an editor for a virtual stream.
        /// </summary>
        /// <param name="Stream">The stream.</param>
        /// <returns>The editor.</returns>
        private Control CreateEditor(IVirtualStream Stream) {
            // Only TextStream has an editor; every other type falls through to null.
            if (Stream is TextStream) {
                return CreateEditor(ts: (TextStream)Stream);
            }
            return null;
        }

        private Control CreateEditor(TextStream ts) {
            ccTextSourceEditor editor = new ccTextSourceEditor(SourceManager: m_SerialSourceManager, Source: ts);
            return editor;
        }

        private void lbStreams_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_bSuppressIndexChanged) {
                // SelectedItem is null when nothing is selected, which clears the editor panel.
                IVirtualStream vs = (IVirtualStream)lbStreams.SelectedItem;
                EditStream(s: vs);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Detaching these handlers keeps the manager and streams from calling into the
                // disposed form.
                m_StreamManager.NewStream -= StreamManager_NewStream;
                m_StreamManager.RemovedStream -= StreamManager_RemovedStream;
                foreach (IVirtualStream vs in lbStreams.Items) {
                    vs.NameChanged -= Stream_NameChanged;
                }
            }
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmVirtualStreamManager));
            this.lbStreams = new ListBox();
            this.bttnAddStream = new Button();
            this.bttnRemoveStream = new Button();
            this.pnlStreamEditor = new Panel();
            this.SuspendLayout();
            // 
            // lbStreams
            // 
            this.lbStreams.FormattingEnabled = true;
            this.lbStreams.IntegralHeight = false;
            this.lbStreams.Location = new Point(12, 70);
            this.lbStreams.Name = "lbStreams";
            this.lbStreams.Size = new Size(100, 560);
            this.lbStreams.TabIndex = 0;
            this.lbStreams.SelectedIndexChanged += new EventHandler(this.lbStreams_SelectedIndexChanged);
            // 
            // bttnAddStream
            // 
            this.bttnAddStream.Location = new Point(12, 12);
            this.bttnAddStream.Name = "bttnAddStream";
            this.bttnAddStream.Size = new Size(100, 23);
            this.bttnAddStream.TabIndex = 1;
            this.bttnAddStream.Text = "Add Stream";
            this.bttnAddStream.UseVisualStyleBackColor = true;
            this.bttnAddStream.Click += new EventHandler(this.bttnAddStream_Click);
            // 
            // bttnRemoveStream
            // 
            this.bttnRemoveStream.Location = new Point(12, 41);
            this.bttnRemoveStream.Name = "bttnRemoveStream";
            this.bttnRemoveStream.Size = new Size(100, 23);
            this.bttnRemoveStream.TabIndex = 1;
            this.bttnRemoveStream.Text = "Remove Stream";
            this.bttnRemoveStream.UseVisualStyleBackColor = true;
            this.bttnRemoveStream.Click += new EventHandler(this.bttnRemoveStream_Click);
            // 
            // pnlStreamEditor
            // 
            this.pnlStreamEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlStreamEditor.Location = new Point(118, 12);
            this.pnlStreamEditor.Name = "pnlStreamEditor";
            this.pnlStreamEditor.Size = new Size(690, 618);
            this.pnlStreamEditor.TabIndex = 2;
            // 
            // frmVirtualStreamManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(820, 642);
            this.Controls.Add(this.pnlStreamEditor);
            this.Controls.Add(this.bttnRemoveStream);
            this.Controls.Add(this.bttnAddStream);
            this.Controls.Add(this.lbStreams);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmVirtualStreamManager";
            this.ShowIcon = false;
            this.Text = "Virtual Source Manager";
            this.ResumeLayout(false);
        }
    }
}
