using System;
using System.Globalization;
using ZENVAREL.Protocols.Brace;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Sends the DFT requests to the device as brace messages; the device answers with the DFT
	/// messages <see cref="DeviceFileTransferHandler"/> reads. Addresses are hex, the request id
	/// decimal, data base-64 with the CRC16 (seed 0xffff) of the raw bytes in 4 hex digits:
	/// {DFT|fl} list, {DFT|fg|path|start} read a block, {DFT|fc|path} transfer complete,
	/// {DFT|fx|path} delete, {DFT|fxx|id} delete all, {DFT|fp|path|start|data|crc} write a block.
	/// </summary>
	[MessageEncoder(typeof(IDeviceFileTransferDestination), EncoderId, "MLP device file transfer", true)]
	public class DeviceFileTransferDestination : MLPMessageEncoder, IDeviceFileTransferDestination
		{
		public const string EncoderId = "MLP.DFT";
		const string Context = "DFT";
		const string PutCommand = "fp";

		public DeviceFileTransferDestination() : base(EncoderId)
			{
			}

		/// <summary>
		/// The most file bytes one write request for strPath can carry when the device keeps the
		/// whole message, braces included, in a buffer of nDeviceBufferSize bytes. The start
		/// address takes the hex digits of the file's last byte. Zero or less when not one byte
		/// fits: then the buffer needs 1 - result more bytes.
		/// </summary>
		public static int CalculateMaxDataSize(string strPath, long lFileLength, int nDeviceBufferSize)
			{
			string strLastAddress = Math.Max(lFileLength - 1, 0).ToString("X");
			// {DFT|fp|path|start||crc} without the data.
			int nOverhead = ("{" + Context + "|" + PutCommand + "|" + strPath + "|" + strLastAddress + "|" + "|" + "0000" + "}").Length;
			int nFree = nDeviceBufferSize - nOverhead;
			// Four base-64 characters carry three bytes.
			return nFree >= 4 ? (nFree / 4) * 3 : nFree - 3;
			}

		public void RequestFileList(IDataContext Context)
			{
			Send(Context, "fl", null);
			}

		public void RequestFileContent(IDataContext Context, string strPath, int nStart)
			{
			Send(Context, "fg", strPath + "|" + nStart.ToString("X"));
			}

		public void TransferComplete(IDataContext Context, string strPath)
			{
			Send(Context, "fc", strPath);
			}

		public void DeleteFile(IDataContext Context, string strPath)
			{
			Send(Context, "fx", strPath);
			}

		public void DeleteAllFiles(IDataContext Context, int nRequestId)
			{
			Send(Context, "fxx", nRequestId.ToString(CultureInfo.InvariantCulture));
			}

		public void SendFileContent(IDataContext Context, string strPath, long lStartAddress, byte[] abyData, int nBytesToSend)
			{
			ushort uChecksum = ChecksumCalculator.CalculateCRC16Checksum(abyData, 0, nBytesToSend, 0xffff);
			Send(Context, PutCommand, string.Format("{0}|{1:X}|{2}|{3:X4}", strPath, lStartAddress, Convert.ToBase64String(abyData, 0, nBytesToSend), uChecksum));
			}

		private void Send(IDataContext DataContext, string strCommand, string strData)
			{
			Send(DataContext, new MLPTextMessage() { Context = Context, Command = strCommand, Data = strData });
			}
		}
	}
