namespace ZENVAREL.ProtocolHandlers
{
	/// <summary>
	/// A script line as the monkey engine sends it.
	/// </summary>
	public interface ILine
	{
		string Text { get; }

		int LineNumber { get; }

		/// <summary>
		/// Position of the line's first character in the whole text.
		/// </summary>
		int CharacterPosition { get; }

		bool IsComment { get; }

		bool IsBreakpoint { get; }
	}

	/// <summary>
	/// The script the monkey engine reads, with its next-line position.
	/// </summary>
	public interface IMonkeyTextSource
	{
		/// <summary>
		/// The line to send next, or null when there is none.
		/// </summary>
		ILine FindNextLineToSend();

		/// <summary>
		/// Moves to the next line that is not a comment; false when sending should stop.
		/// </summary>
		bool AdvanceToNextLine(bool bLoop);
	}
}
