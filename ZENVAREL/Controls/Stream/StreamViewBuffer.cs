using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace ZENVAREL.Controls.Stream
{
    /// <summary>
    /// Represents a stream of serial data.  Performs optimisations for display such as allowing direct copying of data into a character array.
    /// </summary>
    public class StreamViewBuffer
    {
        #region Constants

        private const int DefaultMaximumBufferCapacity = 8 * 1024 * 1024;
        private const int DefaultInitialBufferCapacity = 32 * 1024;
        private const int DefaultInitialLineCapacity = 200;

        private const byte LineFeed = 10; // '\n'
        private const byte CarriageReturn = 13; // '\r'

        #endregion Constants

        #region Data Members

        // Configuration
        private readonly int m_nMaximumBufferCapacity = DefaultMaximumBufferCapacity;
        private readonly int m_nInitialBufferCapacity = DefaultInitialBufferCapacity;
        private readonly int m_nInitialLineBufferCapacity = DefaultInitialLineCapacity;

        private readonly List<SerialData> m_Buffer = null;
        /// <summary>
        /// Kept in the range 0 to capacity - 1 by the modulo in Append.
        /// </summary>
        private int m_nTail = 0; // position in buffer where next character should be inserted

        private readonly List<LineData> m_Lines = null; // Start position of lines within channel
        private LineData m_CurrentLine = null; // Current line

        /// <summary>
        /// A negative value marks the cache as stale, and MaximumLineLength then rebuilds it.
        /// </summary>
        private int m_nLongestLine = int.MinValue; // Caches the length (including expanded tabs) of the longest line

        private object m_oLock = new object(); // Used to ensure data operations are atomic

        /// <summary>
        /// Used as flags polled with WaitOne(0). A read clears the flag, so each signal is seen by
        /// only one reader.
        /// </summary>
        private AutoResetEvent m_NewLine = new AutoResetEvent(false);
        private AutoResetEvent m_NewData = new AutoResetEvent(false);

        #endregion Data Members

        #region Construction

        /// <summary>
        /// The maximum capacity must be positive: Append takes positions modulo it.
        /// </summary>
        public StreamViewBuffer(int nMaximumBufferCapacity = DefaultMaximumBufferCapacity, int nInitialBufferCapacity = DefaultInitialBufferCapacity, int nInitialLineBufferCapacity = DefaultInitialLineCapacity) {
            m_nMaximumBufferCapacity = nMaximumBufferCapacity;
            m_nInitialBufferCapacity = nInitialBufferCapacity;
            m_nInitialLineBufferCapacity = nInitialLineBufferCapacity;

            m_CurrentLine = new LineData(m_nTail, 0);


            m_Buffer = new List<SerialData>(m_nInitialBufferCapacity);
            m_Lines = new List<LineData>(m_nInitialLineBufferCapacity);
            
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Clears the contents.
        /// Note, does not clear the configuration
        /// </summary>
        public void Clear() {
            // Line numbering restarts at 0 after clearing.
            lock(m_oLock) {
                m_nTail = 0;
                m_Lines.Clear();
                m_Buffer.Clear();

                m_CurrentLine = new LineData(m_nTail, 0);
            }
        }

        /// <summary>
        /// Appends serial data to the buffer
        /// </summary>
        /// <param name="abyData">Byte array containing the data</param>
        /// <param name="DataDirection">Direction of the data</param>
        public void Append(byte[] abyData, SerialData.DataDirection DataDirection) {
            bool bDataAdded = false;
            bool bCreateNewLine = false;
            lock(m_oLock) {
                // A line is stamped when its first byte arrives, which may be in a later call than
                // the one that created it.
                if(m_CurrentLine.Started == null) {
                    m_CurrentLine.Started = DateTime.Now;
                }

                // The line whose data sits at the head of the ring. It is the one overwritten
                // first.
                LineData Oldest = m_Lines.Count > 0 ? m_Lines[0] : m_CurrentLine;

                foreach (byte byData in abyData) {
                    if(bCreateNewLine) {
                        // The line created by the previous LF is stamped only once a byte is
                        // actually stored in it.
                        m_CurrentLine.Started = DateTime.Now; // Ensure data added to the new line gets timestamped
                        bCreateNewLine = false;
                        m_NewLine.Set();
                    }
                    bDataAdded = true; // Indicate that data was added to the log- to allow the owner to be notified
                    SerialData d = new SerialData { Direction = DataDirection, Data = byData};

                    // Growth phase: the list grows until full, after which the tail wraps to 0 and
                    // slots are overwritten in place.
                    if (m_Buffer.Count < m_nMaximumBufferCapacity) { // Is there any space available?
                        m_Buffer.Add(d);
                        m_nTail = (m_nTail + 1) % m_nMaximumBufferCapacity;
                    } else {
                        // When the tail reaches the start of the oldest line, that whole line is
                        // dropped before its slot is reused.
                        while (m_nTail == Oldest.BufferStartIndex) {
                            // If tail catches up with head, then we must delete part of the oldest data to make room
                            if (m_Lines.Count > 0) {
                                // Either delete the oldest full line in memory and shift the start of the first line forwards,
                                m_Lines.RemoveAt(0);
                                Oldest = m_Lines.Count > 0 ? m_Lines[0] : m_CurrentLine;
                            } else {
                                // Or delete the line's first byte and shift the start position forwards
                                Oldest.BufferStartIndex = (Oldest.BufferStartIndex + 1) % m_nMaximumBufferCapacity;
                                Oldest.Length--;
                            }
                            
                            // The dropped data may have been the longest line, so the cache is
                            // invalidated.
                            m_nLongestLine = int.MinValue;
                        }
                        
                        m_Buffer[m_nTail] = d;
                        m_nTail = (m_nTail + 1) % m_nMaximumBufferCapacity;
                    }

                    // Modify current line data accordingly
                    m_CurrentLine.Length++;
                    if(byData == '\t') { // Give tabs special treatment
                        ++m_CurrentLine.TabCount;
                    }

                    // Calculate length of line, accounting for tabs
                    int nCurrentLineWidth = m_CurrentLine.Length + 7 * m_CurrentLine.TabCount;
                    if (m_nLongestLine < nCurrentLineWidth) {
                        m_nLongestLine = nCurrentLineWidth;
                    }

                    // Only LF ends a line, and the LF byte belongs to the line it ends. A CR alone
                    // does not split lines.
                    if (byData == LineFeed) {
                        // Add new line to list
                        m_Lines.Add(m_CurrentLine);
                        // The next line starts at the slot right after the LF.
                        m_CurrentLine = new LineData(m_nTail, m_CurrentLine.LineNumber + 1);
                        bCreateNewLine = true; // Mark line end so we can track the date and time of the new line
                    }
                }
            }
            // The events are signalled outside the lock.
            if(bDataAdded) {
                m_NewData.Set(); // Notify client code that new data was appended to the buffer
            }
            // Still true here only when the last byte of the call was an LF.
            if(bCreateNewLine) {
                m_NewLine.Set();
            }
        }


        public void Append(string strData, SerialData.DataDirection Direction) {
            Append(ToBytes(strData), Direction);
        }

        private byte[] ToBytes(string str) {
            // Characters outside ASCII become '?'.
            return Encoding.ASCII.GetBytes(str);
        }


        #endregion Methods

        #region Properties

        public int LineCount {
            get {
                lock(m_oLock) {
                    // The current line counts only once it holds data.
                    return (m_CurrentLine.Length > 0) ? (m_Lines.Count + 1) : m_Lines.Count;
                }
            }
        }

        /// <summary>
        /// The line number of the first line of data currently available in the buffer
        /// </summary>
        public int FirstLineNumber {
            get {
                lock (m_oLock) {
                    return GetFirstLine().LineNumber;
                }
            }
        }

        /// <summary>
        /// The line number of the last line of data currently available in the buffer
        /// </summary>
        public int LastLineNumber {
            get {
                lock (m_oLock) {
                    // The current line, which may still be empty.
                    return m_CurrentLine.LineNumber;
                }
            }
        }

        public int MaximumLineLength {
            get {
                lock (m_oLock) {
                    if(m_nLongestLine < 0) {
                        m_nLongestLine = 0;
                        foreach(LineData Line in m_Lines) {
                            int nExpandedLength = Line.ApproximateLineLength;
                            if(nExpandedLength > m_nLongestLine) {
                                m_nLongestLine = nExpandedLength;
                            }
                        }
                    }
                    return m_nLongestLine;
                }
            }
        }

        /// <summary>
        /// Reading clears the flag.
        /// </summary>
        public bool HasNewLine {
            get { return m_NewLine.WaitOne(0); }
        }

        public bool HasNewData {
            get { return m_NewData.WaitOne(0); }
        }

        /// <summary>
        /// Line numbers are absolute. Returns null for lines already overwritten or not yet
        /// started. The current line is returned as a new LineData rather than the live object that
        /// Append keeps changing.
        /// </summary>
        public LineData GetLineInfo(int nLineNumber) {
            lock (m_oLock) {
                LineData Line1 = GetFirstLine();
                int nOffset = nLineNumber - Line1.LineNumber;

                if(nOffset < 0 || nOffset > m_Lines.Count) { return null; } 

                if(nOffset == m_Lines.Count) {
                    return new LineData(m_CurrentLine);
                }
                return m_Lines[nOffset];
            }
        }

        private LineData GetFirstLine() {
            if (m_Lines.Count > 0) {
                return m_Lines[0];
            }
            return m_CurrentLine;
        }

        /// <summary>
        /// Gets the data at the specified offset within a line of buffered data
        /// </summary>
        /// <param name="nLineNumber">Line number</param>
        /// <param name="nColumnNumber">Offset within the line</param>
        /// <param name="Buffer">Receives the line's data</param>
        /// <returns>Number of items copied into the buffer</returns>
        public int GetLineData(int nLineNumber, int nColumnNumber, SerialData[] Buffer) {
            // Monitor locks are re-entrant, so the nested lock in GetLineInfo does not block.
            lock (m_oLock) { // Ensure atomicity
                LineData Line = GetLineInfo(nLineNumber);
                if (Line == null) {
                    return 0; // No data available
                }
                int nBufferIndex = 0;
                // Copies at most Buffer.Length items from the column onward, wrapping around the
                // ring. Callers page through long lines with repeated calls.
                for (int nIteration = nColumnNumber; nIteration < Line.Length && nBufferIndex < Buffer.Length; ++nIteration) {
                    int nPosition = (nIteration + Line.BufferStartIndex) % m_nMaximumBufferCapacity;
                    Buffer[nBufferIndex++] = m_Buffer[nPosition];
                }
                return nBufferIndex;
            }
        }

        internal string GetText(SelectionRange Range) {
            return GetText(Range, true, true);
        }

        /// <summary>
        /// Includes only the data of the given direction.
        /// </summary>
        internal string GetText(SelectionRange Range, SerialData.DataDirection Direction, string strTimeStampFormat) {
            return GetText(Range, Direction == SerialData.DataDirection.Sent, Direction == SerialData.DataDirection.Received, strTimeStampFormat);
        }

        /// <summary>
        /// Gets the text for the specified range.
        /// If the range is empty, returns an empty string
        /// </summary>
        /// <param name="Range">The range of text to extract</param>
        /// <param name="bIncludeSent">Whether to include text that was sent to the serial port.</param>
        /// <param name="bIncludeReceived">Whether to include text that was received from the serial port</param>
        /// <param name="strTimeStampFormat">Format for timestamps.  If not null or empty, a timestamp will be inserted at the start of each line</param>
        private string GetText(SelectionRange Range, bool bIncludeSent, bool bIncludeReceived, string strTimeStampFormat = null) {
            lock (m_oLock) {
                if (Range == null || Range.IsEmpty) { return string.Empty; }

                StringBuilder sbText = new StringBuilder();

                SelectionPoint First = Range.FirstPoint;
                SelectionPoint Last = Range.LastPoint;

                int nFirstPosition, nLastPosition; // The first and last buffer positions of the requested range
                LineData LastLine = GetLineInfo(Last.Line);
                if(LastLine != null) {
                    // The column is exclusive, so this is the position one past the last selected
                    // item.
                    nLastPosition = (LastLine.BufferStartIndex + Last.Column) % m_nMaximumBufferCapacity;
                } else {
                    return string.Empty; // No data available
                }

                LineData FirstLine = GetLineInfo(First.Line);
                if(FirstLine != null) {
                    nFirstPosition = (FirstLine.BufferStartIndex + First.Column) % m_nMaximumBufferCapacity;
                } else {
                    // When the first line has already been overwritten, copying starts at the
                    // oldest retained data.
                    FirstLine = m_Lines.Count > 0 ? m_Lines[0] : m_CurrentLine;
                    nFirstPosition = FirstLine.BufferStartIndex % m_nMaximumBufferCapacity; // If it doesn't exist, take the earliest position
                }


                LineData TimeStampLine = FirstLine;
                bool bPrecededByCR = true;
                // Walks the ring from the first position to the last, wrapping with the modulo.
                // Equal positions yield nothing.
                for (int iPosition = nFirstPosition; iPosition != nLastPosition; ) {
                    // Insert a timestamp for every new line
                    if (bPrecededByCR && !string.IsNullOrEmpty(strTimeStampFormat) && TimeStampLine != null) {
                        if (TimeStampLine.Started != null) {
                            sbText.Append(TimeStampLine.Started.Value.ToString(strTimeStampFormat));
                            TimeStampLine = GetLineInfo(TimeStampLine.LineNumber + 1);
                        }
                    }

                    SerialData d = m_Buffer[iPosition];
                    if ((d.Direction == SerialData.DataDirection.Received && bIncludeReceived) || (d.Direction == SerialData.DataDirection.Sent && bIncludeSent)) {
                        sbText.Append(Convert.ToChar(d.Data));
                    }
                    iPosition = (iPosition + 1) % m_nMaximumBufferCapacity;
                    // A timestamp is due when the walk reaches the start of the next line, even if
                    // that line's data is filtered out by direction.
                    bPrecededByCR = TimeStampLine != null && TimeStampLine.BufferStartIndex == iPosition;
                }

                return sbText.ToString();
            }
        }

        internal SelectionRange GetCompleteSelection() {
            lock (m_oLock) {
                // From column 0 of the oldest retained line to the end of the current line.
                SelectionPoint First = new SelectionPoint((m_Lines.Count > 0 ? m_Lines[0] : m_CurrentLine).LineNumber, 0);
                SelectionPoint Last = new SelectionPoint(m_CurrentLine.LineNumber, m_CurrentLine.Length);
                return new SelectionRange(First, Last);
            }
        }

        #endregion Properties
    }
}
