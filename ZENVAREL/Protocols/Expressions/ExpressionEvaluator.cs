using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using DynamicExpresso;
using DynamicExpresso.Exceptions;

namespace ZENVAREL.Protocols.Expressions
	{
	/// <summary>
	/// A value name used in an expression is not known.
	/// </summary>
	public class InvalidValueNameException : Exception
		{
		public InvalidValueNameException(string strName, Exception Inner = null)
			: base(string.Format("'{0}' is not a known value", strName), Inner)
			{
			Name = strName;
			}

		public string Name { get; }
		}

	/// <summary>
	/// A message template could not be evaluated.
	/// </summary>
	public class EvaluationException : Exception
		{
		public EvaluationException(string strExpression, Exception Inner)
			: base(string.Format("Unable to evaluate '{0}'. {1}", strExpression, Inner?.Message), Inner)
			{
			Expression = strExpression;
			}

		public string Expression { get; }
		}

	/// <summary>
	/// An expression context holding the named values, the registered extensions and the message
	/// builder functions (Choose, ToInt, AsByte).
	/// </summary>
	public class ExpressionInterpreter
		{
		private readonly Interpreter m_Interpreter;

		internal ExpressionInterpreter(IEnumerable<INamedValues> Values, IEnumerable<KeyValuePair<string, object>> Extensions)
			{
			m_Interpreter = new Interpreter();
			var Utilities = new MessageBuilderUtilities();
			foreach (MethodInfo mi in typeof(MessageBuilderUtilities).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
				var atTypes = mi.GetParameters().Select(p => p.ParameterType).Concat(new[] { mi.ReturnType }).ToArray();
				m_Interpreter.SetFunction(mi.Name, mi.CreateDelegate(Expression.GetDelegateType(atTypes), Utilities));
				}
			foreach (var Extension in Extensions)
				m_Interpreter.SetVariable(Extension.Key, Extension.Value);
			if (Values != null)
				foreach (INamedValues Value in Values)
					m_Interpreter.SetVariable(Value.Name, Value, Value.GetValueType());
			}

		/// <summary>
		/// Evaluates an expression, giving its value and its type (typeof(void) for a call that
		/// returns nothing).
		/// </summary>
		public (object, Type) Evaluate(string strExpression)
			{
			try
				{
				Lambda Parsed = m_Interpreter.Parse(strExpression);
				return (Parsed.Invoke(), Parsed.ReturnType);
				}
			catch (UnknownIdentifierException ex)
				{
				throw new InvalidValueNameException(ex.Identifier, ex);
				}
			}

		/// <summary>
		/// Runs a statement, such as a procedure call, ignoring any result.
		/// </summary>
		public void Execute(string strExpression)
			{
			Evaluate(strExpression);
			}

		/// <summary>
		/// The identifiers an expression uses: those known to this context and the unknown ones.
		/// </summary>
		public IdentifiersInfo DetectIdentifiers(string strExpression)
			{
			return m_Interpreter.DetectIdentifiers(strExpression);
			}
		}

	/// <summary>
	/// Evaluates the expressions of message templates and interface panels with DynamicExpresso.
	/// </summary>
	public class ExpressionEvaluator : IExpressionEvaluator
		{
		private static readonly Regex s_reExpression = new Regex(@"\[([^\[\]]+)\]");
		private readonly object m_oLock = new object();
		private readonly Dictionary<string, object> m_Extensions = new Dictionary<string, object>();

		public ExpressionInterpreter CreateInterpreter(IEnumerable<INamedValues> Values)
			{
			lock (m_oLock)
				return new ExpressionInterpreter(Values, m_Extensions.ToList());
			}

		public object Evaluate(string strExpression, IEnumerable<INamedValues> Values)
			{
			var (oResult, ResultType) = CreateInterpreter(Values).Evaluate(strExpression);
			return oResult;
			}

		public void Execute(string strExpression, IEnumerable<INamedValues> Values)
			{
			CreateInterpreter(Values).Execute(strExpression);
			}

		/// <summary>
		/// Replaces each [expression] with its value, formatted with the invariant culture.
		/// </summary>
		public string ReplaceExpressions(string strCommand, IEnumerable<INamedValues> Values)
			{
			if (string.IsNullOrEmpty(strCommand) || strCommand.IndexOf('[') < 0)
				return strCommand;

			ExpressionInterpreter Interpreter = CreateInterpreter(Values);
			return s_reExpression.Replace(strCommand, m =>
				{
				var (oResult, ResultType) = Interpreter.Evaluate(m.Groups[1].Value);
				if (oResult is IFormattable Formattable)
					return Formattable.ToString(null, CultureInfo.InvariantCulture);
				return oResult?.ToString() ?? string.Empty;
				});
			}

		public void RegisterExtension(string strName, object oImplementation)
			{
			lock (m_oLock)
				m_Extensions[strName] = oImplementation;
			}
		}
	}
