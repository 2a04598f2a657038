/*
 * The control edits one text stream in place: each field's change handler writes straight to the
 * stream, so there is no separate apply or cancel. A 300 ms timer reads the stream's position back
 * into a progress bar. The source list is filled from the manager's sorted sources at
 * construction. Two buttons copy the playback position to and from the caret in the content box,
 * and a third inserts a fixed marker text at the caret.
 */
namespace SimulatedStream.Editor {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZENVAREL.SerialEngine;


    /// <summary>
    /// An editor for editing <see cref="SimulatedStreams.Streams.TextStream"/>.
    /// </summary>
    public class ccTextSourceEditor : UserControl {
        
        readonly SerialSourceManager m_SourceManager;
        /// <summary>
        /// Every edit in the controls is written to this stream at once.
        /// </summary>
        readonly SimulatedStreams.Streams.TextStream m_Source;
        private IContainer components;
        private CheckBox chkLoop;
        private Label lblSource;
        private ComboBox cbSource;
        private TextBox txtContent;
        private Label label2;
        private NumericUpDown numBlockSize;
        private Label label3;
        private TextBox txtName;
        private Label label1;
        private Timer tmrUpdate;
        private ProgressBar pbPlayback;
        private Button bttnPositionFromCursor;
        private Button bttnPositionToCursor;
        private Button bttnInsertDelay;

        /// <summary>
        /// Both arguments are required. The handlers wired in InitializeComponent write straight
        /// into m_Source, so filling the controls below may write the same values back.
        /// </summary>
        public ccTextSourceEditor(SerialSourceManager SourceManager, SimulatedStreams.Streams.TextStream Source) {
            if (SourceManager == null) { throw new ArgumentNullException(paramName: nameof(SourceManager)); }
            m_SourceManager = SourceManager;

            if (Source == null) { throw new ArgumentNullException(paramName: nameof(Source)); }
            m_Source = Source;

            InitializeComponent();
            // Items keep the manager's sorted order; SelectSource looks them up by index.
            foreach (SerialSource s in SourceManager.SortedSources) {
                cbSource.Items.Add(item: s);
            }
            // If the stream's source id is not in the list, nothing is selected and a change
            // writes -1 back as the source.
            SelectSource(nSourceId: m_Source.SupportedSource);
            chkLoop.Checked = m_Source.Loop;
            // The box only accepts 1 to 2048, so a stream BlockSize outside that range makes
            // setting Value throw ArgumentOutOfRangeException.
            numBlockSize.Value = m_Source.BlockSize;
            txtContent.Text = m_Source.Content;
            txtName.Text = m_Source.Name;
        }


        /// <summary>
        /// A linear search by Id; if two sources share an Id, the first one in the list wins.
        /// </summary>
        private void SelectSource(int nSourceId) {
            for (int iItem = 0; iItem < cbSource.Items.Count; iItem++) {
                SerialSource s = (SerialSource)cbSource.Items[iItem];
                if (s.Id == nSourceId) {
                    cbSource.SelectedIndex = iItem;
                    return;
                }
            }
            // Clears any earlier selection, which raises SelectedIndexChanged and stores -1 when
            // something was selected.
            cbSource.SelectedIndex = -1;
        }

        private void numBlockSize_ValueChanged(object sender, EventArgs e) {
            // The box steps by 10 and holds whole numbers, so the cast to int loses nothing.
            m_Source.BlockSize = (int)numBlockSize.Value;
        }

        private void chkLoop_CheckedChanged(object sender, EventArgs e) {
            m_Source.Loop = chkLoop.Checked;
        }

        private void cbSource_SelectedIndexChanged(object sender, EventArgs e) {
            SerialSource s = (SerialSource)cbSource.SelectedItem;
            // No selection is stored as -1, the same value SelectSource treats as "not found".
            m_Source.SupportedSource = s == null ? -1 : s.Id;
        }

        private void txtContent_TextChanged(object sender, EventArgs e) {
            m_Source.Content = txtContent.Text;
        }

        private void txtName_TextChanged(object sender, EventArgs e) {
            m_Source.Name = txtName.Text;
        }

        /// <summary>
        /// Runs every 300 ms to poll the stream. Position and MaxPosition are long but are cast to
        /// int for the bar.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e) {
            long pos = m_Source.Position;
            long maxPos = m_Source.MaxPosition;
            // The long maximum is compared directly; the bar is only resized when it has changed.
            if (pbPlayback.Maximum != maxPos) {
                pbPlayback.SuspendLayout();
                pbPlayback.Maximum = (int)maxPos;
                pbPlayback.ResumeLayout();
            }
            // The pos < Maximum guard keeps Value within the bar's range.
            if (pbPlayback.Value != pos && pos < pbPlayback.Maximum) {
                // Setting one past and then back makes the bar draw the new value at once, because
                // a visual-styles bar animates only forward moves.
                if (pos + 1 < pbPlayback.Maximum) {
                    pbPlayback.Value = (int)pos + 1;
                }
                pbPlayback.Value = (int)pos;
            }
        }

        private void tbPosition_Scroll(object sender, EventArgs e) {
        }

        private void bttnPositionFromCursor_Click(object sender, EventArgs e) {
            int pos = txtContent.SelectionStart;
            // The caret's character index becomes the playback position.
            m_Source.Position = pos;
        }

        private void bttnPositionToCursor_Click(object sender, EventArgs e) {
            // The long position is cast to int for the text box's character index.
            int pos = (int)m_Source.Position;
            txtContent.SelectionStart = pos;
            // Selecting one character marks the position, and HideSelection = false keeps it
            // visible without focus.
            txtContent.SelectionLength = 1;
        }

        private void bttnInsertDelay_Click(object sender, EventArgs e) {
            // Replaces any selected text, or inserts at the caret. TextChanged then stores the new
            // content in the stream.
            txtContent.SelectedText = "\u001Bdelay 1000.";
        }

        /// <summary>
        /// The timer was created in components, so disposing them also stops its ticks.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is enabled here, so polling starts as soon as the control exists, and the
        /// change handlers wired here run when the constructor fills the fields.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.chkLoop = new CheckBox();
            this.lblSource = new Label();
            this.cbSource = new ComboBox();
            this.txtContent = new TextBox();
            this.label2 = new Label();
            this.numBlockSize = new NumericUpDown();
            this.label3 = new Label();
            this.txtName = new TextBox();
            this.label1 = new Label();
            this.tmrUpdate = new Timer(this.components);
            this.pbPlayback = new ProgressBar();
            this.bttnPositionFromCursor = new Button();
            this.bttnPositionToCursor = new Button();
            this.bttnInsertDelay = new Button();
            ((ISupportInitialize)(this.numBlockSize)).BeginInit();
            this.SuspendLayout();
            // 
            // chkLoop
            // 
            this.chkLoop.AutoSize = true;
            this.chkLoop.Location = new Point(222, 32);
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.Size = new Size(50, 17);
            this.chkLoop.TabIndex = 11;
            this.chkLoop.Text = "Loop";
            this.chkLoop.UseVisualStyleBackColor = true;
            this.chkLoop.CheckedChanged += new EventHandler(this.chkLoop_CheckedChanged);
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new Point(219, 6);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new Size(44, 13);
            this.lblSource.TabIndex = 8;
            this.lblSource.Text = "Source:";
            // 
            // cbSource
            // 
            this.cbSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSource.Location = new Point(269, 3);
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new Size(121, 21);
            this.cbSource.TabIndex = 9;
            this.cbSource.SelectedIndexChanged += new EventHandler(this.cbSource_SelectedIndexChanged);
            // 
            // txtContent
            // 
            this.txtContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtContent.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtContent.HideSelection = false;
            this.txtContent.Location = new Point(6, 113);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ScrollBars = ScrollBars.Both;
            this.txtContent.Size = new Size(600, 660);
            this.txtContent.TabIndex = 7;
            this.txtContent.WordWrap = false;
            this.txtContent.TextChanged += new EventHandler(this.txtContent_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 31);
            this.label2.Name = "label2";
            this.label2.Size = new Size(58, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Block size:";
            // 
            // numBlockSize
            // 
            this.numBlockSize.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numBlockSize.Location = new Point(67, 29);
            this.numBlockSize.Maximum = new decimal(new int[] { 2048, 0, 0, 0 });
            this.numBlockSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numBlockSize.Name = "numBlockSize";
            this.numBlockSize.Size = new Size(80, 20);
            this.numBlockSize.TabIndex = 12;
            this.numBlockSize.ThousandsSeparator = true;
            this.numBlockSize.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.numBlockSize.ValueChanged += new EventHandler(this.numBlockSize_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new Size(38, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(67, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(146, 20);
            this.txtName.TabIndex = 14;
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(153, 33);
            this.label1.Name = "label1";
            this.label1.Size = new Size(57, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "characters";
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Enabled = true;
            this.tmrUpdate.Interval = 300;
            this.tmrUpdate.Tick += new EventHandler(this.tmrUpdate_Tick);
            // 
            // pbPlayback
            // 
            this.pbPlayback.Location = new Point(6, 55);
            this.pbPlayback.Name = "pbPlayback";
            this.pbPlayback.Size = new Size(600, 23);
            this.pbPlayback.Style = ProgressBarStyle.Continuous;
            this.pbPlayback.TabIndex = 15;
            // 
            // bttnPositionFromCursor
            // 
            this.bttnPositionFromCursor.Location = new Point(6, 84);
            this.bttnPositionFromCursor.Name = "bttnPositionFromCursor";
            this.bttnPositionFromCursor.Size = new Size(128, 23);
            this.bttnPositionFromCursor.TabIndex = 16;
            this.bttnPositionFromCursor.Text = "Position <- Cursor";
            this.bttnPositionFromCursor.UseVisualStyleBackColor = true;
            this.bttnPositionFromCursor.Click += new EventHandler(this.bttnPositionFromCursor_Click);
            // 
            // bttnPositionToCursor
            // 
            this.bttnPositionToCursor.Location = new Point(140, 84);
            this.bttnPositionToCursor.Name = "bttnPositionToCursor";
            this.bttnPositionToCursor.Size = new Size(128, 23);
            this.bttnPositionToCursor.TabIndex = 16;
            this.bttnPositionToCursor.Text = "Position -> Cursor";
            this.bttnPositionToCursor.UseVisualStyleBackColor = true;
            this.bttnPositionToCursor.Click += new EventHandler(this.bttnPositionToCursor_Click);
            // 
            // bttnInsertDelay
            // 
            this.bttnInsertDelay.Location = new Point(274, 84);
            this.bttnInsertDelay.Name = "bttnInsertDelay";
            this.bttnInsertDelay.Size = new Size(75, 23);
            this.bttnInsertDelay.TabIndex = 17;
            this.bttnInsertDelay.Text = "Insert Delay";
            this.bttnInsertDelay.UseVisualStyleBackColor = true;
            this.bttnInsertDelay.Click += new EventHandler(this.bttnInsertDelay_Click);
            // 
            // ccTextSourceEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bttnInsertDelay);
            this.Controls.Add(this.bttnPositionToCursor);
            this.Controls.Add(this.bttnPositionFromCursor);
            this.Controls.Add(this.pbPlayback);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.numBlockSize);
            this.Controls.Add(this.chkLoop);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.cbSource);
            this.Controls.Add(this.txtContent);
            this.MinimumSize = new Size(615, 0);
            this.Name = "ccTextSourceEditor";
            this.Size = new Size(615, 776);
            ((ISupportInitialize)(this.numBlockSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
