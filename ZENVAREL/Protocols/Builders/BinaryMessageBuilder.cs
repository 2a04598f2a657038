using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using ZENVAREL.Protocols.Expressions;


namespace ZENVAREL.Protocols.Builders
{
	/// <summary>
	/// Class that allows a string of hex digits to be built into a message.
	/// </summary>
	/// <remarks><para>The text constructed by this builder should consist of all even length lines.  After removing any
	/// white space, lines in the message are converted to binary by interpreting each two character hexidecimal
	/// code as an integer between 0 and 255 and sending it as a message without any line endings added.
	/// 
	/// This message builder is a good choice when you need to send exactly the characters specified by the user without
	/// any translation or processing at all.
	/// </para>
	/// <para>Since this message builder is stateless, its state is always preserved when using it within a protocol 
	/// handler or a serial Channel.</para>
	/// </remarks>
	public class BinaryMessageBuilder : IMessageBuilder
	{
		/// <summary>
		/// Construct a typed message (a collection of IMessages) from a template.
		/// </summary>
		/// <param name="strCommandText">The template message, containing both static text and dynamic expresseions.</param>
		/// <param name="Values">Named values that will be made available to any dynamic expression embedded in the template.</param>
		/// <param name="ExpressionEvaluator">The expression evaluator to use to compute the messages.</param>
		/// <returns>A new message built according to the individual subtypes contained in this composite message.</returns>
		public IReadOnlyCollection<IMessage> Build(string strCommandText, IEnumerable<INamedValues> Values, IExpressionEvaluator ExpressionEvaluator)
		{
			// Every line, including blank ones and a trailing empty line after the final newline,
			// becomes its own message.
			var asLines = strCommandText.Split( new[] {"\r\n", "\r", "\n"}, StringSplitOptions.None );
			var messageList = new List<IMessage>();
			foreach ( var strLine in asLines )
			{
				messageList.Add( Build( strLine ) );
			}

			return messageList;
		}

		private IMessage Build( string strLine )
		{
			// Whitespace inside a line is tolerated, but an odd digit count or a non-hex character
			// throws and aborts the whole build.
			return new BinaryMessage( SoapHexBinary.Parse( strLine ).Value );
		}			
	}
}
