/*
 * Hosts a text view of sent and received data: text goes into a StreamViewBuffer and is drawn by a
 * StreamTextRenderer inside pnlText, and a 150 ms timer redraws and updates the scroll bars
 * whenever the buffer reports new data or a new line. The vertical scroll bar's value is the
 * buffer line number shown at the top of the renderer, so every path that moves the view (wheel,
 * scroll bar drag, Home/End, auto-scroll) ends by setting that value or FirstLine. Mouse handlers
 * on the renderer build a SelectionRange that the copy commands read, and scrolling up or
 * selecting text turns auto-scroll off so the view stops following new data.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZENVAREL.Controls.Stream;
using SelectionRange = ZENVAREL.Controls.Stream.SelectionRange;

namespace ZENVAREL.Controls
{
    public partial class StreamViewer : UserControl
    {
        /// <summary>
        /// Created once in the constructor and shared with the renderer, which reads lines from it
        /// when painting.
        /// </summary>
        readonly StreamViewBuffer m_Buffer = null;
        readonly StreamTextRenderer m_Renderer = null;
        /// <summary>
        /// True between a left-button press and release on the renderer; only while it is set do
        /// mouse moves extend the selection.
        /// </summary>
        bool m_bTrackingSelection = false;
        /// <summary>
        /// Starts true, so the assignment at the end of the constructor finds no change and raises
        /// no event.
        /// </summary>
        bool m_bAutoScrollToNewestData = true;

        public StreamViewer()
        {
            InitializeComponent();

            // Appending data does not refresh the display; tmrUpdate_Tick polls the buffer and
            // updates scroll bars and painting.
            m_Buffer = new StreamViewBuffer(8388608, 32768, 200);

            m_Renderer = new StreamTextRenderer(m_Buffer)
            {
                Dock = DockStyle.Fill
            };

            m_Renderer.MouseDown += Renderer_MouseDown;
            m_Renderer.MouseMove += Renderer_MouseMove;
            m_Renderer.MouseUp += Renderer_MouseUp;
            m_Renderer.MouseWheel += Renderer_MouseWheel;
            m_Renderer.DoubleClick += Renderer_DoubleClick;

            pnlText.Controls.Add(m_Renderer);

            // The scroll bar range has to come from the buffer before FirstLine is taken from its
            // Minimum.
            UpdateScrollBars();
            m_Renderer.FirstLine = VerticalScrollBar.Minimum;

            tmrUpdate.Enabled = true;

            AutoScrollToNewestData = true;
        }

        public bool AutoScrollToNewestData
        {
            get { return m_bAutoScrollToNewestData; }
            set
            {
                // Raises AutoScrollToNewestDataChanged only on a real change, so setting the same
                // value again is silent.
                if (value != m_bAutoScrollToNewestData)
                {
                    m_bAutoScrollToNewestData = value;
                    RaiseAutoScrollToNewestDataChanged();
                }
            }
        }

        public event EventHandler AutoScrollToNewestDataChanged;

        private void RaiseAutoScrollToNewestDataChanged()
        {
            if (AutoScrollToNewestDataChanged != null)
                AutoScrollToNewestDataChanged(this, new EventArgs());
        }

        public float FontSize
        {
            get { return m_Renderer.FontSize; }
            set { m_Renderer.FontSize = value; }
        }

        public bool DrawEOLMarkers
        {
            get { return m_Renderer.DrawEndOfLineMarkers; }
            set
            {
                if (value != m_Renderer.DrawEndOfLineMarkers)
                {
                    m_Renderer.DrawEndOfLineMarkers = value;
                    RaiseDrawEndOfLineMarkersChanged();
                    m_Renderer.Invalidate();
                }
            }
        }

        public event EventHandler DrawEndOfLineMarkersChanged;

        private void RaiseDrawEndOfLineMarkersChanged()
        {
            if (DrawEndOfLineMarkersChanged != null)
                DrawEndOfLineMarkersChanged(this, new EventArgs());
        }

        public bool ShowLineDate
        {
            get { return m_Renderer.ShowLineDate; }
            set
            {
                if(value != m_Renderer.ShowLineDate)
                {
                    m_Renderer.ShowLineDate = value;
                    // The date and time columns change the gutter width, which feeds the
                    // horizontal scroll bar maximum.
                    UpdateScrollBars();
                    RaiseShowLineDateChanged();
                }
            }
        }

        public event EventHandler ShowLineDateChanged;
        
        private void RaiseShowLineDateChanged()
        {
            if (ShowLineDateChanged != null)
                ShowLineDateChanged(this, new EventArgs());
        }

        public bool ShowLineTime
        {
            get { return m_Renderer.ShowLineTime; }
            set
            {
                if (value != m_Renderer.ShowLineTime)
                {
                    m_Renderer.ShowLineTime = value;
                    UpdateScrollBars();
                    RaiseShowLineTimeChanged();
                }
            }
        }

        public event EventHandler ShowLineTimeChanged;

        private void RaiseShowLineTimeChanged()
        {
          ShowLineTimeChanged?.Invoke(this, EventArgs.Empty);
        }

        public TimeResolution TimeResolution
        {
            get { return m_Renderer.TimeResolution; }
            set
            {
                if (m_Renderer.TimeResolution != value)
                {
                    m_Renderer.TimeResolution = value;
                    UpdateScrollBars();
                    TimeResolutionChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler TimeResolutionChanged;

        public bool WordWrap { get; set; }

        /// <summary>
        /// Never returns null: with no current selection an empty SelectionRange is returned.
        /// </summary>
        public SelectionRange Selection
        {
            get
            {
                SelectionRange Current = m_Renderer.CurrentSelection;
                return (Current != null) ? Current : new SelectionRange();
            }
        }

        public void Clear()
        {
            // After the buffer is cleared, both the old selection and any drag in progress are
            // dropped so they cannot refer to lines that no longer exist.
            m_Buffer.Clear();
            m_Renderer.CurrentSelection = null;
            m_bTrackingSelection = false;

            // The scroll bar range is updated first, because assigning a Value outside
            // Minimum..Maximum makes a WinForms scroll bar throw.
            UpdateScrollBars();
            VerticalScrollBar.Value = m_Buffer.FirstLineNumber;
            m_Renderer.Invalidate();
        }

        public void Append(byte[] abyData, SerialData.DataDirection Direction)
        {
            m_Buffer.Append(abyData, Direction);
        }

        public void Append(string strData, SerialData.DataDirection Direction)
        {
            m_Buffer.Append(strData, Direction);
        }

        /// <summary>
        /// Adds Environment.NewLine to the text and sends it through the normal Append path.
        /// </summary>
        public void AppendLine(string strData, SerialData.DataDirection Direction)
        {
            Append(strData + System.Environment.NewLine, Direction);
        }

        public string GetText()
        {
            SelectionRange All = m_Buffer.GetCompleteSelection();
            return m_Buffer.GetText(All);
        }

        public void CopySelectionToClipboard()
        {
            string strText = m_Buffer.GetText(m_Renderer.CurrentSelection);
            SetClipboardText(strText);
        }

        public void CopyAllToClipboard()
        {
            SelectionRange All = m_Buffer.GetCompleteSelection();
            string strText = m_Buffer.GetText(All);
            SetClipboardText(strText);
        }

        public void CopySelectionToClipboard(SerialData.DataDirection Direction,
            string strTimeStampFormat)
        {
            string strText = m_Buffer.GetText(m_Renderer.CurrentSelection, Direction, strTimeStampFormat);
            SetClipboardText(strText);
        }

        public void CopyAllToClipboard(SerialData.DataDirection Direction,
            string strTimeStampFormat)
        {
            SelectionRange All = m_Buffer.GetCompleteSelection();
            string strText = m_Buffer.GetText(All, Direction, strTimeStampFormat);
            SetClipboardText(strText);
        }

        private void SetClipboardText(string strText)
        {
            try
            {
                // Clipboard.SetText rejects null or empty text, so in that case the clipboard is
                // cleared instead.
                if (string.IsNullOrEmpty(strText))
                    Clipboard.Clear();
                else
                    Clipboard.SetText(strText);
            }
            catch (ExternalException Ex)
            {
                // Clipboard failures such as the clipboard being held by another process arrive as
                // ExternalException and are shown to the user instead of being thrown.
                MessageBox.Show(this, Ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This mouse wheel event receives all mouse wheel events for the child controls.
        /// We want to disable AutoScrollToNewestData only if the user uses the mouse
        /// wheel up.
        /// </summary>
        /// <param name="sender">This is the <see cref="StreamTextRenderer"/></param>
        /// <param name="e">The event args for the mouse wheel event. If the mouse moves up,
        /// then the delta will be positive; otherwise, there will be a negative delta.</param>
        void Renderer_MouseWheel(object sender, MouseEventArgs e)
        {
            // Windows tehnically allows the end-user to change the number of lines to scroll.
            // Grab the current settings.
            int nDelta = SystemInformation.MouseWheelScrollDelta;
            int nScrollLines = SystemInformation.MouseWheelScrollLines;
            // With the common settings of 120 per notch and 3 lines, one notch down gives Delta
            // -120 and nLines = (-120 * 3) / 120 = -3.
            int nLines = (e.Delta * nScrollLines) / nDelta;

            // Process the event ourselves to ensure we don't wrap around
            if (e.Delta < 0)
            {
                // Going down
                int nValue = VerticalScrollBar.Value - nLines;
                // Subtracting a negative nLines adds it: from Value 50 the example above gives 53,
                // and the result is clamped to Maximum.
                if (nValue > VerticalScrollBar.Maximum)
                    nValue = VerticalScrollBar.Maximum;
                VerticalScrollBar.Value = nValue;
            }
            else if (e.Delta > 0)
            {
                // Going up, disable the AutoScrollToNewestData
                AutoScrollToNewestData = false;
                // Here nLines is positive, so the value moves toward Minimum and is clamped there.
                int nValue = VerticalScrollBar.Value - nLines;
                if (nValue < VerticalScrollBar.Minimum)
                    nValue = VerticalScrollBar.Minimum;

                VerticalScrollBar.Value = nValue;
            }
        }

        void Renderer_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                m_bTrackingSelection = false;
        }

        void Renderer_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bTrackingSelection)
            {
                // The selection can be reset to null while a drag is running (for example by
                // Clear), and in that case tracking stops.
                SelectionRange Selection = m_Renderer.CurrentSelection;
                if (Selection != null)
                {
                    SelectionPoint NewEnd = m_Renderer.GetSelection(e.X, e.Y);
                    // The range is rebuilt from the existing range and the point under the cursor
                    // on every mouse move.
                    m_Renderer.CurrentSelection = new SelectionRange(Selection, NewEnd);

                    // Disable the execution of the AutoScrollToNewestData if we have selected anything
                    // so that the selection can be retained for the using using our option
                    if (!m_Renderer.CurrentSelection.IsEmpty)
                        AutoScrollToNewestData = false;
                }
                else
                {
                    m_bTrackingSelection = false;
                }
            }
        }

        void Renderer_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left press starts a new selection at the point under the cursor, replacing any
                // earlier one.
                var ptStart = m_Renderer.GetSelection(e.X, e.Y);
                m_Renderer.CurrentSelection = new SelectionRange(ptStart);
                m_bTrackingSelection = true;
                // Focus is taken so that keyboard commands such as Home, End and the menu
                // shortcuts reach this control.
                this.Focus();
            }
        }

        void Renderer_DoubleClick(object sender, EventArgs e)
        {
            // Turning auto-scroll back on only takes effect on the next new line, so ScrollToEnd
            // moves the view at once.
            AutoScrollToNewestData = true;

            // To work around the updating bug, scroll to the end instead of
            // just changing the AutoScrollToNewsetData value.
            ScrollToEnd();
        }

        void UpdateScrollBars()
        {
            // m_Renderer is assigned only in the constructor, so until then this method does
            // nothing.
            if (m_Renderer != null)
            {
                TextRendererMetrics Metrics = m_Renderer.Metrics;

                // The range uses the buffer's own line numbers, so values are absolute line
                // numbers and Minimum can be above zero once old lines are dropped.
                VerticalScrollBar.Minimum = m_Buffer.FirstLineNumber;
                VerticalScrollBar.Maximum = m_Buffer.LastLineNumber;
                // A page scroll moves one line less than a full page, and Math.Max stops
                // LargeChange from going negative, which WinForms would reject.
                VerticalScrollBar.LargeChange = Math.Max(0, Metrics.PageSize - 1);

                // The horizontal range is in pixels: the gutter plus the longest line times the
                // character width.
                HorizontalScrollBar.Maximum = Metrics.GutterWidth +
                    (m_Buffer.MaximumLineLength * Metrics.CharacterWidth);
                HorizontalScrollBar.LargeChange = Math.Max(0, pnlText.Width);
            }
        }

        void VerticalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Dragging the vertical bar counts as a user scroll and stops the view from following
            // new data.
            this.AutoScrollToNewestData = false;

            if (e.NewValue < VerticalScrollBar.Minimum)
                e.NewValue = VerticalScrollBar.Minimum;
            m_Renderer.FirstLine = e.NewValue;
        }

        void VerticalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Programmatic changes from ScrollToEnd, ScrollToStart, Clear and the wheel arrive
            // here and move the renderer.
            m_Renderer.FirstLine = VerticalScrollBar.Value;
        }

        void HorizontalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            m_Renderer.LeftOffset = e.NewValue;
        }

        void HorizontalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            m_Renderer.LeftOffset = HorizontalScrollBar.Value;
        }

        void cmsText_Opening(object sender, CancelEventArgs e)
        {
            // The three copy items are enabled only with a non-empty selection; Select All is
            // always left enabled.
            bool bEnable = (m_Renderer.CurrentSelection != null) &&
                    !m_Renderer.CurrentSelection.IsEmpty;

            cmsText_CopyAll.Enabled = bEnable;
            cmsText_CopyReceived.Enabled = bEnable;
            cmsText_CopySent.Enabled = bEnable;
        }

        void cmsText_Copy_Click(object sender, EventArgs e)
        {
            CopySelectionToClipboard();
        }

        void cmsText_CopyReceived_Click(object sender, EventArgs e)
        {
            CopySelectionToClipboard(SerialData.DataDirection.Received, null);
        }

        void cmsText_CopySent_Click(object sender, EventArgs e)
        {
            CopySelectionToClipboard(SerialData.DataDirection.Sent, null);
        }

        void cmsText_SelectAll_Click(object sender, EventArgs e)
        {
            SelectionRange All = m_Buffer.GetCompleteSelection();
            m_Renderer.CurrentSelection = All;
        }

        // Overriding LayoutEngine Allows us to change the scroll bar layout
        // behaviour so that we do not get stuck in a resize 'loop' between the vertical and
        // horizontal scrollbar.
        public override System.Windows.Forms.Layout.LayoutEngine LayoutEngine
        {
            // The shared StreamViewerLayoutEngine instance places the panel and both scroll bars
            // itself.
            get { return StreamViewerLayoutEngine.Engine; }
        }

        private void StreamViewer_Resize(object sender, EventArgs e)
        {
            UpdateScrollBars();
        }

        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            // Read once so that both checks below use the same value.
            bool bWasLastLineBuffered = m_Buffer.HasNewLine;

            // The non-short-circuit | reads both buffer flags on every tick.
            if (m_Buffer.HasNewData | bWasLastLineBuffered)
            {
                UpdateScrollBars();
                m_Renderer.Invalidate();
            }

            // The renderer's FirstLine is synced to the scroll bar first, so a position the user
            // kept is applied before any auto-scroll.
            if (bWasLastLineBuffered == true)
            {
                // Do any scroll adjustment first so that we don't try to scroll to the end and then
                // adjust the scroll position if we actually wanted to maintain the old scroll position.

                if (VerticalScrollBar.Value != m_Renderer.FirstLine)
                    m_Renderer.FirstLine = VerticalScrollBar.Value;

                if (AutoScrollToNewestData == true)
                    ScrollToEnd();
            }
        }

        /// <summary>
        /// Auto-scroll is turned off first so the next timer tick does not jump back to the end.
        /// </summary>
        void ScrollToStart()
        {
            AutoScrollToNewestData = false;
            VerticalScrollBar.Value = VerticalScrollBar.Minimum;
        }

        void ScrollToEnd()
        {
            int nLastLine = m_Buffer.LastLineNumber;

            TextRendererMetrics Metrics = m_Renderer.Metrics;
            // Puts the last line on the bottom row: with LastLineNumber 100 and PageSize 20, the
            // first line shown is 100 - 20 + 1 = 81.
            int nNewFirstLine = nLastLine - Metrics.PageSize + 1;

            // Apply some sanity checks to the calculation
            if (nNewFirstLine < VerticalScrollBar.Minimum)
                nNewFirstLine = VerticalScrollBar.Minimum;
            // The result is clamped to the scroll bar range, because assigning a Value outside it
            // throws.
            if (nNewFirstLine > VerticalScrollBar.Maximum)
                nNewFirstLine = VerticalScrollBar.Maximum;

            // We just want to scroll down, but don't
            // want to touch the scroll bar if we're already
            // above the new position.
            if (VerticalScrollBar.Value <= nNewFirstLine)
                VerticalScrollBar.Value = Math.Max(VerticalScrollBar.Minimum,
                    nNewFirstLine);
        }

        private void StreamViewer_Click(object sender, EventArgs e)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Masking with Keys.KeyCode drops the modifiers, so End matches with or without Shift
            // or Ctrl.
            if ((keyData & Keys.KeyCode) == Keys.End)
            {
                ScrollToEnd();
                // Only Shift+End with no other modifier also turns auto-scroll back on; a plain
                // End just jumps once.
                if ((keyData & Keys.Modifiers) == Keys.Shift)
                    this.AutoScrollToNewestData = true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Home)
            {
                ScrollToStart();
            }

            // The key is always passed on to the base class, so menu shortcuts such as Ctrl+C
            // still run.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
