using System.Collections.Generic;

namespace ZENVAREL.Protocols.Expressions
	{
	/// <summary>
	/// Builds outgoing messages from command text and evaluates embedded expressions using the
	/// values supplied.
	/// </summary>
	public interface IMessageBuilder
		{
		/// <summary>
		/// Messages can be constructed from strings. This method converts text to messages.
		/// </summary>
		/// <param name="Values">Value used in constructing the message.</param>
		/// <param name="strCommandText">Details of the message to build.</param>
		/// <param name="ExpressionEvaluator">Class used to interpret string details
		/// of the expression to send.</param>
		IReadOnlyCollection<IMessage> Build(string strCommandText, IEnumerable<INamedValues> Values, IExpressionEvaluator ExpressionEvaluator);
		}
	}
