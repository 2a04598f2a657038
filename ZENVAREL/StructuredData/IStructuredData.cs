namespace ZENVAREL.StructuredData
	{
	/// <summary>
	/// A base interface for communicating structured data.
	/// </summary>
	public interface IStructuredData
		{
		/// <summary>
		/// Returns true if the structured data container includes a value of the given type.
		/// </summary>
		bool TryGetData<T>(out T Data);
		}
	}
