using ZENVAREL.StructuredData;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// A service that can receive strongly-typed data.
	/// </summary>
	public interface ITypedDataStream
		{
		/// <summary>
		/// Process a structured data item. 
		/// </summary>
		void Process(IDataContext Context, IStructuredData Data);
		}
	}
