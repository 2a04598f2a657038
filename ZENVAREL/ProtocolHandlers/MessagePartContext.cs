using System;

namespace ZENVAREL.ProtocolHandlers
{
	// Encapsulate information about a message context so it can be included
	// in backtracing information and error reports.
	public class MessagePartContext
	{
		public MessagePartContext (ILine src, int nStartChar, int nLength)
		{
			m_Source = src ?? throw new ArgumentNullException (nameof(src));
			StartCharacter = nStartChar;
			Length = nLength;
		}

		public int LineNumber => m_Source.LineNumber;

		public int StartCharacter { get; }

		/// <summary>
		/// Adds the line's CharacterPosition: 120 plus a part at 4 gives 124.
		/// </summary>
		public int StartPosition => m_Source.CharacterPosition + StartCharacter;

		public int Length { get; }

		private readonly ILine m_Source;
	}
}
