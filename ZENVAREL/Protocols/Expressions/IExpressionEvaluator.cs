using System.Collections.Generic;

namespace ZENVAREL.Protocols.Expressions
	{
	/// <summary>
	/// Defines an interface for interpretting Megunolink expressions.
	/// </summary>
	public interface IExpressionEvaluator
		{
		/// <summary>
		/// Replace any expressions in a given command string with their values.
		/// </summary>
		string ReplaceExpressions(string strCommand, IEnumerable<INamedValues> Values);

		/// <summary>
		/// Evaluate an expression.
		/// </summary>
		object Evaluate(string strExpression, IEnumerable<INamedValues> Values);

		/// <summary>
		/// Execute an expression. The difference between Execute() and Evaluate() is that Evaluate() requires an expression
		/// while Execute() can accept a procedure call.
		/// </summary>
		void Execute(string strExpression, IEnumerable<INamedValues> Values);

		/// <summary>
		/// Register additional structures that contain methods, properties, fields or indexers. The
		/// values exposed by the object can be used in an expression.
		/// </summary>
		void RegisterExtension(string strName, object oImplementation);

		/// <summary>
		/// Create a expression interpretting context, populated with additional values to use during an evaluation or execution.
		/// </summary>
		ExpressionInterpreter CreateInterpreter(IEnumerable<INamedValues> Values);
		}
	}
