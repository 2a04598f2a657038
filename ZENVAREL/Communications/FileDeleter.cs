/*
 * Deletes one file on a device by sending a delete request through the source's file-transfer
 * destinations and then waiting for the device's reply. TransferData repeats the request every two
 * seconds until the abort handle fires, the confirmation event is set, or the counted sends reach
 * the limit. ReceivedResult and CancelOperation both write the final state into the shared
 * description before setting that event, so the state is already in place when the wait wakes.
 */
using System;
using System.Threading;


using ZENVAREL.Controls;
using ZENVAREL.Protocols;

namespace ZENVAREL.Communications
{
	/// <summary>
	/// Object that deletes a file on a device.
	/// </summary>
	internal class FileDeleter : IFileOperation
	{
		#region Members

		/// <summary>
		/// The maximum number of times that a deletion will be tried before giving up
		/// </summary>
		private const int m_nMaxRetry = 5;
		private readonly IDataContext m_Source;
		/// <summary>
		/// Manual reset, so once it is set it stays signalled, and every later wait returns index 1
		/// at once.
		/// </summary>
		private readonly ManualResetEvent m_evtReceivedConfirmation = new ManualResetEvent(false);
		private readonly OperationDescription m_Description;

		private readonly RemoteFile m_RemoteFile;
		#endregion

		#region Constructor

		public FileDeleter(RemoteFile rf, IDataContext dc)
		{
			m_Source = dc ?? throw new ArgumentNullException("dc");
			m_RemoteFile = rf ?? throw new ArgumentNullException("rf");

			m_Description = new OperationDescription(FileOperations.DeleteOnDevice, m_RemoteFile.Name, m_RemoteFile.Size);
			TargetExists = false;
		}
		#endregion

		#region Properties

		public RemoteFile RemoteFile { get { return m_RemoteFile; } }

		public string DevicePath { get { return m_RemoteFile.Path; } }

		public bool TargetExists { get; }

		public OperationDescription Description { get { return m_Description; } }
		#endregion

		#region Methods

		/// <summary>
		/// Abort the deletion in progress
		/// </summary>
		public void CancelOperation()
		{
			m_Description.State = OperationState.Failed_Cancelled;
			// Because the event is set after the state, TransferData wakes with index 1 and leaves
			// Failed_Cancelled unchanged.
			m_evtReceivedConfirmation.Set();
		}
		#endregion

		#region IJob Members

		public void TransferData(WaitHandle whAbort)
		{
			try
			{
#region first attempt
				m_Description.State = OperationState.Transferring;
				WaitHandle[] wh = new WaitHandle[] { whAbort, m_evtReceivedConfirmation };
				// 0x102 is WaitHandle.WaitTimeout, so the loop starts as if a wait had already
				// timed out.
				int nResult = 0x102;
				int nRetry = 0;
				do
				{
					if (SendDeleteFile())
					{
						++nRetry;
						// Sends are counted only while the source is writeable; the fifth counted
						// send breaks before any wait, so nResult stays a timeout and the state
						// becomes Failed_Timeout.
						if (nRetry >= m_nMaxRetry)
						{
							break;
						}
					}
					nResult = WaitHandle.WaitAny(wh, 2000);
				} while (nResult == 0x102);
#endregion
				if (nResult == 0)
				{
					m_Description.State = OperationState.Failed_Cancelled;
				}
				else if (nResult != 1)
				{
					m_Description.State = OperationState.Failed_Timeout;
				}
			}
			catch (Exception e)
			{
				m_Description.SetFailed(e);
			}
		}

		private bool SendDeleteFile()
		{
			return Send((d, dc) => d.DeleteFile(dc, m_RemoteFile.Path));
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

		/// <summary>
		/// Invoked when the peer device sends its result to our request -- indicating whether the operation succeeded or failed.
		/// </summary>
		internal void ReceivedResult(string strPath, bool bSuccess)
		{
			// Replies for other paths are ignored and do not wake the wait.
			if (string.Equals(m_RemoteFile.Path, strPath, StringComparison.Ordinal))
			{
				m_Description.State = bSuccess ? OperationState.Succeeded : OperationState.Failed_Device;
				m_evtReceivedConfirmation.Set();
			}

		}
		#endregion
	}
}
