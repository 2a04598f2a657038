/*
 * Holds stored text split into lines, with zero-based comment and stop line indices, and tracks
 * which line the engine sends next. A lookup wraps an out-of-range position to the first line.
 * Advancing skips comment lines, wraps to the top only when looping is allowed, and gives up after
 * one full pass.
 */
using System.Collections.Generic;
using System.IO;
using ZENVAREL.Storage;

namespace ZENVAREL.ProtocolHandlers
{
	internal class GenericLine : ILine
	{
		public GenericLine(string strText, int nLineNumber, int nCharacterPosition)
		{
			Text = strText ?? string.Empty;
			LineNumber = nLineNumber;
			CharacterPosition = nCharacterPosition;
		}

		public string Text { get; }

		public int LineNumber { get; }

		public int CharacterPosition { get; }

		public bool IsComment { get; set; }

		public bool IsBreakpoint { get; set; }
	}

	internal class MonkeyText : IMonkeyTextSource
	{
		private readonly List<string> m_Lines;
		private readonly List<int> m_CommentLines;
		private readonly List<int> m_StopLlines;
		private int m_nNextLineToSend;

		public MonkeyText(MonkeyMissive mm)
		{
			m_Lines = new List<string>(SplitLines(mm.Content));
			m_StopLlines = new List<int>(mm.StopLines);
			m_CommentLines = new List<int>(mm.CommentLines);
		}

		private static IEnumerable<string> SplitLines(string strSource)
		{
			using (var tr = new StringReader(strSource))
			{
				for (;;)
				{
					var str = tr.ReadLine();
					if (str == null)
					{
						break;
					}
					yield return str;
				}
			}
		}

		ILine IMonkeyTextSource.FindNextLineToSend()
		{
			// Don't think this should land in the middle of line, so character position is simple
			if (m_nNextLineToSend < 0 || m_nNextLineToSend >= m_Lines.Count)
			{
				// An out-of-range position resets to the first line, so null is returned only when
				// there are no lines at all.
				m_nNextLineToSend = 0;
			}

			if (m_nNextLineToSend >= 0 && m_nNextLineToSend < m_Lines.Count)
			{
				return new GenericLine(m_Lines[m_nNextLineToSend], m_nNextLineToSend, 0)
				{
					IsComment = IsComment(m_nNextLineToSend),
					IsBreakpoint = IsStopLine(m_nNextLineToSend)
				};
			}
			return null;
		}

		bool IMonkeyTextSource.AdvanceToNextLine(bool bLoop)
		{
			var nAvoidForeverLoop = -1;
			var bLandedOnLine = false;

			var bResult = true;
			var nTestLine = m_nNextLineToSend;
			while (!bLandedOnLine)
			{
				nTestLine++;
				if (nTestLine >= m_Lines.Count)
				{
					nTestLine = 0;
					if (!bLoop)
					{
						bResult = false;
						bLandedOnLine = true;
						break;
					}
				}

				// Make sure there are non-comment lines
				if (nAvoidForeverLoop < 0)
				{
					nAvoidForeverLoop = nTestLine;
				}
				else if (nAvoidForeverLoop == nTestLine)
				{
					bResult = false;
					break;
				}

				bLandedOnLine = !IsComment(nTestLine);
			}

			if (bLandedOnLine)
			{
				m_nNextLineToSend = nTestLine;
			}
			return bResult;
		}

		private bool IsComment(int nLineNumber)
		{
			return m_CommentLines.Contains(nLineNumber);
		}

		private bool IsStopLine(int nLineNumber)
		{
			return m_StopLlines.Contains(nLineNumber);
		}
	}
}
