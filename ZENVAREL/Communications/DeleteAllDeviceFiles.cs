/*
 * Asks each writeable data destination to delete all of a device's files, and resends the request
 * until a matching answer arrives, the abort handle fires or the retry limit is reached.
 * TransferData blocks its caller; ReceivedResult and CancelOperation release it through a shared
 * event after setting the final state.
 */
using System;
using System.Threading;

using ZENVAREL.Protocols;

namespace ZENVAREL.Communications
{
	/// <summary>
	/// Object that deletes all the files on a device. The device answers with the request id it
	/// was sent.
	/// </summary>
	internal class DeleteAllDeviceFiles : IFileOperation
	{
		private const int m_nMaxRetry = 5;
		/// <summary>
		/// Static so that every instance draws a distinct request id.
		/// </summary>
		private static int m_nLastRequestId;

		private readonly IDataContext m_Source;
		private readonly ManualResetEvent m_evtReceivedConfirmation = new ManualResetEvent(false);
		private readonly OperationDescription m_Description;
		private readonly int m_nRequestId;

		public DeleteAllDeviceFiles(IDataContext dc)
		{
			m_Source = dc ?? throw new ArgumentNullException("dc");
			m_nRequestId = Interlocked.Increment(ref m_nLastRequestId);
			m_Description = new OperationDescription(FileOperations.DeleteAllDeviceFiles, "All device files", 0);
		}

		public bool TargetExists => false;

		public OperationDescription Description => m_Description;

		public void CancelOperation()
		{
			m_Description.State = OperationState.Failed_Cancelled;
			m_evtReceivedConfirmation.Set();
		}

		public void TransferData(WaitHandle whAbort)
		{
			try
			{
				m_Description.State = OperationState.Transferring;
				WaitHandle[] wh = new WaitHandle[] { whAbort, m_evtReceivedConfirmation };
				int nResult = WaitHandle.WaitTimeout;
				int nRetry = 0;
				do
				{
					if (m_Source.Writeable)
					{
						m_Source.DataDestinations.Invoke<IDeviceFileTransferDestination>(x => x.DeleteAllFiles(m_Source, m_nRequestId));
						// The fifth send breaks out without waiting, which leaves nResult at
						// WaitTimeout, so the state becomes Failed_Timeout. While the source is
						// not writeable nothing is sent or counted, and the loop keeps waiting
						// until an abort or an answer.
						if (++nRetry >= m_nMaxRetry)
							break;
					}
					nResult = WaitHandle.WaitAny(wh, 2000);
				} while (nResult == WaitHandle.WaitTimeout);

				// Index 0 is whAbort and 1 is the confirmation event; on 1 the state was already
				// set by whoever signalled.
				if (nResult == 0)
					m_Description.State = OperationState.Failed_Cancelled;
				else if (nResult != 1)
					m_Description.State = OperationState.Failed_Timeout;
			}
			catch (Exception e)
			{
				m_Description.SetFailed(e);
			}
		}

		/// <summary>
		/// The device has answered; answers to other requests are ignored.
		/// </summary>
		internal void ReceivedResult(int nRequestId)
		{
			if (nRequestId == m_nRequestId)
			{
				m_Description.State = OperationState.Succeeded;
				m_evtReceivedConfirmation.Set();
			}
		}
	}
}
