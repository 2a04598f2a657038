using System;
using System.Collections.Generic;
using System.Text;

namespace ZENVAREL.Controls.Stream
{
    /// <summary>
    /// A run of characters sharing one direction and selection state, preceded by TabCount tabs.
    /// Text never contains tab characters.
    /// </summary>
    public class TextBlock
    {
        public string Text { get; set; }
        public bool Selected { get; set; }
        public int TabCount { get; set; }
        public SerialData.DataDirection Direction { get; set; }
    }

    /// <summary>
    /// Assembles TextBlock(s) from a StreamViewBuffer
    /// </summary>
    public class TextBlockAssembler
    {
        #region Data Members

        private StreamViewBuffer m_SourceBuffer;

        private readonly bool m_bDrawEndOfLineMarkers;

        /// <summary>
        /// A scratch buffer shared by GetBlocks and GetColumn. One instance must not run two
        /// enumerations at once.
        /// </summary>
        private SerialData[] m_TempBuffer = new SerialData[256];

        #endregion Data Members

        public TextBlockAssembler(StreamViewBuffer Source, bool bDrawEndOfLineMarkers = true) {
            if(Source == null) {
                throw new ArgumentNullException("Source");
            }
            this.m_SourceBuffer = Source;
            this.m_bDrawEndOfLineMarkers = bDrawEndOfLineMarkers;
        }

        /// <summary>
        /// Enumerates TextBlock(s) between indices within a buffered line of data.
        /// e.g. Sequences of consecutive items of data with the same direction, selection state, and pending tab stops are coalesced together.
        /// The Selection can be null
        /// </summary>
        /// <param name="Line">The line to use</param>
        /// <param name="Selection">The selected range of text</param>
        /// <returns>The blocks of text making up the line</returns>
        public IEnumerable<TextBlock> GetBlocks(LineData Line, SelectionRange Selection) {
            // This is an iterator: data is fetched lazily while the caller enumerates.
            StringBuilder sbBlock = new StringBuilder(m_TempBuffer.Length);
            int iColumn = 0; // Current position within the line
            // Each pass reads a chunk of up to 256 items, so blocks also split at chunk
            // boundaries.
            for (; iColumn < Line.Length; ) {
                // The state resets for each chunk. The first item of a chunk never closes a block
                // because of the iBuffer > 0 test.
                SerialData.DataDirection Direction = SerialData.DataDirection.Received;
                bool bCurrentlySelected = false;
                bool bPrevSelected = false;
                bool bPrevTab = false;
                bool bTab = false;
                int nTabCount = 0;

                int nAvailable = m_SourceBuffer.GetLineData(Line.LineNumber, iColumn, m_TempBuffer); // Fill the buffer with the appropriate data
                if (nAvailable == 0) { break; } // Fail otherwise
                
                for (int iBuffer = 0; iBuffer < nAvailable; ++iBuffer) {
                    SerialData CurrentData = m_TempBuffer[iBuffer];
                    byte byCurrent = CurrentData.Data;
                    bCurrentlySelected = Selection != null && Selection.Selected(Line.LineNumber, iColumn);
                    bTab = byCurrent == '\t';

                    bool bMoreItemsWithSameDirection = (CurrentData.Direction == Direction);
                    bool bMoreItemsWithSameSelectionState = bCurrentlySelected == bPrevSelected;
                    // A change between tab and non-tab closes the block, so a block holds either
                    // tabs only, with empty Text, or text only.
                    bool bTabCompatible = bTab == bPrevTab;

                    if(iBuffer > 0) {
                        if(!bMoreItemsWithSameDirection || !bMoreItemsWithSameSelectionState || !bTabCompatible) {
                            yield return new TextBlock { Direction = Direction, Selected = bPrevSelected, Text = sbBlock.ToString(), TabCount = nTabCount };
                            sbBlock.Clear();
                            nTabCount = 0;
                        }
                    }

                    // Accumulate tabs
                    if (bTab) {
                        ++nTabCount;
                    } else if (byCurrent >= ' ' && byCurrent <= '~') { // Printable character
                        sbBlock.Append(Convert.ToChar(byCurrent));
                        bPrevTab = false;
                    } else {
                        // Non printable character
                        if (byCurrent == '\n') {
                            // CR and LF show as a marker or a space, which keeps one column per
                            // byte.
                            sbBlock.Append(m_bDrawEndOfLineMarkers ? '↓' : ' ');
                            bPrevTab = false;
                        } else if (byCurrent == '\r') {
                            sbBlock.Append(m_bDrawEndOfLineMarkers ? '←' : ' ');
                            bPrevTab = false;
                        } else {
                            // Render any non-printable characters as a diamond
                            sbBlock.Append('◊');
                            bPrevTab = false;
                        }
                    }

                    bPrevTab = bTab;
                    Direction = CurrentData.Direction;
                    bPrevSelected = bCurrentlySelected;
                    ++iColumn;
                }

                // Ensure anything remaining gets appended
                if(sbBlock.Length > 0 || nTabCount > 0) {
                    // Output last blocks
                    yield return new TextBlock { Direction = Direction, Selected = bPrevSelected, Text = sbBlock.ToString(), TabCount = nTabCount };
                    sbBlock.Clear();
                    nTabCount = 0;
                }
            }
        }

        /// <summary>
        /// Gets the column offset for the given horizontal distance.
        /// Dealing with tabs makes it complex.
        /// </summary>
        /// <param name="Line">The line to use</param>
        /// <param name="nSelectionOffset">Horizontal distance in pixels from the start of the text</param>
        /// <param name="Metrics">Rendering metrics</param>
        /// <returns>The column within the line</returns>
        internal int GetColumn(LineData Line, int nSelectionOffset, TextRendererMetrics Metrics) {
            // Returns the column nearest a pixel offset. With width 8 and offset 20, column 2
            // (16..24) is hit and 2 is returned. A negative offset gives 0.
            int nColumn = 0;
            int nX = 0;
            while (nColumn < Line.Length && nX < nSelectionOffset) {
                int nAvailable = m_SourceBuffer.GetLineData(Line.LineNumber, nColumn, m_TempBuffer); // Fill the buffer with the appropriate data
                if (nAvailable == 0) { break; } // Fail otherwise

                for (int iBuffer = 0; iBuffer < nAvailable; ++iBuffer) {
                    int nNewX;
                    if (m_TempBuffer[iBuffer].Data != '\t') {
                        nNewX = nX + Metrics.CharacterWidth;
                        if (nNewX > nSelectionOffset) {
                            return nColumn;
                        }
                    }
                    else {
                        // Moves to the next tab stop: with TabSize 7 and width 8, x 20 becomes 56.
                        nNewX = (nX / (Metrics.TabSize * Metrics.CharacterWidth) + 1) * Metrics.TabSize * Metrics.CharacterWidth;
                        // A click past the tab's midpoint, (20 + 56) / 2 = 38, falls after the
                        // tab.
                        if ((nX + nNewX) / 2 > nSelectionOffset) {
                            return nColumn;
                        }
                    }

                    ++nColumn;
                    nX = nNewX;
                }
            }
            // An offset past the end of the line gives Line.Length, the position after the last
            // character.
            return Math.Min(Line.Length, nColumn);
        }
    }
}
