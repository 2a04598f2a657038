/*
 * Holds the two ends of a text selection: the point where it started and the point it moved to,
 * kept in the order they were given. FirstPoint and LastPoint sort them with SelectionPoint's
 * less-than operator, so a selection dragged backwards still gives a forward span. Selected tests
 * a line and column against that span, with the end column left out. Constructors share point
 * objects rather than copying them, and the one taking a previous range keeps that range's start
 * so a selection can be extended to a new end.
 */
using System;

namespace ZENVAREL.Controls.Stream
{
    public class SelectionRange
    {
        #region Private Data Members

        // The starting point of the selection
        private SelectionPoint m_Start = null;
        // The ending point of the selection
        private SelectionPoint m_End = null;

        #endregion Private Data Members

        #region Construction

        internal SelectionRange() {
            m_Start = new SelectionPoint(0, 0);
            m_End = m_Start;
        }

        internal SelectionRange(SelectionPoint Start) {
            m_Start = Start ?? throw new ArgumentNullException("Start");
            m_End = m_Start;
        }

        public SelectionRange(SelectionPoint Start, SelectionPoint End) {
            m_Start = Start ?? throw new ArgumentNullException("Start");
            m_End = End ?? throw new ArgumentNullException("End");
        }

        /// <summary>
        /// Only the start point of Previous is reused; its end is replaced by End.
        /// </summary>
        internal SelectionRange(SelectionRange Previous, SelectionPoint End) {
            m_Start = Previous.m_Start;
            m_End = End ?? throw new ArgumentNullException("End");
        }

        #endregion Construction

        /// <summary>
        /// Compares point values rather than references, so two separate but equal points also
        /// count as empty.
        /// </summary>
        public bool IsEmpty { get { return m_Start.Equals(m_End); } }

        public bool Selected(int nLine, int nCharacter) {
            // A range whose ends are the same object, as the one-point constructors make, selects
            // nothing.
            if (ReferenceEquals(m_Start, m_End)) { return false; }

            SelectionPoint First = FirstPoint;
            SelectionPoint Last = LastPoint;
            
            if (nLine < First.Line) { return false; }
            if (nLine > Last.Line) { return false; }
            if (nLine == First.Line && nCharacter < First.Column) { return false; }
            if (nLine == Last.Line && nCharacter >= Last.Column) { return false; }
            return true;
        }
        
        internal SelectionPoint FirstPoint {
            get {
                // When the ends are equal or reversed, the end point is treated as the first one.
                if (m_Start < m_End) {
                    return m_Start;
                } else {
                    return m_End;
                }
            }
        }

        internal SelectionPoint LastPoint {
            get {
                if (m_Start < m_End) {
                    return m_End;
                } else {
                    return m_Start;
                }
            }
        }


        public override bool Equals(object obj) {
            SelectionRange x = obj as SelectionRange;
            if (x != null) {
                return m_Start.Equals(x.m_Start) && m_End.Equals(x.m_End);
            }
            else {
                // Any object that is not a SelectionRange falls back to the base equality test.
                return base.Equals(obj);
            }
        }

        public bool Equals(SelectionRange Test) {
            return Test != null && m_Start.Equals(Test.m_Start) && m_End.Equals(Test.m_End);
        }
        
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
