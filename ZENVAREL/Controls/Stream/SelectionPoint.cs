namespace ZENVAREL.Controls.Stream
{
    /// <summary>
    /// Represents a point on a line of text, normally used when selecting text.
    /// </summary>
    public class SelectionPoint
    {
        /// <summary>
        /// Gets the zero-index based number representing the text line in the stream.
        /// </summary>
        public int Line { get; private set; }
        /// <summary>
        /// Gets the zero-index based column representing the position in a text line.
        /// </summary>
        /// <remarks>This value matches the character offset from the start of the text line,
        /// where {offset ascii 9} represents tabs and therefore impacts the actual offset
        /// of the character rendered via the <see cref="StreamTextRenderer"/>. Ultimately,
        /// this value is not unreliable in terms interpretting the location of a selection
        /// within a stream.</remarks>
        public int Column { get; private set; }

        /// <summary>
        /// Creates a new <see cref="SelectionPoint"/> for the given line and
        /// character position.
        /// </summary>
        /// <param name="nLine">The line number for this selection.</param>
        /// <param name="nColumn">The column number for this selection.</param>
        public SelectionPoint(int nLine, int nColumn)
        {
            Line = nLine;
            Column = nColumn;
        }

        /// <summary>
        /// Gets human-readible version of this object.
        /// </summary>
        /// <returns>A line along the lines of "Line 0, column 2"</returns>
        /// <remarks>Does not include custom offsets or adjustments to allow
        /// human-readibility.</remarks>
        public override string ToString()
        {
            return string.Format("Line {0}, column {1}", Line, Column);
        }

        /// <summary>
        /// Provides a comparison operator to tell us if the left
        /// point occurs before the right as per the line/column ordering.
        /// </summary>
        public static bool operator<(SelectionPoint p1, SelectionPoint p2)
        {
            // The line is compared first and the column only on equal lines, so (3, 50) comes
            // before (4, 0).
            if (p1.Line < p2.Line)
                return true;
            else if (p1.Line > p2.Line)
                return false;

            return (p1.Column < p2.Column);
        }

        /// <summary>
        /// Provides a comparison operator to tell us if the left
        /// point occurs after the right as per the line/column ordering.
        /// </summary>
        public static bool operator>(SelectionPoint p1, SelectionPoint p2)
        {
            // Mirrors the < operator: a later line wins; otherwise the higher column wins.
            if (p1.Line > p2.Line)
                return true;
            else if (p1.Line < p2.Line)
                return false;

            return (p1.Column > p2.Column);
        }

        /// <summary>
        /// Specialised equality operator for the object so that
        /// the calling code can be clean in the <see cref="SelectionRange" />
        /// class.
        /// </summary>
        public override bool Equals(object obj)
        {
            // == is not overloaded and still compares references, so code must call Equals to
            // compare positions.
            SelectionPoint p2 = obj as SelectionPoint;
            if (p2 != null)
                return Equals(p2);

            // Anything that is not a SelectionPoint falls back to reference equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// Specialised equality operator for the object so that
        /// the calling code can be clean in the <see cref="SelectionRange" />
        /// class.
        /// </summary>
        public bool Equals(SelectionPoint Test)
        {
            // A null argument is never equal, so Equals(null) returns false.
            return (Test != null) && (Line == Test.Line) & (Column == Test.Column);
        }

        /// <summary>
        /// Implements the default hash code operator behaviour.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
