using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Controls.Stream
{
    /// <summary>
    /// Renders a StreamViewBuffer as coloured text
    /// </summary>
    public class StreamTextRenderer : Control
    {
        #region Data Members

        public const string DateFormat = "yyyy-MM-dd";
        public const float DefaultFontSize = 8.25f;

        private readonly StreamViewBuffer m_Buffer = null;

        private int m_nFirstLine = 0; // The line at the top of the viewing area

        private int m_nLeftOffset = 0; // Pixels scrolled to the right

        private SelectionRange m_CurrentSelection = null; // Current selection to highlight

        private float m_fFontSize = DefaultFontSize;

        private bool m_bShowLineTime = false; // Whether to display the time for each line
        private TimeResolution m_TimeResolution = TimeResolution.Seconds; // Resolution of time display
        private bool m_bShowLineDate = false; // Whether to display the date for each line

        #endregion Data Members

        #region Construction

        /// <summary>
        /// The buffer is required and is only read here, for layout and drawing.
        /// </summary>
        public StreamTextRenderer(StreamViewBuffer Buffer) {
            m_Buffer = Buffer ?? throw new ArgumentNullException("Buffer");

            m_nFirstLine = 0;
            m_nLeftOffset = 0;

            // Setup rendering 
            DoubleBuffered = true; // Stops rendering glitches

            UpdateFont();
        }

        private void UpdateFont() {
            // Columns are computed as count times one character width, so the font must be
            // monospaced.
            Font = new Font( FontFamily.GenericMonospace, FontSize, GraphicsUnit.Point);
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Gets or sets the font size (in points).
        /// </summary>
        public float FontSize {
            get { return m_fFontSize; }
            set {
                if(m_fFontSize != value) {
                    m_fFontSize = value;
                    UpdateFont();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets or sets the line at the top of the view (vertical scroll position).
        /// </summary>
        public int FirstLine {
            get { return m_nFirstLine; }
            set {
                if(m_nFirstLine != value) {
                    m_nFirstLine = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of pixels that the view is scrolled to the left (horizontal scroll position).
        /// </summary>
        public int LeftOffset {
            get { return m_nLeftOffset; }
            set {
                if(m_nLeftOffset != value) {
                    m_nLeftOffset = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a flag to specify whether markers should be displayed for CR and LF characters
        /// </summary>
        public bool DrawEndOfLineMarkers { get; set; }

        /// <summary>
        /// Gets or sets whether to display the time for each line
        /// </summary>
        public bool ShowLineTime {
            get { return m_bShowLineTime; }
            set {
                if (m_bShowLineTime != value) {
                    m_bShowLineTime = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the resolution of time display
        /// </summary>
        public TimeResolution TimeResolution {
            get { return m_TimeResolution; }
            set {
                if(m_TimeResolution != value) {
                    m_TimeResolution = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to display the date for each line
        /// </summary>
        public bool ShowLineDate {
            get { return m_bShowLineDate; }
            set {
                if (m_bShowLineDate != value) {
                    m_bShowLineDate = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the current block of selected text
        /// </summary>
        internal SelectionRange CurrentSelection {
            get { return m_CurrentSelection; }
            set {
                // When no selection is held, any value is taken and a repaint follows, even if the
                // new value is null.
                if(m_CurrentSelection == null || !m_CurrentSelection.Equals(value)) {
                    m_CurrentSelection = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the rendering metrics
        /// </summary>
        internal TextRendererMetrics Metrics {
            // Builds new metrics, with a new Graphics, on every read, so callers should keep the
            // result in a local.
            get { return new TextRendererMetrics(this, Font, m_Buffer.LastLineNumber, ShowLineDate, ShowLineTime, TimeResolution); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Maps a client pixel to a buffer line and column. Lines above or below the retained data
        /// clamp to the first or last line. The column comes from the assembler so that tabs count
        /// at their expanded width.
        /// </summary>
        internal SelectionPoint GetSelection(int nX, int nY) {
            TextRendererMetrics Metrics = new TextRendererMetrics(this, Font, m_Buffer.LastLineNumber, ShowLineDate, ShowLineTime, TimeResolution);
            int nLineHeight = Metrics.LineHeight;

            // Integer division picks the screen row: y 35 with line height 14 gives row 2.
            int nYScreenLine = nY / nLineHeight;

            int nCharacterWidth = Metrics.CharacterWidth;
            int nColumn = (nX + m_nLeftOffset - Metrics.TextLeft) / nCharacterWidth;

            int nYBufferLine = nYScreenLine + FirstLine;

            int nBufferLastLine = m_Buffer.LastLineNumber;
            int nBufferFirstLine = m_Buffer.FirstLineNumber;

            if (nYBufferLine > nBufferLastLine) {
                nYBufferLine = nBufferLastLine;
            }

            if(nYBufferLine < nBufferFirstLine) {
                nYBufferLine = nBufferFirstLine;
            }

            LineData Line = m_Buffer.GetLineInfo(nYBufferLine);
            if(Line != null) {
                TextBlockAssembler Assembler = new TextBlockAssembler(m_Buffer, DrawEndOfLineMarkers);
                nColumn = Assembler.GetColumn(Line, (nX + m_nLeftOffset - Metrics.TextLeft), Metrics);
                return new SelectionPoint(nYBufferLine, nColumn);
            }

            // Reached only when the clamped line has no data.
            return new SelectionPoint(nBufferLastLine, 0);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            
            // Uses the paint Graphics so the measurements match what is drawn.
            TextRendererMetrics Metrics = new TextRendererMetrics(e.Graphics, Font, m_Buffer.LastLineNumber, Height, ShowLineDate, ShowLineTime, TimeResolution);

            // Get metrics
            int nCharacterWidth = Metrics.CharacterWidth;
            int nLineHeight = Metrics.LineHeight;
            int nFirstVisibleLine = FirstLine;
            // The extra row covers a line that is only partly visible: height 100 with line height
            // 14 gives 7 + 1 = 8.
            int nPageSize = (this.Height / nLineHeight) + 1;
            int nGutterWidth = Metrics.GutterWidth;
            int nGutterPadding = Metrics.GutterPadding;

            // Draw the dividing line
            using(Pen pen = new Pen(Color.Black)) {
                // The divider sits midway through the padding: gutter 60 and padding 10 put it at
                // x 65.
                e.Graphics.DrawLine(pen, nGutterWidth + nGutterPadding / 2, 0, nGutterWidth + nGutterPadding / 2, Height);
            }

            // Save the current clipping rectangle (this allows us to draw at negative coordinates without overlapping the line number area)
            Region ClippingRectangle = e.Graphics.Clip;

            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.Alignment = StringAlignment.Far;

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            TextBlockAssembler blockAssembler = new TextBlockAssembler(m_Buffer, DrawEndOfLineMarkers);
            // NoPrefix draws '&' literally. PreserveGraphicsClipping makes TextRenderer honour the
            // clip set on the Graphics for each line. NoPadding starts text at the exact x, so the
            // per-character arithmetic below lines up.
            TextFormatFlags tff = TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding;
            for(int nScreenLine = 0; nScreenLine < nPageSize; ++nScreenLine) { // Loop for visible lines
                int nBufferLine = nScreenLine + nFirstVisibleLine;
                LineData Line = m_Buffer.GetLineInfo(nBufferLine);
                if(Line == null) { break; } // Stop at end

                // The previous row narrowed the clip to the text area, so it is widened again
                // before the gutter is drawn.
                e.Graphics.Clip = ClippingRectangle;

                // Draw line number
                {
                    // Buffer line numbers start at 0 but are shown from 1.
                    string strLineNumber = (Line.LineNumber + 1).ToString();
                    Rectangle rcLineNumber = new Rectangle(0, nScreenLine * nLineHeight, Metrics.LineNumberWidth, nLineHeight);
                    TextRenderer.DrawText(e.Graphics, strLineNumber, Font, rcLineNumber, Color.DarkBlue, tff | TextFormatFlags.Right);
                }

                DateTime? LineTimeStamp = Line.Started;
                // A line that has no data yet has no timestamp, and its date and time cells stay
                // blank.
                if (LineTimeStamp != null) {
                    // Draw the date (if applicable)
                    if (ShowLineDate) {
                        string strDate = LineTimeStamp.Value.ToString(DateFormat);
                        Rectangle rcDate = new Rectangle(Metrics.LineNumberWidth, nScreenLine * nLineHeight, Metrics.DateWidth, nLineHeight);
                        TextRenderer.DrawText(e.Graphics, strDate, Font, rcDate, Color.Blue, tff | TextFormatFlags.Right);
                    }
                    if (ShowLineTime) {
                        string strTime = LineTimeStamp.Value.ToString(GetTimeFormat());
                        Rectangle rcTime = new Rectangle(Metrics.LineNumberWidth + Metrics.DateWidth, nScreenLine * nLineHeight, Metrics.TimeWidth, nLineHeight);
                        TextRenderer.DrawText(e.Graphics, strTime, Font, rcTime, Color.Blue, tff | TextFormatFlags.Right);
                    }
                }


                // x of column 0 after horizontal scrolling. It may lie left of the text area, and
                // the clip hides that part.
                int nXBase = nGutterWidth + nGutterPadding - m_nLeftOffset;
                Rectangle rcText = new Rectangle(nGutterWidth + nGutterPadding, nScreenLine * nLineHeight, Width - (nGutterPadding + nGutterWidth), (nScreenLine + 1) * nLineHeight);

                // The width grows by the scroll offset so the background still reaches the right
                // edge after being shifted left.
                Rectangle rcBackground = new Rectangle(nXBase, nScreenLine * nLineHeight, Width - (nGutterPadding + nGutterWidth) + m_nLeftOffset, nLineHeight);

                // Render the text with the right font and colours
                e.Graphics.Clip = new Region(rcText);
                foreach (TextBlock Block in blockAssembler.GetBlocks(Line, this.m_CurrentSelection)) {
                    // Draw any tab stops
                    if (Block.TabCount > 0) {
                        // Tab stops fall every TabSize characters from nXBase. With TabSize 7 and
                        // width 8, stops are 56 px apart; from 20 px past the base, 2 tabs reach 0
                        // + 2 = 2 stops, which is 112 px.
                        int nExpandedTabCount = (rcBackground.X - nXBase) / (Metrics.TabSize * nCharacterWidth) + Block.TabCount;
                        int nNewX = nXBase + nExpandedTabCount * Metrics.TabSize * nCharacterWidth;
                        Rectangle rcTab = new Rectangle(rcBackground.X, rcBackground.Top, nNewX - rcBackground.X, rcBackground.Height);
                        // Text after the tabs starts at the tab stop.
                        rcBackground.X = nNewX;
                        using (Brush TextBackgroundBrush = new SolidBrush(GetBackColour(Block))) {
                            e.Graphics.FillRectangle(TextBackgroundBrush, rcTab);
                        }
                    }
                    // Draw the text
                    if (Block.Text.Length > 0) {
                        TextRenderer.DrawText(e.Graphics, Block.Text, Font, rcBackground, GetForeColour(Block), GetBackColour(Block), tff | TextFormatFlags.Default);
                        // Advances a fixed width per character, which holds only for a monospaced
                        // font.
                        rcBackground.X += nCharacterWidth * Block.Text.Length;
                    }
                }

            }

            stopwatch.Stop();
            long lMilliseconds = stopwatch.ElapsedMilliseconds;
        }

        private string GetTimeFormat() {
            switch (this.TimeResolution) {
                // Each format's length must match the time width in TextRendererMetrics, for
                // example 12 characters for "HH:mm:ss.fff".
                case TimeResolution.Minutes: return "HH:mm";
                case TimeResolution.Seconds: return "HH:mm:ss";
                case TimeResolution.Tenths: return @"HH:mm:ss.f";
                case TimeResolution.Hundredths: return @"HH:mm:ss.ff";
                case TimeResolution.Thousandths: return "HH:mm:ss.fff";
                default: return "HH:mm:ss";
            }
        }

        private Color GetForeColour(TextBlock Block) {
            if (Block.Selected) {
                return SystemColors.HighlightText;
            }
            // Any direction other than Received is drawn as sent data.
            if (Block.Direction != SerialData.DataDirection.Received) {
                return Color.Tomato;
            }
            return Color.Black;
        }

        private Color GetBackColour(TextBlock Block) {
            if (Block.Selected) {
                return SystemColors.Highlight;
            }
            else {
                return SystemColors.Control;
            }
        }

        #endregion Methods

    }
}
