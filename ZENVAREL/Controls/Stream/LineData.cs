using System;

namespace ZENVAREL.Controls.Stream
{
    // This class is pretty simple
    public class LineData
    {
        public DateTime? Started { get; set; }
        public int BufferStartIndex { get; set; }
        public int Length { get; set; }
        public int TabCount { get; set; }

        /// <summary>
        /// Gets the text line number associated with this
        /// data, only valid when stored in a <see cref="StreamViewBuffer" />.
        /// </summary>
        public int LineNumber { get; private set; }

        /// <summary>
        /// Gets the approximate number of characters this data should consume
        /// when including tabs.
        /// </summary>
        public int ApproximateLineLength
        {
            // Each tab counts as 8 columns: one in Length plus 7 more. Example: Length 10 with 2
            // tabs gives 24.
            get { return Length + (TabCount * 7); }
        }

        public LineData(int nStartIndex, int nLineNumber)
        {
            // Started stays null until a timestamp is assigned, so readers must handle a line that
            // has no time.
            Started = null;
            BufferStartIndex = nStartIndex;
            Length = 0;
            TabCount = 0;
            LineNumber = nLineNumber;
        }

        public LineData(LineData Template)
        {
            Length = Template.Length;
            Started = Template.Started;
            LineNumber = Template.LineNumber;
            BufferStartIndex = Template.BufferStartIndex;
        }
    }
}
