using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols.Expressions
	{
	/// <summary>
	/// A class that describes the types of values a sketch can send to a message stream.
	/// </summary>
	public interface INamedValues
		{
		/// <summary>
		/// The user-visible name for the value.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Returns the .Net Type of the values the reflected object will produce.
		/// </summary>
		Type GetValueType();

		/// <summary>
		/// Implementations can provide a collection of example values.
		/// </summary>
		IEnumerable<ValueExample> GetExamples();
		}
	}
