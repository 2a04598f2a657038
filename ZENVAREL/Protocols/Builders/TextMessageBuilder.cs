using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using ZENVAREL.Protocols.Expressions;

namespace ZENVAREL.Protocols.Builders
{
	/// <summary>
	/// Simple message builder that constructs messages given a start/end of message strings and
	/// other configuration settings.
	/// </summary>
	/// <remarks>  
	/// Text in each line of the command text property that is passed to this object's Build method is appended to
	/// the <see cref="StartOfMessage"/> and <see cref="EndOfMessage"/> messages to create messages.  Binary characters
	/// can be embedded into the message either using the '\x' escape sequence which is automatically processed
	/// into binary after all other steps, and they can also be inserted using expressions.
	/// 
	/// Text is also processed by the <see cref="IExpressionEvaluator"/> object built from the specified Values.
	/// </remarks>
	/// <seealso cref="StartOfMessage"/>
	/// <seealso cref="EndOfMessage"/>
	/// <seealso cref="MessagePrefix"/>
	/// <seealso cref="MessageSuffix"/>
	public class TextMessageBuilder : IMessageBuilder
	{
		/// <summary>
		/// Create a new builder object from a few basic text elements.
		/// </summary>
		/// <param name="strStartOfMessage">Text that will be prepended to each line after evaluating expressions.</param>
		/// <param name="strEndOfMessage">Text that will be appended to each line after evaluating expressions.</param>
		/// <param name="strMessagePrefix">Optional text to prepend on the front of each line before its expressions are evaluated.</param>
		/// <param name="strMessageSuffix">Optional text to append on the end of each line before its expressions are evaluated.</param>
		public TextMessageBuilder( string strStartOfMessage, string strEndOfMessage, string strMessagePrefix = null, string strMessageSuffix = null )
		{
			StartOfMessage = strStartOfMessage ?? String.Empty;
			EndOfMessage = strEndOfMessage ?? String.Empty;
			MessagePrefix = strMessagePrefix ?? String.Empty;
			MessageSuffix = strMessageSuffix ?? String.Empty;
		}

		/// <summary>
		/// Text that will be inserted at the start of each line after expression parsing and prior to escape parsing to build this 
		/// message's text.
		/// </summary>
		public string StartOfMessage
		{
			get; set;
		}

		/// <summary>
		/// Text that will be inserted at the <em>end</em> of each line after expression parsing and prior to escape parsing to build this 
		/// message's text.
		/// </summary>
		public string EndOfMessage
		{
			get; set;
		}

		/// <summary>
		/// Text that will be inserted at the start of each line prior to escape and expression parsing to build this 
		/// message's text.
		/// </summary>
		/// <seealso cref="MessageSuffix"/>
		public string MessagePrefix
		{
			get; set;
		}

		/// <summary>
		/// Text that will be inserted at the <em>end</em> of each line prior to escape and expression parsing to build this 
		/// message's text.
		/// </summary>
		/// <seealso cref="MessagePrefix"/>
		public string MessageSuffix
		{
			get; set;
		}

		/// <summary>
		/// Construct a typed message (a collection of IMessages) from a template.
		/// </summary>
		/// <param name="strCommandText">The template message, containing both static text and dynamic expresseions.</param>
		/// <param name="Values">Named values that will be made available to any dynamic expression embedded in the template.</param>
		/// <param name="ExpressionEvaluator">The expression evaluator to use to compute the messages.</param>
		/// <returns>A new message built according to the individual subtypes contained in this composite message.</returns>
		public IReadOnlyCollection<IMessage> Build( string strCommandText, IEnumerable<INamedValues> Values, IExpressionEvaluator ExpressionEvaluator )
		{
			if ( Values == null )
			{
				throw new ArgumentNullException( "Values" );
			}
			if ( ExpressionEvaluator == null )
			{
				throw new ArgumentNullException( "ExpressionEvaluator" );
			}

			try
			{
				// This interpreter is never used; each line is evaluated through
				// ReplaceExpressions instead.
				var interpreter = ExpressionEvaluator.CreateInterpreter( Values );
				var asLines = strCommandText.Split( new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None );

				var messageList = new List<IMessage>();
				foreach ( var strLine in asLines )
				{
					messageList.Add( BuildOneMessage( strLine, Values, ExpressionEvaluator ) );
				}

				return messageList;
			}
			catch ( InvalidValueNameException ex )
			{
				throw new EvaluationException( strCommandText, ex );
			}
		}
		
		private IMessage BuildOneMessage( string strLine, IEnumerable<INamedValues> Values, IExpressionEvaluator ExpressionEvaluator )
		{
			// Prefix and suffix go through expression evaluation; start and end of message are
			// added afterwards and are only escape-processed.
			if ( !String.IsNullOrEmpty( MessagePrefix ) )
			{
				strLine = MessagePrefix + strLine;
			}
			if ( !String.IsNullOrEmpty( MessageSuffix ) )
			{
				strLine += MessageSuffix;
			}

			strLine = ExpressionEvaluator.ReplaceExpressions( strLine, Values );

			if ( !String.IsNullOrEmpty( StartOfMessage ) )
			{
				strLine = StartOfMessage + strLine;
			}
			if ( !String.IsNullOrEmpty( EndOfMessage ) )
			{
				strLine += EndOfMessage;
			}

			return ProcessEscapes( strLine );
		}
		
		/// <summary>
		/// Convert the control sequences supported by the message builder to the corresponding character values.
		/// </summary>
		/// <param name="strText">Text on on message line.</param>
		/// <returns></returns>
		protected IMessage ProcessEscapes( string strText )
		{
			if ( String.IsNullOrEmpty( strText ) )
			{
				return new BinaryMessage();
			}

			bool bPrevious = false;
			bool bFirstDigit = false;
			bool bSecondDigit = false;
			int nByteIndex = 0;
			int nNextChar = 0;

            // Escapes never produce more bytes than characters, so the string length is a safe
            // upper bound; the array is trimmed at the end.
            var abData = new byte[strText.Length];
		    foreach ( var ch in strText )
		    {
		        if ( bPrevious )
				{
					bPrevious = false;
					switch ( ch )
					{
						case 'n':
							// Newline
							abData[ nByteIndex++ ] = 0x0a;
							continue;

						case 'r':
							// Carriage return
							abData[ nByteIndex++ ] = 0x0d;
							continue;

						case 't':
							// Tab
							abData[ nByteIndex++ ] = 0x09;
							continue;

						case 'x':
							// Start of a hex code
							bFirstDigit = true;
							nNextChar = 0;
							continue;

						case '\\':
							// Backslash
							abData[ nByteIndex++ ] = 0x5c;
							continue;

						default:
							// pass through
							abData[ nByteIndex++ ] = 0x5c;
							abData[ nByteIndex++ ] = (byte)ch;
							continue;
					}
				}

				if ( bFirstDigit )
				{
				    int nHexDigit;
				    // A non-hex character parses as 0 and is still consumed, so "\xG1" gives 0x01.
				    // Escapes are not checked inside the two digits.
				    int.TryParse(ch.ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out nHexDigit);
				    nNextChar = nHexDigit * 16;

				    bFirstDigit = false;
					bSecondDigit = true;

					// Wait for the next digit before continuing
					continue;
				}

				if ( bSecondDigit )
				{
				    int nHexDigit;
                    int.TryParse(ch.ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out nHexDigit);
				    nNextChar += nHexDigit;

                    // Use "&" to ensure that we don't go over 255
                    abData[nByteIndex++] = (byte)( nNextChar & 0xff );

					bSecondDigit = false;
					continue;
				}

				// A backslash at the very end of the text is dropped.
				if ( ch == '\\' )
				{
					bSecondDigit = false;
					bFirstDigit = false;
					bPrevious = true;
				}
				else
				{
					// Only the low byte of each character is kept, so non-Latin-1 characters are
					// truncated.
					abData[ nByteIndex++ ] = (byte)ch;
					continue;
				}
            }

            if ( nByteIndex < abData.Length )
            {
                var abTrimmedData = new byte[nByteIndex];
                Array.Copy( abData, abTrimmedData, nByteIndex );

                return new BinaryMessage( abTrimmedData );
            }
            else
            {
                return new BinaryMessage( abData );
            }
        }
	}
}
