// A stand-in for the ScintillaNET editor control (continued): lines, markers that follow their
// line through edits, margins, indicators, styles, undo/redo, auto-completion and the events the
// program uses, all kept by this text box. Margins, markers and indicators are remembered, not
// drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ScintillaNET
{
    public partial class Scintilla
    {
        private sealed class MarkerEntry
        {
            public int Handle;
            public int Marker;
            public int Line;
        }

        private readonly List<MarkerEntry> m_Markers = new List<MarkerEntry>();
        private readonly Stack<string> m_Undo = new Stack<string>();
        private readonly Stack<string> m_Redo = new Stack<string>();
        private readonly Dictionary<int, List<Tuple<int, int>>> m_IndicatorRanges = new Dictionary<int, List<Tuple<int, int>>>();
        private ListBox m_AutoComplete;
        private int m_nAutoCStart;
        private string m_strLastText = string.Empty;
        private string m_strSavePoint = string.Empty;
        private int m_nNextHandle = 1;
        private bool m_bRestoring;
        private char? m_PendingChar;
        private WrapMode m_WrapMode;

        public event EventHandler<CharAddedEventArgs> CharAdded;

        /// <summary>
        /// No margin is drawn by this text box, so no margin is ever clicked.
        /// </summary>
        public event EventHandler<MarginClickEventArgs> MarginClick;

        public LineCollection Lines => new LineCollection(this);

        public MarkerCollection Markers { get; } = new MarkerCollection();

        public MarginCollection Margins { get; } = new MarginCollection();

        public IndicatorCollection Indicators { get; } = new IndicatorCollection();

        public StyleCollection Styles { get; } = new StyleCollection();

        public IEnumerable<Selection> Selections => new[] { new Selection(SelectionStart, SelectionEnd) };

        public int SelectionEnd => SelectionStart + SelectionLength;

        /// <summary>
        /// Always the selection start. In Scintilla, after a selection made from left to right, the
        /// caret sits at the selection's end.
        /// </summary>
        public int CurrentPosition => SelectionStart;

        public WrapMode WrapMode
        {
            get { return m_WrapMode; }
            set
            {
                m_WrapMode = value;
                WordWrap = value != WrapMode.None;
            }
        }

        public WrapIndentMode WrapIndentMode { get; set; }

        public WrapVisualFlagLocation WrapVisualFlagLocation { get; set; }

        public WrapVisualFlags WrapVisualFlags { get; set; }

        public IndentView IndentationGuides { get; set; }

        public bool ViewEol { get; set; }

        public bool CaretLineVisible { get; set; }

        public int CaretLineBackColorAlpha { get; set; }

        public int IndicatorCurrent { get; set; }

        /// <summary>
        /// True when the text differs from the text at the last save point.
        /// </summary>
        public new bool Modified => Text != m_strSavePoint;

        public new bool CanUndo => m_Undo.Count > 0;

        public bool CanRedo => m_Redo.Count > 0;

        public bool CanPaste => !ReadOnly && Clipboard.ContainsText();

        public bool AutoCActive => m_AutoComplete != null && m_AutoComplete.Visible;

        /// <summary>
        /// Setting the whole text drops every marker, as the lines they marked are gone.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (!m_bRestoring)
                {
                    m_Markers.Clear();
                }
                base.Text = value;
            }
        }

        /// <summary>
        /// The built-in context menu of the text box is shown only when asked for.
        /// </summary>
        public void UsePopup(bool bEnablePopup)
        {
            ContextMenu = bEnablePopup ? null : new ContextMenu();
        }

        public void SetSavePoint()
        {
            m_strSavePoint = Text;
        }

        public void EmptyUndoBuffer()
        {
            m_Undo.Clear();
            m_Redo.Clear();
            ClearUndo();
        }

        public new void Undo()
        {
            // Each text change pushed a full copy of the old text, so one step undoes a single
            // keystroke and the caret goes to the end. Scintilla merges a typed run into one step
            // and leaves the caret at the change.
            if (CanUndo)
            {
                m_Redo.Push(Text);
                Restore(m_Undo.Pop());
            }
        }

        public void Redo()
        {
            if (CanRedo)
            {
                m_Undo.Push(Text);
                Restore(m_Redo.Pop());
            }
        }

        /// <summary>
        /// Deletes the selected text.
        /// </summary>
        public new void Clear()
        {
            // With no selection nothing is deleted, whereas Scintilla's Clear then deletes the
            // character after the caret.
            SelectedText = string.Empty;
        }

        /// <summary>
        /// Inserts text at a position, or at the caret for -1; the caret ends after the text.
        /// </summary>
        public void InsertText(int nPosition, string strText)
        {
            // Scintilla's InsertText keeps the selection and moves the caret only when the text
            // goes in before it. So in Scintilla, text inserted at the caret stays after the
            // caret.
            Select(nPosition < 0 ? SelectionStart : nPosition, 0);
            SelectedText = strText;
        }

        public int LineFromPosition(int nPosition)
        {
            var strText = Text;
            var nEnd = Math.Min(Math.Max(nPosition, 0), strText.Length);
            var nLine = 0;
            for (var i = 0; i < nEnd; ++i)
            {
                if (strText[i] == '\n')
                {
                    ++nLine;
                }
            }
            return nLine;
        }

        /// <summary>
        /// The line that holds the marker with this handle, or -1 once that line is gone.
        /// </summary>
        public int MarkerLineFromHandle(MarkerHandle Handle)
        {
            return m_Markers.FirstOrDefault(x => x.Handle == Handle.Value)?.Line ?? -1;
        }

        public void IndicatorFillRange(int nPosition, int nLength)
        {
            if (!m_IndicatorRanges.TryGetValue(IndicatorCurrent, out var Ranges))
            {
                m_IndicatorRanges[IndicatorCurrent] = Ranges = new List<Tuple<int, int>>();
            }
            // The ranges keep the positions given even when the text before them changes, unlike
            // Scintilla's indicators, which move with the text.
            Ranges.Add(Tuple.Create(nPosition, nPosition + nLength));
        }

        public void IndicatorClearRange(int nPosition, int nLength)
        {
            if (m_IndicatorRanges.TryGetValue(IndicatorCurrent, out var Ranges))
            {
                // Only ranges lying wholly inside the span are removed. Scintilla also clears the
                // overlapping part of ranges that reach past either end.
                Ranges.RemoveAll(x => x.Item1 >= nPosition && x.Item2 <= nPosition + nLength);
            }
        }

        public void StyleResetDefault()
        {
            // Only the font and size are reset. Scintilla resets every attribute of the default
            // style, including colours, bold and underline.
            Styles[Style.Default].Font = DefaultFont.Name;
            Styles[Style.Default].Size = (int)DefaultFont.Size;
        }

        /// <summary>
        /// Every style takes the default style; the text box shows the default style's font.
        /// </summary>
        public void StyleClearAll()
        {
            // Only styles already made through the indexer get the default font, so a style first
            // read later keeps the control's font. Scintilla copies the default to all 256 styles.
            Styles.CopyDefaultToAll();
            Font = new Font(Styles[Style.Default].Font, Styles[Style.Default].Size);
        }

        public int TextWidth(int nStyle, string strText)
        {
            using (var font = new Font(Styles[nStyle].Font, Styles[nStyle].Size))
            {
                return TextRenderer.MeasureText(strText, font).Width;
            }
        }

        /// <summary>
        /// Shows the space separated words as a list below the caret while typing goes on in the
        /// editor (a list that took the keyboard would swallow what is typed): Up and Down pick,
        /// Enter, Tab or a click puts the word in place of what was typed from nLengthEntered
        /// characters before the caret, Escape or a word that no entry starts with closes it.
        /// </summary>
        public void AutoCShow(int nLengthEntered, string strList)
        {
            AutoCCancel();
            var Host = (Control)FindForm() ?? Parent;
            m_nAutoCStart = Math.Max(SelectionStart - nLengthEntered, 0);
            m_AutoComplete = new ListBox { TabStop = false };
            m_AutoComplete.Items.AddRange(strList.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            m_AutoComplete.SelectedIndex = 0;
            m_AutoComplete.Size = new Size(m_AutoComplete.PreferredSize.Width + 20, m_AutoComplete.ItemHeight * m_AutoComplete.Items.Count + 6);
            m_AutoComplete.Location = Host.PointToClient(PointToScreen(GetPositionFromCharIndex(Math.Max(SelectionStart - 1, 0)) + new Size(0, Font.Height)));
            m_AutoComplete.Click += (s, e) => AutoCComplete();
            Host.Controls.Add(m_AutoComplete);
            m_AutoComplete.BringToFront();
        }

        private void AutoCComplete()
        {
            var strWord = (string)m_AutoComplete.SelectedItem;
            var nCaret = SelectionStart;
            AutoCCancel();
            Select(m_nAutoCStart, Math.Max(nCaret - m_nAutoCStart, 0));
            SelectedText = strWord;
            Focus();
        }

        private void AutoCCancel()
        {
            m_AutoComplete?.Parent?.Controls.Remove(m_AutoComplete);
            m_AutoComplete?.Dispose();
            m_AutoComplete = null;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (AutoCActive && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape))
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    m_AutoComplete.SelectedIndex = Math.Max(0, Math.Min(m_AutoComplete.Items.Count - 1, m_AutoComplete.SelectedIndex + (e.KeyCode == Keys.Up ? -1 : 1)));
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    AutoCCancel();
                }
                else
                {
                    AutoCComplete();
                }
                e.Handled = e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            m_PendingChar = e.Handled || char.IsControl(e.KeyChar) && e.KeyChar != '\r' ? (char?)null : e.KeyChar;
        }

        /// <summary>
        /// Moves the markers of the lines after the changed part of the text by the lines added or
        /// removed; the markers of removed lines go with them.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            var strOld = m_strLastText;
            var strNew = Text;
            var nPrefix = 0;
            while (nPrefix < strOld.Length && nPrefix < strNew.Length && strOld[nPrefix] == strNew[nPrefix])
            {
                ++nPrefix;
            }
            var nSuffix = 0;
            while (nSuffix < strOld.Length - nPrefix && nSuffix < strNew.Length - nPrefix
                && strOld[strOld.Length - 1 - nSuffix] == strNew[strNew.Length - 1 - nSuffix])
            {
                ++nSuffix;
            }
            // The old text [nPrefix, nEnd) was replaced; whole lines went when it starts a line
            // and ends after a line end.
            var nEnd = strOld.Length - nSuffix;
            var bWholeLines = nEnd > nPrefix && (nPrefix == 0 || strOld[nPrefix - 1] == '\n') && strOld[nEnd - 1] == '\n';
            var nDelta = CountLines(strNew, strNew.Length) - CountLines(strOld, strOld.Length);
            if (nDelta != 0)
            {
                var anStarts = LineStarts(strOld);
                m_Markers.RemoveAll(x => bWholeLines ? anStarts[x.Line] >= nPrefix && anStarts[x.Line] < nEnd
                    : anStarts[x.Line] > nPrefix && anStarts[x.Line] <= nEnd);
                foreach (var Entry in m_Markers)
                {
                    var nStart = anStarts[Entry.Line];
                    if (nEnd == nPrefix ? nStart >= nPrefix : nStart >= nEnd && nStart > nPrefix)
                    {
                        Entry.Line += nDelta;
                    }
                }
            }

            if (!m_bRestoring && strOld != strNew)
            {
                m_Undo.Push(strOld);
                m_Redo.Clear();
            }
            m_strLastText = strNew;

            base.OnTextChanged(e);

            if (AutoCActive)
            {
                var strEntered = SelectionStart >= m_nAutoCStart ? strNew.Substring(m_nAutoCStart, SelectionStart - m_nAutoCStart) : null;
                // FindString matches the start of an item and ignores case. Scintilla matches case
                // unless AutoCIgnoreCase is set.
                var nMatch = strEntered == null ? -1 : m_AutoComplete.FindString(strEntered);
                if (nMatch < 0)
                {
                    AutoCCancel();
                }
                else
                {
                    m_AutoComplete.SelectedIndex = nMatch;
                }
            }

            if (m_PendingChar.HasValue)
            {
                var ch = m_PendingChar.Value == '\r' ? '\n' : m_PendingChar.Value;
                m_PendingChar = null;
                CharAdded?.Invoke(this, new CharAddedEventArgs(ch));
            }
        }

        private void Restore(string strText)
        {
            m_bRestoring = true;
            try
            {
                base.Text = strText;
                SelectionStart = strText.Length;
            }
            finally
            {
                m_bRestoring = false;
            }
        }

        private static List<int> LineStarts(string strText)
        {
            var anStarts = new List<int> { 0 };
            for (var i = 0; i < strText.Length; ++i)
            {
                if (strText[i] == '\n')
                {
                    anStarts.Add(i + 1);
                }
            }
            return anStarts;
        }

        private static int CountLines(string strText, int nEnd)
        {
            var nLines = 1;
            for (var i = 0; i < nEnd; ++i)
            {
                if (strText[i] == '\n')
                {
                    ++nLines;
                }
            }
            return nLines;
        }

        internal int LineStart(int nLine)
        {
            var strText = Text;
            var nPosition = 0;
            for (var i = 0; i < nLine; ++i)
            {
                nPosition = strText.IndexOf('\n', nPosition) + 1;
            }
            return nPosition;
        }

        internal int LineCount => CountLines(Text, TextLength);

        internal MarkerHandle AddMarker(int nLine, int nMarker)
        {
            var Entry = new MarkerEntry { Handle = m_nNextHandle++, Marker = nMarker, Line = nLine };
            m_Markers.Add(Entry);
            return new MarkerHandle(Entry.Handle);
        }

        /// <summary>
        /// Marker -1 deletes every marker of the line.
        /// </summary>
        internal void DeleteMarker(int nLine, int nMarker)
        {
            m_Markers.RemoveAll(x => x.Line == nLine && (nMarker == -1 || x.Marker == nMarker));
        }

        internal uint GetMarkers(int nLine)
        {
            return m_Markers.Where(x => x.Line == nLine).Aggregate(0u, (u, x) => u | 1u << x.Marker);
        }
    }

    /// <summary>
    /// A line of the text: its text runs from its start up to the next line's start, so it
    /// includes its line end.
    /// </summary>
    public class Line
    {
        private readonly Scintilla m_Owner;

        internal Line(Scintilla Owner, int nIndex)
        {
            m_Owner = Owner;
            Index = nIndex;
        }

        public int Index { get; }

        public int Position => m_Owner.LineStart(Index);

        public string Text
        {
            get
            {
                var strText = m_Owner.Text;
                var nStart = Position;
                var nEnd = strText.IndexOf('\n', nStart);
                return nEnd < 0 ? strText.Substring(nStart) : strText.Substring(nStart, nEnd + 1 - nStart);
            }
        }

        public MarkerHandle MarkerAdd(int nMarker) => m_Owner.AddMarker(Index, nMarker);

        public void MarkerDelete(int nMarker) => m_Owner.DeleteMarker(Index, nMarker);

        /// <summary>
        /// Bit n is set when marker n is on the line.
        /// </summary>
        public uint MarkerGet() => m_Owner.GetMarkers(Index);
    }

    public class LineCollection : IEnumerable<Line>
    {
        private readonly Scintilla m_Owner;

        internal LineCollection(Scintilla Owner)
        {
            m_Owner = Owner;
        }

        public int Count => m_Owner.LineCount;

        public Line this[int nIndex] => new Line(m_Owner, nIndex);

        public IEnumerator<Line> GetEnumerator()
        {
            var nCount = Count;
            for (var i = 0; i < nCount; ++i)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public struct MarkerHandle
    {
        public static readonly MarkerHandle Zero = new MarkerHandle(0);

        internal MarkerHandle(int nValue)
        {
            Value = nValue;
        }

        internal int Value { get; }
    }

    public class Marker
    {
        public MarkerSymbol Symbol { get; set; }

        public Color BackColor { get; private set; }

        public Color ForeColor { get; private set; }

        public void SetBackColor(Color color) => BackColor = color;

        public void SetForeColor(Color color) => ForeColor = color;
    }

    public class Margin
    {
        public int Width { get; set; }

        public bool Sensitive { get; set; }

        public MarginType Type { get; set; }

        public uint Mask { get; set; }

        public MarginCursor Cursor { get; set; }
    }

    public class Indicator
    {
        public IndicatorStyle Style { get; set; }

        public bool Under { get; set; }

        public Color ForeColor { get; set; }

        public int Alpha { get; set; }

        public int OutlineAlpha { get; set; }
    }

    public partial class Style
    {
        public const int Default = 32;
        public const int LineNumber = 33;

        public string Font { get; set; } = Control.DefaultFont.Name;

        public int Size { get; set; } = (int)Control.DefaultFont.Size;
    }

    /// <summary>
    /// Items made on first use, by number.
    /// </summary>
    public class ItemCollection<T> where T : new()
    {
        protected readonly Dictionary<int, T> m_Items = new Dictionary<int, T>();

        public T this[int nIndex]
        {
            get
            {
                if (!m_Items.TryGetValue(nIndex, out var Item))
                {
                    m_Items[nIndex] = Item = new T();
                }
                return Item;
            }
        }
    }

    public class MarkerCollection : ItemCollection<Marker> { }

    public class MarginCollection : ItemCollection<Margin> { }

    public class IndicatorCollection : ItemCollection<Indicator> { }

    public class StyleCollection : ItemCollection<Style>
    {
        internal void CopyDefaultToAll()
        {
            var Default = this[Style.Default];
            foreach (var Item in m_Items.Values)
            {
                Item.Font = Default.Font;
                Item.Size = Default.Size;
            }
        }
    }

    public class Selection
    {
        internal Selection(int nStart, int nEnd)
        {
            Start = nStart;
            End = nEnd;
        }

        public int Start { get; }

        public int End { get; }
    }

    public class CharAddedEventArgs : EventArgs
    {
        public CharAddedEventArgs(int nChar)
        {
            Char = nChar;
        }

        public int Char { get; }
    }

    public class MarginClickEventArgs : EventArgs
    {
        public int Margin { get; }

        public int Position { get; }
    }

    public enum WrapMode { None, Word, Char, Whitespace }

    public enum WrapIndentMode { Fixed, Same, Indent }

    public enum WrapVisualFlagLocation { Default, EndByText, StartByText }

    [Flags]
    public enum WrapVisualFlags { None = 0, End = 1, Start = 2, Margin = 4 }

    public enum IndentView { None, Real, LookForward, LookBoth }

    public enum MarginType { Symbol, Number }

    public enum MarginCursor { Arrow, Reverse }

    public enum MarkerSymbol { Circle, ShortArrow, Background }

    public enum IndicatorStyle { Box }

    public partial class Scintilla
    {
        private readonly Dictionary<int, string> m_Keywords = new Dictionary<int, string>();

        /// <summary>
        /// The lexer that would colour the text; this text box shows it uncoloured.
        /// </summary>
        public Lexer Lexer { get; set; }

        /// <summary>
        /// Keeps the lexer's space separated word list of the given set.
        /// </summary>
        public void SetKeywords(int nSet, string strKeywords)
        {
            m_Keywords[nSet] = strKeywords;
        }
    }

    public partial class Style
    {
        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public bool Bold { get; set; }

        public bool Underline { get; set; }

        /// <summary>
        /// The style numbers of the HTML lexer.
        /// </summary>
        public static class Html
        {
            public const int Default = 0;
            public const int Tag = 1;
            public const int TagUnknown = 2;
            public const int Attribute = 3;
            public const int AttributeUnknown = 4;
            public const int Number = 5;
            public const int DoubleString = 6;
            public const int SingleString = 7;
            public const int Comment = 9;
            public const int Entity = 10;
            public const int TagEnd = 11;
            public const int CData = 17;
            public const int Value = 19;
        }
    }

    public enum Lexer { Null = 1, Html = 4 }
}
