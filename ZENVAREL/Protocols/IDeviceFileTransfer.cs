using System;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// An interface defining what messages can be received for a device file transfer. The protocol is designed
	/// for a microcontroller to be able to send or receive files from a PC over the MegunoLink Protocol. 
	/// </summary>
	public interface IDeviceFileTransfer
		{
		/// <summary>
		/// Receive a file and the modified date as returned by the file system.
		/// </summary>
		void ReceivedFileInfo(string strPath, uint uFileSize, DateTime dtLastModified);

		/// <summary>
		/// bMore is true while further blocks of the same file are expected after this one.
		/// </summary>
		void ReceivedFileData(string strPath, uint uFirstByte, byte[] abyData, bool bMore);
		/// <summary>
		/// uFirstByte identifies the block that failed, so the request can be repeated from there.
		/// </summary>
		void ReceivedFileDataError(string strPath, uint uFirstByte, DFTResultCode result);
		void ReceivedDeleteFileResult(string strPath, bool bSuccess);

		/// <summary>
		/// The request id matches the id passed to DeleteAllFiles.
		/// </summary>
		void ReceivedDeleteAllFilesResult(int nRequestId, bool bSuccess);

		/// <summary>
		/// Result reports whether the block that starts at lStartAddress was accepted.
		/// </summary>
		void ReceivedDataConfirmation(string strPath, long lStartAddress, int nBytesReceived, DFTResultCode Result);

		/// <summary>
		/// Errors that are not tied to any particular file.
		/// </summary>
		void ReceivedErrorResult(DFTResultCode Result);
		}
	}
