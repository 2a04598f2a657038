namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Processes typed data values.
	/// </summary>
	public interface ITypedDataHandler
		{
		/// <summary>
		/// Process the text found for a command.
		/// </summary>
		/// <param name="strTypeId">Identifies the type of the data.</param>
		/// <param name="strData">A serialized string representing the structured data values.</param>
		void Process(IDataContext Context, string strTypeId, string strData);
		}
	}
