namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Sends file transfer requests to the device; replies arrive through IDeviceFileTransfer.
	/// </summary>
	public interface IDeviceFileTransferDestination : IMessageEncoder
		{
		void RequestFileList(IDataContext Context);
		/// <summary>
		/// nStart is the byte offset to read from.
		/// </summary>
		void RequestFileContent(IDataContext Context, string strPath, int nStart);
		void TransferComplete(IDataContext Context, string strPath);
		void DeleteFile(IDataContext Context, string strPath);

		/// <summary>
		/// Request the device delete all the data files.
		/// </summary>
		/// <param name="nRequestId">
		/// An id to identify the request. If you need to make several requests, you can match up
		/// the responses using the request id.
		/// </param>
		void DeleteAllFiles(IDataContext Context, int nRequestId);

		/// <summary>
		/// Send a file chunk.
		/// </summary>
		/// <param name="strPath">The name of the file to write.</param>
		/// <param name="lStartAddress">If the device has limited memory, send data in chunks.
		/// The chunk must start on a 1KB boundary.
		/// </param>
		/// <param name="abyData">Block of data to send.</param>
		/// <param name="nBytesToSend">The number of bytes from abyData to send.</param>
		void SendFileContent(IDataContext Context, string strPath, long lStartAddress, byte[] abyData, int nBytesToSend);
		}
	}
