namespace ZENVAREL.DocumentationEditor
{
	using ScintillaNET;

	/// <summary>
	/// The Scintilla lexer number of markdown and the style numbers it colours with.
	/// </summary>
	internal static class MarkdownLexer
	{
		public const Lexer Markdown = (Lexer)98;

		public const int StyleDefault = 0;
		public const int StyleHeader1 = 6;
		public const int StyleHeader2 = 7;
		public const int StyleHeader3 = 8;
		public const int StyleLinkTitle = 18;
	}
}
