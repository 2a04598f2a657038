using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using ZENVAREL.Controls;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.Communications
{
	/// <summary>
	/// Object that transfers a file from a device.
	/// </summary>
	internal class FileReceiver : IFileOperation
	{
		#region Members

		/// <summary>
		/// The time patient willt to wait for data to arrive from the source device before retrying the request.
		/// </summary>
		private const int m_nReceiveTimeout = 700;

		/// <summary>
		/// The maximum number of times that the receiver will request that data be repeated before giving up.
		/// </summary>
		private const int m_nMaxRetry = 5;

		private readonly IDataContext m_Source;
		private readonly RemoteFile m_RemoteFile;
		/// <summary>
		/// Auto reset: each signal releases one wait of the transfer loop.
		/// </summary>
		private readonly AutoResetEvent m_evtReceivedExpectedData = new AutoResetEvent(false);
		private readonly AutoResetEvent m_evtRecievedError = new AutoResetEvent(false);
		private readonly string m_strLocalFilePath;
		private readonly OperationDescription m_Description;
		private readonly IErrorReporter m_ErrorReporter;
		private readonly bool m_bEnableDiagnostics;

		/// <summary>
		/// Guards m_nNextByte, m_bMoreToTransfer and m_LocalFile, which the transfer loop and the
		/// ReceivedData callback share.
		/// </summary>
		readonly object m_oLock = new object();
		/// <summary>
		/// Inndex in the local file of the next byte that needs to be transferred.
		/// </summary>
		int m_nNextByte;
		private bool m_bMoreToTransfer = true;

		private readonly TransportTimeTracker m_TimeTracker = new TransportTimeTracker();
		int m_nRetryRequired;

		/// <summary>
		/// The file being written.
		/// </summary>
		Stream m_LocalFile;
		#endregion

		#region Constructor

		public FileReceiver(RemoteFile rf, IDataContext dc, string strLocalFilePath, IErrorReporter ErrorReporter, bool bEnableDiagnostics)
		{
			if (string.IsNullOrEmpty(strLocalFilePath))
			{
				throw new ArgumentException("'strLocalFilePath' cannot be null or empty.", "strLocalFilePath");
			}
			m_Source = dc ?? throw new ArgumentNullException("dc");
			m_RemoteFile = rf ?? throw new ArgumentNullException("rf");
			m_strLocalFilePath = strLocalFilePath;
			m_ErrorReporter = ErrorReporter ?? throw new ArgumentNullException("ErrorReporter");
			m_bEnableDiagnostics = bEnableDiagnostics;
			m_Description = new OperationDescription(FileOperations.ReceiveFromDevice, m_RemoteFile.Name, m_RemoteFile.Size);
		}
		#endregion

		#region Properties

		public string DevicePath { get { return m_RemoteFile.Path; } }

		public bool TargetExists { get { return File.Exists(m_strLocalFilePath); } }

		public OperationDescription Description { get { return m_Description; } }
		#endregion

		#region IJob Members

		public void TransferData(WaitHandle whAbort)
		{
			try
			{

#region start reading/writing the file
				using (Stream sfdest = CreateDestinationFile())
				{
					lock (m_oLock)
					{
						if (m_LocalFile != null)
						{
							m_LocalFile.Dispose();
						}
						// Restart at offset 0; ReceivedData only writes a block whose start
						// address equals this offset.
						m_nNextByte = 0;
						m_LocalFile = sfdest;
					}
#endregion

#region first attempt
					m_Description.State = OperationState.Transferring;
					WaitHandle[] wh = new WaitHandle[] { whAbort, m_evtReceivedExpectedData, m_evtRecievedError };
					int nTransferRetry = 0;

					bool bMoreToTransfer;
					while (true)
					{
						int nNextByte;
						lock (m_oLock)
						{
							nNextByte = m_nNextByte;
							bMoreToTransfer = m_bMoreToTransfer;
						}
						// The request is sent outside the lock, using the values read under it, so
						// incoming data is not held up while sending.
						if (bMoreToTransfer && RequestBlockStartingAt(nNextByte))
						{
							m_TimeTracker.StartTransmission();

							if (nTransferRetry > 0)
							{
								m_nRetryRequired++;
							}
							// Index 0 is abort, 1 data, 2 an error. Five failed waits in a row end
							// the transfer; with only timeouts that is 5 x 5000 ms, about 25 s.
							int nResult = WaitHandle.WaitAny(wh, 5000);

							if (nResult == 0)
							{
								m_Description.State = OperationState.Failed_Cancelled;
								break;
							}
							else if (nResult == 1)
							{
								// ReceivedData signals even for a block it did not write, so any
								// reply counts as progress.
								nTransferRetry = 0;
							}
							else if (nResult == 2 || nResult == WaitHandle.WaitTimeout)
							{
								nTransferRetry++;
							}
							if (nTransferRetry >= m_nMaxRetry)
							{
								m_Description.State = OperationState.Failed_Timeout;
								// The using block closes the partly written file and leaves it on
								// disk.
								break;
							}
						}
						else
						{
							// Reached when nothing is left, after a cancel, or when the request
							// could not be sent; after the last block the loop still waits up to
							// 3000 ms before finishing.
							if (whAbort.WaitOne(3000))
							{
								if (bMoreToTransfer)
								{
									m_Description.State = OperationState.Failed_Cancelled;
								}
								break;
							}
						}
						if (bMoreToTransfer == false)
						{
							// Done transferring
							break;
						}
					}
				}
#endregion
			}
			catch (Exception e)
			{
				m_Description.SetFailed(e);
			}
			finally
			{
				lock (m_oLock)
				{
					m_LocalFile = null;
				}
			}
		}

		/// <summary>
		/// Abort transferring the file.
		/// </summary>
		public void CancelOperation()
		{
			lock (m_oLock)
			{
				// Stops further requests and makes ReceivedData drop any block that arrives later.
				m_bMoreToTransfer = false;
			}
			m_Description.State = OperationState.Failed_Cancelled;

			SendTransferComplete();
		}

		/// <summary>
		/// Create the file where we will save the data from the device.
		/// </summary>
		private Stream CreateDestinationFile()
		{
			if (File.Exists(m_strLocalFilePath))
			{
				File.Delete(m_strLocalFilePath);
			}

			return new FileStream(m_strLocalFilePath, FileMode.Create, FileAccess.ReadWrite);
		}

		/// <summary>
		/// Invoked when data has arrived from the device
		/// </summary>
		public void ReceivedData(uint uStartAddress, byte[] abyData, bool bMoreToCome)
		{
			int nNextByte;
			bool bWritten = false;

			lock (m_oLock)
			{
				// Stale, duplicate or out-of-order blocks are dropped: after 512 bytes from offset
				// 0, only a block starting at 512 is written.
				if (m_bMoreToTransfer && m_nNextByte == uStartAddress && m_LocalFile != null)
				{
					m_LocalFile.Write(abyData, 0, abyData.Length);
					m_nNextByte += abyData.Length;
					if (bMoreToCome == false)
					{
						m_bMoreToTransfer = false;
					}
					m_TimeTracker.CompleteTransmission();
					bWritten = true;
				}
				nNextByte = m_nNextByte;
			}
			if (m_bEnableDiagnostics)
			{
				// The plots' channel lists only offer channels the source's tracker knows.
				m_Source.DataDestinations.Invoke<IChannelTrackerDestination>(t => t.EnsureChannelExists(DeviceFileTransferManager.DiagnosticsChannel, null));
				// Each series gets one point, all with the same time stamp.
				List<Tuple<DateTime, double>> Data = new List<Tuple<DateTime, double>>();
				DateTime now = DateTime.Now;
				Data.Add(new Tuple<DateTime, double>(now, m_TimeTracker.SmoothDelay));
				m_Source.DataDestinations.Invoke<ITimePlot>(tp => tp.Add("DFT", "Rx Time (smooth)", Data));

				Data[0] = new Tuple<DateTime, double>(now, m_TimeTracker.LastDelay);
				m_Source.DataDestinations.Invoke<ITimePlot>(tp => tp.Add("DFT", "Rx Time (last)", Data));

				Data[0] = new Tuple<DateTime, double>(now, m_nRetryRequired);
				m_Source.DataDestinations.Invoke<ITimePlot>(tp => tp.Add("DFT", "Rx Retry", Data));
			}
			m_Description.UpdateBytesTransferred(nNextByte, m_Description.Size);

			// The file is complete
			if (bWritten && bMoreToCome == false)
			{
				m_Description.State = OperationState.Succeeded;
				// Let the other side know that we are done so it can clean up memory
				SendTransferComplete();
			}
			m_evtReceivedExpectedData.Set();
		}

		internal void ReceivedDataError(string strPath, uint uFirstByte, DFTResultCode result)
		{
			if (string.Equals(DevicePath, strPath, StringComparison.Ordinal))
			{
				bool expectedFile;
				lock (m_oLock)
				{
					// An error is shown only for the offset being awaited and never for
					// Ok, yet any error for this path wakes the loop and counts
					// toward the retry limit.
					expectedFile = uFirstByte == m_nNextByte;
					expectedFile = expectedFile && (result != DFTResultCode.Ok);
				}
				if (expectedFile)
				{
					m_ErrorReporter.ShowError(DeviceFileTransferManager.GetDescription(result));
				}
				m_evtRecievedError.Set();
			}
		}

		/// <summary>
		/// Request that the device send us data starting at the specified part of the specified file.
		/// </summary>
		private bool RequestBlockStartingAt(int nBlockStartAddress)
		{
			return Send((d, dc) => d.RequestFileContent(dc, m_RemoteFile.Path, nBlockStartAddress));
		}

		/// <summary>
		/// Tell the device that we are done with the file
		/// </summary>
		private void SendTransferComplete()
		{
			Send((d, dc) => d.TransferComplete(dc, m_RemoteFile.Path));
		}

		private bool Send(Action<IDeviceFileTransferDestination, IDataContext> fnDestination)
		{
			if (m_Source.Writeable)
			{
				m_Source.DataDestinations.Invoke<IDeviceFileTransferDestination>(x => fnDestination(x, m_Source));
				return true;
			}
			return false;
		}
		#endregion
	}
}
