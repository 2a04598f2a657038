using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using ZENVAREL.Protocols.Expressions;


namespace ZENVAREL.Protocols.Builders
{
	/// <summary>
	/// Class that allows a composite message of multiple subtypes to be constructed, as well as 
    /// expresssions to be included in a template message.
	/// </summary>
	/// <remarks>This class assembles messages from multiple types in a single line of text.  Values
	/// are specified by expressions embedded in "[]"s; statements embedded in "{}"s are executed without adding to the message.
	/// This class uses the DynamicExpresso library to build and parse expressions.</remarks>
	public class CompositeMessageBuilder : IMessageBuilder
	{
		/// <summary>
		/// Splits a line into plain text, [expression] and {statement} parts. Capturing groups keep
		/// the delimiters in the Split result. Braces may nest through the balancing group "open",
		/// while brackets may not.
		/// </summary>
		static readonly Regex s_reParameters = new Regex(@"
        ([\[][^][]+[\]])        # match []s
        |
        ({                # Opening {
          (?:                 
            [^{}]          # Match all non-braces
            |
            (?<open> { )  # Match '{', and capture into 'open'
            |
            (?<-open> } ) # Match '}', and delete the 'open' capture
          )+
          (?(open)(?!))    # Fails if 'open' stack isn't empty!
        })                # Last ')'", RegexOptions.IgnorePatternWhitespace );

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeMessageBuilder"/> class. 
        /// </summary>
        public CompositeMessageBuilder()
		{
		}

        /// <summary>
        /// Construct a typed message (a collection of IMessages) from a template.
        /// </summary>
        /// <param name="strCommandText">The template message, containing both static text and dynamic expresseions.</param>
        /// <param name="Values">Named values that will be made available to any dynamic expression embedded in the template.</param>
        /// <param name="ExpressionEvaluator">The expression evaluator to use to compute the messages.</param>
        /// <returns>A new message built according to the individual subtypes contained in this composite message.</returns>
        /// <exception cref="EvaluationException">Thrown if a value name used in the template could not be resolved.</exception>
        public IReadOnlyCollection<IMessage> Build( string strCommandText, IEnumerable<INamedValues> Values, IExpressionEvaluator ExpressionEvaluator)
        {
            if (Values == null)
            {
                throw new ArgumentNullException("Values");
            }
            if (ExpressionEvaluator == null)
            {
                throw new ArgumentNullException("ExpressionEvaluator");
            }

            try
            {
				// A single interpreter serves all lines, so variables assigned in {} on one line
				// stay visible to later lines.
				var Interpreter = ExpressionEvaluator.CreateInterpreter( Values );
	            var asLines = strCommandText.Split( new[] {"\r\n", "\r", "\n"}, StringSplitOptions.None );

				var messageList = new List<IMessage>();
				foreach ( var strLine in asLines )
				{ 
					messageList.Add( Build( strLine, Interpreter ) );
				}

				return messageList;
            }
            catch ( InvalidValueNameException ex )
            {
                // Only unknown value names are wrapped with the template text; other evaluation
                // errors pass through unchanged.
                throw new EvaluationException( strCommandText, ex );
            }            
        }

        IMessage Build( string strCommandLine, ExpressionInterpreter Interpreter )
        {
            var CompleteMessage = new CompositeMessage();

            var asTemplateParameters = s_reParameters.Split( strCommandLine );
            foreach ( string strTemplateParameter in asTemplateParameters)
            {
                // Regex.Split yields empty strings between adjacent matches and at the line ends;
                // these are skipped.
                if (String.IsNullOrEmpty(strTemplateParameter))
                {
                    continue;
                }

                if ( strTemplateParameter.StartsWith( "[" ) && strTemplateParameter.EndsWith( "]" ) )
                {
                    // Trim strips every leading and trailing bracket, so "[[x]]" is evaluated as
                    // "x".
                    var strExpression = strTemplateParameter.Trim( new[] { '[', ']' } );
                    var (oResult, ResultType) = Interpreter.Evaluate( strExpression);
                    // Expressions of type void, such as method calls with no result, add nothing
                    // to the message.
                    if ( ResultType != typeof( void ) )
                    {
                        AddResult( CompleteMessage, oResult );
                    }
                }
                else if ( strTemplateParameter.StartsWith( "{" ) && strTemplateParameter.EndsWith( "}" ) )
                {
                    var strExpression = strTemplateParameter.Trim( new[] { '{', '}' } );
                    Interpreter.Execute( strExpression );
                }
                else
                {
                    CompleteMessage.Add( new ASCIIMessage( strTemplateParameter, true, false, false ) );
                }
            }

            return CompleteMessage;
        }

        /// <summary>
        /// Order matters: messages come first, then IFormattable values are formatted with the
        /// invariant culture so numbers don't depend on locale, then raw bytes, and finally
        /// ToString. A null result adds nothing.
        /// </summary>
        static void AddResult( CompositeMessage CompleteMessage, object oResult )
        {
            var oMessage = oResult as IMessage;
            if ( oMessage != null )
            {
                CompleteMessage.Add( oMessage );
                return;
            }

            var oMessageList = oResult as IEnumerable<IMessage>;
            if ( oMessageList != null )
            {
                foreach ( var oItem in oMessageList )
                {
                    CompleteMessage.Add( oItem );
                }
                return;
            }

            if (oResult != null)
            {
                var oFormatted = oResult as IFormattable;
                if (oFormatted != null)
                {
                    var strExpressionResult = oFormatted.ToString( null, CultureInfo.InvariantCulture );
                    if (!String.IsNullOrEmpty(strExpressionResult))
                    {
                        CompleteMessage.Add(new ASCIIMessage(strExpressionResult, true, false, false));
                    }           
                    return;
                }             

                var abResult = oResult as byte[];
                if ( abResult != null )
                {
                    CompleteMessage.Add( new BinaryMessage( abResult ) );
                    return;
                }

                var aoResult = oResult as IEnumerable<byte>;
                if ( aoResult != null )
                {
                    CompleteMessage.Add( new BinaryMessage( aoResult ) );
                    return;
                }

                var strResult = oResult.ToString();
                if ( !String.IsNullOrEmpty( strResult ) )
                {
                    CompleteMessage.Add( new ASCIIMessage( strResult, true, false, false ) );
                }
                return;
            }
        }
    }
}
