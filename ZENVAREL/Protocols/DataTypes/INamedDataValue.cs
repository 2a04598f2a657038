namespace ZENVAREL.Protocols.DataTypes
	{
	/// <summary>
	/// Interface defining a named value.
	/// </summary>
	public interface INamedDataValue
		{
		/// <summary>
		/// Name for the value.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Textual description of what the value means.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// The value itself.
		/// </summary>
		object Value { get; }
		}
	}
