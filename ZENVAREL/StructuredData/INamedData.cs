namespace ZENVAREL.StructuredData
	{
	/// <summary>
	/// Interface for data values that have a user-visible name.
	/// </summary>
	public interface INamedData
		{
		/// <summary>
		/// The name shown to the user.
		/// </summary>
		string DisplayName { get; }

		object Data { get; }
		}
	}
